using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GalraBex
{
    /// <summary>
    /// Starts the program: a window holding the profiles panel, which opens the template editor
    /// itself. The window answers the panel's language menu and About button.
    /// </summary>
    static class Program
    {
        static Form main;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateMainWindow());
        }

        internal static Form CreateMainWindow()
        {
            main = new Form();
            main.Text = "GalraBex";
            main.ClientSize = new System.Drawing.Size(520, 640);
            AddPanel();
            return main;
        }

        /// <summary>
        /// Puts a new profiles panel in the main window, its texts taken from the resources of
        /// the current UI culture.
        /// </summary>
        static ProfilesControl AddPanel()
        {
            ProfilesControl profiles = new ProfilesControl { Dock = DockStyle.Fill };
            profiles.LanguageChanged += Profiles_LanguageChanged;
            profiles.InfoPressed += Profiles_InfoPressed;
            main.Controls.Add(profiles);
            return profiles;
        }

        /// <summary>
        /// EN, DE or OS (the system's own UI culture): the panel is built again in that language,
        /// once the click on its menu is over, with the same profile.
        /// </summary>
        static void Profiles_LanguageChanged(string language)
        {
            main.BeginInvoke((MethodInvoker)delegate
            {
                ProfilesControl old = (ProfilesControl)main.Controls[0];
                old.SaveProfile("");
                string profile = old.GetCurrentProfile();
                Thread.CurrentThread.CurrentUICulture = language == "EN" ? new CultureInfo("en") : language == "DE" ? new CultureInfo("de") : CultureInfo.InstalledUICulture;
                main.Controls.Remove(old);
                old.Dispose();
                ProfilesControl profiles = AddPanel();
                // Mono keeps the toolbar laid out as it was while the new panel was still
                // narrow; laid out again, its items stand in one row.
                profiles.toolStripMain.PerformLayout();
                profiles.SetCurrentProfile(profile);
                profiles.SetLanguage(language.ToLower());
            });
        }

        static void Profiles_InfoPressed()
        {
            AssemblyName name = typeof(Program).Assembly.GetName();
            MessageBox.Show(main, name.Name + " " + name.Version, name.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
