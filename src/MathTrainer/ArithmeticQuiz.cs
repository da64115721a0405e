/*
 * Runs a full-screen arithmetic trainer in one long static method: it sets up the window and input
 * handlers, then loops over a main menu whose result either calls rez, exits, or starts one of
 * eleven topic blocks. Each topic block draws a fixed number of random problems, builds each one's
 * text in prim and its expected answer in z_zn, and rejects any text already asked in the run. It
 * then collects a typed answer character by character from the shared ch value, passes it to otvet
 * or otvetstr, and adds the returned k to the topic's mark in otm. After a topic, a three-row menu
 * sets t1. The topic blocks are tested in a fixed order, so a block can hand over to a later one
 * by reassigning topic. Input arrives only through static fields that the wait loops poll (ch,
 * key_old, mx, my), and the method ends by drawing a closing banner, starting another executable
 * and closing the window.
 */
using static PABCSystem.PABCSystem;
using static GraphABC.GraphABC;
using Color = System.Drawing.Color;

namespace MathTrainer {
	public partial class ArithmeticQuiz {
		/// <summary>
		/// Runs the whole session and returns only after the closing screen. The outer while (true)
		/// is left by break in just two places: the main-menu choice 13, and a follow-up menu
		/// result other than 1 or 2 once the topic chain has run.
		/// </summary>
		public static void RunQuiz () {
			zebra();
			MaximizeWindow();
			// schet counts topic runs started this session. Each topic block increments it first,
			// then writes its title to tema index schet - 1 and adds to otm index schet. rez
			// receives this count.
			schet = 0;
			// The four handlers are attached before any menu is shown. Every wait loop below polls
			// shared fields rather than reading input directly, so the loops depend on these
			// assignments being in place first.
			OnKeyPress = Keypress;
			OnKeyDown = KeyDown;
			OnMouseDown = MouseDown;
			OnMouseMove = MouseMove;
			ClearWindow(Color.Black);
			// Shifts the drawing origin so an 800 by 600 layout sits in the middle of the
			// maximised window. On a 1280 by 1024 window the origin becomes (240, 212), and every
			// coordinate passed to TextOut, DrawCircle or FillRoundRect below is relative to that
			// point.
			SetCoordinateOrigin((WindowWidth() - 800) / 2, (WindowHeight() - 600) / 2);
			// The same offsets are kept in xsrwindow and ysrwindow because the hover tests add
			// them to layout coordinates before comparing with mx and my. With the origin at (240,
			// 212), main-menu row 1 covers x 440 to 880 and y 252 to 282 in the coordinates those
			// fields are compared in.
			xsrwindow = (WindowWidth() - 800) / 2;
			ysrwindow = (WindowHeight() - 600) / 2;
			// ball scales every topic's mark. A question adds k divided by the topic's question
			// count, times ball, so a topic where every answer gets k = 1 finishes at exactly
			// ball, here 10.
			ball = 10;
			// One pass shows the main menu, runs the chosen topic and any topics chained after it,
			// then acts on the follow-up menu. continue returns here; break falls through to the
			// closing screen.
			while (true) {
				// ch is set to a code other than 13 before the menu is shown. Without this, a 13
				// left in ch by the last answer or by Escape would end the menu wait on its first
				// poll and pick whatever row was highlighted.
				ch = Chr(249);
				oknogl();
				// A pass that follows a topic arrives with the hatched brush still set for the
				// answer area. The solid style is restored before the menu is drawn.
				SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
				// men is the highlighted row number and restarts at 1 each time the main menu
				// appears. t1 receives menuner's result, which the code after the wait treats as
				// the choice: 12, 13, or a topic number.
				men = 1;
				t1 = menuner(13);
				// Polls about ten times a second until ch holds 13 (carriage return). Every hover
				// change below calls menuner again and overwrites t1, so the choice is the value
				// from the last call made before the loop ends.
				while (true) {
					if (Ord(ch) == 13)
						break;
					Sleep(100);
					// A key_old of 38 or 40 redraws the menu. The next line then overwrites it with
					// 20, so one stored value causes only one redraw.
					if (key_old == 40 | key_old == 38)
						t1 = menuner(13);
					key_old = 20;
					// Hover test for row 1 of thirteen. Row n spans y 40n to 40n + 30 in layout
					// units, with 10-unit gaps where nothing changes, and all rows share x 200 to
					// 640. The !(men == 1) guard makes menuner run once when the position enters a
					// new row, not on every 100 ms poll. mmd is set to 5 on each change.
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 40 + ysrwindow & my < 70 + ysrwindow & !(men == 1)) {
						men = 1;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 80 + ysrwindow & my < 110 + ysrwindow & !(men == 2)) {
						men = 2;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 120 + ysrwindow & my < 150 + ysrwindow & !(men == 3)) {
						men = 3;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 160 + ysrwindow & my < 190 + ysrwindow & !(men == 4)) {
						men = 4;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 200 + ysrwindow & my < 230 + ysrwindow & !(men == 5)) {
						men = 5;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 240 + ysrwindow & my < 270 + ysrwindow & !(men == 6)) {
						men = 6;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 280 + ysrwindow & my < 310 + ysrwindow & !(men == 7)) {
						men = 7;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 320 + ysrwindow & my < 350 + ysrwindow & !(men == 8)) {
						men = 8;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 360 + ysrwindow & my < 390 + ysrwindow & !(men == 9)) {
						men = 9;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 400 + ysrwindow & my < 430 + ysrwindow & !(men == 10)) {
						men = 10;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 440 + ysrwindow & my < 470 + ysrwindow & !(men == 11)) {
						men = 11;
						mmd = 5;
						t1 = menuner(13);
					}
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 480 + ysrwindow & my < 510 + ysrwindow & !(men == 12)) {
						men = 12;
						mmd = 5;
						t1 = menuner(13);
					}
					// Row 13, y 520 to 550, is the last hover row. An added row would need its own
					// block, here y 560 to 590, with the matching men value.
					if (mx > 200 + xsrwindow & mx < 640 + xsrwindow & my > 520 + ysrwindow & my < 550 + ysrwindow & !(men == 13)) {
						men = 13;
						mmd = 5;
						t1 = menuner(13);
					}
				}
				// Choice 12 calls rez with the number of topics started so far and returns to the
				// main menu without running a topic.
				if (t1 == 12) {
					rez(schet);
					continue;
				}
				// Choice 13 is the only main-menu value that ends the session from here. It skips
				// every topic block and goes straight to the closing screen.
				if (t1 == 13)
					break;
				// Values from 1 to 11 select the block with that number. Anything else starts
				// topic 7, so the chain below always has a block to run.
				int topic = t1 >= 1 && t1 <= 11 ? t1 : 7;

