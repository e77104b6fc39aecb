/*
 * Shows a read-only grid of per-page coverage results for a VintaEngine document at a given
 * percentage. The constructor does all the work: it centers the four header cells, puts the
 * percentage into the label text, and adds one row per page from GetCoverage.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GalraBex
{
	/// <summary>
	/// Coverage info form.
	/// </summary>
	public class Coverage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.DataGridView dataGridViewCover;
		private System.Windows.Forms.Label labelCoverage;
		private System.Windows.Forms.DataGridViewTextBoxColumn Page;
		private System.Windows.Forms.DataGridViewTextBoxColumn Cover;
		private System.Windows.Forms.DataGridViewCheckBoxColumn HasText;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Detected;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initializes a new instance of the Coverage class.
		/// </summary>
		/// <param name="pdf">The PDF.</param>
		/// <param name="perc">The perc.</param>
		public Coverage(VintaEngine pdf, float perc)
		{
			//
			// Required designer variables.
			//
			InitializeComponent();
			// The designer sets only body-cell alignment, so the headers are centered here.
			// Indexes 0 to 3 match the four columns added in InitializeComponent.
			dataGridViewCover.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCover.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCover.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCover.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			// The '#' placeholder in the resource label text is replaced with perc to two
			// decimals, so 12.5 becomes "12.50" in the current culture's format.
			labelCoverage.Text = labelCoverage.Text.Replace("#", perc.ToString("0.00"));

			// Pages are numbered from 1 through PageCount inclusive, and a page count of zero
			// leaves the grid empty.
			for (int i = 1; i <= pdf.PageCount; i++)
			{
				PageCoverage pg = pdf.GetCoverage(i, perc);
				// The values follow the column order Page, Cover, HasText, Detected, with coverage
				// shown to one decimal place.
				dataGridViewCover.Rows.Add(new object[] { i.ToString(), pg.coverage.ToString("0.0"), 
					pg.hasText, pg.detected });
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Coverage));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.buttonClose = new System.Windows.Forms.Button();
			this.dataGridViewCover = new System.Windows.Forms.DataGridView();
			this.labelCoverage = new System.Windows.Forms.Label();
			this.Page = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Cover = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HasText = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Detected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCover)).BeginInit();
			this.SuspendLayout();
			//
			// buttonClose
			//
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			//
			// dataGridViewCover
			//
			resources.ApplyResources(this.dataGridViewCover, "dataGridViewCover");
			this.dataGridViewCover.AllowUserToAddRows = false;
			this.dataGridViewCover.AllowUserToDeleteRows = false;
			this.dataGridViewCover.AllowUserToResizeColumns = false;
			this.dataGridViewCover.AllowUserToResizeRows = false;
			this.dataGridViewCover.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewCover.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewCover.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Page,
			this.Cover,
			this.HasText,
			this.Detected});
			this.dataGridViewCover.Name = "dataGridViewCover";
			this.dataGridViewCover.ReadOnly = true;
			this.dataGridViewCover.RowHeadersVisible = false;
			this.dataGridViewCover.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			//
			// labelCoverage
			//
			resources.ApplyResources(this.labelCoverage, "labelCoverage");
			this.labelCoverage.Name = "labelCoverage";
			//
			// Page
			//
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Page.DefaultCellStyle = dataGridViewCellStyle1;
			this.Page.FillWeight = 80F;
			resources.ApplyResources(this.Page, "Page");
			this.Page.Name = "Page";
			this.Page.ReadOnly = true;
			//
			// Cover
			//
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Cover.DefaultCellStyle = dataGridViewCellStyle2;
			this.Cover.FillWeight = 96F;
			resources.ApplyResources(this.Cover, "Cover");
			this.Cover.Name = "Cover";
			this.Cover.ReadOnly = true;
			//
			// HasText
			//
			this.HasText.FillWeight = 112F;
			resources.ApplyResources(this.HasText, "HasText");
			this.HasText.Name = "HasText";
			this.HasText.ReadOnly = true;
			this.HasText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			//
			// Detected
			//
			this.Detected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Detected.FillWeight = 80F;
			resources.ApplyResources(this.Detected, "Detected");
			this.Detected.Name = "Detected";
			this.Detected.ReadOnly = true;
			this.Detected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			//
			// Coverage
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelCoverage);
			this.Controls.Add(this.dataGridViewCover);
			this.Controls.Add(this.buttonClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Coverage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCover)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
