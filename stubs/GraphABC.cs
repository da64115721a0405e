// Stand-in for the GraphABC graphics unit and the start and finish of the GraphABC and
// GraphABCHelper units: a Windows Forms window that shows a picture the program draws into, with
// only the members that the program calls, written from its callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace GraphABC
{
  /// <summary>
  /// The current font: its settings last until they are changed.
  /// </summary>
  public class FontSettings
  {
    public int Size = 10;
    public Color Color = Color.Black;
    public FontStyleType Style = FontStyleType.fsNormal;
  }

  public static class GraphABC
  {
    class Window : Form
    {
      public Window()
      {
        DoubleBuffered = true;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        lock (guard)
          e.Graphics.DrawImage(picture, 0, 0);
      }
    }

    // The program draws from its own thread while the window runs its message loop, so the
    // picture is only touched under this lock.
    static readonly object guard = new object();
    static Window window;
    static Bitmap picture;
    static Thread windowThread;
    static volatile bool changed;
    static bool closedByProgram;
    static int originX, originY;
    static readonly Pen pen = new Pen(Color.Black, 1);
    static Color brushColor = Color.White;
    static BrushStyleType brushStyle = BrushStyleType.bsSolid;
    static readonly FontSettings font = new FontSettings();

    public static Action<char> OnKeyPress;
    public static Action<int> OnKeyDown;
    public static Action<int, int, int> OnMouseDown;
    public static Action<int, int, int> OnMouseMove;

    /// <summary>
    /// Opens the window on its own thread and returns once it is shown.
    /// </summary>
    internal static void Open()
    {
      var shown = new ManualResetEvent(false);
      windowThread = new Thread(() =>
      {
        Size screen = Screen.PrimaryScreen.Bounds.Size;
        picture = new Bitmap(Math.Max(800, screen.Width), Math.Max(600, screen.Height));
        window = new Window { Text = "GraphABC", ClientSize = new Size(800, 600), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
        var timer = new System.Windows.Forms.Timer { Interval = 40 };
        timer.Tick += (s, e) => { if (changed) { changed = false; window.Invalidate(); } };
        timer.Start();
        window.Shown += (s, e) => shown.Set();
        window.KeyPress += (s, e) => OnKeyPress?.Invoke(e.KeyChar);
        window.KeyDown += (s, e) => OnKeyDown?.Invoke(e.KeyValue);
        window.MouseDown += (s, e) => OnMouseDown?.Invoke(e.X, e.Y, ButtonNumber(e.Button));
        window.MouseMove += (s, e) => OnMouseMove?.Invoke(e.X, e.Y, ButtonNumber(e.Button));
        // Closing the window by hand ends the program, as the graphics unit does.
        window.FormClosed += (s, e) => { if (!closedByProgram) Environment.Exit(0); };
        Application.Run(window);
      });
      windowThread.SetApartmentState(ApartmentState.STA);
      // The program's own end waits for the window (el), so the window never holds it open.
      windowThread.IsBackground = true;
      windowThread.Start();
      shown.WaitOne();
    }

    /// <summary>
    /// Waits until the window has closed.
    /// </summary>
    internal static void WaitClosed()
    {
      windowThread.Join();
    }

    static int ButtonNumber(MouseButtons b)
    {
      return b == MouseButtons.Left ? 1 : b == MouseButtons.Right ? 2 : 0;
    }

    static void Draw(Action<Graphics> paint)
    {
      lock (guard)
      {
        using (Graphics g = Graphics.FromImage(picture))
        {
          g.SmoothingMode = SmoothingMode.AntiAlias;
          g.TranslateTransform(originX, originY);
          paint(g);
        }
        changed = true;
      }
    }

    /// <summary>
    /// The brush, or null for a clear one, which fills nothing.
    /// </summary>
    static Brush MakeBrush()
    {
      if (brushStyle == BrushStyleType.bsClear)
        return null;
      if (brushStyle == BrushStyleType.bsHatch)
        return new HatchBrush(HatchStyle.DiagonalCross, brushColor, Color.White);
      return new SolidBrush(brushColor);
    }

    static void Fill(Action<Graphics, Brush> fill)
    {
      Brush brush = MakeBrush();
      if (brush == null)
        return;
      using (brush)
        Draw(g => fill(g, brush));
    }

    public static void ClearWindow(Color c)
    {
      Draw(g => g.Clear(c));
    }

    public static void SetCoordinateOrigin(int x, int y)
    {
      originX = x;
      originY = y;
    }

    public static int WindowWidth()
    {
      return window.ClientSize.Width;
    }

    public static int WindowHeight()
    {
      return window.ClientSize.Height;
    }

    public static void MaximizeWindow()
    {
      window.Invoke((Action)(() => window.WindowState = FormWindowState.Maximized));
    }

    public static void CloseWindow()
    {
      closedByProgram = true;
      window.Invoke((Action)window.Close);
    }

    public static FontSettings Font()
    {
      return font;
    }

    public static void SetFontStyle(FontStyleType style)
    {
      font.Style = style;
    }

    public static void SetPenColor(Color c)
    {
      pen.Color = c;
    }

    public static void SetPenWidth(int w)
    {
      pen.Width = w;
    }

    public static void SetBrushColor(Color c)
    {
      brushColor = c;
    }

    public static void SetBrushStyle(BrushStyleType style)
    {
      brushStyle = style;
    }

    /// <summary>
    /// Writes s in the current font over a box filled with the brush.
    /// </summary>
    public static void TextOut(int x, int y, string s)
    {
      using (var f = new Font(FontFamily.GenericSansSerif, font.Size, (FontStyle)font.Style))
      using (var textBrush = new SolidBrush(font.Color))
      {
        Brush back = MakeBrush();
        Draw(g =>
        {
          if (back != null)
            g.FillRectangle(back, new RectangleF(new PointF(x, y), g.MeasureString(s, f)));
          g.DrawString(s, f, textBrush, x, y);
        });
        back?.Dispose();
      }
    }

    public static void DrawCircle(int x, int y, int r)
    {
      Draw(g => g.DrawEllipse(pen, x - r, y - r, 2 * r, 2 * r));
    }

    public static void FillCircle(int x, int y, int r)
    {
      Fill((g, b) => g.FillEllipse(b, x - r, y - r, 2 * r, 2 * r));
    }

    public static void DrawRectangle(int x1, int y1, int x2, int y2)
    {
      Draw(g => g.DrawRectangle(pen, x1, y1, x2 - x1, y2 - y1));
    }

    /// <summary>
    /// Fills the rectangle from (x1, y1) to (x2, y2) with corners rounded w wide and h high.
    /// </summary>
    public static void FillRoundRect(int x1, int y1, int x2, int y2, int w, int h)
    {
      using (var path = new GraphicsPath())
      {
        path.AddArc(x1, y1, w, h, 180, 90);
        path.AddArc(x2 - w, y1, w, h, 270, 90);
        path.AddArc(x2 - w, y2 - h, w, h, 0, 90);
        path.AddArc(x1, y2 - h, w, h, 90, 90);
        path.CloseFigure();
        Fill((g, b) => g.FillPath(b, path));
      }
    }
  }
}

namespace GraphABCHelper_implementation______
{
  public static class GraphABCHelper_implementation______
  {
    public static void ea()
    {
      // Nothing to set up: the helper unit has no state.
    }
  }
}

namespace GraphABC_implementation______
{
  public static class GraphABC_implementation______
  {
    public static void eb()
    {
      global::GraphABC.GraphABC.Open();
    }

    public static void el()
    {
      global::GraphABC.GraphABC.WaitClosed();
    }
  }
}
