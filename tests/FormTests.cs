/*
 * Drives the math drill form end to end. Each test builds and shows a form, sets its number boxes
 * and check boxes by control name, and clicks its buttons. It then reads the browser control's
 * text, which is the current document body's HTML. Pairs parses that HTML into operand pairs so
 * tests can check counts, ranges and answers. Two tests redirect Console.Out, because the browser
 * control writes status and printed text there, and restore it in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MathDrills.Tests
{
	/// <summary>
	/// Drives the main form as a user would: settings are set on its controls and its buttons pressed.
	/// </summary>
	public class FormTests
	{
		private static frmMain Start()
		{
			frmMain form = new frmMain();
			// Showing the form raises its Load event, so whatever the form sets up on load is in
			// place before a test reads it.
			form.Show();
			return form;
		}

		private static Control Find(Form form, string name)
		{
			// Only the form's direct children are searched. An unknown name gives null, and the
			// callers' casts then end in a NullReferenceException.
			return form.Controls[name];
		}

		private static string Shown(Form form)
		{
			// Single throws unless exactly one browser control is a direct child of the form.
			return form.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single().Text;
		}

		private static void Set(Form form, string name, int value)
		{
			((NumericUpDown) Find(form, name)).Value = value;
			return;
		}

		private static void Check(Form form, string name)
		{
			Control control = Find(form, name);
			// A control that is neither a radio button nor a check box fails the cast with
			// InvalidCastException.
			if (control is RadioButton)
			{
				((RadioButton) control).Checked = true;
			} else {
				((CheckBox) control).Checked = true;
			}
			return;
		}

		private static void Press(Form form, string name)
		{
			((Button) Find(form, name)).PerformClick();
			return;
		}

		private static int Count(string text, string part)
		{
			// Escape makes the part match literally, and matches never overlap.
			return Regex.Matches(text, Regex.Escape(part)).Count;
		}

		/// <summary>
		/// The operand pairs of the problems shown, first number then second.
		/// </summary>
		private static Tuple<int, int>[] Pairs(string html)
		{
			// The first alternative reads a stacked problem: the first number, a break, any one
			// operator character, then the second number. The second alternative reads long
			// division, where the divisor comes before the bracket and the dividend after it.
			// Groups 3 and 4 are therefore swapped so the divisor stays second: nowrap>5<span
			// x><b>)</b>17</span> gives (17, 5).
			Regex problem = new Regex(@"nowrap>(\d+)<br> . (\d+)<br>|nowrap>(\d+)<span[^>]*><b>\)</b>(\d+)</span>");
			return problem.Matches(html).Cast<Match>().Select(m => m.Groups[1].Success
				? Tuple.Create(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))
				: Tuple.Create(int.Parse(m.Groups[4].Value), int.Parse(m.Groups[3].Value))).ToArray();
		}

		[Fact]
		public void StartShowsHelpAndEchoesStatusText()
		{
			// The previous writer is kept so finally can restore it even if an assertion fails.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				using (frmMain form = Start())
				{
					Assert.StartsWith("<h2>Using Math Drills</h2>", Shown(form));
				}
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("webWindow Status Text: about:blank", output.ToString());
		}

		[Fact]
		public void GoShowsAndSavesTheWorksheet()
		{
			using (frmMain form = Start())
			{
				Set(form, "numNumProb", 23);
				Set(form, "numTimeLimit", 5);
				Press(form, "btnGo");

				// The worksheet file is read from the working directory, where the tests expect Go
				// to have written it.
				string saved = File.ReadAllText("mathdrill.htm");
				Assert.Equal(23, Pairs(Shown(form)).Length);
				Assert.Equal(23, Pairs(saved).Length);
				Assert.Contains("Math Drills: Time Limit 5 minutes", Shown(form));
				Assert.Contains("Math Drills: Time Limit 5 minutes", saved);
				Assert.StartsWith("<html>", saved);
			}
		}

		[Theory]
		[InlineData("rbtnSubtraction", "cbxNegatives", false)]
		[InlineData("rbtnSubtraction", "cbxNegatives", true)]
		[InlineData("rbtnDivision", "cbxFractional", false)]
		[InlineData("rbtnDivision", "cbxFractional", true)]
		public void SecondNumberExceedsFirstOnlyWhenAllowed(string operation, string allow, bool allowed)
		{
			using (frmMain form = Start())
			{
				Check(form, operation);
				if (allowed)
				{
					Check(form, allow);
				}
				// 200 problems are at least all 100 pairs of the default 10 x 10, so every tile shows.
				Set(form, "numNumProb", 200);
				Press(form, "btnGo");

				Tuple<int, int>[] pairs = Pairs(Shown(form));
				Assert.Equal(200, pairs.Length);
				// At least one pair with a second number above the first must appear when allowed,
				// and none otherwise.
				Assert.Equal(allowed, pairs.Any(p => p.Item2 > p.Item1));
			}
		}

		[Theory]
		[InlineData("rbtnAddition", new[] { 10, 10, 0 })]
		[InlineData("rbtnDivision", new[] { 8, 8, 4 })]
		public void RowsHoldTenProblemsOrEightForDivision(string operation, int[] rows)
		{
			using (frmMain form = Start())
			{
				Check(form, operation);
				Set(form, "numNumProb", 20);
				Press(form, "btnGo");

				// Everything before the first <tr> is dropped, leaving the rows. Splitting on <tr>
				// gives one piece per row, and counting "<td" in each gives its cells. With 20
				// problems, division expects 8, 8 and then 4.
				string table = Shown(form).Split(new[] { "<tr>" }, 2, StringSplitOptions.None)[1];
				Assert.Equal(rows, table.Split(new[] { "<tr>" }, StringSplitOptions.None).Select(r => Count(r, "<td")));
			}
		}

		[Fact]
		public void MoreProblemsThanPairsRepeatPairs()
		{
			using (frmMain form = Start())
			{
				Check(form, "rbtnAddition");
				Set(form, "numMaxVal", 2);
				Set(form, "numMaxVal2", 3);
				Set(form, "numNumProb", 15);
				Press(form, "btnGo");

				Tuple<int, int>[] pairs = Pairs(Shown(form));
				Assert.Equal(15, pairs.Length);
				// Fifteen problems holding only 6 distinct pairs means some pairs must repeat.
				Assert.Equal(6, pairs.Distinct().Count());
			}
		}

		[Fact]
		public void AnswerSheetFollowsAPageBreakInTheBrowserOnly()
		{
			using (frmMain form = Start())
			{
				Check(form, "rbtnMultiplication");
				Check(form, "cbxAnswers");
				Set(form, "numNumProb", 5);
				Press(form, "btnGo");

				string[] parts = Shown(form).Split(new[] { "<p style=\"page-break-before: always\">" }, StringSplitOptions.None);
				Assert.Equal(2, parts.Length);
				Assert.Contains("Math Drills: Answer Sheet", parts[1]);
				// Each worksheet product, in order, must equal the number after <hr> in the answer
				// sheet.
				Assert.Equal(Pairs(parts[0]).Select(p => "<hr>" + (p.Item1 * p.Item2) + "</td>"),
					Regex.Matches(parts[1], @"<hr>\d+</td>").Cast<Match>().Select(m => m.Value));
				// The saved file must hold the worksheet without the answer sheet.
				Assert.DoesNotContain("Answer Sheet", File.ReadAllText("mathdrill.htm"));
			}
		}

		[Fact]
		public void HelpBringsTheHelpPageBack()
		{
			using (frmMain form = Start())
			{
				string help = Shown(form);
				Press(form, "btnGo");
				Assert.NotEqual(help, Shown(form));

				Press(form, "btnHelp");
				Assert.Equal(help, Shown(form));
			}
		}

		[Fact]
		public void PrintWritesTheShownDocument()
		{
			using (frmMain form = Start())
			{
				Press(form, "btnGo");
				TextWriter console = Console.Out;
				StringWriter output = new StringWriter();
				Console.SetOut(output);
				try
				{
					Press(form, "btnPrint");
				}
				finally
				{
					Console.SetOut(console);
				}
				// Printing writes Text through Console.WriteLine, so exactly one newline follows
				// the shown document.
				Assert.Equal(Shown(form) + Environment.NewLine, output.ToString());
			}
		}

		[Fact]
		public void TileTextShowsOperatorAndDivisionAnswerAndRefusesZeroDivisor()
		{
			Assert.Equal("0 + 0", new MathTile().getInlineProblem());

			// The invariant culture makes the decimal answer use a dot.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			string answer = new MathTile(17, 5, MathOp.Division).getHtmlProblemWithAnswer();
			// 17 divided by 5 is 3 with remainder 2, and 17 / 5 = 3.4 is shown with two decimals
			// as 3.40.
			Assert.StartsWith("&nbsp; &nbsp;3 R 2<br>&nbsp; &nbsp;3.40<br>5", answer);

			MathTile byZero = new MathTile(4, 0, MathOp.Division);
			Assert.Equal("<b>Div by<br>0<br>illegal</b>", byZero.getHtmlProblem());
			Assert.Equal("<b>Div by<br>0<br>illegal</b>", byZero.getHtmlProblemWithAnswer());
		}
	}
}
