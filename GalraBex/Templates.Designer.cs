namespace GalraBex {
    partial class Templates {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Templates));
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonUncheck = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.checkedListBoxTemplates = new System.Windows.Forms.CheckedListBox();
            this.checkBoxSingle = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            // 
            // buttonUncheck
            // 
            resources.ApplyResources(this.buttonUncheck, "buttonUncheck");
            this.buttonUncheck.Name = "buttonUncheck";
            this.buttonUncheck.UseVisualStyleBackColor = true;
            this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // checkedListBoxTemplates
            // 
            resources.ApplyResources(this.checkedListBoxTemplates, "checkedListBoxTemplates");
            this.checkedListBoxTemplates.CheckOnClick = true;
            this.checkedListBoxTemplates.FormattingEnabled = true;
            this.checkedListBoxTemplates.Name = "checkedListBoxTemplates";
            // 
            // checkBoxSingle
            // 
            resources.ApplyResources(this.checkBoxSingle, "checkBoxSingle");
            this.checkBoxSingle.Name = "checkBoxSingle";
            this.checkBoxSingle.UseVisualStyleBackColor = true;
            // 
            // Templates
            // 
            this.AcceptButton = this.buttonExport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxSingle);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonUncheck);
            this.Controls.Add(this.checkedListBoxTemplates);
            this.Controls.Add(this.buttonAll);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Templates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonUncheck;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.CheckedListBox checkedListBoxTemplates;
        private System.Windows.Forms.CheckBox checkBoxSingle;
    }
}
