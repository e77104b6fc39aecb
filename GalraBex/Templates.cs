/*
 * A dialog that lists template names as checkable items and reports which ones the user checked,
 * along with a single-file flag. The caller assigns SelectedTemplates before showing it, which
 * fills the list with every item checked. After Export closes the dialog with OK, the caller reads
 * SelectedTemplates and SingleFile.
 */
using System.Windows.Forms;
using System.Collections.Generic;


namespace GalraBex
{
    /*
     * 定義済みの帳票
     * 
     */
    public partial class Templates : Form {
        public Templates() {
            InitializeComponent();

            // Polling every 200 ms keeps Export enabled only while at least one template is
            // checked, covering clicks and the All/Uncheck buttons alike.
            // The timer belongs to components, so disposing the dialog stops it.
            components = new System.ComponentModel.Container();
            Timer t = new Timer(components);
            t.Tick += T_Tick;
            t.Interval = 200;
            t.Start();
        }

        /// <summary>
        /// Reads and writes the checkbox state directly, with no separate backing field.
        /// </summary>
        public bool SingleFile {
            get => checkBoxSingle.Checked;
            set => checkBoxSingle.Checked = value;
        }

        private void T_Tick(object sender, System.EventArgs e) {
            buttonExport.Enabled = checkedListBoxTemplates.CheckedItems.Count > 0;
        }

        /// <summary>
        /// The getter returns each checked item's ToString value in list order. The setter replaces
        /// all items and checks each one, so an empty array leaves Export disabled.
        /// </summary>
        public string[] SelectedTemplates {
            get {
                List<string> list = new List<string>();
                foreach (object file in checkedListBoxTemplates.CheckedItems) {
                    list.Add(file.ToString());
                }
                return list.ToArray();
            }
            set {
                checkedListBoxTemplates.Items.Clear();
                foreach (string item in value) {
                    checkedListBoxTemplates.Items.Add(item, true);
                }
            }
        }

        /// <summary>
        /// Export is re-enabled on the next timer tick, not by this handler.
        /// </summary>
        private void buttonAll_Click(object sender, System.EventArgs e) {
            for (int i = 0; i < checkedListBoxTemplates.Items.Count; ++i) {
                checkedListBoxTemplates.SetItemChecked(i, true);
            }
        }

        private void buttonUncheck_Click(object sender, System.EventArgs e) {
            for (int i = 0; i < checkedListBoxTemplates.Items.Count; ++i) {
                checkedListBoxTemplates.SetItemChecked(i, false);
            }
        }
    }
}
