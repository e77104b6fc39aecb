namespace GalraBex
{
    partial class SplitPages
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitPages));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownBottom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBlock = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownHeader = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownFooter = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNoise = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBoxA4 = new System.Windows.Forms.CheckBox();
            this.buttonBarcodes = new System.Windows.Forms.Button();
            this.numericUpDownResolution = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonNamePerc = new System.Windows.Forms.Button();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.buttonFolderPerc = new System.Windows.Forms.Button();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.barcodeValueBARCODEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlock)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResolution)).BeginInit();
            this.contextMenuStripFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.numericUpDownTop);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.numericUpDownBottom);
            this.groupBox2.Controls.Add(this.numericUpDownBlock);
            this.groupBox2.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numericUpDownTop
            // 
            resources.ApplyResources(this.numericUpDownTop, "numericUpDownTop");
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTop.ValueChanged += new System.EventHandler(this.numericUpDownTop_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericUpDownBottom
            // 
            resources.ApplyResources(this.numericUpDownBottom, "numericUpDownBottom");
            this.numericUpDownBottom.Name = "numericUpDownBottom";
            this.numericUpDownBottom.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownBottom.ValueChanged += new System.EventHandler(this.numericUpDownBottom_ValueChanged);
            // 
            // numericUpDownBlock
            // 
            resources.ApplyResources(this.numericUpDownBlock, "numericUpDownBlock");
            this.numericUpDownBlock.Name = "numericUpDownBlock";
            this.numericUpDownBlock.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownBlock.ValueChanged += new System.EventHandler(this.numericUpDownBlock_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.numericUpDownHeader);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericUpDownFooter);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericUpDownHeader
            // 
            resources.ApplyResources(this.numericUpDownHeader, "numericUpDownHeader");
            this.numericUpDownHeader.Name = "numericUpDownHeader";
            this.numericUpDownHeader.ValueChanged += new System.EventHandler(this.numericUpDownHeader_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericUpDownFooter
            // 
            resources.ApplyResources(this.numericUpDownFooter, "numericUpDownFooter");
            this.numericUpDownFooter.Name = "numericUpDownFooter";
            this.numericUpDownFooter.ValueChanged += new System.EventHandler(this.numericUpDownFooter_ValueChanged);
            // 
            // numericUpDownNoise
            // 
            this.numericUpDownNoise.DecimalPlaces = 1;
            this.numericUpDownNoise.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownNoise, "numericUpDownNoise");
            this.numericUpDownNoise.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownNoise.Name = "numericUpDownNoise";
            this.numericUpDownNoise.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownNoise.ValueChanged += new System.EventHandler(this.numericUpDownNoise_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // checkBoxA4
            // 
            resources.ApplyResources(this.checkBoxA4, "checkBoxA4");
            this.checkBoxA4.Name = "checkBoxA4";
            this.checkBoxA4.UseVisualStyleBackColor = true;
            this.checkBoxA4.CheckedChanged += new System.EventHandler(this.checkBoxA4_CheckedChanged);
            // 
            // buttonBarcodes
            // 
            resources.ApplyResources(this.buttonBarcodes, "buttonBarcodes");
            this.buttonBarcodes.Name = "buttonBarcodes";
            this.buttonBarcodes.UseVisualStyleBackColor = true;
            this.buttonBarcodes.Click += new System.EventHandler(this.buttonBarcodes_Click);
            // 
            // numericUpDownResolution
            // 
            this.numericUpDownResolution.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownResolution, "numericUpDownResolution");
            this.numericUpDownResolution.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDownResolution.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownResolution.Name = "numericUpDownResolution";
            this.numericUpDownResolution.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownResolution.ValueChanged += new System.EventHandler(this.numericUpDownResolution_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // buttonNamePerc
            // 
            resources.ApplyResources(this.buttonNamePerc, "buttonNamePerc");
            this.buttonNamePerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNamePerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonNamePerc.Name = "buttonNamePerc";
            this.buttonNamePerc.UseVisualStyleBackColor = false;
            this.buttonNamePerc.Click += new System.EventHandler(this.buttonNamePerc_Click);
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonFolder
            // 
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolder.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonFolderPerc
            // 
            resources.ApplyResources(this.buttonFolderPerc, "buttonFolderPerc");
            this.buttonFolderPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolderPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolderPerc.Name = "buttonFolderPerc";
            this.buttonFolderPerc.UseVisualStyleBackColor = false;
            this.buttonFolderPerc.Click += new System.EventHandler(this.buttonFolderPerc_Click);
            // 
            // textBoxFolder
            // 
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.TextChanged += new System.EventHandler(this.textBoxFolder_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // contextMenuStripFile
            // 
            this.contextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dATEToolStripMenuItem1,
            this.tIMEToolStripMenuItem1,
            this.wSNAMEToolStripMenuItem1,
            this.uSERNAMEToolStripMenuItem1,
            this.fILENAMEToolStripMenuItem,
            this.toolStripMenuItem2,
            this.barcodeValueBARCODEToolStripMenuItem});
            this.contextMenuStripFile.Name = "contextMenuStripDest";
            this.contextMenuStripFile.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStripFile, "contextMenuStripFile");
            this.contextMenuStripFile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripFile_ItemClicked);
            // 
            // dATEToolStripMenuItem1
            // 
            this.dATEToolStripMenuItem1.Name = "dATEToolStripMenuItem1";
            resources.ApplyResources(this.dATEToolStripMenuItem1, "dATEToolStripMenuItem1");
            // 
            // tIMEToolStripMenuItem1
            // 
            this.tIMEToolStripMenuItem1.Name = "tIMEToolStripMenuItem1";
            resources.ApplyResources(this.tIMEToolStripMenuItem1, "tIMEToolStripMenuItem1");
            // 
            // wSNAMEToolStripMenuItem1
            // 
            this.wSNAMEToolStripMenuItem1.Name = "wSNAMEToolStripMenuItem1";
            resources.ApplyResources(this.wSNAMEToolStripMenuItem1, "wSNAMEToolStripMenuItem1");
            // 
            // uSERNAMEToolStripMenuItem1
            // 
            this.uSERNAMEToolStripMenuItem1.Name = "uSERNAMEToolStripMenuItem1";
            resources.ApplyResources(this.uSERNAMEToolStripMenuItem1, "uSERNAMEToolStripMenuItem1");
            // 
            // fILENAMEToolStripMenuItem
            // 
            this.fILENAMEToolStripMenuItem.Name = "fILENAMEToolStripMenuItem";
            resources.ApplyResources(this.fILENAMEToolStripMenuItem, "fILENAMEToolStripMenuItem");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // barcodeValueBARCODEToolStripMenuItem
            // 
            this.barcodeValueBARCODEToolStripMenuItem.Name = "barcodeValueBARCODEToolStripMenuItem";
            resources.ApplyResources(this.barcodeValueBARCODEToolStripMenuItem, "barcodeValueBARCODEToolStripMenuItem");
            // 
            // SplitPages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownNoise);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.buttonFolderPerc);
            this.Controls.Add(this.checkBoxA4);
            this.Controls.Add(this.buttonFolder);
            this.Controls.Add(this.buttonBarcodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownResolution);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonNamePerc);
            this.Name = "SplitPages";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlock)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResolution)).EndInit();
            this.contextMenuStripFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownTop;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownBottom;
        private System.Windows.Forms.NumericUpDown numericUpDownBlock;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownHeader;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownFooter;
        private System.Windows.Forms.NumericUpDown numericUpDownNoise;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBoxA4;
        private System.Windows.Forms.Button buttonBarcodes;
        private System.Windows.Forms.NumericUpDown numericUpDownResolution;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonNamePerc;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.Button buttonFolderPerc;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFile;
        private System.Windows.Forms.ToolStripMenuItem dATEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tIMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wSNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uSERNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fILENAMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem barcodeValueBARCODEToolStripMenuItem;
    }
}
