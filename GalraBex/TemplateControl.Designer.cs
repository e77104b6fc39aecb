namespace GalraBex
{
    partial class TemplateControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxStamp = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.fieldProps1 = new GalraBex.FieldProps();
            this.stampProps1 = new GalraBex.StampProps();
            this.buttonMoveFieldDown = new System.Windows.Forms.Button();
            this.buttonMoveFieldUp = new System.Windows.Forms.Button();
            this.buttonDeleteField = new System.Windows.Forms.Button();
            this.buttonAddField = new System.Windows.Forms.Button();
            this.labelFields = new System.Windows.Forms.Label();
            this.listBoxFields = new System.Windows.Forms.ListBox();
            this.textBoxField = new System.Windows.Forms.TextBox();
            this.labelField = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.conditionsEditor1 = new GalraBex.ConditionsEditor();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxRelative = new System.Windows.Forms.CheckBox();
            this.buttonFileName = new System.Windows.Forms.Button();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.checkBoxLink = new System.Windows.Forms.CheckBox();
            this.checkBoxSingle = new System.Windows.Forms.CheckBox();
            this.textBoxExt = new System.Windows.Forms.TextBox();
            this.labelExt = new System.Windows.Forms.Label();
            this.labelIdx = new System.Windows.Forms.Label();
            this.textBoxIdx = new System.Windows.Forms.TextBox();
            this.buttonIdx = new System.Windows.Forms.Button();
            this.checkBoxHeaderCsv = new System.Windows.Forms.CheckBox();
            this.checkBoxHeaderXlsx = new System.Windows.Forms.CheckBox();
            this.textBoxSep = new System.Windows.Forms.TextBox();
            this.labelSep = new System.Windows.Forms.Label();
            this.textBoxString = new System.Windows.Forms.TextBox();
            this.labelString = new System.Windows.Forms.Label();
            this.textBoxSheet = new System.Windows.Forms.TextBox();
            this.labelSheet = new System.Windows.Forms.Label();
            this.checkBoxCsv = new System.Windows.Forms.CheckBox();
            this.checkBoxXlsx = new System.Windows.Forms.CheckBox();
            this.checkBoxXml = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxExisting = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxBlankText = new System.Windows.Forms.CheckBox();
            this.numericUpDownRemove = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRemove = new System.Windows.Forms.CheckBox();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.buttonFolderPerc = new System.Windows.Forms.Button();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonFilePerc = new System.Windows.Forms.Button();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonData = new System.Windows.Forms.Button();
            this.buttonDataPerc = new System.Windows.Forms.Button();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelCounter = new System.Windows.Forms.Label();
            this.numericUpDownCounter = new System.Windows.Forms.NumericUpDown();
            this.metadata = new System.Windows.Forms.TabPage();
            this.buttonKeyw = new System.Windows.Forms.Button();
            this.buttonSubject = new System.Windows.Forms.Button();
            this.buttonAuthor = new System.Windows.Forms.Button();
            this.buttonTitle = new System.Windows.Forms.Button();
            this.checkBoxSource = new System.Windows.Forms.CheckBox();
            this.textBoxCreator = new System.Windows.Forms.TextBox();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxKeywords = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxAuthor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.labelScanValue = new System.Windows.Forms.Label();
            this.labelScan = new System.Windows.Forms.Label();
            this.trackBarScan = new System.Windows.Forms.TrackBar();
            this.checkBoxPageImage = new System.Windows.Forms.CheckBox();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.buttonUnsAll = new System.Windows.Forms.Button();
            this.buttonSelAll = new System.Windows.Forms.Button();
            this.comboBoxBc = new System.Windows.Forms.ComboBox();
            this.labelBc = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.checkedListBoxTypes = new System.Windows.Forms.CheckedListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripDest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateCREATIONDATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creationTimeCREATIONTIMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pROFILECATEGORYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tEMPLATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateCREATIONDATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationTimeCREATIONTIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tEMPLATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pROFILECATEGORYToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTPUTPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRem = new System.Windows.Forms.Button();
            this.contextMenuStripArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkBoxSend = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.contextMenuStripImp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripData = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.filePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTFILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTFOLDERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relativePathRELPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relativeFolderRELFOLDERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripDataFilename = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCounter)).BeginInit();
            this.metadata.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarScan)).BeginInit();
            this.contextMenuStripDest.SuspendLayout();
            this.contextMenuStripFile.SuspendLayout();
            this.contextMenuStripData.SuspendLayout();
            this.contextMenuStripDataFilename.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.metadata);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.checkBoxStamp);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Controls.Add(this.buttonMoveFieldDown);
            this.tabPage2.Controls.Add(this.buttonMoveFieldUp);
            this.tabPage2.Controls.Add(this.buttonDeleteField);
            this.tabPage2.Controls.Add(this.buttonAddField);
            this.tabPage2.Controls.Add(this.labelFields);
            this.tabPage2.Controls.Add(this.listBoxFields);
            this.tabPage2.Controls.Add(this.textBoxField);
            this.tabPage2.Controls.Add(this.labelField);
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            // 
            // checkBoxStamp
            // 
            resources.ApplyResources(this.checkBoxStamp, "checkBoxStamp");
            this.checkBoxStamp.Name = "checkBoxStamp";
            this.toolTip1.SetToolTip(this.checkBoxStamp, resources.GetString("checkBoxStamp.ToolTip"));
            this.checkBoxStamp.UseVisualStyleBackColor = true;
            this.checkBoxStamp.CheckedChanged += new System.EventHandler(this.checkBoxStamp_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.fieldProps1);
            this.panel5.Controls.Add(this.stampProps1);
            this.panel5.Name = "panel5";
            this.toolTip1.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // fieldProps1
            // 
            resources.ApplyResources(this.fieldProps1, "fieldProps1");
            this.fieldProps1.Name = "fieldProps1";
            this.toolTip1.SetToolTip(this.fieldProps1, resources.GetString("fieldProps1.ToolTip"));
            // 
            // stampProps1
            // 
            resources.ApplyResources(this.stampProps1, "stampProps1");
            this.stampProps1.Name = "stampProps1";
            this.toolTip1.SetToolTip(this.stampProps1, resources.GetString("stampProps1.ToolTip"));
            // 
            // buttonMoveFieldDown
            // 
            resources.ApplyResources(this.buttonMoveFieldDown, "buttonMoveFieldDown");
            this.buttonMoveFieldDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveFieldDown.Name = "buttonMoveFieldDown";
            this.toolTip1.SetToolTip(this.buttonMoveFieldDown, resources.GetString("buttonMoveFieldDown.ToolTip"));
            this.buttonMoveFieldDown.UseVisualStyleBackColor = true;
            this.buttonMoveFieldDown.Click += new System.EventHandler(this.buttonMoveFieldDown_Click);
            // 
            // buttonMoveFieldUp
            // 
            resources.ApplyResources(this.buttonMoveFieldUp, "buttonMoveFieldUp");
            this.buttonMoveFieldUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveFieldUp.Name = "buttonMoveFieldUp";
            this.toolTip1.SetToolTip(this.buttonMoveFieldUp, resources.GetString("buttonMoveFieldUp.ToolTip"));
            this.buttonMoveFieldUp.UseVisualStyleBackColor = true;
            this.buttonMoveFieldUp.Click += new System.EventHandler(this.buttonMoveFieldUp_Click);
            // 
            // buttonDeleteField
            // 
            resources.ApplyResources(this.buttonDeleteField, "buttonDeleteField");
            this.buttonDeleteField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDeleteField.Name = "buttonDeleteField";
            this.toolTip1.SetToolTip(this.buttonDeleteField, resources.GetString("buttonDeleteField.ToolTip"));
            this.buttonDeleteField.UseVisualStyleBackColor = true;
            this.buttonDeleteField.Click += new System.EventHandler(this.buttonDeleteField_Click);
            // 
            // buttonAddField
            // 
            resources.ApplyResources(this.buttonAddField, "buttonAddField");
            this.buttonAddField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAddField.Name = "buttonAddField";
            this.toolTip1.SetToolTip(this.buttonAddField, resources.GetString("buttonAddField.ToolTip"));
            this.buttonAddField.UseVisualStyleBackColor = true;
            this.buttonAddField.Click += new System.EventHandler(this.buttonAddField_Click);
            // 
            // labelFields
            // 
            resources.ApplyResources(this.labelFields, "labelFields");
            this.labelFields.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelFields.Name = "labelFields";
            this.toolTip1.SetToolTip(this.labelFields, resources.GetString("labelFields.ToolTip"));
            // 
            // listBoxFields
            // 
            resources.ApplyResources(this.listBoxFields, "listBoxFields");
            this.listBoxFields.FormattingEnabled = true;
            this.listBoxFields.Name = "listBoxFields";
            this.toolTip1.SetToolTip(this.listBoxFields, resources.GetString("listBoxFields.ToolTip"));
            this.listBoxFields.SelectedIndexChanged += new System.EventHandler(this.listBoxFields_SelectedIndexChanged);
            // 
            // textBoxField
            // 
            resources.ApplyResources(this.textBoxField, "textBoxField");
            this.textBoxField.Name = "textBoxField";
            this.toolTip1.SetToolTip(this.textBoxField, resources.GetString("textBoxField.ToolTip"));
            this.textBoxField.TextChanged += new System.EventHandler(this.textBoxField_TextChanged);
            this.textBoxField.Enter += new System.EventHandler(this.textBoxField_Enter);
            this.textBoxField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxField_KeyPress);
            this.textBoxField.Leave += new System.EventHandler(this.textBoxField_Leave);
            // 
            // labelField
            // 
            resources.ApplyResources(this.labelField, "labelField");
            this.labelField.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelField.Name = "labelField";
            this.toolTip1.SetToolTip(this.labelField, resources.GetString("labelField.ToolTip"));
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Controls.Add(this.panel4);
            this.tabPage4.Name = "tabPage4";
            this.toolTip1.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.conditionsEditor1);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // conditionsEditor1
            // 
            resources.ApplyResources(this.conditionsEditor1, "conditionsEditor1");
            this.conditionsEditor1.Append = false;
            this.conditionsEditor1.BackColor = System.Drawing.SystemColors.Control;
            this.conditionsEditor1.Mem = "";
            this.conditionsEditor1.Mimimal = false;
            this.conditionsEditor1.Name = "conditionsEditor1";
            this.conditionsEditor1.Pages = 1;
            this.conditionsEditor1.RemoveBlank = false;
            this.conditionsEditor1.RemovePages = false;
            this.conditionsEditor1.SplitArea = null;
            this.conditionsEditor1.SplitCount = 1;
            this.conditionsEditor1.SplitDocument = false;
            this.conditionsEditor1.SplitOnChange = false;
            this.conditionsEditor1.SplitOnCondition = false;
            this.conditionsEditor1.SplitPages = false;
            this.toolTip1.SetToolTip(this.conditionsEditor1, resources.GetString("conditionsEditor1.ToolTip"));
            this.conditionsEditor1.Type = "";
            this.conditionsEditor1.Dirty += new GalraBex.ConditionsEditor.DirtyDelegate(this.conditionsEditor1_Dirty);
            this.conditionsEditor1.OpenLayout += new GalraBex.ConditionsEditor.OpenLayoutDelegate(this.conditionsEditor1_OpenLayout);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.checkBoxRelative);
            this.tabPage1.Controls.Add(this.buttonFileName);
            this.tabPage1.Controls.Add(this.labelFileName);
            this.tabPage1.Controls.Add(this.textBoxFileName);
            this.tabPage1.Controls.Add(this.checkBoxLink);
            this.tabPage1.Controls.Add(this.checkBoxSingle);
            this.tabPage1.Controls.Add(this.textBoxExt);
            this.tabPage1.Controls.Add(this.labelExt);
            this.tabPage1.Controls.Add(this.labelIdx);
            this.tabPage1.Controls.Add(this.textBoxIdx);
            this.tabPage1.Controls.Add(this.buttonIdx);
            this.tabPage1.Controls.Add(this.checkBoxHeaderCsv);
            this.tabPage1.Controls.Add(this.checkBoxHeaderXlsx);
            this.tabPage1.Controls.Add(this.textBoxSep);
            this.tabPage1.Controls.Add(this.labelSep);
            this.tabPage1.Controls.Add(this.textBoxString);
            this.tabPage1.Controls.Add(this.labelString);
            this.tabPage1.Controls.Add(this.textBoxSheet);
            this.tabPage1.Controls.Add(this.labelSheet);
            this.tabPage1.Controls.Add(this.checkBoxCsv);
            this.tabPage1.Controls.Add(this.checkBoxXlsx);
            this.tabPage1.Controls.Add(this.checkBoxXml);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.comboBoxExisting);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.checkBoxBlankText);
            this.tabPage1.Controls.Add(this.numericUpDownRemove);
            this.tabPage1.Controls.Add(this.checkBoxRemove);
            this.tabPage1.Controls.Add(this.textBoxTime);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.textBoxDate);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.labelOutput);
            this.tabPage1.Controls.Add(this.labelFolder);
            this.tabPage1.Controls.Add(this.textBoxFolder);
            this.tabPage1.Controls.Add(this.buttonFolder);
            this.tabPage1.Controls.Add(this.buttonFolderPerc);
            this.tabPage1.Controls.Add(this.textBoxFile);
            this.tabPage1.Controls.Add(this.buttonFilePerc);
            this.tabPage1.Controls.Add(this.textBoxData);
            this.tabPage1.Controls.Add(this.buttonData);
            this.tabPage1.Controls.Add(this.buttonDataPerc);
            this.tabPage1.Controls.Add(this.labelFile);
            this.tabPage1.Controls.Add(this.labelCounter);
            this.tabPage1.Controls.Add(this.numericUpDownCounter);
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            // 
            // checkBoxRelative
            // 
            resources.ApplyResources(this.checkBoxRelative, "checkBoxRelative");
            this.checkBoxRelative.Name = "checkBoxRelative";
            this.toolTip1.SetToolTip(this.checkBoxRelative, resources.GetString("checkBoxRelative.ToolTip"));
            this.checkBoxRelative.UseVisualStyleBackColor = true;
            this.checkBoxRelative.CheckedChanged += new System.EventHandler(this.checkBoxRelative_CheckedChanged);
            // 
            // buttonFileName
            // 
            resources.ApplyResources(this.buttonFileName, "buttonFileName");
            this.buttonFileName.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFileName.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFileName.Name = "buttonFileName";
            this.toolTip1.SetToolTip(this.buttonFileName, resources.GetString("buttonFileName.ToolTip"));
            this.buttonFileName.UseVisualStyleBackColor = false;
            this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // labelFileName
            // 
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            this.toolTip1.SetToolTip(this.labelFileName, resources.GetString("labelFileName.ToolTip"));
            // 
            // textBoxFileName
            // 
            resources.ApplyResources(this.textBoxFileName, "textBoxFileName");
            this.textBoxFileName.Name = "textBoxFileName";
            this.toolTip1.SetToolTip(this.textBoxFileName, resources.GetString("textBoxFileName.ToolTip"));
            this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
            // 
            // checkBoxLink
            // 
            resources.ApplyResources(this.checkBoxLink, "checkBoxLink");
            this.checkBoxLink.Name = "checkBoxLink";
            this.toolTip1.SetToolTip(this.checkBoxLink, resources.GetString("checkBoxLink.ToolTip"));
            this.checkBoxLink.UseVisualStyleBackColor = true;
            this.checkBoxLink.CheckedChanged += new System.EventHandler(this.checkBoxLink_CheckedChanged);
            // 
            // checkBoxSingle
            // 
            resources.ApplyResources(this.checkBoxSingle, "checkBoxSingle");
            this.checkBoxSingle.Name = "checkBoxSingle";
            this.toolTip1.SetToolTip(this.checkBoxSingle, resources.GetString("checkBoxSingle.ToolTip"));
            this.checkBoxSingle.UseVisualStyleBackColor = true;
            this.checkBoxSingle.CheckedChanged += new System.EventHandler(this.checkBoxSingle_CheckedChanged);
            // 
            // textBoxExt
            // 
            resources.ApplyResources(this.textBoxExt, "textBoxExt");
            this.textBoxExt.Name = "textBoxExt";
            this.toolTip1.SetToolTip(this.textBoxExt, resources.GetString("textBoxExt.ToolTip"));
            this.textBoxExt.TextChanged += new System.EventHandler(this.textBoxExt_TextChanged);
            // 
            // labelExt
            // 
            resources.ApplyResources(this.labelExt, "labelExt");
            this.labelExt.Name = "labelExt";
            this.toolTip1.SetToolTip(this.labelExt, resources.GetString("labelExt.ToolTip"));
            // 
            // labelIdx
            // 
            resources.ApplyResources(this.labelIdx, "labelIdx");
            this.labelIdx.Name = "labelIdx";
            this.toolTip1.SetToolTip(this.labelIdx, resources.GetString("labelIdx.ToolTip"));
            // 
            // textBoxIdx
            // 
            resources.ApplyResources(this.textBoxIdx, "textBoxIdx");
            this.textBoxIdx.Name = "textBoxIdx";
            this.toolTip1.SetToolTip(this.textBoxIdx, resources.GetString("textBoxIdx.ToolTip"));
            this.textBoxIdx.TextChanged += new System.EventHandler(this.textBoxIdx_TextChanged_1);
            // 
            // buttonIdx
            // 
            resources.ApplyResources(this.buttonIdx, "buttonIdx");
            this.buttonIdx.BackColor = System.Drawing.SystemColors.Control;
            this.buttonIdx.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonIdx.Name = "buttonIdx";
            this.toolTip1.SetToolTip(this.buttonIdx, resources.GetString("buttonIdx.ToolTip"));
            this.buttonIdx.UseVisualStyleBackColor = false;
            this.buttonIdx.Click += new System.EventHandler(this.buttonIdx_Click);
            // 
            // checkBoxHeaderCsv
            // 
            resources.ApplyResources(this.checkBoxHeaderCsv, "checkBoxHeaderCsv");
            this.checkBoxHeaderCsv.Checked = true;
            this.checkBoxHeaderCsv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHeaderCsv.Name = "checkBoxHeaderCsv";
            this.toolTip1.SetToolTip(this.checkBoxHeaderCsv, resources.GetString("checkBoxHeaderCsv.ToolTip"));
            this.checkBoxHeaderCsv.UseVisualStyleBackColor = true;
            this.checkBoxHeaderCsv.CheckedChanged += new System.EventHandler(this.checkBoxHeadersCsv_CheckedChanged);
            // 
            // checkBoxHeaderXlsx
            // 
            resources.ApplyResources(this.checkBoxHeaderXlsx, "checkBoxHeaderXlsx");
            this.checkBoxHeaderXlsx.Checked = true;
            this.checkBoxHeaderXlsx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHeaderXlsx.Name = "checkBoxHeaderXlsx";
            this.toolTip1.SetToolTip(this.checkBoxHeaderXlsx, resources.GetString("checkBoxHeaderXlsx.ToolTip"));
            this.checkBoxHeaderXlsx.UseVisualStyleBackColor = true;
            this.checkBoxHeaderXlsx.CheckedChanged += new System.EventHandler(this.checkBoxHeaderXlsx_CheckedChanged);
            // 
            // textBoxSep
            // 
            resources.ApplyResources(this.textBoxSep, "textBoxSep");
            this.textBoxSep.Name = "textBoxSep";
            this.toolTip1.SetToolTip(this.textBoxSep, resources.GetString("textBoxSep.ToolTip"));
            this.textBoxSep.TextChanged += new System.EventHandler(this.textBoxSep_TextChanged);
            // 
            // labelSep
            // 
            resources.ApplyResources(this.labelSep, "labelSep");
            this.labelSep.Name = "labelSep";
            this.toolTip1.SetToolTip(this.labelSep, resources.GetString("labelSep.ToolTip"));
            // 
            // textBoxString
            // 
            resources.ApplyResources(this.textBoxString, "textBoxString");
            this.textBoxString.Name = "textBoxString";
            this.toolTip1.SetToolTip(this.textBoxString, resources.GetString("textBoxString.ToolTip"));
            this.textBoxString.TextChanged += new System.EventHandler(this.textBoxString_TextChanged);
            // 
            // labelString
            // 
            resources.ApplyResources(this.labelString, "labelString");
            this.labelString.Name = "labelString";
            this.toolTip1.SetToolTip(this.labelString, resources.GetString("labelString.ToolTip"));
            // 
            // textBoxSheet
            // 
            resources.ApplyResources(this.textBoxSheet, "textBoxSheet");
            this.textBoxSheet.Name = "textBoxSheet";
            this.toolTip1.SetToolTip(this.textBoxSheet, resources.GetString("textBoxSheet.ToolTip"));
            this.textBoxSheet.TextChanged += new System.EventHandler(this.textBoxSheet_TextChanged);
            // 
            // labelSheet
            // 
            resources.ApplyResources(this.labelSheet, "labelSheet");
            this.labelSheet.Name = "labelSheet";
            this.toolTip1.SetToolTip(this.labelSheet, resources.GetString("labelSheet.ToolTip"));
            // 
            // checkBoxCsv
            // 
            resources.ApplyResources(this.checkBoxCsv, "checkBoxCsv");
            this.checkBoxCsv.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxCsv.Name = "checkBoxCsv";
            this.toolTip1.SetToolTip(this.checkBoxCsv, resources.GetString("checkBoxCsv.ToolTip"));
            this.checkBoxCsv.UseVisualStyleBackColor = true; 
            this.checkBoxCsv.CheckedChanged += new System.EventHandler(this.checkBoxCsv_CheckedChanged);
            // 
            // checkBoxXlsx
            // 
            resources.ApplyResources(this.checkBoxXlsx, "checkBoxXlsx");
            this.checkBoxXlsx.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxXlsx.Name = "checkBoxXlsx";
            this.toolTip1.SetToolTip(this.checkBoxXlsx, resources.GetString("checkBoxXlsx.ToolTip"));
            this.checkBoxXlsx.UseVisualStyleBackColor = true; 
            this.checkBoxXlsx.CheckedChanged += new System.EventHandler(this.checkBoxXlsx_CheckedChanged);
            // 
            // checkBoxXml
            // 
            resources.ApplyResources(this.checkBoxXml, "checkBoxXml");
            this.checkBoxXml.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxXml.Name = "checkBoxXml";
            this.toolTip1.SetToolTip(this.checkBoxXml, resources.GetString("checkBoxXml.ToolTip"));
            this.checkBoxXml.UseVisualStyleBackColor = true;
            this.checkBoxXml.CheckedChanged += new System.EventHandler(this.checkBox1Xml_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // comboBoxExisting
            // 
            resources.ApplyResources(this.comboBoxExisting, "comboBoxExisting");
            this.comboBoxExisting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExisting.FormattingEnabled = true;
            this.comboBoxExisting.Items.AddRange(new object[] {
            resources.GetString("comboBoxExisting.Items"),
            resources.GetString("comboBoxExisting.Items1"),
            resources.GetString("comboBoxExisting.Items2")});
            this.comboBoxExisting.Name = "comboBoxExisting";
            this.toolTip1.SetToolTip(this.comboBoxExisting, resources.GetString("comboBoxExisting.ToolTip"));
            this.comboBoxExisting.SelectedIndexChanged += new System.EventHandler(this.comboBoxExisting_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // checkBoxBlankText
            // 
            resources.ApplyResources(this.checkBoxBlankText, "checkBoxBlankText");
            this.checkBoxBlankText.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxBlankText.Name = "checkBoxBlankText";
            this.toolTip1.SetToolTip(this.checkBoxBlankText, resources.GetString("checkBoxBlankText.ToolTip"));
            this.checkBoxBlankText.UseVisualStyleBackColor = true;
            this.checkBoxBlankText.CheckedChanged += new System.EventHandler(this.checkBoxBlankText_CheckedChanged);
            // 
            // numericUpDownRemove
            // 
            resources.ApplyResources(this.numericUpDownRemove, "numericUpDownRemove");
            this.numericUpDownRemove.BackColor = System.Drawing.SystemColors.Window;
            this.numericUpDownRemove.DecimalPlaces = 1;
            this.numericUpDownRemove.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRemove.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRemove.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRemove.Name = "numericUpDownRemove";
            this.numericUpDownRemove.ReadOnly = true;
            this.toolTip1.SetToolTip(this.numericUpDownRemove, resources.GetString("numericUpDownRemove.ToolTip"));
            this.numericUpDownRemove.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownRemove.ValueChanged += new System.EventHandler(this.numericUpDownRemove_ValueChanged);
            // 
            // checkBoxRemove
            // 
            resources.ApplyResources(this.checkBoxRemove, "checkBoxRemove");
            this.checkBoxRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxRemove.Name = "checkBoxRemove";
            this.toolTip1.SetToolTip(this.checkBoxRemove, resources.GetString("checkBoxRemove.ToolTip"));
            this.checkBoxRemove.UseVisualStyleBackColor = true;
            this.checkBoxRemove.CheckedChanged += new System.EventHandler(this.checkBoxRemove_CheckedChanged);
            // 
            // textBoxTime
            // 
            resources.ApplyResources(this.textBoxTime, "textBoxTime");
            this.textBoxTime.Name = "textBoxTime";
            this.toolTip1.SetToolTip(this.textBoxTime, resources.GetString("textBoxTime.ToolTip"));
            this.textBoxTime.TextChanged += new System.EventHandler(this.textBoxTime_TextChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // textBoxDate
            // 
            resources.ApplyResources(this.textBoxDate, "textBoxDate");
            this.textBoxDate.Name = "textBoxDate";
            this.toolTip1.SetToolTip(this.textBoxDate, resources.GetString("textBoxDate.ToolTip"));
            this.textBoxDate.TextChanged += new System.EventHandler(this.textBoxDate_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // labelOutput
            // 
            resources.ApplyResources(this.labelOutput, "labelOutput");
            this.labelOutput.Name = "labelOutput";
            this.toolTip1.SetToolTip(this.labelOutput, resources.GetString("labelOutput.ToolTip"));
            // 
            // labelFolder
            // 
            resources.ApplyResources(this.labelFolder, "labelFolder");
            this.labelFolder.Name = "labelFolder";
            this.toolTip1.SetToolTip(this.labelFolder, resources.GetString("labelFolder.ToolTip"));
            // 
            // textBoxFolder
            // 
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.Name = "textBoxFolder";
            this.toolTip1.SetToolTip(this.textBoxFolder, resources.GetString("textBoxFolder.ToolTip"));
            this.textBoxFolder.TextChanged += new System.EventHandler(this.textBoxFolder_TextChanged);
            // 
            // buttonFolder
            // 
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolder.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolder.Name = "buttonFolder";
            this.toolTip1.SetToolTip(this.buttonFolder, resources.GetString("buttonFolder.ToolTip"));
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonFolderPerc
            // 
            resources.ApplyResources(this.buttonFolderPerc, "buttonFolderPerc");
            this.buttonFolderPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolderPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolderPerc.Name = "buttonFolderPerc";
            this.toolTip1.SetToolTip(this.buttonFolderPerc, resources.GetString("buttonFolderPerc.ToolTip"));
            this.buttonFolderPerc.UseVisualStyleBackColor = false;
            this.buttonFolderPerc.Click += new System.EventHandler(this.buttonFolderPerc_Click);
            // 
            // textBoxFile
            // 
            resources.ApplyResources(this.textBoxFile, "textBoxFile");
            this.textBoxFile.Name = "textBoxFile";
            this.toolTip1.SetToolTip(this.textBoxFile, resources.GetString("textBoxFile.ToolTip"));
            this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
            // 
            // buttonFilePerc
            // 
            resources.ApplyResources(this.buttonFilePerc, "buttonFilePerc");
            this.buttonFilePerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFilePerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFilePerc.Name = "buttonFilePerc";
            this.toolTip1.SetToolTip(this.buttonFilePerc, resources.GetString("buttonFilePerc.ToolTip"));
            this.buttonFilePerc.UseVisualStyleBackColor = false;
            this.buttonFilePerc.Click += new System.EventHandler(this.buttonFilePerc_Click);
            // 
            // textBoxData
            // 
            resources.ApplyResources(this.textBoxData, "textBoxData");
            this.textBoxData.Name = "textBoxData";
            this.toolTip1.SetToolTip(this.textBoxData, resources.GetString("textBoxData.ToolTip"));
            this.textBoxData.TextChanged += new System.EventHandler(this.textBoxData_TextChanged);
            // 
            // buttonData
            // 
            resources.ApplyResources(this.buttonData, "buttonData");
            this.buttonData.BackColor = System.Drawing.SystemColors.Control;
            this.buttonData.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonData.Name = "buttonData";
            this.toolTip1.SetToolTip(this.buttonData, resources.GetString("buttonData.ToolTip"));
            this.buttonData.UseVisualStyleBackColor = false;
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // buttonDataPerc
            // 
            resources.ApplyResources(this.buttonDataPerc, "buttonDataPerc");
            this.buttonDataPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDataPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDataPerc.Name = "buttonDataPerc";
            this.toolTip1.SetToolTip(this.buttonDataPerc, resources.GetString("buttonDataPerc.ToolTip"));
            this.buttonDataPerc.UseVisualStyleBackColor = false;
            this.buttonDataPerc.Click += new System.EventHandler(this.buttonDataPerc_Click);
            // 
            // labelFile
            // 
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Name = "labelFile";
            this.toolTip1.SetToolTip(this.labelFile, resources.GetString("labelFile.ToolTip"));
            // 
            // labelCounter
            // 
            resources.ApplyResources(this.labelCounter, "labelCounter");
            this.labelCounter.Name = "labelCounter";
            this.toolTip1.SetToolTip(this.labelCounter, resources.GetString("labelCounter.ToolTip"));
            // 
            // numericUpDownCounter
            // 
            resources.ApplyResources(this.numericUpDownCounter, "numericUpDownCounter");
            this.numericUpDownCounter.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownCounter.Name = "numericUpDownCounter";
            this.toolTip1.SetToolTip(this.numericUpDownCounter, resources.GetString("numericUpDownCounter.ToolTip"));
            this.numericUpDownCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCounter.ValueChanged += new System.EventHandler(this.numericUpDownCounter_ValueChanged);
            this.numericUpDownCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownCounter_KeyPress);
            // 
            // metadata
            // 
            resources.ApplyResources(this.metadata, "metadata");
            this.metadata.BackColor = System.Drawing.SystemColors.Control;
            this.metadata.Controls.Add(this.buttonKeyw);
            this.metadata.Controls.Add(this.buttonSubject);
            this.metadata.Controls.Add(this.buttonAuthor);
            this.metadata.Controls.Add(this.buttonTitle);
            this.metadata.Controls.Add(this.checkBoxSource);
            this.metadata.Controls.Add(this.textBoxCreator);
            this.metadata.Controls.Add(this.textBoxSubject);
            this.metadata.Controls.Add(this.textBoxTitle);
            this.metadata.Controls.Add(this.label17);
            this.metadata.Controls.Add(this.label16);
            this.metadata.Controls.Add(this.textBoxKeywords);
            this.metadata.Controls.Add(this.label14);
            this.metadata.Controls.Add(this.label10);
            this.metadata.Controls.Add(this.textBoxAuthor);
            this.metadata.Controls.Add(this.label7);
            this.metadata.Name = "metadata";
            this.toolTip1.SetToolTip(this.metadata, resources.GetString("metadata.ToolTip"));
            // 
            // buttonKeyw
            // 
            resources.ApplyResources(this.buttonKeyw, "buttonKeyw");
            this.buttonKeyw.BackColor = System.Drawing.SystemColors.Control;
            this.buttonKeyw.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonKeyw.Name = "buttonKeyw";
            this.toolTip1.SetToolTip(this.buttonKeyw, resources.GetString("buttonKeyw.ToolTip"));
            this.buttonKeyw.UseVisualStyleBackColor = false;
            this.buttonKeyw.Click += new System.EventHandler(this.buttonKeyw_Click);
            // 
            // buttonSubject
            // 
            resources.ApplyResources(this.buttonSubject, "buttonSubject");
            this.buttonSubject.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSubject.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonSubject.Name = "buttonSubject";
            this.toolTip1.SetToolTip(this.buttonSubject, resources.GetString("buttonSubject.ToolTip"));
            this.buttonSubject.UseVisualStyleBackColor = false;
            this.buttonSubject.Click += new System.EventHandler(this.buttonSubject_Click);
            // 
            // buttonAuthor
            // 
            resources.ApplyResources(this.buttonAuthor, "buttonAuthor");
            this.buttonAuthor.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAuthor.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAuthor.Name = "buttonAuthor";
            this.toolTip1.SetToolTip(this.buttonAuthor, resources.GetString("buttonAuthor.ToolTip"));
            this.buttonAuthor.UseVisualStyleBackColor = false;
            this.buttonAuthor.Click += new System.EventHandler(this.buttonAuthor_Click);
            // 
            // buttonTitle
            // 
            resources.ApplyResources(this.buttonTitle, "buttonTitle");
            this.buttonTitle.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTitle.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonTitle.Name = "buttonTitle";
            this.toolTip1.SetToolTip(this.buttonTitle, resources.GetString("buttonTitle.ToolTip"));
            this.buttonTitle.UseVisualStyleBackColor = false;
            this.buttonTitle.Click += new System.EventHandler(this.buttonTitle_Click);
            // 
            // checkBoxSource
            // 
            resources.ApplyResources(this.checkBoxSource, "checkBoxSource");
            this.checkBoxSource.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxSource.Name = "checkBoxSource";
            this.toolTip1.SetToolTip(this.checkBoxSource, resources.GetString("checkBoxSource.ToolTip"));
            this.checkBoxSource.UseVisualStyleBackColor = true;
            this.checkBoxSource.CheckedChanged += new System.EventHandler(this.checkBoxSource_CheckedChanged);
            // 
            // textBoxCreator
            // 
            resources.ApplyResources(this.textBoxCreator, "textBoxCreator");
            this.textBoxCreator.Name = "textBoxCreator";
            this.textBoxCreator.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBoxCreator, resources.GetString("textBoxCreator.ToolTip"));
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            this.toolTip1.SetToolTip(this.textBoxSubject, resources.GetString("textBoxSubject.ToolTip"));
            this.textBoxSubject.TextChanged += new System.EventHandler(this.textBoxSubject_TextChanged);
            // 
            // textBoxTitle
            // 
            resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
            this.textBoxTitle.Name = "textBoxTitle";
            this.toolTip1.SetToolTip(this.textBoxTitle, resources.GetString("textBoxTitle.ToolTip"));
            this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // textBoxKeywords
            // 
            resources.ApplyResources(this.textBoxKeywords, "textBoxKeywords");
            this.textBoxKeywords.Name = "textBoxKeywords";
            this.toolTip1.SetToolTip(this.textBoxKeywords, resources.GetString("textBoxKeywords.ToolTip"));
            this.textBoxKeywords.TextChanged += new System.EventHandler(this.textBoxKeywords_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // textBoxAuthor
            // 
            resources.ApplyResources(this.textBoxAuthor, "textBoxAuthor");
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.toolTip1.SetToolTip(this.textBoxAuthor, resources.GetString("textBoxAuthor.ToolTip"));
            this.textBoxAuthor.TextChanged += new System.EventHandler(this.textBoxAuthor_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.labelScanValue);
            this.tabPage3.Controls.Add(this.labelScan);
            this.tabPage3.Controls.Add(this.trackBarScan);
            this.tabPage3.Controls.Add(this.checkBoxPageImage);
            this.tabPage3.Controls.Add(this.checkBoxAuto);
            this.tabPage3.Controls.Add(this.buttonUnsAll);
            this.tabPage3.Controls.Add(this.buttonSelAll);
            this.tabPage3.Controls.Add(this.comboBoxBc);
            this.tabPage3.Controls.Add(this.labelBc);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.buttonClear);
            this.tabPage3.Controls.Add(this.buttonAll);
            this.tabPage3.Controls.Add(this.checkedListBoxTypes);
            this.tabPage3.Name = "tabPage3";
            this.toolTip1.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // labelScanValue
            // 
            resources.ApplyResources(this.labelScanValue, "labelScanValue");
            this.labelScanValue.Name = "labelScanValue";
            this.toolTip1.SetToolTip(this.labelScanValue, resources.GetString("labelScanValue.ToolTip"));
            // 
            // labelScan
            // 
            resources.ApplyResources(this.labelScan, "labelScan");
            this.labelScan.Name = "labelScan";
            this.toolTip1.SetToolTip(this.labelScan, resources.GetString("labelScan.ToolTip"));
            // 
            // trackBarScan
            // 
            resources.ApplyResources(this.trackBarScan, "trackBarScan");
            this.trackBarScan.BackColor = System.Drawing.SystemColors.Window;
            this.trackBarScan.Maximum = 25;
            this.trackBarScan.Minimum = 1;
            this.trackBarScan.Name = "trackBarScan";
            this.toolTip1.SetToolTip(this.trackBarScan, resources.GetString("trackBarScan.ToolTip"));
            this.trackBarScan.Value = 5;
            this.trackBarScan.Scroll += new System.EventHandler(this.trackBarScan_Scroll);
            // 
            // checkBoxPageImage
            // 
            resources.ApplyResources(this.checkBoxPageImage, "checkBoxPageImage");
            this.checkBoxPageImage.Name = "checkBoxPageImage";
            this.toolTip1.SetToolTip(this.checkBoxPageImage, resources.GetString("checkBoxPageImage.ToolTip"));
            this.checkBoxPageImage.UseVisualStyleBackColor = true;
            this.checkBoxPageImage.CheckedChanged += new System.EventHandler(this.checkBoxPageImage_CheckedChanged);
            // 
            // checkBoxAuto
            // 
            resources.ApplyResources(this.checkBoxAuto, "checkBoxAuto");
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.toolTip1.SetToolTip(this.checkBoxAuto, resources.GetString("checkBoxAuto.ToolTip"));
            this.checkBoxAuto.UseVisualStyleBackColor = true;
            this.checkBoxAuto.CheckedChanged += new System.EventHandler(this.checkBoxAuto_CheckedChanged);
            // 
            // buttonUnsAll
            // 
            resources.ApplyResources(this.buttonUnsAll, "buttonUnsAll");
            this.buttonUnsAll.Name = "buttonUnsAll";
            this.toolTip1.SetToolTip(this.buttonUnsAll, resources.GetString("buttonUnsAll.ToolTip"));
            this.buttonUnsAll.UseVisualStyleBackColor = true;
            this.buttonUnsAll.Click += new System.EventHandler(this.buttonUnsAll_Click);
            // 
            // buttonSelAll
            // 
            resources.ApplyResources(this.buttonSelAll, "buttonSelAll");
            this.buttonSelAll.Name = "buttonSelAll";
            this.toolTip1.SetToolTip(this.buttonSelAll, resources.GetString("buttonSelAll.ToolTip"));
            this.buttonSelAll.UseVisualStyleBackColor = true;
            this.buttonSelAll.Click += new System.EventHandler(this.buttonSelAll_Click);
            // 
            // comboBoxBc
            // 
            resources.ApplyResources(this.comboBoxBc, "comboBoxBc");
            this.comboBoxBc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBc.FormattingEnabled = true;
            this.comboBoxBc.Name = "comboBoxBc";
            this.comboBoxBc.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxBc, resources.GetString("comboBoxBc.ToolTip"));
            this.comboBoxBc.SelectedIndexChanged += new System.EventHandler(this.comboBoxBc_SelectedIndexChanged);
            // 
            // labelBc
            // 
            resources.ApplyResources(this.labelBc, "labelBc");
            this.labelBc.Name = "labelBc";
            this.toolTip1.SetToolTip(this.labelBc, resources.GetString("labelBc.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.toolTip1.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.toolTip1.SetToolTip(this.buttonAll, resources.GetString("buttonAll.ToolTip"));
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // checkedListBoxTypes
            // 
            resources.ApplyResources(this.checkedListBoxTypes, "checkedListBoxTypes");
            this.checkedListBoxTypes.CheckOnClick = true;
            this.checkedListBoxTypes.FormattingEnabled = true;
            this.checkedListBoxTypes.MultiColumn = true;
            this.checkedListBoxTypes.Name = "checkedListBoxTypes";
            this.toolTip1.SetToolTip(this.checkedListBoxTypes, resources.GetString("checkedListBoxTypes.ToolTip"));
            this.checkedListBoxTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTypes_ItemCheck);
            // 
            // contextMenuStripDest
            // 
            resources.ApplyResources(this.contextMenuStripDest, "contextMenuStripDest");
            this.contextMenuStripDest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dATEToolStripMenuItem,
            this.tIMEToolStripMenuItem,
            this.creationDateCREATIONDATEToolStripMenuItem,
            this.creationTimeCREATIONTIMEToolStripMenuItem,
            this.wSNAMEToolStripMenuItem,
            this.uSERNAMEToolStripMenuItem,
            this.pROFILECATEGORYToolStripMenuItem,
            this.tEMPLATEToolStripMenuItem,
            this.toolStripMenuItem1});
            this.contextMenuStripDest.Name = "contextMenuStripDest";
            this.contextMenuStripDest.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripDest, resources.GetString("contextMenuStripDest.ToolTip"));
            this.contextMenuStripDest.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripDest_ItemClicked);
            // 
            // dATEToolStripMenuItem
            // 
            resources.ApplyResources(this.dATEToolStripMenuItem, "dATEToolStripMenuItem");
            this.dATEToolStripMenuItem.Name = "dATEToolStripMenuItem";
            // 
            // tIMEToolStripMenuItem
            // 
            resources.ApplyResources(this.tIMEToolStripMenuItem, "tIMEToolStripMenuItem");
            this.tIMEToolStripMenuItem.Name = "tIMEToolStripMenuItem";
            // 
            // creationDateCREATIONDATEToolStripMenuItem
            // 
            resources.ApplyResources(this.creationDateCREATIONDATEToolStripMenuItem, "creationDateCREATIONDATEToolStripMenuItem");
            this.creationDateCREATIONDATEToolStripMenuItem.Name = "creationDateCREATIONDATEToolStripMenuItem";
            // 
            // creationTimeCREATIONTIMEToolStripMenuItem
            // 
            resources.ApplyResources(this.creationTimeCREATIONTIMEToolStripMenuItem, "creationTimeCREATIONTIMEToolStripMenuItem");
            this.creationTimeCREATIONTIMEToolStripMenuItem.Name = "creationTimeCREATIONTIMEToolStripMenuItem";
            // 
            // wSNAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.wSNAMEToolStripMenuItem, "wSNAMEToolStripMenuItem");
            this.wSNAMEToolStripMenuItem.Name = "wSNAMEToolStripMenuItem";
            // 
            // uSERNAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.uSERNAMEToolStripMenuItem, "uSERNAMEToolStripMenuItem");
            this.uSERNAMEToolStripMenuItem.Name = "uSERNAMEToolStripMenuItem";
            // 
            // pROFILECATEGORYToolStripMenuItem
            // 
            resources.ApplyResources(this.pROFILECATEGORYToolStripMenuItem, "pROFILECATEGORYToolStripMenuItem");
            this.pROFILECATEGORYToolStripMenuItem.Name = "pROFILECATEGORYToolStripMenuItem";
            // 
            // tEMPLATEToolStripMenuItem
            // 
            resources.ApplyResources(this.tEMPLATEToolStripMenuItem, "tEMPLATEToolStripMenuItem");
            this.tEMPLATEToolStripMenuItem.Name = "tEMPLATEToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // contextMenuStripFile
            // 
            resources.ApplyResources(this.contextMenuStripFile, "contextMenuStripFile");
            this.contextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dATEToolStripMenuItem1,
            this.tIMEToolStripMenuItem1,
            this.creationDateCREATIONDATEToolStripMenuItem1,
            this.creationTimeCREATIONTIMEToolStripMenuItem1,
            this.wSNAMEToolStripMenuItem1,
            this.uSERNAMEToolStripMenuItem1,
            this.fILENAMEToolStripMenuItem,
            this.tEMPLATEToolStripMenuItem1,
            this.pROFILECATEGORYToolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStripFile.Name = "contextMenuStripDest";
            this.contextMenuStripFile.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripFile, resources.GetString("contextMenuStripFile.ToolTip"));
            this.contextMenuStripFile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripFile_ItemClicked);
            // 
            // dATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.dATEToolStripMenuItem1, "dATEToolStripMenuItem1");
            this.dATEToolStripMenuItem1.Name = "dATEToolStripMenuItem1";
            // 
            // tIMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.tIMEToolStripMenuItem1, "tIMEToolStripMenuItem1");
            this.tIMEToolStripMenuItem1.Name = "tIMEToolStripMenuItem1";
            // 
            // creationDateCREATIONDATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.creationDateCREATIONDATEToolStripMenuItem1, "creationDateCREATIONDATEToolStripMenuItem1");
            this.creationDateCREATIONDATEToolStripMenuItem1.Name = "creationDateCREATIONDATEToolStripMenuItem1";
            // 
            // creationTimeCREATIONTIMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.creationTimeCREATIONTIMEToolStripMenuItem1, "creationTimeCREATIONTIMEToolStripMenuItem1");
            this.creationTimeCREATIONTIMEToolStripMenuItem1.Name = "creationTimeCREATIONTIMEToolStripMenuItem1";
            // 
            // wSNAMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.wSNAMEToolStripMenuItem1, "wSNAMEToolStripMenuItem1");
            this.wSNAMEToolStripMenuItem1.Name = "wSNAMEToolStripMenuItem1";
            // 
            // uSERNAMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.uSERNAMEToolStripMenuItem1, "uSERNAMEToolStripMenuItem1");
            this.uSERNAMEToolStripMenuItem1.Name = "uSERNAMEToolStripMenuItem1";
            // 
            // fILENAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.fILENAMEToolStripMenuItem, "fILENAMEToolStripMenuItem");
            this.fILENAMEToolStripMenuItem.Name = "fILENAMEToolStripMenuItem";
            // 
            // tEMPLATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.tEMPLATEToolStripMenuItem1, "tEMPLATEToolStripMenuItem1");
            this.tEMPLATEToolStripMenuItem1.Name = "tEMPLATEToolStripMenuItem1";
            // 
            // pROFILECATEGORYToolStripMenuItem1
            // 
            resources.ApplyResources(this.pROFILECATEGORYToolStripMenuItem1, "pROFILECATEGORYToolStripMenuItem1");
            this.pROFILECATEGORYToolStripMenuItem1.Name = "pROFILECATEGORYToolStripMenuItem1";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // toolStripMenuItem9
            // 
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // toolStripMenuItem10
            // 
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // toolStripMenuItem11
            // 
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // 
            // oUTPUTPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTPUTPATHToolStripMenuItem, "oUTPUTPATHToolStripMenuItem");
            this.oUTPUTPATHToolStripMenuItem.Name = "oUTPUTPATHToolStripMenuItem";
            // 
            // toolStripMenuItem12
            // 
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // toolStripMenuItem13
            // 
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem14
            // 
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            // 
            // buttonRem
            // 
            resources.ApplyResources(this.buttonRem, "buttonRem");
            this.buttonRem.AutoEllipsis = true;
            this.buttonRem.Name = "buttonRem";
            this.toolTip1.SetToolTip(this.buttonRem, resources.GetString("buttonRem.ToolTip"));
            this.buttonRem.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripArea
            // 
            resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
            this.contextMenuStripArea.Name = "contextMenuStripArea";
            this.toolTip1.SetToolTip(this.contextMenuStripArea, resources.GetString("contextMenuStripArea.ToolTip"));
            // 
            // checkBoxSend
            // 
            resources.ApplyResources(this.checkBoxSend, "checkBoxSend");
            this.checkBoxSend.Name = "checkBoxSend";
            this.toolTip1.SetToolTip(this.checkBoxSend, resources.GetString("checkBoxSend.ToolTip"));
            this.checkBoxSend.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.toolTip1.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // contextMenuStripImp
            // 
            resources.ApplyResources(this.contextMenuStripImp, "contextMenuStripImp");
            this.contextMenuStripImp.Name = "contextMenuStripImp";
            this.toolTip1.SetToolTip(this.contextMenuStripImp, resources.GetString("contextMenuStripImp.ToolTip"));
            // 
            // contextMenuStripData
            // 
            resources.ApplyResources(this.contextMenuStripData, "contextMenuStripData");
            this.contextMenuStripData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem16,
            this.filePathToolStripMenuItem,
            this.toolStripMenuItem17,
            this.toolStripMenuItem18,
            this.oUTFILENAMEToolStripMenuItem,
            this.oUTFOLDERToolStripMenuItem,
            this.oUTPATHToolStripMenuItem,
            this.relativePathRELPATHToolStripMenuItem,
            this.relativeFolderRELFOLDERToolStripMenuItem,
            this.toolStripSeparator1});
            this.contextMenuStripData.Name = "contextMenuStripDest";
            this.contextMenuStripData.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripData, resources.GetString("contextMenuStripData.ToolTip"));
            this.contextMenuStripData.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripData_ItemClicked);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // toolStripMenuItem16
            // 
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            // 
            // filePathToolStripMenuItem
            // 
            resources.ApplyResources(this.filePathToolStripMenuItem, "filePathToolStripMenuItem");
            this.filePathToolStripMenuItem.Name = "filePathToolStripMenuItem";
            // 
            // toolStripMenuItem17
            // 
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            // 
            // toolStripMenuItem18
            // 
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            // 
            // oUTFILENAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTFILENAMEToolStripMenuItem, "oUTFILENAMEToolStripMenuItem");
            this.oUTFILENAMEToolStripMenuItem.Name = "oUTFILENAMEToolStripMenuItem";
            // 
            // oUTFOLDERToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTFOLDERToolStripMenuItem, "oUTFOLDERToolStripMenuItem");
            this.oUTFOLDERToolStripMenuItem.Name = "oUTFOLDERToolStripMenuItem";
            // 
            // oUTPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTPATHToolStripMenuItem, "oUTPATHToolStripMenuItem");
            this.oUTPATHToolStripMenuItem.Name = "oUTPATHToolStripMenuItem";
            // 
            // relativePathRELPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.relativePathRELPATHToolStripMenuItem, "relativePathRELPATHToolStripMenuItem");
            this.relativePathRELPATHToolStripMenuItem.Name = "relativePathRELPATHToolStripMenuItem";
            // 
            // relativeFolderRELFOLDERToolStripMenuItem
            // 
            resources.ApplyResources(this.relativeFolderRELFOLDERToolStripMenuItem, "relativeFolderRELFOLDERToolStripMenuItem");
            this.relativeFolderRELFOLDERToolStripMenuItem.Name = "relativeFolderRELFOLDERToolStripMenuItem";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // contextMenuStripDataFilename
            // 
            resources.ApplyResources(this.contextMenuStripDataFilename, "contextMenuStripDataFilename");
            this.contextMenuStripDataFilename.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem19,
            this.toolStripMenuItem20,
            this.toolStripMenuItem21,
            this.toolStripMenuItem22,
            this.toolStripMenuItem6});
            this.contextMenuStripDataFilename.Name = "contextMenuStripDest";
            this.contextMenuStripDataFilename.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripDataFilename, resources.GetString("contextMenuStripDataFilename.ToolTip"));
            this.contextMenuStripDataFilename.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripDataFilename_ItemClicked);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // toolStripMenuItem19
            // 
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            // 
            // toolStripMenuItem20
            // 
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            // 
            // toolStripMenuItem21
            // 
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            // 
            // toolStripMenuItem22
            // 
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // toolStripMenuItem15
            // 
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            // 
            // TemplateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "TemplateControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCounter)).EndInit();
            this.metadata.ResumeLayout(false);
            this.metadata.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarScan)).EndInit();
            this.contextMenuStripDest.ResumeLayout(false);
            this.contextMenuStripFile.ResumeLayout(false);
            this.contextMenuStripData.ResumeLayout(false);
            this.contextMenuStripDataFilename.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.Button buttonFolderPerc;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonFilePerc;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.Button buttonData;
        private System.Windows.Forms.Button buttonDataPerc;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Label labelCounter;
        private System.Windows.Forms.NumericUpDown numericUpDownCounter;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label labelFields;
        private System.Windows.Forms.ListBox listBoxFields;
        private System.Windows.Forms.TextBox textBoxField;
        private System.Windows.Forms.Label labelField;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonMoveFieldDown;
        private System.Windows.Forms.Button buttonMoveFieldUp;
        private System.Windows.Forms.Button buttonDeleteField;
        private System.Windows.Forms.Button buttonAddField;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDest;
        private System.Windows.Forms.ToolStripMenuItem dATEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tIMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wSNAMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSERNAMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pROFILECATEGORYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tEMPLATEToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFile;
        private System.Windows.Forms.ToolStripMenuItem dATEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tIMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wSNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uSERNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fILENAMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pROFILECATEGORYToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tEMPLATEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem oUTPUTPATHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.Button buttonRem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripArea;
        private System.Windows.Forms.CheckBox checkBoxSend;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.Panel panel4;
        private FieldProps fieldProps1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.CheckedListBox checkedListBoxTypes;
        public ConditionsEditor conditionsEditor1;
        private System.Windows.Forms.TextBox textBoxTime;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxBc;
        private System.Windows.Forms.Label labelBc;
        private System.Windows.Forms.CheckBox checkBoxRemove;
        private System.Windows.Forms.NumericUpDown numericUpDownRemove;
        private System.Windows.Forms.CheckBox checkBoxBlankText;
        private System.Windows.Forms.ToolStripMenuItem creationDateCREATIONDATEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creationTimeCREATIONTIMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creationDateCREATIONDATEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem creationTimeCREATIONTIMEToolStripMenuItem1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxExisting;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripImp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonUnsAll;
        private System.Windows.Forms.Button buttonSelAll;
        private System.Windows.Forms.CheckBox checkBoxHeaderCsv;
        private System.Windows.Forms.CheckBox checkBoxHeaderXlsx;
        private System.Windows.Forms.TextBox textBoxSep;
        private System.Windows.Forms.Label labelSep;
        private System.Windows.Forms.TextBox textBoxString;
        private System.Windows.Forms.Label labelString;
        private System.Windows.Forms.TextBox textBoxSheet;
        private System.Windows.Forms.Label labelSheet;
        private System.Windows.Forms.CheckBox checkBoxCsv;
        private System.Windows.Forms.CheckBox checkBoxXlsx;
        private System.Windows.Forms.CheckBox checkBoxXml;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelIdx;
        private System.Windows.Forms.TextBox textBoxIdx;
        private System.Windows.Forms.Button buttonIdx;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem oUTPATHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oUTFOLDERToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oUTFILENAMEToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxExt;
        private System.Windows.Forms.Label labelExt;
        private System.Windows.Forms.ToolStripMenuItem filePathToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxLink;
        private System.Windows.Forms.CheckBox checkBoxSingle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.TabPage metadata;
        private System.Windows.Forms.CheckBox checkBoxSource;
        private System.Windows.Forms.TextBox textBoxCreator;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxKeywords;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxAuthor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDataFilename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.Button buttonKeyw;
        private System.Windows.Forms.Button buttonSubject;
        private System.Windows.Forms.Button buttonAuthor;
        private System.Windows.Forms.Button buttonTitle;
        private System.Windows.Forms.CheckBox checkBoxRelative;
        private System.Windows.Forms.ToolStripMenuItem relativePathRELPATHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relativeFolderRELFOLDERToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxStamp;
        private StampProps stampProps1;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.CheckBox checkBoxPageImage;
        private System.Windows.Forms.Label labelScan;
        private System.Windows.Forms.TrackBar trackBarScan;
        private System.Windows.Forms.Label labelScanValue;
    }
}
