/*
 * Reads the drill settings from the form's controls, builds a list of MathTile problems from the
 * allowed operand pairs, shuffles it, and renders the requested number of problems as an HTML
 * table in an embedded web browser control. The Go button runs CreateTiles, ShuffleTiles and
 * WriteTiles in that order. All three share the tileSet list, and WriteTiles expects CreateTiles
 * to have filled it. WriteTiles builds the table twice: as a full page in a hidden rich text box
 * that is saved to disk, and as a body fragment set on the browser's DOM. Loading the form opens a
 * blank page and waits for its body before showing the help text, and Print prints whatever the
 * browser currently shows.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using mshtml;

namespace MathDrills
{
	public class frmMain : System.Windows.Forms.Form
	{
		//
		// Attributes
		//
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnGo;
		private System.Windows.Forms.RichTextBox rtbxOutput;
		private System.Windows.Forms.RadioButton rbtnAddition;
		private System.Windows.Forms.RadioButton rbtnSubtraction;
		private AxSHDocVw.AxWebBrowser webWindow;
		private System.Windows.Forms.NumericUpDown numMaxVal;
		private System.Windows.Forms.NumericUpDown numNumProb;
		private System.Windows.Forms.NumericUpDown numTimeLimit;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numMaxVal2;
		private System.Windows.Forms.CheckBox cbxNegatives;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.RadioButton rbtnMultiplication;
		private System.Windows.Forms.CheckBox cbxAnswers;
		private System.Windows.Forms.RadioButton rbtnDivision;
		private System.Windows.Forms.CheckBox cbxFractional;
        private System.Windows.Forms.LinkLabel linkLabel2;
    
        /// <summary>
        /// Both properties read the browser's live document on each access, so they reflect
        /// whatever page it holds at that moment; frmMain_Load waits for body to be non-null before
        /// any code writes innerHTML.
        /// </summary>
        private HTMLDocument document { get {return (HTMLDocument) webWindow.Document;}}
        private HTMLBody body {get {return (mshtml.HTMLBody) document.body;}}
		private System.ComponentModel.Container components = null;

		//
		// member data
		//
		private ArrayList tileSet = new ArrayList();
		/// <summary>
		/// This is a body fragment, not a full page, because it is assigned to body.innerHTML on
		/// load and whenever Help is pressed.
		/// </summary>
		private string helpPage = @"<h2>Using Math Drills</h2>

<p>Basically, set the parameters you want then press the Go! button.

<p><b>Max Value 1:</b> Largest value for the top number.

<p><b>Max Value 2:</b> Largest value for the bottom number.

<p><b>Max Problems:</b> The number of problems you want on the sheet. If you
choose a number larger than the number of unique combinations for
the numbers you choose, then some problems will be repeated.

<p><b>Addition:</b> Choose this radio button for addition problems.

<p><b>Subtraction:</b> Choose this radio button for subtraction problems.

<p><b>Multiplication:</b> Choose this radio button for multiplication problems.

<p><b>Division:</b> Choose this radio button for division problems.

<p><b>Time Limit (min):</b> Time limit in minutes printed on top of worksheet.

<p><b>Allow Negatives:</b> For subtraction problems checking this will allow problems
with negative solutions.

<p><b>Allow Fractional Quotient:</b> For division problems checking this will allow problems
with solutions that are less than 1.

<p><b>Print Answer Sheet:</b> Checking this button will allow you to print both a
worksheet and its corresponding answer sheet.

<p><b>GO!:</b> Press this button to generate a worksheet. Math Drills automatically saves
the last generated worksheet in a file called mathdrills.htm in the directory where it
is installed.

<p><b>Print:</b> Press this button to print the currently displayed worksheet or this help sheet.
<p>Exit the program by clicking the X button on the title bar.

<h3>Technical Issues</h3>
<p>If you have questions or problems please send email to support@valmenex.example.

<h3>Etc...</h3>
<p>This software is free! But if you like it and find it useful, then please feel
free to make a donation. Just click the donations link. Thank you!</p>";

		///////////////////////////////////////////////////////////////////////////
		///// Constructors/Destructor
		///////////////////////////////////////////////////////////////////////////
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // This has to come after InitializeComponent, because webWindow is only created there.
            webWindow.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(webWindow_StatusTextChange);
		}


        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGo = new System.Windows.Forms.Button();
            this.rtbxOutput = new System.Windows.Forms.RichTextBox();
            this.rbtnAddition = new System.Windows.Forms.RadioButton();
            this.rbtnSubtraction = new System.Windows.Forms.RadioButton();
            this.webWindow = new AxSHDocVw.AxWebBrowser();
            this.numMaxVal = new System.Windows.Forms.NumericUpDown();
            this.numNumProb = new System.Windows.Forms.NumericUpDown();
            this.numTimeLimit = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numMaxVal2 = new System.Windows.Forms.NumericUpDown();
            this.cbxNegatives = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.rbtnMultiplication = new System.Windows.Forms.RadioButton();
            this.cbxAnswers = new System.Windows.Forms.CheckBox();
            this.rbtnDivision = new System.Windows.Forms.RadioButton();
            this.cbxFractional = new System.Windows.Forms.CheckBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.webWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumProb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Max Value 1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 5;
            this.label2.Text = "Max Problems";
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(600, 16);
            this.btnGo.Name = "btnGo";
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "GO!";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // rtbxOutput
            // 
            this.rtbxOutput.Location = new System.Drawing.Point(216, 296);
            this.rtbxOutput.Name = "rtbxOutput";
            this.rtbxOutput.Size = new System.Drawing.Size(312, 32);
            this.rtbxOutput.TabIndex = 15;
            this.rtbxOutput.TabStop = false;
            this.rtbxOutput.Text = "";
            this.rtbxOutput.Visible = false;
            // 
            // rbtnAddition
            // 
            this.rbtnAddition.Location = new System.Drawing.Point(312, 8);
            this.rbtnAddition.Name = "rbtnAddition";
            this.rbtnAddition.TabIndex = 7;
            this.rbtnAddition.Text = "Addition";
            // 
            // rbtnSubtraction
            // 
            this.rbtnSubtraction.Checked = true;
            this.rbtnSubtraction.Location = new System.Drawing.Point(312, 32);
            this.rbtnSubtraction.Name = "rbtnSubtraction";
            this.rbtnSubtraction.TabIndex = 8;
            this.rbtnSubtraction.TabStop = true;
            this.rbtnSubtraction.Text = "Subtraction";
            // 
            // webWindow
            // 
            this.webWindow.Enabled = true;
            this.webWindow.Location = new System.Drawing.Point(8, 104);
            this.webWindow.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("webWindow.OcxState")));
            this.webWindow.Size = new System.Drawing.Size(672, 184);
            this.webWindow.TabIndex = 14;
            // 
            // numMaxVal
            // 
            this.numMaxVal.Location = new System.Drawing.Point(88, 16);
            this.numMaxVal.Maximum = new decimal(new int[] {
                                                               999,
                                                               0,
                                                               0,
                                                               0});
            this.numMaxVal.Minimum = new decimal(new int[] {
                                                               1,
                                                               0,
                                                               0,
                                                               0});
            this.numMaxVal.Name = "numMaxVal";
            this.numMaxVal.Size = new System.Drawing.Size(48, 20);
            this.numMaxVal.TabIndex = 2;
            this.numMaxVal.Value = new decimal(new int[] {
                                                             10,
                                                             0,
                                                             0,
                                                             0});
            // 
            // numNumProb
            // 
            this.numNumProb.Location = new System.Drawing.Point(88, 48);
            this.numNumProb.Maximum = new decimal(new int[] {
                                                                200,
                                                                0,
                                                                0,
                                                                0});
            this.numNumProb.Minimum = new decimal(new int[] {
                                                                1,
                                                                0,
                                                                0,
                                                                0});
            this.numNumProb.Name = "numNumProb";
            this.numNumProb.Size = new System.Drawing.Size(48, 20);
            this.numNumProb.TabIndex = 6;
            this.numNumProb.Value = new decimal(new int[] {
                                                              100,
                                                              0,
                                                              0,
                                                              0});
            // 
            // numTimeLimit
            // 
            this.numTimeLimit.Location = new System.Drawing.Point(520, 8);
            this.numTimeLimit.Maximum = new decimal(new int[] {
                                                                  99,
                                                                  0,
                                                                  0,
                                                                  0});
            this.numTimeLimit.Minimum = new decimal(new int[] {
                                                                  1,
                                                                  0,
                                                                  0,
                                                                  0});
            this.numTimeLimit.Name = "numTimeLimit";
            this.numTimeLimit.Size = new System.Drawing.Size(40, 20);
            this.numTimeLimit.TabIndex = 10;
            this.numTimeLimit.Value = new decimal(new int[] {
                                                                7,
                                                                0,
                                                                0,
                                                                0});
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(424, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Time Limit (min)";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(152, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Max Value 2";
            // 
            // numMaxVal2
            // 
            this.numMaxVal2.Location = new System.Drawing.Point(224, 16);
            this.numMaxVal2.Maximum = new decimal(new int[] {
                                                                999,
                                                                0,
                                                                0,
                                                                0});
            this.numMaxVal2.Minimum = new decimal(new int[] {
                                                                1,
                                                                0,
                                                                0,
                                                                0});
            this.numMaxVal2.Name = "numMaxVal2";
            this.numMaxVal2.Size = new System.Drawing.Size(48, 20);
            this.numMaxVal2.TabIndex = 4;
            this.numMaxVal2.Value = new decimal(new int[] {
                                                              10,
                                                              0,
                                                              0,
                                                              0});
            // 
            // cbxNegatives
            // 
            this.cbxNegatives.Location = new System.Drawing.Point(432, 32);
            this.cbxNegatives.Name = "cbxNegatives";
            this.cbxNegatives.Size = new System.Drawing.Size(104, 16);
            this.cbxNegatives.TabIndex = 11;
            this.cbxNegatives.Text = "Allow Negatives";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(600, 48);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(8, 296);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(200, 23);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Copyright 2005 Valmenex Enterprises";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(600, 304);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TabIndex = 17;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // rbtnMultiplication
            // 
            this.rbtnMultiplication.Location = new System.Drawing.Point(312, 56);
            this.rbtnMultiplication.Name = "rbtnMultiplication";
            this.rbtnMultiplication.TabIndex = 18;
            this.rbtnMultiplication.Text = "Multiplication";
            // 
            // cbxAnswers
            // 
            this.cbxAnswers.Location = new System.Drawing.Point(432, 80);
            this.cbxAnswers.Name = "cbxAnswers";
            this.cbxAnswers.Size = new System.Drawing.Size(120, 24);
            this.cbxAnswers.TabIndex = 19;
            this.cbxAnswers.Text = "Print Answer Sheet";
            // 
            // rbtnDivision
            // 
            this.rbtnDivision.Location = new System.Drawing.Point(312, 80);
            this.rbtnDivision.Name = "rbtnDivision";
            this.rbtnDivision.TabIndex = 20;
            this.rbtnDivision.Text = "Division";
            // 
            // cbxFractional
            // 
            this.cbxFractional.Location = new System.Drawing.Point(432, 56);
            this.cbxFractional.Name = "cbxFractional";
            this.cbxFractional.Size = new System.Drawing.Size(128, 26);
            this.cbxFractional.TabIndex = 21;
            this.cbxFractional.Text = "Allow Fractional Quotient";
            // 
            // linkLabel2
            // 
            this.linkLabel2.Location = new System.Drawing.Point(8, 320);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabIndex = 22;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Donations";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(692, 342);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.cbxFractional);
            this.Controls.Add(this.rbtnDivision);
            this.Controls.Add(this.cbxAnswers);
            this.Controls.Add(this.rbtnMultiplication);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.cbxNegatives);
            this.Controls.Add(this.numMaxVal2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numTimeLimit);
            this.Controls.Add(this.numNumProb);
            this.Controls.Add(this.numMaxVal);
            this.Controls.Add(this.webWindow);
            this.Controls.Add(this.rbtnSubtraction);
            this.Controls.Add(this.rbtnAddition);
            this.Controls.Add(this.rtbxOutput);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Valmenex Math Drill Generator";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumProb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxVal2)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


		///////////////////////////////////////////////////////////////////////////
		///// Entry Point
		///////////////////////////////////////////////////////////////////////////
		[STAThread]
		static void Main() 
		{
			// The ActiveX browser control needs the single-threaded apartment that STAThread gives
			// this message loop.
			Application.Run(new frmMain());
		}


		///////////////////////////////////////////////////////////////////////////
		///// Member Functions
		///////////////////////////////////////////////////////////////////////////
		public void CreateTiles()
		{
			// Rebuilds tileSet with one tile for each allowed (i, j) pair of the checked
			// operation, with i from Max Value 1 down to 1 and j from Max Value 2 down to 1.
			MathTile aTile = new MathTile();
			int maxVal1 = (int) numMaxVal.Value;
			int maxVal2 = (int) numMaxVal2.Value;
			bool negatives = cbxNegatives.Checked;
			bool fractional = cbxFractional.Checked;
			// Clearing first stops repeated Go presses from piling up tiles from earlier settings.
			tileSet.Clear();

			// Both minimums are 1, so each loop runs at least once. Addition with maxima 3 and 2
			// gives 6 tiles: (3,2), (3,1), (2,2), (2,1), (1,2), (1,1).
			for (int i = maxVal1; i > 0; i--)
			{
				for (int j = maxVal2; j > 0; j--)
				{
					// All four radio buttons sit on the same form, so they are mutually exclusive
					// and only one of these branches adds tiles for each pair.
					if (rbtnAddition.Checked)
					{
						aTile = new MathTile(i, j, MathOp.Addition);
						tileSet.Add(aTile);
					}
					
					if (rbtnMultiplication.Checked)
					{
						aTile = new MathTile(i, j, MathOp.Multiplication);
						tileSet.Add(aTile);
					}
					
					//
					// generate subtraction such that a >= b
					// (unless the negatives flag is checked)
					//
					if (rbtnSubtraction.Checked && !negatives)
					{
						// Keeping only j <= i means the difference is never negative; with maxima
						// 3 and 3 this keeps 6 of the 9 pairs.
						if (j <= i)
						{
							aTile = new MathTile(i, j, MathOp.Subtraction);
							tileSet.Add(aTile);
						}
					} else if (rbtnSubtraction.Checked)
					{
						aTile = new MathTile(i, j, MathOp.Subtraction);
						tileSet.Add(aTile);
					}

					//
					// generate division such that a >= b
					// (unless the fractional flag is checked)
					//
					if (rbtnDivision.Checked && !fractional)
					{
						// Since i >= j >= 1 here, each quotient is at least 1; the fractional
						// branch also adds pairs with j > i, whose quotients fall below 1.
						if (j <= i)
						{
							aTile = new MathTile(i, j, MathOp.Division);
							tileSet.Add(aTile);
						}
					} else if (rbtnDivision.Checked)
					{
						aTile = new MathTile(i, j, MathOp.Division);
						tileSet.Add(aTile);
					}
				}
			}

			return;
		}


		public void ShuffleTiles()
		{
			// Swaps each position with a randomly chosen one, in place; Next() is never negative,
			// so the modulo gives an index from 0 to Count - 1.
			Random aRandom = new Random();

			// With an empty tileSet the loop ends at once, so the modulo never divides by zero.
			for (int i = 0; i != tileSet.Count; i++)
			{
				int randnum = aRandom.Next() % tileSet.Count;
				object tempTile = tileSet[i];
				tileSet[i] = tileSet[randnum];
				tileSet[randnum] = tempTile;
			}

			return;
		}


		public void WriteTiles()
		{
			string htmlProblem;
			string answerSection = "";
            string htmlPage;
			// The problem count, time limit and answer option are read fresh from the controls on
			// each call.
			int numProblems = (int) numNumProb.Value;
			int timeLimit = (int) numTimeLimit.Value;
			// Division uses 8 problems per row instead of 10.
			int tilesPerRow = 10;
			// This is a relative path, so SaveFile below writes into the process's current
			// directory; the PlainText stream type writes the HTML markup exactly as it was built.
			string hackyFileName = "mathdrill.htm";
			bool generateAnswers = cbxAnswers.Checked;

			if (rbtnDivision.Checked)
				tilesPerRow = 8;
			
			//
			// clear output buffers
			//
			rtbxOutput.Clear();
			// rtbxOutput gets a complete document with html, head and body tags for the saved
			// file, while htmlPage gets only the centered table, because it goes inside the
			// browser's existing body.
			rtbxOutput.AppendText("<html>\n<head><title>Math Drills</title></head><body>\n");
			rtbxOutput.AppendText("<center>\n<h4>Math Drills: Time Limit " + timeLimit.ToString() +
				" minutes</h4>\n");
			rtbxOutput.AppendText("<table cellpadding=15 cellspacing=2 border=0>\n<tr>");

			htmlPage = "<center>\n<h4>Math Drills: Time Limit " + timeLimit.ToString() +
				" minutes</h4>\n";
			htmlPage += "<table cellpadding=15 cellspacing=2 border=0>\n<tr>";

			//
			// answers buffer
			//
			if (generateAnswers)
			{
				// The answer table is built alongside the problems with the same row breaks, so
				// each answer sits in the same position as its problem.
				answerSection = "<center>\n<h4>Math Drills: Answer Sheet</h4>\n" +
					"<table cellpadding=15 cellspacing=2 border=0>\n<tr>";
			}

			// When tileSet runs out it is reshuffled and reused: with 45 tiles, 100 problems use
			// the list fully twice and then 10 tiles of a third shuffle. With every maximum at
			// least 1, CreateTiles always yields at least one tile, so index 0 exists after a
			// reshuffle.
			int tileSetIndex = 0;
			for (int i = 0; i < numProblems; i++)
			{
				//
				// in case the number of problems is greater than the number of tiles
				// in the set, shuffle the tileset
				//
				if (tileSetIndex == tileSet.Count)
				{
					ShuffleTiles();
					tileSetIndex = 0;
				}

				MathTile aTile = (MathTile) tileSet[tileSetIndex];
				tileSetIndex++;
				htmlProblem = "<td align=\"right\" nowrap>" + aTile.getHtmlProblem() + "</td>";

				rtbxOutput.AppendText(htmlProblem);
				htmlPage += htmlProblem;
				if (generateAnswers)
				{
					answerSection += "<td align=\"right\" nowrap>" + aTile.getHtmlProblemWithAnswer() + "</td>";
				}

				// A row closes after every tilesPerRow problems. For example, 100 division problems
				// give 12 rows of 8 and a last row of 4.
				if (((i + 1) % tilesPerRow) == 0)
				{
					rtbxOutput.AppendText("</tr>\n<tr>");
					htmlPage += "</tr>\n<tr>";
					if (generateAnswers)
					{
						answerSection += "</tr>\n<tr>";
					}
				}
			}

			rtbxOutput.AppendText("</tr>\n</table>\n</center>");
			rtbxOutput.AppendText("\n</body>\n</html>");

            htmlPage += "</tr>\n</table>\n</center>";
			if (generateAnswers)
			{
				answerSection += "</tr>\n</table>\n</center>";
			}

			//
			// update the browser control
			//
			if (generateAnswers)
            {
                // The page-break-before style makes the answer sheet print on a new page after the
                // worksheet.
                body.innerHTML = htmlPage + "<br><p style=\"page-break-before: always\">\n" + answerSection;
			} else {
				body.innerHTML = htmlPage;
			}

			//
			// save results to a file
			//
			rtbxOutput.SaveFile(hackyFileName, RichTextBoxStreamType.PlainText);

			return;
		}


		private void PrintHTML()
		{
			//
			// print the document that's currently open.
			// note that this prints whatever document is open in the browser
			// (ignoring anything in the rich text output)
			//
			object optional = System.Reflection.Missing.Value;
			// Printing with the don't-prompt option sends the current browser page to the printer
			// without showing a print dialog; Missing.Value fills the optional COM arguments.
			webWindow.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
				ref optional, ref optional);

			return;
		}
	

		private void Navigate(string url)
		{
			object optional = System.Reflection.Missing.Value;
			// Missing.Value leaves the flags, target frame, post data and headers unset.
			webWindow.Navigate(url, ref optional, ref optional, ref optional, ref optional);

			return;
		}


		///////////////////////////////////////////////////////////////////////////
		///// Event Handlers
		///////////////////////////////////////////////////////////////////////////
		private void webWindow_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
		{
			// Status text only goes to the console.
			Console.WriteLine("webWindow Status Text: " + e.text);
			return;
		}


		private void btnGo_Click(object sender, System.EventArgs e)
		{
			// WriteTiles reads tileSet in order, so it must come after CreateTiles fills the list
			// and ShuffleTiles randomizes it.
			CreateTiles();
			ShuffleTiles();
			WriteTiles();
		}


		private void frmMain_Load(object sender, System.EventArgs e)
		{
			//
			// need to call Navigate in order to create a valid DOM model
			// before doing document.body.innerHTML = whatever
			//
			Navigate("about:blank");
			// DoEvents pumps messages so the browser can finish loading about:blank; until it does
			// there is no body to set innerHTML on.
			while (body == null)
			{
				Application.DoEvents();
			}
			body.innerHTML = helpPage;

			return;
		}


		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			PrintHTML();
			return;
		}


		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.valmenex.example");

			return;
		}


		private void btnHelp_Click(object sender, System.EventArgs e)
		{

			// This replaces any worksheet on display, so pressing Print afterwards prints the help
			// text.
			body.innerHTML = helpPage;

			return;
		}


		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.valmenex.example/modules.php?name=Content&pa=showpage&pid=7");

			return;
		}
	}
}
