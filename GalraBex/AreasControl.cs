using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.UI;

namespace GalraBex
{
    /// <summary>
    /// The fields of the template beside the prototype viewer: the ones not yet placed on the
    /// layout are listed as labels that are dragged onto the page or placed from the menu; a
    /// field's fixed value for the layout is edited from the menu too.
    /// </summary>
    public class AreasControl : UserControl
    {
        public delegate void RemoveAreaDelegate();
        public delegate void SetDirtyDelegate();
        public delegate bool LabelMovedDelegate(Point currentPoint, string area, bool fromMenu);
        public delegate void SelectAreaDelegate(string name);

        /// <summary>
        /// The user asks to take the focused area off the page.
        /// </summary>
        public event RemoveAreaDelegate RemoveArea = null;
        /// <summary>
        /// Something of the layout was changed here.
        /// </summary>
        public event SetDirtyDelegate SetDirty = null;
        /// <summary>
        /// A label was dragged to a screen point, or placed from the menu (Point.Empty); true
        /// when it was placed.
        /// </summary>
        public event LabelMovedDelegate LabelMoved = null;
        /// <summary>
        /// A label was clicked.
        /// </summary>
        public event SelectAreaDelegate SelectArea = null;

        private System.Windows.Forms.Label labelAreas;
        private System.Windows.Forms.ListBox listBoxAreas;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripArea;
        private System.Windows.Forms.ToolStripMenuItem placeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem valueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        List<SbcField> areas = new List<SbcField>();
        SbcLayout layout = null;
        /// <summary>
        /// Name of the field whose area is focused on the page, "" for none.
        /// </summary>
        string selected = "";
        SbcField selectedField = null;
        /// <summary>
        /// Name of the label being dragged, "" when no drag is going on.
        /// </summary>
        string dragging = "";
        Point dragStart = Point.Empty;

        public Color ColorNormal { get; set; } = Color.Yellow;
        public Color ColorStamp { get; set; } = Color.LightGreen;

        public AreasControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields of the template, normal and stamp fields.
        /// </summary>
        public List<SbcField> Areas
        {
            get { return areas; }
        }

        /// <summary>
        /// Shows the layout's unplaced fields and returns its placed areas.
        /// </summary>
        public List<SbcFieldLayout> SetAreas(SbcLayout layout)
        {
            this.layout = layout;
            selected = "";
            List<SbcFieldLayout> placed = new List<SbcFieldLayout>();
            listBoxAreas.Items.Clear();
            foreach (SbcField f in areas)
            {
                SbcFieldLayout fl = layout.GetArea(f.Name);
                if (fl != null && fl.Page > 0 && fl.Rect.Width > 0 && fl.Rect.Height > 0)
                {
                    placed.Add(fl);
                }
                else
                {
                    listBoxAreas.Items.Add(f.Name);
                }
            }
            return placed;
        }

        /// <summary>
        /// The live area objects of the current layout.
        /// </summary>
        public List<SbcFieldLayout> GetFieldLayouts()
        {
            return layout == null ? new List<SbcFieldLayout>() : layout.Areas;
        }

        /// <summary>
        /// Marks the field whose area is focused on the page; "" clears it.
        /// </summary>
        public void SelectAnnotation(string name)
        {
            selected = name;
            if (name.Length > 0)
            {
                listBoxAreas.ClearSelected();
            }
        }

        /// <summary>
        /// Lists the field again as not placed.
        /// </summary>
        public void RestoreArea(string name)
        {
            if (GetField(name) != null && !listBoxAreas.Items.Contains(name))
            {
                listBoxAreas.Items.Add(name);
            }
            if (selected == name)
            {
                selected = "";
            }
        }

