using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace GalraBex
{
    #region Settings
    /// <summary>
    /// Various settings for program like barcode types. Stored in xml settings
    /// </summary>
    public static class Settings
    {
        #region methods
        /// <summary>
        /// Gets parameter value as integer
        /// </summary>
        /// <param name="key">parameter name</param>
        /// <param name="def">def value if none found</param>
        /// <returns>value</returns>
        public static int GetValue(string key, int def)
        {
            int ret = def;
            // A stored value that is not an integer gives def.
            if (!int.TryParse(Settings.GetValue(key, def.ToString()), out ret))
            {
                ret = def;
            }
            return ret;
        }
        /// <summary>
        /// Gets parameter as string
        /// </summary>
        /// <param name="key">parameter name</param>
        /// <param name="def">if param not found</param>
        /// <returns></returns>
        public static string GetValue(string key, string def)
        {
            string ret = def;
            // Settings are shared by all users and instances on the machine through one file under
            // the common application data folder.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SplitBarcode\Settings.xml";
            if (File.Exists(path))
            {
                MyXmlDocument xd = new MyXmlDocument();
                // up to 10 attempts
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        // MyXmlDocument.Load falls back to the ".back" copy if the main file fails
                        // to parse.
                        xd.Load(path);                        
                        // Each setting is one attribute on the root element; a missing key leaves
                        // def in place.
                        if (xd.DocumentElement.HasAttribute(key))
                        {
                            ret = xd.DocumentElement.Attributes[key].Value;
                        }
                    }
                    catch
                    {
                        // other instance read or write the XML. wait 1 sec and try again.
                        System.Threading.Thread.Sleep(1000);
                        // After ten failed loads the loop ends and def is returned, so a reader
                        // waits at most about ten seconds.
                        continue;
                    }
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Set parameter to settings file
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="val">value</param>
        public static void SetValue(string key, int val)
        {
            SetValue(key, val.ToString());
        }
        /// <summary>
        /// Set parameter to settings file
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="val">value</param>
        public static void SetValue(string key, string val)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SplitBarcode\Settings.xml";
            MyXmlDocument xd = new MyXmlDocument();
            if (File.Exists(path))
            {
                // If all ten loads fail, xd stays empty and gets a new root below.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        xd.Load(path);
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            if (xd.DocumentElement == null)
            {
                // A new or unreadable file gets a single root element named "SplitBarcode" that
                // holds every setting as an attribute.
                XmlElement xe = xd.CreateElement("SplitBarcode");
                xd.AppendChild(xe);
            }

            try
            {
                XmlAttribute xa = xd.DocumentElement.Attributes[key];
                if (xa == null)
                {
                    xa = xd.CreateAttribute(key);
                    xd.DocumentElement.Attributes.Append(xa);
                }
                xa.Value = val;
                // The first save creates the settings folder. Any failure while writing is
                // swallowed, so a caller cannot tell whether the value was stored.
                Directory.CreateDirectory(MdxSettings.GetMdxPath());
                xd.Save(path);
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion
}