				// Topic 7, the distributive-law drill: fifteen problems from fourteen templates,
				// graded by otvet. Every topic block follows the same shape: set up, question
				// loop, follow-up menu, and a fallback that assigns topic to the next block tested
				// further down.
				if (topic == 7) {
					// schet is raised before it is used, so the first topic of a session writes
					// tema index 0 and adds to otm index 1.
					schet += 1;
					tema.NullBasedArray[schet - 1] = ClipShortString("Распределительный закон умножения", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					// j is the next free slot in prim1, which collects the problem texts already
					// asked in this run. ii counts questions from 1 and also drives the number
					// shown in the left header circle.
					j = 1;
					ii = 1;
					// The bound 15 has to agree with the "15" drawn in the header and with the 15d
					// divisor in the mark update. All three must change together.
					while (ii <= 15) {
						// Generate-and-retry: each pass writes a problem into prim and its answer
						// into z1 and z_zn, then sets flag if prim matches an earlier problem. The
						// do-while repeats until an unused text turns up.
						do {
							flag = 0;
							// Random(n) returns 0 through n - 1, so Random(14) + 1 yields 1
							// through 14, one value for each case below.
							y = Random(14) + 1;
							switch (y) {
							// Case 1: b = 100 - a makes the two products share the factor c and
							// sum to 100 times c. For example, a = 37 and c = 24 give
							// "37∙24+63∙24=?" with answer 2400.
							case 1:
								a = Random(10, 99);
								b = 100 - a;
								c = Random(9, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + "∙" + sc + "+" + sb + "∙" + sc + "=?";
								z1 = a * c + b * c;
								Str(z1, ref z_zn);
								break;
							// Same pair summing to 100 as case 1, but a may be as low as 2 (then b
							// = 98), and c comes first in the left product.
							case 2:
								a = Random(2, 99);
								b = 100 - a;
								c = Random(9, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + "∙" + sa + "+" + sb + "∙" + sc + "=?";
								z1 = a * c + b * c;
								Str(z1, ref z_zn);
								break;
							// Case 3 uses pairs summing to 10. For example, a = 4 and c = 7 give
							// "7∙4+6∙7=?" and 70.
							case 3:
								a = Random(2, 9);
								b = 10 - a;
								c = Random(2, 10);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + "∙" + sa + "+" + sb + "∙" + sc + "=?";
								z1 = a * c + b * c;
								Str(z1, ref z_zn);
								break;
							case 4:
								// Redraws both numbers until a + b is below 10. c is a multiple of
								// 10 from 10 to 100, since Random(10) + 1 is 1 to 10. For example,
								// a = 3, b = 5, c = 40 give "40∙3+5∙40=?" and 320.
								do {
									a = Random(2, 9);
									b = Random(2, 9);
								} while (!(a + b < 10));
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + "∙" + sa + "+" + sb + "∙" + sc + "=?";
								z1 = a * c + b * c;
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									a = Random(2, 9);
									b = Random(2, 9);
								} while (!(a + b < 10));
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + "∙" + sc + "+" + sb + "∙" + sc + "=?";
								z1 = a * c + b * c;
								Str(z1, ref z_zn);
								break;
							// Cases 6 and 7 redraw until a - b is between 2 and 9, so a∙c - b∙c =
							// (a - b)∙c stays positive and small. For example, a = 58, b = 53, c =
							// 20 give 5 times 20 = 100.
							case 6:
								do {
									a = Random(2, 99);
									b = Random(2, 99);
								} while (!(a - b < 10 & a - b > 1));
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + "∙" + sc + "-" + sb + "∙" + sc + "=?";
								z1 = a * c - b * c;
								Str(z1, ref z_zn);
								break;
							case 7:
								do {
									a = Random(2, 99);
									b = Random(2, 99);
								} while (!(a - b < 10 & a - b > 1));
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + "∙" + sa + "-" + sb + "∙" + sc + "=?";
								z1 = a * c - b * c;
								Str(z1, ref z_zn);
								break;
							case 8:
								// b is the last digit of a, so a - b is a whole number of tens.
								// Any a ending in 0 is redrawn, which keeps b at 1 or more. For
								// example, a = 47 and c = 30 give "30∙47-7∙30=?" and 40 times 30 =
								// 1200.
								do {
									a = Random(12, 99);
									b = a % 10;
								} while (a % 10 == 0);
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + "∙" + sa + "-" + sb + "∙" + sc + "=?";
								z1 = a * c - b * c;
								Str(z1, ref z_zn);
								break;
							case 9:
								do {
									a = Random(12, 99);
									b = a % 10;
								} while (a % 10 == 0);
								c = (Random(10) + 1) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + "∙" + sc + "-" + sb + "∙" + sc + "=?";
								z1 = a * c - b * c;
								Str(z1, ref z_zn);
								break;
							case 10:
								// a is split into its tens part c and units b, so a = c + b, and
								// the problem shows the expansion of a∙d. For example, a = 34 and
								// d = 7 give "34∙7=30∙7+4∙7=?" with answer 238. d = Random(8) + 2
								// runs from 2 to 9.
								do {
									a = Random(12, 99);
									b = a % 10;
									c = a / 10 * 10;
								} while (a % 10 == 0);
								d = Random(8) + 2;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + "∙" + sd + "=" + sc + "∙" + sd + "+" + sb + "∙" + sd + "=?";
								z1 = a * d;
								Str(z1, ref z_zn);
								break;
							// Case 11 writes the same split as a bracket: for the numbers above,
							// "(30+4)∙7=?", still answered by a∙d.
							case 11:
								do {
									a = Random(12, 99);
									b = a % 10;
									c = a / 10 * 10;
								} while (a % 10 == 0);
								d = Random(8) + 2;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = "(" + sc + "+" + sb + ")∙" + sd + "=?";
								z1 = a * d;
								Str(z1, ref z_zn);
								break;
							case 12:
								do {
									a = Random(12, 99);
									b = a % 10;
									c = a / 10 * 10;
								} while (a % 10 == 0);
								d = Random(8) + 2;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sd + "∙(" + sc + "+" + sb + ")=?";
								z1 = a * d;
								Str(z1, ref z_zn);
								break;
							// d∙(a - b) with a at least 20 and b at most 9 is always positive. For
							// example, a = 25, b = 4, d = 3 give "3∙(25-4)=?" and 63.
							case 13:
								a = Random(20, 99);
								b = Random(8) + 2;
								d = Random(8) + 2;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sd + "∙(" + sa + "-" + sb + ")=?";
								z1 = d * (a - b);
								Str(z1, ref z_zn);
								break;
							case 14:
								a = Random(20, 99);
								b = Random(8) + 2;
								d = Random(8) + 2;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = "(" + sa + "-" + sb + ")∙" + sd + "=?";
								z1 = d * (a - b);
								Str(z1, ref z_zn);
								break;
							}
							// Compares prim with prim1 entries 1 through j. Entries 1 to j - 1
							// hold this run's earlier problems, and the comparison also reads
							// entry j. A single match sets flag and forces another draw. Matching
							// is on exact text, so "30∙47-7∙30" and "47∙30-7∙30" count as
							// different problems.
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						// Stores the accepted text in slot j, then advances j so the next
						// duplicate search includes it.
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						// The header is redrawn for every question. The left circle shows ii, the
						// middle circle the question total, and the right circle is drawn as an
						// outline here and filled when the mark is written after grading.
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "15");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						// The topic title is split over two lines at a fixed position. Characters
						// 1 to 18 are "Распределительный " (the first word plus its space), and up
						// to 20 characters from position 19 are "закон умножения". Each block has
						// its own split point, which must change with its title.
						TextOut(328, 50, Copy(tema.NullBasedArray[schet - 1], 1, 18) + " ");
						TextOut(328, 70, Copy(tema.NullBasedArray[schet - 1], 19, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						// From the second question on, the panel is filled with the hatched
						// light-blue brush set before the input loop, since nothing between them
						// changes it. The problem text then goes inside at font size 45.
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(130, 180, prim);
						// zn collects the typed answer. ch is set to Chr(248), which none of the
						// switch cases below accept, so the input loop starts with no key pending.
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						// Runs until ch is 13 and zn is non-empty, so carriage return on an empty
						// answer keeps the loop polling. Each accepted or deleted character resets
						// ch to Chr(249), which the switch ignores. This way one key value is
						// handled once, although ch is read on every pass.
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							// Comma (44) and period (46) are appended like digits. Appending stops
							// once zn reaches Length(z_zn) + 3 characters, so for an expected
							// "2400" at most 7 characters can be typed.
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							// Backspace (8) drops the last character. The answer area is repainted
							// before the shorter text is drawn, because it would not cover the old
							// glyphs. Appending needs no repaint, since the longer text starts at
							// the same point over the same prefix.
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							// Escape (27) abandons the topic. ii = 100 ends the question loop
							// after this pass, and zn gets the marker that skips grading below. ch
							// = 13 with a non-empty zn ends the input loop, and k = 0 makes the
							// pending mark update add nothing.
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								// Otherwise only the digits 0 to 9 (48 to 57) and the characters
								// <, = and > (60 to 62) are appended. Any other code stays in ch
								// and is ignored on every pass.
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							// A random pause of 0 to 9 ms between polls of ch.
							Sleep(Random(10));
						}
						// Only the Escape branch sets zn to the marker. The minus sign (45) is
						// never accepted, so typed input can never equal it, and every real answer
						// reaches otvet.
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Each question adds k / 15 of ball to the run's mark. With ball 10 and k
						// 1, a question is worth about 0.667 and fifteen of them give 10. The
						// divisor must equal the loop bound and the "15" drawn above, or a full
						// run will not reach 10.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 15d * ball;
						// The mark is shown rounded to one decimal. For example, after 4 of 15
						// answers with k = 1 it is 4/15·10 ≈ 2.667, Round(26.67) is 27, and 2.7 is
						// displayed.
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						// The mark circle is refilled before the new value is written, so the
						// previous mark does not show through.
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						// ii advances for the next question; after Escape it becomes 101, past the
						// bound. The fill clears everything from y 150 down, leaving the header
						// and the panel's top strip.
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						// ch is reset so that a 13 left by Escape or by the final Enter does not
						// end the follow-up menu wait immediately.
						ch = Chr(249);
					}
					// The follow-up menu after a topic is a three-row menu from menu_per(3). Its
					// result stays in t1 and is what the code after the topic chain acts on.
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						// Three hover rows, each 35 units tall with 15-unit gaps, from y 255 to
						// 390 and x 280 to 550. With the origin at (240, 212), row 1 covers x 520
						// to 790 and y 467 to 502.
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// t1 is normally 1 to 3, and then no other block runs. Only a value outside
					// that range moves on to topic 8, which is tested right below. Every block's
					// fallback names a topic whose block comes later in this method, so reordering
					// the blocks would break the chain.
					if (t1 < 1 || t1 > 3)
						topic = 8;
				}

				// Topic 8: fifteen problems mixing +, -, ∙ and :. Every division is exact and
				// every partial result positive; answers are graded by otvet.
				if (topic == 8) {
					schet += 1;
					tema.NullBasedArray[schet - 1] = ClipShortString("Все действия с натуральными числами", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 15) {
						do {
							flag = 0;
							// Picks one of fourteen operator layouts. Each case repeats its own
							// draw until its condition holds, and only then does the duplicate
							// search run.
							y = Random(14) + 1;
							switch (y) {
							case 1:
								// d = e∙f makes d : e exact. For example, e = 5 and f = 2 give d =
								// 10; with a = 50, b = 3, c = 4 the problem is "50+3∙4-10:5=?" and
								// z1 = 50 + 12 - 2 = 60. The condition b∙c > d/e (12 > 2) holds,
								// so this draw is kept.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sa + "+" + sb + "∙" + sc + "-" + sd + ":" + se + "=?";
									z1 = a + b * c - d / e;
								} while (!(b * c > d / e));
								Str(z1, ref z_zn);
								break;
							case 2:
								// Case 2 subtracts both terms, so it redraws until a - b∙c and the
								// final result are positive. For example, a = 90, b = 4, c = 5, e
								// = 3, f = 4 (d = 12) give 90 - 20 - 4 = 66.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sa + "-" + sb + "∙" + sc + "-" + sd + ":" + se + "=?";
									z1 = a - b * c - d / e;
								} while (!(b * c > d / e & a - b * c > 0 & z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 3:
								// The quotient is added here, so only a - b∙c needs to stay
								// positive.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sa + "-" + sb + "∙" + sc + "+" + sd + ":" + se + "=?";
									z1 = a - b * c + d / e;
								} while (!(a - b * c > 0));
								Str(z1, ref z_zn);
								break;
							case 4:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sa + "+" + sb + "∙" + sc + "+" + sd + ":" + se + "=?";
									z1 = a + b * c + d / e;
								} while (!(a + b * c > 0));
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sb + "∙" + sc + "+" + sa + "+" + sd + ":" + se + "=?";
									z1 = b * c + a + d / e;
								} while (!(b * c + a > 0));
								Str(z1, ref z_zn);
								break;
							case 6:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sb + "∙" + sc + "-" + sa + "+" + sd + ":" + se + "=?";
									z1 = b * c - a + d / e;
								} while (!(b * c - a > 0));
								Str(z1, ref z_zn);
								break;
							case 7:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sb + "∙" + sc + "-" + sa + "-" + sd + ":" + se + "=?";
									z1 = b * c - a - d / e;
								} while (!(b * c - a > 0 & z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 8:
								// Case 8 needs a - d/e > 0 as well as a positive total, so the
								// subtraction after a cannot go below zero.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sb + "∙" + sc + "+" + sa + "-" + sd + ":" + se + "=?";
									z1 = b * c + a - d / e;
								} while (!(z1 > 0 & a - d / e > 0));
								Str(z1, ref z_zn);
								break;
							case 9:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sd + ":" + se + "+" + sb + "∙" + sc + "+" + sa + "=?";
									z1 = d / e + b * c + a;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 10:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									f = Random(9) + 2;
									d = e * f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									prim = sd + ":" + se + "+" + sb + "∙" + sc + "-" + sa + "=?";
									z1 = d / e + b * c - a;
								} while (!(b * c - a > 0));
								Str(z1, ref z_zn);
								break;
							case 11:
								// From case 11 on, z holds the quotient (d = e∙z) and f becomes an
								// extra factor after the division. For example, e = 4, z = 6, f =
								// 3 give "24:4∙3", which is 18, and with b = 5, c = 2, a = 10 the
								// whole problem equals 38.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									f = Random(9) + 2;
									d = e * z;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = sd + ":" + se + "∙" + sf + "+" + sb + "∙" + sc + "+" + sa + "=?";
									z1 = d / e * f + b * c + a;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 12:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									f = Random(9) + 2;
									d = e * z;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = sd + ":" + se + "∙" + sf + "+" + sb + "∙" + sc + "-" + sa + "=?";
									z1 = d / e * f + b * c - a;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 13:
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									f = Random(9) + 2;
									d = e * z;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = sd + ":" + se + "∙" + sf + "-" + sb + "∙" + sc + "+" + sa + "=?";
									z1 = d / e * f - b * c + a;
								} while (!(d / e * f - b * c > 0));
								Str(z1, ref z_zn);
								break;
							case 14:
								// Case 14 requires b∙c to exceed d : e ∙ f, so the subtraction is
								// positive before a is added.
								do {
									a = Random(10, 99);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									f = Random(9) + 2;
									d = e * z;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = sb + "∙" + sc + "-" + sd + ":" + se + "∙" + sf + "+" + sa + "=?";
									z1 = b * c - d / e * f + a;
								} while (!(b * c - d / e * f > 0));
								Str(z1, ref z_zn);
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "15");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						// The split is after 15 characters: "Все действия с " on the first line,
						// then "натуральными числами", which is exactly 20 characters, on the
						// second.
						TextOut(328, 50, Copy(tema.NullBasedArray[schet - 1], 1, 15) + " ");
						TextOut(328, 70, Copy(tema.NullBasedArray[schet - 1], 16, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(130, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Fifteen questions again, so the 15d divisor matches the loop bound.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 15d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 10.
					if (t1 < 1 || t1 > 3)
						topic = 10;
				}

				// Topic 10: ten problems adding measured quantities. The answers are texts with
				// unit words, so grading uses otvetstr, and the input loop also accepts space and
				// wider character ranges.
				if (topic == 10) {
					schet += 1;
					tema.NullBasedArray[schet - 1] = ClipShortString("Сложение и вычитание величин", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					// Ten questions: the bound, the "10" in the header and the 10d divisor in the
					// mark update belong together.
					while (ii <= 10) {
						do {
							flag = 0;
							y = Random(14) + 1;
							switch (y) {
							case 1:
								// pr1 and pr2 are the two instruction lines drawn under the
								// problem. Each case sets them to match its units.
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								d = Random(2, 99);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sb + " см + " + sc + " м " + sd + " см =?";
								// Length cases add everything in centimetres and split it back:
								// chislo / 100 gives metres, the tens digit decimetres, the units
								// digit centimetres. For example, a = 12, b = 35, c = 7, d = 80
								// give 2015 cm, so ed1 = 20, ed2 = 1, ed3 = 5 and z_zn is "20 м 1
								// дм 5 см".
								chislo = a * 100 + c * 100 + b + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								// Zero parts are left out of the expected text. In the length
								// cases a and c are each at least 2, so chislo is at least 400 and
								// ed1 at least 4; only the four ed1 != 0 forms are needed.
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 2:
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								// d = 100 - b plus 1 to 10 makes the centimetre parts add to just
								// over 100, which forces a carry into metres.
								d = 100 - b + Random(1, 10);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sb + " см + " + sc + " м " + sd + " см =?";
								chislo = a * 100 + c * 100 + b + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 3:
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								// Here b + d is 100 plus a multiple of 10, so ed3 is 0 and the
								// answer drops its centimetre part. For example, a = 3, b = 40, c
								// = 5, with the 10-multiple 20 (d = 80), give 920 cm, "9 м 2 дм".
								d = 100 - b + Random(1, 10) * 10;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sb + " см + " + sc + " м " + sd + " см =?";
								chislo = a * 100 + c * 100 + b + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 4:
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								// d = 100 - b makes the centimetres total exactly one metre, so
								// ed2 and ed3 are both 0 and the answer is whole metres only.
								d = 100 - b;
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sb + " см + " + sc + " м " + sd + " см =?";
								chislo = a * 100 + c * 100 + b + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 5:
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								d = Random(2, 99);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sb + " дм + " + sc + " м " + sd + " см =?";
								// Case 5 mixes units: b is in decimetres, so it enters chislo
								// multiplied by 10.
								chislo = a * 100 + c * 100 + b * 10 + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 6:
								pr1 = "Выразите результат в мертах, дециметрах и сантиметрах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 49);
								b = Random(2, 99);
								c = Random(2, 49);
								d = Random(2, 99);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " м " + sd + " см + " + sc + " м " + sb + " дм =?";
								chislo = a * 100 + c * 100 + b * 10 + d;
								ed1 = chislo / 100;
								ed2 = chislo % 100 / 10;
								ed3 = chislo % 10;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed2 + " дм " + sed3 + " см";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " м " + sed2 + " дм";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " м " + sed3 + " см";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " м";
								break;
							case 7:
								pr1 = "Выразите результат в центнерах, килограммах и граммах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 99);
								b = Random(2, 999);
								c = Random(2, 99);
								d = Random(2, 999);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " кг " + sd + " г + " + sc + " кг " + sb + " г =?";
								// Mass cases add in grams. ed1 = chislo / 100000 is centners, ed2
								// the kilograms left, ed3 the grams. For example, a = 45, c = 30,
								// b = 500, d = 700 give 76200 g, so ed1 = 0 and z_zn is "76 кг 200
								// г"; this is why these cases add the ed1 == 0 forms.
								chislo = a * 1000 + c * 1000 + b + d;
								ed1 = chislo / 100000;
								ed2 = chislo % 100000 / 1000;
								ed3 = chislo % 1000;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed2 + " кг " + sed3 + " г";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ц " + sed2 + " кг";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed3 + " г";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ц";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " кг " + sed3 + " г";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " кг";
								break;
							case 8:
								pr1 = "Выразите результат в центнерах, килограммах и граммах.";
								pr2 = "(Ответ вводите через пробел)";
								// Redraws until a + c is below 998, which keeps the kilogram total
								// under 1000 before the gram parts are added.
								do {
									a = Random(2, 999);
									b = Random(2, 999);
									c = Random(2, 999);
									d = Random(2, 999);
								} while (!(a + c < 998));
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " кг " + sd + " г + " + sc + " кг " + sb + " г =?";
								chislo = a * 1000 + c * 1000 + b + d;
								ed1 = chislo / 100000;
								ed2 = chislo % 100000 / 1000;
								ed3 = chislo % 1000;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed2 + " кг " + sed3 + " г";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ц " + sed2 + " кг";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed3 + " г";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ц";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " кг " + sed3 + " г";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " кг";
								break;
							case 9:
								pr1 = "Выразите результат в центнерах, килограммах и граммах.";
								pr2 = "(Ответ вводите через пробел)";
								do {
									a = Random(2, 9);
									b = Random(2, 90);
									c = Random(2, 9);
									d = Random(2, 9999);
								} while (!(a + c < 9));
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ц " + sb + " кг + " + sc + " ц " + sd + " г =?";
								// Centners enter as 100000 g and kilograms as 1000 g. d can reach
								// 9999 g, so grams carry into kilograms.
								chislo = a * 100000 + c * 100000 + b * 1000 + d;
								ed1 = chislo / 100000;
								ed2 = chislo % 100000 / 1000;
								ed3 = chislo % 1000;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed2 + " кг " + sed3 + " г";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ц " + sed2 + " кг";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ц " + sed3 + " г";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ц";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " кг " + sed3 + " г";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " кг";
								break;
							case 10:
								pr1 = "Выразите результат в тоннах, центнерах и килограммах.";
								pr2 = "(Ответ вводите через пробел)";
								a = Random(2, 99);
								b = Random(2, 999);
								c = Random(2, 99);
								d = Random(2, 999);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ц " + sb + " кг + " + sc + " ц " + sd + " кг =?";
								// Case 10 counts in kilograms. ed1 = chislo / 1000 is tonnes, ed2
								// the hundreds left over (centners), ed3 the remaining kilograms.
								// For example, a = 12, b = 250, c = 30, d = 80 give 4530 kg, "4 т
								// 5 ц 30 кг".
								chislo = a * 100 + c * 100 + b + d;
								ed1 = chislo / 1000;
								ed2 = chislo % 1000 / 100;
								ed3 = chislo % 100;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " т " + sed2 + " ц " + sed3 + " кг";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " т " + sed2 + " ц";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " т " + sed3 + " кг";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " т";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " ц " + sed3 + " кг";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " ц";
								break;
							case 11:
								pr1 = "Выразите результат в часах, минутах и секундах.";
								pr2 = "(Ответ вводите через пробел: ч - часы, мин - минуты, с - секунды)";
								a = Random(2, 59);
								b = Random(2, 60);
								c = Random(2, 59);
								d = Random(2, 60);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " мин " + sb + " с + " + sc + " мин " + sd + " с =?";
								// Time cases add in seconds. ed1 = chislo / 3600 is hours, ed2 the
								// minutes left, ed3 the seconds. For example, a = 40, b = 30, c =
								// 25, d = 45 give 3975 s, "1 ч 6 мин 15 с".
								chislo = a * 60 + c * 60 + b + d;
								ed1 = chislo / 3600;
								ed2 = chislo % 3600 / 60;
								ed3 = chislo % 60;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed2 + " мин " + sed3 + " с";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ч " + sed2 + " мин";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed3 + " с";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ч";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " мин " + sed3 + " с";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " мин";
								break;
							case 12:
								pr1 = "Выразите результат в часах, минутах и секундах.";
								pr2 = "(Ответ вводите через пробел: ч - часы, мин - минуты, с - секунды)";
								a = Random(2, 9);
								b = Random(2, 120);
								c = Random(2, 9);
								d = Random(2, 120);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ч " + sb + " мин + " + sc + " ч " + sd + " с =?";
								// Hours count 3600 s and minutes 60 s. b and d can reach 120, so
								// minutes carry into hours and seconds into minutes.
								chislo = a * 3600 + c * 3600 + b * 60 + d;
								ed1 = chislo / 3600;
								ed2 = chislo % 3600 / 60;
								ed3 = chislo % 60;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed2 + " мин " + sed3 + " с";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ч " + sed2 + " мин";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed3 + " с";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ч";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " мин " + sed3 + " с";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " мин";
								break;
							case 13:
								pr1 = "Выразите результат в часах, минутах и секундах.";
								pr2 = "(Ответ вводите через пробел: ч - часы, мин - минуты, с - секунды)";
								a = Random(2, 9);
								b = Random(2, 120);
								c = Random(2, 120);
								d = Random(2, 120);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ч " + sb + " мин + " + sc + " мин " + sd + " с =?";
								// Case 13 has one hour term. c is minutes here, so it enters as c
								// times 60, like b.
								chislo = a * 3600 + c * 60 + b * 60 + d;
								ed1 = chislo / 3600;
								ed2 = chislo % 3600 / 60;
								ed3 = chislo % 60;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed2 + " мин " + sed3 + " с";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ч " + sed2 + " мин";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed3 + " с";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ч";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " мин " + sed3 + " с";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " мин";
								break;
							case 14:
								pr1 = "Выразите результат в часах, минутах и секундах.";
								pr2 = "(Ответ вводите через пробел: ч - часы, мин - минуты, с - секунды)";
								a = Random(2, 9);
								b = Random(2, 120);
								c = Random(2, 10);
								d = Random(2, 120);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ч " + sb + " мин + " + sc + " ч " + sd + " мин =?";
								// Every term is in hours or minutes, so chislo is a whole number
								// of minutes and ed3 is always 0; only the forms without seconds
								// can apply.
								chislo = a * 3600 + c * 3600 + b * 60 + d * 60;
								ed1 = chislo / 3600;
								ed2 = chislo % 3600 / 60;
								ed3 = chislo % 60;
								Str(ed1, ref sed1);
								Str(ed2, ref sed2);
								Str(ed3, ref sed3);
								if (ed1 != 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed2 + " мин " + sed3 + " с";
								if (ed1 != 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed1 + " ч " + sed2 + " мин";
								if (ed1 != 0 & ed2 == 0 & ed3 != 0)
									z_zn = sed1 + " ч " + sed3 + " с";
								if (ed1 != 0 & ed2 == 0 & ed3 == 0)
									z_zn = sed1 + " ч";
								if (ed1 == 0 & ed2 != 0 & ed3 != 0)
									z_zn = sed2 + " мин " + sed3 + " с";
								if (ed1 == 0 & ed2 != 0 & ed3 == 0)
									z_zn = sed2 + " мин";
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "10");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						// The split is after 20 characters: "Сложение и вычитание", then "
						// величин" on the second line.
						TextOut(328, 50, Copy(tema.NullBasedArray[schet - 1], 1, 20) + " ");
						TextOut(328, 70, Copy(tema.NullBasedArray[schet - 1], 21, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 30;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(30, 180, prim);
						Font().Size = 15;
						// The two instruction lines go under the problem at size 15, the second in
						// red. The colour is set back to blue afterwards.
						TextOut(30, 240, pr1);
						Font().Color = Color.Red;
						TextOut(30, 300, pr2);
						Font().Color = Color.Blue;
						Font().Size = 30;
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 30;
						TextOut(20, 395, "Введите  ответ:");
						Font().Size = 20;
						TextOut(20, 495, "" + Chr(44) + Chr(46) + Chr(227) + Chr(228) + Chr(232) + Chr(234) + Chr(236) + Chr(237) + Chr(241) + Chr(242) + Chr(246) + Chr(247) + Chr(32));
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 30;
							int code = Ord(ch);
							switch (code) {
							// Space (32) is accepted only in this topic, because its expected
							// answers, like z_zn, separate numbers and unit words with spaces.
							case 32:
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(420, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(415, 394, 780, 500, 10, 10);
								TextOut(420, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								// These wider code ranges are accepted only here, where expected
								// answers contain unit words as well as digits. The other topics
								// take only digits and <, = and >.
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62) || (code >= 127 && code <= 167) || (code >= 1024 && code <= 1279)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(420, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						// Grading goes to otvetstr instead of otvet, passing the expected text
						// with its unit words in z_zn.
						if (zn != "-1234567890000000")
							k = otvetstr(z_zn, zn, prim);
						// Ten questions, so each k = 1 adds 1 to the mark with ball = 10.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 10d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 9.
					if (t1 < 1 || t1 > 3)
						topic = 9;
				}

				// Topic 9: ten problems with brackets. Numbers are built so every division is
				// exact and every partial result positive.
				if (topic == 9) {
					schet += 1;
					tema.NullBasedArray[schet - 1] = ClipShortString("Действия со скобками", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 10) {
						do {
							flag = 0;
							y = Random(14) + 1;
							switch (y) {
							case 1:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									// d starts as e∙z and is split into d and f, with f from 1 to
									// d - 1, so d + f is again e∙z and divides exactly. For
									// example, e = 3, z = 5 give 15; f = 4 leaves d = 11, and
									// "(11+4):3" is 5.
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sa + "+" + sb + ")∙" + sc + "+(" + sd + "+" + sf + "):" + se + "=?";
									z1 = (a + b) * c + (d + f) / e;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 2:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sa + "+" + sb + ")∙" + sc + "-(" + sd + "+" + sf + "):" + se + "=?";
									z1 = (a + b) * c - (d + f) / e;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 3:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sd + "+" + sf + "):" + se + "+" + "(" + sa + "+" + sb + ")∙" + sc + "=?";
									z1 = (d + f) / e + (a + b) * c;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 4:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									// Here f is added instead and the problem shows (d - f), which
									// is again e∙z. With e = 3, z = 5, f = 4, d becomes 19 and
									// "(19-4):3" is 5.
									d = d + f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sd + "-" + sf + "):" + se + "+" + sc + "∙(" + sa + "+" + sb + ")=?";
									z1 = (d - f) / e + c * (a + b);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									// a = a + b keeps a - b equal to the first draw of a, 1 to 10,
									// so the bracket is never zero or negative.
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d + f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sd + "-" + sf + "):" + se + "+" + sc + "∙(" + sa + "-" + sb + ")=?";
									z1 = (d - f) / e + c * (a - b);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 6:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									prim = "(" + sd + "+" + sf + "):" + se + "+" + "(" + sa + "-" + sb + ")∙" + sc + "=?";
									z1 = (d + f) / e + (a - b) * c;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 7:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									// t is a two-digit leading term from 10 to 99.
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "+(" + sd + "+" + sf + "):" + se + "+" + "(" + sa + "-" + sb + ")∙" + sc + "=?";
									z1 = t + (d + f) / e + (a - b) * c;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 8:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-(" + sd + "+" + sf + "):" + se + "+" + "(" + sa + "-" + sb + ")∙" + sc + "=?";
									// The loop also requires t - (d + f)/e > 0, so the left part
									// stays positive before the bracket product is added.
									z1 = t - (d + f) / e + (a - b) * c;
								} while (!(z1 > 0 & t - (d + f) / e > 0));
								Str(z1, ref z_zn);
								break;
							case 9:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-(" + sd + "+" + sf + "):" + se + "-" + sc + "∙(" + sa + "-" + sb + ")=?";
									z1 = t - (d + f) / e - c * (a - b);
								} while (!(z1 > 0 & t - (d + f) / e > 0));
								Str(z1, ref z_zn);
								break;
							case 10:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d + f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-(" + sd + "-" + sf + "):" + se + "-" + sc + "∙(" + sa + "-" + sb + ")=?";
									z1 = t - (d - f) / e - c * (a - b);
								} while (!(z1 > 0 & t - (d - f) / e > 0));
								Str(z1, ref z_zn);
								break;
							case 11:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d + f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-" + sc + "∙(" + sa + "-" + sb + ")-(" + sd + "-" + sf + "):" + se + "=?";
									// Case 11 subtracts the product first, so t - c∙(a - b) must
									// stay positive as well as the total.
									z1 = t - c * (a - b) - (d - f) / e;
								} while (!(z1 > 0 & t - c * (a - b) > 0));
								Str(z1, ref z_zn);
								break;
							case 12:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d + f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-" + sc + "∙(" + sa + "-" + sb + ")+(" + sd + "-" + sf + "):" + se + "=?";
									z1 = t - c * (a - b) + (d - f) / e;
								} while (!(z1 > 0 & t - c * (a - b) > 0));
								Str(z1, ref z_zn);
								break;
							case 13:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d - f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "-" + sc + "∙(" + sa + "-" + sb + ")+(" + sd + "+" + sf + "):" + se + "=?";
									z1 = t - c * (a - b) + (d + f) / e;
								} while (!(z1 > 0 & t - c * (a - b) > 0));
								Str(z1, ref z_zn);
								break;
							case 14:
								do {
									a = Random(1, 10);
									b = Random(9) + 2;
									a = a + b;
									c = Random(9) + 2;
									e = Random(9) + 2;
									z = Random(9) + 2;
									d = e * z;
									f = Random(d - 1) + 1;
									d = d + f;
									t = Random(10, 99);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									Str(d, ref sd);
									Str(e, ref se);
									Str(f, ref sf);
									Str(t, ref st);
									prim = st + "+" + sc + "∙(" + sa + "-" + sb + ")+(" + sd + "-" + sf + "):" + se + "=?";
									z1 = t + c * (a - b) + (d - f) / e;
								} while (!(z1 > 0 & t + c * (a - b) > 0));
								Str(z1, ref z_zn);
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "10");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(328, 50, Copy(tema.NullBasedArray[schet - 1], 1, 20) + " ");
						TextOut(328, 70, Copy(tema.NullBasedArray[schet - 1], 21, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 40;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(80, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Ten questions, so each k = 1 adds 1 to the mark.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 10d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 3.
					if (t1 < 1 || t1 > 3)
						topic = 3;
				}

				// Topic 3: five multiplications of three- to five-digit numbers, graded by otvet.
				if (topic == 3) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Умножение натуральных чисел", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					// Five questions: the bound, the "5" in the header and the 5d divisor agree.
					while (ii <= 5) {
						do {
							flag = 0;
							// Random(1, 4) includes both ends, so each of the four operand shapes
							// can be chosen.
							y = Random(1, 4);
							switch (y) {
							case 1:
								a = Random(100, 10000);
								b = Random(100, 10000);
								break;
							case 2:
								// Random(2, 10) ∙ 100 + Random(2, 10) gives values such as 704 or
								// 1010.
								a = Random(2, 10) * 100 + Random(2, 10);
								b = Random(100, 10000);
								break;
							case 3:
								b = Random(2, 10) * 1000 + Random(2, 10);
								a = Random(100, 10000);
								break;
							case 4:
								a = Random(100, 1000);
								b = Random(100, 10000);
								break;
							}
							Str(a, ref sa);
							Str(b, ref sb);
							prim = sa + "  ∙  " + sb + " = ?";
							// The largest operands give 10000 ∙ 10000 = 100000000; z_zn is the
							// decimal text of the product.
							z1 = a * b;
							Str(z1, ref z_zn);
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "5");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						// The split is after 21 characters: "Умножение натуральных", then "
						// чисел".
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 21) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 22, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(30, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Five questions, so each k = 1 adds 2 to the mark.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 5d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 4.
					if (t1 < 1 || t1 > 3)
						topic = 4;
				}

				// Topic 4: five exact divisions, each built backwards from a product.
				if (topic == 4) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Деление натуральных чисел", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 5) {
						do {
							flag = 0;
							y = Random(1, 4);
							switch (y) {
							case 1:
								a = Random(10, 1000);
								b = Random(10, 1000);
								// c = a∙b is shown as c : b with expected quotient a, so every
								// problem divides exactly. For example, a = 56 and b = 12 give
								// "672 : 12 = ?" and 56.
								c = a * b;
								break;
							case 2:
								a = Random(2, 10) * 100 + Random(2, 10);
								b = Random(10, 1000);
								c = a * b;
								break;
							case 3:
								a = Random(2, 10) * 1000 + Random(2, 10);
								b = Random(10, 1000);
								c = a * b;
								break;
							case 4:
								a = Random(10, 1000);
								b = Random(10, 1000);
								c = a * b;
								break;
							}
							Str(a, ref sa);
							Str(b, ref sb);
							Str(c, ref sc);
							prim = sc + "  :  " + sb + " = ?";
							z1 = a;
							Str(z1, ref z_zn);
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "5");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						// The split is after 19 characters: "Деление натуральных", then " чисел".
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 19) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 20, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(30, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Five questions, so each k = 1 adds 2.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 5d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 1.
					if (t1 < 1 || t1 > 3)
						topic = 1;
				}

				// Topic 1: five additions of four- and five-digit numbers.
				if (topic == 1) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Сложение натуральных чисел", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 5) {
						do {
							flag = 0;
							y = Random(1, 4);
							switch (y) {
							case 1:
								a = Random(1000, 10000);
								b = Random(1000, 10000);
								break;
							case 2:
								// Random(2, 10) ∙ 10000 + Random(2, 100) gives values such as
								// 30045.
								a = Random(2, 10) * 10000 + Random(2, 100);
								b = Random(1000, 10000);
								break;
							case 3:
								b = Random(2, 10) * 1000 + Random(2, 10);
								a = Random(1000, 10000);
								break;
							case 4:
								a = Random(1000, 10000);
								// b can reach 100000 here, so sums up to 110000 occur.
								b = Random(1000, 100000);
								break;
							}
							Str(a, ref sa);
							Str(b, ref sb);
							prim = sa + "  +  " + sb + " = ?";
							z1 = a + b;
							Str(z1, ref z_zn);
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "5");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 21) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 22, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(130, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Five questions, so each k = 1 adds 2.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 5d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 2.
					if (t1 < 1 || t1 > 3)
						topic = 2;
				}

				// Topic 2: five subtractions whose result is always positive.
				if (topic == 2) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Вычитание натуральных чисел", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 5) {
						do {
							flag = 0;
							y = Random(1, 4);
							switch (y) {
							case 1:
								// Each case redraws until a > b. For example, a = 7420 and b =
								// 3185 give 4235.
								do {
									a = Random(1000, 10000);
									b = Random(1000, 10000);
								} while (!(a > b));
								break;
							case 2:
								do {
									// a runs from 20002 to 100010 while b reaches 100000, so some
									// draws fail a > b and are repeated.
									a = Random(2, 10) * 10000 + Random(2, 10);
									b = Random(1000, 100000);
								} while (!(a > b));
								break;
							case 3:
								do {
									a = Random(2, 10) * 10000 + Random(2, 100);
									b = Random(1000, 100000);
								} while (!(a > b));
								break;
							case 4:
								do {
									a = Random(1000, 100000);
									b = Random(1000, 10000);
								} while (!(a > b));
								break;
							}
							Str(a, ref sa);
							Str(b, ref sb);
							prim = sa + "  -  " + sb + " = ?";
							z1 = a - b;
							Str(z1, ref z_zn);
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "5");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 21) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 22, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(130, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Five questions, so each k = 1 adds 2.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 5d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 11.
					if (t1 < 1 || t1 > 3)
						topic = 11;
				}

				// Topic 11: ten problems on squares and cubes.
				if (topic == 11) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Квадрат и куб числа", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 10) {
						// pr1 to pr7 are cleared before each question and again on every retry.
						// Only pr1 is drawn in this topic.
						pr1 = "";
						pr2 = "";
						pr3 = "";
						pr4 = "";
						pr5 = "";
						pr6 = "";
						pr7 = "";
						do {
							pr1 = "";
							pr2 = "";
							pr3 = "";
							pr4 = "";
							pr5 = "";
							pr6 = "";
							pr7 = "";
							flag = 0;
							// Random(15) + 1 gives 1 through 15, one more template than the other
							// mixed topics.
							y = Random(15) + 1;
							switch (y) {
							case 1:
								a = Random(2, 20);
								b = Random(2, 20);
								Str(a, ref sa);
								Str(b, ref sb);
								pr1 = "Найдите значение выражения:";
								prim = sa + "²" + " + " + sb + "²" + " = ?";
								z1 = a * a + b * b;
								Str(z1, ref z_zn);
								break;
							case 2:
								a = Random(2, 20);
								b = Random(2, 10);
								Str(a, ref sa);
								Str(b, ref sb);
								pr1 = "Найдите значение выражения:";
								// The ² and ³ signs are text only; z1 computes the powers by
								// repeated multiplication. For example, a = 7 and b = 3 give
								// "7²+3³=?" and 49 + 27 = 76.
								prim = sa + "²" + " + " + sb + "³" + " = ?";
								z1 = a * a + b * b * b;
								Str(z1, ref z_zn);
								break;
							case 3:
								a = Random(2, 10);
								b = Random(2, 20);
								Str(a, ref sa);
								Str(b, ref sb);
								pr1 = "Найдите значение выражения:";
								prim = sa + "³" + " + " + sb + "²" + " = ?";
								z1 = a * a * a + b * b;
								Str(z1, ref z_zn);
								break;
							case 4:
								a = Random(2, 10);
								b = Random(2, 10);
								Str(a, ref sa);
								Str(b, ref sb);
								pr1 = "Найдите значение выражения:";
								prim = sa + "³" + " + " + sb + "³" + " = ?";
								z1 = a * a * a + b * b * b;
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									a = Random(2, 20);
									b = Random(2, 20);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sa + "²" + " - " + sb + "²" + " = ?";
									// Differences are redrawn until positive. For example, a = 5
									// and b = 7 would give 25 - 49, so that draw is rejected.
									z1 = a * a - b * b;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 6:
								do {
									a = Random(2, 10);
									b = Random(2, 20);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sa + "³" + " - " + sb + "²" + " = ?";
									z1 = a * a * a - b * b;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 7:
								do {
									a = Random(2, 20);
									b = Random(2, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sa + "²" + " - " + sb + "³" + " = ?";
									z1 = a * a - b * b * b;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 8:
								do {
									a = Random(2, 10);
									b = Random(2, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sa + "³" + " - " + sb + "³" + " = ?";
									z1 = a * a * a - b * b * b;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 9:
								do {
									a = Random(1, 10);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = "(" + sa + " + " + sb + ")" + "²" + " = ?";
									z1 = (a + b) * (a + b);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 10:
								do {
									a = Random(2, 20);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = "(" + sa + " - " + sb + ")" + "²" + " = ?";
									// (a - b)² is positive even when a < b, so this loop tests a -
									// b itself rather than z1.
									z1 = (a - b) * (a - b);
								} while (!(a - b > 0));
								Str(z1, ref z_zn);
								break;
							case 11:
								do {
									a = Random(1, 10);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = "(" + sa + " + " + sb + ")" + "³" + " = ?";
									z1 = (a + b) * (a + b) * (a + b);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 12:
								do {
									a = Random(1, 20);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = "(" + sa + " - " + sb + ")" + "³" + " = ?";
									// Keeps a - b between 1 and 10, so the cube is at most 1000.
									z1 = (a - b) * (a - b) * (a - b);
								} while (!(z1 > 0 & a - b <= 10));
								Str(z1, ref z_zn);
								break;
							case 13:
								do {
									a = Random(10, 20);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sa + "²" + " = ?";
									// Sqr(a) is a squared; a from 10 to 20 gives 100 to 400.
									z1 = Sqr(a);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 14:
								do {
									a = Random(10, 20);
									b = Random(1, 10);
									Str(a, ref sa);
									Str(b, ref sb);
									pr1 = "Найдите значение выражения:";
									prim = sb + "³" + " = ?";
									z1 = Sqr(b) * b;
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							case 15:
								do {
									a = Random(1, 20);
									b = Random(1, 20);
									c = Random(1, 20);
									Str(a, ref sa);
									Str(b, ref sb);
									Str(c, ref sc);
									pr1 = "Найдите значение выражения:";
									prim = sa + "²" + " + " + sb + "²" + " + " + sc + "²" + " = ?";
									z1 = Sqr(a) + Sqr(b) + Sqr(c);
								} while (!(z1 > 0));
								Str(z1, ref z_zn);
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "10");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 19) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 20, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(150, 180, prim);
						Font().Size = 22;
						TextOut(125, 260, pr1);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 25;
						// The prompt uses font size 25 and the answer is drawn from x 560, further
						// right than in other topics. The backspace repaint box below starts at
						// 555 to match.
						TextOut(20, 400, "Введите цифру или число:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								// The backspace repaint box is shifted right to match the answer
								// position at x 560.
								FillRoundRect(555, 394, 780, 500, 10, 10);
								TextOut(560, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									// This topic accepts no comma or period. The test against
									// Length(z_zn) - 1 allows at most as many characters as the
									// expected answer, so three for "441".
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) - 1)
										zn = zn + ch;
									TextOut(560, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Ten questions, so each k = 1 adds 1.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 10d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 5.
					if (t1 < 1 || t1 > 3)
						topic = 5;
				}

				// Topic 5: ten sums arranged so that pairs of terms add up to round numbers.
				if (topic == 5) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Сочетательный закон сложения", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					while (ii <= 10) {
						do {
							flag = 0;
							y = Random(6) + 1;
							switch (y) {
							case 1:
								d = Random(10, 99);
								// a and b share d in opposite ways, so a + b is a multiple of 100.
								// For example, d = 37 with multipliers 3 and 5 gives a = 337, b =
								// 563 and a + b = 900; c sits between them in the text.
								a = (Random(10) + 1) * 100 + d;
								b = (Random(10) + 1) * 100 + (100 - d);
								c = Random(10, 1000);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + " + " + sc + " + " + sb + " = ?";
								z1 = a + b + c;
								Str(z1, ref z_zn);
								break;
							case 2:
								// Case 2 pairs units digits that sum to 10. For example, d = 4
								// gives a ending in 4 and b ending in 6.
								d = Random(1, 9);
								a = (Random(10) + 1) * 10 + d;
								b = (Random(10) + 1) * 10 + (10 - d);
								c = Random(10, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + " + " + sc + " + " + sb + " = ?";
								z1 = a + b + c;
								Str(z1, ref z_zn);
								break;
							case 3:
								d = Random(1, 9);
								a = (Random(10) + 1) * 10 + d;
								b = (Random(10) + 1) * 10 + (10 - d);
								c = Random(10, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + " + " + sa + " + " + sb + " = ?";
								z1 = a + b + c;
								Str(z1, ref z_zn);
								break;
							case 4:
								// Two pairs with different units digits f and e. For example, f =
								// 3 and e = 6 can give 43 + 27 = 70 and 56 + 84 = 140 as the
								// pairs.
								do {
									f = Random(1, 9);
									e = Random(1, 9);
								} while (!(f != e));
								a = (Random(10) + 1) * 10 + f;
								b = (Random(10) + 1) * 10 + (10 - f);
								c = (Random(10) + 1) * 10 + e;
								d = (Random(10) + 1) * 10 + (10 - e);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " + " + sc + " + " + sb + " + " + sd + " = ?";
								z1 = a + b + c + d;
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									f = Random(1, 9);
									e = Random(1, 9);
								} while (!(f != e));
								a = (Random(10) + 1) * 10 + f;
								b = (Random(10) + 1) * 10 + (10 - f);
								c = (Random(10) + 1) * 10 + e;
								d = (Random(10) + 1) * 10 + (10 - e);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " + " + sc + " + " + sd + " + " + sb + " = ?";
								z1 = a + b + c + d;
								Str(z1, ref z_zn);
								break;
							case 6:
								do {
									f = Random(1, 9);
									e = Random(1, 9);
									t = Random(10, 100);
								} while (!(f != e));
								a = (Random(10) + 1) * 10 + f;
								b = (Random(10) + 1) * 10 + (10 - f);
								c = (Random(10) + 1) * 10 + e;
								d = (Random(10) + 1) * 10 + (10 - e);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								Str(t, ref st);
								prim = sa + " + " + sc + " + " + st + " + " + sd + " + " + sb + " =?";
								// Case 6 adds a fifth, unpaired term t from 10 to 100 in the
								// middle of the text.
								z1 = a + b + c + d + t;
								Str(z1, ref z_zn);
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "10");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 19) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 20, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(30, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Ten questions, so each k = 1 adds 1.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 10d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
					// A follow-up result outside 1 to 3 hands over to topic 6.
					if (t1 < 1 || t1 > 3)
						topic = 6;
				}

				// Topic 6: twenty products in which some factors multiply to 10, 100 or 1000. It
				// is the last block and has no fallback.
				if (topic == 6) {
					schet += 1;
					Str(t1 + 1, ref strx1);
					tema.NullBasedArray[schet - 1] = ClipShortString("Сочетательный закон умножения", 80);
					ch = Chr(249);
					oknogl();
					nul();
					flag = 0;
					j = 1;
					ii = 1;
					// Twenty questions; the header shows "20" and the mark update divides by 20.
					while (ii <= 20) {
						do {
							flag = 0;
							y = Random(7) + 1;
							switch (y) {
							case 1:
								// Rejection loop: a and b are drawn from 2 to 50 until a∙b is
								// exactly 100. That leaves seven ordered pairs, such as 4 and 25.
								do {
									a = Random(49) + 2;
									b = Random(49) + 2;
								} while (!(a * b == 100));
								c = Random(10, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + " ∙ " + sc + " ∙ " + sb + " = ?";
								z1 = a * b * c;
								Str(z1, ref z_zn);
								break;
							case 2:
								do {
									a = Random(49) + 2;
									b = Random(49) + 2;
								} while (!(a * b == 100));
								c = Random(10, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + " ∙ " + sa + " ∙ " + sb + " = ?";
								z1 = a * b * c;
								Str(z1, ref z_zn);
								break;
							case 3:
								do {
									// a and b run from 2 to 5 with product 10, so only 2 and 5, in
									// either order, pass.
									a = Random(4) + 2;
									b = Random(4) + 2;
								} while (!(a * b == 10));
								c = Random(2, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sc + " ∙ " + sa + " ∙ " + sb + " = ?";
								z1 = a * b * c;
								Str(z1, ref z_zn);
								break;
							case 4:
								do {
									a = Random(4) + 2;
									b = Random(4) + 2;
								} while (!(a * b == 10));
								c = Random(2, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								prim = sa + " ∙ " + sc + " ∙ " + sb + " = ?";
								z1 = a * b * c;
								Str(z1, ref z_zn);
								break;
							case 5:
								do {
									a = Random(49) + 2;
									b = Random(49) + 2;
								} while (!(a * b == 100));
								// Case 5 puts two round pairs in one problem, 100 from a∙b and 10
								// from c∙d, with e between them.
								do {
									c = Random(4) + 2;
									d = Random(4) + 2;
								} while (!(c * d == 10));
								e = Random(2, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								Str(e, ref se);
								prim = sa + " ∙ " + sc + " ∙ " + sb + " ∙ " + se + " ∙ " + sd + " = ?";
								z1 = a * b * c * d * e;
								Str(z1, ref z_zn);
								break;
							case 6:
								// Three factors from 2 to 50 must multiply to exactly 100, for
								// example 2, 5 and 10.
								do {
									a = Random(49) + 2;
									b = Random(49) + 2;
									c = Random(49) + 2;
								} while (!(a * b * c == 100));
								d = Random(2, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ∙ " + sd + " ∙ " + sb + " ∙ " + sc + " = ?";
								z1 = a * b * c * d;
								Str(z1, ref z_zn);
								break;
							case 7:
								// Three factors, each from 2 to about 100, must multiply to
								// exactly 1000. One pass can take many draws before the product
								// matches.
								do {
									a = Random(98) + 2;
									b = Random(100) + 2;
									c = Random(98) + 2;
								} while (!(a * b * c == 1000));
								d = Random(2, 100);
								Str(a, ref sa);
								Str(b, ref sb);
								Str(c, ref sc);
								Str(d, ref sd);
								prim = sa + " ∙ " + sd + " ∙ " + sb + " ∙ " + sc + " = ?";
								z1 = a * b * c * d;
								Str(z1, ref z_zn);
								break;
							}
							for (i1 = 1; i1 <= j; i1 += 1) {
								if (prim == prim1.NullBasedArray[i1 - 1])
									flag = 1;
								if (i1 == j)
									break;
							}
						} while (flag != 0);
						prim1.NullBasedArray[j - 1] = ClipShortString(prim, 80);
						j += 1;
						Font().Size = 20;
						Font().Color = Color.Red;
						Str(ii, ref cc);
						SetPenColor(Color.Green);
						SetPenWidth(3);
						DrawCircle(55, 55, 30);
						FillCircle(55, 55, 30);
						TextOut(38, 37, cc);
						DrawCircle(745, 55, 30);
						DrawCircle(250, 55, 30);
						FillCircle(250, 55, 30);
						TextOut(235, 37, "20");
						Font().Size = 11;
						TextOut(93, 45, "<- Вопрос из ->");
						TextOut(555, 45, "Текущая отметка ->");
						Font().Size = 14;
						TextOut(380, 25, "ТЕМА:");
						Font().Color = Color.Black;
						Font().Size = 11;
						TextOut(330, 50, Copy(tema.NullBasedArray[schet - 1], 1, 19) + " ");
						TextOut(330, 70, Copy(tema.NullBasedArray[schet - 1], 20, 20));
						SetPenColor(Color.Blue);
						SetPenWidth(3);
						DrawRectangle(320, 48, 520, 95);
						Font().Size = 45;
						Font().Color = Color.Blue;
						FillRoundRect(20, 100, 780, 390, 10, 10);
						SetPenColor(Color.Red);
						SetPenWidth(3);
						DrawRectangle(20, 110, 780, 390);
						TextOut(130, 180, prim);
						zn = "";
						ch = Chr(248);
						SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
						Font().Color = Color.DarkGreen;
						Font().Size = 35;
						TextOut(20, 395, "Введите  ответ:");
						SetFontStyle(GraphABC.FontStyleType.fsBold);
						SetBrushColor(Color.LightBlue);
						SetBrushStyle(GraphABC.BrushStyleType.bsHatch);
						SetPenWidth(3);
						while (Ord(ch) != 13 | Length(zn) == 0) {
							Font().Color = Color.DarkBlue;
							Font().Size = 35;
							int code = Ord(ch);
							switch (code) {
							case 44:
							case 46:
								if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
									zn = zn + ch;
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 8:
								if (Length(zn) > 0)
									Delete(ref zn, Length(zn), 1);
								FillRoundRect(455, 394, 780, 500, 10, 10);
								TextOut(460, 395, zn);
								ch = Chr(249);
								break;
							case 27:
								ii = 100;
								zn = "-1234567890000000";
								ch = Chr(13);
								k = 0;
								break;
							default:
								if ((code >= 48 && code <= 57) || (code >= 60 && code <= 62)) {
									if (Length(zn) >= 0 & Length(zn) <= Length(z_zn) + 2)
										zn = zn + ch;
									TextOut(460, 395, zn);
									ch = Chr(249);
								}
								break;
							}
							Sleep(Random(10));
						}
						if (zn != "-1234567890000000")
							k = otvet(z_zn, zn, prim);
						// Twenty questions, so each k = 1 adds 0.5, and a full topic reaches 20 ∙
						// 0.5 = 10.
						otm.NullBasedArray[schet] = otm.NullBasedArray[schet] + k / 20d * ball;
						Str(Round(otm.NullBasedArray[schet] * 10d) / 10d, ref otmetka);
						FillCircle(745, 55, 30);
						Font().Color = Color.Red;
						Font().Size = 20;
						TextOut(725, 37, otmetka);
						ii += 1;
						FillRoundRect(20, 150, 780, 580, 10, 10);
						ch = Chr(249);
					}
					oknogl();
					SetBrushStyle(GraphABC.BrushStyleType.bsSolid);
					men = 1;
					t1 = menu_per(3);
					while (true) {
						if (Ord(ch) == 13)
							break;
						Sleep(100);
						if (key_old == 40 | key_old == 38)
							t1 = menu_per(3);
						key_old = 20;
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 255 + ysrwindow & my < 290 + ysrwindow & !(men == 1)) {
							men = 1;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 305 + ysrwindow & my < 340 + ysrwindow & !(men == 2)) {
							men = 2;
							mmd = 5;
							t1 = menu_per(3);
						}
						if (mx > 280 + xsrwindow & mx < 550 + xsrwindow & my > 355 + ysrwindow & my < 390 + ysrwindow & !(men == 3)) {
							men = 3;
							mmd = 5;
							t1 = menu_per(3);
						}
					}
				}

				// topic always holds one of the eleven tested values, so at least one block has
				// run and set t1 from menu_per. A result of 1 returns to the main menu, and 2
				// calls rez before returning.
				if (t1 == 1)
					continue;
				if (t1 == 2) {
					rez(schet);
					continue;
				}
				// Any other follow-up result, including 3, ends the session.
				break;
			}
			// Closing screen: the banner is drawn at size 70, then after a 200 ms pause the named
			// program is started and the window closed.
			oknogl();
			Font().Color = Color.Red;
			Font().Style = GraphABC.FontStyleType.fsBold;
			Font().Size = 70;
			TextOut(200, 220, "К О Н Е Ц");
			Font().Size = 40;
			Sleep(200);
			// Exec starts the executable named in the string; CloseWindow follows right after it.
			Exec("mat-5.exe");
			CloseWindow();
		}
	}
}
