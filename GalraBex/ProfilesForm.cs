/*
 * Shows package profile names in a checked list and hands back the ticked ones. SetProfiles
 * replaces the list and ticks every entry. The two buttons tick or untick every entry, and
 * clicking a name toggles it because CheckOnClick is on. After the dialog closes with OK, the
 * caller reads GetProfiles; Cancel and Escape give DialogResult.Cancel instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalraBex
{
	/// <summary>
	/// Lets the user tick the profiles of a .psbx package to import.
	/// </summary>
	public class ProfilesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox checkedListBoxProfiles;
		private System.Windows.Forms.Button buttonAll;
		private System.Windows.Forms.Button buttonUncheck;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ProfilesForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the list with these profiles, all ticked.
		/// </summary>
		public void SetProfiles(string[] profiles)
		{
			// Clearing first means a second call does not add to the earlier names; a name that
			// appears twice in the array becomes two separate entries.
			checkedListBoxProfiles.Items.Clear();
			foreach (string p in profiles)
			{
				checkedListBoxProfiles.Items.Add(p, true);
			}
		}

		/// <summary>
		/// The ticked profiles in list order.
		/// </summary>
		public string[] GetProfiles()
		{
			List<string> list = new List<string>();
			// CheckedItems keeps list order, so when nothing is ticked the result is an empty
			// array rather than null.
			foreach (object p in checkedListBoxProfiles.CheckedItems)
			{
				list.Add(p.ToString());
			}
			return list.ToArray();
		}

		private void buttonAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < checkedListBoxProfiles.Items.Count; ++i)
			{
				checkedListBoxProfiles.SetItemChecked(i, true);
			}
		}

		private void buttonUncheck_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < checkedListBoxProfiles.Items.Count; ++i)
			{
				checkedListBoxProfiles.SetItemChecked(i, false);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesForm));
			this.checkedListBoxProfiles = new System.Windows.Forms.CheckedListBox();
			this.buttonAll = new System.Windows.Forms.Button();
			this.buttonUncheck = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// checkedListBoxProfiles
			//
			resources.ApplyResources(this.checkedListBoxProfiles, "checkedListBoxProfiles");
			this.checkedListBoxProfiles.CheckOnClick = true;
			this.checkedListBoxProfiles.FormattingEnabled = true;
			this.checkedListBoxProfiles.Name = "checkedListBoxProfiles";
			//
			// buttonAll
			//
			resources.ApplyResources(this.buttonAll, "buttonAll");
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.UseVisualStyleBackColor = true;
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			//
			// buttonUncheck
			//
			resources.ApplyResources(this.buttonUncheck, "buttonUncheck");
			this.buttonUncheck.Name = "buttonUncheck";
			this.buttonUncheck.UseVisualStyleBackColor = true;
			this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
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
			// ProfilesForm
			//
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonUncheck);
			this.Controls.Add(this.buttonAll);
			this.Controls.Add(this.checkedListBoxProfiles);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProfilesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
