/*
 * Builds the program's forms and controls without showing them and checks, through reflection,
 * that the fields the code indexes into were filled from resources with the expected entries.
 * Field<T> reads a public or non-public instance field by name and casts it. Controls nested in
 * TemplatesForm are reached by chaining Field calls from the form to its children. A one-page PDF
 * opened in VintaEngine feeds the Coverage dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GalraBex;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// The forms and controls are built from their resources, with the entries the code indexes.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// If no field has that name, GetField returns null and GetValue throws a
        /// NullReferenceException. A field of another type throws InvalidCastException at the cast.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void BuildsEveryScreenWithTheEntriesTheCodeIndexes()
        {
            // Disposing the form at the end of the using block also disposes the nested controls
            // read through Field.
            using (TemplatesForm editor = new TemplatesForm("", ""))
            {
                SbcEditor sbcEditor = Field<SbcEditor>(editor, "sbcEditor1");
                TemplateControl templateControl = Field<TemplateControl>(editor, "templateControl1");
                Assert.True(Field<ImageList>(editor, "imageList1").Images.Count >= 3);
                // The existing-templates combo must hold exactly three items.
                Assert.Equal(3, Field<ComboBox>(templateControl, "comboBoxExisting").Items.Count);

                ConditionsEditor conditions = Field<ConditionsEditor>(templateControl, "conditionsEditor1");
                ComboBox layouts = Field<ComboBox>(conditions, "comboBoxLayouts");
                // The first layout entry only has to begin with "<", but the second must be
                // exactly "<VALUE>".
                Assert.StartsWith("<", layouts.Items[0].ToString());
                Assert.Equal("<VALUE>", layouts.Items[1]);
                Assert.Equal("Root", Field<TreeView>(conditions, "treeViewConditions").Nodes[0].Name);

                FieldProps fieldProps = Field<FieldProps>(templateControl, "fieldProps1");
                // Each of these three field-property combos must hold exactly two items.
                foreach (string combo in new[] { "comboBoxLeft", "comboBoxRight", "comboBoxExternal" })
                {
                    Assert.Equal(2, Field<ComboBox>(fieldProps, combo).Items.Count);
                }
                StampProps stampProps = Field<StampProps>(templateControl, "stampProps1");
                // Each stamp alignment and filter combo must hold exactly three items.
                foreach (string combo in new[] { "comboBoxHorzAlign", "comboBoxVertAlign", "comboBoxFilter" })
                {
                    Assert.Equal(3, Field<ComboBox>(stampProps, combo).Items.Count);
                }

                ToolStripSplitButton zoom = Field<ToolStripSplitButton>(sbcEditor, "toolStripSplitButtonZoom");
                Assert.EndsWith("%", zoom.DropDownItems[0].Text);
                // The best-fit entry in the menu and the one under the zoom split button must
                // carry the same text.
                Assert.Equal(Field<ToolStripMenuItem>(sbcEditor, "menuBestFit").Text, Field<ToolStripMenuItem>(sbcEditor, "toolStripMenuItemBestFit").Text);

                // testForm is read straight after the editor is constructed, so it must already
                // exist and have its title set before it is ever shown.
                TestForm test = Field<TestForm>(sbcEditor, "testForm");
                Assert.NotEqual("", test.Text);

                using (CopyLayouts copy = new CopyLayouts(editor))
                {
                    Assert.NotEqual("", copy.Text);
                }
            }
            using (ProfilesControl profiles = new ProfilesControl())
            {
                Assert.True(Field<ImageList>(profiles, "imageList1").Images.Count >= 2);
                Assert.NotNull(Field<SplitPages>(profiles, "splitPages1"));
            }
            VintaEngine engine = new VintaEngine();
            // Coverage takes an open engine, so the PDF is opened first, and the engine is closed
            // only after the dialog is disposed.
            engine.Open(Temp.Pdf(1, tf => { }), false, 30, 5);
            using (Coverage coverage = new Coverage(engine, 5))
            {
                // The 5 passed to the constructor must appear in the coverage label.
                Assert.Contains("5", Field<Label>(coverage, "labelCoverage").Text);
            }
            engine.Close();
            // Each dialog is built with minimal arguments and must have controls and a non-empty
            // title. The loop disposes each dialog after checking it.
            Form[] dialogs = { new DefVal("area", "x"), new Detected(), new Templates(), new Name(new string[0], "n", "c", "l"),
                new ProfilesForm(), new SelectTemplateForLayout(new string[0]), new AreaSettings(), new SplitContent.Barcode.Barcodes() };
            foreach (Form f in dialogs)
            {
                Assert.True(f.Controls.Count > 0);
                Assert.NotEqual("", f.Text);
                f.Dispose();
            }
        }
    }
}
