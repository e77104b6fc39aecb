/*
 * Displays five values about one area, each passed as a string through a property straight into a
 * read-only text box beside its label. The caller sets the properties and then shows the form as a
 * dialog. The single OK button is both the accept and the cancel button, so Enter and Escape each
 * close the form with DialogResult.OK.
 */
using System.Windows.Forms;

namespace GalraBex
{
	/// <summary>
	/// Shows the focused area: its page, rectangle in millimetres, extracted text, template and
	/// output folder.
	/// </summary>
	public class AreaSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPage;
		/// <summary>
		/// Every value box is ReadOnly, so the user can select and copy its text but not change it,
		/// and each getter returns the text last set.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPage;
		private System.Windows.Forms.Label labelRect;
		private System.Windows.Forms.TextBox textBoxRect;
		private System.Windows.Forms.Label labelExtracted;
		private System.Windows.Forms.TextBox textBoxExtracted;
		private System.Windows.Forms.Label labelCat;
		private System.Windows.Forms.TextBox textBoxCat;
		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.TextBox textBoxFolder;
		private System.Windows.Forms.Button buttonOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AreaSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the shown page.
		/// </summary>
		public string Page
		{
			get { return textBoxPage.Text; }
			set { textBoxPage.Text = value; }
		}

		/// <summary>
		/// Gets or sets the shown rect.
		/// </summary>
		public string Rect
		{
			// The text is shown exactly as the caller formats it; nothing here parses the
			// rectangle or converts its units.
			get { return textBoxRect.Text; }
			set { textBoxRect.Text = value; }
		}

		/// <summary>
		/// Gets or sets the shown extracted.
		/// </summary>
		public string Extracted
		{
			get { return textBoxExtracted.Text; }
			set { textBoxExtracted.Text = value; }
		}

		/// <summary>
		/// Gets or sets the shown cat.
		/// </summary>
		public string Cat
		{
			get { return textBoxCat.Text; }
			set { textBoxCat.Text = value; }
		}

		/// <summary>
		/// Gets or sets the shown folder.
		/// </summary>
		public string Folder
		{
			get { return textBoxFolder.Text; }
			set { textBoxFolder.Text = value; }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSettings));
			this.labelPage = new System.Windows.Forms.Label();
			this.textBoxPage = new System.Windows.Forms.TextBox();
			this.labelRect = new System.Windows.Forms.Label();
			this.textBoxRect = new System.Windows.Forms.TextBox();
			this.labelExtracted = new System.Windows.Forms.Label();
			this.textBoxExtracted = new System.Windows.Forms.TextBox();
			this.labelCat = new System.Windows.Forms.Label();
			this.textBoxCat = new System.Windows.Forms.TextBox();
			this.labelFolder = new System.Windows.Forms.Label();
			this.textBoxFolder = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelPage
			//
			resources.ApplyResources(this.labelPage, "labelPage");
			this.labelPage.Name = "labelPage";
			//
			// textBoxPage
			//
			resources.ApplyResources(this.textBoxPage, "textBoxPage");
			this.textBoxPage.Name = "textBoxPage";
			this.textBoxPage.ReadOnly = true;
			//
			// labelRect
			//
			resources.ApplyResources(this.labelRect, "labelRect");
			this.labelRect.Name = "labelRect";
			//
			// textBoxRect
			//
			resources.ApplyResources(this.textBoxRect, "textBoxRect");
			this.textBoxRect.Name = "textBoxRect";
			this.textBoxRect.ReadOnly = true;
			//
			// labelExtracted
			//
			resources.ApplyResources(this.labelExtracted, "labelExtracted");
			this.labelExtracted.Name = "labelExtracted";
			//
			// textBoxExtracted
			//
			resources.ApplyResources(this.textBoxExtracted, "textBoxExtracted");
			this.textBoxExtracted.Name = "textBoxExtracted";
			this.textBoxExtracted.ReadOnly = true;
			//
			// labelCat
			//
			resources.ApplyResources(this.labelCat, "labelCat");
			this.labelCat.Name = "labelCat";
			//
			// textBoxCat
			//
			resources.ApplyResources(this.textBoxCat, "textBoxCat");
			this.textBoxCat.Name = "textBoxCat";
			this.textBoxCat.ReadOnly = true;
			//
			// labelFolder
			//
			resources.ApplyResources(this.labelFolder, "labelFolder");
			this.labelFolder.Name = "labelFolder";
			//
			// textBoxFolder
			//
			resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
			this.textBoxFolder.Name = "textBoxFolder";
			this.textBoxFolder.ReadOnly = true;
			//
			// buttonOk
			//
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			//
			// AreaSettings
			//
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxFolder);
			this.Controls.Add(this.labelFolder);
			this.Controls.Add(this.textBoxCat);
			this.Controls.Add(this.labelCat);
			this.Controls.Add(this.textBoxExtracted);
			this.Controls.Add(this.labelExtracted);
			this.Controls.Add(this.textBoxRect);
			this.Controls.Add(this.labelRect);
			this.Controls.Add(this.textBoxPage);
			this.Controls.Add(this.labelPage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AreaSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
