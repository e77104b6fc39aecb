using System.Drawing;
using System.Windows.Forms;

namespace GalraBex
{
    /// <summary>
    /// Combo box of colours, each drawn as a swatch with its name.
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        /// <summary>
        /// Fills the list with the named colours that are not system colours.
        /// </summary>
        public void InitColors()
        {
            Items.Clear();
            foreach (KnownColor kc in System.Enum.GetValues(typeof(KnownColor)))
            {
                Color c = Color.FromKnownColor(kc);
                if (!c.IsSystemColor && c.A == 255)
                {
                    Items.Add(c);
                }
            }
        }

        /// <summary>
        /// Selects a colour by its value: a colour read back from a file equals no named colour,
        /// so the item with the same ARGB is taken, or the colour is added.
        /// </summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                if (!(value is Color))
                {
                    base.SelectedItem = value;
                    return;
                }
                int argb = ((Color)value).ToArgb();
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i] is Color && ((Color)Items[i]).ToArgb() == argb)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = Items.Add(value);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && Items[e.Index] is Color)
            {
                Color c = (Color)Items[e.Index];
                Rectangle sw = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
                using (SolidBrush b = new SolidBrush(c))
                {
                    e.Graphics.FillRectangle(b, sw);
                }
                e.Graphics.DrawRectangle(Pens.Black, sw);
                string name = c.IsNamedColor ? c.Name : "#" + (c.ToArgb() & 0xFFFFFF).ToString("X6");
                TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(sw.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
