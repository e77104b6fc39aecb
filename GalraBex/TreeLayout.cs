using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GalraBex
{
    /// <summary>
    /// Keeps the order of the template tree and its selected template between runs, in Settings.
    /// </summary>
    public class TreeLayout
    {
        /// <summary>
        /// Returns the template files in the saved order; templates not in it follow in the
        /// given order.
        /// </summary>
        public IEnumerable<string> SortTemplates(string[] files)
        {
            List<string> sorted = new List<string>();
            List<string> rest = new List<string>(files);
            foreach (string name in Settings.GetValue("tree-order", "").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string file = rest.Find(f => Path.GetFileNameWithoutExtension(f).ToLower() == name.ToLower());
                if (file != null)
                {
                    sorted.Add(file);
                    rest.Remove(file);
                }
            }
            sorted.AddRange(rest);
            return sorted;
        }

        /// <summary>
        /// The saved selected template name, or "".
        /// </summary>
        public string GetSelected()
        {
            return Settings.GetValue("tree-selected", "");
        }

        /// <summary>
        /// Saves the order of the template nodes and the selected template.
        /// </summary>
        public void Save(TreeView tree)
        {
            List<string> names = new List<string>();
            foreach (TreeNode n in tree.Nodes)
            {
                names.Add(n.Text);
            }
            Settings.SetValue("tree-order", string.Join("|", names.ToArray()));
            TreeNode sel = tree.SelectedNode;
            while (sel != null && sel.Parent != null)
            {
                sel = sel.Parent;
            }
            Settings.SetValue("tree-selected", sel == null ? "" : sel.Text);
        }
    }
}
