/*
 * Runs a modal dialog that copies the checked layouts of the parent's current template into other
 * checked templates on disk. On load it lists the current template's layouts and each name from
 * SbcTemplate.GetTemplates except the current one. The Copy button is enabled only while at least
 * one item is checked in each list. On Copy, each checked destination template is loaded, given
 * the source's missing fields and the checked layouts it lacks by name, and saved only if
 * something was added. If the remove box is checked, the checked layouts are then collected in
 * ForDel and the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace GalraBex
{
	/// <summary>
	/// Copy layouts form.
	/// </summary>
	public class CopyLayouts : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox checkedListBoxLayouts;
		private System.Windows.Forms.CheckedListBox checkedListBoxTemplates;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.CheckBox checkBoxRemove;
		/// <summary>
		/// Gets the list of layouts to be deleted.
		/// </summary>
		public HashSet<SbcLayout> ForDel
		{
			get
			{
				return forDel;
			}
		}
		/// <summary>
		/// Filled only by buttonCopy_Click when checkBoxRemove is checked. This form only collects
		/// the layouts here and removes nothing itself.
		/// </summary>
		private HashSet<SbcLayout> forDel = new HashSet<SbcLayout>();
		/// <summary>
		/// Supplies CurrentTemplate both for the load-time lists and as the copy source, so it must
		/// be non-null before Load fires.
		/// </summary>
		private TemplatesForm parent = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Initial
		/// <summary>
		/// Initializes a new instance of the CopyLayouts class.
		/// </summary>
		/// <param name="parent">The parent.</param>
		public CopyLayouts(TemplatesForm parent)
		{
			this.parent = parent;

			//
			// Required designer variables.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Load event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void CopyLayouts_Load(object sender, System.EventArgs e)
		{
			foreach (SbcLayout l in parent.CurrentTemplate.Layouts)
			{
				checkedListBoxLayouts.Items.Add(l);
			}
			foreach (string t in SbcTemplate.GetTemplates())
			{
				string name = Path.GetFileNameWithoutExtension(t);
				// The comparison ignores case so the current template is never offered as a
				// destination. For example, file "Invoice.sbcx" is skipped when the current name
				// is "invoice".
				if (name.ToLower() == parent.CurrentTemplate.Name.ToLower())
					continue;
				checkedListBoxTemplates.Items.Add(name);
			}
		}
		#endregion
		#region Copy
		/// <summary>
		/// Enables or disables Copy buttons.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="check">if set to <c>true</c> [check].</param>
		/// <param name="temps">if set to <c>true</c> [temps].</param>
		private void EnableCopy(int index, bool check, bool temps)
		{
			// ItemCheck fires before the item's state changes, so GetItemChecked still returns the
			// old value for the toggled item. The index/check pair supplies its new value, temps
			// tells which list that index belongs to, and every other item is read as it stands.
			// Example: only layout 0 is checked and the user unchecks it, giving index 0 and check
			// false. Item 0 is skipped without being read, en_lays stays false, and Copy is
			// disabled.
			bool en_lays = false;
			bool en_tpls = false;
			for (int i = 0; i < checkedListBoxLayouts.Items.Count; i++)
			{
				if (!temps && i == index)
				{
					if (check)
					{
						en_lays = true;
						break;
					}
				}
				else
				{
					if (checkedListBoxLayouts.GetItemChecked(i))
					{
						en_lays = true;
						break;
					}
				}
			}
			for (int i = 0; i < checkedListBoxTemplates.Items.Count; i++)
			{
				if (temps && i == index)
				{
					if (check)
					{
						en_tpls = true;
						break;
					}
				}
				else
				{
					if (checkedListBoxTemplates.GetItemChecked(i))
					{
						en_tpls = true;
						break;
					}
				}
			}
			buttonCopy.Enabled = en_lays && en_tpls;
		}

		/// <summary>
		/// ItemCheck event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.ItemCheckEventArgs"/> instance containing the event data.</param>
		private void checkedListBoxLayouts_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			EnableCopy(e.Index, e.NewValue == CheckState.Checked, false);
		}

		/// <summary>
		/// ItemCheck event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.ItemCheckEventArgs"/> instance containing the event data.</param>
		private void checkedListBoxTemplates_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			EnableCopy(e.Index, e.NewValue == CheckState.Checked, true);
		}

		/// <summary>
		/// Click event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			SbcTemplate srcTemplate = parent.CurrentTemplate;
			string tempPath = SbcTemplate.GetFolder();
			for (int i = 0; i < checkedListBoxTemplates.Items.Count; i++)
			{
				if (checkedListBoxTemplates.GetItemChecked(i))
				{
					string name = checkedListBoxTemplates.Items[i].ToString();
					SbcTemplate dstTemplate = new SbcTemplate();
					// Each destination is loaded fresh from the template folder as name + ".sbcx",
					// so it is a separate object from the source template.
					dstTemplate.Load(name, Path.Combine(tempPath, name + ".sbcx"));
					List<string> names = new List<string>();
					// The names are lowercased so the field check below ignores case.
					foreach (SbcField f in dstTemplate.Fields)
					{
						names.Add(f.Name.ToLower());
					}
					bool changed = false;
					foreach (SbcField f in srcTemplate.Fields)
					{
						// A field is added only when no destination field has the same name
						// ignoring case. Existing same-named fields are left untouched.
						if (!names.Contains(f.Name.ToLower()))
						{
							dstTemplate.AddField(f);
							changed = true;
						}
					}
					for (int j = 0; j < checkedListBoxLayouts.Items.Count; j++)
					{
						if (checkedListBoxLayouts.GetItemChecked(j))
						{
							SbcLayout l = (SbcLayout)checkedListBoxLayouts.Items[j];
							bool in_tpl = false;
							// A checked layout is skipped when the destination already has one
							// with the same name ignoring case, so existing layouts are never
							// overwritten.
							foreach (SbcLayout lt in dstTemplate.Layouts)
							{
								if (lt.Name.ToLower() == l.Name.ToLower())
								{
									in_tpl = true;
									break;
								}
							}
							if (!in_tpl)
							{
								// The destination gets its own SbcLayout instance with the same
								// name, filled through CopyTo, rather than the source's layout
								// object.
								SbcLayout nl = new SbcLayout(l.Name);
								l.CopyTo(nl);
								dstTemplate.Layouts.Add(nl);
								changed = true;
							}
						}
					}
					// Templates that already had every field and layout are not rewritten.
					if (changed)
					{
						dstTemplate.Save(this, false);
					}
				}
			}
			// Every checked layout goes into ForDel, including ones that were skipped in some
			// destination because a same-named layout already existed there.
			if (checkBoxRemove.Checked)
			{
				for (int j = 0; j < checkedListBoxLayouts.Items.Count; j++)
				{
					if (checkedListBoxLayouts.GetItemChecked(j))
					{
						forDel.Add((SbcLayout)checkedListBoxLayouts.Items[j]);
					}
				}
			}
			this.Cursor = Cursors.Default;
			// When the form is shown with ShowDialog, setting DialogResult closes it.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyLayouts));
			this.label1 = new System.Windows.Forms.Label();
			this.checkedListBoxLayouts = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxTemplates = new System.Windows.Forms.CheckedListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.checkBoxRemove = new System.Windows.Forms.CheckBox();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// checkedListBoxLayouts
			//
			this.checkedListBoxLayouts.CheckOnClick = true;
			this.checkedListBoxLayouts.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBoxLayouts, "checkedListBoxLayouts");
			this.checkedListBoxLayouts.Name = "checkedListBoxLayouts";
			this.checkedListBoxLayouts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxLayouts_ItemCheck);
			//
			// checkedListBoxTemplates
			//
			this.checkedListBoxTemplates.CheckOnClick = true;
			this.checkedListBoxTemplates.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBoxTemplates, "checkedListBoxTemplates");
			this.checkedListBoxTemplates.Name = "checkedListBoxTemplates";
			this.checkedListBoxTemplates.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTemplates_ItemCheck);
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// buttonCopy
			//
			resources.ApplyResources(this.buttonCopy, "buttonCopy");
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			//
			// buttonClose
			//
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			//
			// statusStrip1
			//
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProgressBar1});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			//
			// toolStripProgressBar1
			//
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
			//
			// checkBoxRemove
			//
			resources.ApplyResources(this.checkBoxRemove, "checkBoxRemove");
			this.checkBoxRemove.Name = "checkBoxRemove";
			this.checkBoxRemove.UseVisualStyleBackColor = true;
			//
			// CopyLayouts
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxRemove);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonCopy);
			this.Controls.Add(this.checkedListBoxTemplates);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkedListBoxLayouts);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopyLayouts";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.CopyLayouts_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
