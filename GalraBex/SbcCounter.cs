/*
 * Keeps an integer counter per template in a shared XML file, with one "counter" element per
 * template holding "template" and "value" attributes. GetCounter reads a value, defaulting to 1,
 * and registers a missing template through SetCounter. SetCounter updates or appends that element
 * and saves through MyXmlDocument, so writes go through a temporary file and keep a ".back" copy.
 * Both methods swallow every exception and do nothing unless the SplitBarcode folder already
 * exists.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using Vintasoft.Barcode;

namespace GalraBex
{
    /// <summary>
    /// Template counters for pages sides
    /// </summary>
    public static class SbcCounter
    {
        #region Fields
        private static string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SplitBarcode\TemplateCounters.xml";
        #endregion

        #region methods
        /// <summary>
        /// Sets counter value for template
        /// </summary>
        /// <param name="templateName">template name</param>
        /// <param name="value">value to set</param>
        public static void SetCounter(string templateName, int value)
        {
            // A failed load, parse or save is ignored here, so the caller never learns whether the
            // value was stored.
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(path)))
                {
                    MyXmlDocument xd = new MyXmlDocument();

                    if (File.Exists(path))
                    {
                        xd.Load(path);
                    }
                    else
                    {
                        // create node if not exists
                        XmlElement xe = xd.CreateElement("counters");
                        xd.AppendChild(xe);
                    }
                    XmlElement xe2 = xd.DocumentElement;
                    // check if node exists
                    foreach (XmlElement xe3 in xe2.ChildNodes)
                    {
                        // Names match case-insensitively and the first match wins. Every child of
                        // the root must be an element with both attributes; otherwise the loop
                        // throws and the update is dropped.
                        if (xe3.Attributes["template"].Value.ToLower() == templateName.ToLower())
                        {
                            xe3.Attributes["value"].Value = value.ToString();
                            // save counters
                            xd.Save(path);
                            // Returning here keeps the same name from also being appended below.
                            return;
                        }
                    }

                    //create new counter
                    XmlElement xe4 = xd.CreateElement("counter");
                    XmlAttribute xa4 = xd.CreateAttribute("template");
                    xa4.Value = templateName;
                    xe4.Attributes.Append(xa4);
                    xa4 = xd.CreateAttribute("value");
                    xa4.Value = value.ToString();
                    xe4.Attributes.Append(xa4);
                    xe2.AppendChild(xe4);

                    // save counters
                    xd.Save(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get a value of template counter
        /// </summary>
        /// <param name="templateName">template name</param>
        /// <returns></returns>
        public static int GetCounter(string templateName)
        {
            // Returned whenever the folder or file is missing, no counter matches, or reading
            // fails.
            int ret = 1;
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(path)))
                {
                    MyXmlDocument xd = new MyXmlDocument();
                    // A missing file is not created here, so the new-counter path below runs only
                    // when the file already exists.
                    if (File.Exists(path))
                    {
                        xd.Load(path);
                        XmlElement xe = xd.DocumentElement;
                        bool fnd = false;
                        foreach (XmlElement xe2 in xe.ChildNodes)
                        {
                            if (xe2.Attributes["template"].Value.ToLower() == templateName.ToLower())
                            {
                                // A non-integer value throws before ret changes, so the caller
                                // gets 1. Example: a stored counter "INV" with value "7" gives 7
                                // when asked for "inv".
                                ret = int.Parse(xe2.Attributes["value"].Value);
                                fnd = true;
                                break;
                            }
                        }
                        // Example: a file with no "Inv" counter returns 1 and gains template="Inv"
                        // value="1" through a second load and save.
                        if(!fnd)
                        {
                            // create new counter
                            SetCounter(templateName, ret);
                        }

                            
                    }                    
                }
            }
            catch
            {
            }
            return ret;
        }
        #endregion
    }
}
