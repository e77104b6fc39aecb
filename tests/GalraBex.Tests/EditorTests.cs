/*
 * Drives the template editor, the conditions editor and the profiles panel as a user would,
 * reaching private controls and handlers by reflection. Field reads a private field and Call
 * invokes a private method, while Pump runs the message loop for a while so that layout, timers
 * and queued input are handled. Modal dialogs block the call that opens them. WhenShown therefore
 * has to be armed before that call, and its timer then acts on the dialog from inside the modal
 * loop. Templates are built with ProcessingTests.Template and Prototype, saved to the shared
 * templates folder and opened in a TemplatesForm through Open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GalraBex;
using Vintasoft.Barcode;
using Vintasoft.Imaging.UI;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// The template editor and the profiles panel, driven in code as a person uses them.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// This is the Win32 mouse_event loaded from libuser32.so. The tests pass flag 2 to press
        /// and flag 4 to release the left button, with zero offsets, so both act wherever the
        /// cursor currently is.
        /// </summary>
        [DllImport("libuser32.so")]
        static extern void mouse_event(uint flags, uint dx, uint dy, uint data, UIntPtr extra);

        static T Field<T>(object o, string name)
        {
            return FormTests.Field<T>(o, name);
        }

        /// <summary>
        /// Only non-public instance methods are found, and only by name, so a public or overloaded
        /// method cannot be reached this way. Import below is looked up with its parameter types
        /// instead.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Calls DoEvents every 10 ms until the time is up, 400 ms by default, so work queued by
        /// the last step is done before anything is checked.
        /// </summary>
        static void Pump(int ms = 400)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs act on the next form of type T that is shown (a modal dialog), or of the type
        /// named typeName (Mono's message box).
        /// </summary>
        static void WhenShown<T>(Action<T> act, string typeName = null) where T : Form
        {
            // The timer keeps ticking inside the dialog's modal loop and finds the form within
            // about 50 ms of its showing. Each call arms one timer, so two calls can wait for two
            // different dialogs at once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && (typeName == null || f.GetType().Name == typeName))
                    {
                        // The timer is stopped and disposed before act runs, so act runs once,
                        // even when it closes the form or opens another.
                        timer.Stop();
                        timer.Dispose();
                        act((T)f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The first field keeps the place that Template gives it, and every other field is taken
        /// off the page (page 0, empty rect), which lists it in the editor as still to place. The
        /// one-page prototype PDF carries INV-0042 as Code128, and its bytes are stored in the
        /// layout before saving.
        /// </summary>
        static SbcTemplate Prototype(params string[] fields)
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), fields);
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128));
            t.Layouts[0].Prototype = pdf;
            t.Layouts[0].PrototypeData = File.ReadAllBytes(pdf);
            for (int i = 1; i < fields.Length; i++)
            {
                SbcFieldLayout fl = t.Layouts[0].GetArea(fields[i]);
                fl.Page = 0;
                fl.Rect = RectangleF.Empty;
            }
            t.Save(null, false);
            return t;
        }

        /// <summary>
        /// Shown modelessly and pumped, so the editor has loaded the named template and layout
        /// before the test reaches into its fields.
        /// </summary>
        static TemplatesForm Open(string template, string layout)
        {
            TemplatesForm form = new TemplatesForm(template, layout);
            form.Show();
            Pump();
            return form;
        }

        [Fact]
        public void PlacesFieldsFromTheListAndByDraggingAndShowsAreaInfo()
        {
            SbcTemplate t = Prototype("Invoice", "Customer", "Total");
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                SbcEditor editor = Field<SbcEditor>(form, "sbcEditor1");
                AreasControl areas = Field<AreasControl>(editor, "areasControl1");
                SbcLayout layout = Field<SbcLayout>(editor, "layout");
                ListBox list = Field<ListBox>(areas, "listBoxAreas");
                // Only fields off the page are listed, and Invoice stays placed, as Prototype
                // leaves it.
                Assert.Equal(new object[] { "Customer", "Total" }, list.Items.Cast<object>());

                // From the menu: the area goes to the middle of the page shown.
                Assert.True((bool)Call(areas, "Place", Point.Empty, "Customer", true));
                // Page numbers here start at 1, and 0 marks an area that is off the page.
                Assert.Equal(1, layout.GetArea("Customer").Page);
                Assert.True(layout.GetArea("Customer").Rect.Width > 0);
                Assert.Equal(new object[] { "Total" }, list.Items.Cast<object>());

                // By dragging: the label is pressed and the mouse moves over the page.
                ImageViewer viewer = Field<ImageViewer>(editor, "imageViewer1");
                Point target = viewer.PointToScreen(new Point(viewer.Width / 3, viewer.Height / 4));
                // mouse_event later releases the button wherever the cursor is, so the cursor is
                // put on the target before the drag starts.
                Cursor.Position = target;
                Rectangle item = list.GetItemRectangle(0);
                Call(areas, "listBoxAreas_MouseDown", list, new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + 5, 0));
                Point over = list.PointToClient(target);
                // The press falls 5 pixels inside the first item. The move, converted into the
                // list's coordinates, lies over the viewer rather than the list.
                Call(areas, "listBoxAreas_MouseMove", list, new MouseEventArgs(MouseButtons.Left, 0, over.X, over.Y, 0));
                Pump();
                // The editor has pressed the button again over the page; letting go ends the drag.
                mouse_event(4, 0, 0, 0, UIntPtr.Zero);
                Pump();
                SbcFieldLayout total = layout.GetArea("Total");
                Assert.Equal(1, total.Page);
                Assert.Empty(list.Items);
                // The 100 x 20 pt area is centred where the mouse is.
                PointF image = viewer.PointToImageF(viewer.PointToClient(target));
                Assert.Equal(image.X / 96f, total.Rect.X + total.Rect.Width / 2, 1);

                string[] info = null;
                // This is armed before the click because the settings dialog is modal. It shows
                // the area's page, 1, and the template's name as Cat.
                WhenShown<AreaSettings>(f =>
                {
                    info = new[] { f.Page, f.Cat };
                    f.Close();
                });
                Field<ToolStripButton>(editor, "toolStripButtonAreaSettings").PerformClick();
                Assert.Equal(new[] { "1", t.Name }, info);

                // Delete takes the focused area off the page and lists its field again.
                Assert.True(editor.DeleteArea());
                Assert.Equal(0, total.Page);
                Assert.Equal(new object[] { "Total" }, list.Items.Cast<object>());
                form.Close();
            }
        }

        [Fact]
        public void DeletesTheAreaWhoseHandlesShowAndKeepsItOffThePage()
        {
            SbcTemplate t = Prototype("Invoice", "Customer", "Total");
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                SbcEditor editor = Field<SbcEditor>(form, "sbcEditor1");
                AreasControl areas = Field<AreasControl>(editor, "areasControl1");
                SbcLayout layout = Field<SbcLayout>(editor, "layout");
                ListBox list = Field<ListBox>(areas, "listBoxAreas");
                // A click on the placed area, then another field placed from the menu: the new
                // area's handles show.
                ImageViewer viewer = Field<ImageViewer>(editor, "imageViewer1");
                // The image point (2.75, 1.25) in units of 96 pixels is mapped to the viewer's
                // control and then to the screen. The press and release that follow make a real
                // click there.
                Cursor.Position = viewer.PointToScreen(Point.Round(viewer.PointToControl(new PointF(2.75f * 96, 1.25f * 96))));
                mouse_event(2, 0, 0, 0, UIntPtr.Zero);
                mouse_event(4, 0, 0, 0, UIntPtr.Zero);
                Pump();
                Assert.True((bool)Call(areas, "Place", Point.Empty, "Customer", true));

                // Only Customer, the area with handles, is removed, while Invoice, clicked before
                // it, stays on page 1.
                Assert.True(editor.DeleteArea());
                Assert.Equal(0, layout.GetArea("Customer").Page);
                Assert.Equal(1, layout.GetArea("Invoice").Page);

                // Another label pressed: the deleted area does not come back.
                Rectangle item = list.GetItemRectangle(list.Items.IndexOf("Total"));
                // A press and release on the same point with no move in between. The deleted area
                // must stay off the page with an empty rect.
                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + 5, 0);
                Call(areas, "listBoxAreas_MouseDown", list, press);
                Call(areas, "listBoxAreas_MouseUp", list, press);
                Assert.Equal(0, layout.GetArea("Customer").Page);
                Assert.Equal(RectangleF.Empty, layout.GetArea("Customer").Rect);
                form.Close();
            }
        }

        [Fact]
        public void KeepsANameWhoseLabelIsClearedAndNamesWhatItDeletes()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "A");
            t.Save(null, false);
            using (TemplatesForm form = Open(t.Name, ""))
            {
                TreeView tree = Field<TreeView>(form, "treeView1");
                TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == t.Name);
                TreeNode layout = node.Nodes[0];
                // F2 on the node, the label's text replaced, Enter.
                foreach (KeyValuePair<TreeNode, string> edit in new Dictionary<TreeNode, string> { { node, "" }, { layout, "  " } })
                {
                    tree.SelectedNode = edit.Key;
                    Pump(100);
                    Call(form, "Rename");
                    // edit_text_box is the tree's in-place label editor. EndEdit(false) commits
                    // its text rather than cancelling it.
                    Field<TextBox>(tree, "edit_text_box").Text = edit.Value;
                    edit.Key.EndEdit(false);
                    Pump(100);
                }
                // An empty or blank label is refused. The template and layout keep their names,
                // the template file stays, and no file named only by the extension appears.
                Assert.Equal(t.Name, node.Text);
                Assert.Equal("L1", layout.Text);
                Assert.True(File.Exists(SbcTemplate.GetFolder() + t.Name + ".sbcx"));
                Assert.False(File.Exists(SbcTemplate.GetFolder() + ".sbcx"));

                string asked = null;
                foreach (TreeNode n in new[] { node, layout })
                {
                    tree.SelectedNode = n;
                    Pump(100);
                    WhenShown<Form>(f =>
                    {
                        // The message box text is read by reflection, and the answer is No, so
                        // neither the template nor the layout is deleted.
                        asked = Field<string>(f, "msgbox_text");
                        f.DialogResult = DialogResult.No;
                    }, "MessageBoxForm");
                    Call(form, "Delete");
                    Assert.Contains("'" + n.Text + "'", asked);
                }
                form.Close();
            }
        }

        [Fact]
        public void UsesAFixedValueForTheLayoutInATestRun()
        {
            SbcTemplate t = Prototype("Invoice", "Customer");
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                SbcEditor editor = Field<SbcEditor>(form, "sbcEditor1");
                AreasControl areas = Field<AreasControl>(editor, "areasControl1");
                // The menu's Tag carries the field name that the Value item's handler works on.
                Field<ContextMenuStrip>(areas, "contextMenuStripArea").Tag = "Customer";
                WhenShown<DefVal>(d =>
                {
                    Field<TextBox>(d, "textBoxVal").Text = "ACME %LAYOUT%";
                    Field<Button>(d, "buttonOk").PerformClick();
                });
                Call(areas, "valueToolStripMenuItem_Click", null, EventArgs.Empty);

                // A test run of layout L1 on the prototype. In the fixed value, %LAYOUT% is
                // replaced by L1, while Invoice is still read from its barcode.
                TestResult r = editor.Test(new FileContent(t.Layouts[0].Prototype, null), SBCProcessor.TemplatesFolder, false, new[] { "L1" }, form, false);

                Assert.Equal("ACME L1", r.GetPage(1).FindTriade("Customer").TestText);
                Assert.Equal("INV-0042", r.GetPage(1).FindTriade("Invoice").TestText);
                form.Close();
            }
        }

        [Fact]
        public void TestsAllLayoutsFromTheTestForm()
        {
            SbcTemplate t = Prototype("Invoice");
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                SbcEditor editor = Field<SbcEditor>(form, "sbcEditor1");
                // The Test button creates the editor's test form. Pumping lets it fill its layout
                // list before index 0 is chosen.
                Field<ToolStripButton>(editor, "toolStripButtonTest").PerformClick();
                TestForm test = Field<TestForm>(editor, "testForm");
                Pump(200);
                ComboBox layouts = Field<ComboBox>(test, "comboBoxLayout");
                layouts.SelectedIndex = 0;
                Field<Button>(test, "buttonTest").PerformClick();

                TestResult r = Field<TestResult>(test, "testResult");
                Assert.True(r.Match);
                Assert.Equal("L1", r.Layout);
                Assert.True(Field<Label>(test, "labelMatch").Visible);
                test.HideTest();
                form.Close();
            }
        }

        [Fact]
        public void ChoosesTheColourOfAStamp()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "Invoice");
            SbcField stamp = t.CreateField("Stamp");
            stamp.StampType = true;
            t.AddField(stamp);
            t.Save(null, false);
            using (TemplatesForm form = Open(t.Name, ""))
            {
                TemplateControl control = Field<TemplateControl>(form, "templateControl1");
                ListBox fields = Field<ListBox>(control, "listBoxFields");
                // Selecting the stamp field brings up its stamp properties. The colour picked
                // there must be in the template reloaded after the form closes.
                fields.SelectedIndex = fields.Items.Cast<SbcField>().ToList().FindIndex(f => f.Name == "Stamp");
                Pump(100);
                ColorComboBox colours = Field<ColorComboBox>(Field<StampProps>(control, "stampProps1"), "colorComboBoxStampColor");
                colours.SelectedItem = Color.FromArgb(255, 0, 128, 0);
                form.Close();
            }
            SbcTemplate back = new SbcTemplate();
            back.Load(t.Name, "");
            // Compared as ARGB values, because a named Color such as Color.Green is not Equal to
            // FromArgb(255, 0, 128, 0), though both are the same green.
            Assert.Equal(Color.Green.ToArgb(), back.GetFields(false, true)[0].StampForeColor.ToArgb());
        }

        [Fact]
        public void KeepsTheOrderAndSelectionOfTheTemplateTree()
        {
            SbcTemplate a = ProcessingTests.Template(Temp.Folder(), "A");
            SbcTemplate b = ProcessingTests.Template(Temp.Folder(), "B");
            a.Save(null, false);
            b.Save(null, false);
            string[] order;
            using (TemplatesForm form = Open("", ""))
            {
                TreeView tree = Field<TreeView>(form, "treeView1");
                TreeNode nb = tree.Nodes.Cast<TreeNode>().First(n => n.Text == b.Name);
                tree.SelectedNode = nb;
                // Move up is repeated until B is first, whatever order the tree starts in.
                while (nb.Index > 0)
                {
                    Call(form, "moveUpToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                order = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                form.Close();
            }
            using (TemplatesForm form = Open("", ""))
            {
                TreeView tree = Field<TreeView>(form, "treeView1");
                // A fresh form must show the moved order and have B selected, so both are kept
                // between openings.
                Assert.Equal(order, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal(b.Name, tree.SelectedNode.Text);
                form.Close();
            }
        }

        static SbcCondition Cond(string type, string text, string area, string layout = "", bool fuzzy = false)
        {
            // As the assertion below shows, a condition built here reads TYPE, TEXT, PAGES=1, AREA
            // and LAYOUT, and when fuzzy is true it also reads FUZZY=3.
            return new SbcCondition(false, type, "Condition", text, "1", area, false, layout, fuzzy, 3);
        }

        [Fact]
        public void EditsConditionsAndMarksOnlyRealChanges()
        {
            using (Form host = new Form())
            {
                ConditionsEditor ce = new ConditionsEditor();
                host.Controls.Add(ce);
                host.Show();
                // Counts Dirty events. It is reset after the tree is built, so only the editor's
                // own changes are counted.
                int dirty = 0;
                ce.Dirty += () => dirty++;
                ce.GetTemplate += () => "T";
                ce.SetLayouts(new[] { "L1" });
                ce.SetFields(new[] { "A", "AREA2" });
                SbcCondition root = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);
                SbcCondition or = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
                root.AddCondition(or);
                or.AddCondition(Cond("D", "x", "A", "L1", true));
                or.AddCondition(Cond("S", "y", "AREA2"));
                dirty = 0;
                ce.SetCondition(root, null);
                TreeView tree = Field<TreeView>(ce, "treeViewConditions");
                // The root condition is the tree's single top node, the OR operator is its first
                // child, and cond is the first condition under OR.
                TreeNode orNode = tree.Nodes[0].Nodes[0];
                TreeNode cond = orNode.Nodes[0];
                tree.SelectedNode = cond;
                Pump(100);
                // Loading and browsing change nothing.
                Assert.Equal(0, dirty);

                // An edited condition keeps its FUZZY part, and a layout renamed after it is renamed.
                Field<TextBox>(ce, "textBoxText").Text = "z";
                ce.RenameLayout("L1", "L2");
                // Traced from Cond("D", "x", "A", "L1", true): the text becomes z, the layout
                // follows the rename to L2, and FUZZY=3 is kept.
                Assert.Equal("TYPE=D;TEXT=z;PAGES=1;AREA=A;LAYOUT=L2;FUZZY=3", cond.Text);

                // With the operator selected, refilled areas and a renamed layout leave its text.
                tree.SelectedNode = orNode;
                Pump(100);
                ce.SetFields(new[] { "A", "AREA2" });
                ce.RenameLayout("L2", "L3");
                Assert.Equal("OR", orNode.Text);

                // Renaming area A leaves AREA2 in the split-area list.
                ce.UpdateConditions("A", "B");
                Assert.Equal(new object[] { "AREA2", "B" }, Field<ComboBox>(ce, "comboBoxSplitArea").Items.Cast<object>());

                // Ctrl+V of an operator on a condition puts it beside the condition, not under it.
                Call(ce, "CopyCondition");
                tree.SelectedNode = cond;
                dirty = 0;
                // The key handler gets Ctrl+V directly. The OR copied from orNode goes into orNode
                // as a sibling of cond, ahead of the two conditions, and counts as one change.
                Call(ce, "treeViewConditions_KeyDown", tree, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Empty(cond.Nodes);
                Assert.Equal(new[] { "OR", "Condition", "Condition" }, orNode.Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal(1, dirty);

                // OR on a condition is a change too.
                tree.SelectedNode = cond;
                // Adding OR on a condition raises the count to 2.
                Call(ce, "buttonOr_Click", null, EventArgs.Empty);
                Assert.Equal(2, dirty);

                // With nothing selected, the separator button adds nothing.
                tree.SelectedNode = null;
                Call(ce, "buttonSep_Click", null, EventArgs.Empty);
                Assert.Equal(2, dirty);
                host.Close();
            }
        }

        [Fact]
        public void RenamesAFieldInItsLayoutsAndConditions()
        {
            SbcTemplate t = Prototype("A", "B");
            SbcCondition or = new SbcCondition(false, "", "OR", "", "", "", false, "", false, 2);
            t.Condition.AddCondition(or);
            or.AddCondition(Cond("D", "x", "A"));
            t.BarcodeData.Barcodes["A"] = new List<BarcodeType> { BarcodeType.QR };
            t.Save(null, false);
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                TemplateControl control = Field<TemplateControl>(form, "templateControl1");
                Field<ListBox>(control, "listBoxFields").SelectedIndex = 0;
                TextBox box = Field<TextBox>(control, "textBoxField");
                Call(control, "textBoxField_Enter", box, EventArgs.Empty);
                // The key press goes through the handler before Text is set, as real typing would.
                Call(control, "textBoxField_KeyPress", box, new KeyPressEventArgs('X'));
                box.Text = "X";
                // A blank or taken name typed last is not applied.
                box.Text = "B";
                Call(control, "textBoxField_Leave", box, EventArgs.Empty);
                // The box falls back to X, the last name applied.
                Assert.Equal("X", box.Text);
                form.Close();
            }
            SbcTemplate back = new SbcTemplate();
            // Load returns an empty string on success. The renamed field keeps its place in the
            // field list, its page in the layout, its use in the nested condition and its barcode
            // types.
            Assert.Equal("", back.Load(t.Name, ""));
            Assert.Equal(new[] { "X", "B" }, back.GetFields(true, false).Select(f => f.Name));
            Assert.Equal(1, back.Layouts[0].GetArea("X").Page);
            Assert.Equal("X", back.Condition.Conditions[0].Conditions[0].Field);
            Assert.Equal(new List<BarcodeType> { BarcodeType.QR }, back.BarcodeData.Barcodes["X"]);
        }

        [Fact]
        public void MovesSortsAndImportsInTheTemplateTree()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "A");
            t.Save(null, false);
            using (TemplatesForm form = Open(t.Name, ""))
            {
                TreeView tree = Field<TreeView>(form, "treeView1");
                TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == t.Name);
                TreeNode layout = node.Nodes[0];
                // Moving a layout up or down leaves it under its template.
                tree.SelectedNode = layout;
                // The template has only this layout, so moving it up and then down must leave it
                // under the same template node.
                Call(form, "moveUpToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "moveDownToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Same(node, layout.Parent);

                // F2 with nothing selected does nothing.
                tree.SelectedNode = null;
                // Nothing is asserted, but this call must not throw when no node is selected.
                Call(form, "treeView1_KeyDown", tree, new KeyEventArgs(Keys.F2));

                // The sort button puts a moved template back in order.
                tree.SelectedNode = tree.Nodes[0];
                // The first template is moved down, and the ascending sort must give the same
                // order as a current-culture sort of the names.
                Call(form, "moveDownToolStripMenuItem_Click", null, EventArgs.Empty);
                Field<ToolStripButton>(form, "toolStripButtonSortAsc").PerformClick();
                string[] names = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Assert.Equal(names.OrderBy(n => n, StringComparer.CurrentCulture), names);

                // A file shorter than the package mark is taken as a single template.
                string empty = Path.Combine(Temp.Folder(), "test-empty " + Guid.NewGuid().ToString("N") + ".sbcx");
                File.WriteAllText(empty, "");
                // Import is looked up by its single string parameter. The empty file must be
                // copied into the templates folder under its own file name.
                form.GetType().GetMethod("Import", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null).Invoke(form, new object[] { empty });
                Assert.True(File.Exists(SbcTemplate.GetFolder() + Path.GetFileName(empty)));
                form.Close();
            }
        }

        [Fact]
        public void ComputesPageShiftsFromTheLoadedPrototype()
        {
            SbcTemplate t = Prototype("Invoice");
            // A two-page prototype replaces the one from Prototype, with DROP on page 2 under the
            // same rectangle as INV-0042 on page 1.
            string pdf = Temp.Pdf(2, tf =>
            {
                tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "INV-0042", BarcodeType.Code128);
                tf.Addbarcode(2, new RectangleF(20, 20, 80, 25), "DROP", BarcodeType.Code128);
            });
            t.Layouts[0].Prototype = pdf;
            t.Layouts[0].PrototypeData = File.ReadAllBytes(pdf);
            t.Condition.AddCondition(new SbcCondition(false, "DR", "Condition", "DROP", "1-$", "Invoice", false, "", false, 2));
            t.Save(null, false);
            using (TemplatesForm form = Open(t.Name, "L1"))
            {
                SbcEditor editor = Field<SbcEditor>(form, "sbcEditor1");
                editor.ComputeShiftPages();
                // ComputeShiftPages works on the prototype that the form loaded together with the
                // DR condition on DROP, and gives the three shifts 0, 1, 0.
                Assert.Equal(new[] { 0, 1, 0 }, Field<SbcLayout>(editor, "layout").PageShifts);
                form.Close();
            }
        }

        [Fact]
        public void CopiesALayoutToAnotherTemplate()
        {
            SbcTemplate a = ProcessingTests.Template(Temp.Folder(), "A");
            SbcTemplate b = ProcessingTests.Template(Temp.Folder(), "A");
            // Both templates start with a layout named L1. b's is renamed Other, so after the copy
            // b must hold Other followed by the copied L1.
            b.Layouts[0].Name = "Other";
            a.Save(null, false);
            b.Save(null, false);
            using (TemplatesForm form = Open(a.Name, "L1"))
            {
                Control focused = null;
                WhenShown<SelectTemplateForLayout>(d =>
                {
                    ListBox list = Field<ListBox>(d, "listBoxTemplates");
                    list.SelectedItem = b.Name;
                    // Enter goes to the focused control, else to the accept button.
                    focused = d.ActiveControl;
                    ((Button)d.AcceptButton).PerformClick();
                });
                Call(form, "toolStripButtonCopy2Template_Click", null, EventArgs.Empty);
                form.Close();
                // Checked after the dialog has closed. The list, not the OK button, had the focus
                // when the dialog opened.
                Assert.IsType<ListBox>(focused);
            }
            SbcTemplate back = new SbcTemplate();
            back.Load(b.Name, "");
            Assert.Equal(new[] { "Other", "L1" }, back.Layouts.Select(l => l.Name).ToArray());
        }

        [Fact]
        public void NamesANewProfileAndPicksProfilesFromAPackage()
        {
            string name = "test-New " + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (Form host = new Form())
            {
                ProfilesControl profiles = new ProfilesControl { Dock = DockStyle.Fill };
                host.Controls.Add(profiles);
                host.Show();
                Pump();
                // An existing name is refused, a new one is taken; typing goes to the name.
                Control focused = null;
                WhenShown<Name>(d =>
                {
                    focused = d.ActiveControl;
                    // default already exists, so OK stays disabled until an unused name is typed.
                    Field<TextBox>(d, "textBoxName").Text = "default";
                    Assert.False(Field<Button>(d, "buttonOk").Enabled);
                    Field<TextBox>(d, "textBoxName").Text = name;
                    Field<Button>(d, "buttonOk").PerformClick();
                });
                Call(profiles, "toolStripButtonNew_Click", null, EventArgs.Empty);
                Assert.IsType<TextBox>(focused);
                Assert.Equal(name, profiles.GetCurrentProfile());
                SBCProcessor processor = profiles.GetProcessor();
                Assert.Contains(name, processor.GetProfiles());
                SplitPages split = Field<SplitPages>(profiles, "splitPages1");
                // The split-pages panel must use the very processor that the control hands out.
                Assert.Same(processor, typeof(SplitPages).GetProperty("Processor").GetValue(split, null));

                string package = Path.Combine(Temp.Folder(), "p.psbx");
                processor.Export(new[] { name, "default" }, package);
                processor.DeleteProfile(name);
                using (ProfilesForm picker = new ProfilesForm())
                {
                    picker.SetProfiles(processor.GetFilesFromPsbx(package));
                    // The package holds both exported profiles. Unchecking the second item leaves
                    // only the new one picked, and Import then restores it.
                    Field<CheckedListBox>(picker, "checkedListBoxProfiles").SetItemChecked(1, false);
                    Assert.Equal(new[] { name }, picker.GetProfiles());
                    processor.Import(package, picker.GetProfiles());
                }
                Assert.Contains(name, processor.GetProfiles());
                // Profiles are stored outside the temporary folders, so the new one is deleted
                // again at the end.
                processor.DeleteProfile(name);
                host.Close();
            }
        }
    
        [Fact]
        public void RenamesAndDeletesTheSelectedProfile()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "Invoice");
            t.Save(null, false);
            string name = "test-Alpha " + Guid.NewGuid().ToString("N").Substring(0, 6);
            string renamed = "test-Beta " + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (Form host = new Form())
            {
                ProfilesControl profiles = new ProfilesControl { Dock = DockStyle.Fill };
                host.Controls.Add(profiles);
                host.Show();
                Pump();
                WhenShown<Name>(d =>
                {
                    Field<TextBox>(d, "textBoxName").Text = name;
                    Field<Button>(d, "buttonOk").PerformClick();
                });
                Call(profiles, "toolStripButtonNew_Click", null, EventArgs.Empty);
                TreeView tree = Field<TreeView>(profiles, "treeViewTemplates");
                // StateImageIndex 1 ticks the layout's check box, which is what the profile stores
                // as a chosen layout.
                tree.Nodes.Cast<TreeNode>().First(n => n.Text == t.Name).Nodes[0].StateImageIndex = 1;
                Field<CheckBox>(profiles, "checkBoxAllLayouts").Checked = true;

                // Two timers are armed before the rename: the message box gets Yes and the name
                // dialog gets the new name, in whichever order they appear.
                WhenShown<Form>(f => f.DialogResult = DialogResult.Yes, "MessageBoxForm");
                WhenShown<Name>(d =>
                {
                    Field<TextBox>(d, "textBoxName").Text = renamed;
                    Field<Button>(d, "buttonOk").PerformClick();
                });
                Call(profiles, "toolStripButtonRename_Click", null, EventArgs.Empty);
                // A fresh processor reads what was stored. The rename must have carried the ticked
                // layout and the all-layouts setting to the new name and left no profile under the
                // old one.
                SBCProcessor stored = new SBCProcessor();
                Assert.DoesNotContain(name, stored.GetProfiles());
                stored.LoadProfile(renamed);
                Assert.Equal(new[] { new KeyValuePair<string, string>(t.Name, "L1") }, stored.Templates);
                Assert.True(stored.UseAllLayouts);

                WhenShown<Form>(f => f.DialogResult = DialogResult.Yes, "MessageBoxForm");
                Call(profiles, "toolStripButtonDelete_Click", null, EventArgs.Empty);
                Call(profiles, "toolStripButtonRefresh_Click", null, EventArgs.Empty);
                // After deletion and a refresh, neither name may remain, either in storage or in
                // the panel's profile list.
                Assert.DoesNotContain(renamed, stored.GetProfiles());
                ToolStripComboBox list = Field<ToolStripComboBox>(profiles, "toolStripComboBoxProfiles");
                Assert.DoesNotContain(renamed, list.Items.Cast<string>());
                Assert.DoesNotContain(name, list.Items.Cast<string>());
                host.Close();
            }
        }

        [Fact]
        public void RebuildsThePanelInTheLanguageChosenFromItsMenu()
        {
            SbcTemplate t = ProcessingTests.Template(Temp.Folder(), "Invoice");
            t.Save(null, false);
            string name = "test-Lang " + Guid.NewGuid().ToString("N").Substring(0, 6);
            SBCProcessor stored = new SBCProcessor();
            stored.Templates.Add(new KeyValuePair<string, string>(t.Name, "L1"));
            stored.SaveProfile(name);
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            using (Form main = Program.CreateMainWindow())
            {
                main.Show();
                Pump();
                // The profiles panel is the main window's first control. Switching language
                // replaces it, so it is looked up again below.
                ProfilesControl profiles = (ProfilesControl)main.Controls[0];
                profiles.SetCurrentProfile(name);
                try
                {
                    Field<ToolStripMenuItem>(profiles, "dEToolStripMenuItem").PerformClick();
                    Pump();
                    ProfilesControl german = (ProfilesControl)main.Controls[0];
                    Assert.NotSame(profiles, german);
                    Assert.Equal("Profil:", Field<ToolStripLabel>(german, "toolStripLabel2").Text);
                    Assert.Equal("Ausgabeordner:", Field<Label>(Field<SplitPages>(german, "splitPages1"), "label2").Text);
                    Assert.True(Field<ToolStripMenuItem>(german, "dEToolStripMenuItem").Checked);
                    Assert.Equal(name, german.GetCurrentProfile());
                    TreeView tree = Field<TreeView>(german, "treeViewTemplates");
                    // The new panel keeps the current profile and its ticked layout, besides
                    // showing German texts and ticking the DE item.
                    Assert.Equal(1, tree.Nodes.Cast<TreeNode>().First(n => n.Text == t.Name).Nodes[0].StateImageIndex);
                }
                finally
                {
                    // The language menu changes this thread's UI culture. Restoring it keeps the
                    // texts that later tests compare in the original language.
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
                main.Close();
            }
        }

        [Fact]
        public void ProcessesPdfFilesDroppedOnThePanel()
        {
            string output = Temp.Folder();
            // The template writes its output to this folder, where the split named after the
            // dropped file's barcode is looked for.
            SbcTemplate t = ProcessingTests.Template(output, "Invoice");
            t.Save(null, false);
            string pdf = Temp.Pdf(1, tf => tf.Addbarcode(1, new RectangleF(20, 20, 80, 25), "DROP-1", BarcodeType.Code128));
            using (Form host = new Form())
            {
                ProfilesControl profiles = new ProfilesControl { Dock = DockStyle.Fill };
                List<string> info = new List<string>();
                profiles.Info += text => info.Add(text);
                host.Controls.Add(profiles);
                host.Show();
                Pump();
                profiles.SetCurrentProfile("default");
                // A click on the layout's check box ticks it for the profile.
                TreeView tree = Field<TreeView>(profiles, "treeViewTemplates");
                tree.Nodes.Cast<TreeNode>().First(n => n.Text == t.Name).Nodes[0].StateImageIndex = 1;

                Label drop = Field<Label>(profiles, "labelDrop");
                // A PDF and a .txt path are dropped together, and only the PDF's outcome is
                // checked.
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { pdf, Path.ChangeExtension(pdf, "txt") });
                Call(profiles, "labelDrop_DragDrop", drop, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                DateTime end = DateTime.Now.AddSeconds(20);
                // Progress arrives through Info while processing goes on. The loop pumps until a
                // line starting with Processed in arrives or 20 seconds pass.
                while (!info.Any(l => l.StartsWith("Processed in")) && DateTime.Now < end)
                {
                    Pump(100);
                }

                // Info lines about the file start with a tab. The output file is named after the
                // barcode, DROP-1.
                Assert.Contains("\tProcessing status: success", info);
                Assert.Contains("\t" + Path.Combine(output, "DROP-1.pdf"), info);
                Assert.Contains("Processed in", Field<TextBox>(profiles, "textBoxResults").Text);
                Assert.True(File.Exists(Path.Combine(output, "DROP-1.pdf")));
                host.Close();
            }
        }
    }
}
