/*
 * Drives the real program through one shared session by calling ArithmeticQuiz's key and mouse
 * handlers and polling its static fields for the state it reaches. Tests run one at a time in name
 * order, each starting and ending at the main menu, so what one run leaves in the session carries
 * into the next. The runs list gathers what the results screen must show, and the exit test, named
 * last, ends the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Q = MathTrainer.ArithmeticQuiz;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Runs a class's tests in the order of their names.
  /// </summary>
  public class ByName : ITestCaseOrderer
  {
    public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
    {
      // Ordinal order puts the prefixes T01, T02, T13, T14, T15, T20 and T99 in the sequence the
      // session needs.
      return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }
  }

  /// <summary>
  /// The program, started once as its Main, on a thread of its own.
  /// </summary>
  public class Session
  {
    public readonly Thread Main = new Thread(ob_dr3.Program.Main);

    public Session()
    {
      // Files the program names by relative path are then looked up beside the test assembly.
      Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(Session).Assembly.Location);
      Main.SetApartmentState(ApartmentState.STA);
      // A session left hanging by a failed test must not keep the runner alive.
      Main.IsBackground = true;
      Main.Start();
    }
  }

  /// <summary>
  /// One session from the main menu: each test starts and ends there, and the exit comes last.
  /// </summary>
  [TestCaseOrderer("Tests.ByName", "Tests")]
  public class SessionTests : IClassFixture<Session>
  {
    /// <summary>
    /// Idle is what ch reads once the program has taken a key, as rez sets it; the tests wait for
    /// Fresh before typing an answer.
    /// </summary>
    const char Idle = (char)249, Fresh = (char)248, Esc = (char)27;
    // The title and mark of every run so far, as the results must show them.
    static readonly List<Tuple<string, double>> runs = new List<Tuple<string, double>>();
    readonly Session session;

    public SessionTests(Session session)
    {
      this.session = session;
    }

    static void Until(Func<bool> condition)
    {
      // Each wait gives the program 60 seconds, polling every 5 ms, and a timeout fails the test
      // instead of hanging it.
      DateTime end = DateTime.Now.AddSeconds(60);
      while (!condition())
      {
        if (DateTime.Now > end)
          throw new TimeoutException();
        Thread.Sleep(5);
      }
    }

    // Waits until a menu's loop runs: only that loop sets key_old to 20.
    static void WaitMenu()
    {
      // Waiting for a pending Enter to be consumed first keeps a menu still up from before from
      // passing for the next one.
      Until(() => Q.ch != '\r');
      Q.key_old = 0;
      Until(() => Q.key_old == 20);
    }

    static void Pick(int row)
    {
      WaitMenu();
      // Pick counts on the menu opening with row 1 highlighted, as T01 checks, so row − 1 presses
      // of Down reach the row.
      for (int i = 1; i < row; i++)
        Q.KeyDown(40);
      Q.Keypress('\r');
    }

    // Each key but Enter and Esc is taken when the program sets ch back to idle.
    static void Type(string keys)
    {
      foreach (char c in keys)
      {
        // Keypress stores a single char, so without this wait the next key would overwrite one the
        // program had not yet read.
        Q.Keypress(c);
        if (c != '\r' && c != Esc)
          Until(() => Q.ch == Idle);
      }
    }

    static void AnswerRight()
    {
      Until(() => Q.ch == Fresh);
      Type(Q.z_zn + "\r");
    }

    static void EndRun(string title, double mark)
    {
      WaitMenu();
      // After run schet its title sits at tema index schet − 1, while its mark sits at otm index
      // schet.
      Assert.Equal(title, Q.tema.NullBasedArray[Q.schet - 1]);
      Assert.Equal(mark, Q.otm.NullBasedArray[Q.schet], 9);
      runs.Add(Tuple.Create(title, mark));
    }

    [Fact]
    public void T01_StartMenuMovesWithArrowsAndPointerAndPicksByClick()
    {
      WaitMenu();
      Assert.Equal(1, Q.men);
      Q.KeyDown(40);
      Assert.Equal(2, Q.men);
      Q.KeyDown(38);
      Q.MouseMove(Q.xsrwindow + 300, Q.ysrwindow + 5 * 40 + 15, 0);
      Until(() => Q.men == 5);
      Q.MouseMove(Q.xsrwindow + 300, Q.ysrwindow + 12 * 40 + 15, 0);
      Until(() => Q.men == 12);
      // MouseDown turns the click into Enter only when mmd is 5, and the results screen it opens
      // sets ch to Idle.
      Q.MouseDown(Q.xsrwindow + 300, Q.ysrwindow + 12 * 40 + 15, 1);
      Until(() => Q.ch == Idle);
      Assert.Equal(12, Q.t1);
      Q.MouseMove(0, 0, 0);
      Q.Keypress('\r');
      WaitMenu();
      Assert.Equal(1, Q.men);
    }

    [Theory]
    [InlineData(1, 5, "Сложение натуральных чисел")]
    [InlineData(2, 5, "Вычитание натуральных чисел")]
    [InlineData(3, 5, "Умножение натуральных чисел")]
    [InlineData(4, 5, "Деление натуральных чисел")]
    [InlineData(5, 10, "Сочетательный закон сложения")]
    [InlineData(6, 20, "Сочетательный закон умножения")]
    [InlineData(7, 15, "Распределительный закон умножения")]
    [InlineData(8, 15, "Все действия с натуральными числами")]
    [InlineData(9, 10, "Действия со скобками")]
    [InlineData(10, 10, "Сложение и вычитание величин")]
    [InlineData(11, 10, "Квадрат и куб числа")]
    public void T02_TopicAsksDistinctQuestionsAndAllRightGivesTen(int row, int questions, string title)
    {
      Pick(row);
      for (int i = 0; i < questions; i++)
        AnswerRight();
      EndRun(title, 10);
      // Slots 0 to questions − 1 must hold distinct problems and the next slot must be empty, so
      // the run asked exactly that many.
      string[] asked = Q.prim1.NullBasedArray.Take(questions + 1).ToArray();
      Assert.Equal(questions, asked.Where(p => p != "").Distinct().Count());
      Assert.Equal("", asked[questions]);
      Q.Keypress('\r');
    }

    [Fact]
    public void T13_EscEndsRunWithMarkSoFarAndBackspaceErases()
    {
      Pick(3);
      Until(() => Q.ch == Fresh);
      // The backspace removes the 9 and leaves zn empty before the right answer goes in.
      Type("9\b");
      Assert.Equal("", Q.zn);
      Type(Q.z_zn + "\r");
      Until(() => Q.ch == Fresh);
      Type(Esc.ToString());
      // One right answer out of five questions gives 1 / 5 · 10 = 2, and the Esc on the second
      // question leaves prim1 slot 2 empty.
      EndRun("Умножение натуральных чисел", 2);
      Assert.Equal("", Q.prim1.NullBasedArray[2]);
      Q.Keypress('\r');
    }

    [Fact]
    public void T14_MenuAfterRunChainsPastItsRowsAndShowsResults()
    {
      Pick(1);
      Until(() => Q.ch == Fresh);
      Type(Esc.ToString());
      EndRun("Сложение натуральных чисел", 0);
      // The after-run menu has three rows, so four Down steps pass its end; the test expects this
      // to start the subtraction run.
      Pick(4);
      Until(() => Q.ch == Fresh);
      Type(Esc.ToString());
      EndRun("Вычитание натуральных чисел", 0);
      Pick(2);
      Until(() => Q.ch == Idle);
      Assert.Equal(2, Q.t1);
      Q.Keypress('\r');
    }

    [Fact]
    public void T15_ResultsShowEveryRunUntilClick()
    {
      Pick(12);
      Until(() => Q.ch == Idle);
      Assert.Equal(runs.Count, Q.schet);
      for (int i = 1; i <= runs.Count; i++)
      {
        Assert.Equal(runs[i - 1].Item1, Q.tema.NullBasedArray[i - 1]);
        Assert.Equal(runs[i - 1].Item2, Q.otm.NullBasedArray[i], 9);
      }
      // rez set mmd to 5, so a click anywhere leaves the results as Enter does.
      Q.MouseDown(0, 0, 1);
      WaitMenu();
    }

    [Fact]
    public void T20_AnswersAreCheckedRightAndWrong()
    {
      Assert.Equal(1, Q.otvet("4500", "4500", "37∙45+63∙45=?"));
      Assert.Equal(0, Q.otvet("4500", "450", "37∙45+63∙45=?"));
      // Extra spaces at the ends and between parts are dropped, while a missing part still fails.
      Assert.Equal(1, Q.otvetstr("43 м 2 дм", "  43  м 2 дм ", "12 м 45 см + 30 м 75 см =?"));
      Assert.Equal(0, Q.otvetstr("43 м 2 дм", "43 м 2", "12 м 45 см + 30 м 75 см =?"));
    }

    [Fact]
    public void T99_ExitEndsTheProgram()
    {
      Pick(13);
      Assert.True(session.Main.Join(TimeSpan.FromSeconds(30)));
    }
  }
}
