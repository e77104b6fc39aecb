/*
 * Keeps a thread count and a set of named folders with on/off flags, stored in Settings.xml under
 * the common application data folder. Load reads the file, updates or adds each folder listed
 * there, and drops folders no longer listed, using each Folder's Updated flag as the mark. Save
 * reloads any existing file and rewrites only the folders element and the threads attribute, so
 * other content in the file stays. Each read or write is retried up to 20 times, with a 200 ms
 * pause between tries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Xml;
using System.Linq;
using System.Threading;

namespace GalraBex
{
    public class MdxSettings
    {
        private Dictionary<string, Folder> folders = new Dictionary<string, Folder>();

        /// <summary>
        /// Stays at 5 when there is no settings file or the root has no threads attribute.
        /// </summary>
        private int threads = 5;

        public static string GetMdxPath()
        {
            // Builds the path with a backslash separator, which assumes Windows-style paths.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SplitBarcode";
        }

        public int Threads
        {
            get
            {
                return threads;
            }
            set
            {
                threads = value;
            }
        }

        public void ClearFolders()
        {
            folders.Clear();
        }

        /// <summary>
        /// For a name already present, only Enabled changes; the stored instance and its Updated
        /// flag stay as they were.
        /// </summary>
        public void AddFolder(string name, bool enabled)
        {
            if (folders.ContainsKey(name))
                folders[name].Enabled = enabled;
            else
                folders.Add(name, new Folder(name, enabled));
        }

        public int FolderCount
        {
            get
            {
                return folders.Count;
            }
        }

        /// <summary>
        /// A null folder is ignored. For a known name, the flags are copied onto the stored
        /// instance and the object passed in is not kept. For a new name, the given instance itself
        /// is stored.
        /// </summary>
        public void AddFolder(Folder f)
        {
            if (f != null)
            {
                if (folders.ContainsKey(f.Name))
                {
                    folders[f.Name].Enabled = f.Enabled;
                    folders[f.Name].Updated = f.Updated;
                }
                else
                    folders.Add(f.Name, f);
            }
        }

        public bool IsFolderEnabled(string name)
        {
            if (folders.ContainsKey(name))
                return folders[name].Enabled;

            return false;
        }

        /// <summary>
        /// Returns the stored instance itself, so changing it changes the settings directly. An
        /// unknown name yields null.
        /// </summary>
        public Folder GetFolder(string name)
        {
            if (folders.ContainsKey(name))
                return folders[name];

            return null;
        }

        public string[] GetFolderNames()
        {
            List<string> ret = new List<string>();

            foreach (Folder f in folders.Values)
            {
                ret.Add(f.Name);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// If the file is missing, nothing changes, not even the thread count. Any exception in the
        /// try, including a threads value that is not a number, waits 200 ms and restarts the whole
        /// pass. After 20 failures the method returns without error, keeping whatever state the
        /// last pass reached.
        /// </summary>
        public void Load()
        {
            string path = GetMdxPath() + "\\Settings.xml";

            if (File.Exists(path))
            {
                int count = 0;

                while (count < 20)
                {
                    try
                    {
                        foreach (Folder f in folders.Values)
                        {
                            f.Updated = false;
                        }

                        MyXmlDocument xml = new MyXmlDocument();
                        xml.Load(path);
                        if (xml.DocumentElement.HasAttribute("threads"))
                        {
                            threads = int.Parse(xml.DocumentElement.Attributes["threads"].Value);
                        }

                        XmlElement fs = xml.DocumentElement["folders"];

                        foreach (Folder f in folders.Values)
                        {
                            f.Updated = false;
                        }

                        if (fs != null)
                        {
                            foreach (XmlElement e in fs.ChildNodes)
                            {
                                // FromXml returns null for elements not named folder or lacking
                                // name or enabled, and AddFolder ignores null, so such entries are
                                // skipped.
                                Folder f = Folder.FromXml(e);
                                if (f != null)
                                {
                                    f.Updated = true;
                                }
                                AddFolder(f);
                            }
                        }

                        // Folders not found in this file still have Updated false, so they are
                        // removed. They are gathered into a list first because a dictionary cannot
                        // change while it is being enumerated.
                        List<Folder> lr = new List<Folder>();

                        foreach (Folder f in folders.Values)
                        {
                            if (!f.Updated)
                                lr.Add(f);
                        }

                        foreach (Folder f in lr)
                        {
                            folders.Remove(f.Name);
                        }
                    }
                    catch
                    {
                        Thread.Sleep(200);
                        count++;

                        continue;
                    }

                    break;
                }
            }
        }

        public void Save()
        {
            string path = GetMdxPath() + "\\Settings.xml";

            MyXmlDocument xml = new MyXmlDocument();

            if (File.Exists(path))
            {
                int count = 0;

                // After 20 failed loads the unreadable file is replaced by a new root.
                while (count < 20)
                {
                    try
                    {
                        xml.Load(path);
                    }
                    catch
                    {
                        Thread.Sleep(200);
                        count++;

                        continue;
                    }

                    break;
                }
                if (xml.DocumentElement == null)
                {
                    xml.AppendChild(xml.CreateElement("splitbarcode"));
                }

                // Existing folder entries are cleared and rewritten from memory. Other elements
                // and attributes of the root are left in place.
                XmlElement fs = xml.DocumentElement["folders"];

                if (fs != null)
                    fs.RemoveAll();
                else
                {
                    fs = xml.CreateElement("folders");
                    xml.DocumentElement.AppendChild(fs);
                }

                foreach (Folder f in folders.Values)
                {
                    f.ToXmlRoot(fs);
                }
            }
            else
            {
                XmlElement r = xml.CreateElement("splitbarcode");

                xml.AppendChild(r);

                XmlElement fs = xml.CreateElement("folders");

                r.AppendChild(fs);

                foreach (Folder f in folders.Values)
                {
                    f.ToXmlRoot(fs);
                }
            }

            // Both branches reach this point, so the threads attribute is added or overwritten and
            // the saved file carries the current count.
            XmlAttribute a = xml.DocumentElement.Attributes["threads"];

            if (a == null)
            {
                a = xml.CreateAttribute("threads");
                xml.DocumentElement.Attributes.Append(a);
            }

            a.Value = threads.ToString();

            int count1 = 0;

            // Saving is tried up to 20 times. If every try fails, the changes are lost without an
            // error.
            while (count1 < 20)
            {
                try
                {
                    xml.Save(path);
                }
                catch
                {
                    Thread.Sleep(200);
                    count1++;

                    continue;
                }

                break;
            }
        }

        public class Folder
        {
            private bool updated = false;

            private string name = "";
            private bool enabled = false;

            public Folder(string name, bool enabled)
            {
                this.name = name;
                this.enabled = enabled;
            }

            public bool Updated
            {
                get
                {
                    return updated;
                }
                set
                {
                    updated = value;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public bool Enabled
            {
                get
                {
                    return enabled;
                }
                set
                {
                    enabled = value;
                }
            }

            public static Folder FromXml(XmlElement e)
            {
                Folder f = null;

                // All four checks must pass or null is returned. Enabled is true only for the
                // exact text "yes", so "Yes" or "true" read as disabled.
                if (e != null && e.Name == "folder" && e.HasAttribute("name") && e.HasAttribute("enabled"))
                    f = new Folder(e.Attributes["name"].Value, e.Attributes["enabled"].Value == "yes");

                return f;
            }

            /// <summary>
            /// Appends a new folder element to the given parent. The parent must belong to a
            /// document, because its OwnerDocument creates the nodes.
            /// </summary>
            public void ToXmlRoot(XmlElement r)
            {
                XmlElement fr = r.OwnerDocument.CreateElement("folder");

                r.AppendChild(fr);

                XmlAttribute fa = r.OwnerDocument.CreateAttribute("name");
                fa.Value = name;
                fr.Attributes.Append(fa);

                fa = r.OwnerDocument.CreateAttribute("enabled");
                fa.Value = enabled?"yes":"no";
                fr.Attributes.Append(fa);
            }
        }
    }
}
