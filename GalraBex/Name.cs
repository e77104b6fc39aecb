using System;
using System.IO;
using System.Windows.Forms;

namespace GalraBex
{
	/// <summary>
	/// Name entry form: accepts only a name that is not empty, is not taken and can be a file
	/// name.
	/// </summary>
	public class Name : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private string[] existing;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes a new instance of the Name class.
		/// </summary>
		/// <param name="existing">The names already taken.</param>
		/// <param name="name">The proposed name.</param>
		/// <param name="caption">The form title.</param>
		/// <param name="label">The prompt.</param>
		public Name(string[] existing, string name, string caption, string label)
		{
			InitializeComponent();
			this.existing = existing;
			this.Text = caption;
			labelName.Text = label;
			textBoxName.Text = name;
			EnableOk();
		}

		/// <summary>
		/// Gets the entered name.
		/// </summary>
		public string NewName
		{
			get { return textBoxName.Text.Trim(); }
		}

		private void EnableOk()
		{
			string n = NewName;
			bool ok = n.Length > 0 && n.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
			foreach (string e in existing)
			{
				// Names are compared case-insensitively, as the profile list does.
				if (e.ToLower() == n.ToLower())
				{
					ok = false;
					break;
				}
			}
			buttonOk.Enabled = ok;
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			EnableOk();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Name));
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelName
			//
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			//
			// textBoxName
			//
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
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
			// Name
			//
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Name";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
