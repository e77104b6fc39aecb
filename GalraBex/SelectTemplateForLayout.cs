/*
 * Modal dialog listing the given template names with the first one preselected. The chosen name is
 * read through SelectedTemplate after OK or a double click closes the dialog with DialogResult.OK.
 */
using System.Windows.Forms;

namespace GalraBex
{
	/// <summary>
	/// Picks the template a layout is copied to.
	/// </summary>
	public class SelectTemplateForLayout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBoxTemplates;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SelectTemplateForLayout(string[] templates)
		{
			InitializeComponent();
			// Names appear in array order; an empty array leaves nothing selected.
			listBoxTemplates.Items.AddRange(templates);
			if (listBoxTemplates.Items.Count > 0)
			{
				listBoxTemplates.SelectedIndex = 0;
			}
			// OK is never re-enabled later, so with an empty list only Cancel works.
			buttonOk.Enabled = listBoxTemplates.SelectedIndex >= 0;
		}

		/// <summary>
		/// The chosen template name, or "" when none is chosen.
		/// </summary>
		public string SelectedTemplate
		{
			// "" means nothing was chosen.
			get { return listBoxTemplates.SelectedIndex < 0 ? "" : listBoxTemplates.SelectedItem.ToString(); }
		}

		private void listBoxTemplates_DoubleClick(object sender, System.EventArgs e)
		{
			if (listBoxTemplates.SelectedIndex >= 0)
			{
				// Setting DialogResult closes a modal form just as OK does; a double click with
				// nothing selected does nothing.
				DialogResult = DialogResult.OK;
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTemplateForLayout));
			this.label1 = new System.Windows.Forms.Label();
			this.listBoxTemplates = new System.Windows.Forms.ListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// listBoxTemplates
			//
			resources.ApplyResources(this.listBoxTemplates, "listBoxTemplates");
			this.listBoxTemplates.FormattingEnabled = true;
			this.listBoxTemplates.Name = "listBoxTemplates";
			this.listBoxTemplates.DoubleClick += new System.EventHandler(this.listBoxTemplates_DoubleClick);
			//
			// buttonOk
			//
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			//
			// buttonCancel
			//
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			//
			// SelectTemplateForLayout
			//
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.listBoxTemplates);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTemplateForLayout";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
