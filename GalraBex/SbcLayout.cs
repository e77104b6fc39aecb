/*
 * Holds a named page layout: an optional prototype byte blob, per-page shift values and a list of
 * named field areas. FromXml rebuilds all of this from an XML element, taking prototype bytes from
 * a caller-supplied map or from disk. ToXml writes it back and hands the prototype bytes to the
 * caller to store separately. UpdateAreas keeps the area list in step with a set of fields and a
 * page count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GalraBex
{
    public class SbcLayout
    {
        string name = "";
        string prototype = "";     // layout prototype name
        byte[] prototypeData = null;
        int[] pageShift = null;
        List<SbcFieldLayout> areas = new List<SbcFieldLayout>();

        public SbcLayout(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Prototype
        {
            get { return prototype; }
            set { prototype = value; }
        }

        public byte[] PrototypeData
        {
            get { return prototypeData; }
            set { prototypeData = value; }
        }

        public int[] PageShifts
        {
            get { return pageShift; }
            set { pageShift = value; }
        }

        /// <summary>
        /// Linear search by name; the first match wins, and null means no area has that name.
        /// </summary>
        public SbcFieldLayout GetArea(string name)
        {
            foreach(SbcFieldLayout a in areas)
            {
                if (a.Name == name)
                    return a;
            }
            return null;
        }

        /// <summary>
        /// Appends without a name check, so duplicates are possible here, unlike the string
        /// overload below.
        /// </summary>
        public void AddArea(SbcFieldLayout l)
        {
            areas.Add(l);
        }

        public void AddArea(string name)
        {
            foreach(SbcFieldLayout a in areas)
            {
                if (a.Name == name)
                    return;
            }
            SbcFieldLayout l = new SbcFieldLayout();
            l.Name = name;
            areas.Add(l);
        }

        /// <summary>
        /// Only the first area with the name is removed; later duplicates stay.
        /// </summary>
        public void DeleteArea(string name)
        {
            SbcFieldLayout area=null;
            foreach (SbcFieldLayout l in areas)
            {
                if (l.Name == name)
                {
                    area = l;
                    break;
                }
            }

            if(area!=null)
                areas.Remove(area);
        }

        /// <summary>
        /// Every area with the old name is renamed, not just the first.
        /// </summary>
        public void RenameArea(string oldName, string newName)
        {
            foreach(SbcFieldLayout l in areas)
            {
                if (l.Name == oldName)
                    l.Name = newName;
            }
        }

        /// <summary>
        /// Rebuilds the list: existing areas whose name matches a field are kept in their old
        /// order, then new blank areas are appended for unmatched fields. For example, areas [A,B]
        /// and fields [B,C] give [B,C]. Every old area, dropped ones included, has its Page clamped
        /// to pages.
        /// </summary>
        public void UpdateAreas(SbcField[] fields, int pages)
        {
            List<SbcFieldLayout> areas1 = new List<SbcFieldLayout>();
            foreach (SbcFieldLayout l in areas)
            {
                foreach (SbcField f in fields)
                {
                    if (f.Name == l.Name)
                    {
                        areas1.Add(l);
                        break;
                    }
                }
                if (l.Page > pages)
                    l.Page = pages;
            }

            foreach (SbcField f in fields)
            {
                bool find=false;
                foreach (SbcFieldLayout l in areas)
                {
                    if (f.Name == l.Name)
                    {
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    SbcFieldLayout l = new SbcFieldLayout();
                    l.Name = f.Name;
                    areas1.Add(l);
                }
            }

            areas = areas1;
        }

        public List<SbcFieldLayout> Areas
        {
            get { return areas; }
        }

        /// <summary>
        /// Returns true only when the prototype bytes had to be read from disk instead of the
        /// supplied map.
        /// </summary>
        public bool FromXml(XmlElement xe, Dictionary<string,byte[]> layoutsData)
        {
            bool needUpdate = false;
            if (xe.HasAttribute("name"))
                name=xe.Attributes["name"].Value;

            if (xe.HasAttribute("prototype"))
            {
                prototype = xe.Attributes["prototype"].Value;
                if (prototype.Length > 0)
                {
                    // Normalises the path to a lower-case, forward-slash key for the map. If a
                    // colon sits after the first character, the drive part is cut off. For
                    // example, "C:\Layouts\a.bin" becomes "c:/layouts/a.bin", then
                    // "layouts/a.bin".
                    string pth = prototype.Replace("\\", "/").Replace("//", "/").TrimStart('/').ToLower();
                    int ii = prototype.IndexOf(':');
                    if (ii > 0)
                        pth = pth.Substring(ii + 2);

                    if (layoutsData.ContainsKey(pth))
                        prototypeData = layoutsData[pth];
                    else
                    {
                        // A failed read is swallowed, and the prototype name is then cleared by
                        // the check below unless data was already held.
                        try
                        {
                            prototypeData = File.ReadAllBytes(prototype);
                            needUpdate = true;
                        }
                        catch { }
                    }
                }
            }

            if(prototypeData==null)
                prototype="";

            pageShift = null;
            // A comma list such as "1,2" becomes [1,2]. A non-numeric entry makes int.Parse throw.
            // A missing or empty attribute leaves PageShifts null.
            if (xe.HasAttribute("page-shift"))
            {
                string str = xe.Attributes["page-shift"].Value;
                if (str.Length > 0)
                {
                    string[] vals = xe.Attributes["page-shift"].Value.Split(new char[] { ',' });
                    pageShift = new int[vals.Length];
                    for (int i = 0; i < vals.Length; i++)
                    {
                        pageShift[i] = int.Parse(vals[i]);
                    }
                }
            }

            // Areas are replaced, not merged; only child elements named "area" are loaded.
            areas.Clear();
            XmlElement xe1 = xe["areas"];
            if (xe1 != null)
            {
                foreach (XmlElement xe2 in xe1.ChildNodes)
                {
                    if (xe2.Name == "area")
                    {
                        SbcFieldLayout l = new SbcFieldLayout();
                        l.LoadXml(xe2);
                        areas.Add(l);
                    }
                }
            }

            return needUpdate;
        }

        /// <summary>
        /// Returns the prototype bytes, which are not written into the XML, so the caller must
        /// persist them to feed the map FromXml expects.
        /// </summary>
        public byte[] ToXml(XmlElement xe, SbcField[] fields)
        {
            if(!xe.HasAttribute("name"))
                xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("name"));
            xe.Attributes["name"].Value = name;

            if (!xe.HasAttribute("prototype"))
                xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("prototype"));
            xe.Attributes["prototype"].Value = prototype;

            // Written in the comma list that FromXml reads back.
            if (pageShift != null)
            {
                if (!xe.HasAttribute("page-shift"))
                    xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("page-shift"));
                xe.Attributes["page-shift"].Value = string.Join(",", pageShift);
            }

            // A new "areas" element is appended on every call rather than reusing one already
            // present.
            XmlElement xe1 = xe.OwnerDocument.CreateElement("areas");
            foreach (SbcFieldLayout l in areas)
            {
                XmlElement xe2 = xe.OwnerDocument.CreateElement("area");
                l.SaveXml(xe2);
                xe1.AppendChild(xe2);
            }
            xe.AppendChild(xe1);

            return prototypeData;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Area objects and the PageShifts and PrototypeData arrays are shared by reference, not
        /// duplicated. Areas are appended to whatever the copy already holds, with no duplicate
        /// check.
        /// </summary>
        public void CopyTo(SbcLayout copy)
        {
            foreach (SbcFieldLayout fl in Areas)
            {
                copy.AddArea(fl);
            }
            copy.Name = this.Name;
            copy.PageShifts = this.PageShifts;
            copy.Prototype = this.Prototype;
            copy.PrototypeData= this.PrototypeData;
        }
    }//endclass
}
