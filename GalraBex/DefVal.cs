/*
 * Provides a dialog for editing the default value of a named area, with a menu of items whose text
 * can be inserted at the caret. The constructor adds the area name in quotes to the title and
 * preloads the text box. The button opens the menu just below itself. A clicked item's text is cut
 * down to the part inside its last parentheses and spliced over the current selection. GetValue
 * returns the edited text.
 */
using System;
using System.Windows.Forms;

namespace GalraBex
{
	#region class DefVal
	/// <summary>
	/// Default value form.
	/// </summary>
	public class DefVal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxVal;
		private System.Windows.Forms.Button buttonPerc;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPerc;
		private System.Windows.Forms.ToolStripMenuItem dATEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tIMEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fILENAMEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iNPUTPATHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tEMPLATEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem iNPUTFOLDERToolStripMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initializes a new instance of the DefVal class.
		/// </summary>
		/// <param name="area">The area.</param>
		/// <param name="val">The val.</param>
		public DefVal(string area, string val)
		{
			//
			// Required designer variables.
			//
			InitializeComponent();
			// For example, area Total appends (\"Total\") to the title, which shows as ("Total").
			this.Text += string.Format(" (\"{0}\")", area);
			textBoxVal.Text = val;
		}

		#region Methods
		/// <summary>
		/// Click event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void buttonPerc_Click(object sender, System.EventArgs e)
		{
			// The point (0, Height) in button coordinates is converted to screen coordinates, so
			// the menu opens at the button's lower-left corner.
			contextMenuStripPerc.Show(buttonPerc.PointToScreen(new System.Drawing.Point(0, buttonPerc.Height)));
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns></returns>
		internal string GetValue()
		{
			return textBoxVal.Text;
		}

		/// <summary>
		/// Trims the perc.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		private string TrimPerc(string text)
		{
			// Uses the last '(' and the last ')', so "A (B) (C)" gives "C".
			int start = text.LastIndexOf('(');
			int end = text.LastIndexOf(')');
			// Start must be above zero, so "(X)" with '(' at index 0 comes back unchanged, as does
			// text without a '(' before a ')'. "Name (X)" gives "X".
			if (0 < start && start < end)
			{
				text = text.Substring(start + 1, end - start - 1);
			}
			return text;
		}


		/// <summary>
		/// ItemClicked event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.ToolStripItemClickedEventArgs"/> instance containing the event data.</param>
		private void contextMenuStripPerc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			string val = e.ClickedItem.Text;
			val = TrimPerc(val);

			// Any selected text is replaced, and with no selection len is 0, so the value is
			// inserted at the caret.
			int start = textBoxVal.SelectionStart;
			int len = textBoxVal.SelectionLength;
			// A negative start falls back to appending at the end with nothing replaced.
			if (start < 0)
			{
				start = textBoxVal.Text.Length;
				len = 0;
			}
			textBoxVal.Text = textBoxVal.Text.Substring(0, start) + val + textBoxVal.Text.Substring(start + len);
			// The caret is placed just after the inserted text. For example, start 3 with a
			// 6-character value puts it at 9.
			textBoxVal.SelectionStart = start + val.Length;
			textBoxVal.SelectionLength = 0;
			// Focus returns to the text box so the user can keep typing.
			textBoxVal.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefVal));
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxVal = new System.Windows.Forms.TextBox();
			this.buttonPerc = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.contextMenuStripPerc = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.dATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tIMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iNPUTFOLDERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iNPUTPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tEMPLATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripPerc.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// textBoxVal
			//
			resources.ApplyResources(this.textBoxVal, "textBoxVal");
			this.textBoxVal.Name = "textBoxVal";
			//
			// buttonPerc
			//
			resources.ApplyResources(this.buttonPerc, "buttonPerc");
			this.buttonPerc.Name = "buttonPerc";
			this.buttonPerc.UseVisualStyleBackColor = true;
			this.buttonPerc.Click += new System.EventHandler(this.buttonPerc_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			//
			// buttonOk
			//
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			//
			// contextMenuStripPerc
			//
			this.contextMenuStripPerc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dATEToolStripMenuItem,
			this.tIMEToolStripMenuItem,
			this.fILENAMEToolStripMenuItem,
			this.iNPUTFOLDERToolStripMenuItem,
			this.iNPUTPATHToolStripMenuItem,
			this.tEMPLATEToolStripMenuItem,
			this.toolStripMenuItem2});
			this.contextMenuStripPerc.Name = "contextMenuStripPerc";
			resources.ApplyResources(this.contextMenuStripPerc, "contextMenuStripPerc");
			this.contextMenuStripPerc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripPerc_ItemClicked);
			//
			// dATEToolStripMenuItem
			//
			this.dATEToolStripMenuItem.Name = "dATEToolStripMenuItem";
			resources.ApplyResources(this.dATEToolStripMenuItem, "dATEToolStripMenuItem");
			//
			// tIMEToolStripMenuItem
			//
			this.tIMEToolStripMenuItem.Name = "tIMEToolStripMenuItem";
			resources.ApplyResources(this.tIMEToolStripMenuItem, "tIMEToolStripMenuItem");
			//
			// fILENAMEToolStripMenuItem
			//
			this.fILENAMEToolStripMenuItem.Name = "fILENAMEToolStripMenuItem";
			resources.ApplyResources(this.fILENAMEToolStripMenuItem, "fILENAMEToolStripMenuItem");
			//
			// iNPUTFOLDERToolStripMenuItem
			//
			this.iNPUTFOLDERToolStripMenuItem.Name = "iNPUTFOLDERToolStripMenuItem";
			resources.ApplyResources(this.iNPUTFOLDERToolStripMenuItem, "iNPUTFOLDERToolStripMenuItem");
			//
			// iNPUTPATHToolStripMenuItem
			//
			this.iNPUTPATHToolStripMenuItem.Name = "iNPUTPATHToolStripMenuItem";
			resources.ApplyResources(this.iNPUTPATHToolStripMenuItem, "iNPUTPATHToolStripMenuItem");
			//
			// tEMPLATEToolStripMenuItem
			//
			this.tEMPLATEToolStripMenuItem.Name = "tEMPLATEToolStripMenuItem";
			resources.ApplyResources(this.tEMPLATEToolStripMenuItem, "tEMPLATEToolStripMenuItem");
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			//
			// DefVal
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonPerc);
			this.Controls.Add(this.textBoxVal);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefVal";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.contextMenuStripPerc.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
	#endregion
}
