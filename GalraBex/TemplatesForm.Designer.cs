namespace GalraBex
{
    partial class TemplatesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatesForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.templateControl1 = new GalraBex.TemplateControl();
            this.sbcEditor1 = new GalraBex.SbcEditor();
            this.toolStrip1 = new GalraBex.SbcEditor.MyToolStrip();
            this.toolStripButtonAddTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRenameTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCopyTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyTempNoProfiles = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDeleteTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonImportTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportTemp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportTemps = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddLay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRenameLay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy2Template = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDeleteLay = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSortAsc = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameTemplateF2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTemplateWithoutLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTemplateDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.addLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameLayoutF2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLayoutToTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteLayoutDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.sortTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStripTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "document_empty.png");
            this.imageList1.Images.SetKeyName(1, "layout.png");
            this.imageList1.Images.SetKeyName(2, "elements_hierarchy.png");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.templateControl1);
            this.panel1.Controls.Add(this.sbcEditor1);
            this.panel1.Name = "panel1";
            // 
            // templateControl1
            // 
            resources.ApplyResources(this.templateControl1, "templateControl1");
            this.templateControl1.Name = "templateControl1";
            this.templateControl1.Dirty += new GalraBex.TemplateControl.DirtyDelegate(this.templateControl1_Dirty);
            this.templateControl1.OpenLayout += new GalraBex.TemplateControl.OpenLayoutDelegate(this.templateControl1_OpenLayout);
            // 
            // sbcEditor1
            // 
            resources.ApplyResources(this.sbcEditor1, "sbcEditor1");
            this.sbcEditor1.AllowSelect = true;
            this.sbcEditor1.BorderColor = System.Drawing.Color.DarkBlue;
            this.sbcEditor1.Center = false;
            this.sbcEditor1.Dirty = false;
            this.sbcEditor1.FillColor = System.Drawing.Color.Yellow;
            this.sbcEditor1.MinHeight = 0F;
            this.sbcEditor1.Name = "sbcEditor1";
            this.sbcEditor1.OverlayPath = "";
            this.sbcEditor1.SignDocument = false;
            this.sbcEditor1.SignProfile = "";
            this.sbcEditor1.StationeryMethod = 2;
            this.sbcEditor1.Transparency = 50;
            this.sbcEditor1.UnderlayPath = "";
            this.sbcEditor1.UseOverlay = false;
            this.sbcEditor1.UseUnderlay = false;
            this.sbcEditor1.Zoom = 0;
            this.sbcEditor1.ZoomText = "";
            this.sbcEditor1.DirtyChanged += new GalraBex.SbcEditor.DirtyChangedDelegate(this.sbcEditor1_DirtyChanged);
            this.sbcEditor1.SaveTemplate += new GalraBex.SbcEditor.SaveTemplateDelegate(this.sbcEditor1_SaveTemplate);
            this.sbcEditor1.GetTemplate += new GalraBex.SbcEditor.GetTemplateDelegate(this.sbcEditor1_GetTemplate);
            this.sbcEditor1.AddCond += new GalraBex.SbcEditor.AddCondDelegate(this.sbcEditor1_AddCond);
            this.sbcEditor1.GetCondition += new GalraBex.SbcEditor.SbcConditionDelegate(this.sbcEditor1_GetCondition);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddTemp,
            this.toolStripButtonRenameTemp,
            this.toolStripSeparator3,
            this.toolStripButtonCopyTemp,
            this.toolStripButtonCopyTempNoProfiles,
            this.toolStripSeparator1,
            this.toolStripButtonDeleteTemp,
            this.toolStripSeparator11,
            this.toolStripButtonImportTemp,
            this.toolStripButtonExportTemp,
            this.toolStripButtonExportTemps,
            this.toolStripSeparator4,
            this.toolStripButtonAddLay,
            this.toolStripButtonRenameLay,
            this.toolStripButtonCopyLayout,
            this.toolStripButtonCopy2Template,
            this.toolStripSeparator6,
            this.toolStripButtonDeleteLay,
            this.toolStripSeparator5,
            this.toolStripButtonSortAsc,
            this.toolStripButtonClose});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripButtonAddTemp
            // 
            resources.ApplyResources(this.toolStripButtonAddTemp, "toolStripButtonAddTemp");
            this.toolStripButtonAddTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddTemp.Name = "toolStripButtonAddTemp";
            this.toolStripButtonAddTemp.Click += new System.EventHandler(this.toolStripButtonAddTemp_Click);
            // 
            // toolStripButtonRenameTemp
            // 
            resources.ApplyResources(this.toolStripButtonRenameTemp, "toolStripButtonRenameTemp");
            this.toolStripButtonRenameTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRenameTemp.Name = "toolStripButtonRenameTemp";
            this.toolStripButtonRenameTemp.Click += new System.EventHandler(this.toolStripButtonRenameTemp_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripButtonCopyTemp
            // 
            resources.ApplyResources(this.toolStripButtonCopyTemp, "toolStripButtonCopyTemp");
            this.toolStripButtonCopyTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyTemp.Name = "toolStripButtonCopyTemp";
            this.toolStripButtonCopyTemp.Click += new System.EventHandler(this.toolStripButtonCopyTemp_Click);
            // 
            // toolStripButtonCopyTempNoProfiles
            // 
            resources.ApplyResources(this.toolStripButtonCopyTempNoProfiles, "toolStripButtonCopyTempNoProfiles");
            this.toolStripButtonCopyTempNoProfiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyTempNoProfiles.Name = "toolStripButtonCopyTempNoProfiles";
            this.toolStripButtonCopyTempNoProfiles.Click += new System.EventHandler(this.toolStripButtonCopyTempNoProfiles_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButtonDeleteTemp
            // 
            resources.ApplyResources(this.toolStripButtonDeleteTemp, "toolStripButtonDeleteTemp");
            this.toolStripButtonDeleteTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteTemp.Name = "toolStripButtonDeleteTemp";
            this.toolStripButtonDeleteTemp.Click += new System.EventHandler(this.toolStripButtonDeleteTemp_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripButtonImportTemp
            // 
            resources.ApplyResources(this.toolStripButtonImportTemp, "toolStripButtonImportTemp");
            this.toolStripButtonImportTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonImportTemp.Name = "toolStripButtonImportTemp";
            this.toolStripButtonImportTemp.Click += new System.EventHandler(this.toolStripButtonImportTemp_Click);
            // 
            // toolStripButtonExportTemp
            // 
            resources.ApplyResources(this.toolStripButtonExportTemp, "toolStripButtonExportTemp");
            this.toolStripButtonExportTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExportTemp.Name = "toolStripButtonExportTemp";
            this.toolStripButtonExportTemp.Click += new System.EventHandler(this.toolStripButtonExportTemp_Click);
            // 
            // toolStripButtonExportTemps
            // 
            resources.ApplyResources(this.toolStripButtonExportTemps, "toolStripButtonExportTemps");
            this.toolStripButtonExportTemps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExportTemps.Name = "toolStripButtonExportTemps";
            this.toolStripButtonExportTemps.Click += new System.EventHandler(this.toolStripButtonExportTemps_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripButtonAddLay
            // 
            resources.ApplyResources(this.toolStripButtonAddLay, "toolStripButtonAddLay");
            this.toolStripButtonAddLay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddLay.Name = "toolStripButtonAddLay";
            this.toolStripButtonAddLay.Click += new System.EventHandler(this.toolStripButtonAddLay_Click);
            // 
            // toolStripButtonRenameLay
            // 
            resources.ApplyResources(this.toolStripButtonRenameLay, "toolStripButtonRenameLay");
            this.toolStripButtonRenameLay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRenameLay.Name = "toolStripButtonRenameLay";
            this.toolStripButtonRenameLay.Click += new System.EventHandler(this.toolStripButtonRenameLay_Click);
            // 
            // toolStripButtonCopyLayout
            // 
            resources.ApplyResources(this.toolStripButtonCopyLayout, "toolStripButtonCopyLayout");
            this.toolStripButtonCopyLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyLayout.Name = "toolStripButtonCopyLayout";
            this.toolStripButtonCopyLayout.Click += new System.EventHandler(this.toolStripButtonCopyLayout_Click);
            // 
            // toolStripButtonCopy2Template
            // 
            resources.ApplyResources(this.toolStripButtonCopy2Template, "toolStripButtonCopy2Template");
            this.toolStripButtonCopy2Template.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy2Template.Name = "toolStripButtonCopy2Template";
            this.toolStripButtonCopy2Template.Click += new System.EventHandler(this.toolStripButtonCopy2Template_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripButtonDeleteLay
            // 
            resources.ApplyResources(this.toolStripButtonDeleteLay, "toolStripButtonDeleteLay");
            this.toolStripButtonDeleteLay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteLay.Name = "toolStripButtonDeleteLay";
            this.toolStripButtonDeleteLay.Click += new System.EventHandler(this.toolStripButtonDeleteLay_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripButtonSortAsc
            // 
            resources.ApplyResources(this.toolStripButtonSortAsc, "toolStripButtonSortAsc");
            this.toolStripButtonSortAsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSortAsc.Name = "toolStripButtonSortAsc";
            this.toolStripButtonSortAsc.Click += new System.EventHandler(this.toolStripButtonSortAsc_Click);
            // 
            // toolStripButtonClose
            // 
            resources.ApplyResources(this.toolStripButtonClose, "toolStripButtonClose");
            this.toolStripButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonClose.AutoToolTip = false;
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonClose.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            this.toolStripButtonClose.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButtonClose_Paint);
            // 
            // contextMenuStripTree
            // 
            resources.ApplyResources(this.contextMenuStripTree, "contextMenuStripTree");
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameTemplateF2ToolStripMenuItem,
            this.copyTemplateToolStripMenuItem,
            this.copyTemplateWithoutLayoutsToolStripMenuItem,
            this.copyLayoutsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteTemplateDeleteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exportTemplateToolStripMenuItem,
            this.toolStripMenuItem7,
            this.addLayoutToolStripMenuItem,
            this.renameLayoutF2ToolStripMenuItem,
            this.copyLayoutToolStripMenuItem,
            this.copyLayoutToTemplateToolStripMenuItem,
            this.toolStripMenuItem4,
            this.deleteLayoutDeleteToolStripMenuItem,
            this.toolStripMenuItem5,
            this.sortTreeToolStripMenuItem});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            // 
            // renameTemplateF2ToolStripMenuItem
            // 
            resources.ApplyResources(this.renameTemplateF2ToolStripMenuItem, "renameTemplateF2ToolStripMenuItem");
            this.renameTemplateF2ToolStripMenuItem.Name = "renameTemplateF2ToolStripMenuItem";
            this.renameTemplateF2ToolStripMenuItem.Click += new System.EventHandler(this.renameTemplateF2ToolStripMenuItem_Click);
            // 
            // copyTemplateToolStripMenuItem
            // 
            resources.ApplyResources(this.copyTemplateToolStripMenuItem, "copyTemplateToolStripMenuItem");
            this.copyTemplateToolStripMenuItem.Name = "copyTemplateToolStripMenuItem";
            this.copyTemplateToolStripMenuItem.Click += new System.EventHandler(this.copyTemplateToolStripMenuItem_Click);
            // 
            // copyTemplateWithoutLayoutsToolStripMenuItem
            // 
            resources.ApplyResources(this.copyTemplateWithoutLayoutsToolStripMenuItem, "copyTemplateWithoutLayoutsToolStripMenuItem");
            this.copyTemplateWithoutLayoutsToolStripMenuItem.Name = "copyTemplateWithoutLayoutsToolStripMenuItem";
            this.copyTemplateWithoutLayoutsToolStripMenuItem.Click += new System.EventHandler(this.copyTemplateWithoutLayoutsToolStripMenuItem_Click);
            // 
            // copyLayoutsToolStripMenuItem
            // 
            resources.ApplyResources(this.copyLayoutsToolStripMenuItem, "copyLayoutsToolStripMenuItem");
            this.copyLayoutsToolStripMenuItem.Name = "copyLayoutsToolStripMenuItem";
            this.copyLayoutsToolStripMenuItem.Click += new System.EventHandler(this.copyLayoutsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // deleteTemplateDeleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteTemplateDeleteToolStripMenuItem, "deleteTemplateDeleteToolStripMenuItem");
            this.deleteTemplateDeleteToolStripMenuItem.Name = "deleteTemplateDeleteToolStripMenuItem";
            this.deleteTemplateDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteTemplateDeleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // exportTemplateToolStripMenuItem
            // 
            resources.ApplyResources(this.exportTemplateToolStripMenuItem, "exportTemplateToolStripMenuItem");
            this.exportTemplateToolStripMenuItem.Name = "exportTemplateToolStripMenuItem";
            this.exportTemplateToolStripMenuItem.Click += new System.EventHandler(this.exportTemplateToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // addLayoutToolStripMenuItem
            // 
            resources.ApplyResources(this.addLayoutToolStripMenuItem, "addLayoutToolStripMenuItem");
            this.addLayoutToolStripMenuItem.Name = "addLayoutToolStripMenuItem";
            this.addLayoutToolStripMenuItem.Click += new System.EventHandler(this.addLayoutToolStripMenuItem_Click);
            // 
            // renameLayoutF2ToolStripMenuItem
            // 
            resources.ApplyResources(this.renameLayoutF2ToolStripMenuItem, "renameLayoutF2ToolStripMenuItem");
            this.renameLayoutF2ToolStripMenuItem.Name = "renameLayoutF2ToolStripMenuItem";
            this.renameLayoutF2ToolStripMenuItem.Click += new System.EventHandler(this.renameLayoutF2ToolStripMenuItem_Click);
            // 
            // copyLayoutToolStripMenuItem
            // 
            resources.ApplyResources(this.copyLayoutToolStripMenuItem, "copyLayoutToolStripMenuItem");
            this.copyLayoutToolStripMenuItem.Name = "copyLayoutToolStripMenuItem";
            this.copyLayoutToolStripMenuItem.Click += new System.EventHandler(this.copyLayoutToolStripMenuItem_Click);
            // 
            // copyLayoutToTemplateToolStripMenuItem
            // 
            resources.ApplyResources(this.copyLayoutToTemplateToolStripMenuItem, "copyLayoutToTemplateToolStripMenuItem");
            this.copyLayoutToTemplateToolStripMenuItem.Name = "copyLayoutToTemplateToolStripMenuItem";
            this.copyLayoutToTemplateToolStripMenuItem.Click += new System.EventHandler(this.copyLayoutToTemplateToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // deleteLayoutDeleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteLayoutDeleteToolStripMenuItem, "deleteLayoutDeleteToolStripMenuItem");
            this.deleteLayoutDeleteToolStripMenuItem.Name = "deleteLayoutDeleteToolStripMenuItem";
            this.deleteLayoutDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteLayoutDeleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // sortTreeToolStripMenuItem
            // 
            resources.ApplyResources(this.sortTreeToolStripMenuItem, "sortTreeToolStripMenuItem");
            this.sortTreeToolStripMenuItem.Name = "sortTreeToolStripMenuItem";
            this.sortTreeToolStripMenuItem.Click += new System.EventHandler(this.sortTreeToolStripMenuItem_Click);
            // 
            // TemplatesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TemplatesForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStripTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private GalraBex.SbcEditor.MyToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddTemp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonImportTemp;
        private System.Windows.Forms.ToolStripButton toolStripButtonExportTemp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRenameTemp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteTemp;
        private System.Windows.Forms.ToolStripButton toolStripButtonSortAsc;
        private System.Windows.Forms.ImageList imageList1;
        private GalraBex.TemplateControl templateControl1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopyTemp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddLay;
        private System.Windows.Forms.ToolStripButton toolStripButtonRenameLay;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteLay;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopyLayout;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem renameTemplateF2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteTemplateDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exportTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameLayoutF2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem deleteLayoutDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem sortTreeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonExportTemps;
        private System.Windows.Forms.Label label2;
        private GalraBex.SbcEditor sbcEditor1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy2Template;
        private System.Windows.Forms.ToolStripMenuItem copyLayoutToTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopyTempNoProfiles;
        private System.Windows.Forms.ToolStripMenuItem copyTemplateWithoutLayoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyLayoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonClose;
    }
}