        /// <summary>
        /// Takes the focused area off the page: its annotation goes, the field is listed again
        /// and its layout area is left without page and rectangle. False when no area is focused.
        /// </summary>
        public bool RemoveSelected()
        {
            selectedField = GetField(selected);
            if (selectedField == null)
            {
                return false;
            }
            ImageViewer viewer = FindViewer();
            if (viewer != null)
            {
                for (int i = 0; i < viewer.Images.Count; i++)
                {
                    PdfPage page = Vintasoft.Imaging.Pdf.PdfDocumentController.GetPageAssociatedWithImage(viewer.Images[i]);
                    if (page != null && page.Annotations != null)
                    {
                        page.Annotations.RemoveAll(a => a.Name == selectedField.Name);
                    }
                }
                viewer.Invalidate();
            }
            SbcFieldLayout fl = layout == null ? null : layout.GetArea(selectedField.Name);
            if (fl != null)
            {
                fl.Page = 0;
                fl.Rect = RectangleF.Empty;
            }
            RestoreArea(selectedField.Name);
            if (SetDirty != null)
            {
                SetDirty();
            }
            return true;
        }

        /// <summary>
        /// The field that RemoveSelected took off the page.
        /// </summary>
        public SbcField GetSelectedArea()
        {
            return selectedField;
        }

        SbcField GetField(string name)
        {
            foreach (SbcField f in areas)
            {
                if (f.Name == name)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// The prototype viewer next to this control, in the same editor.
        /// </summary>
        ImageViewer FindViewer()
        {
            Control editor = this;
            while (editor != null && !(editor is SbcEditor))
            {
                editor = editor.Parent;
            }
            return editor == null ? null : FindViewer(editor);
        }

        static ImageViewer FindViewer(Control c)
        {
            if (c is ImageViewer)
            {
                return (ImageViewer)c;
            }
            foreach (Control child in c.Controls)
            {
                ImageViewer v = FindViewer(child);
                if (v != null)
                {
                    return v;
                }
            }
            return null;
        }

        string ItemAt(Point p)
        {
            int i = listBoxAreas.IndexFromPoint(p);
            return i < 0 || i >= listBoxAreas.Items.Count ? "" : listBoxAreas.Items[i].ToString();
        }

        /// <summary>
        /// Lets SbcEditor place the label; a placed label leaves the list.
        /// </summary>
        bool Place(Point screenPoint, string name, bool fromMenu)
        {
            if (LabelMoved != null && LabelMoved(screenPoint, name, fromMenu))
            {
                listBoxAreas.Items.Remove(name);
                if (SetDirty != null)
                {
                    SetDirty();
                }
                return true;
            }
            return false;
        }

        private void listBoxAreas_MouseDown(object sender, MouseEventArgs e)
        {
            string name = ItemAt(e.Location);
            if (e.Button == MouseButtons.Left && name.Length > 0)
            {
                dragging = name;
                dragStart = e.Location;
                if (SelectArea != null)
                {
                    SelectArea(name);
                }
            }
        }

        private void listBoxAreas_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging.Length == 0 || (e.Button & MouseButtons.Left) == 0)
            {
                return;
            }
            if (listBoxAreas.ClientRectangle.Contains(e.Location))
            {
                return;
            }
            // The label is offered to the editor while it is dragged over the page, so the drag
            // goes on with the new area under the mouse.
            listBoxAreas.Cursor = Cursors.Hand;
            // The list lets go of the mouse, so that the button press the editor sends after
            // placing the area reaches the page.
            listBoxAreas.Capture = false;
            if (Place(Cursor.Position, dragging, false))
            {
                dragging = "";
                listBoxAreas.Cursor = Cursors.Default;
            }
            else
            {
                listBoxAreas.Capture = true;
            }
        }

