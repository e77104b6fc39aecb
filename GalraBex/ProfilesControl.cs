/*
 * Lets a user pick a named profile, choose template layouts in a tree whose layout nodes carry
 * checkbox state images, set split options, and drop PDF files to be processed with those
 * settings. Settings move from the controls into the shared SBCProcessor through FromControls and
 * back through ToControls. The profile combo's selection handler saves the controls into the
 * previously shown profile (crtProfile) before loading the new one, so crtProfile must name the
 * profile the controls currently show. Dropped PDFs go into a locked queue, and a one-second UI
 * timer takes one file per tick, runs the processor and writes progress to the results box and the
 * Info event. Template edits and imports first save the controls under the empty profile name,
 * then rebuild the tree and reload that profile to restore the layout checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GalraBex
{
	/// <summary>
	/// Summary description for ProfilesControl.
	/// </summary>
	public class ProfilesControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Get access to SBCProcessor.
        /// </summary>
        public SBCProcessor GetProcessor()
        {
            // The New handler replaces this instance, so a reference obtained earlier can differ
            // from the one the control is using now.
            return processor;
        }

        /// <summary>
        /// Hide the control for drag and drop.
        /// </summary>
        public void HideDropZone()
        {
            // The visibility check makes repeat calls do nothing; without it each call would shift
            // the checkboxes and grow the tree again.
            if (labelDrop.Visible)
            {
                labelDrop.Visible = false;

                // h is the vertical gap freed below the condition checkbox. For example, with
                // labelDrop.Bottom 400 and checkBoxCond.Bottom 320, h is 80: both checkboxes move
                // down 80 and the tree grows by 80 to fill the space.
                int h = labelDrop.Bottom - checkBoxCond.Bottom;

                checkBoxAllLayouts.Location = new Point(checkBoxAllLayouts.Location.X, checkBoxAllLayouts.Location.Y + h);

                checkBoxCond.Location = new Point(checkBoxCond.Location.X, checkBoxCond.Location.Y + h);

                treeViewTemplates.Size = new Size(treeViewTemplates.Size.Width, treeViewTemplates.Size.Height + h);
            }
        }

        /// <summary>
        /// Hide Info button.
        /// </summary>
        public void HideInfo()
        {
            toolStripButtonAbout.Visible = false;
            toolStripSeparator3.Visible = false;
        }

        /// <summary>
        /// Hide toolstrip.
        /// </summary>
        public void HideToolstrip()
        {
            // There is no visibility guard here, so each call moves the label and tree up by
            // another strip height; it should run only once.
            toolStripMain.Visible = false;

            // The label and tree move up by h and the tree grows by h, so the tree's bottom edge
            // stays put. With a strip height of 25 and the tree at Y 60 with height 200, the tree
            // ends at Y 35 with height 225, and its bottom stays at 260.
            int h = toolStripMain.Size.Height;

            label1.Location = new Point(label1.Location.X, label1.Location.Y - h);

            treeViewTemplates.Location = new Point(treeViewTemplates.Location.X, treeViewTemplates.Location.Y - h);

            treeViewTemplates.Size = new Size(treeViewTemplates.Size.Width, treeViewTemplates.Size.Height + h);
        }

        /// <summary>
        /// Hide results.
        /// </summary>
        public void HideResults()
        {
            label4.Visible = false;
            textBoxResults.Visible = false;
            buttonClear.Visible = false;
        }

        /// <summary>
        /// Hide language menu.
        /// </summary>
        public void HideLanguage()
        {
            toolStripDropDownButtonLang.Visible = false;
        }

        /// <summary>
        /// Current profile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public void SetCurrentProfile(string profileName)
        {
            // Falls back in three stages: a case-insensitive match on profileName, then an entry
            // named "default" in any case, then the first entry. profileName must not be null
            // because ToLower is called on it. Each SelectedIndex assignment fires the selection
            // handler, which saves the previous profile and loads the chosen one.
            bool found = false;

            for (int i = 0; i < toolStripComboBoxProfiles.Items.Count; i++)
            {
                if (toolStripComboBoxProfiles.Items[i].ToString().ToLower() == profileName.ToLower())
                {
                    toolStripComboBoxProfiles.SelectedIndex = i;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                for (int i = 0; i < toolStripComboBoxProfiles.Items.Count; i++)
                {
                    if (toolStripComboBoxProfiles.Items[i].ToString().ToLower() == "default")
                    {
                        toolStripComboBoxProfiles.SelectedIndex = i;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    if (toolStripComboBoxProfiles.Items.Count > 0)
                    {
                        toolStripComboBoxProfiles.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no profiles listed, a default profile is created and the list is
                        // reloaded. RefreshProfiles already selects index 0 when there are
                        // entries, so the assignment below re-selects the same entry.
                        processor.CreateDefaultProfile();
                        RefreshProfiles();
                        if (toolStripComboBoxProfiles.Items.Count > 0)
                        {
                            toolStripComboBoxProfiles.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        public string GetCurrentProfile()
        {
            // The combo is a drop-down list, so this is a listed name, or empty when nothing is
            // selected.
            return toolStripComboBoxProfiles.Text;
        }

        /// <summary>
        /// Name of the profile whose settings the controls show. While it is empty, the selection
        /// handler skips saving the controls. RefreshProfiles and Delete reset it.
        /// </summary>
        string crtProfile = "";

        /// <summary>
        /// Holds the working settings and does the file processing; splitPages1.Processor must
        /// point at the same instance (set in the constructor and again when New replaces it).
        /// </summary>
        SBCProcessor processor = new SBCProcessor();
        /// <summary>
        /// A Forms timer, so ticks and the processing they start run on the UI thread.
        /// </summary>
        System.Windows.Forms.Timer processingTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// FIFO queue of dropped PDF paths: DragDrop appends and the timer tick removes the head,
        /// both under a lock on the list.
        /// </summary>
        List<string> filesToProcess = new List<string>();
        /// <summary>
        /// Reentrancy flag. ShowInfo calls Application.DoEvents, which can dispatch another Tick
        /// while a file is still being processed; the flag makes such nested ticks return at once.
        /// </summary>
        bool processing = false;

        /// <summary>
        /// LanguageChanged delegate.
        /// </summary>
        public delegate void LanguageChangedDelegate(
            string language
            );

        /// <summary>
        /// LanguageChanged event.
        /// </summary>
        public event LanguageChangedDelegate LanguageChanged = null;

        public ProfilesControl()
		{
			// InitializeComponent must run first because every control used below is created
			// there.
			InitializeComponent();
            splitPages1.Processor = processor;

            // Both panels get the same position and full width so they overlap;
            // checkBoxContent_CheckedChanged shows exactly one of them.
            panelContent.Location = panelTemp.Location = new Point(0, panelTemp.Location.Y);

            panelContent.Size = panelTemp.Size = new Size(Width, panelTemp.Size.Height);

            // Builds the tree's state images in order: index 0 unchecked, 1 checked, 2 checked and
            // disabled. FromControls treats any index of 1 or more as selected, and clicking
            // toggles only indexes 0 and 1.
            Bitmap bm = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bm))
            {
                CheckBoxRenderer.DrawCheckBox(g, new System.Drawing.Point(0, 1), CheckBoxState.UncheckedNormal);
            }
            imageList2.Images.Add(bm);
            bm = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bm))
            {
                CheckBoxRenderer.DrawCheckBox(g, new System.Drawing.Point(0, 1), CheckBoxState.CheckedNormal);
            }
            imageList2.Images.Add(bm);
            bm = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bm))
            {
                CheckBoxRenderer.DrawCheckBox(g, new System.Drawing.Point(0, 1), CheckBoxState.CheckedDisabled);
            }
            imageList2.Images.Add(bm);

            // Fills the tree before OnLoad loads a profile, so ToControls has layout nodes to
            // check.
            RefreshTemplates();

            // One tick per second, and each tick processes at most one queued file.
            processingTimer.Interval = 1000;
            processingTimer.Tick += new EventHandler(ProcessingTimer_Tick);
            processingTimer.Start();
        }

        /// <summary>
        /// Refresh the templates.
        /// </summary>
        void RefreshTemplates()
        {
            // Rebuilds the tree from scratch, which resets every layout check to 0; callers follow
            // with LoadProfile or ToControls to restore the checks.
            treeViewTemplates.Nodes.Clear();

            foreach (string xf in SbcTemplate.GetTemplates())
            {
                // Only .sbcx files count, with the extension compared case-insensitively; other
                // files from GetTemplates are skipped.
                if (Path.GetExtension(xf).ToLower() == ".sbcx")
                {
                    SbcTemplate t = new SbcTemplate();
                    t.Load(Path.GetFileNameWithoutExtension(xf), "");

                    // Templates without layouts get no node, so a profile pair naming one of them
                    // cannot be matched in ToControls.
                    if (t.Layouts.Count == 0)
                    {
                        continue;
                    }

                    TreeNode nodeTemplate = treeViewTemplates.Nodes.Add(Path.GetFileNameWithoutExtension(xf));
                    // The template node's Tag holds the loaded SbcTemplate and each layout node's
                    // Tag holds its SbcLayout; images 0 and 1 come from imageList1.
                    nodeTemplate.Tag = t;
                    nodeTemplate.ImageIndex = 0;
                    nodeTemplate.SelectedImageIndex = 0;

                    foreach (SbcLayout l in t.Layouts)
                    {
                        TreeNode nodeLayout = new TreeNode(l.Name);
                        nodeLayout.ImageIndex = 1;
                        nodeLayout.SelectedImageIndex = 1;
                        nodeLayout.Tag = l;
                        nodeLayout.StateImageIndex = 0;
                        nodeTemplate.Nodes.Add(nodeLayout);
                    }
                }
            }

            // BeforeCollapse cancels every collapse, so the tree stays fully expanded after this.
            treeViewTemplates.ExpandAll();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Makes sure a default profile exists before listing. RefreshProfiles then selects an
            // entry, and the selection handler loads it.
            processor.CreateDefaultProfile();
            RefreshProfiles();
        }

        /// <summary>
        /// From Controls to SBCProcessor.
        /// </summary>
        void FromControls()
        {
            // Rebuilds processor.Templates as (template text, layout text) pairs in tree order. A
            // layout counts when its state image is 1 or 2.
            processor.Templates.Clear();

            foreach (TreeNode nodeTemplate in treeViewTemplates.Nodes)
            {
                foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
                {
                    if (nodeLayout.StateImageIndex >= 1)
                    {
                        processor.Templates.Add(new KeyValuePair<string, string>(nodeTemplate.Text, nodeLayout.Text));
                    }
                }
            }

            processor.ContentSplit = checkBoxContent.Checked;

            // splitPages1 shares the processor and writes its own fields into it.
            splitPages1.FromControls();

            processor.UseAllLayouts = checkBoxAllLayouts.Checked;
            processor.IgnoreConditions = checkBoxCond.Checked;
        }

        /// <summary>
        /// Refresh available profiles.
        /// </summary>
        void RefreshProfiles()
        {
            // Keeps the selected name so it can be selected again after the list is rebuilt.
            string crtP = "";

            if (toolStripComboBoxProfiles.SelectedIndex >= 0)
            {
                crtP = toolStripComboBoxProfiles.Text;
            }

            // Clearing crtProfile stops the selection handler, fired by the SelectedIndex
            // assignments below, from saving the controls into any profile before the reload.
            crtProfile = "";

            toolStripComboBoxProfiles.Items.Clear();

            foreach (string prn in processor.GetProfiles())
            {
                toolStripComboBoxProfiles.Items.Add(prn);
            }

            bool found;

            found = false;

            // Here the name must match exactly, including case, unlike SetCurrentProfile. For
            // example, a previously selected "Invoice" is selected again if the reloaded list
            // still holds "Invoice"; otherwise index 0 is used.
            if (crtP.Length > 0)
            {
                for (int i = 0; i < toolStripComboBoxProfiles.Items.Count; i++)
                {
                    if ((string)toolStripComboBoxProfiles.Items[i] == crtP)
                    {
                        toolStripComboBoxProfiles.SelectedIndex = i;
                        found = true;
                        break;
                    }
                }
            }
            if (!found && toolStripComboBoxProfiles.Items.Count > 0)
            {
                toolStripComboBoxProfiles.SelectedIndex = 0;
                found = true;
            }

            // Reached only when no profiles are listed; the settings stored under the empty name
            // are loaded and shown instead.
            if (!found)
            {
                LoadProfile("");
                ToControls();
            }
        }

        /// <summary>
        /// From SbcObjects to Controls
        /// </summary>
        void ToControls()
        {
            // The reverse of FromControls. Each stored pair is matched to the first template node
            // with the same text and then the first layout node under it. Pairs that match no node
            // are skipped, so the next FromControls leaves them out.
            HashSet<TreeNode> nodes = new HashSet<TreeNode>();

			foreach (KeyValuePair<string, string> t in processor.Templates)
			{
				foreach (TreeNode nodeTemplate in treeViewTemplates.Nodes)
				{
					if (nodeTemplate.Text == t.Key)
					{
                        SbcTemplate sbT = nodeTemplate.Tag as SbcTemplate;
						foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
							{
							if (nodeLayout.Text == t.Value)
							{
                                nodes.Add(nodeLayout);
								break;
							}
						}
						break;
					}
				}
			}

            foreach (TreeNode nodeTemplate in treeViewTemplates.Nodes)
            {
                foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
                {
                    // Every layout node ends at state 0 or 1, so state 2 is never restored from a
                    // profile.
                    int imgIdx = nodes.Contains(nodeLayout) ? 1 : 0;

                    if (nodeLayout.StateImageIndex != imgIdx)
                    {
                        nodeLayout.StateImageIndex = imgIdx;
                    }
                }
            }

            checkBoxContent.Checked = processor.ContentSplit;

            splitPages1.ToControls();

            checkBoxAllLayouts.Checked = processor.UseAllLayouts;
            checkBoxCond.Checked = processor.IgnoreConditions;
        }

        /// <summary>
        /// Changes neither the combo selection nor crtProfile; it only replaces the processor's
        /// settings and refreshes the controls.
        /// </summary>
        public void LoadProfile(string name)
        {
            processor.LoadProfile(name);
            ToControls();
        }

        /// <summary>
        /// Extract dropped files.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        string[] DroppedFiles(DragEventArgs e)
        {
            // Returns only paths whose extension is .pdf in any case. The result is empty when the
            // data holds no file drop, which DragEnter and DragOver turn into
            // DragDropEffects.None.
            List<string> files = new List<string>();
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array dropAsArray = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (dropAsArray != null)
                {
                    string[] crtFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                    foreach (string f in crtFiles)
                    {
                        string s = Path.GetExtension(f).ToLower();
                        if (s == ".pdf")
                        {
                            files.Add(f);
                        }
                    }
                }
            }

            return files.ToArray();
        }

        /// <summary>
        /// Info delegate.
        /// </summary>
        public delegate void InfoDelegate(
            string text
            );

        /// <summary>
        /// Info event.
        /// </summary>
        public event InfoDelegate Info;

        private void ProcessingTimer_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the control stays busy while a file is processed, apart
            // from the DoEvents calls inside ShowInfo.
            if (!processing)
            {
                processing = true;

                string file = "";
                // Only the dequeue is locked, so drops can keep adding files while processing
                // runs.
                lock (filesToProcess)
                {
                    if (filesToProcess.Count > 0)
                    {
                        file = filesToProcess[0];
                        filesToProcess.RemoveAt(0);
                    }
                }

                if (file.Length > 0)
                {
                    DateTime s = DateTime.Now;
                    ShowInfo("Processing: " + file);

                    Cursor = Cursors.WaitCursor;

                    // An exception from ProcessFile is written to the log instead of escaping the
                    // timer, and the cursor is reset afterwards in either case.
                    try
                    {
                        ProcessingResults pr = processor.ProcessFile(file);
                        ShowInfo("\tProcessing status: " + (pr.Success ? "success" : "fail"));

                        if (pr.Success)
                        {
                            ShowInfo("\tFiles:");
                            foreach (string pt in pr.Splits)
                            {
                                string s0 = pt;
                                // Each split entry may carry extra data after a '|' that is not
                                // shown. For example, "C:\out\a.pdf|3" is shown as "C:\out\a.pdf".
                                // With '|' at index 0 or no '|' at all, the whole string is shown.
                                int spi = pt.IndexOf('|');
                                if (spi > 0)
                                {
                                    s0 = pt.Substring(0, spi);
                                }
                                ShowInfo("\t" + s0);
                            }
                            // Elapsed time starts before the first log line and is shown with two
                            // decimals; for example, 1.234 seconds prints as "1.23".
                            ShowInfo("Processed in " + (DateTime.Now - s).TotalSeconds.ToString("0.00") + " second(s)");
                        }
                        else
                        {
                            ShowInfo("\tError: " + pr.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowInfo("\tError: " + ex.Message);
                    }

                    Cursor = Cursors.Default;
                }

                processing = false;
            }
        }

        void ShowInfo(string text)
        {
            // Each message becomes one CRLF-terminated line in the read-only results box.
            textBoxResults.AppendText(text + "\r\n");

            // Lets the box repaint during long processing. It can also dispatch timer ticks and
            // drops, which the processing flag and the queue lock allow for.
            Application.DoEvents();

            // Subscribers receive the text without the CRLF.
            if (null != Info) Info(text);
        }

        private void labelDrop_DragDrop(object sender, DragEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            labelDrop.Enabled = false;
            string[] files = DroppedFiles(e);

            // The effect is Copy only when at least one PDF was dropped.
            e.Effect = (files.Length == 0 ? DragDropEffects.None : DragDropEffects.Copy);


            // Writes the current checks and checkboxes into the processor at drop time;
            // ProcessFile reads the processor when each file is taken from the queue.
            FromControls();

            foreach (string file in files)
            {
                lock (filesToProcess)
                {
                    filesToProcess.Add(file);
                }
            }

            labelDrop.Enabled = true;

            this.Cursor = Cursors.Default;
        }

        private void labelDrop_DragEnter(object sender, DragEventArgs e)
        {
            // DragEnter and DragOver share this rule: Copy is offered only when the drag holds at
            // least one PDF.
            e.Effect = (DroppedFiles(e).Length == 0 ? DragDropEffects.None : DragDropEffects.Copy);
        }

        private void labelDrop_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = (DroppedFiles(e).Length == 0 ? DragDropEffects.None : DragDropEffects.Copy);
        }

        private void toolStripButtonTemplates_Click(object sender, EventArgs e)
        {
            using (TemplatesForm f = new TemplatesForm("", ""))
            {
                // Saves the controls under the empty name, and under crtProfile if set, so the
                // checks survive the tree rebuild after the editor closes.
                SaveProfile("");

                f.ShowDialog();

                RefreshTemplates();

                // Reloads the settings saved under the empty name to restore the layout checks
                // that RefreshTemplates cleared.
                LoadProfile("");
            }
        }

        private void treeViewTemplates_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Keeps the tree expanded at all times.
            e.Cancel = true;
        }

        private void treeViewTemplates_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // The hit test tells whether the click landed on the checkbox (state image) or on the
            // label.
            TreeViewHitTestInfo nodeAt = treeViewTemplates.HitTest(e.X, e.Y);

            if (e.Button == MouseButtons.Left)
            {
                // Toggles 0 and 1 only (1 - 0 = 1, 1 - 1 = 0); a node at state 2 is left
                // unchanged.
                if (nodeAt.Location == TreeViewHitTestLocations.StateImage && e.Node.StateImageIndex < 2)
                {
                    e.Node.StateImageIndex = 1 - e.Node.StateImageIndex;
                }

                TreeNode n = e.Node;
                treeViewTemplates.SelectedNode = n;
            }

            if (e.Button == MouseButtons.Right && e.Node != null)
            {
                treeViewTemplates.SelectedNode = e.Node;

                // A right click on a layout climbs to its template, so the menu acts on all
                // layouts of that template.
                TreeNode p = nodeAt.Node;

                if (p.Parent != null)
                {
                    p = p.Parent;
                }

                bool someChecked = false;
                bool allUnchecked = false;

                foreach (TreeNode n in p.Nodes)
                {
                    // Despite its name, allUnchecked becomes true when at least one layout is
                    // unchecked. For example, states [0, 1] enable both menu items, while [1, 1]
                    // enables only "check off".
                    if (n.StateImageIndex == 0)
                    {
                        allUnchecked = true;
                    }
                    else
                    {
                        someChecked = true;
                    }
                }

                checkOnAllLayoutsToolStripMenuItem.Enabled = allUnchecked;
                checkOffAllAlyoutsToolStripMenuItem.Enabled = someChecked;

                // The clicked node is kept in the menu's Tag for the check-on and check-off
                // handlers.
                contextMenuStripTree.Tag = nodeAt.Node;
                contextMenuStripTree.Show(Cursor.Position);
            }
        }

        private void toolStripComboBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono reports the removal of the selected entry as a change to no selection; the
            // delete and rename handlers take care of that, so nothing is saved or loaded.
            if (toolStripComboBoxProfiles.SelectedIndex < 0)
            {
                return;
            }
            // Order matters: the controls still show the previous profile, so they are saved into
            // crtProfile before LoadProfile replaces the processor's settings.
            if (crtProfile.Length > 0)
            {
                FromControls();
                processor.SaveProfile(crtProfile);
            }
            crtProfile = toolStripComboBoxProfiles.Text;
            processor.LoadProfile(crtProfile);
            ToControls();

            UpdateControls();
        }

        /// <summary>
        /// Save any changes and reload.
        /// </summary>
        void UpdateProfiles()
        {
            // Saves the controls into the current profile, then reloads the list. RefreshProfiles
            // clears crtProfile first, so the reselection reloads from storage without saving
            // again.
            FromControls();
            processor.SaveProfile(crtProfile);
            RefreshProfiles();
        }

        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            UpdateProfiles();
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            // Picks a name that is unused, compared case-insensitively: the base resource text,
            // then "base (1)", "base (2)" and so on. For example, when "New profile" and "New
            // profile (1)" both exist, the suggestion is "New profile (2)".
            string[] prns = processor.GetProfiles();
            bool exists = false;
            string ns = Properties.Resources.newProfile;

            foreach (string p in prns)
            {
                if (p.ToLower() == ns.ToLower())
                {
                    exists = true;
                    break;
                }
            }

            if (exists)
            {
                int nr = 1;
                while (true)
                {
                    exists = false;
                    ns = Properties.Resources.newProfile + " (" + nr.ToString() + ")";
                    foreach (string p in prns)
                    {
                        if (p.ToLower() == ns.ToLower())
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        break;
                    }
                    nr++;
                }
            }

            using (Name nf = new Name(processor.GetProfiles(), ns, Properties.Resources.newCaption, Properties.Resources.newLabel))
            {
                if (nf.ShowDialog() == DialogResult.OK)
                {
                    // The old profile is saved before the processor is replaced, so its unsaved
                    // edits are kept.
                    FromControls();
                    processor.SaveProfile(crtProfile);

                    // A fresh processor supplies the default settings for the new profile;
                    // splitPages1 must be pointed at it as well.
                    processor = new SBCProcessor();
                    splitPages1.Processor = processor;

                    crtProfile = nf.NewName;

                    ToControls();

                    processor.SaveProfile(crtProfile);
                    // The new entry is appended and selected. crtProfile already holds the new
                    // name, so the selection handler saves and reloads that same profile.
                    toolStripComboBoxProfiles.SelectedIndex = toolStripComboBoxProfiles.Items.Add(crtProfile);
                }
            }
        }

        private void toolStripButtonCopy_Click(object sender, EventArgs e)
        {
            string ns = "";
            string[] prns = processor.GetProfiles();
            bool exists;

            // With no selection, ns stays empty and the dialog opens with no suggested name.
            if (toolStripComboBoxProfiles.Text.Length > 0)
            {
                exists = false;

                ns = crtProfile;
                // Removes an existing copy suffix before adding one, so copies do not stack up.
                // With copyProfile "Copy": "Invoice Copy (2)" and "Invoice Copy" both reduce to
                // "Invoice" and give "Invoice Copy", then "Invoice Copy (1)" and so on if that
                // name is taken. Because si must be above 0, a name that starts with the suffix is
                // not cut.
                int si = ns.LastIndexOf(" " + Properties.Resources.copyProfile + " (");
                if (si < 0)
                {
                    if (ns.EndsWith(Properties.Resources.copyProfile))
                    {
                        si = ns.LastIndexOf(" " + Properties.Resources.copyProfile);
                    }
                }
                if (si > 0)
                {
                    ns = ns.Substring(0, si);
                }
                ns = ns + " " + Properties.Resources.copyProfile;

                foreach (string p in prns)
                {
                    if (p.ToLower() == ns.ToLower())
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists)
                {
                    string nsX = ns;
                    int nr = 1;
                    while (true)
                    {
                        exists = false;
                        ns = nsX + " (" + nr.ToString() + ")";
                        foreach (string p in prns)
                        {
                            if (p.ToLower() == ns.ToLower())
                            {
                                exists = true;
                                break;
                            }
                        }
                        if (!exists)
                        {
                            break;
                        }
                        nr++;
                    }
                }
            }

            using (Name nf = new Name(processor.GetProfiles(), ns, Properties.Resources.copyCaption, Properties.Resources.copyLabel))
            {
                if (nf.ShowDialog() == DialogResult.OK)
                {
                    // The controls are saved into the old profile first, and the same processor
                    // state is then saved under the new name, which makes the copy.
                    FromControls();
                    processor.SaveProfile(crtProfile);

                    crtProfile = nf.NewName;
                    processor.SaveProfile(crtProfile);

                    toolStripComboBoxProfiles.SelectedIndex = toolStripComboBoxProfiles.Items.Add(crtProfile);
                }
            }
        }

        /// <summary>
        /// Warn before overwriting.
        /// </summary>
        /// <returns></returns>
        bool Warn()
        {
            // No is the default button, so only an explicit Yes returns true.
            return MessageBox.Show(Properties.Resources.warn, Properties.Resources.wt, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        private void toolStripButtonRename_Click(object sender, EventArgs e)
        {
            if (!Warn())
            {
                return;
            }
            using (Name nf = new Name(processor.GetProfiles(), crtProfile, Properties.Resources.rename, Properties.Resources.renameLabel))
            {
                if (nf.ShowDialog() == DialogResult.OK)
                {
                    // The combo entry is matched by exact text. Removing the selected entry sets
                    // the index to -1, and the selection handler ignores that.
                    processor.RenameProfile(crtProfile, nf.NewName);

                    for (int i = 0; i < toolStripComboBoxProfiles.Items.Count; i++)
                    {
                        if ((string)toolStripComboBoxProfiles.Items[i] == crtProfile)
                        {
                            toolStripComboBoxProfiles.Items.RemoveAt(i);
                            break;
                        }
                    }
                    crtProfile = nf.NewName;
                    // crtProfile is updated before the selection, so the handler saves the
                    // controls under the new name and then reloads it.
                    toolStripComboBoxProfiles.SelectedIndex = toolStripComboBoxProfiles.Items.Add(crtProfile);
                }
            }
        }

        void UpdateControls()
        {
            // Rename and Delete stay disabled for a profile named "default" in any case, and when
            // nothing is selected.
            toolStripButtonRename.Enabled = toolStripButtonDelete.Enabled = (toolStripComboBoxProfiles.SelectedIndex >= 0 && toolStripComboBoxProfiles.Text.ToLower() != "default");

            toolStripButtonCopy.Enabled = (toolStripComboBoxProfiles.SelectedIndex >= 0);

            toolStripButtonExport.Enabled = (toolStripComboBoxProfiles.SelectedIndex >= 0);
            toolStripButtonExportAll.Enabled = (toolStripComboBoxProfiles.Items.Count > 0);
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (!Warn())
            {
                return;
            }
            if (toolStripComboBoxProfiles.SelectedIndex < 0)
            {
                return;
            }

            // The profile is deleted by the combo text, which matches crtProfile after a normal
            // selection.
            processor.DeleteProfile(toolStripComboBoxProfiles.Text);

            toolStripComboBoxProfiles.Items.RemoveAt(toolStripComboBoxProfiles.SelectedIndex);

            // Clearing crtProfile keeps the selection below from saving the deleted profile's
            // controls back under its old name.
            crtProfile = "";

            if (toolStripComboBoxProfiles.Items.Count > 0)
            {
                toolStripComboBoxProfiles.SelectedIndex = 0;
            }
            else
            {
                // With no profiles left, only the controls are cleared; the processor keeps its
                // settings.
                ClearFields();
            }

            UpdateControls();
        }

        /// <summary>
        /// Clear fields.
        /// </summary>
        void ClearFields()
        {
            // Resets every control that FromControls reads, so a later save stores empty settings.
            foreach (TreeNode nodeTemplate in treeViewTemplates.Nodes)
            {
                foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
                {
                    nodeLayout.StateImageIndex = 0;
                }
            }

            checkBoxContent.Checked = false;

            checkBoxAllLayouts.Checked = false;
            checkBoxCond.Checked = false;

            splitPages1.ClearFields();
        }

        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            toolStripComboBoxProfiles.ComboBox.SuspendLayout();

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Both import and export use the .psbx file filter.
                ofd.Filter = Properties.Resources.filter + "|*.psbx";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Saves the controls under the empty name and the current profile before the
                    // import changes the stored profiles.
                    SaveProfile("");

                    // Lists the profile names in the file; ProfilesForm lets the user choose which
                    // of them to import.
                    string[] pfn = processor.GetFilesFromPsbx(ofd.FileName);
                    using (ProfilesForm pf = new ProfilesForm())
                    {
                        pf.SetProfiles(pfn);
                        if (pf.ShowDialog() == DialogResult.OK)
                        {
                            pfn = pf.GetProfiles();
                            if (pfn.Length > 0)
                            {
                                string pcp = toolStripComboBoxProfiles.Text;
                                // Clearing the items drops the selection to -1, which the
                                // selection handler ignores, so nothing is saved while importing.
                                toolStripComboBoxProfiles.Items.Clear();
                                processor.Import(ofd.FileName, pfn);
                                RefreshTemplates();
                                foreach (string s in processor.GetProfiles())
                                {
                                    toolStripComboBoxProfiles.Items.Add(s);
                                }
                                // The combo was refilled without a selection, so the current
                                // profile is reloaded here by name.
                                LoadProfile(crtProfile);
                                ToControls();

                                // Puts the previously shown profile name back into the combo.
                                toolStripComboBoxProfiles.Text = pcp;

                                UpdateControls();
                            }
                        }
                    }

                    // Runs whether or not anything was imported; it restores the settings saved
                    // under the empty name at the start.
                    LoadProfile("");
                }
            }

            toolStripComboBoxProfiles.ComboBox.ResumeLayout();
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxProfiles.SelectedIndex < 0)
            {
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.filter + "|*.psbx";
                // Suggests the current profile name as the file name.
                sfd.FileName = crtProfile + ".psbx";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Saves first so the exported profile matches what the controls show.
                    SaveProfile("");

                    processor.Export(new string[] { toolStripComboBoxProfiles.Text }, sfd.FileName);
                }
            }
        }

        /// <summary>
        /// Save profile if needed.
        /// </summary>
        /// <param name="name"></param>
        public void SaveProfile(string name)
        {
            // Writes the controls into the processor and saves under name. With an empty name and
            // a current profile, the same settings are also saved under crtProfile, so one call
            // updates both. With a non-empty name, only that name is saved.
            FromControls();

            processor.SaveProfile(name);
            if (name.Length == 0 && crtProfile.Length > 0)
            {
                processor.SaveProfile(crtProfile);
            }
        }

        private void toolStripButtonExportAll_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxProfiles.Items.Count <= 0)
            {
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.filter + "|*.psbx";
                // The suggested file name holds a local timestamp in yyyyMMdd HHmm form.
                sfd.FileName = Properties.Resources.allProfiles + " " + System.DateTime.Now.ToString("yyyyMMdd HHmm") + ".psbx";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Saves first so the export holds the current edits of the shown profile.
                    SaveProfile("");

                    processor.Export(processor.GetProfiles(), sfd.FileName);
                }
            }
        }

        /// <summary>
        /// InfoPressed delegate.
        /// </summary>
        public delegate void InfoPressedDelegate();

        /// <summary>
        /// InfoPressed event.
        /// </summary>
        public event InfoPressedDelegate InfoPressed;

        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            if (InfoPressed != null)
            {
                InfoPressed();
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBoxResults.Clear();
        }

        private void checkOnAllLayoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag holds the node under the pointer at the last right click. Any layout at state 2
            // is also set to 1.
            TreeNode nodeTemplate = contextMenuStripTree.Tag as TreeNode;
            if (nodeTemplate.Parent != null)
            {
                nodeTemplate = nodeTemplate.Parent;
            }
            foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
            {
                nodeLayout.StateImageIndex = 1;
            }
        }

        private void checkOffAllAlyoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same lookup as check-on; every layout of the template is set to unchecked.
            TreeNode nodeTemplate = contextMenuStripTree.Tag as TreeNode;
            if (nodeTemplate.Parent != null)
            {
                nodeTemplate = nodeTemplate.Parent;
            }
            foreach (TreeNode nodeLayout in nodeTemplate.Nodes)
            {
                nodeLayout.StateImageIndex = 0;
            }
        }

        void OpenForEdit(TreeNode node)
        {
            // A template node opens the editor on the whole template; a layout node opens it on
            // its parent template and that layout. Both follow the save, edit, rebuild, reload
            // order of the Templates button.
            if (node != null)
            {
                if (node.Parent == null)
                {
                    using (TemplatesForm f = new TemplatesForm(node.Text, ""))
                    {
                        SaveProfile("");

                        f.ShowDialog();

                        RefreshTemplates();

                        LoadProfile("");
                    }
                }
                else
                {
                    using (TemplatesForm f = new TemplatesForm(node.Parent.Text, node.Text))
                    {
                        SaveProfile("");

                        f.ShowDialog();

                        RefreshTemplates();

                        LoadProfile("");
                    }
                }
            }
        }

        private void treeViewTemplates_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            OpenForEdit(e.Node);
        }

        private void openForEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedNode is set by both left and right clicks in the tree.
            OpenForEdit(treeViewTemplates.SelectedNode);
        }

        private void toolStripDropDownButtonLang_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Keeps exactly one language item checked and shows its code on the button.
            if (e.ClickedItem == oSToolStripMenuItem)
            {
                eNToolStripMenuItem.Checked = false;
                dEToolStripMenuItem.Checked = false;
                oSToolStripMenuItem.Checked = true;
                toolStripDropDownButtonLang.Text = "OS";
            }

            if (e.ClickedItem == eNToolStripMenuItem)
            {
                eNToolStripMenuItem.Checked = true;
                dEToolStripMenuItem.Checked = false;
                oSToolStripMenuItem.Checked = false;
                toolStripDropDownButtonLang.Text = "EN";
            }

            if (e.ClickedItem == dEToolStripMenuItem)
            {
                eNToolStripMenuItem.Checked = false;
                dEToolStripMenuItem.Checked = true;
                oSToolStripMenuItem.Checked = false;
                toolStripDropDownButtonLang.Text = "DE";
            }

            // Subscribers get the upper-case code "OS", "EN" or "DE". A click on the separator
            // raises the event with the unchanged text.
            if (LanguageChanged != null)
            {
                LanguageChanged(toolStripDropDownButtonLang.Text);
            }
        }

        /// <summary>
        /// Set the language.
        /// </summary>
        public void SetLanguage(string language)
        {
            // Compares case-sensitively: only "en" and "de" match, and any other value selects OS.
            // Unlike a menu click, this does not raise LanguageChanged.
            if (language == "en")
            {
                eNToolStripMenuItem.Checked = true;
                dEToolStripMenuItem.Checked = false;
                oSToolStripMenuItem.Checked = false;
                toolStripDropDownButtonLang.Text = "EN";
            }
            else if (language == "de")
            {
                eNToolStripMenuItem.Checked = false;
                dEToolStripMenuItem.Checked = true;
                oSToolStripMenuItem.Checked = false;
                toolStripDropDownButtonLang.Text = "DE";
            }
            else
            {
                eNToolStripMenuItem.Checked = false;
                dEToolStripMenuItem.Checked = false;
                oSToolStripMenuItem.Checked = true;
                toolStripDropDownButtonLang.Text = "OS";
            }
        }

        private void checkBoxContent_CheckedChanged(object sender, EventArgs e)
        {
            // The two panels overlap, so exactly one is visible.
            panelTemp.Visible = !checkBoxContent.Checked;
            panelContent.Visible = checkBoxContent.Checked;
        }

        private void contextMenuStripFile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu's Tag must hold the target TextBox before the menu opens. The item text,
            // after TrimPerc, is passed through.
            TextBox t = (TextBox)contextMenuStripFile.Tag;
            string ct = e.ClickedItem.Text;
            ct = SBCProcessor.TrimPerc(ct);

            // The inserted text replaces the current selection. For example, with text "abcd",
            // SelectionStart 2 and SelectionLength 1, inserting "X" gives "abXd" with the caret at
            // 3.
            int si = t.SelectionStart;
            int sl = t.SelectionLength;

            if (si < 0)
            {
                si = t.Text.Length;
                sl = 0;
            }

            t.Text = t.Text.Substring(0, si) + ct + t.Text.Substring(si + sl);
            t.SelectionStart = si + ct.Length;
            t.Focus();
        }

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
            // A closed panel takes no more queued files.
            processingTimer.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesControl));
            this.labelDrop = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxResults = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.checkBoxAllLayouts = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewTemplates = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.imageList2 = new System.Windows.Forms.ImageList();
            this.checkBoxCond = new System.Windows.Forms.CheckBox();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip();
            this.checkOnAllLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkOffAllAlyoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.openForEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxContent = new System.Windows.Forms.CheckBox();
            this.panelTemp = new System.Windows.Forms.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.splitPages1 = new SplitPages();
            this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip();
            this.dATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.barcodeValueBARCODEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new MyToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxProfiles = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonLang = new System.Windows.Forms.ToolStripDropDownButton();
            this.oSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.eNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonTemplates = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripTree.SuspendLayout();
            this.panelTemp.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.contextMenuStripFile.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDrop
            // 
            this.labelDrop.AllowDrop = true;
            resources.ApplyResources(this.labelDrop, "labelDrop");
            this.labelDrop.BackColor = System.Drawing.SystemColors.Info;
            this.labelDrop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDrop.Name = "labelDrop";
            this.labelDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.labelDrop_DragDrop);
            this.labelDrop.DragEnter += new System.Windows.Forms.DragEventHandler(this.labelDrop_DragEnter);
            this.labelDrop.DragOver += new System.Windows.Forms.DragEventHandler(this.labelDrop_DragOver);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.toolTip1.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxResults
            // 
            resources.ApplyResources(this.textBoxResults, "textBoxResults");
            this.textBoxResults.Name = "textBoxResults";
            this.textBoxResults.ReadOnly = true;
            // 
            // checkBoxAllLayouts
            // 
            resources.ApplyResources(this.checkBoxAllLayouts, "checkBoxAllLayouts");
            this.checkBoxAllLayouts.Name = "checkBoxAllLayouts";
            this.checkBoxAllLayouts.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // treeViewTemplates
            // 
            resources.ApplyResources(this.treeViewTemplates, "treeViewTemplates");
            this.treeViewTemplates.HideSelection = false;
            this.treeViewTemplates.ImageList = this.imageList1;
            this.treeViewTemplates.Name = "treeViewTemplates";
            this.treeViewTemplates.ShowRootLines = false;
            this.treeViewTemplates.StateImageList = this.imageList2;
            this.treeViewTemplates.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewTemplates_BeforeCollapse);
            this.treeViewTemplates.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewTemplates_NodeMouseClick);
            this.treeViewTemplates.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewTemplates_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "document_empty.png");
            this.imageList1.Images.SetKeyName(1, "layout.png");
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList2, "imageList2");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // checkBoxCond
            // 
            resources.ApplyResources(this.checkBoxCond, "checkBoxCond");
            this.checkBoxCond.Name = "checkBoxCond";
            this.checkBoxCond.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripTree
            // 
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkOnAllLayoutsToolStripMenuItem,
            this.checkOffAllAlyoutsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.openForEditToolStripMenuItem});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            resources.ApplyResources(this.contextMenuStripTree, "contextMenuStripTree");
            // 
            // checkOnAllLayoutsToolStripMenuItem
            // 
            this.checkOnAllLayoutsToolStripMenuItem.Name = "checkOnAllLayoutsToolStripMenuItem";
            resources.ApplyResources(this.checkOnAllLayoutsToolStripMenuItem, "checkOnAllLayoutsToolStripMenuItem");
            this.checkOnAllLayoutsToolStripMenuItem.Click += new System.EventHandler(this.checkOnAllLayoutsToolStripMenuItem_Click);
            // 
            // checkOffAllAlyoutsToolStripMenuItem
            // 
            this.checkOffAllAlyoutsToolStripMenuItem.Name = "checkOffAllAlyoutsToolStripMenuItem";
            resources.ApplyResources(this.checkOffAllAlyoutsToolStripMenuItem, "checkOffAllAlyoutsToolStripMenuItem");
            this.checkOffAllAlyoutsToolStripMenuItem.Click += new System.EventHandler(this.checkOffAllAlyoutsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // openForEditToolStripMenuItem
            // 
            this.openForEditToolStripMenuItem.Name = "openForEditToolStripMenuItem";
            resources.ApplyResources(this.openForEditToolStripMenuItem, "openForEditToolStripMenuItem");
            this.openForEditToolStripMenuItem.Click += new System.EventHandler(this.openForEditToolStripMenuItem_Click);
            // 
            // checkBoxContent
            // 
            resources.ApplyResources(this.checkBoxContent, "checkBoxContent");
            this.checkBoxContent.Name = "checkBoxContent";
            this.checkBoxContent.UseVisualStyleBackColor = true;
            this.checkBoxContent.CheckedChanged += new System.EventHandler(this.checkBoxContent_CheckedChanged);
            // 
            // panelTemp
            // 
            resources.ApplyResources(this.panelTemp, "panelTemp");
            this.panelTemp.Controls.Add(this.treeViewTemplates);
            this.panelTemp.Controls.Add(this.checkBoxCond);
            this.panelTemp.Controls.Add(this.label1);
            this.panelTemp.Controls.Add(this.checkBoxAllLayouts);
            this.panelTemp.Name = "panelTemp";
            // 
            // panelContent
            // 
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Controls.Add(this.splitPages1);
            this.panelContent.Name = "panelContent";
            // 
            // splitPages1
            // 
            this.splitPages1.DestinationVisible = true;
            resources.ApplyResources(this.splitPages1, "splitPages1");
            this.splitPages1.Name = "splitPages1";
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
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripComboBoxProfiles,
            this.toolStripButtonRefresh,
            this.toolStripSeparator2,
            this.toolStripButtonNew,
            this.toolStripButtonCopy,
            this.toolStripButtonRename,
            this.toolStripButtonDelete,
            this.toolStripButtonAbout,
            this.toolStripDropDownButtonLang,
            this.toolStripSeparator1,
            this.toolStripButtonImport,
            this.toolStripButtonExport,
            this.toolStripButtonExportAll,
            this.toolStripSeparator3,
            this.toolStripButtonTemplates});
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.Name = "toolStripMain";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripComboBoxProfiles
            // 
            this.toolStripComboBoxProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxProfiles.DropDownWidth = 100;
            this.toolStripComboBoxProfiles.Name = "toolStripComboBoxProfiles";
            resources.ApplyResources(this.toolStripComboBoxProfiles, "toolStripComboBoxProfiles");
            this.toolStripComboBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxProfiles_SelectedIndexChanged);
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRefresh, "toolStripButtonRefresh");
            this.toolStripButtonRefresh.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCopy, "toolStripButtonCopy");
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
            // 
            // toolStripButtonRename
            // 
            this.toolStripButtonRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRename, "toolStripButtonRename");
            this.toolStripButtonRename.Name = "toolStripButtonRename";
            this.toolStripButtonRename.Click += new System.EventHandler(this.toolStripButtonRename_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAbout, "toolStripButtonAbout");
            this.toolStripButtonAbout.Margin = new System.Windows.Forms.Padding(0, 1, 16, 2);
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // toolStripDropDownButtonLang
            // 
            this.toolStripDropDownButtonLang.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButtonLang.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oSToolStripMenuItem,
            this.toolStripSeparator7,
            this.eNToolStripMenuItem,
            this.dEToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButtonLang, "toolStripDropDownButtonLang");
            this.toolStripDropDownButtonLang.Margin = new System.Windows.Forms.Padding(0, 1, 8, 2);
            this.toolStripDropDownButtonLang.Name = "toolStripDropDownButtonLang";
            this.toolStripDropDownButtonLang.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripDropDownButtonLang_DropDownItemClicked);
            // 
            // oSToolStripMenuItem
            // 
            this.oSToolStripMenuItem.Name = "oSToolStripMenuItem";
            resources.ApplyResources(this.oSToolStripMenuItem, "oSToolStripMenuItem");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // eNToolStripMenuItem
            // 
            this.eNToolStripMenuItem.Name = "eNToolStripMenuItem";
            resources.ApplyResources(this.eNToolStripMenuItem, "eNToolStripMenuItem");
            // 
            // dEToolStripMenuItem
            // 
            this.dEToolStripMenuItem.Name = "dEToolStripMenuItem";
            resources.ApplyResources(this.dEToolStripMenuItem, "dEToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonImport
            // 
            this.toolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonImport, "toolStripButtonImport");
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonExport, "toolStripButtonExport");
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripButtonExportAll
            // 
            this.toolStripButtonExportAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonExportAll, "toolStripButtonExportAll");
            this.toolStripButtonExportAll.Name = "toolStripButtonExportAll";
            this.toolStripButtonExportAll.Click += new System.EventHandler(this.toolStripButtonExportAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButtonTemplates
            // 
            this.toolStripButtonTemplates.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonTemplates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonTemplates, "toolStripButtonTemplates");
            this.toolStripButtonTemplates.Name = "toolStripButtonTemplates";
            this.toolStripButtonTemplates.Click += new System.EventHandler(this.toolStripButtonTemplates_Click);
            // 
            // ProfilesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelTemp);
            this.Controls.Add(this.checkBoxContent);
            this.Controls.Add(this.textBoxResults);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelDrop);
            this.Controls.Add(this.toolStripMain);
            this.Name = "ProfilesControl";
            this.contextMenuStripTree.ResumeLayout(false);
            this.panelTemp.ResumeLayout(false);
            this.panelTemp.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.contextMenuStripFile.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The only public designer field, so a host can reach the tool strip directly.
        /// </summary>
        public MyToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// A drop-down list, so its Text is always a listed profile name or empty.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxProfiles;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonRename;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.ToolStripButton toolStripButtonExportAll;
        /// <summary>
        /// The drop target for PDF files; HideDropZone can hide it and give its space to the tree.
        /// </summary>
        private System.Windows.Forms.Label labelDrop;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Read-only log that ShowInfo appends to and the Clear button empties.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxResults;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxAllLayouts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeViewTemplates;
        private System.Windows.Forms.CheckBox checkBoxCond;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonTemplates;
        /// <summary>
        /// Starts empty and is filled by the constructor with the three checkbox state images.
        /// </summary>
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem checkOnAllLayoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkOffAllAlyoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openForEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonLang;
        private System.Windows.Forms.ToolStripMenuItem oSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem eNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dEToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxContent;
        private System.Windows.Forms.Panel panelTemp;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFile;
        private System.Windows.Forms.ToolStripMenuItem dATEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tIMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wSNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uSERNAMEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fILENAMEToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem barcodeValueBARCODEToolStripMenuItem;
        /// <summary>
        /// Shares the processor and takes part in FromControls, ToControls and ClearFields.
        /// </summary>
        private SplitPages splitPages1;
	}
}
