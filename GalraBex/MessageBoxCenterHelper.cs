using System.Drawing;
using System.Windows.Forms;

namespace GalraBex
{
    /// <summary>
    /// Centres the next message box on a given form: Prep remembers the owner, and the first
    /// dialog window that opens after it is moved over the owner's centre.
    /// </summary>
    public class MessageBoxCenterHelper
    {
        Form owner = null;
        Timer timer = null;

        public void Prep(Form owner)
        {
            this.owner = owner;
            // The message box is modal, so the timer fires while it is shown.
            timer = new Timer();
            timer.Interval = 10;
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            Form box = Form.ActiveForm;
            if (box == null || box == owner || owner == null || owner.IsDisposed)
            {
                return;
            }
            timer.Stop();
            timer.Dispose();
            Rectangle o = owner.Visible ? owner.Bounds : Screen.FromControl(box).WorkingArea;
            box.Location = new Point(o.Left + (o.Width - box.Width) / 2, o.Top + (o.Height - box.Height) / 2);
        }
    }
}