        private void listBoxAreas_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragging.Length > 0 && !listBoxAreas.ClientRectangle.Contains(e.Location))
            {
                Place(Cursor.Position, dragging, false);
            }
            dragging = "";
            listBoxAreas.Cursor = Cursors.Default;
        }

        private void listBoxAreas_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxAreas.SelectedItem != null)
            {
                Place(Point.Empty, listBoxAreas.SelectedItem.ToString(), true);
            }
        }

        private void listBoxAreas_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                SbcField f = GetField(listBoxAreas.Items[e.Index].ToString());
                Rectangle sw = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 12, e.Bounds.Height - 4);
                using (SolidBrush b = new SolidBrush(f != null && f.StampType ? ColorStamp : ColorNormal))
                {
                    e.Graphics.FillRectangle(b, sw);
                }
                e.Graphics.DrawRectangle(Pens.DarkRed, sw);
                TextRenderer.DrawText(e.Graphics, listBoxAreas.Items[e.Index].ToString(), e.Font, new Point(sw.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }

        private void contextMenuStripArea_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu acts on the label under the mouse, else on the area focused on the page.
            string name = ItemAt(listBoxAreas.PointToClient(Cursor.Position));
            bool listed = name.Length > 0;
            if (!listed)
            {
                name = selected;
            }
            contextMenuStripArea.Tag = name;
            placeToolStripMenuItem.Enabled = listed;
            valueToolStripMenuItem.Enabled = name.Length > 0 && layout != null;
            removeToolStripMenuItem.Enabled = !listed && selected.Length > 0;
            e.Cancel = name.Length == 0;
        }

        private void placeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Place(Point.Empty, (string)contextMenuStripArea.Tag, true);
        }

        private void valueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string name = (string)contextMenuStripArea.Tag;
            SbcFieldLayout fl = layout.GetArea(name);
            if (fl == null)
            {
                return;
            }
            using (DefVal dv = new DefVal(name, fl.Value))
            {
                if (dv.ShowDialog(this) == DialogResult.OK && dv.GetValue() != fl.Value)
                {
                    // The runner takes the area's value as its default text, and the field's
                    // value for the layout when the area is not placed.
                    fl.Value = dv.GetValue();
                    GetField(name).SetLayoutValue(layout.Name, dv.GetValue());
                    if (SetDirty != null)
                    {
                        SetDirty();
                    }
                }
            }
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RemoveArea != null)
            {
                RemoveArea();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreasControl));
            this.labelAreas = new System.Windows.Forms.Label();
            this.listBoxAreas = new System.Windows.Forms.ListBox();
            this.contextMenuStripArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.placeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripArea.SuspendLayout();
            this.SuspendLayout();
            //
            // labelAreas
            //
            resources.ApplyResources(this.labelAreas, "labelAreas");
            this.labelAreas.Name = "labelAreas";
            //
            // listBoxAreas
            //
            resources.ApplyResources(this.listBoxAreas, "listBoxAreas");
            this.listBoxAreas.ContextMenuStrip = this.contextMenuStripArea;
            this.listBoxAreas.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxAreas.FormattingEnabled = true;
            this.listBoxAreas.Name = "listBoxAreas";
            this.listBoxAreas.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxAreas_DrawItem);
            this.listBoxAreas.DoubleClick += new System.EventHandler(this.listBoxAreas_DoubleClick);
            this.listBoxAreas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxAreas_MouseDown);
            this.listBoxAreas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxAreas_MouseMove);
            this.listBoxAreas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBoxAreas_MouseUp);
            //
            // contextMenuStripArea
            //
            this.contextMenuStripArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.placeToolStripMenuItem,
            this.valueToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStripArea.Name = "contextMenuStripArea";
            resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
            this.contextMenuStripArea.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripArea_Opening);
            //
            // placeToolStripMenuItem
            //
            this.placeToolStripMenuItem.Name = "placeToolStripMenuItem";
            resources.ApplyResources(this.placeToolStripMenuItem, "placeToolStripMenuItem");
            this.placeToolStripMenuItem.Click += new System.EventHandler(this.placeToolStripMenuItem_Click);
            //
            // valueToolStripMenuItem
            //
            this.valueToolStripMenuItem.Name = "valueToolStripMenuItem";
            resources.ApplyResources(this.valueToolStripMenuItem, "valueToolStripMenuItem");
            this.valueToolStripMenuItem.Click += new System.EventHandler(this.valueToolStripMenuItem_Click);
            //
            // removeToolStripMenuItem
            //
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            //
            // AreasControl
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBoxAreas);
            this.Controls.Add(this.labelAreas);
            this.Name = "AreasControl";
            this.contextMenuStripArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
