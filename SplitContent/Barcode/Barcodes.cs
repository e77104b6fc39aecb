/*
 * Shows every barcode type the engine offers, except None, as a list of check boxes, and shows the
 * split key in a text box. Values and Value read and write these controls directly, so they can be
 * filled before the dialog is shown and read once it closes. OK and Cancel close the dialog
 * through their DialogResult.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GalraBex;
using Vintasoft.Barcode;

namespace SplitContent.Barcode
{
	/// <summary>
	/// Barcode types read by the content split, and the split key.
	/// </summary>
	public class Barcodes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox checkedListBoxBcs;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxKey;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Barcodes()
		{
			InitializeComponent();
			foreach (BarcodeType type in VintaEngine.GetBarcodes(true, true))
			{
				// None is zero as a flag value and stands for no type, so it gets no check box.
				if (type != BarcodeType.None)
				{
					checkedListBoxBcs.Items.Add(type, false);
				}
			}
		}

		/// <summary>
		/// Gets or sets the ticked barcode types.
		/// </summary>
		public List<BarcodeType> Values
		{
			get
			{
				List<BarcodeType> res = new List<BarcodeType>();
				foreach (object o in checkedListBoxBcs.CheckedItems)
				{
					// Items were added as BarcodeType values, so this cast always holds.
					res.Add((BarcodeType)o);
				}
				return res;
			}
			set
			{
				for (int i = 0; i < checkedListBoxBcs.Items.Count; i++)
				{
					// A null list unticks every box. Listed types that have no box are dropped
					// without notice.
					checkedListBoxBcs.SetItemChecked(i, value != null && value.Contains((BarcodeType)checkedListBoxBcs.Items[i]));
				}
			}
		}

		/// <summary>
		/// Gets or sets the split key.
		/// </summary>
		public string Value
		{
			get { return textBoxKey.Text; }
			set { textBoxKey.Text = value; }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Barcodes));
			this.label1 = new System.Windows.Forms.Label();
			this.checkedListBoxBcs = new System.Windows.Forms.CheckedListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxKey = new System.Windows.Forms.TextBox();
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
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// textBoxKey
			//
			resources.ApplyResources(this.textBoxKey, "textBoxKey");
			this.textBoxKey.Name = "textBoxKey";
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
			// Barcodes
			//
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkedListBoxBcs);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Barcodes";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
