/*
 * Shows a dialog listing barcode types with check boxes, and Barcodes is its only data path. The
 * setter refills the list from a dictionary. The getter builds a dictionary from the current check
 * states after the dialog closes.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Vintasoft.Barcode;

namespace GalraBex
{
	/// <summary>
	/// Detected barcodes form.
	/// </summary>
	public class Detected : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox checkedListBoxBcs;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Gets or sets the barcodes.
		/// </summary>
		/// <value>The barcodes.</value>
		public Dictionary<BarcodeType, bool> Barcodes
		{
			get
			{
				// A new dictionary is built on each get, so changing it does not affect the list.
				// Unchecked types are included with false.
				Dictionary<BarcodeType, bool> res = new Dictionary<BarcodeType, bool>();
				for (int i = 0; i < checkedListBoxBcs.Items.Count; i++)
				{
					res[(BarcodeType)checkedListBoxBcs.Items[i]] = checkedListBoxBcs.GetItemChecked(i);
				}
				return res;
			}
			set
			{
				// The list is cleared first so that setting replaces the items. Each type is then
				// added checked or unchecked according to its value, in the dictionary's
				// enumeration order.
				checkedListBoxBcs.Items.Clear();
				foreach (BarcodeType key in value.Keys)
				{
					checkedListBoxBcs.Items.Add(key, value[key]);
				}
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initializes a new instance of the Detected class.
		/// </summary>
		public Detected()
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Detected));
			this.label1 = new System.Windows.Forms.Label();
			this.checkedListBoxBcs = new System.Windows.Forms.CheckedListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// checkedListBoxBcs
			//
			resources.ApplyResources(this.checkedListBoxBcs, "checkedListBoxBcs");
			this.checkedListBoxBcs.CheckOnClick = true;
			this.checkedListBoxBcs.FormattingEnabled = true;
			this.checkedListBoxBcs.Name = "checkedListBoxBcs";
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
			// Detected
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.checkedListBoxBcs);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Detected";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
