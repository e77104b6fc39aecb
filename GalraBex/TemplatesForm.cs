/*
 * Runs the editor window for barcode templates, using a two-level tree. Its top level lists the
 * .sbcx files of the template folder, and only the loaded template shows its layouts beneath it.
 * Selecting a template node saves any unsaved edits, reloads that template from disk into the
 * shared CurrentTemplate object and shows templateControl1; selecting a layout node keeps the
 * template in memory and hands the layout to sbcEditor1. Almost every command first writes a dirty
 * CurrentTemplate back with ToTemplate and Save and ends any label edit, then changes files or the
 * tree. Node labels are the names, so renames, copies, imports and new items get the same
 * case-insensitive " (n)" suffixing, while window position, splitter, zoom and last selection are
 * read in the constructor and written back on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;


namespace GalraBex
{
    public partial class TemplatesForm : Form
    {
        /// <summary>
        /// Starts as an empty SbcTemplate rather than null, so handlers that call IsDirty() or read
        /// Name without a null check work before any template is loaded; the empty Name is what
        /// ChangeCurrent and treeView1_AfterSelect test so this placeholder is never saved.
        /// </summary>
        private SbcTemplate                 currentTemplate = new SbcTemplate();
        /// <summary>
        /// Readable from outside; only AddTemplate replaces the object, while ChangeCurrent, Copy
        /// and a rename keep the same instance and change it through Clear, Load, Rename or a new
        /// Name.
        /// </summary>
        public SbcTemplate                  CurrentTemplate
        {
            get { return currentTemplate; }
            private set { currentTemplate = value; }
        }
        /// <summary>
        /// Supplies the order of template files and the remembered selection at startup, and is
        /// handed the whole tree in OnFormClosing.
        /// </summary>
        private TreeLayout                  treeLayout = new TreeLayout();
        /// <summary>
        /// Created before InitializeComponent and passed to sbcEditor1 each time a layout is opened
        /// in treeView1_AfterSelect.
        /// </summary>
        private VintaEngine                 textEngine = null;
        /// <summary>
        /// Layout to open once the template chosen in the constructor is selected;
        /// treeView1_AfterSelect empties it before searching, so the jump happens only on that
        /// first template selection.
        /// </summary>
        private string                      startLayout = "";
        /// <summary>
        /// While true, ChangeCurrent renames CurrentTemplate to the node text and saves it instead
        /// of reloading, and leaves the layout child nodes in place; ChangeCurrent and
        /// treeView1_AfterLabelEdit set it back to false.
        /// </summary>
        private bool                        rename = false;
        private Color                       highLightColor = Color.FromArgb(229, 243, 255);
        /// <summary>
        /// Set by treeView1_DragEnter when the first dragged file ends in .sbcx or .zip.
        /// </summary>
        private bool                        dragTemplates = false;

        /// <summary>
        /// Hooked to sbcEditor1 in the constructor, not in InitializeComponent; passes the field
        /// name and its barcode types straight on to templateControl1.ChangeBarcodes.
        /// </summary>
        private void SbcEditor1_BarcodeChanged(string field, List<Vintasoft.Barcode.BarcodeType> types)
        {
            templateControl1.ChangeBarcodes(field, types);
        }

        /// <summary>
        /// Builds the tree from the template folder and makes the first selection. When template is
        /// empty, it uses the name that SaveAll stored under last-selection.
        /// </summary>
        public TemplatesForm(string template, string layout)
        {
            // Must exist before any layout selection reaches sbcEditor1.SetContext, which receives
            // this engine.
            textEngine = new VintaEngine();
            InitializeComponent();
            if (template.Length == 0)
            {
                template = Settings.GetValue("last-selection", "");
            }
            // Settings values are strings: viewer-zoom and horz-splitter are parsed below, and
            // center is true only for the exact text yes, which is also the default when the key
            // is absent.
            string fact = Settings.GetValue("viewer-zoom", "");
            sbcEditor1.Center = Settings.GetValue("center", "yes") == "yes";
            string splitterDist = Settings.GetValue("horz-splitter", "");
            if (splitterDist.Length > 0)
            {
                // A value that Int32.Parse rejects, or a distance the SplitContainer refuses with
                // an exception, is swallowed and the designer layout stays.
                try
                {
                    splitContainer1.SplitterDistance = Int32.Parse(splitterDist);
                }
                catch
                {
                }
            }
            if (fact.Length > 0)
            {
                // The same fallback for zoom: an unparsable value leaves the designer value of 0.
                try
                {
                    sbcEditor1.Zoom = Int32.Parse(fact);
                }
                catch
                {

                }
            }
            sbcEditor1.BarcodeChanged += SbcEditor1_BarcodeChanged;
            TreeNode selectTree = null;
            // Only .sbcx files get a node, all at the top level with image 0, in the order
            // SortTemplates returns; a file with any other extension is skipped. EnableSort runs
            // for every returned file, so the sort commands follow the node count as it grows.
            foreach (string file in treeLayout.SortTemplates(SbcTemplate.GetTemplates()))
            {
                if (Path.GetExtension(file).ToLower() == ".sbcx")
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    TreeNode n = treeView1.Nodes.Add(name);
                    // The export-all button is enabled once one template node exists; with no
                    // templates it keeps its designer state.
                    toolStripButtonExportTemps.Enabled = true;
                    n.ImageIndex = 0;
                    n.SelectedImageIndex = 0;
                }
                EnableSort();
            }
            // The requested template is matched ignoring case, and only on a match is the layout
            // name kept in startLayout, so a layout is never opened for a template that was not
            // found.
            if (template.Length > 0)
            {
                foreach (TreeNode n in treeView1.Nodes)
                {
                    if (n.Text.ToLower() == template.ToLower())
                    {
                        selectTree = n;
                        startLayout = layout;
                        break;
                    }
                }
            }
            if (selectTree != null)
            {
                // Selecting the node raises AfterSelect, which is where the template is loaded and
                // startLayout is used.
                treeView1.SelectedNode = selectTree;
            }
            // Fallback when nothing matched. An empty GetSelected result picks the first node.
            // Otherwise the stored name must match a node's text exactly, case included, or the
            // tree stays without a selection.
            if (treeView1.SelectedNode == null)
            {
                if (treeView1.Nodes.Count > 0)
                {
                    string templ = treeLayout.GetSelected();
                    if (templ.Length == 0)
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0];
                    }
                    else
                    {
                        foreach (TreeNode n in treeView1.Nodes)
                        {
                            if (n.Text == templ)
                            {
                                treeView1.SelectedNode = n;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables both sort commands exactly when the tree has at least one top-level node.
        /// </summary>
        private void EnableSort()
        {
            toolStripButtonSortAsc.Enabled = treeView1.Nodes.Count > 0;
            sortTreeToolStripMenuItem.Enabled = treeView1.Nodes.Count > 0;
        }

        /// <summary>
        /// Writes the dirty template, then the window position and the four settings the
        /// constructor reads. ComputeShiftPages runs on the editor first, ToTemplate then copies
        /// the template control into CurrentTemplate, and only then is the file written, the same
        /// order used by Save and ChangeCurrent.
        /// </summary>
        private void SaveAll()
        {
            if (CurrentTemplate != null && CurrentTemplate.IsDirty())
            {
                sbcEditor1.ComputeShiftPages();
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            WindowsPosition.SavePosition("Software\\SplitBarcode", "Editor", this);
            // last-selection always ends up as a template name: the node text for a template node,
            // the loaded template's name for a layout node, or an empty string with no selection,
            // which sends the constructor to the tree's remembered selection.
            string sel = "";
            if (treeView1.SelectedNode != null)
            {
                int level = GetNodeLevel(treeView1.SelectedNode);
                if (level == 1)
                {
                    sel = treeView1.SelectedNode.Text;
                }
                else if (CurrentTemplate != null)
                {
                    sel = CurrentTemplate.Name;
                }
            }
            Settings.SetValue("last-selection", sel);
            Settings.SetValue("horz-splitter", splitContainer1.SplitterDistance.ToString());
            Settings.SetValue("viewer-zoom", sbcEditor1.Zoom.ToString());
            Settings.SetValue("center", sbcEditor1.Center ? "yes" : "no");
        }
        /// <summary>
        /// Order matters: CloseEdit ends any label edit, SaveAll writes the template and settings,
        /// and treeLayout.Save records the tree as it stands, all before the base class raises
        /// FormClosing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CloseEdit();
            SaveAll();
            treeLayout.Save(treeView1);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Duplicates the loaded template under a new name and selects the copy. The name is the
        /// current name, a space and the copy resource text; if any top-level node already has it,
        /// ignoring case, " (1)", " (2)" and so on are tried. With copy text "copy" and nodes "A
        /// copy" and "A copy (1)", template A is copied as "A copy (2)".
        /// </summary>
        private void Copy(bool withoutLayouts)
        {
            string name = CurrentTemplate.Name + " " + GalraBex.Properties.Resources.copy;
            bool found = false;
            foreach (TreeNode n in treeView1.Nodes)
            {
                if (n.Text.ToLower() == name.ToLower())
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                int idx = 1;
                while (true)
                {
                    found = false;
                    name = CurrentTemplate.Name + " " + GalraBex.Properties.Resources.copy + " (" + idx.ToString() + ")";
                    foreach (TreeNode n in treeView1.Nodes)
                    {
                        if (n.Text.ToLower() == name.ToLower())
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        break;
                    }
                    idx++;
                }
            }
            // Unsaved edits are written under the old name first, so both the original file and
            // the copy contain them.
            if (CurrentTemplate.IsDirty())
            {
                sbcEditor1.ComputeShiftPages();
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            // The same in-memory object is renamed and saved again, which writes the copy; from
            // here CurrentTemplate is the copy, and withoutLayouts goes to Save as its second
            // argument.
            CurrentTemplate.Name = name;
            CurrentTemplate.Save(this, withoutLayouts);
            TreeNode n1 = treeView1.Nodes.Add(name);
            n1.ImageIndex = 0;
            n1.SelectedImageIndex = 0;
            // The selected node still lists the original template's layouts; they are cleared
            // because only the loaded template keeps child nodes, and the copy is loaded next.
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.Nodes.Clear();
            }
            // Selecting the new node runs AfterSelect, which reloads the copy from its file and
            // builds its layout nodes.
            treeView1.SelectedNode = n1;
        }

        /// <summary>
        /// Adds a template node named after the file name in templatePath, or after the template
        /// resource text when the path is empty, and makes a fresh SbcTemplate current for it.
        /// </summary>
        private void AddTemplate(string templatePath)
        {
            if (CurrentTemplate != null && CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            string name = CurrentTemplate.Name;
            
            SbcTemplate templ = new SbcTemplate();
            string nn = "";
            if (templatePath.Length == 0)
            {
                nn = GalraBex.Properties.Resources.template;
            }
            else
            {
                nn = Path.GetFileNameWithoutExtension(templatePath);
            }
            // нужно проверить чтобы не было такого шаблона
            foreach (TreeNode n in treeView1.Nodes)
            {
                // On the first clash, ignoring case, the suffix search runs once and the outer
                // loop stops. Names with " (1)", " (2)" and so on are checked against all
                // top-level nodes. With resource text "Template" and nodes "Template" and
                // "Template (1)", the new node is "Template (2)".
                if (n.Text.ToLower() == nn.ToLower())
                {
                    int idx = 1;
                    while (true)
                    {
                        if (templatePath.Length == 0)
                        {
                            nn = GalraBex.Properties.Resources.template + " (" + idx.ToString() + ")";
                        }
                        else
                        {
                            nn = Path.GetFileNameWithoutExtension(templatePath) + " (" + idx.ToString() + ")";
                        }
                        bool found = false;
                        foreach (TreeNode n2 in treeView1.Nodes)
                        {
                            if (n2.Text.ToLower() == nn.ToLower())
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            break;
                        }
                        idx++;
                    }
                    break;
                }
            }
            // The node is added and selected before CurrentTemplate is replaced, so the
            // AfterSelect raised here still acts on the previous object; the forced ChangeCurrent
            // that follows loads the new object for this node's name.
            TreeNode n1 = new TreeNode(nn);
            n1.ImageIndex = 0;
            n1.SelectedImageIndex = 0;
            treeView1.Nodes.Add(n1);
            treeView1.SelectedNode = n1;
            CurrentTemplate = templ;
            ChangeCurrent(n1, true);
            // For a new blank template the label edit starts at once, so the user names it and
            // treeView1_AfterLabelEdit takes over; for an imported path the forced ChangeCurrent
            // runs a second time instead.
            if (templatePath.Length == 0)
            {
                treeView1.LabelEdit = true;
                n1.BeginEdit();
            }
            else
            {
                ChangeCurrent(treeView1.SelectedNode, true);
            }
            EnableSort();
            toolStripButtonExportTemps.Enabled = treeView1.Nodes.Count > 0;
        }

        private void toolStripButtonAddTemp_Click(object sender, EventArgs e)
        {
            AddTemplate("");
        }
        /// <summary>
        /// Every command calls this before changing the tree. Label editing stays enabled only
        /// while a template or layout is being named.
        /// </summary>
        private void CloseEdit()
        {
            if (treeView1.LabelEdit)
            {
                treeView1.LabelEdit = false;
            }
        }

        /// <summary>
        /// Returns 0 for no node, 1 for a top-level template node and 2 for anything below, which
        /// in this tree is always a layout node; most commands branch on this value.
        /// </summary>
        private int GetNodeLevel(TreeNode n)
        {
            if (n == null)
            {
                return 0;
            }
            if (n.Parent == null)
            {
                return 1;
            }
            return 2;
        }
        /// <summary>
        /// Applies a finished label edit to the template or layout it names. LabelEdit is switched
        /// off first. e.CancelEdit is set in both branches so the TreeView does not write the raw
        /// label over the cleaned text already put in e.Node.Text.
        /// </summary>
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            int level = GetNodeLevel(e.Node);
            if ( level == 0 )
            {
                return;
            }
            if ( level == 1 )
            {
                treeView1.LabelEdit = false;
                // A non-blank label is trimmed, has its forbidden characters turned into
                // underscores by ReplaceNA and is made unique among template nodes, so " My:Form "
                // becomes "My_Form", or "My_Form (1)" if another template already has that name.
                if (e.Label != null && e.Label.Trim().Length > 0)
                {
                    e.Node.Text = MakeUnique(ReplaceNA(e.Label.Trim()), e.Node, false);
                }
                e.CancelEdit = true;
                // The rename flag is raised around ChangeCurrent so it renames and saves
                // CurrentTemplate under the node text instead of reloading; a non-blank label
                // passes force false, so nothing happens when the cleaned name equals the current
                // one.
                rename = true;
                // An empty, blank or abandoned label keeps the old name.
                ChangeCurrent(e.Node, e.Label == null || e.Label.Trim().Length == 0);
                rename = false;
            }
            else
            {
                treeView1.LabelEdit = false;
                if (e.Label != null && e.Label.Trim().Length > 0)
                {
                    // Layout names only need to be unique among the layout nodes of the same
                    // template.
                    e.Node.Text = MakeUnique(ReplaceNA(e.Label.Trim()), e.Node, true);
                }
                e.CancelEdit = true;
                // RenameLayout is called while layout.Name still holds the old name; assigning the
                // new name first would pass the same name twice.
                SbcLayout layout = (SbcLayout)e.Node.Tag;
                templateControl1.RenameLayout(layout.Name, e.Node.Text);
                layout.Name = e.Node.Text;

            }
            // Both kinds of rename mark the template dirty, so the next save path writes it.
            if (CurrentTemplate != null)
            {
                CurrentTemplate.SetDirty();
            }
        }


        /// <summary>
        /// Returns name unchanged unless another node at the same level already has it, ignoring
        /// case. On a clash it returns the first free "name (n)", counting from 1 and checking
        /// every node, n included. For templates n may be null, as Import passes, and then every
        /// top-level node counts; for layouts n must have a parent. With "A" and "A (1)" present,
        /// "a" gives "a (2)".
        /// </summary>
        private string MakeUnique(string name, TreeNode n, bool layout)
        {
            if ( layout )
            {
                foreach (TreeNode m in n.Parent.Nodes)
                {
                    if (m == n)
                    {
                        continue;
                    }
                    if (m.Text.ToLower() == name.ToLower())
                    {
                        int idx = 1;
                        while (true)
                        {
                            string testName = name + " (" + idx.ToString() + ")";
                            bool found = false;
                            foreach (TreeNode o in n.Parent.Nodes)
                            {
                                if (o.Text.ToLower() == testName.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                return testName;
                            }
                            idx++;
                        }
                    }
                }
            }
            else
            {
                foreach (TreeNode m in treeView1.Nodes)
                {
                    if (m == n)
                    {
                        continue;
                    }
                    if (m.Text.ToLower() == name.ToLower())
                    {
                        int idx = 1;
                        while (true)
                        {
                            string testName = name + " (" + idx.ToString() + ")";
                            bool found = false;
                            foreach (TreeNode o in treeView1.Nodes)
                            {
                                if (o.Text.ToLower() == testName.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                return testName;
                            }
                            idx++;
                        }
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Replaces each of the nine characters in s, which Windows does not allow in file names,
        /// with an underscore, since a template's name is also its .sbcx file name; "a/b:c" becomes
        /// "a_b_c".
        /// </summary>
        private string ReplaceNA(string name)
        {
            string s = "\\/:*?\"|<>";
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// Switches the tree and CurrentTemplate to the template of node n, or renames the current
        /// template to n's text when the rename flag is set; it does nothing unless forced or the
        /// names differ. Only the loaded template keeps layout nodes, so the outgoing template's
        /// node is emptied, except while renaming, when n must keep its layouts.
        /// </summary>
        private void ChangeCurrent(TreeNode n, bool force)
        {
            if (force || CurrentTemplate.Name != n.Text)
            {
                if (!rename)
                {
                    foreach (TreeNode tree in treeView1.Nodes)
                    {
                        if (tree.Text == CurrentTemplate.Name)
                        {
                            tree.Nodes.Clear();
                            break;
                        }
                    }
                }
                // Unsaved changes of the outgoing template are written first; the empty-name
                // placeholder from the field initializer is never saved.
                if (CurrentTemplate.IsDirty() && CurrentTemplate.Name.Length > 0)
                {
                    sbcEditor1.ComputeShiftPages();
                    templateControl1.ToTemplate(CurrentTemplate, null);
                    CurrentTemplate.Save(this, false);
                }
                // The rename path skips Clear and Load, so the layout nodes and control contents
                // stay as they are, and the flag is cleared here as well as by the caller.
                if (rename)
                {
                     CurrentTemplate.Rename(n.Text);
                    CurrentTemplate.Save(this, false);
                    rename = false;
                }
                else
                {
                    // The shared instance is emptied with Clear(false) and filled by Load from the
                    // file named by the node text. Each layout that FromTemplate returns becomes a
                    // child node holding its SbcLayout in Tag, which is how every layout handler
                    // finds the object behind a node.
                    CurrentTemplate.Clear(false);
                    CurrentTemplate.Load(n.Text, "");
                    templateControl1.FromTemplate(CurrentTemplate);
                    List<string> lays = new List<string>();
                    foreach (SbcLayout layout in templateControl1.FromTemplate(CurrentTemplate))
                    {
                        TreeNode n1 = new TreeNode(layout.Name);
                        n1.ImageIndex = 1;
                        n1.SelectedImageIndex = 1;
                        n1.Tag = layout;
                        n.Nodes.Add(n1);
                        lays.Add(layout.Name);
                    }
                    n.Expand();
                    // установка для combomo значений
                    templateControl1.SetLayouts(lays.ToArray());
                    // Cleared last, so the template counts as unchanged once it and the controls
                    // are loaded, even if a step above marked it dirty.
                    CurrentTemplate.ResetDirty();
                }
            }
        }

        /// <summary>
        /// Sets which toolbar buttons are enabled and which context-menu items are visible, from
        /// the level of the selected node: template commands at level 1, layout commands at level
        /// 2. It also shows templateControl1 only for a template node. With no selection, the only
        /// change is the separator that follows the copy-to-template item.
        /// </summary>
        private void EnableToolbar()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 1)
            {
                toolStripButtonAddTemp.Enabled = true;
                toolStripButtonImportTemp.Enabled = true;
                toolStripButtonExportTemp.Enabled = true;
                toolStripButtonDeleteTemp.Enabled = true;
                toolStripButtonRenameTemp.Enabled = true;
                toolStripButtonCopyTemp.Enabled = true;
                toolStripButtonCopyTempNoProfiles.Enabled = true;
                toolStripButtonAddLay.Enabled = true;
                templateControl1.Visible = true;

                toolStripButtonRenameLay.Enabled = false;
                toolStripButtonCopyLayout.Enabled = false;
                toolStripButtonCopy2Template.Enabled = false;
                toolStripButtonDeleteLay.Enabled = false;

                exportTemplateToolStripMenuItem.Visible = true;
                copyLayoutsToolStripMenuItem.Visible = true;
                renameTemplateF2ToolStripMenuItem.Visible = true;
                copyTemplateToolStripMenuItem.Visible = true;
                copyTemplateWithoutLayoutsToolStripMenuItem.Visible = true;
                addLayoutToolStripMenuItem.Visible = true;
                renameLayoutF2ToolStripMenuItem.Visible = false;
                copyLayoutToolStripMenuItem.Visible = false;
                copyLayoutToTemplateToolStripMenuItem.Visible = false;
                deleteLayoutDeleteToolStripMenuItem.Visible = false;
                toolStripMenuItem1.Visible = true;
                deleteTemplateDeleteToolStripMenuItem.Visible = true;
                toolStripMenuItem2.Visible = true;
                exportTemplateToolStripMenuItem.Visible = true;
                toolStripMenuItem7.Visible = true;
            }
            else if (GetNodeLevel(treeView1.SelectedNode) == 2)
            {
                // Add-template and import are not touched at level 2, so they keep the state set
                // for level 1.
                toolStripButtonExportTemp.Enabled = false;
                toolStripButtonDeleteTemp.Enabled = false;
                toolStripButtonRenameTemp.Enabled = false;
                toolStripButtonCopyTemp.Enabled = false;
                toolStripButtonCopyTempNoProfiles.Enabled = false;
                toolStripButtonAddLay.Enabled = false;
                templateControl1.Visible = false;
                toolStripButtonRenameLay.Enabled = treeView1.SelectedNode != null;
                toolStripButtonCopyLayout.Enabled = treeView1.SelectedNode != null;
                toolStripButtonCopy2Template.Enabled = treeView1.SelectedNode != null;
                toolStripButtonDeleteLay.Enabled = treeView1.SelectedNode != null;

                exportTemplateToolStripMenuItem.Visible = false;
                copyLayoutsToolStripMenuItem.Visible = false;
                renameTemplateF2ToolStripMenuItem.Visible = false;
                copyTemplateToolStripMenuItem.Visible = false;
                copyTemplateWithoutLayoutsToolStripMenuItem.Visible = false;
                addLayoutToolStripMenuItem.Visible = false;
                renameLayoutF2ToolStripMenuItem.Visible = treeView1.SelectedNode != null;
                copyLayoutToolStripMenuItem.Visible = treeView1.SelectedNode != null;
                copyLayoutToTemplateToolStripMenuItem.Visible = treeView1.SelectedNode != null;
                deleteLayoutDeleteToolStripMenuItem.Visible = treeView1.SelectedNode != null;
                toolStripMenuItem1.Visible = false;
                deleteTemplateDeleteToolStripMenuItem.Visible = false;
                toolStripMenuItem2.Visible = false;
                exportTemplateToolStripMenuItem.Visible = false;
                toolStripMenuItem7.Visible = false;
            }
            // The separator before the layout delete item follows the copy-to-template item, so it
            // shows exactly when the layout items do.
            toolStripMenuItem4.Visible = copyLayoutToTemplateToolStripMenuItem.Visible;
        }

        /// <summary>
        /// Public save, also used when sbcEditor1 raises SaveTemplate; it does nothing for an
        /// unchanged template and otherwise uses the ComputeShiftPages, ToTemplate, Save order.
        /// </summary>
        public void Save()
        {
            if (CurrentTemplate.IsDirty())
            {
                sbcEditor1.ComputeShiftPages();
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
        }

        /// <summary>
        /// Central switch between the two editors. A dirty, named template is saved first so that
        /// reloading it below cannot lose edits. A top-level node always reloads its template, even
        /// one already loaded, and shows templateControl1. A layout node keeps the loaded template
        /// and opens the layout from the node's Tag in sbcEditor1.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The wait cursor and BeginUpdate cover the load and the rebuilding of layout nodes,
            // and both are undone at the end.
            Cursor = Cursors.WaitCursor;
            treeView1.BeginUpdate();
            if ( CurrentTemplate.IsDirty() && CurrentTemplate.Name.Length > 0 )
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            if ( e.Node != null )
            {
                if ( e.Node.Parent == null)
                {
                    ChangeCurrent(treeView1.SelectedNode, true);
                    templateControl1.Visible = true;
                    templateControl1.conditionsEditor1.UpdateFields();
                    sbcEditor1.Visible = false;
                    // Consumes startLayout: it is emptied before the search, and selecting the
                    // matching layout node raises AfterSelect again, this time taking the layout
                    // branch.
                    if ( startLayout.Length > 0 )
                    {
                        string lay = startLayout;
                        startLayout = "";
                        foreach (TreeNode tn in e.Node.Nodes)
                        {
                            if (tn.Text.ToLower() == lay.ToLower())
                            {
                                treeView1.SelectedNode = tn;
                                break;
                            }
                        }
                    }
                }
            }
            if (e.Node != null)
            {
                if (e.Node.Parent != null)
                {
                    templateControl1.Visible = false;
                    sbcEditor1.Visible = true;
                    // The layout in the node's Tag belongs to CurrentTemplate, because only the
                    // loaded template has layout nodes; the template's field list and the text
                    // engine go with it.
                    sbcEditor1.SetContext(CurrentTemplate, (SbcLayout)(e.Node.Tag), CurrentTemplate.GetFields(true, true), textEngine);
                }
            }
            // Toolbar and menu state follow the new selection, and templateControl1.EnableControls
            // runs for both kinds of node.
            EnableToolbar();
            templateControl1.EnableControls();
            treeView1.EndUpdate();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Brings one .sbcx file, or an archive made by ExportAll, into the template folder and the
        /// tree.
        /// </summary>
        private void Import(string filePath)
        {
            using (FileStream fst = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader br = new BinaryReader(fst))
                {
                    // Reads the last 14 bytes of the file to look for the marker that ExportAll
                    // writes as the archive comment, which ends in " multitemplate". A file
                    // shorter than 14 bytes is read whole and taken as a single template.
                    br.BaseStream.Position = Math.Max(0, fst.Length - 14);
                    byte[] bb = br.ReadBytes(14);
                    // bb must hold all 14 bytes; each byte is compared with the marker character
                    // at the same position, which works because the marker is plain ASCII.
                    bool zip = bb.Length == 14;
                    string test = " multitemplate";
                    for (int jj = 0; zip && jj < 14; jj++)
                    {
                        if (test[jj] != bb[jj])
                        {
                            zip = false;
                            break;
                        }
                    }
                    // A ZIP file ends with its end-of-central-directory record, whose last field
                    // is the archive comment, so a comment ending in " multitemplate" fills
                    // exactly these 14 bytes.
                    if (zip)
                    {
                        using (ZipStorer zip1 = ZipStorer.Open(fst, FileAccess.Read))
                        {
                            List<ZipStorer.ZipFileEntry> entries = zip1.ReadCentralDir();
                            foreach (ZipStorer.ZipFileEntry z in entries)
                            {
                                // Each entry is written to the template folder as its name plus
                                // .sbcx, with no uniqueness suffix. A node is added only when no
                                // file existed at that path, so an existing template keeps its
                                // single node.
                                string fn = Path.GetFileNameWithoutExtension(z.FilenameInZip);
                                string path = SbcTemplate.GetFolder() + fn + ".sbcx";
                                bool exists = File.Exists(path);
                                zip1.ExtractFile(z, path);
                                if (!exists)
                                {
                                    TreeNode n1 = treeView1.Nodes.Add(Path.GetFileNameWithoutExtension(path));
                                    n1.ImageIndex = 0;
                                    n1.SelectedImageIndex = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single template gets a name unique among the tree nodes, so
                        // Invoice.sbcx arrives as "Invoice (1)" when "Invoice" exists. File.Copy
                        // without overwrite fails rather than replace a file that is already
                        // there.
                        string name = MakeUnique(Path.GetFileNameWithoutExtension(filePath), null, false);
                        string path = Path.Combine(SbcTemplate.GetFolder(), name + ".sbcx");
                        try
                        {
                            File.Copy(filePath, path);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "SplitBarcode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // No node is added for a template that was not copied.
                            return;
                        }
                        // Selecting the new node raises AfterSelect, which loads the imported
                        // template.
                        treeView1.SelectedNode = treeView1.Nodes.Add(name);
                    }
                    br.Close();
                    fst.Close();
                }
            }
            toolStripButtonExportTemps.Enabled = treeView1.Nodes.Count > 0;
        }

        /// <summary>
        /// Asks for one .sbcx file; archives made by ExportAll are saved through the same .sbcx
        /// filter, so this dialog admits both.
        /// </summary>
        private void Import()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = GalraBex.Properties.Resources.templates + " (*.sbcx)|*.sbcx";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Import(dlg.FileName);
                }
            }
            EnableSort();
            toolStripButtonExportTemps.Enabled = treeView1.Nodes.Count > 0;
        }

        /// <summary>
        /// Saves dirty edits first, then imports with the tree's drawing suspended and a wait
        /// cursor.
        /// </summary>
        private void toolStripButtonImportTemp_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            treeView1.BeginUpdate();
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Import();
            treeView1.EndUpdate();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Removes the selected item of either kind: a template after confirmation here, or a
        /// layout through DelLay, which acts only when a layout node is selected.
        /// MessageBoxDefaultButton.Button2 makes No the default answer.
        /// </summary>
        private void Delete()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 1)
            {
                if (MessageBox.Show(this, string.Format(GalraBex.Properties.Resources.delTemplate, treeView1.SelectedNode.Text), GalraBex.Properties.Resources.warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // CurrentTemplate.Delete() acts on the loaded template, which is the one
                    // behind the selected top-level node because selecting a node loads it.
                    CurrentTemplate.Delete();
                    treeView1.Nodes.Remove(treeView1.SelectedNode);
                    EnableToolbar();
                    EnableSort();
                    // With the last template gone, the template and layout commands are disabled
                    // and the template control hidden here, because EnableToolbar changes nothing
                    // without a selection.
                    if (treeView1.Nodes.Count == 0)
                    {
                        toolStripButtonExportTemps.Enabled = false;
                        toolStripButtonExportTemp.Enabled = false;
                        toolStripButtonRenameTemp.Enabled = false;
                        toolStripButtonCopyTemp.Enabled = false;
                        toolStripButtonCopyTempNoProfiles.Enabled = false;
                        toolStripButtonDeleteTemp.Enabled = false;
                        toolStripButtonAddLay.Enabled = false;
                        templateControl1.Visible = false;
                    }
                }
            }
            DelLay();
        }

        private void toolStripButtonDeleteTemp_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Delete();
        }
        
        /// <summary>
        /// TreeView.Sort orders nodes by their text; the selected node is set again afterwards so
        /// the same template or layout stays selected.
        /// </summary>
        private void Sort()
        {
            TreeNode n = treeView1.SelectedNode;
            treeView1.Sort();
            treeView1.SelectedNode = n;
        }
        private void toolStripButtonSortAsc_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Sort();
        }

        /// <summary>
        /// Offers name as the file name and lets CurrentTemplate.Export write the file; a non-empty
        /// return value is an error message and is shown as it is.
        /// </summary>
        private void Export(string name)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = GalraBex.Properties.Resources.templates + " (*.sbcx)|*.sbcx";
                dlg.FileName = name;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string err = CurrentTemplate.Export(dlg.FileName);
                    if (err.Length > 0)
                    {
                        MessageBox.Show(err);
                    }
                }
            }
        }

        private void toolStripButtonExportTemp_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Export(CurrentTemplate.Name);
        }

        private void toolStripButtonRenameTemp_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Rename();
        }

        /// <summary>
        /// Starts an in-place label edit on the selected node, and treeView1_AfterLabelEdit applies
        /// the new name; only for a template is the rename flag raised here.
        /// </summary>
        private void Rename()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 1)
            {
                rename = true;
                treeView1.LabelEdit = true;
                treeView1.SelectedNode.BeginEdit();
            }
            else if (treeView1.SelectedNode != null)
            {
                // изменение слоя
                treeView1.LabelEdit = true;
                treeView1.SelectedNode.BeginEdit();
            }
        }
        /// <summary>
        /// F2 renames. Numeric-keypad plus adds a template, or a layout with Ctrl held. Delete
        /// removes an area in sbcEditor1 when there is one, and otherwise the selected tree item.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CloseEdit();
                Rename();
            }
            if (e.KeyCode == Keys.Add)
            {
                // Control.ModifierKeys reads the keyboard state at this moment rather than the
                // modifiers stored in e.
                if ((Control.ModifierKeys & Keys.Control) > 0)
                {
                    CloseEdit();
                    AddLayout("");
                }
                else
                {
                    AddTemplate("");
                }
            }
            if (e.KeyCode == Keys.Delete)
            {
                if (!DeleteArea())
                {
                    CloseEdit();
                    Delete();
                }
            }
        }

        /// <summary>
        /// True when sbcEditor1 removed an area, which lets the Delete key act on the editor first
        /// and on the tree only otherwise.
        /// </summary>
        private bool DeleteArea()
        {
            if (sbcEditor1.DeleteArea())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hooked to templateControl1.Dirty in InitializeComponent; any change in the template
        /// control marks CurrentTemplate for the next save.
        /// </summary>
        private void templateControl1_Dirty()
        {
            CurrentTemplate.SetDirty();
        }

        /// <summary>
        /// Like the other commands that touch the template, this pushes the template control into
        /// CurrentTemplate and saves it when dirty, then ends any label edit before copying.
        /// </summary>
        private void toolStripButtonCopyTemp_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Copy(false);
        }

        private void toolStripButtonAddLay_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            AddLayout("");
        }

        /// <summary>
        /// Adds a layout to the loaded template and starts renaming it. It goes under the selected
        /// template node, or under the parent when a layout is selected. The name is the
        /// prototype's file name, or the layout resource text when there is no prototype, with "
        /// (1)", " (2)" and so on on a clash, so dropping form.pdf twice gives "form" and "form
        /// (1)".
        /// </summary>
        private void AddLayout(string prototype)
        {
            TreeNode tn = treeView1.SelectedNode;
            if (tn.Parent != null)
            {
                tn = tn.Parent;
            }
            string name = GalraBex.Properties.Resources.layout;
            if (prototype.Length > 0)
            {
                name = Path.GetFileNameWithoutExtension(prototype);
            }
            bool found = false;
            foreach (TreeNode n in tn.Nodes)
            {
                if (n.Text.ToLower() == name.ToLower())
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                int idx = 1;
                while (true)
                {
                    if (prototype.Length > 0)
                    {
                        name = Path.GetFileNameWithoutExtension(prototype) + " (" + idx.ToString() + ")";
                    }
                    else
                    {
                        name = GalraBex.Properties.Resources.layout + " (" + idx.ToString() + ")";
                    }
                    found = false;
                    foreach (TreeNode n in tn.Nodes)
                    {
                        if (n.Text.ToLower() == name.ToLower())
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        break;
                    }
                    idx++;
                }
            }
            TreeNode n1 = tn.Nodes.Add(name);
            tn.Expand();
            SbcLayout lay = new SbcLayout(name);
            lay.Prototype = prototype;
            // The prototype path is always stored on the layout, and its bytes are read in only
            // when that file exists, leaving PrototypeData unset otherwise.
            if ( prototype.Length > 0 && File.Exists(prototype))
            {
                lay.PrototypeData = File.ReadAllBytes(prototype);
            }
            // The layout lives only in memory until the template is saved; SetDirty makes the next
            // save path, including AfterSelect on a template node, write it out.
            CurrentTemplate.Layouts.Add(lay);
            CurrentTemplate.SetDirty();
            n1.Tag = lay;
            n1.ImageIndex = 1;
            n1.SelectedImageIndex = 1;
            // Selecting the node opens it in sbcEditor1 through AfterSelect, then label editing
            // starts so the user can name it at once.
            treeView1.SelectedNode = n1;
            treeView1.LabelEdit = true;
            n1.BeginEdit();
        }

        /// <summary>
        /// Both editors sit in panel1 filling it, and AfterSelect switches which one is visible.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            WindowsPosition.RestorePosition("Software\\SplitBarcode", "Editor", this);
            sbcEditor1.Dock = DockStyle.Fill;
            templateControl1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Brings the window to the front and gives it focus once it has appeared.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BringToFront();
            this.Activate();
        }

        private void toolStripButtonRenameLay_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Rename();
        }
        /// <summary>
        /// Removes the selected layout after confirmation, with No as the default, from
        /// CurrentTemplate.Layouts, from the tree and, by name, from templateControl1.
        /// </summary>
        private void DelLay()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 2)
            {
                if (MessageBox.Show(this, string.Format(GalraBex.Properties.Resources.delLayout, treeView1.SelectedNode.Text), GalraBex.Properties.Resources.warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    TreeNode n = treeView1.SelectedNode;
                    SbcLayout l = (SbcLayout)treeView1.SelectedNode.Tag;
                    CurrentTemplate.Layouts.Remove(l);
                    CurrentTemplate.SetDirty();
                    // Selection moves to the parent before the node is removed. Selecting the
                    // parent raises AfterSelect, which finds the template dirty and saves it with
                    // the layout already gone from Layouts, then reloads the template node.
                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;
                    treeView1.SelectedNode.Nodes.Remove(n);
                    templateControl1.DeleteLayout(n.Text);
                }
            }
        }
        private void toolStripButtonDeleteLay_Click(object sender, EventArgs e)
        {
            CloseEdit();
            DelLay();
        }

        /// <summary>
        /// Copies the editor's dirty flag onto the template in both directions, so an editor reset
        /// to clean also clears the template's flag.
        /// </summary>
        private void sbcEditor1_DirtyChanged(bool dirty)
        {
            if (CurrentTemplate != null)
            {
                if (dirty)
                {
                    CurrentTemplate.SetDirty();
                }
                else
                {
                    CurrentTemplate.ResetDirty();
                }
            }
        }

        /// <summary>
        /// Adds a condition on area and layout to the template's root condition. One value becomes
        /// a single condition on that value as given. Several values become an OR group whose
        /// children each wrap a value in asterisks, so {"A","B"} gives OR(*A*, *B*).
        /// </summary>
        internal void AddCond(string area, string[] values, string layout)
        {
            // With no values nothing is added, and only the template control's tree is compacted.
            if (values.Length == 0)
            {
                templateControl1.CompactTree();
                return;
            }
            SbcCondition condition = null;
            if ( values.Length == 1 )
            {
                condition = new SbcCondition(false, "DS", "Condition", values[0], "1-$", area, true, layout, false, 2);
            }
            else
            {
                condition = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
                foreach (string s in values)
                {
                    condition.AddCondition(new SbcCondition(false, "DS", "Condition", "*" + s + "*", "1-$", area, true, layout, false, 2));
                }
            }
            // Where the new condition goes depends on the root. An empty root takes it directly,
            // and an OR or AND group as first child receives it inside that group. Otherwise the
            // root is cleared and rebuilt as OR(old first child, new condition), so a root holding
            // only X becomes root, then OR(X, Y), after Y is added.
            SbcCondition c = CurrentTemplate.Condition;
            if ( c.Conditions.Length == 0)
            {
                c.AddCondition(condition);
                CurrentTemplate.SetDirty();
                // FromTemplate refreshes the template control after each change so it shows the
                // new condition.
                templateControl1.FromTemplate(CurrentTemplate);
            }
            else
            {
                SbcCondition c1 = c.Conditions[0];
                if ( c1.Name == "OR" || c1.Name == "AND")
                {
                    c1.AddCondition(condition);
                    CurrentTemplate.SetDirty();
                    templateControl1.FromTemplate(CurrentTemplate);
                }
                else
                {
                    c.Clear();
                    c.AddCondition(new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2));
                    c.Conditions[0].AddCondition(c1);
                    c.Conditions[0].AddCondition(condition);
                    CurrentTemplate.SetDirty();
                    templateControl1.FromTemplate(CurrentTemplate);
                }
            }
            templateControl1.CompactTree();
        }

        /// <summary>
        /// Appends a barcode type to the list kept for area in BarcodeData.Barcodes, creating the
        /// list on first use; adding the same type twice stores it twice.
        /// </summary>
        internal void AddBarcode(string area, Vintasoft.Barcode.BarcodeType barcode)
        {
            if (!CurrentTemplate.BarcodeData.Barcodes.ContainsKey(area))
            {
                CurrentTemplate.BarcodeData.Barcodes[area] = new List<Vintasoft.Barcode.BarcodeType>();
            }
            CurrentTemplate.BarcodeData.Barcodes[area].Add(barcode);
            CurrentTemplate.SetDirty();
            templateControl1.FromTemplate(CurrentTemplate);
        }

        /// <summary>
        /// Filters dropped files to those the tree can take. The first file's extension fixes the
        /// type, and files with any other extension are skipped. Of the rest, .sbcx files are
        /// always kept, .pdf files only while a node is selected, and anything else is dropped.
        /// [a.pdf, b.sbcx, c.pdf] with a selection gives [a.pdf, c.pdf], and [x.zip, b.sbcx] gives
        /// an empty array.
        /// </summary>
        private string[] AcceptDrop(string[] files)
        {
            List<string> list = new List<string>();
            string type = "";
            foreach (string file in files)
            {
                string ext = Path.GetExtension(file).ToLower();
                if (type.Length == 0)
                {
                    type = ext;
                }
                if (ext != type)
                {
                    continue;
                }
                if (ext == ".sbcx")
                {
                    list.Add(file);
                }
                if (ext == ".pdf")
                {
                    if (treeView1.SelectedNode != null)
                    {
                        list.Add(file);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Dropped PDFs become new layouts of the loaded template and dropped .sbcx files are
        /// imported as templates; after AcceptDrop all remaining files share one extension.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            treeView1.BeginUpdate();
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                files = AcceptDrop(files);
                e.Effect = files.Length > 0 ? DragDropEffects.Copy : DragDropEffects.None;
                if (treeView1.SelectedNode != null)
                {
                    foreach (string file in files)
                    {
                        if (Path.GetExtension(file).ToLower() == ".pdf")
                        {
                            // The template is written before each PDF is queued. Each file gets
                            // its own 500 ms WinForms timer, with the path in Tag, to add the
                            // layout later, so AddLayout and its label edit run after this handler
                            // has finished.
                            templateControl1.ToTemplate(CurrentTemplate, null);
                            CurrentTemplate.Save(this, false);
                            CloseEdit();
                            Timer t = new Timer();
                            t.Interval = 500;
                            t.Tick += T_Tick;
                            t.Tag = file;
                            t.Start();
                        }
                    }
                }
                foreach (string file in files)
                {
                    if (Path.GetExtension(file).ToLower() == ".sbcx")
                    {
                        Import(file);
                    }
                }
                EnableSort();
            }
            treeView1.EndUpdate();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// One-shot: the timer is stopped and disposed on its first tick, then the stored path goes
        /// to AddLayout, which uses the selection current at that moment.
        /// </summary>
        private void T_Tick(object sender, EventArgs e)
        {
            Timer t = sender as Timer;
            t.Stop();
            string file = (string)t.Tag;
            t.Dispose();
            AddLayout(file);
        }

        /// <summary>
        /// Shows a copy cursor only when AcceptDrop keeps at least one file, and DragOver repeats
        /// the same test while the drag continues.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files.Length > 0)
                {
                    string ext = Path.GetExtension(files[0]).ToLower();
                    if (ext == ".sbcx" || ext == ".zip")
                    {
                        dragTemplates = true;
                    }
                }
                e.Effect = AcceptDrop(files).Length > 0 ? DragDropEffects.Copy : DragDropEffects.None;
            }
        }

        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                e.Effect = AcceptDrop(files).Length > 0 ? DragDropEffects.Copy : DragDropEffects.None;
            }
        }

        private void toolStripButtonCopyLayout_Click(object sender, EventArgs e)
        {
            CloseEdit();
            CopyLayout();
        }
        /// <summary>
        /// Duplicates the selected layout within its template as the layout name, a space and the
        /// copy resource text. A clash with a sibling adds " (1)", " (2)" and so on, and renaming
        /// of the copy starts at once.
        /// </summary>
        private void CopyLayout()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 2)
            {
                string name = treeView1.SelectedNode.Text + " " + GalraBex.Properties.Resources.copy;
                bool found = false;
                foreach (TreeNode n in treeView1.SelectedNode.Parent.Nodes)
                {
                    if (n.Text.ToLower() == name.ToLower())
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    int idx = 1;
                    while (true)
                    {
                        name = treeView1.SelectedNode.Text + " " + GalraBex.Properties.Resources.copy + " (" + idx.ToString() + ")";
                        found = false;
                        foreach (TreeNode n in treeView1.SelectedNode.Parent.Nodes)
                        {
                            if (n.Text.ToLower() == name.ToLower())
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            break;
                        }
                        idx++;
                    }
                }
                // The copy is rebuilt by writing src into a throwaway "transport" element with
                // ToXml and reading that into dst with FromXml, so dst is a new object rather than
                // src shared under a second node; the prototype bytes get their own array through
                // Array.Copy.
                SbcLayout src = (SbcLayout)treeView1.SelectedNode.Tag;
                SbcLayout dst = new SbcLayout(name);
                MyXmlDocument doc = new MyXmlDocument();
                XmlElement e1 = doc.CreateElement("transport");
                src.ToXml(e1, CurrentTemplate.GetFields(true, true));
                Dictionary<string, byte[]> dic = new Dictionary<string, byte[]>();
                if (src.PrototypeData != null)
                {
                    byte[] b = new byte[src.PrototypeData.Length];
                    Array.Copy(src.PrototypeData, b, src.PrototypeData.Length);
                    // The prototype path from the XML becomes the dictionary key. Backslashes turn
                    // into slashes and the text is lower-cased. When there is a colon after the
                    // first position, only the text from two characters past it is kept.
                    // "C:\Forms\Order.pdf" gives "forms/order.pdf".
                    string prot = e1.Attributes["prototype"].Value;
                    int pos = prot.IndexOf(':');
                    string key = prot.Replace("\\", "/").ToLower();
                    if (pos > 0)
                    {
                        key = key.Substring(pos + 2);
                    }
                    dic.Add(key, b);
                }
                dst.FromXml(e1, dic);
                dst.Name = name;
                // The new node goes under the same template node and is selected, which opens the
                // copy in sbcEditor1 before label editing starts.
                TreeNode n1 = treeView1.SelectedNode.Parent.Nodes.Add(name);
                CurrentTemplate.Layouts.Add(dst);
                CurrentTemplate.SetDirty();
                n1.Tag = dst;
                n1.ImageIndex = 1;
                n1.SelectedImageIndex = 1;
                treeView1.SelectedNode = n1;
                treeView1.LabelEdit = true;
                n1.BeginEdit();
            }
        }

        /// <summary>
        /// A right-click selects the clicked node first, which loads its template or layout through
        /// AfterSelect and sets the menu items for that node before the menu opens.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = e.Node;
                contextMenuStripTree.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Right-button hit test: the node under the pointer becomes the selection, and clicking
        /// empty space clears it.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeViewHitTestInfo info = treeView1.HitTest(e.Location);
                treeView1.SelectedNode = info.Node;
            }
        }

        private void addTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddTemplate("");
        }

        private void renameTemplateF2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Rename();
        }

        private void copyTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Copy(false);
        }

        private void deleteTemplateDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Delete();
        }

        private void importTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Import();
        }

        private void exportTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Export(CurrentTemplate.Name);
        }

        private void addLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            AddLayout("");
        }

        private void renameLayoutF2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Rename();
        }

        private void copyLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            CopyLayout();
        }

        private void deleteLayoutDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            DelLay();
        }

        private void sortTreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            Sort();
        }

        /// <summary>
        /// sbcEditor1 asks for the template through this callback, so it always gets the object
        /// currently loaded.
        /// </summary>
        private SbcTemplate sbcEditor1_GetTemplate()
        {
            return CurrentTemplate;
        }

        private void sbcEditor1_SaveTemplate()
        {
            Save();
        }

        /// <summary>
        /// AddCond returns without SetDirty when values is empty, so the template is marked dirty
        /// here as well.
        /// </summary>
        private void sbcEditor1_AddCond(string name, string[] values, string layout)
        {
            AddCond(name, values, layout);
            CurrentTemplate.SetDirty();
        }

        private void toolStripButtonExportTemps_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            ExportAll();
        }

        /// <summary>
        /// Lets the user pick templates in the Templates dialog. The list is preloaded with temps,
        /// or, when temps is null, with the name of every template file. The chosen files are then
        /// either copied into a folder or packed into one archive.
        /// </summary>
        private void ExportAll(string[] temps = null, string name = "")
        {
            using (Templates temp = new Templates())
            {
                if (temps != null)
                {
                    temp.SelectedTemplates = temps;
                }
                else
                {
                    List<string> list = new List<string>();
                    foreach (string file in SbcTemplate.GetTemplates())
                    {
                        list.Add(Path.GetFileNameWithoutExtension(file));
                    }
                    temp.SelectedTemplates = list.ToArray();
                }
                if (temp.ShowDialog() == DialogResult.OK)
                {
                    string[] tp = temp.SelectedTemplates;
                    if (tp.Length > 0)
                    {
                        // SingleFile writes each template as its own .sbcx in the chosen folder,
                        // overwriting files of the same name; a failed copy shows its message and
                        // the loop moves on to the next template.
                        if (temp.SingleFile)
                        {
                            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                            {
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    foreach (string t in tp)
                                    {
                                        string p1 = Path.ChangeExtension(Path.Combine(dlg.SelectedPath, Path.GetFileName(t)), ".sbcx");
                                        string dat = t;
                                        // A bare name with no directory part is looked up in the
                                        // template folder, so "Invoice" becomes the folder path
                                        // plus Invoice.sbcx; entries that already carry a
                                        // directory are used as they are.
                                        if (Path.GetDirectoryName(dat).Trim().Length == 0)
                                        {
                                            dat = Path.ChangeExtension(Path.Combine(SbcTemplate.GetFolder(), dat), ".sbcx");
                                        }
                                        try
                                        {
                                            File.Copy(dat, p1, true);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            using (SaveFileDialog dlg = new SaveFileDialog())
                            {
                                dlg.Filter = GalraBex.Properties.Resources.templates + " (*.sbcx)|*.sbcx";
                                // A suggested name is cleaned of the same nine characters as in
                                // ReplaceNA; otherwise the default is the temps resource text, an
                                // underscore and the current time formatted as yyyyMMdd_HHmmss.
                                if (name.Length > 0)
                                {
                                    string s = "\\/:*?\"<>|";
                                    for (int i = 0; i < s.Length; i++)
                                    {
                                        char c = s[i];
                                        name = name.Replace(c, '_');
                                    }
                                    dlg.FileName = name;
                                }
                                else
                                {
                                    dlg.FileName = GalraBex.Properties.Resources.temps + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                                }
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // The archive comment ends in " multitemplate", which is
                                    // exactly what Import looks for in the last 14 bytes of a file
                                    // to tell an archive from a single template; changing this
                                    // text breaks re-import.
                                    using (ZipStorer zip = ZipStorer.Create(dlg.FileName, "SplitBarcode multitemplate"))
                                    {
                                        foreach (string t in tp)
                                        {
                                            string dat = t;
                                            if (Path.GetDirectoryName(dat).Trim().Length == 0)
                                            {
                                                dat = Path.ChangeExtension(Path.Combine(SbcTemplate.GetFolder(), dat), ".sbcx");
                                            }
                                            // Entries are stored by name without extension, and
                                            // Import adds .sbcx back when extracting them.
                                            zip.AddFile(ZipStorer.Compression.Deflate, dat, Path.GetFileNameWithoutExtension(t), "SplitBarcode template");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void toolStripButtonCopy2Template_Click(object sender, EventArgs e)
        {
            CloseEdit();
            CopyLayout2Template();
        }

        /// <summary>
        /// Copies the selected layout into another template, chosen in SelectTemplateForLayout from
        /// every template except the layout's own. The target is loaded into a separate SbcTemplate
        /// and saved at once, so CurrentTemplate is left untouched.
        /// </summary>
        private void CopyLayout2Template()
        {
            if (GetNodeLevel(treeView1.SelectedNode) == 2)
            {
                List<string> temps = new List<string>();

                foreach (TreeNode tn in treeView1.Nodes)
                {
                    if (tn != treeView1.SelectedNode.Parent)
                    {
                        temps.Add(tn.Text);
                    }
                }
                using (SelectTemplateForLayout dlg = new SelectTemplateForLayout(temps.ToArray()))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string temp = dlg.SelectedTemplate;
                        TreeNode t = null;
                        foreach (TreeNode tn in treeView1.Nodes)
                        {
                            if (tn.Text == temp)
                            {
                                t = tn;
                                break;
                            }
                        }
                        if (t != null)
                        {
                            SbcTemplate tt = new SbcTemplate();
                            tt.Load(t.Text, "");
                            // A clash in the target uses a different pattern from the other copy
                            // commands: the name, the copy text and a number without parentheses.
                            // With copy text "copy", copying "Main" into a template that already
                            // has "Main" gives "Main copy 1", then "Main copy 2".
                            string name = treeView1.SelectedNode.Text;
                            bool found = false;
                            foreach (SbcLayout l in tt.Layouts)
                            {
                                if (l.Name.ToLower() == name.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                int idx = 1;
                                while (true)
                                {
                                    name = treeView1.SelectedNode.Text + " " + GalraBex.Properties.Resources.copy + " " + idx.ToString();
                                    found = false;
                                    foreach (SbcLayout l in tt.Layouts)
                                    {
                                        if (l.Name.ToLower() == name.ToLower())
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        break;
                                    }
                                    idx++;
                                }
                            }
                            SbcLayout src = (SbcLayout)treeView1.SelectedNode.Tag;
                            SbcLayout dst = new SbcLayout(name);
                            MyXmlDocument doc = new MyXmlDocument();
                            XmlElement e1 = doc.CreateElement("transport");
                            // The transport round trip and prototype key are built as in
                            // CopyLayout, with the field list taken from the source template
                            // rather than the target.
                            src.ToXml(e1, CurrentTemplate.GetFields(true, true));
                            Dictionary<string, byte[]> dic = new Dictionary<string, byte[]>();
                            if (src.PrototypeData != null)
                            {
                                byte[] b = new byte[src.PrototypeData.Length];
                                Array.Copy(src.PrototypeData, b, src.PrototypeData.Length);
                                string prot = e1.Attributes["prototype"].Value;
                                int pos = prot.IndexOf(':');
                                string key = prot.Replace("\\", "/").ToLower();
                                if (pos > 0)
                                {
                                    key = key.Substring(pos + 2);
                                }
                                dic.Add(key, b);
                            }
                            dst.FromXml(e1, dic);
                            dst.Name = name;
                            tt.Layouts.Add(dst);
                            tt.Save(this, false);
                            // Selecting the target node raises AfterSelect, which saves the
                            // current template if dirty and reloads the target from the file just
                            // written, so its nodes include the copy; the loop then selects the
                            // copy by its exact name.
                            treeView1.SelectedNode = t;
                            foreach (TreeNode tn in t.Nodes)
                            {
                                if (tn.Text == name)
                                {
                                    treeView1.SelectedNode = tn;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void copyLayoutToTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEdit();
            CopyLayout2Template();
        }

        /// <summary>
        /// Raised by templateControl1. The selected node is a template node while that control is
        /// shown, so its children are searched ignoring case, and selecting the match switches to
        /// sbcEditor1.
        /// </summary>
        private void templateControl1_OpenLayout(string layout)
        {
            TreeNode n = treeView1.SelectedNode;
            if (n != null)
            {
                foreach (TreeNode tn in n.Nodes)
                {
                    if (tn.Text.ToLower() == layout.ToLower())
                    {
                        treeView1.SelectedNode = tn;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same as copying a template, but passes true so Save receives the withoutLayouts flag.
        /// </summary>
        private void toolStripButtonCopyTempNoProfiles_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Copy(true);
        }

        private void copyTemplateWithoutLayoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(CurrentTemplate, null);
                CurrentTemplate.Save(this, false);
            }
            CloseEdit();
            Copy(true);
        }

        private SbcCondition sbcEditor1_GetCondition()
        {
            return CurrentTemplate.Condition;
        }

        /// <summary>
        /// Removes the layouts that the CopyLayouts dialog returns in ForDel from the loaded
        /// template and from the tree.
        /// </summary>
        private void copyLayoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CopyLayouts dlg = new CopyLayouts(this))
            {
                if ( dlg.ShowDialog() == DialogResult.OK )
                {
                    HashSet<SbcLayout> layouts = dlg.ForDel;
                    if ( layouts.Count > 0 )
                    {
                        TreeNode n = treeView1.SelectedNode;
                        // From a layout node the search moves up to its template node; from a
                        // template node GetNodeLevel(null) is 0 and n stays where it is.
                        if ( GetNodeLevel(n.Parent) == 1 )
                        {
                            n = n.Parent;
                        }
                        // Matching nodes are collected first and removed in a second loop, because
                        // removing from n.Nodes while a foreach walks it would break the
                        // enumeration.
                        List<TreeNode> tns = new List<TreeNode>();
                        foreach (TreeNode tn in n.Nodes)
                        {
                            if (layouts.Contains(tn.Tag as SbcLayout))
                            {
                                tns.Add(tn);
                            }
                        }
                        foreach (TreeNode nod in tns)
                        {
                            CurrentTemplate.Layouts.Remove(nod.Tag as SbcLayout);
                            n.Nodes.Remove(nod);
                        }
                        CurrentTemplate.SetDirty();
                    }
                }
            }
        }

        private void expandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.Expand();
            }
        }

        private void collapseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.Collapse();
            }
        }

        /// <summary>
        /// Moves a template node one place up by removing it and reinserting it at its old index
        /// minus one, then reselects it; a node at index 2 goes to 1, and layout nodes or the first
        /// node are left alone.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Parent == null)
            {
                TreeNode n = treeView1.SelectedNode;
                int idx = n.Index;
                if ( idx > 0 )
                {
                    treeView1.Nodes.Remove(n);
                    treeView1.Nodes.Insert(idx - 1, n);
                    treeView1.SelectedNode = n;
                }
            }
        }

        /// <summary>
        /// Mirror of moving up: the node is reinserted at its old index plus one, and the last node
        /// stays where it is.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Parent == null)
            {
                TreeNode n = treeView1.SelectedNode;
                int idx = n.Index;
                if (idx < treeView1.Nodes.Count - 1)
                {
                    treeView1.Nodes.Remove(n);
                    treeView1.Nodes.Insert(idx + 1, n);
                    treeView1.SelectedNode = n;
                }
            }
        }

        /// <summary>
        /// Setting DialogResult closes the form when it was opened with ShowDialog, and
        /// OnFormClosing then saves as on any other close.
        /// </summary>
        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {

        }

        private void sbcEditor1_AddBarcode(string field, Vintasoft.Barcode.BarcodeType barcode)
        {
            AddBarcode(field, barcode);
            CurrentTemplate.SetDirty();
        }

        /// <summary>
        /// Draws a one-pixel solid black frame around the whole button.
        /// </summary>
        private void toolStripButtonClose_Paint(object sender, PaintEventArgs e)
        {
            ToolStripButton t = (ToolStripButton)sender;
            ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, t.Width, t.Height), Color.Black, ButtonBorderStyle.Solid);
        }
    }
}
