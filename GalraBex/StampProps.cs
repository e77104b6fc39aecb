/*
 * Edits the stamp settings of one SbcField held by a TemplateControl parent. SetValues copies a
 * field into the controls, and each control's change handler writes its value back to the field
 * from parent.GetSbcField(), then calls parent.SetDirty(). Writes are blocked in two ways:
 * enableEvents is false during SetValues, and SetValues and ClearFields both hold parent at null,
 * so handlers that skip the enableEvents test find no field. Side effects in the UI, such as
 * reloading barcodes when the filter changes or locking controls for the PB option, still run.
 * SetParent must be called before edits reach a field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using Vintasoft.Barcode;
using Vintasoft.Imaging;
using Vintasoft.Imaging.UI;

namespace GalraBex
{
	public class StampProps : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.Button buttonPerc;
		private System.Windows.Forms.CheckBox checkBoxStampOutl;
		private System.Windows.Forms.Label labelStamp6;
		private System.Windows.Forms.CheckBox checkBoxStampItalic;
		private System.Windows.Forms.CheckBox checkBoxStampBold;
		private System.Windows.Forms.NumericUpDown numericUpDownStampSize;
		private System.Windows.Forms.Label labelStamp5;
		private System.Windows.Forms.ComboBox comboBoxStampFont;
		private System.Windows.Forms.Label labelStamp4;
		private ColorComboBox colorComboBoxStampColor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxHorzAlign;
		private System.Windows.Forms.ComboBox comboBoxVertAlign;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxBarcode;
		private System.Windows.Forms.ComboBox comboBoxBarcodes;
		private System.Windows.Forms.Label labelFilter;
		private System.Windows.Forms.ComboBox comboBoxFilter;
		private System.Windows.Forms.Label labelPages;
		private System.Windows.Forms.TextBox textBoxPages;
		private System.Windows.Forms.CheckBox checkBoxStampUnderline;
		private System.Windows.Forms.CheckBox checkBoxStampStrikeout;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPerc;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem currentPagePAGEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pageCountPAGESToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private Label label4;
        private NumericUpDown numericUpDownAngle;
        /// <summary>
        /// When checked, the filter is forced to index 2, the pages box is locked, and
        /// numericUpDownPB and checkBoxReset are enabled. It can only be changed while
        /// checkBoxBarcode is checked.
        /// </summary>
        private CheckBox checkBoxPB;
        private NumericUpDown numericUpDownPB;
        private CheckBox checkBoxReset;
        private ToolStripMenuItem counterCOUNTERToolStripMenuItem;
        /// <summary>
        /// Holds the font, size, style, color, angle and alignment controls, so checkBoxBarcode can
        /// enable or disable them all with one assignment.
        /// </summary>
        private Panel panelText;
        /// <summary>
        /// The array is read on every opening of the placeholder menu, so it takes effect the next
        /// time the menu opens. A null array adds no area entries.
        /// </summary>
        public void SetAreas(string[] areas)
		{
			this.areas = areas;
		}

		/// <summary>
		/// Every handler fetches the field to edit from this. While it is null, handlers change
		/// only the UI.
		/// </summary>
		TemplateControl parent;
		string[] areas;
		/// <summary>
		/// False only while SetValues runs. The PB, PB value and reset handlers don't test it; they
		/// rely on parent being null instead.
		/// </summary>
		bool enableEvents;
		/// <summary>
		/// Raised only around the angle assignment in SetValues, so the angle handler can't write
		/// the loaded angle back.
		/// </summary>
		bool maskAngle;
		private System.ComponentModel.IContainer components;

		public StampProps()
		{
			parent = null;
			areas = null;
			enableEvents = true;
			maskAngle = false;
			components = null;
			
			InitializeComponent();

			// The installed families are added to the three designer items. Because the combo is
			// Sorted, they end up in alphabetical order.
			foreach (System.Drawing.FontFamily fam in  System.Drawing.FontFamily.Families)
			{
				this.comboBoxStampFont.Items.Add(fam.Name);
			}

			foreach (Vintasoft.Barcode.BarcodeType bc in VintaEngine.GetBarcodes(true, true))
			{
				int code = (int)bc;
			}

			colorComboBoxStampColor.InitColors();
			colorComboBoxStampColor.SelectedItem = Color.Black;

			// parent is still null at this point, so the defaults set here are never written to
			// any field.
			ClearFields();
		}

		public void SetParent(TemplateControl parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Resets every control to the values a new field starts with. parent is held aside and
		/// nulled so that the handlers fired by these assignments don't overwrite the current
		/// field. enableEvents stays true, so the UI side effects of those handlers still run.
		/// </summary>
		public void ClearFields()
		{
			TemplateControl tmp = parent;

			parent = null;

			this.textBoxText.Text = "";
			this.comboBoxStampFont.Text = "Arial";
			this.checkBoxStampBold.Checked = false;
			this.checkBoxStampItalic.Checked = false;
			this.checkBoxStampOutl.Checked = false;
			this.checkBoxStampUnderline.Checked = false;
			this.checkBoxStampStrikeout.Checked = false;
			
			
			this.colorComboBoxStampColor.SelectedItem = Color.Black;
			this.numericUpDownStampSize.Value = 10;

			this.comboBoxHorzAlign.SelectedIndex = 0;
			this.comboBoxVertAlign.SelectedIndex = 0;

			this.checkBoxBarcode.Checked = false;
			// Clears any barcode choice, so LoadBarcodes has no previous type to reselect.
			this.comboBoxBarcodes.SelectedIndex = -1;

			// The postage-mark values go back to a new field's, which also frees the pages box.
			this.checkBoxPB.Checked = false;
			this.numericUpDownPB.Value = 0;
			this.checkBoxReset.Checked = true;

			// If the index changes, the filter handler reloads the barcode list with both
			// GetBarcodes flags true.
			this.comboBoxFilter.SelectedIndex = 0;

			this.textBoxPages.Text = "1";

			this.numericUpDownAngle.Value = 0;

			parent = tmp;
		}

		/// <summary>
		/// Loads a field into the controls with both write guards in place. The handlers still
		/// fire, but only their UI work takes effect. Values outside a control's designer range
		/// throw: a size below 1, an angle above 359, a PB value above 7, or an alignment index
		/// above 2.
		/// </summary>
		public void SetValues(SbcField field)
		{
			enableEvents = false;

			TemplateControl tmp = parent;

			parent = null;

			// Line breaks are stored as the literal "(CR/LF)". StringSplitOptions.None keeps blank
			// lines, so "A(CR/LF)(CR/LF)B" becomes three lines: "A", "" and "B".
			string[] pts = field.StampText.Split(new string[]{"(CR/LF)"}, StringSplitOptions.None);
			this.textBoxText.Lines = pts;

			this.comboBoxStampFont.Text = field.StampFont;
			this.checkBoxStampBold.Checked = field.StampBold;
			this.checkBoxStampItalic.Checked = field.StampItalic;
			this.checkBoxStampOutl.Checked = field.StampOutline;
			this.checkBoxStampUnderline.Checked = field.StampUnderline;
			this.checkBoxStampStrikeout.Checked = field.StampStrikeout;
			
			
			this.colorComboBoxStampColor.SelectedItem = field.StampForeColor;
			this.numericUpDownStampSize.Value = (decimal)field.StampFontSize;

			this.comboBoxHorzAlign.SelectedIndex = field.StampAlign;
			this.comboBoxVertAlign.SelectedIndex = field.StampVertAlign;

			this.checkBoxBarcode.Checked = field.StampBarCode.Length > 0;
			// The PB handler has no enableEvents test, so it runs now. It forces the filter to 2,
			// locks the pages box and writes "1-$" into it. Because parent is null, nothing is
			// stored.
			this.checkBoxPB.Checked = field.PitneyBowes;
			this.numericUpDownPB.Value = field.PbValue;
			this.checkBoxReset.Checked = field.PbReset;

			this.labelFilter.Enabled = this.checkBoxBarcode.Checked && (!this.checkBoxPB.Checked);
			this.comboBoxBarcodes.Enabled = this.checkBoxBarcode.Checked;
			this.comboBoxFilter.Enabled = this.checkBoxBarcode.Checked && (!this.checkBoxPB.Checked);

			// Changing the index fires the filter handler, and its LoadBarcodes call runs before
			// the enableEvents test. That rebuilds the list to match the filter before the loop
			// below picks the stored type.
			this.comboBoxFilter.SelectedIndex = checkBoxPB.Checked ? 2 : field.StampBarcodeFilter;

			maskAngle = true;
			this.numericUpDownAngle.Value = field.StampAngle;
			maskAngle = false;

			// The items are the BarcodeType values added by LoadBarcodes, matched by name. If no
			// name matches, the selection LoadBarcodes made is left in place.
			foreach (Vintasoft.Barcode.BarcodeType bct in this.comboBoxBarcodes.Items)
			{
				if (bct.ToString() == field.StampBarCode)
				{
					this.comboBoxBarcodes.SelectedItem = bct;
					break;
				}
			}

			// Set last so the stored page text replaces the "1-$" written by the PB handler.
			this.textBoxPages.Text = field.StampPages;

			parent = tmp;

			enableEvents = true;
		}

		/// <summary>
		/// Rebuilds the barcode list from the filter index and keeps the previous choice if the new
		/// list still contains it. GetBarcodes gets (true, true) for index 0 or -1, (true, false)
		/// for index 1 and (false, true) for index 2. If barcode mode is on and nothing is
		/// selected, index 2 falls back to "qr" and the others to "code39", compared in lower case.
		/// If the fallback is not in the list either, nothing is selected.
		/// </summary>
		private void LoadBarcodes()
		{
			// None is kept when nothing was selected, so the reselect below has nothing real to
			// match.
			Vintasoft.Barcode.BarcodeType selected = Vintasoft.Barcode.BarcodeType.None;
			
			if (this.comboBoxBarcodes.SelectedItem != null)
			{
				selected = (Vintasoft.Barcode.BarcodeType)this.comboBoxBarcodes.SelectedItem;
			}

			this.comboBoxBarcodes.Items.Clear();

			foreach (Vintasoft.Barcode.BarcodeType bct in VintaEngine.GetBarcodes((this.comboBoxFilter.SelectedIndex < 2), (this.comboBoxFilter.SelectedIndex != 1)))
			{
				this.comboBoxBarcodes.Items.Add(bct);				
			}

			this.comboBoxBarcodes.SelectedItem = selected;

			if (this.checkBoxBarcode.Checked)
			{
				if (this.comboBoxBarcodes.SelectedIndex < 0)
				{
					if (this.comboBoxBarcodes.Items.Count > 0)
					{
                        if (this.comboBoxFilter.SelectedIndex != 2)
                        {
                            for (int i = 0; i < this.comboBoxBarcodes.Items.Count; i++)
                            {
                                if (this.comboBoxBarcodes.Items[i].ToString().ToLower() == "code39")
                                {
                                    this.comboBoxBarcodes.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < this.comboBoxBarcodes.Items.Count; i++)
                            {
                                if (this.comboBoxBarcodes.Items[i].ToString().ToLower() == "qr")
                                {
                                    this.comboBoxBarcodes.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
					}
				}
			}
		}

		/// <summary>
		/// LoadBarcodes runs before the guard, so the list follows the filter even during SetValues
		/// and ClearFields. Only the write to the field is guarded.
		/// </summary>
		private void comboBoxFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadBarcodes();

			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampBarcodeFilter = comboBoxFilter.SelectedIndex;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxBarcode_CheckedChanged(object sender, System.EventArgs e)
		{
			// Text formatting is unavailable in barcode mode, and the PB option exists only in
			// barcode mode. Both run before the guard, so SetValues and ClearFields keep them in
			// step.
			panelText.Enabled = !checkBoxBarcode.Checked;
			this.checkBoxPB.Enabled = this.checkBoxBarcode.Checked;

			if (!enableEvents)
				return;

			// The postage-mark option keeps the filter locked, as in SetValues.
			this.comboBoxBarcodes.Enabled = this.checkBoxBarcode.Checked;
			this.labelFilter.Enabled = this.checkBoxBarcode.Checked && !this.checkBoxPB.Checked;
			this.comboBoxFilter.Enabled = this.checkBoxBarcode.Checked && !this.checkBoxPB.Checked;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					// The empty string is what SetValues reads as "no barcode".
					field.StampBarCode = this.checkBoxBarcode.Checked ? this.comboBoxBarcodes.Text : "";
					parent.SetDirty();
				}
			}

			// If nothing is selected yet, the first item is picked. That selection fires
			// comboBoxBarcodes_SelectedIndexChanged, which replaces the value written just above
			// with the item's name.
			if (this.checkBoxBarcode.Checked)
			{
				if (comboBoxBarcodes.SelectedIndex < 0)
				{
					if (this.comboBoxBarcodes.Items.Count > 0)
					{
						comboBoxBarcodes.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Joins the lines with tabs, trims trailing tabs, then turns each tab into "(CR/LF)". For
		/// example, lines "A", "B" and "" give "A\tB\t\t", then "A\tB", then "A(CR/LF)B". Trailing
		/// blank lines are therefore not stored.
		/// </summary>
		private void textBoxText_TextChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					string value = "";

					foreach (string pt in this.textBoxText.Lines)
					{
						value += (pt + "\t");
					}

					value = value.TrimEnd(new char[]{'\t'});

					field.StampText = value.Replace("\t", "(CR/LF)");
					parent.SetDirty();
				}
			}
		}

		private void comboBoxStampFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampFont = this.comboBoxStampFont.Text;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxStampBold_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampBold = checkBoxStampBold.Checked;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxStampItalic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampItalic = this.checkBoxStampItalic.Checked;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxStampOutl_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampOutline = checkBoxStampOutl.Checked;
					parent.SetDirty();
				}
			}
		}

		private void colorComboBoxStampColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampForeColor = (Color)colorComboBoxStampColor.SelectedItem;
					parent.SetDirty();
				}
			}
		}

		private void numericUpDownStampSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampFontSize = (float)numericUpDownStampSize.Value;
					parent.SetDirty();
				}
			}
		}

		private void comboBoxHorzAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					// The index itself is stored and SetValues restores it by index, so the order
					// of the designer items defines what saved values mean.
					field.StampAlign = this.comboBoxHorzAlign.SelectedIndex;
					parent.SetDirty();
				}
			}
		}

		private void comboBoxVertAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampVertAlign = this.comboBoxVertAlign.SelectedIndex;
					parent.SetDirty();
				}
			}
		}

		private void comboBoxBarcodes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					// Text of a DropDownList item is the BarcodeType name, the same form SetValues
					// matches against.
					field.StampBarCode = comboBoxBarcodes.Text;
					parent.SetDirty();
				}
			}
		}

		private void textBoxPages_TextChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					// The page text is stored as typed, with no checks here.
					field.StampPages = this.textBoxPages.Text;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampUnderline = this.checkBoxStampUnderline.Checked;
					parent.SetDirty();
				}
			}
		}

		private void checkBoxStrikeout_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampStrikeout = this.checkBoxStampStrikeout.Checked;
					parent.SetDirty();
				}
			}
		}

		private void buttonPerc_Click(object sender, System.EventArgs e)
		{
			// Opens the placeholder menu just below the button's lower-left corner.
			contextMenuStripPerc.Show(buttonPerc.PointToScreen(new Point(0, buttonPerc.Height)));
		}

		/// <summary>
		/// Inserts the part of the clicked item's text that runs from the first '%' to the last, in
		/// place of the current selection. Items with fewer than two '%' do nothing. For example,
		/// text "AB" with the caret at 1 and the token "%X%" gives "A%X%B", with the caret at 4.
		/// Setting Text fires textBoxText_TextChanged, which stores the result. Any exception is
		/// swallowed.
		/// </summary>
		private void contextMenuStripPerc_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			try
			{
				string add = e.ClickedItem.Text;

				int i1 = add.IndexOf('%');
				int i2 = add.LastIndexOf('%');

				if (i1 < i2)
				{
					add = add.Substring(i1, i2-i1+1);
				}
				else
					return;

				int start = textBoxText.SelectionStart;
				int len = textBoxText.SelectionLength;

				if (start < 0)
				{
					start = textBoxText.Text.Length;
					len = 0;
				}

				textBoxText.Text = textBoxText.Text.Substring(0, start) + add + textBoxText.Text.Substring(start+len);
				textBoxText.SelectionStart = start + add.Length;
				textBoxText.Focus();
			}
			catch {}
		}

		private void contextMenuStripPerc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the designer's eleven menu items are kept. The "%AREA-name%" entries are
			// rebuilt from areas on every opening, so they never pile up and always reflect the
			// last SetAreas call. A null areas adds no entries.
			while (contextMenuStripPerc.Items.Count > 11)
			{
				contextMenuStripPerc.Items.RemoveAt(11);
			}

			if (areas != null)
			{
				foreach (string st in areas)
				{
					contextMenuStripPerc.Items.Add("%AREA-"  + st + "%");
				}
			}
		}

		private void numericUpDownAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if (!enableEvents)
				return;

			// Also skipped while SetValues assigns the angle; see maskAngle.
			if (maskAngle)
				return;

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.StampAngle = (int)numericUpDownAngle.Value;
					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// This handler has no enableEvents test, so the locking and unlocking always happen.
		/// Checking sets the filter to 2, which fires the filter handler, and sets the pages text
		/// to "1-$". Unchecking restores the enabled states but leaves the filter index and page
		/// text as they are.
		/// </summary>
		private void checkBoxPB_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxPB.Checked)
			{
				this.labelFilter.Enabled = false;
				this.comboBoxFilter.Enabled = false;
				this.comboBoxFilter.SelectedIndex = 2;
				this.labelPages.Enabled = false;
				this.textBoxPages.Enabled = false;
				this.numericUpDownPB.Enabled = true;
				this.checkBoxReset.Enabled = true;
				this.textBoxPages.Text = "1-$";
			}
			else
			{
				this.labelFilter.Enabled = true;
				this.comboBoxFilter.Enabled = true;
				this.labelPages.Enabled = true;
				this.textBoxPages.Enabled = true;
				this.numericUpDownPB.Enabled = false;
				this.checkBoxReset.Enabled = false;
			}

			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.PitneyBowes = checkBoxPB.Checked;
					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Has no enableEvents test. During SetValues and ClearFields, only the null parent keeps
		/// it from writing.
		/// </summary>
		private void numericUpDownPB_ValueChanged(object sender, EventArgs e)
		{
			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.PbValue = (int)numericUpDownPB.Value;
					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Like the PB value handler, this relies on the null parent alone to stay silent during
		/// SetValues and ClearFields.
		/// </summary>
		private void checkBoxReset_CheckedChanged(object sender, EventArgs e)
		{
			if (parent != null)
			{
				SbcField field = parent.GetSbcField();

				if (field != null)
				{
					field.PbReset = checkBoxReset.Checked;
					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the placeholder menu and the tool tip, which InitializeComponent
			// creates with it as their container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StampProps));
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.buttonPerc = new System.Windows.Forms.Button();
			this.checkBoxStampOutl = new System.Windows.Forms.CheckBox();
			this.labelStamp6 = new System.Windows.Forms.Label();
			this.checkBoxStampItalic = new System.Windows.Forms.CheckBox();
			this.checkBoxStampBold = new System.Windows.Forms.CheckBox();
			this.numericUpDownStampSize = new System.Windows.Forms.NumericUpDown();
			this.labelStamp5 = new System.Windows.Forms.Label();
			this.comboBoxStampFont = new System.Windows.Forms.ComboBox();
			this.labelStamp4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxHorzAlign = new System.Windows.Forms.ComboBox();
			this.comboBoxVertAlign = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxBarcode = new System.Windows.Forms.CheckBox();
			this.comboBoxBarcodes = new System.Windows.Forms.ComboBox();
			this.labelFilter = new System.Windows.Forms.Label();
			this.comboBoxFilter = new System.Windows.Forms.ComboBox();
			this.labelPages = new System.Windows.Forms.Label();
			this.textBoxPages = new System.Windows.Forms.TextBox();
			this.checkBoxStampUnderline = new System.Windows.Forms.CheckBox();
			this.checkBoxStampStrikeout = new System.Windows.Forms.CheckBox();
			this.contextMenuStripPerc = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.counterCOUNTERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.currentPagePAGEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pageCountPAGESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownAngle = new System.Windows.Forms.NumericUpDown();
			this.checkBoxPB = new System.Windows.Forms.CheckBox();
			this.numericUpDownPB = new System.Windows.Forms.NumericUpDown();
			this.checkBoxReset = new System.Windows.Forms.CheckBox();
			this.colorComboBoxStampColor = new ColorComboBox();
			this.panelText = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStampSize)).BeginInit();
			this.contextMenuStripPerc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPB)).BeginInit();
			this.panelText.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// textBoxText
			// 
			resources.ApplyResources(this.textBoxText, "textBoxText");
			this.textBoxText.Name = "textBoxText";
			this.toolTip1.SetToolTip(this.textBoxText, resources.GetString("textBoxText.ToolTip"));
			this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
			// 
			// buttonPerc
			// 
			resources.ApplyResources(this.buttonPerc, "buttonPerc");
			this.buttonPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.buttonPerc.Name = "buttonPerc";
			this.toolTip1.SetToolTip(this.buttonPerc, resources.GetString("buttonPerc.ToolTip"));
			this.buttonPerc.UseVisualStyleBackColor = true;
			this.buttonPerc.Click += new System.EventHandler(this.buttonPerc_Click);
			// 
			// checkBoxStampOutl
			// 
			resources.ApplyResources(this.checkBoxStampOutl, "checkBoxStampOutl");
			this.checkBoxStampOutl.Name = "checkBoxStampOutl";
			this.toolTip1.SetToolTip(this.checkBoxStampOutl, resources.GetString("checkBoxStampOutl.ToolTip"));
			this.checkBoxStampOutl.UseVisualStyleBackColor = true;
			this.checkBoxStampOutl.CheckedChanged += new System.EventHandler(this.checkBoxStampOutl_CheckedChanged);
			// 
			// labelStamp6
			// 
			resources.ApplyResources(this.labelStamp6, "labelStamp6");
			this.labelStamp6.Name = "labelStamp6";
			this.toolTip1.SetToolTip(this.labelStamp6, resources.GetString("labelStamp6.ToolTip"));
			// 
			// checkBoxStampItalic
			// 
			resources.ApplyResources(this.checkBoxStampItalic, "checkBoxStampItalic");
			this.checkBoxStampItalic.Name = "checkBoxStampItalic";
			this.toolTip1.SetToolTip(this.checkBoxStampItalic, resources.GetString("checkBoxStampItalic.ToolTip"));
			this.checkBoxStampItalic.UseVisualStyleBackColor = true;
			this.checkBoxStampItalic.CheckedChanged += new System.EventHandler(this.checkBoxStampItalic_CheckedChanged);
			// 
			// checkBoxStampBold
			// 
			resources.ApplyResources(this.checkBoxStampBold, "checkBoxStampBold");
			this.checkBoxStampBold.Name = "checkBoxStampBold";
			this.toolTip1.SetToolTip(this.checkBoxStampBold, resources.GetString("checkBoxStampBold.ToolTip"));
			this.checkBoxStampBold.UseVisualStyleBackColor = true;
			this.checkBoxStampBold.CheckedChanged += new System.EventHandler(this.checkBoxStampBold_CheckedChanged);
			// 
			// numericUpDownStampSize
			// 
			resources.ApplyResources(this.numericUpDownStampSize, "numericUpDownStampSize");
			this.numericUpDownStampSize.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownStampSize.Name = "numericUpDownStampSize";
			this.toolTip1.SetToolTip(this.numericUpDownStampSize, resources.GetString("numericUpDownStampSize.ToolTip"));
			this.numericUpDownStampSize.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDownStampSize.ValueChanged += new System.EventHandler(this.numericUpDownStampSize_ValueChanged);
			// 
			// labelStamp5
			// 
			resources.ApplyResources(this.labelStamp5, "labelStamp5");
			this.labelStamp5.Name = "labelStamp5";
			this.toolTip1.SetToolTip(this.labelStamp5, resources.GetString("labelStamp5.ToolTip"));
			// 
			// comboBoxStampFont
			// 
			resources.ApplyResources(this.comboBoxStampFont, "comboBoxStampFont");
			this.comboBoxStampFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStampFont.FormattingEnabled = true;
			this.comboBoxStampFont.Items.AddRange(new object[] {
			resources.GetString("comboBoxStampFont.Items"),
			resources.GetString("comboBoxStampFont.Items1"),
			resources.GetString("comboBoxStampFont.Items2")});
			this.comboBoxStampFont.Name = "comboBoxStampFont";
			this.comboBoxStampFont.Sorted = true;
			this.toolTip1.SetToolTip(this.comboBoxStampFont, resources.GetString("comboBoxStampFont.ToolTip"));
			this.comboBoxStampFont.SelectedIndexChanged += new System.EventHandler(this.comboBoxStampFont_SelectedIndexChanged);
			// 
			// labelStamp4
			// 
			resources.ApplyResources(this.labelStamp4, "labelStamp4");
			this.labelStamp4.Name = "labelStamp4";
			this.toolTip1.SetToolTip(this.labelStamp4, resources.GetString("labelStamp4.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// comboBoxHorzAlign
			// 
			resources.ApplyResources(this.comboBoxHorzAlign, "comboBoxHorzAlign");
			this.comboBoxHorzAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHorzAlign.FormattingEnabled = true;
			this.comboBoxHorzAlign.Items.AddRange(new object[] {
			resources.GetString("comboBoxHorzAlign.Items"),
			resources.GetString("comboBoxHorzAlign.Items1"),
			resources.GetString("comboBoxHorzAlign.Items2")});
			this.comboBoxHorzAlign.Name = "comboBoxHorzAlign";
			this.toolTip1.SetToolTip(this.comboBoxHorzAlign, resources.GetString("comboBoxHorzAlign.ToolTip"));
			this.comboBoxHorzAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxHorzAlign_SelectedIndexChanged);
			// 
			// comboBoxVertAlign
			// 
			resources.ApplyResources(this.comboBoxVertAlign, "comboBoxVertAlign");
			this.comboBoxVertAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVertAlign.FormattingEnabled = true;
			this.comboBoxVertAlign.Items.AddRange(new object[] {
			resources.GetString("comboBoxVertAlign.Items"),
			resources.GetString("comboBoxVertAlign.Items1"),
			resources.GetString("comboBoxVertAlign.Items2")});
			this.comboBoxVertAlign.Name = "comboBoxVertAlign";
			this.toolTip1.SetToolTip(this.comboBoxVertAlign, resources.GetString("comboBoxVertAlign.ToolTip"));
			this.comboBoxVertAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxVertAlign_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// checkBoxBarcode
			// 
			resources.ApplyResources(this.checkBoxBarcode, "checkBoxBarcode");
			this.checkBoxBarcode.Name = "checkBoxBarcode";
			this.toolTip1.SetToolTip(this.checkBoxBarcode, resources.GetString("checkBoxBarcode.ToolTip"));
			this.checkBoxBarcode.UseVisualStyleBackColor = true;
			this.checkBoxBarcode.CheckedChanged += new System.EventHandler(this.checkBoxBarcode_CheckedChanged);
			// 
			// comboBoxBarcodes
			// 
			resources.ApplyResources(this.comboBoxBarcodes, "comboBoxBarcodes");
			this.comboBoxBarcodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBarcodes.FormattingEnabled = true;
			this.comboBoxBarcodes.Name = "comboBoxBarcodes";
			this.comboBoxBarcodes.Sorted = true;
			this.toolTip1.SetToolTip(this.comboBoxBarcodes, resources.GetString("comboBoxBarcodes.ToolTip"));
			this.comboBoxBarcodes.SelectedIndexChanged += new System.EventHandler(this.comboBoxBarcodes_SelectedIndexChanged);
			// 
			// labelFilter
			// 
			resources.ApplyResources(this.labelFilter, "labelFilter");
			this.labelFilter.Name = "labelFilter";
			this.toolTip1.SetToolTip(this.labelFilter, resources.GetString("labelFilter.ToolTip"));
			// 
			// comboBoxFilter
			// 
			resources.ApplyResources(this.comboBoxFilter, "comboBoxFilter");
			this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFilter.FormattingEnabled = true;
			this.comboBoxFilter.Items.AddRange(new object[] {
			resources.GetString("comboBoxFilter.Items"),
			resources.GetString("comboBoxFilter.Items1"),
			resources.GetString("comboBoxFilter.Items2")});
			this.comboBoxFilter.Name = "comboBoxFilter";
			this.toolTip1.SetToolTip(this.comboBoxFilter, resources.GetString("comboBoxFilter.ToolTip"));
			this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
			// 
			// labelPages
			// 
			resources.ApplyResources(this.labelPages, "labelPages");
			this.labelPages.Name = "labelPages";
			this.toolTip1.SetToolTip(this.labelPages, resources.GetString("labelPages.ToolTip"));
			// 
			// textBoxPages
			// 
			resources.ApplyResources(this.textBoxPages, "textBoxPages");
			this.textBoxPages.Name = "textBoxPages";
			this.toolTip1.SetToolTip(this.textBoxPages, resources.GetString("textBoxPages.ToolTip"));
			this.textBoxPages.TextChanged += new System.EventHandler(this.textBoxPages_TextChanged);
			// 
			// checkBoxStampUnderline
			// 
			resources.ApplyResources(this.checkBoxStampUnderline, "checkBoxStampUnderline");
			this.checkBoxStampUnderline.Name = "checkBoxStampUnderline";
			this.toolTip1.SetToolTip(this.checkBoxStampUnderline, resources.GetString("checkBoxStampUnderline.ToolTip"));
			this.checkBoxStampUnderline.UseVisualStyleBackColor = true;
			this.checkBoxStampUnderline.CheckedChanged += new System.EventHandler(this.checkBoxUnderline_CheckedChanged);
			// 
			// checkBoxStampStrikeout
			// 
			resources.ApplyResources(this.checkBoxStampStrikeout, "checkBoxStampStrikeout");
			this.checkBoxStampStrikeout.Name = "checkBoxStampStrikeout";
			this.toolTip1.SetToolTip(this.checkBoxStampStrikeout, resources.GetString("checkBoxStampStrikeout.ToolTip"));
			this.checkBoxStampStrikeout.UseVisualStyleBackColor = true;
			this.checkBoxStampStrikeout.CheckedChanged += new System.EventHandler(this.checkBoxStrikeout_CheckedChanged);
			// 
			// contextMenuStripPerc
			// 
			resources.ApplyResources(this.contextMenuStripPerc, "contextMenuStripPerc");
			this.contextMenuStripPerc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem3,
			this.toolStripMenuItem4,
			this.toolStripMenuItem5,
			this.toolStripMenuItem6,
			this.toolStripMenuItem8,
			this.toolStripMenuItem7,
			this.counterCOUNTERToolStripMenuItem,
			this.toolStripSeparator2,
			this.currentPagePAGEToolStripMenuItem,
			this.pageCountPAGESToolStripMenuItem,
			this.toolStripMenuItem1});
			this.contextMenuStripPerc.Name = "contextMenuStripDest";
			this.toolTip1.SetToolTip(this.contextMenuStripPerc, resources.GetString("contextMenuStripPerc.ToolTip"));
			this.contextMenuStripPerc.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPerc_Opening);
			this.contextMenuStripPerc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripPerc_ItemClicked);
			// 
			// toolStripMenuItem3
			// 
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			// 
			// toolStripMenuItem4
			// 
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			// 
			// toolStripMenuItem5
			// 
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			// 
			// toolStripMenuItem6
			// 
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			// 
			// toolStripMenuItem8
			// 
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			// 
			// toolStripMenuItem7
			// 
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			// 
			// counterCOUNTERToolStripMenuItem
			// 
			resources.ApplyResources(this.counterCOUNTERToolStripMenuItem, "counterCOUNTERToolStripMenuItem");
			this.counterCOUNTERToolStripMenuItem.Name = "counterCOUNTERToolStripMenuItem";
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// currentPagePAGEToolStripMenuItem
			// 
			resources.ApplyResources(this.currentPagePAGEToolStripMenuItem, "currentPagePAGEToolStripMenuItem");
			this.currentPagePAGEToolStripMenuItem.Name = "currentPagePAGEToolStripMenuItem";
			// 
			// pageCountPAGESToolStripMenuItem
			// 
			resources.ApplyResources(this.pageCountPAGESToolStripMenuItem, "pageCountPAGESToolStripMenuItem");
			this.pageCountPAGESToolStripMenuItem.Name = "pageCountPAGESToolStripMenuItem";
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// numericUpDownAngle
			// 
			resources.ApplyResources(this.numericUpDownAngle, "numericUpDownAngle");
			this.numericUpDownAngle.Maximum = new decimal(new int[] {
			359,
			0,
			0,
			0});
			this.numericUpDownAngle.Name = "numericUpDownAngle";
			this.toolTip1.SetToolTip(this.numericUpDownAngle, resources.GetString("numericUpDownAngle.ToolTip"));
			this.numericUpDownAngle.ValueChanged += new System.EventHandler(this.numericUpDownAngle_ValueChanged);
			// 
			// checkBoxPB
			// 
			resources.ApplyResources(this.checkBoxPB, "checkBoxPB");
			this.checkBoxPB.Name = "checkBoxPB";
			this.toolTip1.SetToolTip(this.checkBoxPB, resources.GetString("checkBoxPB.ToolTip"));
			this.checkBoxPB.UseVisualStyleBackColor = true;
			this.checkBoxPB.CheckedChanged += new System.EventHandler(this.checkBoxPB_CheckedChanged);
			// 
			// numericUpDownPB
			// 
			resources.ApplyResources(this.numericUpDownPB, "numericUpDownPB");
			this.numericUpDownPB.Maximum = new decimal(new int[] {
			7,
			0,
			0,
			0});
			this.numericUpDownPB.Name = "numericUpDownPB";
			this.toolTip1.SetToolTip(this.numericUpDownPB, resources.GetString("numericUpDownPB.ToolTip"));
			this.numericUpDownPB.ValueChanged += new System.EventHandler(this.numericUpDownPB_ValueChanged);
			// 
			// checkBoxReset
			// 
			resources.ApplyResources(this.checkBoxReset, "checkBoxReset");
			this.checkBoxReset.Name = "checkBoxReset";
			this.toolTip1.SetToolTip(this.checkBoxReset, resources.GetString("checkBoxReset.ToolTip"));
			this.checkBoxReset.UseVisualStyleBackColor = true;
			this.checkBoxReset.CheckedChanged += new System.EventHandler(this.checkBoxReset_CheckedChanged);
			// 
			// colorComboBoxStampColor
			// 
			resources.ApplyResources(this.colorComboBoxStampColor, "colorComboBoxStampColor");
			this.colorComboBoxStampColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.colorComboBoxStampColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorComboBoxStampColor.FormattingEnabled = true;
			this.colorComboBoxStampColor.Name = "colorComboBoxStampColor";
			this.toolTip1.SetToolTip(this.colorComboBoxStampColor, resources.GetString("colorComboBoxStampColor.ToolTip"));
			this.colorComboBoxStampColor.SelectedIndexChanged += new System.EventHandler(this.colorComboBoxStampColor_SelectedIndexChanged);
			// 
			// panelText
			// 
			resources.ApplyResources(this.panelText, "panelText");
			this.panelText.Controls.Add(this.labelStamp4);
			this.panelText.Controls.Add(this.comboBoxStampFont);
			this.panelText.Controls.Add(this.labelStamp5);
			this.panelText.Controls.Add(this.numericUpDownStampSize);
			this.panelText.Controls.Add(this.checkBoxStampBold);
			this.panelText.Controls.Add(this.numericUpDownAngle);
			this.panelText.Controls.Add(this.checkBoxStampItalic);
			this.panelText.Controls.Add(this.label4);
			this.panelText.Controls.Add(this.labelStamp6);
			this.panelText.Controls.Add(this.checkBoxStampStrikeout);
			this.panelText.Controls.Add(this.checkBoxStampOutl);
			this.panelText.Controls.Add(this.checkBoxStampUnderline);
			this.panelText.Controls.Add(this.colorComboBoxStampColor);
			this.panelText.Controls.Add(this.label2);
			this.panelText.Controls.Add(this.comboBoxHorzAlign);
			this.panelText.Controls.Add(this.label3);
			this.panelText.Controls.Add(this.comboBoxVertAlign);
			this.panelText.Name = "panelText";
			this.toolTip1.SetToolTip(this.panelText, resources.GetString("panelText.ToolTip"));
			// 
			// StampProps
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelText);
			this.Controls.Add(this.checkBoxReset);
			this.Controls.Add(this.numericUpDownPB);
			this.Controls.Add(this.checkBoxPB);
			this.Controls.Add(this.textBoxPages);
			this.Controls.Add(this.labelPages);
			this.Controls.Add(this.comboBoxFilter);
			this.Controls.Add(this.labelFilter);
			this.Controls.Add(this.comboBoxBarcodes);
			this.Controls.Add(this.checkBoxBarcode);
			this.Controls.Add(this.buttonPerc);
			this.Controls.Add(this.textBoxText);
			this.Controls.Add(this.label1);
			this.Name = "StampProps";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStampSize)).EndInit();
			this.contextMenuStripPerc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPB)).EndInit();
			this.panelText.ResumeLayout(false);
			this.panelText.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
