/*
 * Holds, for each template field name, the list of barcode types to look for in that field, plus
 * the resolution used for the barcode zone, and moves both to and from an XML element. LoadXml
 * rebuilds the map from "association" children and gives Code128 to each requested field left
 * without one. SaveXml writes one "association" per field and type, so its output reads back
 * through LoadXml into the same lists for the same field set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Vintasoft.Barcode;

namespace GalraBex
{
    /// <summary>
    /// Barcode recognizing data set
    /// </summary>
    public class BarcodeData
    {
        #region properties

        /// <summary>
        /// Gets or sets barcodes association array
        /// </summary>        
        public Dictionary<string, List<BarcodeType>> Barcodes { get; set; }

        /// <summary>
        /// Resolution of the barcode zone for recognizing
        /// </summary>
        public int Resolution { get; set; } = 300;
        #endregion


        #region constructor
        /// <summary>
        /// Creates new barcode data set with the default values
        /// </summary>        
        public BarcodeData()
        {
            Barcodes = new Dictionary<string, List<BarcodeType>>();
        }
        #endregion

        #region methods
        /// <summary>
        /// Loads values from XML
        /// </summary>
        /// <param name="xe">XmlElement from which to load</param>
        /// <param name="fields">Template fields required fields</param>
        public bool LoadXml(XmlElement xe, HashSet<string> fields)
        {
            // True only when at least one field from fields got its list from an association in
            // the XML; the defaults added further down do not count.
            bool ret = false;
            Barcodes.Clear();
            // Reset before parsing so that a null xe, or an element without the attribute, ends
            // with 300 rather than the previous value.
            Resolution = 300;
            if (xe != null)
            {
                if(xe.HasAttribute("resolution"))
                {
                    // A non-integer value makes int.Parse throw here, after Barcodes was already
                    // cleared and Resolution reset.
                    Resolution = int.Parse(xe.Attributes["resolution"].Value);
                }

                XmlElement xe2 = xe["associations"];
                if (xe2 != null)
                {
                    // Comments and text nodes inside "associations" are skipped.
                    foreach (XmlNode xn3 in xe2.ChildNodes)
                    {
                        XmlElement xe3 = xn3 as XmlElement;
                        if (xe3 != null && xe3.Name == "association")
                        {
                            if (xe3.HasAttribute("field-name") && xe3.HasAttribute("code-name"))
                            {
                                string f = xe3.Attributes["field-name"].Value;
                                // Associations for fields outside the caller's set are dropped, so
                                // fields must be non-null whenever associations are present.
                                if (!fields.Contains(f))
                                    continue;
                                BarcodeType t = BarcodeType.None;
                                // The return value is ignored, so an unreadable code-name still
                                // adds an entry holding the zero value that TryParse writes to t
                                // on failure.
                                Enum.TryParse<BarcodeType>(xe3.Attributes["code-name"].Value, out t);
                                if (!Barcodes.ContainsKey(f))
                                {
                                    Barcodes[f] = new List<BarcodeType>();
                                    
                                    ret = true;
                                }
                                    
                                // Repeated associations append, so the same field and code given
                                // twice yields a duplicate entry. Example: fields {A, B} and
                                // associations A→T1, A→T2, C→T3 give A = [T1, T2], skip C, and
                                // leave B for the defaults below.
                                Barcodes[f].Add(t);
                            }
                        }
                    }
                    // Defaults are given only when an "associations" element exists; without it
                    // Barcodes stays empty and the method returns false.
                    foreach (string s in fields)
                    {
                        if (!Barcodes.ContainsKey(s))
                        {
                            Barcodes[s] = new List<BarcodeType>();
                            Barcodes[s].Add(BarcodeType.Code128);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Saves current values into the XML
        /// </summary>
        /// <param name="xe">XmlELement where values will be loaded</param>
        public void SaveXml(XmlElement xe)
        {
            if (xe != null)
            {
                XmlAttribute xa = xe.Attributes["resolution"];
                if (xa == null)
                {
                    xa = xe.OwnerDocument.CreateAttribute("resolution");
                    xe.Attributes.Append(xa);
                }
                xa.Value = Resolution.ToString();

                XmlElement xe2 = xe["associations"];
                if (xe2 == null)
                {
                    xe2 = xe.OwnerDocument.CreateElement("associations");
                    xe.AppendChild(xe2);
                }
                else
                {
                    // RemoveAll drops the old associations (and any attributes on this element) so
                    // that entries removed from Barcodes do not survive the save.
                    xe2.RemoveAll();
                }
                // A field with an empty list writes nothing, so after a reload with the same
                // fields it comes back as Code128.
                foreach (string fieldname in Barcodes.Keys)
                {
                    foreach (BarcodeType bt in Barcodes[fieldname])
                    {
                        XmlElement xe3 = xe.OwnerDocument.CreateElement("association");
                        XmlAttribute xa3 = xe.OwnerDocument.CreateAttribute("field-name");
                        xa3.Value = fieldname;
                        xe3.Attributes.Append(xa3);
                        XmlAttribute xa4 = xe.OwnerDocument.CreateAttribute("code-name");
                        xa4.Value = bt.ToString();
                        xe3.Attributes.Append(xa4);
                        xe2.AppendChild(xe3);
                    }
                }
            }
        }
        #endregion
    }
}
