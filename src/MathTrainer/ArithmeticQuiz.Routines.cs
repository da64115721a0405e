using System;
using App.RussianNumbers;
using static PABCSystem.PABCSystem;
using static GraphABC.GraphABC;
using Color = System.Drawing.Color;

namespace MathTrainer {
	public partial class ArithmeticQuiz {
		public static int a, b, c, d, e, f, t, y, z, z1, k, ball, chislo, ed1, ed2, ed3;
		// schet counts the runs, t1 is the menu's choice, men its highlighted row and ii the
		// question number. The handlers below write ch, men, key_old, mx and my.
		public static int schet, t1, men, mmd, key_old, mx, my, xsrwindow, ysrwindow, flag, j, ii, i1;
		public static char ch;
		public static string sa, sb, sc, sd, se, sf, st, zn, z_zn, prim, otmetka, cc, strx1;
		public static string pr1, pr2, pr3, pr4, pr5, pr6, pr7, sed1, sed2, sed3, BufferX, SignAlternate, nom_zads;
		public static bool IsInitialized;
		public static PABCSystem.Text TextFile;
		// tema holds the title of each run, prim1 the problems of the current run, otm the mark
		// of each run from index 1.
		public static OneBasedStringList tema, prim1;
		public static DoubleArray151 otm;

		static readonly string[] mainMenu = {
			"Сложение натуральных чисел", "Вычитание натуральных чисел", "Умножение натуральных чисел",
			"Деление натуральных чисел", "Сочетательный закон сложения", "Сочетательный закон умножения",
			"Распределительный закон умножения", "Все действия с натуральными числами", "Действия со скобками",
			"Сложение и вычитание величин", "Квадрат и куб числа", "Результаты", "Выход"
		};
		static readonly string[] menuAfterRun = { "Главное меню", "Результаты", "Выход" };

		/// <summary>
		/// The opening screen, held a moment before the session clears the window.
		/// </summary>
		public static void zebra () {
			ClearWindow(Color.White);
			SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
			SetBrushColor(Color.Black);
			for (int i = 0; i < 20; i += 2)
				FillRoundRect(0, i * 30, 800, i * 30 + 30, 2, 2);
			SetBrushColor(Color.White);
			SetFontStyle(GraphABC.FontStyleType.fsBold);
			Font().Color = Color.Red;
			Font().Size = 28;
			TextOut(110, 278, "Математический тренажёр");
			Sleep(2000);
		}

		/// <summary>
		/// Clears the 800×600 field to the background and draws its frame.
		/// </summary>
		public static void oknogl () {
			SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
			SetBrushColor(Color.LightYellow);
			FillRoundRect(0, 0, 800, 600, 20, 20);
			SetPenColor(Color.DarkBlue);
			SetPenWidth(5);
			DrawRectangle(5, 5, 795, 595);
		}

		/// <summary>
		/// Draws the n rows of the main menu with row men highlighted and returns men.
		/// </summary>
		public static int menuner (int n) {
			return menu(mainMenu, n, 200, 640, 40, 40, 30);
		}

		/// <summary>
		/// Draws the n rows of the menu after a run with row men highlighted and returns men.
		/// </summary>
		public static int menu_per (int n) {
			return menu(menuAfterRun, n, 280, 550, 255, 50, 35);
		}

		// Row r spans x1 to x2 and top + step·(r − 1) down by height.
		static int menu (string[] items, int n, int x1, int x2, int top, int step, int height) {
			SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
			SetFontStyle(GraphABC.FontStyleType.fsBold);
			Font().Size = 13;
			for (int r = 1; r <= n; r += 1) {
				int y1 = top + step * (r - 1);
				SetBrushColor(r == men ? Color.Gold : Color.LightSkyBlue);
				FillRoundRect(x1, y1, x2, y1 + height, 10, 10);
				Font().Color = r == men ? Color.DarkRed : Color.Navy;
				TextOut(x1 + 15, y1 + height / 2 - 11, items[r - 1]);
			}
			return men;
		}

		public static void Keypress (char c) {
			ch = c;
		}

		// Down adds one to men and up takes one away; the menus handle a row outside their own.
		public static void KeyDown (int key) {
			key_old = key;
			if (key == 40)
				men += 1;
			if (key == 38)
				men -= 1;
		}

		public static void MouseMove (int x, int y, int b) {
			mx = x;
			my = y;
		}

		// Once the pointer has chosen a row, a click picks it as Enter does.
		public static void MouseDown (int x, int y, int b) {
			if (mmd == 5)
				ch = Chr(13);
		}

		/// <summary>
		/// Clears the problems of the previous run.
		/// </summary>
		public static void nul () {
			prim1 = new OneBasedStringList();
		}

		/// <summary>
		/// 1 when the typed answer zn equals the right one, else 0. Shows the verdict, with the
		/// right answer when wrong.
		/// </summary>
		public static int otvet (string z_zn, string zn, string prim) {
			int right = zn == z_zn ? 1 : 0;
			Font().Size = 20;
			if (right == 1) {
				Font().Color = Color.Green;
				TextOut(20, 530, "Верно!");
			} else {
				Font().Color = Color.Red;
				TextOut(20, 530, "Неверно: " + prim.Replace("?", z_zn));
			}
			Sleep(1000);
			return right;
		}

		/// <summary>
		/// otvet for answers in parts typed with spaces between them: extra spaces between the
		/// parts and at the ends don't count.
		/// </summary>
		public static int otvetstr (string z_zn, string zn, string prim) {
			return otvet(z_zn, string.Join(" ", zn.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)), prim);
		}

		/// <summary>
		/// Shows the topic and mark of runs 1 to n until Enter or a click.
		/// </summary>
		public static void rez (int n) {
			string mark = "";
			oknogl();
			SetFontStyle(GraphABC.FontStyleType.fsBold);
			Font().Color = Color.DarkBlue;
			Font().Size = 20;
			TextOut(310, 15, "Результаты");
			Font().Size = 12;
			for (int i = 1; i <= n; i += 1) {
				Str(Round(otm.NullBasedArray[i] * 10d) / 10d, ref mark);
				TextOut(40, 35 + 20 * i, tema.NullBasedArray[i - 1]);
				TextOut(650, 35 + 20 * i, mark);
			}
			TextOut(40, 565, "Enter или щелчок мыши — в меню");
			ch = Chr(249);
			mmd = 5;
			while (Ord(ch) != 13)
				Sleep(100);
		}
	}
}
