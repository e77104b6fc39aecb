using Log;


namespace GalraBex
{
    partial class FieldProps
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldProps));
            this.labelTexts = new System.Windows.Forms.Label();
            this.buttonMoveTextDown = new System.Windows.Forms.Button();
            this.buttonMoveTextUp = new System.Windows.Forms.Button();
            this.buttonDeleteText = new System.Windows.Forms.Button();
            this.buttonAddText = new System.Windows.Forms.Button();
            this.textBoxRex = new System.Windows.Forms.TextBox();
            this.checkBoxRex = new System.Windows.Forms.CheckBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
            this.labelFr = new System.Windows.Forms.Label();
            this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSubstr = new System.Windows.Forms.CheckBox();
            this.dataGridViewRep = new System.Windows.Forms.DataGridView();
            this.OldText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxSpace = new System.Windows.Forms.CheckBox();
            this.comboBoxRight = new System.Windows.Forms.ComboBox();
            this.checkBoxZero = new System.Windows.Forms.CheckBox();
            this.comboBoxLeft = new System.Windows.Forms.ComboBox();
            this.checkBoxAdditional = new System.Windows.Forms.CheckBox();
            this.textBoxTrimEnd = new System.Windows.Forms.TextBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.textBoxTrimStart = new System.Windows.Forms.TextBox();
            this.checkBoxMatch = new System.Windows.Forms.CheckBox();
            this.numericUpDownMatch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRemove = new System.Windows.Forms.CheckBox();
            this.textBoxRemove = new System.Windows.Forms.TextBox();
            this.buttonReverse = new System.Windows.Forms.Button();
            this.labelRemove = new System.Windows.Forms.Label();
            this.checkBoxLk = new System.Windows.Forms.CheckBox();
            this.textBoxLk = new System.Windows.Forms.TextBox();
            this.buttonLk = new System.Windows.Forms.Button();
            this.comboBoxExternal = new System.Windows.Forms.ComboBox();
            this.textBoxReplace = new System.Windows.Forms.TextBox();
            this.labelReplace = new System.Windows.Forms.Label();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMatch)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTexts
            // 
            resources.ApplyResources(this.labelTexts, "labelTexts");
            this.labelTexts.Name = "labelTexts";
            this.toolTip1.SetToolTip(this.labelTexts, resources.GetString("labelTexts.ToolTip"));
            // 
            // buttonMoveTextDown
            // 
            resources.ApplyResources(this.buttonMoveTextDown, "buttonMoveTextDown");
            this.buttonMoveTextDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveTextDown.Name = "buttonMoveTextDown";
            this.toolTip1.SetToolTip(this.buttonMoveTextDown, resources.GetString("buttonMoveTextDown.ToolTip"));
            this.buttonMoveTextDown.UseVisualStyleBackColor = true;
            this.buttonMoveTextDown.Click += new System.EventHandler(this.buttonMoveTextDown_Click);
            // 
            // buttonMoveTextUp
            // 
            resources.ApplyResources(this.buttonMoveTextUp, "buttonMoveTextUp");
            this.buttonMoveTextUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveTextUp.Name = "buttonMoveTextUp";
            this.toolTip1.SetToolTip(this.buttonMoveTextUp, resources.GetString("buttonMoveTextUp.ToolTip"));
            this.buttonMoveTextUp.UseVisualStyleBackColor = true;
            this.buttonMoveTextUp.Click += new System.EventHandler(this.buttonMoveTextUp_Click);
            // 
            // buttonDeleteText
            // 
            resources.ApplyResources(this.buttonDeleteText, "buttonDeleteText");
            this.buttonDeleteText.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDeleteText.Name = "buttonDeleteText";
            this.toolTip1.SetToolTip(this.buttonDeleteText, resources.GetString("buttonDeleteText.ToolTip"));
            this.buttonDeleteText.UseVisualStyleBackColor = true;
            this.buttonDeleteText.Click += new System.EventHandler(this.buttonDeleteText_Click);
            // 
            // buttonAddText
            // 
            resources.ApplyResources(this.buttonAddText, "buttonAddText");
            this.buttonAddText.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAddText.Name = "buttonAddText";
            this.toolTip1.SetToolTip(this.buttonAddText, resources.GetString("buttonAddText.ToolTip"));
            this.buttonAddText.UseVisualStyleBackColor = true;
            this.buttonAddText.Click += new System.EventHandler(this.buttonAddText_Click);
            // 
            // textBoxRex
            // 
            resources.ApplyResources(this.textBoxRex, "textBoxRex");
            this.textBoxRex.Name = "textBoxRex";
            this.toolTip1.SetToolTip(this.textBoxRex, resources.GetString("textBoxRex.ToolTip"));
            this.textBoxRex.TextChanged += new System.EventHandler(this.textBoxRex_TextChanged);
            // 
            // checkBoxRex
            // 
            resources.ApplyResources(this.checkBoxRex, "checkBoxRex");
            this.checkBoxRex.Name = "checkBoxRex";
            this.toolTip1.SetToolTip(this.checkBoxRex, resources.GetString("checkBoxRex.ToolTip"));
            this.checkBoxRex.UseVisualStyleBackColor = true;
            this.checkBoxRex.CheckedChanged += new System.EventHandler(this.checkBoxRex_CheckedChanged);
            // 
            // labelTo
            // 
            resources.ApplyResources(this.labelTo, "labelTo");
            this.labelTo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelTo.Name = "labelTo";
            this.toolTip1.SetToolTip(this.labelTo, resources.GetString("labelTo.ToolTip"));
            // 
            // numericUpDownTo
            // 
            resources.ApplyResources(this.numericUpDownTo, "numericUpDownTo");
            this.numericUpDownTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTo.Name = "numericUpDownTo";
            this.toolTip1.SetToolTip(this.numericUpDownTo, resources.GetString("numericUpDownTo.ToolTip"));
            this.numericUpDownTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTo.ValueChanged += new System.EventHandler(this.numericUpDownTo_ValueChanged);
            // 
            // labelFr
            // 
            resources.ApplyResources(this.labelFr, "labelFr");
            this.labelFr.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelFr.Name = "labelFr";
            this.toolTip1.SetToolTip(this.labelFr, resources.GetString("labelFr.ToolTip"));
            // 
            // numericUpDownFrom
            // 
            resources.ApplyResources(this.numericUpDownFrom, "numericUpDownFrom");
            this.numericUpDownFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrom.Name = "numericUpDownFrom";
            this.toolTip1.SetToolTip(this.numericUpDownFrom, resources.GetString("numericUpDownFrom.ToolTip"));
            this.numericUpDownFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrom.ValueChanged += new System.EventHandler(this.numericUpDownFrom_ValueChanged);
            // 
            // checkBoxSubstr
            // 
            resources.ApplyResources(this.checkBoxSubstr, "checkBoxSubstr");
            this.checkBoxSubstr.Name = "checkBoxSubstr";
            this.toolTip1.SetToolTip(this.checkBoxSubstr, resources.GetString("checkBoxSubstr.ToolTip"));
            this.checkBoxSubstr.UseVisualStyleBackColor = true;
            this.checkBoxSubstr.CheckedChanged += new System.EventHandler(this.checkBoxSubstr_CheckedChanged);
            // 
            // dataGridViewRep
            // 
            resources.ApplyResources(this.dataGridViewRep, "dataGridViewRep");
            this.dataGridViewRep.AllowUserToAddRows = false;
            this.dataGridViewRep.AllowUserToDeleteRows = false;
            this.dataGridViewRep.AllowUserToResizeColumns = false;
            this.dataGridViewRep.AllowUserToResizeRows = false;
            this.dataGridViewRep.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewRep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewRep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OldText,
            this.NewText});
            this.dataGridViewRep.MultiSelect = false;
            this.dataGridViewRep.Name = "dataGridViewRep";
            this.dataGridViewRep.RowHeadersVisible = false;
            this.dataGridViewRep.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dataGridViewRep, resources.GetString("dataGridViewRep.ToolTip"));
            this.dataGridViewRep.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewRep_CellBeginEdit);
            this.dataGridViewRep.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRep_CellEndEdit);
            this.dataGridViewRep.SelectionChanged += new System.EventHandler(this.dataGridViewRep_SelectionChanged);
            // 
            // OldText
            // 
            resources.ApplyResources(this.OldText, "OldText");
            this.OldText.Name = "OldText";
            this.OldText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NewText
            // 
            this.NewText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.NewText, "NewText");
            this.NewText.Name = "NewText";
            this.NewText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // checkBoxSpace
            // 
            resources.ApplyResources(this.checkBoxSpace, "checkBoxSpace");
            this.checkBoxSpace.Name = "checkBoxSpace";
            this.toolTip1.SetToolTip(this.checkBoxSpace, resources.GetString("checkBoxSpace.ToolTip"));
            this.checkBoxSpace.UseVisualStyleBackColor = true;
            this.checkBoxSpace.CheckedChanged += new System.EventHandler(this.checkBoxSpace_CheckedChanged);
            // 
            // comboBoxRight
            // 
            resources.ApplyResources(this.comboBoxRight, "comboBoxRight");
            this.comboBoxRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRight.FormattingEnabled = true;
            this.comboBoxRight.Items.AddRange(new object[] {
            resources.GetString("comboBoxRight.Items"),
            resources.GetString("comboBoxRight.Items1")});
            this.comboBoxRight.Name = "comboBoxRight";
            this.toolTip1.SetToolTip(this.comboBoxRight, resources.GetString("comboBoxRight.ToolTip"));
            this.comboBoxRight.SelectedIndexChanged += new System.EventHandler(this.comboBoxRight_SelectedIndexChanged);
            // 
            // checkBoxZero
            // 
            resources.ApplyResources(this.checkBoxZero, "checkBoxZero");
            this.checkBoxZero.Name = "checkBoxZero";
            this.toolTip1.SetToolTip(this.checkBoxZero, resources.GetString("checkBoxZero.ToolTip"));
            this.checkBoxZero.UseVisualStyleBackColor = true;
            this.checkBoxZero.CheckedChanged += new System.EventHandler(this.checkBoxZero_CheckedChanged);
            // 
            // comboBoxLeft
            // 
            resources.ApplyResources(this.comboBoxLeft, "comboBoxLeft");
            this.comboBoxLeft.DisplayMember = "\\";
            this.comboBoxLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLeft.FormattingEnabled = true;
            this.comboBoxLeft.Items.AddRange(new object[] {
            resources.GetString("comboBoxLeft.Items"),
            resources.GetString("comboBoxLeft.Items1")});
            this.comboBoxLeft.Name = "comboBoxLeft";
            this.toolTip1.SetToolTip(this.comboBoxLeft, resources.GetString("comboBoxLeft.ToolTip"));
            this.comboBoxLeft.ValueMember = "=-0897542=43987uisaZazM,XVCZ=--/*/*-/+]";
            this.comboBoxLeft.SelectedIndexChanged += new System.EventHandler(this.comboBoxLeft_SelectedIndexChanged);
            // 
            // checkBoxAdditional
            // 
            resources.ApplyResources(this.checkBoxAdditional, "checkBoxAdditional");
            this.checkBoxAdditional.Name = "checkBoxAdditional";
            this.toolTip1.SetToolTip(this.checkBoxAdditional, resources.GetString("checkBoxAdditional.ToolTip"));
            this.checkBoxAdditional.UseVisualStyleBackColor = true;
            this.checkBoxAdditional.CheckedChanged += new System.EventHandler(this.checkBoxIgnore_CheckedChanged);
            // 
            // textBoxTrimEnd
            // 
            resources.ApplyResources(this.textBoxTrimEnd, "textBoxTrimEnd");
            this.textBoxTrimEnd.Name = "textBoxTrimEnd";
            this.toolTip1.SetToolTip(this.textBoxTrimEnd, resources.GetString("textBoxTrimEnd.ToolTip"));
            this.textBoxTrimEnd.TextChanged += new System.EventHandler(this.textBoxTrimEnd_TextChanged);
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelStart.Name = "labelStart";
            this.toolTip1.SetToolTip(this.labelStart, resources.GetString("labelStart.ToolTip"));
            // 
            // labelEnd
            // 
            resources.ApplyResources(this.labelEnd, "labelEnd");
            this.labelEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelEnd.Name = "labelEnd";
            this.toolTip1.SetToolTip(this.labelEnd, resources.GetString("labelEnd.ToolTip"));
            // 
            // textBoxTrimStart
            // 
            resources.ApplyResources(this.textBoxTrimStart, "textBoxTrimStart");
            this.textBoxTrimStart.Name = "textBoxTrimStart";
            this.toolTip1.SetToolTip(this.textBoxTrimStart, resources.GetString("textBoxTrimStart.ToolTip"));
            this.textBoxTrimStart.TextChanged += new System.EventHandler(this.textBoxTrimStart_TextChanged);
            // 
            // checkBoxMatch
            // 
            resources.ApplyResources(this.checkBoxMatch, "checkBoxMatch");
            this.checkBoxMatch.Name = "checkBoxMatch";
            this.toolTip1.SetToolTip(this.checkBoxMatch, resources.GetString("checkBoxMatch.ToolTip"));
            this.checkBoxMatch.UseVisualStyleBackColor = true;
            this.checkBoxMatch.CheckedChanged += new System.EventHandler(this.checkBoxMatch_CheckedChanged);
            // 
            // numericUpDownMatch
            // 
            resources.ApplyResources(this.numericUpDownMatch, "numericUpDownMatch");
            this.numericUpDownMatch.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownMatch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMatch.Name = "numericUpDownMatch";
            this.toolTip1.SetToolTip(this.numericUpDownMatch, resources.GetString("numericUpDownMatch.ToolTip"));
            this.numericUpDownMatch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMatch.ValueChanged += new System.EventHandler(this.numericUpDownMatch_ValueChanged);
            // 
            // checkBoxRemove
            // 
            resources.ApplyResources(this.checkBoxRemove, "checkBoxRemove");
            this.checkBoxRemove.Name = "checkBoxRemove";
            this.toolTip1.SetToolTip(this.checkBoxRemove, resources.GetString("checkBoxRemove.ToolTip"));
            this.checkBoxRemove.UseVisualStyleBackColor = true;
            this.checkBoxRemove.CheckedChanged += new System.EventHandler(this.checkBoxRemove_CheckedChanged);
            // 
            // textBoxRemove
            // 
            resources.ApplyResources(this.textBoxRemove, "textBoxRemove");
            this.textBoxRemove.Name = "textBoxRemove";
            this.toolTip1.SetToolTip(this.textBoxRemove, resources.GetString("textBoxRemove.ToolTip"));
            this.textBoxRemove.TextChanged += new System.EventHandler(this.textBoxRemove_TextChanged);
            // 
            // buttonReverse
            // 
            resources.ApplyResources(this.buttonReverse, "buttonReverse");
            this.buttonReverse.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonReverse.Name = "buttonReverse";
            this.toolTip1.SetToolTip(this.buttonReverse, resources.GetString("buttonReverse.ToolTip"));
            this.buttonReverse.UseVisualStyleBackColor = true;
            this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
            // 
            // labelRemove
            // 
            resources.ApplyResources(this.labelRemove, "labelRemove");
            this.labelRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelRemove.Name = "labelRemove";
            this.toolTip1.SetToolTip(this.labelRemove, resources.GetString("labelRemove.ToolTip"));
            // 
            // checkBoxLk
            // 
            resources.ApplyResources(this.checkBoxLk, "checkBoxLk");
            this.checkBoxLk.Name = "checkBoxLk";
            this.toolTip1.SetToolTip(this.checkBoxLk, resources.GetString("checkBoxLk.ToolTip"));
            this.checkBoxLk.UseVisualStyleBackColor = true;
            this.checkBoxLk.CheckedChanged += new System.EventHandler(this.checkBoxLk_CheckedChanged);
            // 
            // textBoxLk
            // 
            resources.ApplyResources(this.textBoxLk, "textBoxLk");
            this.textBoxLk.Name = "textBoxLk";
            this.textBoxLk.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBoxLk, resources.GetString("textBoxLk.ToolTip"));
            this.textBoxLk.TextChanged += new System.EventHandler(this.textBoxLk_TextChanged);
            // 
            // buttonLk
            // 
            resources.ApplyResources(this.buttonLk, "buttonLk");
            this.buttonLk.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonLk.Name = "buttonLk";
            this.toolTip1.SetToolTip(this.buttonLk, resources.GetString("buttonLk.ToolTip"));
            this.buttonLk.UseVisualStyleBackColor = true;
            this.buttonLk.Click += new System.EventHandler(this.buttonLk_Click);
            // 
            // comboBoxExternal
            // 
            resources.ApplyResources(this.comboBoxExternal, "comboBoxExternal");
            this.comboBoxExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExternal.FormattingEnabled = true;
            this.comboBoxExternal.Items.AddRange(new object[] {
            resources.GetString("comboBoxExternal.Items"),
            resources.GetString("comboBoxExternal.Items1")});
            this.comboBoxExternal.Name = "comboBoxExternal";
            this.toolTip1.SetToolTip(this.comboBoxExternal, resources.GetString("comboBoxExternal.ToolTip"));
            this.comboBoxExternal.SelectedIndexChanged += new System.EventHandler(this.comboBoxExternal_SelectedIndexChanged);
            // 
            // textBoxReplace
            // 
            resources.ApplyResources(this.textBoxReplace, "textBoxReplace");
            this.textBoxReplace.Name = "textBoxReplace";
            this.toolTip1.SetToolTip(this.textBoxReplace, resources.GetString("textBoxReplace.ToolTip"));
            this.textBoxReplace.TextChanged += new System.EventHandler(this.textBoxReplace_TextChanged);
            // 
            // labelReplace
            // 
            resources.ApplyResources(this.labelReplace, "labelReplace");
            this.labelReplace.Name = "labelReplace";
            this.toolTip1.SetToolTip(this.labelReplace, resources.GetString("labelReplace.ToolTip"));
            // 
            // textBoxText
            // 
            resources.ApplyResources(this.textBoxText, "textBoxText");
            this.textBoxText.Name = "textBoxText";
            this.toolTip1.SetToolTip(this.textBoxText, resources.GetString("textBoxText.ToolTip"));
            this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
            // 
            // labelText
            // 
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            this.toolTip1.SetToolTip(this.labelText, resources.GetString("labelText.ToolTip"));
            // 
            // FieldProps
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxReplace);
            this.Controls.Add(this.labelReplace);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.comboBoxExternal);
            this.Controls.Add(this.buttonLk);
            this.Controls.Add(this.textBoxLk);
            this.Controls.Add(this.checkBoxLk);
            this.Controls.Add(this.buttonReverse);
            this.Controls.Add(this.checkBoxRemove);
            this.Controls.Add(this.labelRemove);
            this.Controls.Add(this.textBoxRemove);
            this.Controls.Add(this.numericUpDownMatch);
            this.Controls.Add(this.checkBoxMatch);
            this.Controls.Add(this.labelTexts);
            this.Controls.Add(this.buttonMoveTextDown);
            this.Controls.Add(this.buttonMoveTextUp);
            this.Controls.Add(this.buttonDeleteText);
            this.Controls.Add(this.buttonAddText);
            this.Controls.Add(this.textBoxRex);
            this.Controls.Add(this.checkBoxRex);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.numericUpDownTo);
            this.Controls.Add(this.labelFr);
            this.Controls.Add(this.numericUpDownFrom);
            this.Controls.Add(this.checkBoxSubstr);
            this.Controls.Add(this.dataGridViewRep);
            this.Controls.Add(this.checkBoxSpace);
            this.Controls.Add(this.comboBoxRight);
            this.Controls.Add(this.checkBoxZero);
            this.Controls.Add(this.comboBoxLeft);
            this.Controls.Add(this.checkBoxAdditional);
            this.Controls.Add(this.textBoxTrimEnd);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.textBoxTrimStart);
            this.Name = "FieldProps";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMatch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label labelTexts;
        private System.Windows.Forms.Button buttonMoveTextDown;
        private System.Windows.Forms.Button buttonMoveTextUp;
        private System.Windows.Forms.Button buttonDeleteText;
        private System.Windows.Forms.Button buttonAddText;
        private System.Windows.Forms.TextBox textBoxRex;
        private System.Windows.Forms.CheckBox checkBoxRex;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.NumericUpDown numericUpDownTo;
        private System.Windows.Forms.Label labelFr;
        private System.Windows.Forms.NumericUpDown numericUpDownFrom;
        private System.Windows.Forms.CheckBox checkBoxSubstr;
        private System.Windows.Forms.DataGridView dataGridViewRep;
        private System.Windows.Forms.CheckBox checkBoxSpace;
        private System.Windows.Forms.ComboBox comboBoxRight;
        private System.Windows.Forms.CheckBox checkBoxZero;
        private System.Windows.Forms.ComboBox comboBoxLeft;
        private System.Windows.Forms.CheckBox checkBoxAdditional;
        private System.Windows.Forms.TextBox textBoxTrimEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.TextBox textBoxTrimStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn OldText;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewText;
        private System.Windows.Forms.CheckBox checkBoxMatch;
        private System.Windows.Forms.NumericUpDown numericUpDownMatch;
        private System.Windows.Forms.CheckBox checkBoxRemove;
        private System.Windows.Forms.TextBox textBoxRemove;
        private System.Windows.Forms.Button buttonReverse;
        private System.Windows.Forms.Label labelRemove;
        private System.Windows.Forms.CheckBox checkBoxLk;
        private System.Windows.Forms.TextBox textBoxLk;
        private System.Windows.Forms.Button buttonLk;
        private System.Windows.Forms.ComboBox comboBoxExternal;
        private System.Windows.Forms.TextBox textBoxReplace;
        private System.Windows.Forms.Label labelReplace;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
