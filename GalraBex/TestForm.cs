/*
 * A Windows Forms window runs the parent editor's template test on a PDF and draws the results in
 * two scrollable panels: one for extracted fields per page and one for the computed splits.
 * ShowTest takes an in-memory PDF and its path, restores the window position from the registry,
 * and lists the template's layouts. Test saves the template once, writes the stream to a temporary
 * file when only a name is shown, and calls parent.Test. It then measures both panels with the
 * draw methods in measure mode so the later Paint handlers draw at the right size. Closing by the
 * user only hides the window and notifies the parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;

namespace GalraBex
{
	/// <summary>
	/// A tool strip that turns a button-up with no recorded button-down (for example when the press
	/// landed elsewhere) into a synthesized down followed by the real up, so the release still acts
	/// as a click.
	/// </summary>
	public class MyToolStrip : ToolStrip
	{
		private const uint WM_LBUTTONDOWN = 0x201;
		private const uint WM_LBUTTONUP = 0x202;

		/// <summary>
		/// Static, so the pressed state is shared by every MyToolStrip instance.
		/// </summary>
		static private bool down;

		protected override void WndProc(ref Message m)
		{
			// exclude lost focus
			if (m.Msg == WM_LBUTTONUP && !down)
			{
				// The same message data is passed as a button-down first, then restored to
				// button-up for the normal call below.
				m.Msg = (int)WM_LBUTTONDOWN;
				base.WndProc(ref m);
				m.Msg = (int)WM_LBUTTONUP;
			}
			if (m.Msg == WM_LBUTTONDOWN) down = true;
			if (m.Msg == WM_LBUTTONUP) down = false;
			base.WndProc(ref m);
		}
	}

	public class TestForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The owning editor supplies the template, layouts, saving, test runs and coverage data.
		/// </summary>
		SbcEditor parent = null;
		TestResult testResult = null;
		/// <summary>
		/// The PDF bytes given by ShowTest, used when the text box shows only a file name.
		/// </summary>
		MemoryStream pdfStream = null;
		/// <summary>
		/// Full path of the shown PDF; its name without extension is what Reset restores.
		/// </summary>
		string pdfPath = "";
		/// <summary>
		/// Original match label text, kept because each test appends the layout name to the label.
		/// </summary>
		string matchText = "";
		/// <summary>
		/// Widest field and text widths found during the last test.
		/// </summary>
		int tab1 = 0, tab2 = 0;
		/// <summary>
		/// Set after the first save, so the template is saved at most once for this form's
		/// lifetime.
		/// </summary>
		bool saved = false;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Button buttonPdf;
		private System.Windows.Forms.TextBox textBoxPdf;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonExtraction;
		private System.Windows.Forms.RadioButton radioButtonSplit;
		private ResultPanel panelSplit;
		private ResultPanel panelTexts;
		private PictureBox pictureBoxWheel;
		private Label labelMatch;
		private Label labelNoMatch;
		private Button buttonReset;
		private ComboBox comboBoxLayout;
		private Button buttonCoverage;
		private ToolTip toolTip1;
		private CheckBox checkBoxSkip;
		private Label label2;
		private System.ComponentModel.IContainer components = null;


		// constructor
		public TestForm(SbcEditor parent)
		{
			InitializeComponent();
			this.parent = parent;
			matchText = labelMatch.Text;
		}
		// show test form
		public void ShowTest(string pdfPath, MemoryStream ms)
		{
			// test file name
			textBoxPdf.Text = Path.GetFileNameWithoutExtension(pdfPath);
			pdfStream = ms;
			this.pdfPath = pdfPath;
			testResult = null;
			labelNoMatch.Visible = false;
			labelMatch.Visible = false;
			Show();

			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\SplitBarcode"))
			{
				if (key != null)
				{
					// test window location
					string val = key.GetValue("test-location", "").ToString();
					if (val.Length > 0)
					{
						// Stored as "x,y"; any other shape or a non-integer part leaves the
						// location unchanged.
						string[] xy = val.Split(',');
						if (xy.Length == 2)
						{
							int x = 0, y = 0;
							if (int.TryParse(xy[0], out x) && int.TryParse(xy[1], out y)) {
								Location = new Point(x, y);
							}
						}
					}
				}
			}

			// layout
			comboBoxLayout.Items.Clear();
			// The first entry selects every layout; Test resets the selection to it after a run.
			comboBoxLayout.Items.Add(Properties.Resources.all);
			SbcTemplate t = parent.GetCurrentTemplate();
			if (t != null)
			{
				foreach (var l in t.Layouts)
				{
					comboBoxLayout.Items.Add(l.Name);
				}
				if (comboBoxLayout.Items.Count > 0)
				{
					// Selects the editor's current layout by its display text.
					comboBoxLayout.Text = parent.GetLayoutName();
				}
			}

		}

		// closing form
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\SplitBarcode"))
			{
				if (key != null)
				{
					// Written on every close, including closes not started by the user.
					key.SetValue("test-location", Location.X.ToString() + "," + Location.Y.ToString());
					key.Close();
				}
			}

			if (e.CloseReason == CloseReason.UserClosing)
			{
				// A user close is cancelled so the form can be reused by the next ShowTest.
				e.Cancel = true;
				Hide();
				parent.CloseTest();
			}
			else
			{
				base.OnFormClosing(e);
			}
		}
		// hide test form
		public void HideTest()
		{
			Hide();
		}

		// select PDF file to test
		private void buttonPdf_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				if (textBoxPdf.Text.Length > 0)
				{
					// The dialog is prefilled only when the text box holds a path to an existing
					// file, not just a name.
					if (File.Exists(textBoxPdf.Text))
					{
						ofd.FileName = textBoxPdf.Text;
					}
				}

				ofd.Filter = Properties.Resources.pdf + "|*.pdf";
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					// A full path here makes Test and Coverage read the file from disk instead of
					// the stored stream.
					textBoxPdf.Text = ofd.FileName;
					Clear();
					buttonReset.Enabled = true;
					labelNoMatch.Visible = false;
					labelMatch.Visible = false;
				}
			}
		}

		// show active result panel
		private void ShowPanel()
		{
			if (radioButtonExtraction.Checked)
			{
				panelSplit.Visible = false;
				panelTexts.Visible = true;
				// Only one panel is visible; it is moved to the top of the scrolling container.
				panelTexts.Location = new Point(0, 0);
				panelTexts.Refresh();
			}
			else
			{
				panelTexts.Visible = false;
				panelSplit.Visible = true;
				panelSplit.Location = new Point(0, 0);
				panelSplit.Refresh();
			}
		}
		// get editor brush
		private Brush GetBrush(TestTriade tt, bool light)
		{
			// Dark brush for primary text, gray for secondary.
			return light ? Brushes.Black : Brushes.Gray;
		}
		// draw page triads
		private int DrawPage(Graphics g, int page, int y, int dy, bool measure)
		{
			// In measure mode nothing is drawn; only the height is computed. The return value is
			// the bottom of this page's block.
			TestPage tp = testResult.GetPage(page);
			var y0 = y;
			y += dy;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Near;
			sf.Trimming = StringTrimming.None;
			sf.FormatFlags = StringFormatFlags.NoWrap;
			foreach (var tt in tp.GetTriades())
			{
				// Page 0 holds triads without a position; a single triad uses one line, others use
				// a value line plus a text line.
				if (page == 0 && tt.single)
				{
					if (!measure)
					{
						// field
						int x = dy + 16;
						g.DrawString(tt.TestField + ":", Font, GetBrush(tt, true), new Point(x, y + 2));
						// value
						x += (int)g.MeasureString(tt.TestField + ": ", Font).Width + 4;
						Rectangle rc = new Rectangle(x, y + 2, panelTexts.Width - 20 - x, 20);
						g.DrawString(tt.TestValue, Font, GetBrush(tt, false), rc, sf);
					}
					// With dy = 15 a single triad advances 21 pixels and a two-line triad advances
					// 36.
					y += dy + 6;
				}
				else
				{
					if (!measure)
					{
						// field
						int x = dy + 16;
						g.DrawString(tt.TestField + ":", Font, GetBrush(tt, false), new Point(x, y + 2));
						// value
						x += (int)g.MeasureString(tt.TestField + ": ", Font).Width + 4;
						Rectangle rc = new Rectangle(x, y - 7 + 4, panelTexts.Width - 20 - x, 20);
						g.DrawString(tt.TestValue, Font, GetBrush(tt, false), rc, sf);
						// text
						rc = new Rectangle(x, y + 7 + 4, panelTexts.Width - 20 - x, 20);
						g.DrawString(tt.TestText, Font, GetBrush(tt, true), rc, sf);
					}
					y += 2 * dy + 6;
				}
			}
			// box page
			var rcb = new Rectangle(16, y0, panelTexts.Width - 33, y - y0 + 20);
			if (!measure)
			{
				// Pages marked to skip get a light coral frame.
				g.DrawRectangle(tp.ToSkip ? Pens.LightCoral : Pens.DarkGray, rcb);
			}
			// page
			var px = 16 + (panelTexts.Width - 32) / 2;
			var rcp = new Rectangle(px - 16, y0 - 7, 32, 14);
			if (page == 0)
			{
				// The page 0 caption box is wider (128 instead of 32) to fit its text instead of a
				// number.
				rcp = new Rectangle(px - 64, y0 - 7, 128, 14);
			}
			if (!measure)
			{
				g.FillRectangle(SystemBrushes.Window, rcp);
				g.DrawRectangle(Pens.DarkGray, rcp);
			}
			StringFormat sfp = new StringFormat();
			sfp.Alignment = StringAlignment.Center;
			sfp.LineAlignment = StringAlignment.Center;
			rcp.Offset(0, 1);
			if (!measure)
			{
				if (page > 0) g.DrawString(page.ToString(), Font, Brushes.Black, rcp, sfp);
				else g.DrawString(Properties.Resources.noPos, Font, Brushes.Black, rcp, sfp);
			}
			// not placed triads
			if (testResult.NotPlaced.Count > 0 && page > 0)
			{
				y += 26;
				if (!measure)
				{
					g.DrawString(Properties.Resources.fixedText, Font, Brushes.Black, new Point(16, y));
				}
				y += 4;
				foreach (var field in testResult.NotPlaced.Keys)
				{
					y += 16;
					if (!measure)
					{
						g.DrawString(field + ":  (" + testResult.NotPlaced[field] + ")", Font, Brushes.Black, new Point(32, y));
					}
				}
			}
			return y + 20;
		}
		// draw pages
		private int DrawPages(Graphics g, bool measure)
		{
			if (testResult == null) return 0;
			// Line height of the font, measured on sample glyphs with ascenders and descenders.
			int dy = (int)g.MeasureString("gMy", Font).Height;
			int y = dy + 3;
			// Deleted pages are zero-based and shown one-based: existing ones first, then " / ",
			// then non-existing ones. For example, existing {0,2} and non-existing {5} give "…:
			// 1,3 / 6".
			int[] dp = testResult.GetDeletedPages();
			if (dp.Length > 0)
			{
				string s = Properties.Resources.deleted + ": ";
				var delete_exist = testResult.GetDeletedPages(true);
				var delete_non_exist = testResult.GetDeletedPages(false);
				foreach (var p in delete_exist)
				{
					s += (p + 1).ToString() + ",";
				}
				// The separator is added only if at least one existing page was written.
				if (s.EndsWith(","))
				{
					s = s.TrimEnd(',');
					s += " / ";
				}
				foreach (var p in delete_non_exist)
				{
					s += (p + 1).ToString() + ",";
				}
				// Strips a trailing comma or a dangling " / " when the second group is empty.
				s = s.TrimEnd(',', ' ', '/');
				if (!measure) g.DrawString(s, Font, Brushes.Black, 29, y);
				y += 2 * dy;
			}
			var testPages = testResult.GetPages();
			foreach (var page in testPages)
			{
				// 16 pixels of gap between page blocks.
				y = DrawPage(g, page, y, dy, measure) + 16;
			}
			return y + 1;
		}
		// draw splits
		private int DrawSplits(Graphics g, bool measure)
		{
			if (testResult == null) return 0;
			int dy = (int)g.MeasureString("gMy", Font).Height;
			int y = dy + 3;
			var dx = 16;
			var splits = testResult.GetSplits();
			foreach (var split in splits)
			{
				// box split 
				if (!measure) g.DrawRectangle(Pens.LightGray, new Rectangle(dx, y, panelTexts.Width - dx - 33, dy + 16));
				// split 
				string sp = Properties.Resources.pages + "   ";
				var spages = split.GetPages();
				foreach (var page in spages)
				{
					// Split pages are one-based while IsBlank takes a zero-based index; blank
					// pages are shown in parentheses, e.g. "1,(2),3".
					if (testResult.IsBlank(page - 1))
					{
						sp += "(" + page.ToString() + "),";
					} else
					{
						sp += page.ToString() + ",";
					}
				}
				sp = sp.TrimEnd(',');
				if (!measure) g.DrawString(sp, Font, Brushes.Black, new Point(dy + dx, y + 8));
				// Each split box is dy+16 high, and rows advance 16+2*dy.
				y += 16 + 2 * dy;
			}
			return y + 1;
		}

		// test
		private void Test()
		{
			// Captured before the run so the "all" selection can be restored at the end.
			var all = comboBoxLayout.SelectedIndex == 0;
			Cursor = Cursors.WaitCursor;

			panel1.AutoScrollPosition = new Point(0, 0);
			buttonTest.Enabled = false;
			panelSplit.Visible = false;
			panelTexts.Visible = false;
			pictureBoxWheel.Visible = true;
			labelMatch.Visible = false;
			labelNoMatch.Visible = false;
			// Lets the wait cursor, spinner and hidden panels paint before the blocking work
			// starts.
			Application.DoEvents();
			if (!saved)
			{
				// save template first to apply all changes and recreate collections
				parent.Save();
				saved = true;
			}
			string name = textBoxPdf.Text;
			string temp = "";
			// A text without a directory separator is the name of the in-memory PDF, so its bytes
			// are written to a temporary file of that name.
			if (!name.Contains(Path.DirectorySeparatorChar.ToString()))
			{
				temp = Path.GetTempPath() + textBoxPdf.Text + ".pdf";
				if (File.Exists(temp)) File.Delete(temp);
				File.WriteAllBytes(temp, pdfStream.ToArray());
			}
			var fc = new FileContent(pdfStream == null ? temp : textBoxPdf.Text, pdfStream);
			// With a real path, the file data is cleared so the test reads from disk.
			if (textBoxPdf.Text.Contains(Path.DirectorySeparatorChar.ToString())) fc.fileData = null;
			var layoutName = comboBoxLayout.Text;
			// An entry starting with "<" tests every listed layout whose name does not start with
			// "<".
			if (layoutName.StartsWith("<"))
			{
				//testing whole template
				var layoutNames = new List<string>();
				foreach (var name0 in comboBoxLayout.Items)
				{
					var itemName = name0.ToString();
					if (itemName.StartsWith("<")) continue;
					layoutNames.Add(itemName);
				}
				testResult = parent.Test(fc, SBCProcessor.TemplatesFolder, false, layoutNames.ToArray(), ParentForm, checkBoxSkip.Checked); 
			} else
			{
				testResult = parent.Test(fc, SBCProcessor.TemplatesFolder, false, new[] { layoutName }, ParentForm, checkBoxSkip.Checked);
			}
			// The temporary copy is removed once the test has finished.
			if (temp.Length > 0) File.Delete(temp);
			// single triades
			if (testResult != null)
			{
				var p0 = testResult.GetPage(0);
				if (p0 != null)
				{
					var tts = p0.GetTriades();
					foreach (var tt in tts)
					{
						// Page 0 triads that also appear among the not-placed fields take that
						// value and are drawn on one line by DrawPage.
						if (testResult.NotPlaced.ContainsKey(tt.TestField)) // secondary
						{
							tt.TestValue = testResult.NotPlaced[tt.TestField];
							tt.single = true;
						}
					}
				}
			}

			// sizes
			tab1 = 0;
			var g = this.CreateGraphics();
			foreach (var page in testResult.GetPages())
			{
				var testPage = testResult.GetPage(page);
				foreach (var triade in testPage.GetTriades())
				{
					int len = (int)g.MeasureString(triade.TestField, Font).Width;
					if (len > tab1) tab1 = len;
					len = (int)g.MeasureString(triade.TestText, Font).Width;
					if (len > tab2) tab2 = len;
				}
			}
			// Measure passes size each panel to its full content height so the outer panel can
			// scroll.
			int h = DrawPages(g, true);
			panelTexts.Size = new Size(panelTexts.Size.Width, h);
			h = DrawSplits(g, true);
			panelSplit.Size = new Size(panelSplit.Size.Width, h);
			g.Dispose();

			pictureBoxWheel.Visible = false;
			ShowPanel();
			if (testResult.Match)
			{
				labelMatch.Visible = true;
				labelNoMatch.Visible = false;
				// Built from matchText so repeated tests do not keep appending layout names.
				labelMatch.Text = matchText + ". Layout: \"" + testResult.Layout + "\"";
			}
			else
			{
				labelMatch.Visible = false;
				labelNoMatch.Visible = true;
			}
			if (all)
			{
				comboBoxLayout.SelectedIndex = 0;
			}
			buttonTest.Enabled = true;
			Cursor = Cursors.Default;
		}

		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			Test();
		}

		private void radioButtonExtraction_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowPanel();
		}

		private void radioButtonSplit_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowPanel();
		}

		private void panelTexts_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			var h =  DrawPages(e.Graphics, false);
			// Resizing triggers another paint, so the size is set only when it differs.
			if (h != panelTexts.Height) // let's avoid endless paint cycling
			{
				panelTexts.Size = new Size(panelTexts.Width, h);
			}
		}

		private void panelSplit_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawSplits(e.Graphics, false);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void textBoxPdf_TextChanged(object sender, EventArgs e)
		{
			Clear();
			// Reset is offered only while the text differs from the originally shown PDF name.
			buttonReset.Enabled = Path.GetFileNameWithoutExtension(pdfPath) != textBoxPdf.Text;
		}
		private void Clear()
		{
			// With no result, both draw methods return 0, so the panels repaint empty.
			testResult = null;
			panelSplit.Refresh();
			panelTexts.Refresh();
			labelNoMatch.Visible = false;
			toolTip1.SetToolTip(textBoxPdf, textBoxPdf.Text); // tooltip
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			textBoxPdf.Text = Path.GetFileNameWithoutExtension(pdfPath);
			buttonReset.Enabled = false;
		}

		private void buttonCoverage_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			buttonCoverage.Enabled = false;
			string name = textBoxPdf.Text;
			string temp = "";
			// Same temporary-file rule as in Test: a bare name is written from the stored stream.
			if (!name.Contains(Path.DirectorySeparatorChar.ToString()))
			{
				temp = Path.GetTempPath() + textBoxPdf.Text + ".pdf";
				if (File.Exists(temp)) File.Delete(temp);
				File.WriteAllBytes(temp, pdfStream.ToArray());
			}
			var fc = new FileContent(pdfStream == null ? temp : textBoxPdf.Text, pdfStream);
			if (textBoxPdf.Text.Contains(Path.DirectorySeparatorChar.ToString())) fc.fileData = null;

			var ve = new VintaEngine();
			try
			{
				// Opens from memory when bytes are available, otherwise from the file path.
				if (fc.fileData != null) ve.Open(fc.fileData, false);
				else ve.Open(fc.fileName, false, 0, 1);
				using (var covForm = new Coverage(ve, parent.PrepareCoverage()))
				{
					covForm.ShowDialog();
				}
			}
			finally
			{
				// Runs even if the dialog throws, so the engine is closed and the temporary file
				// removed.
				ve.Close();
				if (temp.Length > 0) File.Delete(temp);
			}

			buttonCoverage.Enabled = true;
			this.Cursor = Cursors.Default;
		}

		private void textBoxPdf_DragDrop(object sender, DragEventArgs e)
		{
			// Extract the data from the DataObject-Container into a string list
			var FileList = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Checks the file extension and returns Copy-Effect on match
			e.Effect = FileList == null || FileList.Length != 1 ? DragDropEffects.None :
				Path.GetExtension(FileList[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
			if (e.Effect == DragDropEffects.Copy)
			{
				textBoxPdf.Text = FileList[0];
				Clear();
				buttonReset.Enabled = true;
				labelNoMatch.Visible = false;
				labelMatch.Visible = false;
				// A dropped PDF is tested immediately, without pressing Test.
				Test();
			}
		}

		private void textBoxPdf_DragEnter(object sender, DragEventArgs e)
		{
			// make sure they're actually dropping files (not text)
			var FileList = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Checks the file extension and returns Copy-Effect on match
			e.Effect = FileList == null || FileList.Length != 1 ? DragDropEffects.None :
				Path.GetExtension(FileList[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void textBoxPdf_DragOver(object sender, DragEventArgs e)
		{
			// make sure they're actually dropping files (not text)
			var FileList = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Checks the file extension and returns Copy-Effect on match
			e.Effect = FileList == null || FileList.Length != 1 ? DragDropEffects.None :
				Path.GetExtension(FileList[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
		}

		// =============== methods below are generated

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns toolTip1 and is disposed before the base form releases the
			// controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBoxWheel = new System.Windows.Forms.PictureBox();
			this.panelSplit = new GalraBex.ResultPanel();
			this.panelTexts = new GalraBex.ResultPanel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonTest = new System.Windows.Forms.Button();
			this.buttonPdf = new System.Windows.Forms.Button();
			this.textBoxPdf = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonExtraction = new System.Windows.Forms.RadioButton();
			this.radioButtonSplit = new System.Windows.Forms.RadioButton();
			this.labelMatch = new System.Windows.Forms.Label();
			this.labelNoMatch = new System.Windows.Forms.Label();
			this.buttonReset = new System.Windows.Forms.Button();
			this.comboBoxLayout = new System.Windows.Forms.ComboBox();
			this.buttonCoverage = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxSkip = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWheel)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AllowDrop = true;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.pictureBoxWheel);
			this.panel1.Controls.Add(this.panelSplit);
			this.panel1.Controls.Add(this.panelTexts);
			this.panel1.Name = "panel1";
			// 
			// pictureBoxWheel
			// 
			resources.ApplyResources(this.pictureBoxWheel, "pictureBoxWheel");
			this.pictureBoxWheel.Name = "pictureBoxWheel";
			this.pictureBoxWheel.TabStop = false;
			// 
			// panelSplit
			// 
			resources.ApplyResources(this.panelSplit, "panelSplit");
			this.panelSplit.Name = "panelSplit";
			this.panelSplit.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSplit_Paint);
			// 
			// panelTexts
			// 
			this.panelTexts.AllowDrop = true;
			resources.ApplyResources(this.panelTexts, "panelTexts");
			this.panelTexts.Name = "panelTexts";
			this.panelTexts.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTexts_Paint);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonTest
			// 
			resources.ApplyResources(this.buttonTest, "buttonTest");
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// buttonPdf
			// 
			resources.ApplyResources(this.buttonPdf, "buttonPdf");
			this.buttonPdf.Name = "buttonPdf";
			this.toolTip1.SetToolTip(this.buttonPdf, resources.GetString("buttonPdf.ToolTip"));
			this.buttonPdf.UseVisualStyleBackColor = true;
			this.buttonPdf.Click += new System.EventHandler(this.buttonPdf_Click);
			// 
			// textBoxPdf
			// 
			this.textBoxPdf.AllowDrop = true;
			resources.ApplyResources(this.textBoxPdf, "textBoxPdf");
			this.textBoxPdf.Name = "textBoxPdf";
			this.textBoxPdf.TextChanged += new System.EventHandler(this.textBoxPdf_TextChanged);
			this.textBoxPdf.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxPdf_DragDrop);
			this.textBoxPdf.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxPdf_DragEnter);
			this.textBoxPdf.DragOver += new System.Windows.Forms.DragEventHandler(this.textBoxPdf_DragOver);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// radioButtonExtraction
			// 
			resources.ApplyResources(this.radioButtonExtraction, "radioButtonExtraction");
			this.radioButtonExtraction.Checked = true;
			this.radioButtonExtraction.Name = "radioButtonExtraction";
			this.radioButtonExtraction.TabStop = true;
			this.radioButtonExtraction.UseVisualStyleBackColor = true;
			this.radioButtonExtraction.CheckedChanged += new System.EventHandler(this.radioButtonExtraction_CheckedChanged);
			// 
			// radioButtonSplit
			// 
			resources.ApplyResources(this.radioButtonSplit, "radioButtonSplit");
			this.radioButtonSplit.Name = "radioButtonSplit";
			this.radioButtonSplit.UseVisualStyleBackColor = true;
			this.radioButtonSplit.CheckedChanged += new System.EventHandler(this.radioButtonSplit_CheckedChanged);
			// 
			// labelMatch
			// 
			resources.ApplyResources(this.labelMatch, "labelMatch");
			this.labelMatch.BackColor = System.Drawing.SystemColors.Window;
			this.labelMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelMatch.Name = "labelMatch";
			// 
			// labelNoMatch
			// 
			resources.ApplyResources(this.labelNoMatch, "labelNoMatch");
			this.labelNoMatch.BackColor = System.Drawing.SystemColors.Window;
			this.labelNoMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelNoMatch.Name = "labelNoMatch";
			// 
			// buttonReset
			// 
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.Name = "buttonReset";
			this.toolTip1.SetToolTip(this.buttonReset, resources.GetString("buttonReset.ToolTip"));
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// comboBoxLayout
			// 
			resources.ApplyResources(this.comboBoxLayout, "comboBoxLayout");
			this.comboBoxLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayout.FormattingEnabled = true;
			this.comboBoxLayout.Name = "comboBoxLayout";
			// 
			// buttonCoverage
			// 
			resources.ApplyResources(this.buttonCoverage, "buttonCoverage");
			this.buttonCoverage.Name = "buttonCoverage";
			this.buttonCoverage.UseVisualStyleBackColor = true;
			this.buttonCoverage.Click += new System.EventHandler(this.buttonCoverage_Click);
			// 
			// checkBoxSkip
			// 
			resources.ApplyResources(this.checkBoxSkip, "checkBoxSkip");
			this.checkBoxSkip.Name = "checkBoxSkip";
			this.checkBoxSkip.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// TestForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBoxSkip);
			this.Controls.Add(this.buttonCoverage);
			this.Controls.Add(this.comboBoxLayout);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.labelNoMatch);
			this.Controls.Add(this.labelMatch);
			this.Controls.Add(this.radioButtonSplit);
			this.Controls.Add(this.radioButtonExtraction);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.textBoxPdf);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonPdf);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWheel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
