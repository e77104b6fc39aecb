/*
 * Edits a tree of conditions held in a TreeView whose nodes are named Root, OR, AND, Condition or
 * Separator, where each condition keeps its whole state in its node Text as semicolon-separated
 * parts: an optional NOT, then TYPE=, TEXT=, PAGES=, AREA=, and optionally WILDCARDS, LAYOUT= and
 * FUZZY=. SetCondition builds the tree from an SbcCondition and GetCondition parses the node texts
 * back into one, which is how save, load and the owner exchange data. Selecting a node makes
 * UpdateFields unpack its Text into the detail fields, and each field's change handler rebuilds
 * that Text through ChangeCondition and then raises Dirty. The shared allowEvent flag is cleared
 * while code fills the tree or fields, so those programmatic changes neither rewrite nodes nor
 * mark the editor dirty. Further controls hold split options exposed as properties, and helpers
 * add a private clipboard, moving, searching and a compact layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace GalraBex
{
    /// <summary>
    /// The owner is told about edits through Dirty, supplies the current template name through
    /// GetTemplate, and receives layout names to open through OpenLayout; layout and area name
    /// lists are pushed in with SetLayouts, AddLayout and SetFields.
    /// </summary>
    public class ConditionsEditor : UserControl
    {

        /// <summary>
        /// Cleared while code fills the tree or the detail fields, so that ChangeCondition returns
        /// at once and SetDirty raises nothing; each block that clears it sets it back to true when
        /// done, and the remove-pages and blank checkboxes clear it briefly to untick each other
        /// silently.
        /// </summary>
        private bool allowEvent = true;

        /// <summary>
        /// Private clipboard for copy, cut and paste: a detached copy after a copy, the removed
        /// node itself after a cut. Its Tag holds the GetTemplate result at that moment so paste
        /// can see whether the template changed since. Null means there is nothing to paste, which
        /// disables the paste menu items.
        /// </summary>
        private TreeNode clipboardNode = null;

        /// <summary>
        /// Prefix placed before the D, S and R letters when ChangeCondition builds the TYPE= part,
        /// and used on its own as the type of a new default condition, with "D" taken when it is
        /// empty.
        /// </summary>
        private string type = "";

        public string Type { get { return type; } set { type = value; } }

        /// <summary>
        /// Raised only through SetDirty, so it stays silent while allowEvent is false.
        /// </summary>
        public event DirtyDelegate Dirty = null;

        /// <summary>
        /// True from a cut until the next paste. While it is set the clip icon shows the cut image
        /// and clicking the icon does not clear clipboardNode, so the removed subtree stays
        /// available.
        /// </summary>
        private bool inCut = false;

        /// <summary>
        /// These wrapper properties change the controls directly, so setting one runs its
        /// CheckedChanged handler, which calls SetDirty and, for SplitDocument, EnableSplit and
        /// ShowWarnings.
        /// </summary>
        public bool SplitDocument { get { return checkBoxSplitDocument.Checked; } set { checkBoxSplitDocument.Checked = value; } }

        public bool Append { get { return checkBoxAppend.Checked; } set { checkBoxAppend.Checked = value; } }

        /// <summary>
        /// A remembered condition text kept in labelMem.Tag; buttonCond uses it as the Text of a
        /// new condition instead of the default. Reading it gives "" when nothing is stored.
        /// </summary>
        public string Mem
        {
            get
            {
                if(labelMem.Tag == null)
                {
                    return "";
                }
                return labelMem.Tag.ToString();
            }
            set
            {
                // A non-empty value shows the filled icon, puts the text in the tooltip and
                // enables Clear; an empty value resets all three. Unlike buttonMem_Click and
                // buttonClear_Click, this setter does not call SetDirty.
                if(value.Length>0)
                {
                    labelMem.Tag=value;
                    toolTip1.SetToolTip(labelMem,value);
                    labelMem.Image=    Properties.Resources.text;
                    buttonClear.Enabled=true;
                }
                else
                {
                    labelMem.Tag=null;
                    toolTip1.SetToolTip(labelMem,"");
                    labelMem.Image=Properties.Resources.text_empty;
                    buttonClear.Enabled=false;
                }
            }
        }

        /// <summary>
        /// RemoveBlank and RemovePages exclude each other through their checkbox handlers: setting
        /// one to true through these properties unticks the other while allowEvent is true.
        /// </summary>
        public bool RemoveBlank { get { return checkBoxBlank.Checked; } set { checkBoxBlank.Checked = value; } }

        public bool RemovePages { get { return checkBoxSplitRemovePages.Checked; } set { checkBoxSplitRemovePages.Checked = value; } }

        /// <summary>
        /// The decimal Value is cast to int; numericUpDownRemovePages is limited to 1..10 in
        /// InitializeComponent, and NumericUpDown throws when a value outside its range is
        /// assigned.
        /// </summary>
        public int Pages { get { return (int)numericUpDownRemovePages.Value; } set { numericUpDownRemovePages.Value = value; } }


        /// <summary>
        /// The three radio buttons share this control as parent, so checking one unchecks the
        /// others; they pick a split by fixed page count, by a change of area, or by conditions
        /// whose TYPE holds S.
        /// </summary>
        public bool SplitPages { get { return radioButtonFix.Checked; } set { radioButtonFix.Checked = value; } }

        public bool SplitOnChange { get { return radioButtonArea.Checked; } set { radioButtonArea.Checked = value; } }

        public bool SplitOnCondition { get { return radioButtonCond.Checked; } set { radioButtonCond.Checked = value; } }

        /// <summary>
        /// numericUpDownPages has a minimum of 1, so values below it are rejected by the control.
        /// </summary>
        public int SplitCount { get { return (int)numericUpDownPages.Value; } set { numericUpDownPages.Value = value; } }

        /// <summary>
        /// The getter returns null when nothing is selected. The setter picks the first item equal
        /// to value by ordinal comparison; null or empty clears the selection, while a name not in
        /// the list leaves the current selection unchanged.
        /// </summary>
        public string SplitArea
        {
            get
            {
                return (string)comboBoxSplitArea.SelectedItem;
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    comboBoxSplitArea.SelectedIndex = -1;
                    return;
                }
                for (int i = 0; i < comboBoxSplitArea.Items.Count; i++)
                {
                    if ((string)comboBoxSplitArea.Items[i] == value)
                    {
                        comboBoxSplitArea.SelectedIndex = i;
                        break;
                    }
                }
            }

        }

        public delegate void DirtyDelegate();


        public ConditionsEditor()
        {
            // InitializeComponent loads the single top-level node from the resources; every method
            // below reaches the root as Nodes[0].
            InitializeComponent();
            // Mono does not read a tree node's Name from the resources.
            treeViewConditions.Nodes[0].Name = "Root";
        }


        /// <summary>
        /// Renames a layout in every node text and in comboBoxLayouts. The searches start at index
        /// 1 because index 0 is the entry ChangeCondition treats as no layout. newName is added
        /// even when oldName is not found in the list.
        /// </summary>
        public void RenameLayout(string oldName, string newName)
        {
            foreach (TreeNode tn in treeViewConditions.Nodes)
            {
                RenameLayout(tn, oldName, newName);
            }
            // The selection is kept by name, since removing and adding items shifts indexes; the
            // combo is sorted, so newName lands at its sorted position and is looked up again
            // afterwards. An empty selection falls back to index 0.
            string sel = comboBoxLayouts.Text;
            if(sel==oldName)
            {
                sel = newName;
            }
            for (int i = 1; i < comboBoxLayouts.Items.Count; i++)
            {
                if (comboBoxLayouts.Items[i].ToString() == oldName)
                {
                    comboBoxLayouts.Items.RemoveAt(i);
                    break;
                }
            }
            comboBoxLayouts.Items.Add(newName);
            if (sel.Length == 0)
            {
                comboBoxLayouts.SelectedIndex = 0;
            }
            else
            {
                for (int i = 1; i < comboBoxLayouts.Items.Count; i++)
                {
                    if (comboBoxLayouts.Items[i].ToString() == sel)
                    {
                        comboBoxLayouts.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recursive walk over the subtree; each node whose text before any ;FUZZY= part ends with
        /// LAYOUT=oldName is rewritten, and every rewritten node raises Dirty once. The match is
        /// case-sensitive, unlike DeleteLayout.
        /// </summary>
        private void RenameLayout(TreeNode tn, string oldName, string newName)
        {
            // Only a LAYOUT= part at the end of the text, or just before the FUZZY part that
            // SetCondition writes after it, is renamed; for example "…;LAYOUT=A4" becomes
            // "…;LAYOUT=" + newName.
            int ix = tn.Text.IndexOf(";FUZZY=");
            if (ix < 0)
            {
                ix = tn.Text.Length;
            }
            if (tn.Text.Substring(0, ix).EndsWith("LAYOUT=" + oldName))
            {
                // Cuts oldName off just before ix and splices in newName; e.g.
                // "…;AREA=;LAYOUT=A4;FUZZY=2" with ix at ";FUZZY=" loses the two characters "A4"
                // and becomes "…;AREA=;LAYOUT=B5;FUZZY=2".
                tn.Text = tn.Text.Substring(0, ix - oldName.Length) + newName + tn.Text.Substring(ix);
                SetDirty();
            }
            foreach (TreeNode tn2 in tn.Nodes)
            {
                RenameLayout(tn2, oldName, newName);
            }
        }

        /// <summary>
        /// Removes every node, with its whole subtree, that references the layout, compares names
        /// ignoring case, then drops the name from the combo (skipping the no-layout entry at index
        /// 0). Dirty is raised and the hint refreshed even when nothing matched.
        /// </summary>
        public void DeleteLayout(string name)
        {
            // Nodes are collected during the walk and removed afterwards, so no node collection
            // changes while it is being enumerated.
            List<TreeNode> forDel = new List<TreeNode>();
            foreach (TreeNode tn in treeViewConditions.Nodes)
            {
                DeleteLayout(tn, name, forDel);
            }
            // The walk is pre-order, so a parent is listed before its children; a child removed
            // after its parent is taken out of the already detached parent and the visible tree is
            // unaffected.
            foreach (TreeNode tn in forDel)
            {
                tn.Parent.Nodes.Remove(tn);
            }
            for (int i = 1; i < comboBoxLayouts.Items.Count; i++)
            {
                if (comboBoxLayouts.Items[i].ToString() == name)
                {
                    comboBoxLayouts.Items.RemoveAt(i);
                    treeViewConditions.SelectedNode = null;
                    break;
                }
            }
            SetDirty();
            CheckTree();
        }

		/// <summary>
		/// Appends one name without a duplicate check; the sorted combo places it by sort order.
		/// </summary>
		public void AddLayout(string name)
		{
			comboBoxLayouts.Items.Add(name);
		}

        /// <summary>
        /// Splits the text on ';' and compares whole parts, so LAYOUT= is matched wherever it
        /// stands and ignoring case; e.g. the parts of "TYPE=D;LAYOUT=a4" match name "A4".
        /// </summary>
        private void DeleteLayout(TreeNode tn, string name, List<TreeNode> forDel)
        {            
            string[] parts = tn.Text.Split(';');
            foreach (string part in parts)
            {
                if (part.ToLower() == "layout=" + name.ToLower())
                {
                    forDel.Add(tn);
                    break;
                }
            }
            foreach (TreeNode tn2 in tn.Nodes)
            {
                DeleteLayout(tn2, name, forDel);
            }
        }


        /// <summary>
        /// One simplification pass over a subtree, returning true when a node was removed or moved
        /// so CompactTree repeats. A childless node that is neither a condition nor a separator is
        /// removed; a node with exactly one child is replaced by that child, which is appended at
        /// the end of the grandparent's list and so changes position; a node with several children
        /// is recursed into. The merge of sibling operators below does not set the result.
        /// </summary>
        private bool Compact(TreeNode tn)
        {
            bool res = false;
            if (tn.Nodes.Count == 0)
            {
                if ((tn.Name.ToLower() != "condition") && (tn.Name.ToLower() != "separator"))
                {
                    res = true;
                    tn.Remove();
                }

            }
            else if (tn.Nodes.Count == 1)
            {
                res = true;
                TreeNode tn1 = tn.Nodes[0];
                tn1.Remove();
                tn.Parent.Nodes.Add(tn1);
                tn.Remove();
            }
            else
            {
                foreach (TreeNode tn2 in tn.Nodes)
                {
                    if (tn2 != null)
                    {
                        if (Compact(tn2))
                        {
                            res = true;
                        }
                    }
                }
            }
            // After the first two branches tn has no children left, so only the several-children
            // case reaches the merge with anything to do. OR children are collected unless tn's
            // Text is AND, AND children unless it is OR.
            List<TreeNode> orc = new List<TreeNode>();
            List<TreeNode> andc = new List<TreeNode>();
            foreach (TreeNode tn2 in tn.Nodes)
            {
                if ((tn2.Text == "OR") && (tn2.Parent.Text != "AND"))
                {
                    orc.Add(tn2);
                }
                if ((tn2.Text == "AND") && (tn2.Parent.Text != "OR"))
                {
                    andc.Add(tn2);
                }
            }
            // Example: children OR(a, b) and OR(c) of the same node become one OR(a, b, c), and
            // the emptied OR is removed. Children are listed first because a collection cannot
            // change while it is enumerated.
            if (orc.Count > 1)
            {
                TreeNode tor = orc[0];
                for (int i = 1; i < orc.Count; i++)
                {
                    List<TreeNode> moves = new List<TreeNode>();
                    foreach (TreeNode tn2 in orc[i].Nodes)
                    {
                        moves.Add(tn2);
                    }
                    foreach (TreeNode tn2 in moves)
                    {
                        orc[i].Nodes.Remove(tn2);
                        tor.Nodes.Add(tn2);
                    }
                }
                for (int i = 1; i < orc.Count; i++)
                {
                    orc[i].Remove();
                }
            }
            // The same merge for sibling AND nodes, gathering them into the first one.
            if (andc.Count > 1)
            {
                TreeNode tor = andc[0];
                for (int i = 1; i < andc.Count; i++)
                {
                    List<TreeNode> moves = new List<TreeNode>();
                    foreach (TreeNode tn2 in andc[i].Nodes)
                    {
                        moves.Add(tn2);
                    }
                    foreach (TreeNode tn2 in moves)
                    {
                        andc[i].Nodes.Remove(tn2);
                        tor.Nodes.Add(tn2);
                    }
                }
                for (int i = 1; i < andc.Count; i++)
                {
                    andc[i].Remove();
                }
            }


            return res;
        }

        /// <summary>
        /// Repeats Compact over the children of the root until a full pass changes nothing. Each
        /// true result removes at least one node, so the loop ends. The root itself is never passed
        /// to Compact.
        /// </summary>
        public void CompactTree()
        {
            bool modif = true;
            do
            {
                modif = false;
                foreach (TreeNode tn in treeViewConditions.Nodes[0].Nodes)
                {
                    if (tn != null)
                    {
                        if (Compact(tn))
                        {
                            modif = true;
                        }
                    }
                }
            } while (modif);
        }



        /// <summary>
        /// Clearing the selection, processing pending window messages and then selecting the root
        /// makes AfterSelect run even when the root was already selected, so UpdateFields refreshes
        /// the fields.
        /// </summary>
        public void SelectRoot()
        {
            treeViewConditions.SelectedNode = null;
            Application.DoEvents();
            treeViewConditions.SelectedNode = treeViewConditions.Nodes[0];

        }

        /// <summary>
        /// Builds nodes from an SbcCondition. With tn null it starts at the root, clears it, and at
        /// the end refreshes the hint and reselects the root; the recursive calls for OR and AND
        /// pass the new operator node and skip that last step. Conditions become one packed Text,
        /// and any other name, such as a separator, keeps its name and c.Text.
        /// </summary>
        public void SetCondition(SbcCondition con, TreeNode tn)
        {
            allowEvent = false;
            bool first = (tn == null);
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[0];
                tn.Nodes.Clear();
            }
            foreach (SbcCondition c in con.Conditions)
            {
                TreeNode ntn = new TreeNode();
                ntn.Name = c.Name;
                if ((c.Name == "OR") || (c.Name == "AND"))
                {
                    ntn.Text = ntn.Name;
                    tn.Nodes.Add(ntn);
                    SetCondition(c, ntn);
                }
                else if (c.Name == "Condition")
                {
                    ntn.Name = "Condition";
                    // Parts are written in a fixed order that GetCondition, UpdateFields and
                    // CheckSplit rely on: optional NOT;, then TYPE= right after it and ;TEXT=
                    // following. Example: not negated, type D, text abc, pages 1-$, field F, no
                    // wildcards, no layout, tolerance on with distance 3 gives
                    // "TYPE=D;TEXT=abc;PAGES=1-$;AREA=F;FUZZY=3".
                    ntn.Text = (c.Not ? "NOT;" : "") + "TYPE=" + c.Type + ";TEXT=" + c.Text + ";PAGES=" + c.Pages + ";AREA=" + c.Field + (c.Wild ? ";WILDCARDS" : "") + (c.Layout.Length > 0 ? ";LAYOUT=" + c.Layout : "") +  (c.Toler? ";FUZZY="+c.Distance.ToString():"");
                    tn.Nodes.Add(ntn);
                }
                else
                {
                    ntn.Name = c.Name;
                    ntn.Text = c.Text;
                    tn.Nodes.Add(ntn);
                }
            }
            tn.Expand();
            allowEvent = true;
            if(first)
            {
                CheckTree();
                SelectRoot();
            }
        }

        /// <summary>
        /// Inverse of SetCondition: walks tn's children and adds an SbcCondition for each through
        /// AddCondition. With tn null it starts at the root and first sets con.Conditions to an
        /// empty array before adding.
        /// </summary>
        public void GetCondition(SbcCondition con, TreeNode tn)
        {
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[0];
                con.Conditions = new SbcCondition[] { };
            }
            foreach (TreeNode t in tn.Nodes)
            {
                if (t.Name == "Condition")
                {
                    string[] parms = { ";TEXT=", ";PAGES=", ";AREA=", ";WILDCARDS",";LAYOUT=",";FUZZY=" };
                    string txtc = t.Text;
                    bool not = false;
                    if(txtc.StartsWith("NOT;"))
                    {
                        not = true;
                        txtc = txtc.Substring(4);
                    }
                    // The type is read between the five characters of "TYPE=" and ";TEXT="; e.g.
                    // after NOT; is stripped, "TYPE=DS;TEXT=x…" gives ix 7 and Substring(5, 2)
                    // yields "DS".
                    int ix = txtc.IndexOf(";TEXT=");
                    bool toler = false;
                    // Without a FUZZY part the distance stays 2; parms index 5 selects ";FUZZY=",
                    // and int.Parse throws on text that is not an integer.
                    int distance = 2;
                    string toleString = SbcCondition.GetParam(txtc,parms, 5);
                    if(toleString.Length>0)
                    {
                        toler = true;
                        distance = int.Parse(toleString);
                    }    
                    // The GetParam indexes follow the parms array: 0 TEXT, 1 PAGES, 2 AREA, 3
                    // WILDCARDS turned into a bool by testing for any returned text, 4 LAYOUT.
                    con.AddCondition(new SbcCondition(not,txtc.Substring(5, ix - 5), t.Name, SbcCondition.GetParam(txtc,
                        parms, 0), SbcCondition.GetParam(txtc, parms, 1), SbcCondition.GetParam(txtc, parms, 2),
                        SbcCondition.GetParam(txtc, parms, 3).Length > 0, SbcCondition.GetParam(txtc, parms, 4),toler,distance
                        ));
                }
                else if (t.Name.ToLower() != "separator")
                {
                    // Any other node that is not a separator, such as OR or AND, becomes an empty
                    // SbcCondition carrying the node's name; it is added first and then filled by
                    // the recursive call.
                    SbcCondition sbc = new SbcCondition(false, "", t.Name, "", "", "", false, "",false,2);
                    con.AddCondition(sbc);
                    GetCondition(sbc, t);
                }
                else
                {
                    // A separator passes its Text in the argument slot that carries TEXT for
                    // conditions, which SetCondition reads back as c.Text; its children are not
                    // read.
                    con.AddCondition(new SbcCondition(false, "", t.Name, t.Text, "", "", false, "",false,0 ));
                }
            }       
        }

        /// <summary>
        /// Brings the buttons and detail fields in line with the selected node, with allowEvent off
        /// so the values it sets do not rewrite the node or raise Dirty. A separator allows only
        /// Delete; the root cannot be deleted and takes a new condition only while it is empty;
        /// Separator needs a selected node with a parent.
        /// </summary>
        public void UpdateFields()
        {
            allowEvent = false;
            if ((treeViewConditions.SelectedNode != null) && (treeViewConditions.SelectedNode.Name.ToLower() == "separator"))
            {
                buttonCond.Enabled = false;
                buttonDelete.Enabled = true;
                buttonOr.Enabled = false;
                buttonAnd.Enabled = false;
            }
            else
            {
                buttonOr.Enabled = treeViewConditions.SelectedNode != null;
                buttonAnd.Enabled = treeViewConditions.SelectedNode != null;

                if (treeViewConditions.SelectedNode == treeViewConditions.Nodes[0])
                {
                    buttonDelete.Enabled = false;
                    if (treeViewConditions.SelectedNode.Nodes.Count > 0)
                    {
                        buttonCond.Enabled = false;
                    }
                    else
                    {
                        buttonCond.Enabled = true;
                    }
                }
                else
                {
                    buttonDelete.Enabled = true;
                }

            }
            // This second step overrides buttonCond from the first block: a condition or separator
            // disables it, and any other selection except the root enables it.
            if ((treeViewConditions.SelectedNode != null) && ((treeViewConditions.SelectedNode.Name == "Condition")||(treeViewConditions.SelectedNode.Name == "Separator")))
            {
                buttonCond.Enabled = false;
            }
            else if (treeViewConditions.SelectedNode != treeViewConditions.Nodes[0])
            {
                buttonCond.Enabled = true;
            }

            buttonSep.Enabled = (treeViewConditions.SelectedNode!=null) && (treeViewConditions.SelectedNode.Parent!=null);
            // Unpacks the condition text in the layout SetCondition writes: the TYPE letters D, S
            // and R tick the three type boxes, and the area and layout are matched against the
            // combo items by their text.
            if ((treeViewConditions.SelectedNode != null) && (treeViewConditions.SelectedNode.Name == "Condition"))
            {
                string txt = treeViewConditions.SelectedNode.Text;
                bool not = false;
                if(txt.StartsWith("NOT;"))
                {
                    not = true;
                    txt = txt.Substring(4);
                }
                string[] parms = { ";TEXT=", ";PAGES=", ";AREA=", ";WILDCARDS",";LAYOUT=",";FUZZY=" };
                int ix2 = txt.IndexOf(";TEXT=");
                string type2 = txt.Substring(5, ix2 - 5);
                string text = SbcCondition.GetParam(txt, parms, 0).Trim();
                string pages = SbcCondition.GetParam(txt, parms, 1);
                string area = SbcCondition.GetParam(txt, parms, 2);
                bool wild = SbcCondition.GetParam(txt, parms, 3).Length > 0;
                string layout = SbcCondition.GetParam(txt, parms, 4);
                checkBoxDetection.Checked = type2.Contains("D");
                checkBoxSplit.Checked = type2.Contains("S");
                checkBoxDelete.Checked = type2.Contains("R");
                textBoxText.Text = text;
                textBoxPages.Text = pages;
                checkBoxSplitRemovePages.Enabled = true;
                bool found = false;
                foreach (var i in comboBoxArea.Items)
                {
                    if (i.ToString() == area)
                    {
                        comboBoxArea.SelectedItem = i;
                        found = true;
                        break;
                    }
                }
                // An area that is not among the items leaves comboBoxArea with no selection.
                if (!found)
                {
                    comboBoxArea.SelectedIndex = -1;
                }

                found = false;
                foreach (var i in comboBoxLayouts.Items)
                {
                    if (i.ToString() == layout)
                    {
                        comboBoxLayouts.SelectedItem = i;
                        found = true;
                        break;
                    }
                }
                // A missing or empty layout selects index 0, the entry ChangeCondition writes as
                // no LAYOUT part.
                if (!found)
                {
                    comboBoxLayouts.SelectedIndex = 0;
                }


                labelType.Enabled = checkBoxDelete.Enabled = checkBoxDetection.Enabled = checkBoxSplit.Enabled = true;
                labelText.Enabled = textBoxText.Enabled = true;
                labelPages.Enabled = textBoxPages.Enabled = true;
                labelArea.Enabled = comboBoxArea.Enabled = true;
                labelLayout.Enabled = comboBoxLayouts.Enabled = true;
                checkBoxWild.Enabled = true;
                checkBoxWild.Checked = wild;
                checkBoxNot.Enabled = true;
                checkBoxNot.Checked = not;
                buttonMem.Enabled = true;
                // Runs after checkBoxWild.Checked was restored, so an area starting with '<', such
                // as the <PAGE> item SetFields adds, still forces wildcards on and locks the box.
                EnableWild();
            }
            else
            {
                // Any other selection empties and disables the detail fields; comboBoxArea moves
                // to its first item when it has one.
                textBoxText.Text = "";
                textBoxPages.Text = "";
                if (comboBoxArea.Items.Count > 0)
                {
                    comboBoxArea.SelectedIndex = 0;
                }
                labelType.Enabled = checkBoxDelete.Enabled = checkBoxDetection.Enabled = checkBoxSplit.Enabled = false;
                checkBoxDetection.Checked = checkBoxSplit.Checked = checkBoxDelete.Checked = false;
                labelText.Enabled = textBoxText.Enabled = false;
                labelPages.Enabled = textBoxPages.Enabled = false;
                labelArea.Enabled = comboBoxArea.Enabled = false;
                labelLayout.Enabled = comboBoxLayouts.Enabled = false;
                checkBoxWild.Enabled = false;
                checkBoxNot.Enabled = false;
                checkBoxNot.Checked = false;
                buttonMem.Enabled = false;
            }
            allowEvent = true;
        }
        private void treeViewConditions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateFields();
        }

        /// <summary>
        /// Acts by the selected node's name. On the root, all children are cleared and only the
        /// first is put back inside a new OR, which becomes the root's only child. On a condition,
        /// a new OR is appended to the parent and the condition moved into it, so it ends up last
        /// among its siblings. On any other node an empty OR is added under it and selected.
        /// </summary>
        private void buttonOr_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null)
            {
                if (tn.Name == "Root")
                {
                    TreeNode cond = null;
                    if (tn.Nodes.Count > 0)
                    {
                        cond = tn.Nodes[0];
                        tn.Nodes.Clear();
                    }
                    TreeNode ntn = tn.Nodes.Add("OR");
                    ntn.Name = "OR";
                    if (cond != null)
                    {
                        ntn.Nodes.Add(cond);
                        cond.Expand();
                    }
                    tn.Expand();
                    ntn.Expand();
                    SetDirty();
                }
                else if (tn.Name == "Condition")
                {
                    if (tn.Parent != null)
                    {
                        TreeNode op = tn.Parent.Nodes.Add("OR");
                        tn.Parent.Nodes.Remove(tn);
                        op.Name = "OR";
                        op.Nodes.Add(tn);
                        tn.Expand();
                        op.Expand();
                        SetDirty();
                    }
                }
                else
                {
                    TreeNode ntn = tn.Nodes.Add("OR");
                    ntn.Name = "OR";
                    treeViewConditions.SelectedNode = ntn;
                    SetDirty();
                    tn.Expand();
                }
            }
            // Each case above leaves an OR with fewer than two children, so the hint is shown;
            // CheckTree hides it again once every operator has at least two.
            labelOpt.Visible = true;
        }

        /// <summary>
        /// Same three cases as buttonOr_Click, building AND nodes instead of OR.
        /// </summary>
        private void buttonAnd_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null)
            {
                if (tn.Name == "Root")
                {
                    TreeNode cond = null;
                    if (tn.Nodes.Count > 0)
                    {
                        cond = tn.Nodes[0];
                        tn.Nodes.Clear();
                    }
                    TreeNode ntn = tn.Nodes.Add("AND");
                    ntn.Name = "AND";
                    if (cond != null)
                    {
                        ntn.Nodes.Add(cond);
                        cond.Expand();
                    }
                    tn.Expand();
                    ntn.Expand();
                    SetDirty();
                }
                else if (tn.Name == "Condition")
                {
                    if (tn.Parent != null)
                    {
                        TreeNode op = tn.Parent.Nodes.Add("AND");
                        tn.Parent.Nodes.Remove(tn);
                        op.Name = "AND";
                        op.Nodes.Add(tn);
                        tn.Expand();
                        op.Expand();
                        SetDirty();
                    }
                }
                else
                {
                    TreeNode ntn = tn.Nodes.Add("AND");
                    ntn.Name = "AND";
                    treeViewConditions.SelectedNode = ntn;
                    SetDirty();
                    tn.Expand();
                }
            }
            labelOpt.Visible = true;
        }

        /// <summary>
        /// True when tn, or any OR or AND reached through operator children, has fewer than two
        /// children; a separator counts as a child, and conditions are not descended into. Example:
        /// AND(condition, OR(condition)) gives true because the OR has one child.
        /// </summary>
        private bool Check(TreeNode tn)
        {
            if ((tn.Text == "OR") || (tn.Text == "AND"))
            {
                if (tn.Nodes.Count < 2)
                {
                    return true;
                }
            }
            foreach (TreeNode tn2 in tn.Nodes)
            {
                if (tn2.Name.ToLower()=="separator")
                {

                }
                else if ((tn2.Text == "OR") || (tn2.Text =="AND"))
                {
                    if (Check(tn2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Shows labelOpt when any subtree under the root fails Check; conditions at the top level
        /// have no children and always pass.
        /// </summary>
        private void CheckTree()
        {
            bool found = false;
            foreach (TreeNode tn in treeViewConditions.Nodes[0].Nodes)
            {
                if (Check(tn))
                {
                    found = true;
                    break;
                }
            }
            labelOpt.Visible = found;
        }

        /// <summary>
        /// Removes the selected node with its whole subtree; UpdateFields disables this button when
        /// the root is selected.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null)
            {
                tn.Remove();
                CheckTree();
                SetDirty();
            }
        }

        /// <summary>
        /// Adds a new condition under the selected node, last when Append is checked and first
        /// otherwise. Its text is the remembered Mem text when one is set, else a default with TYPE
        /// set to the type prefix or "D", TEXT=text, PAGES=1-$ and an empty AREA. Selecting the new
        /// node runs UpdateFields on it.
        /// </summary>
        private void buttonCond_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null)
            {
                TreeNode tn2 = new TreeNode();
                tn2.Name = "Condition";
                if (labelMem.Tag == null || labelMem.Tag.ToString().Length == 0)
                {
                    string type2 = type;
                    if (type2.Length == 0)
                        type2 = "D";
                    tn2.Text = "TYPE=" + type2 + ";TEXT=text;PAGES=1-$;AREA=";
                }
                else
                {
                    tn2.Text = labelMem.Tag.ToString();
                }
                if (checkBoxAppend.Checked)
                {
                    tn.Nodes.Add(tn2);
                }
                else
                {
                    tn.Nodes.Insert(0, tn2);
                }
                treeViewConditions.SelectedNode = tn2;
                SetDirty();
                CheckTree();
            }
        }

        /// <summary>
        /// Compacts, then raises Dirty and refreshes the hint even when nothing changed.
        /// </summary>
        private void buttonCompact_Click(object sender, EventArgs e)
        {
            CompactTree();
            SetDirty();
            CheckTree();
        }

        /// <summary>
        /// An area name starting with '&lt;' forces wildcards on and locks the box; any other area
        /// unlocks it without changing whether it is ticked.
        /// </summary>
        private void EnableWild()
        {
            if(comboBoxArea.Text.StartsWith("<"))
            {
                checkBoxWild.Checked = true;
                checkBoxWild.Enabled = false;
            }
            else
            {
                checkBoxWild.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the detail fields back into the selected node's Text. Only a condition is
        /// rewritten; the root, operators and separators keep their Text.
        /// </summary>
        private void ChangeCondition()
        {
            if (!allowEvent)
                return;
            // Same rule as EnableWild, applied before the text is rebuilt so WILDCARDS is written
            // for such areas. Ticking the box here runs checkBoxWild_CheckedChanged, which
            // re-enters this method once more with the box already ticked.
            if (comboBoxArea.Text.StartsWith("<"))
            {
                checkBoxWild.Checked = true;
                checkBoxWild.Enabled = false;
            }
            else
            {
                checkBoxWild.Enabled = true;
            }
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null && tn != treeViewConditions.Nodes[0] && tn.Name == "Condition")
            {
                // Letters are appended to the type prefix in the order D, S, R; e.g. an empty
                // prefix with Detection and Delete ticked gives "DR".
                string type2 = type;
                if (checkBoxDetection.Checked)
                {
                    type2 += "D";
                }
                if (checkBoxSplit.Checked)
                {
                    type2 += "S";
                }
                if (checkBoxDelete.Checked)
                {
                    type2 += "R";
                }

                string layout = "";
                // Index 0 of the layout combo writes no LAYOUT part at all.
                if (comboBoxLayouts.SelectedIndex > 0)
                {
                    layout = comboBoxLayouts.Text;
                }
                if (layout.Length > 0)
                {
                    layout = ";LAYOUT=" + layout;
                }
                // When no area is selected, the ";" leaves AREA empty, followed by a separator.
                // A FUZZY part has no field here, so it is kept from the old text.
                string fuzzy = SbcCondition.GetParam(tn.Text, new string[] { ";FUZZY=" }, 0);
                // Example: NOT unticked, type DS, text abc, pages 1-$, area <PAGE> with wildcards
                // forced on, layout index 0 and an old FUZZY=3 give
                // "TYPE=DS;TEXT=abc;PAGES=1-$;AREA=<PAGE>;WILDCARDS;FUZZY=3".
                tn.Text = (checkBoxNot.Checked?"NOT;":"")+"TYPE=" + type2 + ";TEXT=" + textBoxText.Text + ";PAGES=" + textBoxPages.Text + ";AREA=" +
                    (comboBoxArea.SelectedItem == null ? ";" : comboBoxArea.SelectedItem.ToString()) + (checkBoxWild.Checked ? ";WILDCARDS" : "")+layout+(fuzzy.Length > 0 ? ";FUZZY=" + fuzzy : "");
            }
        }

        /// <summary>
        /// Each detail-field handler rebuilds the node text and then raises Dirty; while
        /// UpdateFields fills the fields, allowEvent makes both calls do nothing.
        /// </summary>
        private void textBoxText_TextChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void textBoxPages_TextChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void comboBoxArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void checkBoxWild_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// Reloads both area lists and keeps each old selection by its text; comboBoxArea also gets
        /// &lt;PAGE&gt;, comboBoxSplitArea does not. Both combos are sorted, so positions follow
        /// sort order. If the old area is gone, comboBoxArea falls back to its first item while
        /// comboBoxSplitArea stays unselected.
        /// </summary>
        public void SetFields(string[] areas)
        {
            // The selected texts are read before Items.Clear drops the selections.
            string txt1 = comboBoxArea.Text;
            string txt2 = comboBoxSplitArea.Text;
            comboBoxArea.Items.Clear();
            comboBoxArea.Items.Add("<PAGE>");
            comboBoxSplitArea.Items.Clear();
            foreach (string a in areas)
            {
                comboBoxArea.Items.Add(a);
                comboBoxSplitArea.Items.Add(a);
            }
            for (int i = 0; i < comboBoxArea.Items.Count; i++)
            {
                if (comboBoxArea.Items[i].ToString() == txt1)
                {
                    comboBoxArea.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0; i < comboBoxSplitArea.Items.Count; i++)
            {
                if (comboBoxSplitArea.Items[i].ToString() == txt2)
                {
                    comboBoxSplitArea.SelectedIndex = i;
                    break;
                }
            }
            if (comboBoxArea.SelectedIndex < 0 && comboBoxArea.Items.Count > 0)
            {
                comboBoxArea.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Renames an area in every node text and in the split-area list, and keeps the split-area
        /// selection, following it to the new name when it was the renamed one.
        /// </summary>
        public void UpdateConditions(string oldName, string newName)
        {
            UpdateConditions(treeViewConditions.Nodes[0], oldName, newName);
            List<string> nitems = new List<string>();
            string sel = comboBoxSplitArea.Text;
            foreach (var item in comboBoxSplitArea.Items)
            {
                // Only the name that equals oldName is renamed; "AREA2" stays when "A" is renamed.
                nitems.Add(item.ToString() == oldName ? newName : item.ToString());
            }
            comboBoxSplitArea.Items.Clear();
            foreach (var item in nitems)
            {
                comboBoxSplitArea.Items.Add(item);
            }
            comboBoxSplitArea.Text = sel == oldName ? newName : sel;
        }

        /// <summary>
        /// A node whose text holds AREA= after position 0 is updated; any other node, operators
        /// among them, is recursed into. The value runs from after AREA= to the next ';' or the
        /// end. Example: "TYPE=D;TEXT=x;PAGES=1;AREA=A;WILDCARDS" gives iy 22 and z 28, so sub is
        /// "A"; renaming A to B splices in "B" and keeps ";WILDCARDS".
        /// </summary>
        private void UpdateConditions(TreeNode treeNode, string oldName, string newName)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                int iy = node.Text.IndexOf("AREA=");
                if (iy > 0)
                {
                    int z = node.Text.IndexOf(';', iy + 1);
                    string sub = "";
                    if (z > 0)
                    {
                        sub = node.Text.Substring(iy + 5, z - iy - 5);
                    }
                    else
                    {
                        sub = node.Text.Substring(iy + 5);
                    }
                    if (sub == oldName)
                    {
                        if (z > 0)
                        {
                            node.Text = node.Text.Substring(0, iy + 5) + newName + node.Text.Substring(z);
                        }
                        else
                        {
                            node.Text = node.Text.Substring(0, iy + 5) + newName;
                        }

                    }
                }
                else
                {
                    UpdateConditions(node, oldName, newName);
                }
            }
        }

        private void checkBoxDetection_CheckedChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                ChangeCondition();
                SetDirty();
            }
        }

        /// <summary>
        /// Also refreshes the warnings, since an S in some TYPE decides whether the
        /// split-by-conditions warning shows.
        /// </summary>
        private void checkBoxSplit_CheckedChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                ChangeCondition();
                SetDirty();
                ShowWarnings();
            }

        }

        /// <summary>
        /// The split sub-options are enabled only while SplitDocument is checked, and each value
        /// box only with its own option: the page count with a fixed split, the area combo with an
        /// area split, and the removal count with remove pages.
        /// </summary>
        private void EnableSplit()
        {
            radioButtonFix.Enabled = checkBoxSplitDocument.Checked;
            numericUpDownPages.Enabled = checkBoxSplitDocument.Checked && radioButtonFix.Checked;
            radioButtonArea.Enabled = checkBoxSplitDocument.Checked;
            comboBoxSplitArea.Enabled = checkBoxSplitDocument.Checked && radioButtonArea.Checked;
            radioButtonCond.Enabled = checkBoxSplitDocument.Checked;
            checkBoxBlank.Enabled = checkBoxSplitDocument.Checked;
            checkBoxSplitRemovePages.Enabled = checkBoxSplitDocument.Checked;
            numericUpDownRemovePages.Enabled = checkBoxSplitDocument.Checked && checkBoxSplitRemovePages.Checked;
        }

        private void checkBoxSplitDocument_CheckedChanged(object sender, EventArgs e)
        {
            EnableSplit();
            SetDirty();
            ShowWarnings();
        }

        private void SetDirty()
        {
            // While the fields are filled from the tree, their change events mark nothing.
            if (allowEvent && Dirty != null)
            {
                Dirty();
            }
        }

        /// <summary>
        /// CheckedChanged fires for the radio button turned off as well as the one turned on, so
        /// the work runs only for the newly checked one; a fixed split clears the split area. The
        /// warnings are refreshed in both cases.
        /// </summary>
        private void radioButtonFix_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFix.Checked)
            {
                EnableSplit();
                comboBoxSplitArea.SelectedIndex = -1;
                SetDirty();
            }
            ShowWarnings();
        }

        private void numericUpDownPages_ValueChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// True when this node or any descendant has an S among its TYPE letters. Example:
        /// "NOT;TYPE=DS;TEXT=x" gives iy 4; within "TYPE=DS;TEXT=x" the ';' is at 7, so
        /// Substring(9, 2) yields "DS".
        /// </summary>
        private bool CheckSplit(TreeNode node)
        {
            string txt = node.Text;
            int iy = txt.IndexOf("TYPE=");
            if (iy >= 0)
            {
                int z = txt.Substring(iy).IndexOf(";");
                txt = txt.Substring(iy + 5, z - 5);
                if (txt.Contains("S"))
                {
                    return true;
                }
            }
            foreach (TreeNode tn in node.Nodes)
            {
                if (CheckSplit(tn))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// pictureBoxArea warns when splitting by area has no area chosen; pictureBoxConditions
        /// warns when splitting by conditions but no node anywhere has S in its TYPE. Both are
        /// hidden for a fixed split or when splitting is off.
        /// </summary>
        private void ShowWarnings()
        {
            if (checkBoxSplitDocument.Checked)
            {
                if (radioButtonFix.Checked)
                {
                    pictureBoxArea.Visible = false;
                    pictureBoxConditions.Visible = false;
                }
                if (radioButtonArea.Checked)
                {
                    pictureBoxArea.Visible = (comboBoxSplitArea.SelectedIndex < 0);
                    pictureBoxConditions.Visible = false;
                }
                if (radioButtonCond.Checked)
                {
                    pictureBoxArea.Visible = false;
                    bool found = false;
                    foreach (TreeNode tn in treeViewConditions.Nodes)
                    {
                        if (CheckSplit(tn))
                        {
                            found = true;
                            break;
                        }
                    }
                    pictureBoxConditions.Visible = !found;
                }

            }
            else
            {
                pictureBoxArea.Visible = false;
                pictureBoxConditions.Visible = false;
            }
        }

        private void radioButtonArea_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonArea.Checked)
            {
                EnableSplit();
                SetDirty();
            }
            ShowWarnings();
        }

        private void comboBoxSplitArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDirty();
            ShowWarnings();
        }

        /// <summary>
        /// Same pattern as radioButtonFix_CheckedChanged: splitting by conditions needs no split
        /// area, so the selection is cleared.
        /// </summary>
        private void radioButtonCond_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCond.Checked)
            {
                EnableSplit();
                comboBoxSplitArea.SelectedIndex = -1;
                SetDirty();
            }
            ShowWarnings();
        }

        private void checkBoxDelete_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void comboBoxLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// Removes every item from index 2 on and adds the given names, which the sorted combo
        /// places by sort order.
        /// </summary>
        public void SetLayouts(string[] layouts)
        {
            while (comboBoxLayouts.Items.Count > 2)
            {
                comboBoxLayouts.Items.RemoveAt(2);
            }
            foreach (string item in layouts)
            {
                comboBoxLayouts.Items.Add(item);
            }

        }

        private void checkBoxBefore_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// A right click first selects the clicked node, so the context menu, whose Opening handler
        /// and items all read SelectedNode, acts on it.
        /// </summary>
        private void treeViewConditions_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node != null)
                {
                    treeViewConditions.SelectedNode = e.Node;
                }
                contextMenuStripTree.Show(Cursor.Position);
            }
        }

        private void copyConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyCondition();
        }

        /// <summary>
        /// Stores a detached copy of the selected node and all descendants, with the current
        /// template in Tag, so later edits to the tree do not change the clipboard.
        /// </summary>
        private void CopyCondition()
        {
            if (treeViewConditions.SelectedNode != null)
            {
                clipboardNode = new TreeNode(treeViewConditions.SelectedNode.Text);
                clipboardNode.Tag = GetTemplate();
                clipboardNode.Name = treeViewConditions.SelectedNode.Name;
                CopyNodes(treeViewConditions.SelectedNode, clipboardNode);
                ShowClip();
            }
        }

        /// <summary>
        /// Copies only Text and Name of each descendant, recursively; Tag is not copied. The
        /// recursive call passes the default true, so CheckTree runs at every nested level even
        /// when the top call passes false.
        /// </summary>
        private void CopyNodes(TreeNode srcNode, TreeNode dstNode, bool check = true)
        {
            foreach (TreeNode tn in srcNode.Nodes)
            {
                TreeNode ntn = dstNode.Nodes.Add(tn.Text);
                ntn.Name = tn.Name;
                CopyNodes(tn, ntn);
            }
            if (check)
            {
                CheckTree();
            }
        }

        public delegate string GetTemplateDelegate();

        /// <summary>
        /// Asked for the current template name by copy, cut, paste and save; only save checks first
        /// that a handler is attached.
        /// </summary>
        public event GetTemplateDelegate GetTemplate = null;


        /// <summary>
        /// Unlike a copy, the node itself is detached and kept, so its subtree moves to the
        /// clipboard; the root has no parent and cannot be cut.
        /// </summary>
        private void CutCondition()
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                clipboardNode = treeViewConditions.SelectedNode;
                clipboardNode.Tag = GetTemplate();
                treeViewConditions.SelectedNode.Remove();
                CheckTree();
                inCut = true;
                ShowClip();
            }
        }

        private void cutConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutCondition();
        }

        /// <summary>
        /// Shows the clip icon, whose image differs between a cut and a copy, with a tooltip
        /// listing the clipboard subtree.
        /// </summary>
        private void ShowClip()
        {
            if (clipboardNode != null)
            {
                pictureBoxClip.Image = inCut ? Properties.Resources.clipboard : Properties.Resources.clipboard_delete;
                pictureBoxClip.Visible = true;
                string str = clipboardNode.Text;
                str = AddText(clipboardNode, str, 1);
                toolTip1.SetToolTip(pictureBoxClip, str);
            }
        }

        /// <summary>
        /// Appends each descendant on its own line, indented six spaces per level. Example: an OR
        /// with children A and AND(B), started at level 1, gives "OR", then A and AND indented six
        /// spaces, then B indented twelve.
        /// </summary>
        private string AddText(TreeNode node, string text, int level)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                text += "\r\n";
                for (int i = 0; i < level; i++)
                {
                    text += "      ";
                }
                text += tn.Text;
                text = AddText(tn, text, level + 1);
            }
            return text;
        }

        /// <summary>
        /// Removes LAYOUT= parts naming a layout that is not in comboBoxLayouts (compared ignoring
        /// case) from each node, recursing over all nodes; texts starting with "Cond" are left
        /// alone. Example: with no layout X in the list, "TYPE=D;TEXT=t;LAYOUT=X" becomes
        /// "TYPE=D;TEXT=t".
        /// </summary>
        private void TrimLayouts(TreeNode tn)
        {
            if (!tn.Text.StartsWith("Cond"))
            {
                string[] parts = tn.Text.Split(';');
                bool found = false;
                foreach (string part in parts)
                {
                    if (part.StartsWith("LAYOUT="))
                    {
                        string layout = part.Substring(7);
                        if (layout.Length > 0)
                        {
                            foreach (string lay in comboBoxLayouts.Items)
                            {
                                if (lay.ToLower() == layout.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The text is rebuilt whenever no listed layout was found, including texts with no
                // LAYOUT part at all; the result then equals the old text with leading and
                // trailing ';' trimmed.
                if (!found)
                {
                    string res = "";
                    foreach (string part in parts)
                    {
                        if (!part.StartsWith("LAYOUT="))
                        {
                            res += part + ";";
                        }
                    }
                    tn.Text = res.Trim(';');
                }
            }
            foreach (TreeNode tn2 in tn.Nodes)
            {
                TrimLayouts(tn2);
            }
        }

        /// <summary>
        /// Inserts a fresh copy of the clipboard node, so one clipboard can be pasted many times.
        /// Among the names this code sets, those longer than four characters are Condition and
        /// Separator, while Root, OR and AND are not. The first branch runs for a childless
        /// condition or separator, or when inPlace is set.
        /// </summary>
        private void PasteCondition(bool inPlace)
        {
            if (clipboardNode != null)
            {
                if ((clipboardNode.Nodes.Count == 0 && clipboardNode.Name.Length > 4) | inPlace)
                {
                    TreeNode nnode = new TreeNode();
                    nnode.Name = clipboardNode.Name;
                    nnode.Text = clipboardNode.Text;
                    CopyNodes(clipboardNode, nnode, false);
                    // Onto the root or an operator the copy goes inside, as last child with Append
                    // checked or else first; onto a condition or separator it goes beside it,
                    // after it with Append checked or else before it.
                    if (!(treeViewConditions.SelectedNode.Name.Length > 4))
                    {
                        if (checkBoxAppend.Checked)
                        {
                            treeViewConditions.SelectedNode.Nodes.Add(nnode);
                        }
                        else
                        {

                            treeViewConditions.SelectedNode.Nodes.Insert(0, nnode);
                        }
                    }
                    else
                    {
                        if (!checkBoxAppend.Checked)
                        {
                            treeViewConditions.SelectedNode.Parent.Nodes.Insert(treeViewConditions.SelectedNode.Index, nnode);
                        }
                        else
                        {
                            treeViewConditions.SelectedNode.Parent.Nodes.Insert(treeViewConditions.SelectedNode.Index + 1, nnode);
                        }
                    }
                }
                else
                {
                    // Otherwise the copy is added under the selected node; a copied root is
                    // unwrapped so that its children are added instead of a second root.
                    TreeNode nnode = new TreeNode(clipboardNode.Text);
                    nnode.Name = clipboardNode.Name;
                    CopyNodes(clipboardNode, nnode, false);
                    if (nnode.Name == "Root")
                    {

                        foreach (TreeNode tn in nnode.Nodes)
                        {
                            treeViewConditions.SelectedNode.Nodes.Add(tn);
                        }
                    }
                    else
                    {
                        treeViewConditions.SelectedNode.Nodes.Add(nnode);
                    }
                }
                // When the template differs from the one stored at copy or cut time (ignoring
                // case), LAYOUT parts naming layouts absent from the current list are dropped
                // across the whole tree.
                if (GetTemplate().ToLower() != clipboardNode.Tag.ToString().ToLower())
                {
                    TrimLayouts(treeViewConditions.Nodes[0]);
                }
                treeViewConditions.SelectedNode.ExpandAll();
                CheckTree();
                SetDirty();
            }
            // After any paste the clipboard counts as a copy, so the icon shows the copy image and
            // clicking it clears the clipboard.
            inCut = false;
            ShowClip();
        }

        private void pasteConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteCondition(false);
        }

        /// <summary>
        /// Items 0, 1 and 2 are copy, cut and paste in the order InitializeComponent adds them;
        /// paste is set again below by field. Moving up or to the top needs a node that is not
        /// first, down or to the bottom one that is not last, separators included. Paste targets
        /// the root or an operator and paste in place a condition or separator; rename is only for
        /// separators.
        /// </summary>
        private void contextMenuStripTree_Opening(object sender, CancelEventArgs e)
        {
            bool isSep = false;
            bool upSep = false;
            bool downSep = false;
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Name.ToLower() == "separator")
            {
                isSep = true;
                if (treeViewConditions.SelectedNode.Index > 0)
                {
                    upSep = true;
                }
                if (treeViewConditions.SelectedNode.Index < treeViewConditions.SelectedNode.Parent.Nodes.Count - 1)
                {
                    downSep = true;
                }
            }
            contextMenuStripTree.Items[0].Enabled = treeViewConditions.SelectedNode != null;
            contextMenuStripTree.Items[1].Enabled = treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null;
            contextMenuStripTree.Items[2].Enabled = treeViewConditions.SelectedNode != null && clipboardNode != null;
            removeConditionToolStripMenuItem.Enabled = treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null;

            moveUpToolStripMenuItem.Enabled = moveTopToolStripMenuItem.Enabled = treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null &&
                (treeViewConditions.SelectedNode != treeViewConditions.SelectedNode.Parent.Nodes[0]) && !isSep;

            if (upSep)
            {
                moveUpToolStripMenuItem.Enabled = true;
                moveTopToolStripMenuItem.Enabled = true;
            }

            moveDownToolStripMenuItem.Enabled = moveBottomToolStripMenuItem.Enabled = treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null &&
                (treeViewConditions.SelectedNode != treeViewConditions.SelectedNode.Parent.Nodes[treeViewConditions.SelectedNode.Parent.Nodes.Count - 1]) && !isSep;

            if (downSep)
            {
                moveDownToolStripMenuItem.Enabled = true;
                moveBottomToolStripMenuItem.Enabled = true;
            }

            pasteConditionToolStripMenuItem.Enabled = treeViewConditions.SelectedNode != null && clipboardNode != null && treeViewConditions.SelectedNode.Name.Length <= 4;
            renameToolStripMenuItem.Enabled = isSep;
            // Open layout needs the layout combo enabled, which UpdateFields does only for a
            // condition, and a layout text not starting with '<'.
            openLayoutToolStripMenuItem.Enabled = !comboBoxLayouts.Text.StartsWith("<") && comboBoxLayouts.Enabled;
            pasteConditionInPlaceToolStripMenuItem.Enabled = treeViewConditions.SelectedNode != null && clipboardNode != null && treeViewConditions.SelectedNode.Name.Length >4;
        }

        /// <summary>
        /// Same as Delete, but the Parent check refuses the root.
        /// </summary>
        private void removeConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                treeViewConditions.SelectedNode.Remove();
                CheckTree();
                SetDirty();
            }
        }

        /// <summary>
        /// Ctrl+C, Ctrl+X and Ctrl+V mirror the menu commands, but none of them acts on a
        /// separator.
        /// </summary>
        private void treeViewConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                bool isSep = false;
                if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Name.ToLower() == "separator")
                {
                    isSep = true;
                }
                if (e.KeyCode == Keys.C)
                {
                    if (treeViewConditions.SelectedNode != null && !isSep)
                    {
                        CopyCondition();
                    }
                }
                if (e.KeyCode == Keys.X)
                {
                    if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null && !isSep)
                    {
                        CutCondition();
                    }
                }
                if (e.KeyCode == Keys.V)
                {
                    if (treeViewConditions.SelectedNode != null && clipboardNode != null && !isSep)
                    {
                        // On a leaf, as in the menu, only paste in place is offered.
                        PasteCondition(treeViewConditions.SelectedNode.Name.Length > 4);
                    }
                }
            }
        }

        /// <summary>
        /// Removing pages and removing blank pages exclude each other: ticking one unticks the
        /// other with allowEvent off, so the other's handler neither runs its own rule nor raises
        /// Dirty; ticking blank also resets the page count to 1.
        /// </summary>
        private void checkBoxSplitRemovePages_CheckedChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                if (checkBoxSplitRemovePages.Checked)
                {
                    allowEvent = false;
                    checkBoxBlank.Checked = false;
                    allowEvent = true;
                }
                EnableSplit();
                SetDirty();
            }
        }

        private void numericUpDownRemovePages_ValueChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                SetDirty();
            }
        }

        private void checkBoxBlank_CheckedChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                if (checkBoxBlank.Checked)
                {
                    allowEvent = false;
                    checkBoxSplitRemovePages.Checked = false;
                    numericUpDownRemovePages.Value = 1;
                    allowEvent = true;
                }
                EnableSplit();
                SetDirty();
            }
        }

        private void numericUpDownPercent_ValueChanged(object sender, EventArgs e)
        {
            if (allowEvent)
            {
                SetDirty();
            }
        }

        private void numericUpDownToler_ValueChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// The node is removed and inserted again at index 0, then re-selected so the selection
        /// follows it.
        /// </summary>
        private void moveTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                TreeNode tn = treeViewConditions.SelectedNode;
                TreeNode p = treeViewConditions.SelectedNode.Parent;
                p.Nodes.Remove(tn);
                p.Nodes.Insert(0, tn);
                treeViewConditions.SelectedNode = tn;
            }

        }

        private void moveBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                TreeNode tn = treeViewConditions.SelectedNode;
                TreeNode p = treeViewConditions.SelectedNode.Parent;
                p.Nodes.Remove(tn);
                p.Nodes.Insert(treeViewConditions.SelectedNode.Parent.Nodes.Count, tn);
                treeViewConditions.SelectedNode = tn;
            }
        }

        /// <summary>
        /// Example: a node at index 2 is removed and inserted at 1, swapping places with its
        /// previous sibling; the first node stays put.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                TreeNode tn = treeViewConditions.SelectedNode;
                int index = tn.Index;
                if (index > 0)
                {
                    TreeNode p = treeViewConditions.SelectedNode.Parent;
                    p.Nodes.Remove(tn);
                    p.Nodes.Insert(index - 1, tn);
                    treeViewConditions.SelectedNode = tn;
                }
            }
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                TreeNode tn = treeViewConditions.SelectedNode;
                int index = tn.Index;
                TreeNode p = treeViewConditions.SelectedNode.Parent;
                if (index < p.Nodes.Count - 1)
                {
                    p.Nodes.Remove(tn);
                    p.Nodes.Insert(index + 1, tn);
                    treeViewConditions.SelectedNode = tn;
                }
            }
        }


        /// <summary>
        /// Inserts a separator directly after the selected node among its siblings and selects it;
        /// with the root or no node selected nothing happens. GetCondition keeps its Text, and the
        /// rename menu lets the user edit it.
        /// </summary>
        private void buttonSep_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            TreeNode p = tn?.Parent;

            if (tn != null && p != null)
            {
                TreeNode newTn = new TreeNode();
                newTn.Name = "Separator";
                newTn.Text = "--------------------------------";
                p.Nodes.Insert(tn.Index + 1, newTn);
                treeViewConditions.SelectedNode = newTn;
                SetDirty();
            }
        }

        /// <summary>
        /// Label editing is switched on only for this one edit and switched off again in
        /// AfterLabelEdit, so other nodes cannot be renamed by clicking them.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn != null && tn.Name.ToLower() == "separator")
            {
                treeViewConditions.LabelEdit = true;
                tn.BeginEdit();
            }
        }

        private void treeViewConditions_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            treeViewConditions.LabelEdit = false;

        }

        /// <summary>
        /// Proposes a file name made of the template name plus "_" when GetTemplate has a handler,
        /// followed by the current time in yyyyMMdd_HHmmss form, then writes the whole tree, read
        /// through GetCondition, under an SbcConditions element.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.xmlFiles;
                string pref = "";
                if (GetTemplate != null)
                {
                    pref = GetTemplate() + "_";
                }
                pref += DateTime.Now.ToString("yyyyMMdd_HHmmss");
                sfd.FileName = pref;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    SbcCondition con = new SbcCondition(false,"", "Root", "", "", "", false, "",false,2);
                    GetCondition(con, null);
                    MyXmlDocument doc = new MyXmlDocument();
                    XmlElement elem = doc.CreateElement("SbcConditions");
                    SbcCondition.SaveConditions(elem, con);
                    doc.AppendChild(elem);
                    doc.Save(sfd.FileName);
                }
            }
        }

        /// <summary>
        /// Reads a saved file into a fresh root condition and replaces the tree through
        /// SetCondition. An exception from Load or LoadConditions is shown in a message box before
        /// SetCondition touches the tree.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog sfd = new OpenFileDialog())
            {
                sfd.Filter = Properties.Resources.xmlFiles;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        SbcCondition con = new SbcCondition(false, "", "Root", "", "", "", false, "",false,2);
                        MyXmlDocument doc = new MyXmlDocument();
                        doc.Load(sfd.FileName);
                        SbcCondition.LoadConditions(doc.DocumentElement, con);
                        SetCondition(con, null);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // Both search buttons need non-blank search text.
            buttonSearchDown.Enabled = buttonSearchUp.Enabled = textBoxSearch.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Pre-order successor: the first child when there is one, otherwise the next sibling of
        /// the nearest ancestor-or-self that has one, and null after the last node. The scan stops
        /// at Count - 1 because the last child has no next sibling.
        /// </summary>
        private TreeNode GetNextNode(TreeNode crt)
        {
            if (crt.Nodes.Count > 0)
            {
                return crt.Nodes[0];
            }
            else
            {
                TreeNode tn = crt.Parent;
                while (tn != null)
                {
                    for (int i = 0; i < tn.Nodes.Count - 1; i++)
                    {
                        if (tn.Nodes[i] == crt)
                        {
                            return tn.Nodes[i + 1];
                        }
                    }
                    crt = tn;
                    tn = tn.Parent;
                }
                return null;
            }
        }

        /// <summary>
        /// Pre-order predecessor: the parent when crt is its first child, otherwise the deepest
        /// last descendant of the previous sibling; null for the root. Example: for OR children A,
        /// AND(B, C) and D, the node before D is C and the node before B is AND.
        /// </summary>
        private TreeNode GetPrevNode(TreeNode crt)
        {
            TreeNode tnRes = null;
            TreeNode tn = crt.Parent;
            while (tn != null)
            {
                if (tn.Nodes.Count > 0 && tn.Nodes[0] == crt)
                {
                    return tn;
                }
                for (int i = 1; i < tn.Nodes.Count; i++)
                {
                    if (crt == tn.Nodes[i])
                    {
                        tnRes = tn.Nodes[i - 1];
                        break;
                    }
                }
                if (tnRes != null)
                {
                    break;
                }

                crt = tn;
                tn = tn.Parent;
            }

            if (tnRes != null)
            {
                while (true)
                {
                    if (tnRes.Nodes.Count == 0)
                    {
                        break;
                    }
                    tnRes = tnRes.Nodes[tnRes.Nodes.Count - 1];
                }
            }
            return tnRes;
        }

        /// <summary>
        /// The search starts after the selection, or after the root when nothing is selected, and
        /// compares lower-cased texts by substring. It does not wrap; with no match the selection
        /// becomes null.
        /// </summary>
        private void buttonSearchDown_Click(object sender, EventArgs e)
        {

            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[0];
            }
            tn = GetNextNode(tn);
            while (tn != null)
            {
                if (tn.Text.ToLower().Contains(textBoxSearch.Text.ToLower()))
                {
                    break;
                }
                tn = GetNextNode(tn);
            }
            treeViewConditions.SelectedNode = tn;
        }

        /// <summary>
        /// With no selection the search starts at the deepest last node and tests that node too;
        /// otherwise it starts before the selection and walks back to the root.
        /// </summary>
        private void buttonSearchUp_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewConditions.SelectedNode;
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[treeViewConditions.Nodes.Count - 1];
                while (true)
                {
                    if (tn.Nodes.Count > 0)
                    {
                        tn = tn.Nodes[tn.Nodes.Count - 1];
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                tn = GetPrevNode(tn);
            }
            while (tn != null)
            {
                if (tn.Text.ToLower().Contains(textBoxSearch.Text.ToLower()))
                {
                    break;
                }
                tn = GetPrevNode(tn);
            }
            treeViewConditions.SelectedNode = tn;
        }

        public delegate void OpenLayoutDelegate(string layout);

        /// <summary>
        /// Receives the layout combo's text; it is invoked only when a handler is attached.
        /// </summary>
        public event OpenLayoutDelegate OpenLayout = null;

        private void openLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The combo shows the selected condition's layout because UpdateFields set it on
            // selection.
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Parent != null)
            {
                OpenLayout?.Invoke(comboBoxLayouts.Text);
            }
        }

        private void checkBoxNot_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }


        private bool minimal = false;

        /// <summary>
        /// Designed location of every child control, filled the first time compact mode is entered
        /// and used to restore positions when it is left.
        /// </summary>
        private Dictionary<Control, Point> locations = null;


        /// <summary>
        /// Switches a compact layout. Entering hides controls lying wholly above the tree and moves
        /// the rest up by the gap between the tree and checkBoxSplitDocument; controls below the
        /// tree whose right edge does not pass the tree's right edge move up by a further gap. The
        /// type, save, load and remembered-text controls are hidden as well.
        /// </summary>
        public bool Mimimal
        {
            get
            {
                return minimal;
            }
            set
            {
                if (minimal!=value)
                {
                    minimal = value;
                    if (minimal)
                    {
                        if (locations == null)
                        {
                            locations = new Dictionary<Control, Point>();
                            foreach (Control c in Controls)
                            {
                                locations[c] = c.Location;
                            }
                        }
                        // Both gaps are measured before any control moves.
                        int udif = treeViewConditions.Top - checkBoxSplitDocument.Top;
                        int ldif = comboBoxArea.Top - checkBoxDetection.Top;

                        foreach (Control c in Controls)
                        {
                            if (c.Bottom < treeViewConditions.Top)
                            {
                                c.Visible = false;
                                continue;
                            }
                            int diff = udif;
                            // The tree is the last control added in InitializeComponent, so it
                            // moves last and its Top and Bottom keep their designed values while
                            // the other controls are tested.
                            bool cond = c.Top > treeViewConditions.Bottom && !(c.Right > treeViewConditions.Right);
                            if (cond)
                            {
                                diff += ldif;
                            }
                            c.Location = new Point(c.Location.X, c.Location.Y - diff);
                        }
                        labelType.Visible = false;
                        checkBoxDetection.Visible = false;
                        checkBoxSplit.Visible = false;
                        checkBoxDelete.Visible = false;
                        buttonSave.Visible = false;
                        buttonLoad.Visible = false;
                        buttonMem.Visible = false;
                        buttonClear.Visible = false;
                        labelMem.Visible = false;
                    }
                    else
                    {
                        // locations is always filled here, because minimal starts false and can
                        // only become false again after entering compact mode.
                        foreach (Control c in Controls)
                        {
                            c.Location = locations[c];
                            c.Visible = true;
                        }
                        // The icons and the hint are shown again only where they apply.
                        pictureBoxClip.Visible = clipboardNode != null;
                        CheckTree();
                        ShowWarnings();
                    }
                }

            }
        }

        /// <summary>
        /// Clicking the icon drops a copied clipboard; after a cut it does nothing, so the cut
        /// subtree stays until it is pasted or replaced by another copy or cut.
        /// </summary>
        private void pictureBoxClip_Click(object sender, EventArgs e)
        {
            if (!inCut)
            {
                clipboardNode = null;
                pictureBoxClip.Visible = false;
                toolTip1.SetToolTip(pictureBoxClip, "");
            }
        }

        /// <summary>
        /// Remembers the selected condition's text for later new conditions; UpdateFields enables
        /// this button only while a condition is selected.
        /// </summary>
        private void buttonMem_Click(object sender, EventArgs e)
        {
            labelMem.Tag = treeViewConditions.SelectedNode.Text;
            toolTip1.SetToolTip(labelMem,treeViewConditions.SelectedNode.Text);
            labelMem.Image = Properties.Resources.text;
            buttonClear.Enabled = true;
            SetDirty();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            labelMem.Tag = null;
            toolTip1.SetToolTip(labelMem,"");
            labelMem.Image = Properties.Resources.text_empty;
            buttonClear.Enabled=false;
            SetDirty();
        }

        private void treeViewConditions_ClientSizeChanged(object sender, EventArgs e)
        {
            // Keeps the clip icon aligned with the right edge of the tree's client area, which
            // narrows when a vertical scrollbar appears.
            pictureBoxClip.Location = new Point(treeViewConditions.ClientSize.Width - pictureBoxClip.Width + treeViewConditions.Location.X + 2, pictureBoxClip.Location.Y);
        }

        private void checkBoxAppend_CheckedChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        private void pasteConditionInPlaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteCondition(true);
        }

        /// <summary>
        /// Holds the tooltip and the context menu, which are created with it, so Dispose releases
        /// them.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their texts, sizes and positions from the resources,
        /// and wires every event handler this class relies on; the root tree node and the first two
        /// layout items also come from the resources. Controls are added with the tree last, which
        /// Mimimal relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionsEditor));
            this.checkBoxWild = new System.Windows.Forms.CheckBox();
            this.comboBoxArea = new System.Windows.Forms.ComboBox();
            this.labelArea = new System.Windows.Forms.Label();
            this.textBoxPages = new System.Windows.Forms.TextBox();
            this.labelPages = new System.Windows.Forms.Label();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.buttonCompact = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCond = new System.Windows.Forms.Button();
            this.buttonAnd = new System.Windows.Forms.Button();
            this.buttonOr = new System.Windows.Forms.Button();
            this.treeViewConditions = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxArea = new System.Windows.Forms.PictureBox();
            this.pictureBoxConditions = new System.Windows.Forms.PictureBox();
            this.buttonSearchDown = new System.Windows.Forms.Button();
            this.buttonSearchUp = new System.Windows.Forms.Button();
            this.labelType = new System.Windows.Forms.Label();
            this.checkBoxDetection = new System.Windows.Forms.CheckBox();
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.radioButtonCond = new System.Windows.Forms.RadioButton();
            this.radioButtonFix = new System.Windows.Forms.RadioButton();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.checkBoxSplitDocument = new System.Windows.Forms.CheckBox();
            this.numericUpDownPages = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSplitArea = new System.Windows.Forms.ComboBox();
            this.checkBoxDelete = new System.Windows.Forms.CheckBox();
            this.labelLayout = new System.Windows.Forms.Label();
            this.comboBoxLayouts = new System.Windows.Forms.ComboBox();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteConditionInPlaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.moveTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.openLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxClip = new System.Windows.Forms.PictureBox();
            this.checkBoxSplitRemovePages = new System.Windows.Forms.CheckBox();
            this.numericUpDownRemovePages = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBlank = new System.Windows.Forms.CheckBox();
            this.buttonSep = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxNot = new System.Windows.Forms.CheckBox();
            this.labelOpt = new System.Windows.Forms.Label();
            this.checkBoxAppend = new System.Windows.Forms.CheckBox();
            this.buttonMem = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelMem = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).BeginInit();
            this.contextMenuStripTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemovePages)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxWild
            // 
            resources.ApplyResources(this.checkBoxWild, "checkBoxWild");
            this.checkBoxWild.Name = "checkBoxWild";
            this.toolTip1.SetToolTip(this.checkBoxWild, resources.GetString("checkBoxWild.ToolTip"));
            this.checkBoxWild.UseVisualStyleBackColor = true;
            this.checkBoxWild.CheckedChanged += new System.EventHandler(this.checkBoxWild_CheckedChanged);
            // 
            // comboBoxArea
            // 
            resources.ApplyResources(this.comboBoxArea, "comboBoxArea");
            this.comboBoxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArea.FormattingEnabled = true;
            this.comboBoxArea.Name = "comboBoxArea";
            this.comboBoxArea.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxArea, resources.GetString("comboBoxArea.ToolTip"));
            this.comboBoxArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxArea_SelectedIndexChanged);
            // 
            // labelArea
            // 
            resources.ApplyResources(this.labelArea, "labelArea");
            this.labelArea.Name = "labelArea";
            this.toolTip1.SetToolTip(this.labelArea, resources.GetString("labelArea.ToolTip"));
            // 
            // textBoxPages
            // 
            resources.ApplyResources(this.textBoxPages, "textBoxPages");
            this.textBoxPages.Name = "textBoxPages";
            this.toolTip1.SetToolTip(this.textBoxPages, resources.GetString("textBoxPages.ToolTip"));
            this.textBoxPages.TextChanged += new System.EventHandler(this.textBoxPages_TextChanged);
            // 
            // labelPages
            // 
            resources.ApplyResources(this.labelPages, "labelPages");
            this.labelPages.Name = "labelPages";
            this.toolTip1.SetToolTip(this.labelPages, resources.GetString("labelPages.ToolTip"));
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
            // buttonCompact
            // 
            resources.ApplyResources(this.buttonCompact, "buttonCompact");
            this.buttonCompact.Name = "buttonCompact";
            this.toolTip1.SetToolTip(this.buttonCompact, resources.GetString("buttonCompact.ToolTip"));
            this.buttonCompact.UseVisualStyleBackColor = true;
            this.buttonCompact.Click += new System.EventHandler(this.buttonCompact_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.toolTip1.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCond
            // 
            resources.ApplyResources(this.buttonCond, "buttonCond");
            this.buttonCond.Name = "buttonCond";
            this.toolTip1.SetToolTip(this.buttonCond, resources.GetString("buttonCond.ToolTip"));
            this.buttonCond.UseVisualStyleBackColor = true;
            this.buttonCond.Click += new System.EventHandler(this.buttonCond_Click);
            // 
            // buttonAnd
            // 
            resources.ApplyResources(this.buttonAnd, "buttonAnd");
            this.buttonAnd.Name = "buttonAnd";
            this.toolTip1.SetToolTip(this.buttonAnd, resources.GetString("buttonAnd.ToolTip"));
            this.buttonAnd.UseVisualStyleBackColor = true;
            this.buttonAnd.Click += new System.EventHandler(this.buttonAnd_Click);
            // 
            // buttonOr
            // 
            resources.ApplyResources(this.buttonOr, "buttonOr");
            this.buttonOr.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonOr.Name = "buttonOr";
            this.toolTip1.SetToolTip(this.buttonOr, resources.GetString("buttonOr.ToolTip"));
            this.buttonOr.UseVisualStyleBackColor = true;
            this.buttonOr.Click += new System.EventHandler(this.buttonOr_Click);
            // 
            // treeViewConditions
            // 
            resources.ApplyResources(this.treeViewConditions, "treeViewConditions");
            this.treeViewConditions.HideSelection = false;
            this.treeViewConditions.Name = "treeViewConditions";
            this.treeViewConditions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewConditions.Nodes")))});
            this.toolTip1.SetToolTip(this.treeViewConditions, resources.GetString("treeViewConditions.ToolTip"));
            this.treeViewConditions.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewConditions_AfterLabelEdit);
            this.treeViewConditions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewConditions_AfterSelect);
            this.treeViewConditions.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewConditions_NodeMouseClick);
            this.treeViewConditions.ClientSizeChanged += new System.EventHandler(this.treeViewConditions_ClientSizeChanged);
            this.treeViewConditions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewConditions_KeyDown);
            // 
            // pictureBoxArea
            // 
            resources.ApplyResources(this.pictureBoxArea, "pictureBoxArea");
            this.pictureBoxArea.Name = "pictureBoxArea";
            this.pictureBoxArea.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxArea, resources.GetString("pictureBoxArea.ToolTip"));
            // 
            // pictureBoxConditions
            // 
            resources.ApplyResources(this.pictureBoxConditions, "pictureBoxConditions");
            this.pictureBoxConditions.Name = "pictureBoxConditions";
            this.pictureBoxConditions.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxConditions, resources.GetString("pictureBoxConditions.ToolTip"));
            // 
            // buttonSearchDown
            // 
            resources.ApplyResources(this.buttonSearchDown, "buttonSearchDown");
            this.buttonSearchDown.Name = "buttonSearchDown";
            this.toolTip1.SetToolTip(this.buttonSearchDown, resources.GetString("buttonSearchDown.ToolTip"));
            this.buttonSearchDown.UseVisualStyleBackColor = true;
            this.buttonSearchDown.Click += new System.EventHandler(this.buttonSearchDown_Click);
            // 
            // buttonSearchUp
            // 
            resources.ApplyResources(this.buttonSearchUp, "buttonSearchUp");
            this.buttonSearchUp.Name = "buttonSearchUp";
            this.toolTip1.SetToolTip(this.buttonSearchUp, resources.GetString("buttonSearchUp.ToolTip"));
            this.buttonSearchUp.UseVisualStyleBackColor = true;
            this.buttonSearchUp.Click += new System.EventHandler(this.buttonSearchUp_Click);
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            this.toolTip1.SetToolTip(this.labelType, resources.GetString("labelType.ToolTip"));
            // 
            // checkBoxDetection
            // 
            resources.ApplyResources(this.checkBoxDetection, "checkBoxDetection");
            this.checkBoxDetection.Name = "checkBoxDetection";
            this.toolTip1.SetToolTip(this.checkBoxDetection, resources.GetString("checkBoxDetection.ToolTip"));
            this.checkBoxDetection.UseVisualStyleBackColor = true;
            this.checkBoxDetection.CheckedChanged += new System.EventHandler(this.checkBoxDetection_CheckedChanged);
            // 
            // checkBoxSplit
            // 
            resources.ApplyResources(this.checkBoxSplit, "checkBoxSplit");
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.toolTip1.SetToolTip(this.checkBoxSplit, resources.GetString("checkBoxSplit.ToolTip"));
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            this.checkBoxSplit.CheckedChanged += new System.EventHandler(this.checkBoxSplit_CheckedChanged);
            // 
            // radioButtonCond
            // 
            resources.ApplyResources(this.radioButtonCond, "radioButtonCond");
            this.radioButtonCond.Name = "radioButtonCond";
            this.toolTip1.SetToolTip(this.radioButtonCond, resources.GetString("radioButtonCond.ToolTip"));
            this.radioButtonCond.UseVisualStyleBackColor = true;
            this.radioButtonCond.CheckedChanged += new System.EventHandler(this.radioButtonCond_CheckedChanged);
            // 
            // radioButtonFix
            // 
            resources.ApplyResources(this.radioButtonFix, "radioButtonFix");
            this.radioButtonFix.Checked = true;
            this.radioButtonFix.Name = "radioButtonFix";
            this.radioButtonFix.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonFix, resources.GetString("radioButtonFix.ToolTip"));
            this.radioButtonFix.UseVisualStyleBackColor = true;
            this.radioButtonFix.CheckedChanged += new System.EventHandler(this.radioButtonFix_CheckedChanged);
            // 
            // radioButtonArea
            // 
            resources.ApplyResources(this.radioButtonArea, "radioButtonArea");
            this.radioButtonArea.Name = "radioButtonArea";
            this.toolTip1.SetToolTip(this.radioButtonArea, resources.GetString("radioButtonArea.ToolTip"));
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.radioButtonArea_CheckedChanged);
            // 
            // checkBoxSplitDocument
            // 
            resources.ApplyResources(this.checkBoxSplitDocument, "checkBoxSplitDocument");
            this.checkBoxSplitDocument.Name = "checkBoxSplitDocument";
            this.toolTip1.SetToolTip(this.checkBoxSplitDocument, resources.GetString("checkBoxSplitDocument.ToolTip"));
            this.checkBoxSplitDocument.UseVisualStyleBackColor = true;
            this.checkBoxSplitDocument.CheckedChanged += new System.EventHandler(this.checkBoxSplitDocument_CheckedChanged);
            // 
            // numericUpDownPages
            // 
            resources.ApplyResources(this.numericUpDownPages, "numericUpDownPages");
            this.numericUpDownPages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPages.Name = "numericUpDownPages";
            this.toolTip1.SetToolTip(this.numericUpDownPages, resources.GetString("numericUpDownPages.ToolTip"));
            this.numericUpDownPages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPages.ValueChanged += new System.EventHandler(this.numericUpDownPages_ValueChanged);
            // 
            // comboBoxSplitArea
            // 
            resources.ApplyResources(this.comboBoxSplitArea, "comboBoxSplitArea");
            this.comboBoxSplitArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSplitArea.FormattingEnabled = true;
            this.comboBoxSplitArea.Name = "comboBoxSplitArea";
            this.comboBoxSplitArea.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxSplitArea, resources.GetString("comboBoxSplitArea.ToolTip"));
            this.comboBoxSplitArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxSplitArea_SelectedIndexChanged);
            // 
            // checkBoxDelete
            // 
            resources.ApplyResources(this.checkBoxDelete, "checkBoxDelete");
            this.checkBoxDelete.Name = "checkBoxDelete";
            this.toolTip1.SetToolTip(this.checkBoxDelete, resources.GetString("checkBoxDelete.ToolTip"));
            this.checkBoxDelete.UseVisualStyleBackColor = true;
            this.checkBoxDelete.CheckedChanged += new System.EventHandler(this.checkBoxDelete_CheckedChanged);
            // 
            // labelLayout
            // 
            resources.ApplyResources(this.labelLayout, "labelLayout");
            this.labelLayout.Name = "labelLayout";
            this.toolTip1.SetToolTip(this.labelLayout, resources.GetString("labelLayout.ToolTip"));
            // 
            // comboBoxLayouts
            // 
            resources.ApplyResources(this.comboBoxLayouts, "comboBoxLayouts");
            this.comboBoxLayouts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayouts.FormattingEnabled = true;
            this.comboBoxLayouts.Items.AddRange(new object[] {
            resources.GetString("comboBoxLayouts.Items"),
            resources.GetString("comboBoxLayouts.Items1")});
            this.comboBoxLayouts.Name = "comboBoxLayouts";
            this.comboBoxLayouts.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxLayouts, resources.GetString("comboBoxLayouts.ToolTip"));
            this.comboBoxLayouts.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayouts_SelectedIndexChanged);
            // 
            // contextMenuStripTree
            // 
            resources.ApplyResources(this.contextMenuStripTree, "contextMenuStripTree");
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyConditionToolStripMenuItem,
            this.cutConditionToolStripMenuItem,
            this.pasteConditionToolStripMenuItem,
            this.pasteConditionInPlaceToolStripMenuItem,
            this.toolStripMenuItem1,
            this.removeConditionToolStripMenuItem,
            this.toolStripMenuItem3,
            this.moveTopToolStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.moveBottomToolStripMenuItem,
            this.toolStripMenuItem2,
            this.renameToolStripMenuItem,
            this.toolStripMenuItem4,
            this.openLayoutToolStripMenuItem});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            this.toolTip1.SetToolTip(this.contextMenuStripTree, resources.GetString("contextMenuStripTree.ToolTip"));
            this.contextMenuStripTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTree_Opening);
            // 
            // copyConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.copyConditionToolStripMenuItem, "copyConditionToolStripMenuItem");
            this.copyConditionToolStripMenuItem.Name = "copyConditionToolStripMenuItem";
            this.copyConditionToolStripMenuItem.Click += new System.EventHandler(this.copyConditionToolStripMenuItem_Click);
            // 
            // cutConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.cutConditionToolStripMenuItem, "cutConditionToolStripMenuItem");
            this.cutConditionToolStripMenuItem.Name = "cutConditionToolStripMenuItem";
            this.cutConditionToolStripMenuItem.Click += new System.EventHandler(this.cutConditionToolStripMenuItem_Click);
            // 
            // pasteConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteConditionToolStripMenuItem, "pasteConditionToolStripMenuItem");
            this.pasteConditionToolStripMenuItem.Name = "pasteConditionToolStripMenuItem";
            this.pasteConditionToolStripMenuItem.Click += new System.EventHandler(this.pasteConditionToolStripMenuItem_Click);
            // 
            // pasteConditionInPlaceToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteConditionInPlaceToolStripMenuItem, "pasteConditionInPlaceToolStripMenuItem");
            this.pasteConditionInPlaceToolStripMenuItem.Name = "pasteConditionInPlaceToolStripMenuItem";
            this.pasteConditionInPlaceToolStripMenuItem.Click += new System.EventHandler(this.pasteConditionInPlaceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // removeConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.removeConditionToolStripMenuItem, "removeConditionToolStripMenuItem");
            this.removeConditionToolStripMenuItem.Name = "removeConditionToolStripMenuItem";
            this.removeConditionToolStripMenuItem.Click += new System.EventHandler(this.removeConditionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // moveTopToolStripMenuItem
            // 
            resources.ApplyResources(this.moveTopToolStripMenuItem, "moveTopToolStripMenuItem");
            this.moveTopToolStripMenuItem.Name = "moveTopToolStripMenuItem";
            this.moveTopToolStripMenuItem.Click += new System.EventHandler(this.moveTopToolStripMenuItem_Click);
            // 
            // moveUpToolStripMenuItem
            // 
            resources.ApplyResources(this.moveUpToolStripMenuItem, "moveUpToolStripMenuItem");
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            resources.ApplyResources(this.moveDownToolStripMenuItem, "moveDownToolStripMenuItem");
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // moveBottomToolStripMenuItem
            // 
            resources.ApplyResources(this.moveBottomToolStripMenuItem, "moveBottomToolStripMenuItem");
            this.moveBottomToolStripMenuItem.Name = "moveBottomToolStripMenuItem";
            this.moveBottomToolStripMenuItem.Click += new System.EventHandler(this.moveBottomToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // renameToolStripMenuItem
            // 
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // openLayoutToolStripMenuItem
            // 
            resources.ApplyResources(this.openLayoutToolStripMenuItem, "openLayoutToolStripMenuItem");
            this.openLayoutToolStripMenuItem.Name = "openLayoutToolStripMenuItem";
            this.openLayoutToolStripMenuItem.Click += new System.EventHandler(this.openLayoutToolStripMenuItem_Click);
            // 
            // pictureBoxClip
            // 
            resources.ApplyResources(this.pictureBoxClip, "pictureBoxClip");
            this.pictureBoxClip.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxClip.Name = "pictureBoxClip";
            this.pictureBoxClip.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxClip, resources.GetString("pictureBoxClip.ToolTip"));
            this.pictureBoxClip.Click += new System.EventHandler(this.pictureBoxClip_Click);
            // 
            // checkBoxSplitRemovePages
            // 
            resources.ApplyResources(this.checkBoxSplitRemovePages, "checkBoxSplitRemovePages");
            this.checkBoxSplitRemovePages.Name = "checkBoxSplitRemovePages";
            this.toolTip1.SetToolTip(this.checkBoxSplitRemovePages, resources.GetString("checkBoxSplitRemovePages.ToolTip"));
            this.checkBoxSplitRemovePages.UseVisualStyleBackColor = true;
            this.checkBoxSplitRemovePages.CheckedChanged += new System.EventHandler(this.checkBoxSplitRemovePages_CheckedChanged);
            // 
            // numericUpDownRemovePages
            // 
            resources.ApplyResources(this.numericUpDownRemovePages, "numericUpDownRemovePages");
            this.numericUpDownRemovePages.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRemovePages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRemovePages.Name = "numericUpDownRemovePages";
            this.toolTip1.SetToolTip(this.numericUpDownRemovePages, resources.GetString("numericUpDownRemovePages.ToolTip"));
            this.numericUpDownRemovePages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRemovePages.ValueChanged += new System.EventHandler(this.numericUpDownRemovePages_ValueChanged);
            // 
            // checkBoxBlank
            // 
            resources.ApplyResources(this.checkBoxBlank, "checkBoxBlank");
            this.checkBoxBlank.Name = "checkBoxBlank";
            this.toolTip1.SetToolTip(this.checkBoxBlank, resources.GetString("checkBoxBlank.ToolTip"));
            this.checkBoxBlank.UseVisualStyleBackColor = true;
            this.checkBoxBlank.CheckedChanged += new System.EventHandler(this.checkBoxBlank_CheckedChanged);
            // 
            // buttonSep
            // 
            resources.ApplyResources(this.buttonSep, "buttonSep");
            this.buttonSep.Name = "buttonSep";
            this.toolTip1.SetToolTip(this.buttonSep, resources.GetString("buttonSep.ToolTip"));
            this.buttonSep.UseVisualStyleBackColor = true;
            this.buttonSep.Click += new System.EventHandler(this.buttonSep_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.toolTip1.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonLoad
            // 
            resources.ApplyResources(this.buttonLoad, "buttonLoad");
            this.buttonLoad.Name = "buttonLoad";
            this.toolTip1.SetToolTip(this.buttonLoad, resources.GetString("buttonLoad.ToolTip"));
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // textBoxSearch
            // 
            resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
            this.textBoxSearch.Name = "textBoxSearch";
            this.toolTip1.SetToolTip(this.textBoxSearch, resources.GetString("textBoxSearch.ToolTip"));
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // checkBoxNot
            // 
            resources.ApplyResources(this.checkBoxNot, "checkBoxNot");
            this.checkBoxNot.Name = "checkBoxNot";
            this.toolTip1.SetToolTip(this.checkBoxNot, resources.GetString("checkBoxNot.ToolTip"));
            this.checkBoxNot.UseVisualStyleBackColor = true;
            this.checkBoxNot.CheckedChanged += new System.EventHandler(this.checkBoxNot_CheckedChanged);
            // 
            // labelOpt
            // 
            resources.ApplyResources(this.labelOpt, "labelOpt");
            this.labelOpt.BackColor = System.Drawing.SystemColors.Info;
            this.labelOpt.ForeColor = System.Drawing.Color.Red;
            this.labelOpt.Name = "labelOpt";
            this.toolTip1.SetToolTip(this.labelOpt, resources.GetString("labelOpt.ToolTip"));
            // 
            // checkBoxAppend
            // 
            resources.ApplyResources(this.checkBoxAppend, "checkBoxAppend");
            this.checkBoxAppend.Name = "checkBoxAppend";
            this.toolTip1.SetToolTip(this.checkBoxAppend, resources.GetString("checkBoxAppend.ToolTip"));
            this.checkBoxAppend.UseVisualStyleBackColor = true;
            this.checkBoxAppend.CheckedChanged += new System.EventHandler(this.checkBoxAppend_CheckedChanged);
            // 
            // buttonMem
            // 
            resources.ApplyResources(this.buttonMem, "buttonMem");
            this.buttonMem.Name = "buttonMem";
            this.toolTip1.SetToolTip(this.buttonMem, resources.GetString("buttonMem.ToolTip"));
            this.buttonMem.UseVisualStyleBackColor = true;
            this.buttonMem.Click += new System.EventHandler(this.buttonMem_Click);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.toolTip1.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // labelMem
            // 
            resources.ApplyResources(this.labelMem, "labelMem");
            this.labelMem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMem.Image = Properties.Resources.text_empty;
            this.labelMem.Name = "labelMem";
            this.toolTip1.SetToolTip(this.labelMem, resources.GetString("labelMem.ToolTip"));
            // 
            // ConditionsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMem);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonMem);
            this.Controls.Add(this.checkBoxAppend);
            this.Controls.Add(this.labelOpt);
            this.Controls.Add(this.checkBoxNot);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSearchUp);
            this.Controls.Add(this.buttonSearchDown);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonSep);
            this.Controls.Add(this.checkBoxBlank);
            this.Controls.Add(this.numericUpDownRemovePages);
            this.Controls.Add(this.checkBoxSplitRemovePages);
            this.Controls.Add(this.pictureBoxClip);
            this.Controls.Add(this.pictureBoxConditions);
            this.Controls.Add(this.pictureBoxArea);
            this.Controls.Add(this.comboBoxLayouts);
            this.Controls.Add(this.labelLayout);
            this.Controls.Add(this.checkBoxDelete);
            this.Controls.Add(this.radioButtonCond);
            this.Controls.Add(this.radioButtonFix);
            this.Controls.Add(this.radioButtonArea);
            this.Controls.Add(this.checkBoxSplitDocument);
            this.Controls.Add(this.numericUpDownPages);
            this.Controls.Add(this.comboBoxSplitArea);
            this.Controls.Add(this.checkBoxSplit);
            this.Controls.Add(this.checkBoxDetection);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.checkBoxWild);
            this.Controls.Add(this.comboBoxArea);
            this.Controls.Add(this.labelArea);
            this.Controls.Add(this.textBoxPages);
            this.Controls.Add(this.labelPages);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonCompact);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCond);
            this.Controls.Add(this.buttonAnd);
            this.Controls.Add(this.buttonOr);
            this.Controls.Add(this.treeViewConditions);
            this.Name = "ConditionsEditor";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).EndInit();
            this.contextMenuStripTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemovePages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBoxWild;
        /// <summary>
        /// Sorted list of area names; SetFields adds the extra &lt;PAGE&gt; item to it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxArea;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.TextBox textBoxPages;
        private System.Windows.Forms.Label labelPages;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Button buttonCompact;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCond;
        private System.Windows.Forms.Button buttonAnd;
        private System.Windows.Forms.Button buttonOr;
        /// <summary>
        /// Holds one top-level node, the root; delete, remove and cut all refuse it, so Nodes[0]
        /// stays valid.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewConditions;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.CheckBox checkBoxDetection;
        private System.Windows.Forms.CheckBox checkBoxSplit;
        private System.Windows.Forms.RadioButton radioButtonCond;
        private System.Windows.Forms.RadioButton radioButtonFix;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.CheckBox checkBoxSplitDocument;
        private System.Windows.Forms.NumericUpDown numericUpDownPages;
        private System.Windows.Forms.ComboBox comboBoxSplitArea;
        private System.Windows.Forms.CheckBox checkBoxDelete;
        private System.Windows.Forms.Label labelLayout;
        /// <summary>
        /// Sorted list whose index 0 means no layout to ChangeCondition and UpdateFields;
        /// SetLayouts keeps items 0 and 1.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLayouts;
        private System.Windows.Forms.PictureBox pictureBoxArea;
        private System.Windows.Forms.PictureBox pictureBoxConditions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem copyConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeConditionToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxClip;
        private System.Windows.Forms.CheckBox checkBoxSplitRemovePages;
        private System.Windows.Forms.NumericUpDown numericUpDownRemovePages;
        private System.Windows.Forms.CheckBox checkBoxBlank;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem moveTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveBottomToolStripMenuItem;
        private System.Windows.Forms.Button buttonSep;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Button buttonSearchDown;
        private System.Windows.Forms.Button buttonSearchUp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem openLayoutToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxNot;
        /// <summary>
        /// Hint shown by CheckTree while some OR or AND has fewer than two children.
        /// </summary>
        private System.Windows.Forms.Label labelOpt;
        private System.Windows.Forms.CheckBox checkBoxAppend;
        private System.Windows.Forms.Button buttonMem;
        private System.Windows.Forms.Button buttonClear;
        /// <summary>
        /// Its Tag holds the remembered condition text behind Mem.
        /// </summary>
        private System.Windows.Forms.Label labelMem;
        private System.Windows.Forms.ToolStripMenuItem pasteConditionInPlaceToolStripMenuItem;
    }
}
