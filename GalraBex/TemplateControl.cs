/*
 * Edits one SbcTemplate in a tabbed user control. FromTemplate copies the template's settings,
 * fields, barcode choices and conditions into the controls, and ToTemplate writes the edited
 * values back into a template object. The field list box is the working list of areas; adding,
 * deleting, renaming or moving a field keeps the placeholder text boxes, the per-field barcode
 * combo, the two props panels and the conditions editor in step, mostly through UpdateFields.
 * Several buttons open context menus of %...% placeholders that are rebuilt on each click from the
 * current fields, and the picked token is put in at the caret of a target text box. Almost every
 * edit raises the Dirty event through SetDirty, and FromTemplate must run before any field editing
 * because that code uses the template it stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vintasoft.Barcode;
using System.IO;

namespace GalraBex
{
    public partial class TemplateControl : UserControl
    {
        /// <summary>
        /// Set while textBoxField_TextChanged puts the renamed field back into the list box, so
        /// listBoxFields_SelectedIndexChanged does not reload the editors from the field in the
        /// middle of a rename.
        /// </summary>
        bool disableListEvent = false;
        /// <summary>
        /// Raised through SetDirty whenever the user changes anything in this control or in the
        /// conditions editor, so the host can mark the template as changed.
        /// </summary>
        public delegate void DirtyDelegate();
        public event DirtyDelegate Dirty = null;
        /// <summary>
        /// Template last loaded by FromTemplate; it stays null until then, and the add, delete,
        /// select and rename handlers all call into it, so field editing needs a loaded template.
        /// </summary>
        private SbcTemplate crtTemplate = null;

        public TemplateControl()
        {
            InitializeComponent();
            // Both props panels get this control as their parent before any field is loaded, so
            // they can call back into it.
            fieldProps1.SetParent(this);
            stampProps1.SetParent(this);
            // Fills the barcode type list once, in the order the engine returns the types; the
            // per-field choices in comboBoxBc are later matched against these entries by name.
            foreach (BarcodeType btp in VintaEngine.GetBarcodes(true, true))
            {
                if (btp == BarcodeType.None)
                    continue;
                // One more enum value, given here by its raw number, is left out of the list
                // together with None.
                if (btp == (BarcodeType)17179869184L)
                    continue;
                checkedListBoxTypes.Items.Add(btp);
            }
            // With no template loaded yet, the add-field button is disabled and the field editors
            // are cleared.
            EnableControls();
            // The conditions editor asks for the current template's name through this callback,
            // which reads crtTemplate, so it must not fire before FromTemplate.
            conditionsEditor1.GetTemplate += ConditionsEditor1_GetTemplate;
        }
        /// <summary>
        /// Returns the tab pages in their current order as a new array; the array is new, but the
        /// pages are the live controls of this tab control.
        /// </summary>
        public TabPage[] GetTabs()
        {
            var arr=new List<TabPage>();
            foreach(TabPage tp in tabControl1.TabPages)
            {
                arr.Add (tp);
            }
            return arr.ToArray();
        }
        /// <summary>
        /// Answers the conditions editor's request for the template name from the template stored
        /// by FromTemplate.
        /// </summary>
        private string ConditionsEditor1_GetTemplate()
        {
            return crtTemplate.Name;
        }

        /// <summary>
        /// Forwards a layout rename to the conditions editor, which keeps the layout names used in
        /// conditions.
        /// </summary>
        public void RenameLayout(string oldName,string newName)
        {
            conditionsEditor1.RenameLayout(oldName, newName);
        }
        /// <summary>
        /// Forwards a layout deletion to the conditions editor.
        /// </summary>
        public void DeleteLayout(string name)
        {
            conditionsEditor1.DeleteLayout (name);
        }
        /// <summary>
        /// Loads a template into every tab and returns its layouts as an array. crtTemplate is
        /// stored first, because setting the list selection below fires
        /// listBoxFields_SelectedIndexChanged, which reads it. Setting control values also fires
        /// their change handlers, so the Dirty event can be raised while loading.
        /// </summary>
        public SbcLayout[] FromTemplate(SbcTemplate template)
        {
            crtTemplate = template;
            textBoxFolder.Text = template.OutputFolder;
            textBoxData.Text = template.DataFolder;
            textBoxFileName.Text = template.DataFileName;
            checkBoxSingle.Checked = template.Single;
            checkBoxLink.Checked = template.Link;
            checkBoxAuto.Checked = template.Auto;
            trackBarScan.Value = template.Scan;
            labelScanValue.Text = template.Scan.ToString();
            checkBoxPageImage.Checked = template.PageImage;
            textBoxDate.Text=template.DateFormat;
            textBoxTime.Text = template.TimeFormat;
            textBoxFile.Text = template.FileName;
            checkBoxRemove.Checked = template.White;
            textBoxIdx.Text=template.IdxSyntax;
            textBoxSep.Text = template.IdxSep;
            textBoxString.Text = template.IdxDelim;
            checkBoxHeaderXlsx.Checked = template.XlsxHeader;
            checkBoxHeaderCsv.Checked = template.CsvHeader;
            textBoxSheet.Text = template.SheetName;
            checkBoxXml.Checked = template.XmlOutput;
            checkBoxRelative.Checked = template.XmlRelative;
            checkBoxXlsx.Checked = template.XlsxOutput;
            checkBoxCsv.Checked = template.CsvOutput;
            textBoxExt.Text = template.CsvExt;

            float perc = template.Perc;
            // The stored percentage is brought into the range of numericUpDownRemove, 0.1 to 10,
            // before it is assigned, since NumericUpDown throws on values outside Minimum and
            // Maximum. For example 0.05 or 12 both become 0.5, while 2.5 is kept.
            if (perc < 0.1f || perc > 10.0)
                perc = 0.5f;
            numericUpDownRemove.Value=(decimal)perc;
            comboBoxExisting.SelectedIndex=template.Existing;
            checkBoxBlankText.Checked=template.CheckText;
            // The counter is not part of the template object; it is read from SbcCounter by
            // template name, and any value above the box's maximum of 999999 starts again at 1.
            decimal cn=SbcCounter.GetCounter(template.Name);
            if (cn > numericUpDownCounter.Maximum)
                cn = 1;
            numericUpDownCounter.Value = cn;

            // The field list and the import menu are rebuilt from the template, one entry per
            // field, and both keep the order that GetFields returns.
            listBoxFields.Items.Clear();
            contextMenuStripImp.Items.Clear();
            foreach (SbcField field in template.GetFields(true,true))
            {
                listBoxFields.Items.Add(field);
                contextMenuStripImp.Items.Add(field.Name);
            }
            // Selecting the first field fills the field editors through the SelectedIndexChanged
            // handler; with no fields the editors are cleared directly.
            if (listBoxFields.Items.Count > 0)
                listBoxFields.SelectedIndex = 0;
            else
                ClearField();
            textBoxTitle.Text = template.Title;
            textBoxAuthor.Text = template.Author;
            textBoxSubject.Text = template.Subject;
            textBoxKeywords.Text = template.Keywords;
            checkBoxSource.Checked=template.SourceProps;
            // UpdateFields must run before SetBarcodeData, because it builds the comboBoxBc
            // entries that SetBarcodeData then fills with the saved barcode types.
            UpdateFields();
            SetBarcodeData(template.BarcodeData);
            // The conditions editor gets the template's condition tree and then each of its split
            // and page settings, one property at a time.
            conditionsEditor1.SetCondition(template.Condition, null);
            conditionsEditor1.SplitDocument=template.SplitDocument;
            conditionsEditor1.Append=template.Append;
            conditionsEditor1.Mem = template.Mem;
            conditionsEditor1.RemoveBlank=template.RemoveBlank;
            conditionsEditor1.RemovePages = template.RemovePages;
            conditionsEditor1.Pages = template.Pages;
            conditionsEditor1.SplitPages = template.SplitPages;
            conditionsEditor1.SplitOnChange = template.SplitOnChange;
            conditionsEditor1.SplitOnCondition = template.SplitOnCondition;
            conditionsEditor1.SplitCount = template.SplitCount;
            conditionsEditor1.SplitArea = template.SplitArea;
            // The enable state is worked out again last, once all values and the field list are in
            // place.
            EnablePerc();
            EnableControls();
            return template.Layouts.ToArray();
        }
        //Updates the list of fields
        internal void UpdateFields()
        {
            // fieldsNames and allFieldsNames are filled with the same text, field.ToString(), one
            // entry per field in list order.
            List<string> fieldsNames = new List<string>();
            List<string> allFieldsNames = new List<string>();
            List<SbcField> fields = new List<SbcField>();
            foreach (SbcField field in listBoxFields.Items)
            {
                fieldsNames.Add(field.ToString ());
                fields.Add(field);
                allFieldsNames.Add(field.ToString());
            }
            conditionsEditor1.SetFields(fieldsNames.ToArray ()); //passes the fields list to the conditions editor
            List<string> areas = new List<string>();
            foreach (SbcField field2 in listBoxFields.Items)
                areas.Add(field2.Name);

            // The props panels get the field names as the list of areas they may refer to.
            fieldProps1.SetAreas(areas.ToArray());
            stampProps1.SetAreas(areas.ToArray());
            //fix bc fields
            List<BcItem> toRemove=new List<BcItem>();
            // First pass over comboBoxBc: an entry is dropped when its text matches no field name,
            // compared without case, unless its Field starts with "<". For fields "A" and "b" and
            // entries "a", "C" and "<x>", only "C" is removed.
            foreach (BcItem bcItem in comboBoxBc.Items)
            {
                bool equals = false;
                string bcStr = bcItem.ToString().ToLower();
                foreach (string fld in allFieldsNames)
                {
                    if (fld.ToLower() == bcStr)
                    {
                        equals = true;
                        break;
                    }
                }
                if (!equals && !bcItem.Field.StartsWith("<"))
                    toRemove.Add(bcItem);
            }
            foreach (var bcItem in toRemove)
                comboBoxBc.Items.Remove (bcItem); //deletes items that no longer exist in the list of fields
            // Second pass: each field name with no entry yet, compared without case, gets a new
            // BcItem. Continuing the example, "b" is added; as the combo is sorted, it is put in
            // alphabetical place.
            foreach (string fld in allFieldsNames)
            {
                bool equals = false;
                foreach (BcItem bcItem in comboBoxBc.Items)
                {
                    if (bcItem.ToString().ToLower() == fld.ToLower())
                    {
                        equals = true;
                        break;
                    }
                }
                if (!equals) 
                    comboBoxBc.Items.Add(new BcItem(fld));
            }
            // When nothing is selected yet, the first entry is chosen, which shows its barcode
            // types through comboBoxBc_SelectedIndexChanged.
            if (comboBoxBc.SelectedIndex < 0 && comboBoxBc.Items.Count > 0)
                comboBoxBc.SelectedIndex = 0;
            // The barcode type list and its Clear and All buttons are usable only while at least
            // one field entry exists.
            buttonClear.Enabled = buttonAll.Enabled = checkedListBoxTypes.Enabled = comboBoxBc.Items.Count > 0;
        }
        /// <summary>
        /// Empties the name box and both props panels when the template has no field to show.
        /// </summary>
        private void ClearField()
        {
            textBoxField.Clear();
            fieldProps1.ClearFields ();
            stampProps1.ClearFields();
        }
        /// <summary>
        /// Writes every control's value into the given template. Barcode data is taken first, from
        /// the BcItems in comboBoxBc rather than from the check boxes.
        /// </summary>
        public void ToTemplate(SbcTemplate template, TabPage[] pages = null)
        {
            GetBarcodeData(template.BarcodeData);
            // The three path texts are trimmed; the date, time, file and index texts are stored
            // exactly as typed.
            template.OutputFolder = textBoxFolder.Text.Trim();
            template.DataFolder = textBoxData.Text.Trim();
            template.DataFileName = textBoxFileName.Text.Trim();
            template.Single = checkBoxSingle.Checked;
            template.Link = checkBoxLink.Checked;
            template.Auto = checkBoxAuto.Checked;
            template.Scan = trackBarScan.Value;
            template.PageImage = checkBoxPageImage.Checked;
            template.DateFormat = textBoxDate.Text;
            template.TimeFormat = textBoxTime.Text;
            template.FileName = textBoxFile.Text;
            template.IdxSyntax = textBoxIdx.Text;
            template.IdxSep = textBoxSep.Text;
            template.IdxDelim = textBoxString.Text;
            template.XlsxHeader = checkBoxHeaderXlsx.Checked;
            template.CsvHeader = checkBoxHeaderCsv.Checked;
            template.SheetName = textBoxSheet.Text;
            template.XmlOutput = checkBoxXml.Checked;
            template.XmlRelative = checkBoxRelative.Checked;
            template.XlsxOutput = checkBoxXlsx.Checked;
            template.CsvOutput = checkBoxCsv.Checked;
            template.CsvExt= textBoxExt.Text;
            template.White = checkBoxRemove.Checked;
            template.Perc = (float)numericUpDownRemove.Value;
            template.Title=textBoxTitle.Text;
            template.Author = textBoxAuthor.Text;
            template.Subject = textBoxSubject.Text;
            template.Keywords = textBoxKeywords.Text;
            template.SourceProps = checkBoxSource.Checked;
            // The counter goes to SbcCounter under the template name, not into the template
            // object; the box allows up to 999999, which fits in an int.
            SbcCounter.SetCounter(template.Name, (int)numericUpDownCounter.Value);
            // The template's fields are replaced by the list box's fields in list order, so moving
            // a field up or down changes the template's field order only here.
            template.ClearFields();
            foreach (SbcField field in listBoxFields.Items)
            {
                template.AddField(field);
            }
            template.Existing = comboBoxExisting.SelectedIndex;
            template.CheckText = checkBoxBlankText.Checked;
            // The condition is cleared first so the editor writes a fresh tree into it instead of
            // adding to the old one.
            template.Condition.Clear();
            conditionsEditor1.GetCondition(template.Condition, null);
            template.SplitDocument = conditionsEditor1.SplitDocument;
            template.Append = conditionsEditor1.Append;
            template.Mem = conditionsEditor1.Mem;
            template.RemoveBlank = conditionsEditor1.RemoveBlank;
            template.RemovePages = conditionsEditor1.RemovePages;
            template.Pages = conditionsEditor1.Pages;
            template.SplitPages = conditionsEditor1.SplitPages;
            template.SplitOnChange = conditionsEditor1.SplitOnChange;
            template.SplitOnCondition = conditionsEditor1.SplitOnCondition;
            template.SplitCount = conditionsEditor1.SplitCount;
            template.SplitArea = conditionsEditor1.SplitArea;
        }

        /// <summary>
        /// Opens a folder picker for the output folder, starting at the current text when that
        /// folder exists.
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (textBoxFolder.Text.Length > 0)
                {
                    // Any exception from checking or presetting the path is ignored, and the
                    // dialog then opens at its default place.
                    try
                    {
                        if (Directory.Exists(textBoxFolder.Text))
                            folderBrowserDialog.SelectedPath = textBoxFolder.Text;
                    }
                    catch
                    {
                    }
                }
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxFolder.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Rebuilds and shows the placeholder menu for the output folder. The menu has nine fixed
        /// entries, eight tokens and a separator, and everything after them is the per-field
        /// entries from the last opening, so those are removed before the current fields are added.
        /// </summary>
        private void buttonFolderPerc_Click(object sender, EventArgs e)
        {
            while (contextMenuStripDest.Items.Count>9)
                contextMenuStripDest.Items.RemoveAt(contextMenuStripDest.Items.Count - 1);
            // The creation date and time tokens are shown here, since PercentPressed hides them
            // for the metadata boxes.
            creationDateCREATIONDATEToolStripMenuItem.Visible = true;
            creationTimeCREATIONTIMEToolStripMenuItem.Visible = true;

            // Each field becomes a "%AREA-name%" entry whose submenu adds a barcode property. The
            // handler is attached to items created now, which were all removed again at the next
            // opening.
            foreach (SbcField field in listBoxFields.Items)
            {
                var item = contextMenuStripDest.Items.Add("%AREA-" + field.ToString()+"%");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_read");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_processed");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_page");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_type");
                (item as ToolStripMenuItem).DropDownItemClicked += TemplateControl_DropDownItemClicked1;
            }
            if (contextMenuStripDest.Items.Count>0)
            {
                contextMenuStripDest.Show(buttonFolderPerc.PointToScreen(new System.Drawing.Point(0, buttonFolderPerc.Height)));
                // The Tag names the text box to edit, and both click handlers read it; Show does
                // not block, so it is set before the user can pick an entry.
                contextMenuStripDest.Tag=textBoxFolder;
            }
        }

        /// <summary>
        /// Handles a submenu pick on the output folder menu: the parent entry's token gets the
        /// picked property put in before its last '%'. For a parent text "%AREA-Invoice%" that
        /// TrimPerc leaves with its closing '%', picking "bc_read" gives "%AREA-Invoice-bc_read%".
        /// </summary>
        private void TemplateControl_DropDownItemClicked1(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt=(e.ClickedItem as ToolStripMenuItem).OwnerItem.Text;
            TextBox tb = (TextBox)contextMenuStripDest.Tag;
            txt = SBCProcessor.TrimPerc(txt);
            var idx=txt.LastIndexOf('%');
            txt = txt.Substring(0, idx) + "-" + e.ClickedItem.Text + "%";
            // The token replaces the selected text, or is put in at the caret. For text "abc" with
            // SelectionStart 1 and SelectionLength 1, the token "X" gives "aXc" and the caret
            // moves to 2. A negative start appends at the end.
            int idxStart = tb.SelectionStart;
            int selLen = tb.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = tb.Text.Length;
                selLen = 0;
            }
            tb.Text = tb.Text.Substring(0, idxStart) + txt + tb.Text.Substring(idxStart + selLen);
            tb.SelectionStart = idxStart + txt.Length;
            tb.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        /// <summary>
        /// Builds and shows the placeholder menu for the output file name: ten fixed entries are
        /// kept, then a counter token from the resources, a separator and the per-field entries are
        /// added.
        /// </summary>
        private void buttonFilePerc_Click(object sender, EventArgs e)
        {
            // The Tag is set before the menu opens, and contextMenuStripFile_ItemClicked reads it
            // without a null check.
            contextMenuStripFile.Tag = textBoxFile;
            while (contextMenuStripFile.Items.Count > 10)
                contextMenuStripFile.Items.RemoveAt(contextMenuStripFile.Items.Count - 1);
            contextMenuStripFile.Items.Add(GalraBex.Properties.Resources.cnt);
            contextMenuStripFile.Items.Add(new ToolStripSeparator());
            foreach (SbcField field in listBoxFields.Items)
            {
                var item = contextMenuStripFile.Items.Add("%AREA-" + field.ToString()+ "%");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_read");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_processed");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_page");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_type");
                (item as ToolStripMenuItem).DropDownItemClicked += TemplateControl_DropDownItemClicked2;
            }
            contextMenuStripFile.Show(buttonFilePerc.PointToScreen(new System.Drawing.Point(0, buttonFilePerc.Height)));
        }

        /// <summary>
        /// Same token building as the output folder submenu, but the token always goes into
        /// textBoxFile.
        /// </summary>
        private void TemplateControl_DropDownItemClicked2(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = (e.ClickedItem as ToolStripMenuItem).OwnerItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            var idx = txt.LastIndexOf('%');
            txt = txt.Substring(0, idx) + "-" + e.ClickedItem.Text + "%";
            int idxStart = textBoxFile.SelectionStart;
            int selLen = textBoxFile.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = textBoxFile.Text.Length;
                selLen = 0;
            }
            textBoxFile.Text = textBoxFile.Text.Substring(0, idxStart) + txt + textBoxFile.Text.Substring(idxStart + selLen);
            textBoxFile.SelectionStart = idxStart + txt.Length;
            textBoxFile.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        /// <summary>
        /// Builds the same destination menu as the output folder button, with creation date and
        /// time shown, but field submenus write into textBoxData.
        /// </summary>
        private void buttonDataPerc_Click(object sender, EventArgs e)
        {
            while (contextMenuStripDest.Items.Count > 9)
                contextMenuStripDest.Items.RemoveAt(contextMenuStripDest.Items.Count - 1);
            creationDateCREATIONDATEToolStripMenuItem.Visible = true;
            creationTimeCREATIONTIMEToolStripMenuItem.Visible = true;
            foreach (SbcField field in listBoxFields.Items)
            {
                var item = contextMenuStripDest.Items.Add("%AREA-" + field.ToString() + "%");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_read");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_processed");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_page");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_type");
                (item as ToolStripMenuItem).DropDownItemClicked += TemplateControl_DropDownItemClicked3;
            }
            if (contextMenuStripDest.Items.Count > 0)
            {
                contextMenuStripDest.Show(buttonDataPerc.PointToScreen(new System.Drawing.Point(0, buttonDataPerc.Height)));
                contextMenuStripDest.Tag = textBoxData;
            }
        }

        /// <summary>
        /// Puts a field property token into textBoxData at the caret or over the selection, built
        /// the same way as for the output folder.
        /// </summary>
        private void TemplateControl_DropDownItemClicked3(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = (e.ClickedItem as ToolStripMenuItem).OwnerItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            var idx = txt.LastIndexOf('%');
            txt = txt.Substring(0, idx) + "-" + e.ClickedItem.Text + "%";
            int idxStart = textBoxData.SelectionStart;
            int selLen = textBoxData.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = textBoxData.Text.Length;
                selLen = 0;
            }
            textBoxData.Text = textBoxData.Text.Substring(0, idxStart) + txt + textBoxData.Text.Substring(idxStart + selLen);
            textBoxData.SelectionStart = idxStart + txt.Length;
            textBoxData.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        /// <summary>
        /// Folder picker for the data folder, preset from textBoxData when that folder exists.
        /// </summary>
        private void buttonData_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (textBoxData.Text.Length > 0)
                {
                    try
                    {
                        if (Directory.Exists(textBoxData.Text))
                            folderBrowserDialog.SelectedPath = textBoxData.Text;
                    }
                    catch
                    {
                    }
                }
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxData.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// Raises Dirty when someone is subscribed; without a subscriber, changes are not reported
        /// anywhere.
        /// </summary>
        public void SetDirty()
        {
            if (null != Dirty)
                Dirty();
        }

        /// <summary>
        /// Handles a top-level pick on the destination menu and puts the entry's text, after
        /// TrimPerc, into the text box in the Tag. The Tag is cleared after use, so a second
        /// ItemClicked for the same opening does nothing until a button sets it again.
        /// </summary>
        private void contextMenuStripDest_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (contextMenuStripDest.Tag == null) return;
            TextBox tb = (TextBox)contextMenuStripDest.Tag;
            contextMenuStripDest.Tag = null;
            string txt = e.ClickedItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            int idxStart = tb.SelectionStart;
            int selLen = tb.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = tb.Text.Length;
                selLen = 0;
            }
            tb.Text = tb.Text.Substring(0, idxStart) + txt + tb.Text.Substring(idxStart + selLen);
            tb.SelectionStart = idxStart + txt.Length;
            tb.Focus();
            // Picking a field entry itself closes the menu instead of leaving its submenu open.
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
            SetDirty();
        }

        /// <summary>
        /// Top-level pick on the file menu: the entry text, passed through TrimPerc, goes into the
        /// Tag's text box at the caret. Unlike the destination menu, the Tag is kept between picks.
        /// </summary>
        private void contextMenuStripFile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            TextBox tb = (TextBox)contextMenuStripFile.Tag;
            string txt = e.ClickedItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            int idxStart = tb.SelectionStart;
            int selLen = tb.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = tb.Text.Length;
                selLen = 0;
            }
            tb.Text = tb.Text.Substring(0, idxStart) + txt + tb.Text.Substring(idxStart + selLen);
            tb.SelectionStart = idxStart + txt.Length;
            tb.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        /// <summary>
        /// The next handlers only report an edit; they store nothing, since ToTemplate reads the
        /// controls directly.
        /// </summary>
        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxFile_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void numericUpDownCounter_KeyPress(object sender, KeyPressEventArgs e)
        {
            SetDirty();
        }

        private void numericUpDownCounter_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxData_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxIdx_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Reports an edit through SetDirty, like the handlers around it.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        //checks if the fields list is not empty
        private void EnablePerc()
        {
            // The three placeholder buttons are useful only with at least one field, since their
            // menus list field tokens.
            bool enable = listBoxFields.Items.Count > 0;
            buttonFolderPerc.Enabled = enable;
            buttonDataPerc.Enabled = enable;
            buttonFilePerc.Enabled = enable;
        }

        //adds a new field
        private void buttonAddField_Click(object sender, EventArgs e)
        {
            // Chooses a unique default name. Only an existing "new field", compared without case,
            // starts the search; then "new field 1", "new field 2" and so on are tried. With "new
            // field" and "new field 1" present, the result is "new field 2"; with only "new field
            // 1" present, "new field" itself is used.
            string newFieldName = "new field";
            foreach (SbcField field in listBoxFields.Items)
            {
                if (field.Name.ToLower() == newFieldName) //if the list contains "new field", change the name
                { 
                    int crt = 1;
                    while (true)
                    {
                        string s1 = newFieldName + " " + crt.ToString();
                        bool exists1 = false;
                        foreach (SbcField field1 in listBoxFields.Items)
                        {
                            if (field1.Name.ToLower() == s1)
                            {
                                exists1 = true;
                                break;
                            }
                        }
                        if (!exists1)
                        {
                            newFieldName = s1;
                            break;
                        }
                        crt++;
                    }
                    break;
                }
            }

            // The field is created and added to the template at once, as well as to the list;
            // Items.Add returns the new index, and selecting it loads the field into the editors.
            var field2 = crtTemplate.CreateField(newFieldName);//adds new field
            crtTemplate.AddField(field2);
            listBoxFields.SelectedIndex = listBoxFields.Items.Add(field2);
            SetDirty();
            EnablePerc();
            UpdateFields();
            // Focus moves to the name box so the user can type over the default name; the Enter
            // handler then records that name for the rename on Leave.
            textBoxField.Focus();
        }

        public void EnableControls()
        {
            // A field can be added only once a template is loaded by FromTemplate.
            buttonAddField.Enabled = crtTemplate != null;
            labelField.Enabled = listBoxFields.SelectedIndex >= 0;
            labelFields.Enabled = true;
            listBoxFields.Enabled = true;
            // With no selection the name box is emptied and every per-field button is disabled.
            if (listBoxFields.SelectedIndex < 0)
            {
                textBoxField.Text = "";
                textBoxField.Enabled = false;
                labelField.Enabled = false;
                buttonDeleteField.Enabled = false;
                buttonMoveFieldUp.Enabled = false;
                buttonMoveFieldDown.Enabled = false;
            }
            else
            {
                buttonDeleteField.Enabled = true;
                textBoxField.Enabled = true;
                labelField.Enabled = true;
                
                // Move buttons follow the position: with three fields and the last one selected,
                // Up is enabled and Down is not.
                buttonMoveFieldUp.Enabled = listBoxFields.SelectedIndex > 0;
                buttonMoveFieldDown.Enabled = listBoxFields.SelectedIndex < listBoxFields.Items.Count - 1;
            }
            fieldProps1.EnableControls ();
        }

        /// <summary>
        /// Lists the nine placeholder tokens one field can appear in, each "%AREA-name-property%",
        /// used to strip a deleted field from the path boxes.
        /// </summary>
        private string[] GetFieldPercents(string name)
        {
            List<string> tps=new List<string>();
            tps.Add("%AREA-"+name+"-bc_read%");
            tps.Add("%AREA-" + name + "-bc_dir%");
            tps.Add("%AREA-" + name + "-bc_left%");
            tps.Add("%AREA-" + name + "-bc_top%");
            tps.Add("%AREA-" + name + "-bc_width%");
            tps.Add("%AREA-" + name + "-bc_height%");
            tps.Add("%AREA-" + name + "-bc_processed%");
            tps.Add("%AREA-" + name + "-bc_type%");
            tps.Add("%AREA-" + name + "-bc_page%");
            return tps.ToArray();
        }
        /// <summary>
        /// Removes the selected field from the list and from the template, then removes its tokens
        /// from the folder, file, index and data boxes. Only the nine suffixed forms from
        /// GetFieldPercents are removed; a bare "%AREA-name%" stays in the text.
        /// </summary>
        private void buttonDeleteField_Click(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex < 0) return;
            string name = listBoxFields.SelectedItem.ToString();
            listBoxFields.Items.RemoveAt(listBoxFields.SelectedIndex);
            EnableControls();
            SetDirty();
            EnablePerc();
            crtTemplate.DeleteField(name);
            foreach (var fld in GetFieldPercents(name))
            {
                textBoxFolder.Text=textBoxFolder.Text.Replace(fld ,"");
                textBoxFile.Text = textBoxFile.Text.Replace(fld, "");
                textBoxIdx.Text = textBoxIdx.Text.Replace(fld, "");
                textBoxData.Text = textBoxData.Text.Replace(fld, "");
            }
            // UpdateFields drops the deleted field's barcode entry and area, and the conditions
            // editor is told the field now maps to an empty name.
            UpdateFields();
            conditionsEditor1.UpdateConditions(name, "");
        }

        /// <summary>
        /// Swaps the selected field with the one above and moves the selection with it, so the same
        /// field stays selected. The template gets the new order only in ToTemplate.
        /// </summary>
        private void buttonMoveFieldUp_Click(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex > 0)
            {
                var f1 = listBoxFields.Items[listBoxFields.SelectedIndex - 1] as SbcField;
                var f2 = listBoxFields.Items[listBoxFields.SelectedIndex] as SbcField;
                listBoxFields.Items[listBoxFields.SelectedIndex - 1] = f2;
                listBoxFields.Items[listBoxFields.SelectedIndex] = f1;
                listBoxFields.SelectedIndex--;
                SetDirty();
            }
        }

        /// <summary>
        /// Swaps the selected field with the one below; with nothing selected, index -1 passes the
        /// check when the list has items.
        /// </summary>
        private void buttonMoveFieldDown_Click(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex < listBoxFields.Items.Count-1)
            {
                var f1 = listBoxFields.Items[listBoxFields.SelectedIndex + 1] as SbcField;
                var f2 = listBoxFields.Items[listBoxFields.SelectedIndex] as SbcField;
                listBoxFields.Items[listBoxFields.SelectedIndex + 1] = f2;
                listBoxFields.Items[listBoxFields.SelectedIndex] = f1;
                listBoxFields.SelectedIndex++;
                SetDirty();
            }
        }

        /// <summary>
        /// Loads the selected field into the name box, both props panels and the stamp check box.
        /// </summary>
        private void listBoxFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!disableListEvent && listBoxFields.SelectedItem != null)
            {
                // Selecting a field must not on its own leave the template dirty: the flag is read
                // before the editors are filled, cleared afterwards, and set again only if it was
                // set before.
                bool isDirty = crtTemplate.IsDirty();
                textBoxField.Text = listBoxFields.SelectedItem.ToString();
                SbcField field = (SbcField)(listBoxFields.Items[listBoxFields.SelectedIndex]);
                fieldProps1.SetValues(field);
                stampProps1.SetValues(field);
                crtTemplate.ResetDirty();
                // Setting the stamp check box fires checkBoxStamp_CheckedChanged when the value
                // changes, which shows the matching props panel.
                checkBoxStamp.Checked=field.StampType;
                if (isDirty) crtTemplate.SetDirty();
                EnableControls();
            }
        }

        /// <summary>
        /// Renames the selected field as the user types. Blank text and any name already used,
        /// compared without case and trimmed, are ignored, so typing the field's own name again
        /// changes nothing.
        /// </summary>
        private void textBoxField_TextChanged(object sender, EventArgs e)
        {
            string newText = textBoxField.Text;
            if (newText.Trim().Length == 0) return;
            foreach (SbcField field in listBoxFields.Items)
            {
                if (field.Name.ToLower().Trim() == newText.ToLower().Trim())
                {
                    return;
                }
            }
            if (listBoxFields.SelectedIndex < 0) return;
            // Putting the field back into the list refreshes its text but can raise
            // SelectedIndexChanged; the flag keeps that handler from reloading the editors.
            disableListEvent = true;
            SbcField f = (SbcField)listBoxFields.Items[listBoxFields.SelectedIndex];
            // Tokens are matched with the trailing "-", so renaming "Inv" to "Invo" turns
            // "%AREA-Inv-bc_read%" into "%AREA-Invo-bc_read%" and leaves "%AREA-Invoice-bc_read%"
            // alone.
            string oldName = "%AREA-" + f.Name + "-";
            f.Name = newText;
            listBoxFields.Items[listBoxFields.SelectedIndex] = f;
            string newName = "%AREA-" + f.Name + "-";
            textBoxFolder.Text=textBoxFolder.Text.Replace(oldName, newName);
            textBoxFile.Text = textBoxFile.Text.Replace(oldName, newName);
            textBoxIdx.Text= textBoxIdx.Text.Replace(oldName, newName);
            textBoxData.Text = textBoxData.Text.Replace(oldName, newName);
            SetDirty();
            disableListEvent = false;
        }

        /// <summary>
        /// Blocks the characters \ / : * ? " | &lt; &gt; in field names; any other key, Backspace
        /// included, marks that the name was typed, so Leave carries out the rename.
        /// </summary>
        private void textBoxField_KeyPress(object sender, KeyPressEventArgs e)
        {
            string invalidChars = "\\/:*?\"|<>";
            if (invalidChars.IndexOf(e.KeyChar) >= 0)
                e.Handled = true;
            else
                keyPressed=true;
        }
        /// <summary>
        /// Returns the selected field, or null when nothing is selected.
        /// </summary>
        public SbcField GetSbcField()
        {
            if (listBoxFields.SelectedIndex < 0)
                return null;
            return (SbcField)listBoxFields.Items[listBoxFields.SelectedIndex];
        }

        /// <summary>
        /// Passes the conditions editor's edits on as this control's Dirty event.
        /// </summary>
        private void conditionsEditor1_Dirty()
        {
            SetDirty();
        }
        /// <summary>
        /// Gives the conditions editor the layout names it can offer.
        /// </summary>
        public void SetLayouts(string[] layouts)
        {
            conditionsEditor1.SetLayouts(layouts);
        }

        /// <summary>
        /// Checks every barcode type; each check goes through checkedListBoxTypes_ItemCheck, which
        /// stores the codes for the selected field entry.
        /// </summary>
        private void buttonAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                checkedListBoxTypes.SetItemChecked(i, true);
            SetDirty();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearBarcodes();
        }
        /// <summary>
        /// Resets the list to only Code39 checked, comparing item text without case. From the Clear
        /// button this also rewrites the selected entry's codes through ItemCheck; from
        /// ShowBarcodes that handler is skipped.
        /// </summary>
        private void ClearBarcodes()
        {
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                checkedListBoxTypes.SetItemChecked(i, checkedListBoxTypes.Items[i].ToString().ToLower()=="code39");
            SetDirty();
        }
        /// <summary>
        /// Rebuilds the barcode dictionary from comboBoxBc, one key per entry text, each holding a
        /// copy of that entry's codes.
        /// </summary>
        public void GetBarcodeData(BarcodeData bc)
        {
            bc.Barcodes.Clear();
            foreach (BcItem bctp in comboBoxBc.Items)
            {
                // If two entries have the same text, the later one's codes replace the earlier
                // ones, because the list is cleared before filling.
                if (!bc.Barcodes.ContainsKey(bctp.ToString()))
                    bc.Barcodes[bctp.ToString()]=new List <BarcodeType >();
                bc.Barcodes[bctp.ToString()].Clear();
                foreach (BarcodeType btp in bctp.Codes)
                {
                    bc.Barcodes[bctp.ToString()].Add(btp);
                }
            }
        }
        /// <summary>
        /// Gives every entry whose Field equals the name exactly, with case, the passed list
        /// itself, so later changes to that list show in the entry.
        /// </summary>
        public void ChangeBarcodes(string field, List<BarcodeType > types)
        {
            foreach (BcItem bctp in comboBoxBc.Items)
            {
                if(bctp.Field==field)
                    bctp.Codes=types;
            }
        }
        /// <summary>
        /// Copies saved barcode types into the matching combo entries; an entry with no saved data
        /// gets Code128 only. The check boxes are then refreshed for the selected entry.
        /// </summary>
        public void SetBarcodeData(BarcodeData bc)
        {
            foreach (BcItem bctp in comboBoxBc.Items)
            {
                if (bc.Barcodes.ContainsKey(bctp.ToString()))
                {
                    bctp.Codes.Clear();
                    bctp.Codes.AddRange(bc.Barcodes[bctp.ToString()]);
                }
                else
                {
                    bctp.Codes.Clear();
                    bctp.Codes.Add(BarcodeType.Code128);
                }
            }
            ShowBarcodes();
        }

        /// <summary>
        /// Set while ShowBarcodes checks boxes in code, so those checks are not taken as user edits
        /// that rewrite the entry's codes.
        /// </summary>
        private bool skipCheckEvent = false;
        /// <summary>
        /// Rebuilds the selected entry's codes from the whole list. ItemCheck fires before the box
        /// changes, so the clicked item's state comes from e.NewValue and every other item's from
        /// its current state. With A checked and B being checked, the codes become A, B in list
        /// order.
        /// </summary>
        private void checkedListBoxTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (skipCheckEvent) return;
            if (comboBoxBc.SelectedIndex < 0) return;
            var bct = comboBoxBc.SelectedItem as BcItem;
            bct.Codes.Clear();
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
            {
                if (e.Index == i)
                {
                    if (e.NewValue == CheckState.Checked)
                        bct.Codes.Add((BarcodeType)checkedListBoxTypes.Items[i]);
                }
                else
                {
                    if (checkedListBoxTypes.GetItemCheckState(i) == CheckState.Checked)
                        bct.Codes.Add((BarcodeType)checkedListBoxTypes.Items[i]);
                }
            }
            SetDirty();
        }
        /// <summary>
        /// Reports an edit; with a field selected the wait cursor is set and put back at once.
        /// </summary>
        private void checkBoxMap_CheckedChanged(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                Cursor = Cursors.WaitCursor;
                Cursor = Cursors.Default;
            }
            SetDirty();
        }

        //updates the list of barcodes
        private void ShowBarcodes()
        {
            // Check boxes set below must not write back into the entry, so ItemCheck is muted
            // until the end.
            skipCheckEvent = true;
            // With no field selected (no fields, or the selected one just removed, which Mono
            // reports as a change), the boxes fall back to the cleared default.
            if (comboBoxBc.SelectedItem==null)
            {
                ClearBarcodes();
            }
            else
            {
                // Each type in the list is checked when the selected entry's codes hold a type
                // with the same name, compared without case.
                var bct = (BcItem)comboBoxBc.SelectedItem;
                for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                {
                    string current = checkedListBoxTypes.Items[i].ToString().ToLower();
                    bool found = false;
                    foreach (BarcodeType btp in bct.Codes)
                    {
                        if (btp.ToString().ToLower() == current)
                        {
                            found = true;
                            break;
                        }
                    }
                    checkedListBoxTypes.SetItemChecked(i, found);
                }
            }
            skipCheckEvent = false;

        }

        /// <summary>
        /// Choosing another field entry shows that entry's barcode types.
        /// </summary>
        private void comboBoxBc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowBarcodes();
        }
        //dims
        private void checkBoxRemove_CheckedChanged(object sender, EventArgs e)
        {
            // The cleanup percentage and the blank-text option apply only while removal is on.
            numericUpDownRemove.Enabled = checkBoxRemove.Checked;
            checkBoxBlankText.Enabled = checkBoxRemove.Checked;
            SetDirty();
        }

        private void numericUpDownRemove_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxBlankText_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Raised when the conditions editor asks to open a layout, so the host can open it by
        /// name.
        /// </summary>
        public delegate void OpenLayoutDelegate(string layout);
        public event OpenLayoutDelegate OpenLayout = null;

        private void conditionsEditor1_OpenLayout(string layout)
        {
            if(OpenLayout!=null)
                OpenLayout(layout);
        }

        /// <summary>
        /// The counter is usable only for the first option of the existing-file choice and is
        /// hidden when the index is 3.
        /// </summary>
        private void comboBoxExisting_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelCounter.Enabled = numericUpDownCounter.Enabled = comboBoxExisting.SelectedIndex == 0;
            if (comboBoxExisting.SelectedIndex == 3)
            {
                labelCounter.Visible = false;
                numericUpDownCounter.Visible = false;
            }
            else
            {
                labelCounter.Visible = true;
                numericUpDownCounter.Visible = true;
            }
            SetDirty();
        }
        private void checkBoxLayouts_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Picks a folder into the data folder box, with the same preset and ignored errors as the
        /// other folder buttons.
        /// </summary>
        private void buttonXml_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (textBoxData.Text.Length > 0)
                {
                    try
                    {
                        if (Directory.Exists(textBoxData.Text))
                            folderBrowserDialog.SelectedPath = textBoxData.Text;
                    }
                    catch
                    {
                    }
                }
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxData.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// Forwards to the conditions editor's CompactTree.
        /// </summary>
        internal void CompactTree()
        {
            conditionsEditor1.CompactTree();
        }

        /// <summary>
        /// Checks every barcode type; each change goes through ItemCheck and so updates the
        /// selected entry.
        /// </summary>
        private void buttonSelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                checkedListBoxTypes.SetItemChecked(i, true);
        }

        /// <summary>
        /// Unchecks every barcode type, which through ItemCheck leaves the selected entry with no
        /// codes.
        /// </summary>
        private void buttonUnsAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxTypes.Items.Count; i++)
                checkedListBoxTypes.SetItemChecked(i, false);
        }

        private void textBoxString_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// The XML output box changes which output options are enabled.
        /// </summary>
        private void checkBox1Xml_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            EnableOptions();
        }

        //adds/removes options
        private void EnableOptions()
        {
            // XML enables the relative-path option; xlsx or csv enables single file and the index
            // syntax; the single file name needs single file plus xlsx or csv; the link option
            // needs xlsx; the data folder needs any output. With only XML checked, just the
            // relative option and the data folder row are enabled.
            checkBoxRelative.Enabled = checkBoxXml.Checked;
            checkBoxSingle.Enabled = checkBoxXlsx.Checked || checkBoxCsv.Checked;
            checkBoxLink.Enabled = checkBoxXlsx.Checked;
            bool enable = (checkBoxXlsx.Checked || checkBoxCsv.Checked) && checkBoxSingle.Checked;
            textBoxFileName.Enabled = buttonFileName.Enabled = labelFileName.Enabled = enable;
            enable = checkBoxXlsx.Checked || checkBoxCsv.Checked;
            textBoxIdx.Enabled = buttonIdx.Enabled = labelIdx.Enabled = enable;
            enable = checkBoxXml.Checked || checkBoxXlsx.Checked || checkBoxCsv.Checked;
            textBoxData.Enabled = buttonData.Enabled = buttonDataPerc.Enabled = labelOutput.Enabled = enable;
        }
        /// <summary>
        /// Besides the shared options, the sheet name and its header box follow the xlsx box.
        /// </summary>
        private void checkBoxXlsx_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            EnableOptions();
            textBoxSheet.Enabled = checkBoxHeaderXlsx.Enabled = labelSheet.Enabled = checkBoxXlsx.Checked; //for xlsx
        }

        private void textBoxSheet_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxHeaderXlsx_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// The csv header, delimiter, separator and extension boxes follow the csv box before the
        /// shared options are worked out.
        /// </summary>
        private void checkBoxCsv_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            checkBoxHeaderCsv.Enabled = labelString.Enabled = textBoxString.Enabled = checkBoxCsv.Checked; //for csv
            textBoxExt.Enabled = labelExt.Enabled = textBoxString.Enabled = labelSep.Enabled = textBoxSep.Enabled = checkBoxCsv.Checked; //for csv
            EnableOptions();
        }

        private void textBoxSep_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxHeadersCsv_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxTxt_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Builds and shows the index syntax menu: twelve fixed entries are kept, then one entry
        /// per field is added. Its submenu also offers the position and size properties bc_dir,
        /// bc_left, bc_top, bc_width and bc_height.
        /// </summary>
        private void buttonIdx_Click(object sender, EventArgs e)
        {
            while (contextMenuStripData.Items.Count > 12)
                contextMenuStripData.Items.RemoveAt(contextMenuStripData.Items.Count - 1);
            foreach (SbcField field in listBoxFields.Items)
            {
                var item = contextMenuStripData.Items.Add("%AREA-" + field.ToString() + "%");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_read");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_processed");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_page");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_type");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_dir");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_left");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_top");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_width");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_height");
                (item as ToolStripMenuItem).DropDownItemClicked += TemplateControl_DropDownItemClicked;
            }
            contextMenuStripData.Show(buttonIdx.PointToScreen(new System.Drawing.Point(0, buttonIdx.Height)));
        }

        /// <summary>
        /// Builds a "%AREA-name-property%" token from a field submenu pick and puts it into
        /// textBoxIdx at the caret or over the selection.
        /// </summary>
        private void TemplateControl_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = (e.ClickedItem as ToolStripMenuItem).OwnerItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            var idx = txt.LastIndexOf('%');
            txt = txt.Substring(0, idx) + "-" + e.ClickedItem.Text + "%";
            int idxStart = textBoxIdx.SelectionStart;
            int selLen = textBoxIdx.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = textBoxIdx.Text.Length;
                selLen = 0;
            }
            textBoxIdx.Text = textBoxIdx.Text.Substring(0, idxStart) + txt + textBoxIdx.Text.Substring(idxStart + selLen);
            textBoxIdx.SelectionStart = idxStart + txt.Length;
            textBoxIdx.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        /// <summary>
        /// Top-level pick on the index menu: the entry text, passed through TrimPerc, goes into
        /// textBoxIdx at the caret.
        /// </summary>
        private void contextMenuStripData_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = e.ClickedItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            int idxStart = textBoxIdx.SelectionStart;
            int selLen = textBoxIdx.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = textBoxIdx.Text.Length;
                selLen = 0;
            }
            textBoxIdx.Text = textBoxIdx.Text.Substring(0, idxStart) + txt + textBoxIdx.Text.Substring(idxStart + selLen);
            textBoxIdx.SelectionStart = idxStart + txt.Length;
            textBoxIdx.Focus();
            SetDirty();
            if (e.ClickedItem.Text.StartsWith("%AREA-"))
                (sender as ContextMenuStrip).Close();
        }

        private void textBoxExt_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxFull_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Single file output changes whether the single file name can be edited.
        /// </summary>
        private void checkBoxSingle_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            EnableOptions();
        }

        private void checkBoxLink_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }
        /// <summary>
        /// Set by a typed key in the name box and cleared when Leave finishes the rename, so
        /// leaving without typing renames nothing.
        /// </summary>
        private bool keyPressed=false;

        //event when the field name loses focus
        private void textBoxField_Leave(object sender, EventArgs e)
        {
            // Only acts when a field is selected and a key was typed since the box gained focus.
            if (listBoxFields.SelectedIndex >= 0)
            {
                if (keyPressed)
                {
                    // The Tag holds the name as it was when the box gained focus. Conditions and
                    // the template are renamed from that old name to the field's name, which is
                    // the last one typed that was not blank or taken; the box shows it again.
                    textBoxField.Text = listBoxFields.SelectedItem.ToString();
                    // The field's barcode types go with it to the new name.
                    for (int i = 0; i < comboBoxBc.Items.Count; i++)
                    {
                        // Entries are matched by the name from before editing, kept in the Tag;
                        // the replacement entry keeps the same codes list.
                        BcItem bc = (BcItem)comboBoxBc.Items[i];
                        if (bc.Field == textBoxField.Tag.ToString())
                        {
                            comboBoxBc.Items[i] = new BcItem(textBoxField.Text) { Codes = bc.Codes };
                        }
                    }
                    conditionsEditor1.UpdateConditions(textBoxField.Tag.ToString(), textBoxField.Text);
                    // The template's own field record is renamed from the old name as well.
                    crtTemplate.RenameField(textBoxField.Tag.ToString(), textBoxField.Text);
                    keyPressed = false;
                }
            }
        }

        /// <summary>
        /// Stores the field name as it is on entering the box; TextChanged renames the field object
        /// on every key, so this is the only copy of the old name that Leave can use.
        /// </summary>
        private void textBoxField_Enter(object sender, EventArgs e)
        {
            textBoxField.Tag = textBoxField.Text;
        }

        private void textBoxIdx_TextChanged_1(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// When source properties are used, the four metadata labels and boxes are disabled.
        /// </summary>
        private void checkBoxSource_CheckedChanged(object sender, EventArgs e)
        {
            label17.Enabled=!checkBoxSource .Checked;
            label7.Enabled = !checkBoxSource.Checked;
            label16.Enabled=!checkBoxSource.Checked;
            label14.Enabled=!checkBoxSource.Checked;
            textBoxTitle.Enabled=!checkBoxSource.Checked;
            textBoxAuthor.Enabled = !checkBoxSource.Checked;
            textBoxSubject.Enabled = !checkBoxSource.Checked;
            textBoxKeywords.Enabled = !checkBoxSource.Checked;
            SetDirty();
        }

        private void textBoxTitle_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxAuthor_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxSubject_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxKeywords_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxFileName_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Shows the fixed file name menu, which has no field entries.
        /// </summary>
        private void buttonFileName_Click(object sender, EventArgs e)
        {
            contextMenuStripDataFilename.Show(buttonFileName.PointToScreen(new System.Drawing.Point(0, buttonFileName.Height)));
        }

        /// <summary>
        /// Puts the picked entry's text, after TrimPerc, into textBoxFileName at the caret or over
        /// the selection; unlike the other menus it never closes the menu itself.
        /// </summary>
        private void contextMenuStripDataFilename_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string txt = e.ClickedItem.Text;
            txt = SBCProcessor.TrimPerc(txt);
            int idxStart = textBoxFileName.SelectionStart;
            int selLen = textBoxFileName.SelectionLength;
            if (idxStart < 0)
            {
                idxStart = textBoxFileName.Text.Length;
                selLen = 0;
            }
            textBoxFileName.Text = textBoxFileName.Text.Substring(0, idxStart) + txt + textBoxFileName.Text.Substring(idxStart + selLen);
            textBoxFileName.SelectionStart = idxStart + txt.Length;
            textBoxFileName.Focus();
            SetDirty();
        }
        /// <summary>
        /// The metadata title box uses the shared placeholder menu.
        /// </summary>
        private void buttonTitle_Click(object sender, EventArgs e)
        {
            PercentPressed(buttonTitle,textBoxTitle);
        }

        //common method for clicking the percents button
        private void PercentPressed(Button perc, TextBox tb)
        {
            // Rebuilds the destination menu for a metadata box: the nine fixed entries are kept,
            // the creation date and time tokens are hidden, and field entries are added whose
            // submenu picks go through TemplateControl_DropDownItemClicked1 into the box in the
            // Tag.
            while (contextMenuStripDest.Items.Count > 9)
                contextMenuStripDest.Items.RemoveAt(contextMenuStripDest.Items.Count - 1);
            creationDateCREATIONDATEToolStripMenuItem.Visible = false;
            creationTimeCREATIONTIMEToolStripMenuItem.Visible = false;
            foreach (SbcField field in listBoxFields.Items)
            {
                var item = contextMenuStripDest.Items.Add("%AREA-" + field.ToString() + "%");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_read");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_processed");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_page");
                (item as ToolStripMenuItem).DropDownItems.Add("bc_type");
                (item as ToolStripMenuItem).DropDownItemClicked += TemplateControl_DropDownItemClicked1;
            }
            if (contextMenuStripDest.Items.Count > 0)
            {
                // Here the target box is stored before the menu is shown.
                contextMenuStripDest.Tag = tb;
                contextMenuStripDest.Show(perc.PointToScreen(new System.Drawing.Point(0, perc.Height)));                
            }
        }

        private void buttonAuthor_Click(object sender, EventArgs e)
        {
            PercentPressed(buttonAuthor, textBoxAuthor);
        }

        private void buttonSubject_Click(object sender, EventArgs e)
        {
            PercentPressed(buttonSubject, textBoxSubject);
        }

        private void buttonKeyw_Click(object sender, EventArgs e)
        {
            PercentPressed(buttonKeyw, textBoxKeywords);
        }

        private void checkBoxPrescan_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Switches the selected field between the stamp kind and the normal kind and shows the
        /// matching props panel. UpdateFields then refreshes the area lists and barcode entries;
        /// with no selection only Dirty is raised.
        /// </summary>
        private void checkBoxStamp_CheckedChanged(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                Cursor = Cursors.WaitCursor;
                SbcField field = (SbcField)(listBoxFields.Items[listBoxFields.SelectedIndex]);
                field.StampType = checkBoxStamp.Checked;
                stampProps1.Visible = checkBoxStamp.Checked;
                fieldProps1.Visible = !checkBoxStamp.Checked;
                UpdateFields();
                Cursor= Cursors.Default;
            }
            SetDirty();
        }

        /// <summary>
        /// The scan slider and its labels are usable only while automatic mode is on.
        /// </summary>
        private void checkBoxAuto_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
            labelScan.Enabled= trackBarScan.Enabled = labelScanValue.Enabled = checkBoxAuto.Checked;
        }

        private void textBoxDate_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void textBoxTime_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxRelative_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void checkBoxPageImage_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// The label shows the slider value, from 1 to 25; the template takes it from the slider in
        /// ToTemplate.
        /// </summary>
        private void trackBarScan_Scroll(object sender, EventArgs e)
        {
            labelScanValue.Text=trackBarScan.Value.ToString();
            SetDirty();
        }
    }
}
