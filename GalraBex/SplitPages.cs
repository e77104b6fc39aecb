/*
 * Edits the content-split settings of a processor: output folder and name pattern, header and
 * footer, top and bottom borders, block spacing, noise percentage, render resolution, page size
 * and barcodes. ToControls copies values from Processor.GetContentSplit() into the controls and
 * FromControls copies them back, so Processor must be set before either of them or the barcode
 * button is used. Every control change handler funnels into FireDirty, which raises Dirty only
 * while enableDirty is true. DestinationVisible can hide the folder and name rows and shift the
 * remaining controls up to close the gap.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using SplitContent;
using SplitContent.Barcode;

namespace GalraBex
{
    /// <summary>
    /// Split pages setup control class
    /// </summary>
    public partial class SplitPages : UserControl
    {
        /// <summary>
        /// Internal dirty functions
        /// </summary>
        #region "Dirty function"

        /// <summary>
        /// Dirty delegate (dirty for save properties)
        /// </summary>
        public delegate void DirtyDelegate();
        /// <summary>
        /// Dirty handling
        /// </summary>
        public event DirtyDelegate Dirty = null;
        /// <summary>
        /// Exec dirty callback if available
        /// </summary>
        private void FireDirty()
        {
            // Dirty is null when nobody has subscribed, so the check avoids invoking a missing
            // delegate.
            if (enableDirty && Dirty != null)
                Dirty();
        }

        #endregion

        /// <summary>
        /// Have to fire dirty delegate
        /// </summary>
        private bool enableDirty = false;
        /// <summary>
        /// Destination has changed visibility (true visible)
        /// </summary>
        private bool destVisible = true;
        /// <summary>
        /// Vertical offset to move group 1 and 2
        /// </summary>
        private int vertOffset = 0;
        /// <summary>
        /// Visual controls destination visibility
        /// </summary>
        public bool DestinationVisible
        {
            get { return destVisible; }
            set
            {
                // Setting the same value again returns here, so the controls are never shifted
                // twice in the same direction.
                if (value != destVisible)
                {
                    Control[] destinationControl = new Control[] { label2, textBoxFolder, buttonFolder, buttonFolderPerc,
                        label3, textBoxName, buttonNamePerc };
                    Control[] move = new Control[] { groupBox1, groupBox2, label11, numericUpDownNoise, label8, numericUpDownResolution,
                    checkBoxA4, buttonBarcodes};
                    // The offset is captured once, on the first change; since destVisible starts
                    // true, that first change is always a hide, taken while the rows are still in
                    // their designer positions. Example: if textBoxName.Bottom is 60, hiding moves
                    // groupBox1 from Y=80 to Y=20, and showing again moves it back to 80.
                    if (vertOffset == 0)
                        vertOffset = textBoxName.Bottom;
                    foreach (Control c in destinationControl)
                        c.Visible = value;
                    foreach (Control c in move)
                        c.Location = new Point(c.Location.X, c.Location.Y + ((value) ? vertOffset : -vertOffset));
                    destVisible = value;
                }
            }
        }

        /// <summary>
        /// Reference to processor to manage
        /// </summary>
        public SBCProcessor Processor
        {
            // Only this control reads the processor; callers can only assign it.
            private get;
            set;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public SplitPages()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Transfer setup from controls to SBC
        /// </summary>
        public void FromControls()
        {
            // GetContentSplit() is called again for each property, and each NumericUpDown decimal
            // is cast to float.
            Processor.GetContentSplit().OutputFolder = textBoxFolder.Text;
            Processor.GetContentSplit().OutputDocname = textBoxName.Text;
            Processor.GetContentSplit().PageHeader = (float)numericUpDownHeader.Value;
            Processor.GetContentSplit().PageFooter = (float)numericUpDownFooter.Value;
            Processor.GetContentSplit().RenderResolution = (float)numericUpDownResolution.Value;
            // An unchecked box stores A3, so any page size other than A4 appears as unchecked in
            // ToControls.
            Processor.GetContentSplit().PageSize = checkBoxA4.Checked ? ContentSplit.pSize.A4 : ContentSplit.pSize.A3;
            Processor.GetContentSplit().BorderTop = (float)numericUpDownTop.Value;
            Processor.GetContentSplit().BorderBottom = (float)numericUpDownBottom.Value;
            Processor.GetContentSplit().BlocksSpace = (float)numericUpDownBlock.Value;
            Processor.GetContentSplit().BorderNoisePerc = (float)numericUpDownNoise.Value;
        }

        /// <summary>
        /// Transfer setup from SBC to controls
        /// </summary>
        public void ToControls()
        {
            enableDirty = false;
            textBoxFolder.Text = Processor.GetContentSplit().OutputFolder;
            textBoxName.Text = Processor.GetContentSplit().OutputDocname;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside Minimum
            // and Maximum. A stored resolution of 150, for example, fails against the minimum of
            // 200, and the remaining fields are then left unloaded, with enableDirty still false.
            numericUpDownHeader.Value = (decimal)Processor.GetContentSplit().PageHeader;
            numericUpDownFooter.Value = (decimal)Processor.GetContentSplit().PageFooter;
            numericUpDownResolution.Value = (decimal)Processor.GetContentSplit().RenderResolution;
            checkBoxA4.Checked = Processor.GetContentSplit().PageSize == ContentSplit.pSize.A4;
            numericUpDownTop.Value = (decimal)Processor.GetContentSplit().BorderTop;
            numericUpDownBottom.Value = (decimal)Processor.GetContentSplit().BorderBottom;
            numericUpDownBlock.Value = (decimal)Processor.GetContentSplit().BlocksSpace;
            numericUpDownNoise.Value = (decimal)Processor.GetContentSplit().BorderNoisePerc;
            // Dirty notifications stay off until the first load from the processor and during
            // each load, so the change events raised by the designer defaults, by ClearFields or
            // by this load itself never mark the setup as unsaved.
            enableDirty = true;
        }

        /// <summary>
        /// Clear user interface field
        /// </summary>
        public void ClearFields()
        {
            // The previous flag is restored rather than forced to true, so clearing before the
            // first load keeps notifications off. Clearing after a load does not report itself,
            // but still lets later edits fire.
            bool dirtyWas = enableDirty;
            enableDirty = false;
            // Personal is the user's documents folder.
            textBoxFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            textBoxName.Text = "%FILENAME%";
            // These values repeat the designer defaults, so a cleared control matches a freshly
            // created one.
            numericUpDownHeader.Value = 0;
            numericUpDownFooter.Value = 0;
            numericUpDownTop.Value = 10;
            numericUpDownBottom.Value = 10;
            numericUpDownBlock.Value = 2;
            numericUpDownNoise.Value = 0.5M;
            numericUpDownResolution.Value = 300;
            checkBoxA4.Checked = false;
            enableDirty = dirtyWas;
        }

        /// <summary>
        /// Dialog to select file folder
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // An empty box skips the check and the dialog opens at its default path.
                if (textBoxFolder.Text.Length > 0)
                {
                    // Any exception from the existence check is ignored, so an unusable path only
                    // means the dialog starts without a preselection.
                    try
                    {
                        if (Directory.Exists(textBoxFolder.Text))
                            fbd.SelectedPath = textBoxFolder.Text;
                    }
                    catch { }
                }
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    textBoxFolder.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Dialog for InputFolder-OutputFolder-FileName percent value
        /// </summary>
        private void buttonFolderPerc_Click(object sender, EventArgs e)
        {
            // Both percent buttons share one menu, and Tag records which text box the chosen item
            // goes into. The menu is shown just under the button by converting its bottom-left
            // corner to screen coordinates.
            contextMenuStripFile.Tag = textBoxFolder;
            contextMenuStripFile.Show(buttonFolderPerc.PointToScreen(new Point(0, buttonFolderPerc.Height)));
        }

        /// <summary>
        /// Dialog for InputFolder-OutputFolder-FileName percent value
        /// </summary>
        private void buttonNamePerc_Click(object sender, EventArgs e)
        {
            contextMenuStripFile.Tag = textBoxName;
            contextMenuStripFile.Show(buttonNamePerc.PointToScreen(new Point(0, buttonNamePerc.Height)));
        }

        /// <summary>
        /// Percentage label click
        /// </summary>
        private void contextMenuStripFile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag is assumed to hold a TextBox, because the menu is only opened by the two
            // percent buttons, which set it first.
            TextBox tb = (TextBox)contextMenuStripFile.Tag;
            string txt = e.ClickedItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            int ins = tb.SelectionStart;
            int selLen = tb.SelectionLength;
            // A negative start is treated as no caret, so the text is appended at the end.
            if (ins < 0)
            {
                ins = tb.Text.Length;
                selLen = 0;
            }
            // Replaces the current selection with the item text. Example: in "abc", with selection
            // start 1 and length 1, inserting "X" gives "aXc" and puts the caret at 2.
            tb.Text = tb.Text.Substring(0, ins) + txt + tb.Text.Substring(ins + selLen);
            tb.SelectionStart = ins + txt.Length;
            // Focus returns to the box, so the user can keep typing at the new caret position.
            tb.Focus();
        }

        /// <summary>
        /// Retrieve barcode setup
        /// </summary>
        private void buttonBarcodes_Click(object sender, EventArgs e)
        {
            // The dialog edits the barcode list and the split key in place. They are written back
            // only on OK, and Dirty is fired explicitly because no control on this form changes
            // for them.
            using (Barcodes bb = new Barcodes())
            {
                bb.Values = Processor.GetContentSplit().Barcodes;
                bb.Value = Processor.GetContentSplit().SplitKey;
                if (bb.ShowDialog() == DialogResult.OK)
                {
                    Processor.GetContentSplit().Barcodes = bb.Values;
                    Processor.GetContentSplit().SplitKey = bb.Value;
                    FireDirty();
                }
            }
        }

        #region "Controls changed"
        /// <summary>
        /// Each change handler below only forwards to FireDirty, so it has effect only after
        /// ToControls has enabled notifications.
        /// </summary>
        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownHeader_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownFooter_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownTop_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownBottom_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownBlock_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownNoise_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void numericUpDownResolution_ValueChanged(object sender, EventArgs e)
        {
            FireDirty();
        }

        private void checkBoxA4_CheckedChanged(object sender, EventArgs e)
        {
            FireDirty();
        }
        #endregion
    }
}
