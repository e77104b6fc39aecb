using System;
using System.Windows.Forms;

namespace GalraBex
{
    /// <summary>
    /// Starts the program: a window holding the profiles panel, which opens the template editor
    /// itself.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form main = new Form();
            main.Text = "GalraBex";
            main.ClientSize = new System.Drawing.Size(520, 640);
            main.Controls.Add(new ProfilesControl { Dock = DockStyle.Fill });
            Application.Run(main);
        }
    }
}
