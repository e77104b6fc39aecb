using System;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace GalraBex
{
    /// <summary>
    /// Summary description for SBCField.
    /// </summary>
    public class SbcField
    {

        /// <summary>
        /// Sets the field data according to the layout name.
        /// </summary>
        /// <param name="layout">The layout name to search for.</param>
        /// <param name="value">The field value to set to.</param>
        public void SetLayoutValue(string layout, string value)
        {
            // The value is trimmed, and an empty result removes the layout's entry instead of
            // storing "". This keeps the dictionary free of blank values.
            value = value.Trim();
            if (value.Length == 0)
            {
                if (this.layoutValues.ContainsKey(layout))
                {
                    this.layoutValues.Remove(layout);
                }
            }
            else
            {
                // Setting a layout that is already present overwrites its value, so a layout
                // appears at most once.
                this.layoutValues[layout] = value;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers can add blank values that SetLayoutValue would
        /// refuse.
        /// </summary>
        public Dictionary<string, string> LayoutValues
        {
            get { return layoutValues; }
        }

        /// <summary>
        /// Gets the field value using the layout name.
        /// </summary>
        /// <param name="layout">The layout name of the field.</param>
        /// <returns>The field value.</returns>
        public string GetLayoutValue(string layout)
        {
            if (this.layoutValues.ContainsKey(layout))
            {
                return layoutValues[layout];
            }
            // An unknown layout gives "" rather than throwing, which is the same as a value that
            // was cleared.
            return "";
        }

        /// <summary>
        /// The dictionary which contains the field data.
        /// </summary>
        private Dictionary<string, string> layoutValues = new Dictionary<string, string>();

        #region Get/Set

        /// <summary>
        /// The name of the field.
        /// </summary>
        private string name;
        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            // The setter trims the value, but the constructor and FromXml assign the field
            // directly, so names passed there are not trimmed.
            set { this.name = value.Trim(); }
        }
        /// <summary>
        /// The lookup value defined setting.
        /// </summary>
        private bool lookupDefined = false;
        /// <summary>
        /// Gets or sets whether the field lookup is defined.
        /// </summary>
        public bool LookupDefined
        {
            get { return this.lookupDefined; }
            set { this.lookupDefined = value; }
        }
        /// <summary>
        /// The lookup type of the field.
        /// </summary>
        private int lookupType = 0;
        /// <summary>
        /// Gets or sets the lookup type of the field.
        /// </summary>
        public int LookupType
        {
            get { return this.lookupType; }
            set { this.lookupType = value; }
        }
        /// <summary>
        /// The lookup text to search for.
        /// </summary>
        private string lookupText = "";
        /// <summary>
        /// Gets or sets the lookup text to match against.
        /// </summary>
        public string LookupText
        {
            get { return this.lookupText; }
            set { this.lookupText = value; }
        }
        /// <summary>
        /// The replacement lookup text.
        /// </summary>
        private string lookupReplace = "";
        /// <summary>
        /// Gets or sets the replacement lookup text.
        /// </summary>
        public string LookupReplace
        {
            get { return this.lookupReplace; }
            set { this.lookupReplace = value; }
        }
        /// <summary>
        /// The lookup file to search under.
        /// </summary>
        private string lookupFile = "";
        /// <summary>
        /// Gets or sets the lookup file to search under.
        /// </summary>
        public string LookupFile
        {
            get { return this.lookupFile; }
            set { this.lookupFile = value; }
        }

        /// <summary>
        /// Whether to delete the field.
        /// </summary>
        private bool delete = false;
        /// <summary>
        /// Gets or sets whether to delete the field.
        /// </summary>
        public bool Delete
        {
            get { return this.delete; }
            set { this.delete = value; }
        }

        /// <summary>
        /// The regex string to filter the field data by.
        /// </summary>
        private string regex = "";
        /// <summary>
        /// Gets or sets the regex for filtering the field lookup.
        /// </summary>
        public string Regex
        {
            get { return this.regex; }
            set { this.regex = value; }
        }

        /// <summary>
        /// The regex match to search for.
        /// </summary>
        private int match = 0;
        /// <summary>
        /// Gets or sets the regex match to search for.
        /// </summary>
        public int Match
        {
            get { return this.match; }
            set { this.match = value; }
        }

        /// <summary>
        /// The remove characters setting.
        /// </summary>
        private string remove = "";
        /// <summary>
        /// Gets or sets the remove characters setting.
        /// </summary>
        public string Remove
        {
            get { return this.remove; }
            set { this.remove = value; }
        }

        /// <summary>
        /// The characters to remove in sequence at the start of the field.
        /// </summary>
        private string trimStart = "";
        /// <summary>
        /// Gets or sets the characters to remove in sequence at the start of the field.
        /// </summary>
        public string TrimStart
        {
            get { return this.trimStart; }
            set { this.trimStart = value; }
        }

        /// <summary>
        /// Whether to block if the trim start fails.
        /// </summary>
        private bool blockStart = false;
        /// <summary>
        /// Gets or sets whether to block if the trim start fails.
        /// </summary>
        public bool BlockStart
        {
            get { return this.blockStart; }
            set { this.blockStart = value; }
        }

        /// <summary>
        /// The characters to remove in sequence at the end of the field.
        /// </summary>
        private string trimEnd = "";
        /// <summary>
        /// Gets or sets the characters to remove in sequence at the end of the field.
        /// </summary>
        public string TrimEnd
        {
            get { return this.trimEnd; }
            set { this.trimEnd = value; }
        }

        /// <summary>
        /// Whether to block if the trim end fails.
        /// </summary>
        private bool blockEnd = false;
        /// <summary>
        /// Gets or sets whether to block if the trim end fails.
        /// </summary>
        public bool BlockEnd
        {
            get { return this.blockEnd; }
            set { this.blockEnd = value; }
        }

        /// <summary>
        /// Whether to ignore case when replacing and removing characters.
        /// </summary>
        private bool ignoreCase = false;
        /// <summary>
        /// Gets or sets whether to ignore case when replacing and removing characters.
        /// </summary>
        public bool IgnoreCase
        {
            get { return this.ignoreCase; }
            set { this.ignoreCase = value; }
        }

        /// <summary>
        /// Whether to ignore removing characters.
        /// </summary>
        private bool ignoreRemove = false;
        /// <summary>
        /// Gets or sets whether to ignore removing characters.
        /// </summary>
        public bool IgnoreRemove
        {
            get { return this.ignoreRemove; }
            set { this.ignoreRemove = value; }
        }

        /// <summary>
        /// Whether to remove zeros at the start of the field.
        /// </summary>
        private bool removeZero = false;
        /// <summary>
        /// Gets or sets whether to remove zeros at the start of the field.
        /// </summary>
        public bool RemoveZero
        {
            get { return this.removeZero; }
            set { this.removeZero = value; }
        }

        /// <summary>
        /// Whether to remove spaces at the start and end of the field.
        /// </summary>
        private bool removeSpaces = false;
        /// <summary>
        /// Gets or sets whether to remove spaces at the start and end of the field.
        /// </summary>
        public bool RemoveSpaces
        {
            get { return this.removeSpaces; }
            set { this.removeSpaces = value; }
        }

        /// <summary>
        /// Whether to use substring to get characters from the field.
        /// </summary>
        private bool substring = false;
        /// <summary>
        /// Gets or sets whether to use substring to get characters from the field.
        /// </summary>
        public bool Substring
        {
            get { return this.substring; }
            set { this.substring = value; }
        }

        /// <summary>
        /// The index to extract from.
        /// </summary>
        private int from = 1;
        /// <summary>
        /// Gets or sets the index of the field to extract from.
        /// </summary>
        public int SubstringFrom
        {
            get { return this.from; }
            set { this.from = value; }
        }

        /// <summary>
        /// The index to extract to.
        /// </summary>
        private int to = 1;
        /// <summary>
        /// Gets or sets the index of the field to extract through.
        /// </summary>
        public int SubstringTo
        {
            get { return this.to; }
            set { this.to = value; }
        }

        /// <summary>
        /// Whether to reverse the substring search so that the index is from the back of the field.
        /// </summary>
        private bool rev = false;
        /// <summary>
        /// Gets or sets whether to reverse the substring search so that the index is from the back of the field.
        /// </summary>
        public bool SubstringReverse
        {
            get { return this.rev; }
            set { this.rev = value; }
        }

        /// <summary>
        /// Whether to stamp the field.
        /// </summary>
        private bool stampType = false;
        /// <summary>
        /// Gets or sets whether to stamp the field.
        /// </summary>
        public bool StampType
        {
            get { return this.stampType; }
            set { this.stampType = value; }
        }

        /// <summary>
        /// The stamp template text.
        /// </summary>
        private string stampText = "";
        /// <summary>
        /// Gets or sets the stamp template text.
        /// </summary>
        public string StampText
        {
            get { return this.stampText; }
            set { this.stampText = value; }
        }

        /// <summary>
        /// The font to use for the text.
        /// </summary>
        private string stampFont = "Arial";
        /// <summary>
        /// Gets or sets the font to use for the stamp text.
        /// </summary>
        public string StampFont
        {
            get { return this.stampFont; }
            set { this.stampFont = value; }
        }
        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <value>The angle.</value>
        private int stampAngle = 0;

        public int StampAngle
        {
            get
            {
                return stampAngle;
            }
            set
            {
                stampAngle = value;
            }
        }

        /// <summary>
        /// The font size of the stamp text.
        /// </summary>
        private float stampFontSize = 12;
        /// <summary>
        /// Gets or sets the font size of the stamp text.
        /// </summary>
        public float StampFontSize
        {
            get { return this.stampFontSize; }
            set { this.stampFontSize = value; }
        }

        /// <summary>
        /// The fore color of the stamp text.
        /// </summary>
        private Color stampForeColor = Color.Black;
        /// <summary>
        /// Gets or sets the fore color of the stamp text.
        /// </summary>
        public Color StampForeColor
        {
            get { return this.stampForeColor; }
            set { this.stampForeColor = value; }
        }

        /// <summary>
        /// Whether to outline the stamp text.
        /// </summary>
        private bool stampOutline = false;
        /// <summary>
        /// Gets or sets whether to outline the text.
        /// </summary>
        public bool StampOutline
        {
            get { return this.stampOutline; }
            set { this.stampOutline = value; }
        }

        /// <summary>
        /// Whether to underline the stamp text.
        /// </summary>
        private bool stampUnderline = false;
        /// <summary>
        /// Gets or sets whether to underline the text.
        /// </summary>
        public bool StampUnderline
        {
            get { return this.stampUnderline; }
            set { this.stampUnderline = value; }
        }

        /// <summary>
        /// Whether to strikeout the stamp text.
        /// </summary>
        private bool stampStrikeout = false;
        /// <summary>
        /// Gets or sets whether to strikeout the text.
        /// </summary>
        public bool StampStrikeout
        {
            get { return this.stampStrikeout; }
            set { this.stampStrikeout = value; }
        }

        /// <summary>
        /// Wheter to bold the stamp text.
        /// </summary>
        private bool stampBold = false;
        /// <summary>
        /// Gets or sets whether to bold the text.
        /// </summary>
        public bool StampBold
        {
            get { return this.stampBold; }
            set { this.stampBold = value; }
        }

        /// <summary>
        /// Whether to italicize the stamp text.
        /// </summary>
        private bool stampItalic = false;
        /// <summary>
        /// Gets or sets whether to italicize the text.
        /// </summary>
        public bool StampItalic
        {
            get { return this.stampItalic; }
            set { this.stampItalic = value; }
        }

        /// <summary>
        /// The alignment of the stamp text.
        /// </summary>
        private int stampAlign = 0;
        /// <summary>
        /// Gets or sets the alignment of the text.
        /// </summary>
        public int StampAlign
        {
            get { return this.stampAlign; }
            set { this.stampAlign = value; }
        }

        /// <summary>
        /// The vertical alignment of the stamp text.
        /// </summary>
        private int stampVertAlign = 0;
        /// <summary>
        /// Gets or sets the vertical alignment of the text.
        /// </summary>
        public int StampVertAlign
        {
            get { return this.stampVertAlign; }
            set { this.stampVertAlign = value; }
        }

        /// <summary>
        /// The barcode type to display.
        /// </summary>
        private string stampBarCode = "";
        /// <summary>
        /// Gets or sets the barcode type to display the field as.
        /// </summary>
        public string StampBarCode
        {
            get { return this.stampBarCode; }
            set { this.stampBarCode = value; }
        }

        /// <summary>
        /// The barcode filter to apply to the image.
        /// </summary>
        private int stampBarcodeFilter = 0;
        /// <summary>
        /// Gets or sets the barcode filter to apply to the image.
        /// </summary>
        public int StampBarcodeFilter
        {
            get { return this.stampBarcodeFilter; }
            set { this.stampBarcodeFilter = value; }
        }

        /// <summary>
        /// The pages to apply this stamp, ie. 1-5,6,7,8,10-$
        /// </summary>
        private string stampPages = "1";
        /// <summary>
        /// Gets or sets the stamp pages, ie. 1-5,6,7,8,10-$
        /// </summary>
        public string StampPages
        {
            get { return this.stampPages; }
            set { this.stampPages = value; }
        }

        /// <summary>
        /// The dictionary of replace string values.
        /// </summary>
        private Dictionary<string, string> replace = new Dictionary<string, string>();
        /// <summary>
        /// Gets or sets the replace strings dictionary.
        /// </summary>
        public Dictionary<string, string> Replace
        {
            get { return this.replace; }
        }
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="SbcField"/> class with a name.
        /// </summary>
        /// <param name="name">The field name.</param>
        public SbcField(string name)
        {
            // The name is stored as given, without trimming. Throws if the name attribute is
            // missing, since Attributes["name"] is then null.
            this.name = name;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.Name;
        }

        #region Pitney Bowes

        /// <summary>
        /// Whether to apply Pitney Bowes to the image.
        /// </summary>
        private bool pitneyBowes = false;
        /// <summary>
        /// Gets or sets whether to apply Pitney Bowes to the image.
        /// </summary>
        public bool PitneyBowes
        {
            get { return this.pitneyBowes; }
            set { this.pitneyBowes = value; }
        }

        /// <summary>
        /// The value for the barcode to be set to.
        /// </summary>
        private int pbValue = 0;
        /// <summary>
        /// Gets or sets the value of the barcode.
        /// </summary>
        public int PbValue
        {
            get { return this.pbValue; }
            set { this.pbValue = value; }
        }

        /// <summary>
        /// Whether Pitney Bowes is reset each time to 1.
        /// </summary>
        private bool pbReset = true;
        /// <summary>
        /// Gets or sets whether to reset each time the barcode.
        /// </summary>
        public bool PbReset
        {
            get { return this.pbReset; }
            set { this.pbReset = value; }
        }
        #endregion


        /// <summary>
        /// Gets a new instance of the <see cref="SbcField"/> class built from an XML element passed.
        /// </summary>
        /// <param name="e">The xml element to get the field properties from.</param>
        /// <returns>The new field object.</returns>
        public static SbcField FromXml(XmlElement e)
        {
            // A missing name attribute makes Attributes return null and this line throw a
            // NullReferenceException.
            SbcField f = new SbcField(e.Attributes["name"].Value);

            XmlElement layoutValues = e["layout-values"];
            if (layoutValues != null)
            {
                // Each child of layout-values is cast to XmlElement, so a comment or whitespace
                // node here throws InvalidCastException.
                foreach (XmlElement layoutValue in layoutValues.ChildNodes)
                {
                    // Values that are empty after trimming are dropped by SetLayoutValue, so a
                    // load and save does not write blank entries back.
                    f.SetLayoutValue(layoutValue.Attributes["layout"].Value, layoutValue.Attributes["value"].Value);
                }
            }
            if (e.HasAttribute("lookup-defined"))
            {
                // Only the exact lowercase "yes" counts as true; "Yes" or "true" read as false.
                // The same rule applies to every yes/no flag in this method.
                f.lookupDefined = e.Attributes["lookup-defined"].Value == "yes";
            }
            if (e.HasAttribute("lookup-file"))
            {
                f.lookupFile = e.Attributes["lookup-file"].Value;
            }
            if (e.HasAttribute("lookup-type"))
            {
                // Numeric attributes go through int.Parse, so a value that is not an integer stops
                // the whole field from loading with a FormatException.
                f.lookupType = int.Parse(e.Attributes["lookup-type"].Value);
            }
            if (e.HasAttribute("lookup-text"))
            {
                f.lookupText = e.Attributes["lookup-text"].Value;
            }
            if (e.HasAttribute("lookup-replace"))
            {
                f.lookupReplace = e.Attributes["lookup-replace"].Value;
            }
            if (e.HasAttribute("delete"))
            {
                f.Delete = e.Attributes["delete"].Value == "yes";
            }
            if (e.HasAttribute("remove-characters"))
            {
                f.Remove = e.Attributes["remove-characters"].Value;
            }
            if (e.HasAttribute("regex"))
            {
                f.Regex = e.Attributes["regex"].Value;
            }
            if (e.HasAttribute("match"))
            {
                f.Match = int.Parse(e.Attributes["match"].Value);
            }
            if (e.HasAttribute("trim-start"))
            {
                f.TrimStart = e.Attributes["trim-start"].Value;
            }
            if (e.HasAttribute("trim-end"))
            {
                f.TrimEnd = e.Attributes["trim-end"].Value;
            }
            if (e.HasAttribute("block-start"))
            {
                f.BlockStart = e.Attributes["block-start"].Value == "yes";
            }
            if (e.HasAttribute("block-end"))
            {
                f.BlockEnd = e.Attributes["block-end"].Value == "yes";
            }
            if (e.HasAttribute("ignore-case"))
            {
                f.IgnoreCase = e.Attributes["ignore-case"].Value == "yes";
            }
            if (e.HasAttribute("remove-case"))
            {
                f.IgnoreRemove = e.Attributes["remove-case"].Value == "yes";
            }
            if (e.HasAttribute("remove-zero"))
            {
                f.RemoveZero = e.Attributes["remove-zero"].Value == "yes";
            }
            if (e.HasAttribute("remove-spaces"))
            {
                f.RemoveSpaces = e.Attributes["remove-spaces"].Value == "yes";
            }

            XmlElement rep = e["replace"];
            // The replace table is cleared even when the element is missing, so a new field ends
            // up with an empty table.
            f.Replace.Clear();
            if (rep != null)
            {
                foreach (XmlElement r in rep.ChildNodes)
                {
                    // Dictionary.Add throws on a duplicate key, so two pairs with the same key
                    // make the load fail.
                    f.Replace.Add(r.Attributes["key"].Value, r.Attributes["value"].Value);
                }
            }

            XmlElement sub = e["substring"];
            if (sub != null)
            {
                // Once a substring element is present, enable, from and to are all required; a
                // missing one throws.
                f.Substring = sub.Attributes["enable"].Value == "yes";
                f.SubstringFrom = int.Parse(sub.Attributes["from"].Value);
                f.SubstringTo = int.Parse(sub.Attributes["to"].Value);
                f.SubstringReverse = false;
                if (sub.HasAttribute("reverse"))
                {
                    f.SubstringReverse = sub.Attributes["reverse"].Value == "yes";
                }
                // The limits are clamped so both are at least 1. For example, from="0" and to="-3"
                // load as 1 and 1. No check keeps from at or below to.
                if (f.SubstringFrom < 1)
                {
                    f.SubstringFrom = 1;
                }
                if (f.SubstringTo < 1)
                {
                    f.SubstringTo = 1;
                }
            }

            // StampType comes only from the "stamp" attribute. A stamp child element without it is
            // still loaded, but the flag stays false.
            if (e.HasAttribute("stamp"))
            {
                f.StampType = e.Attributes["stamp"].Value == "yes";
            }

            XmlElement stamp = e["stamp"];
            if (stamp != null)
            {
                // Inside a stamp element every attribute is required except pitney-bowes,
                // pitney-bowes-reset, pb-value and angle; a missing one throws.
                f.stampAlign = int.Parse(stamp.Attributes["align"].Value);
                f.stampBarCode = stamp.Attributes["barcode"].Value;
                if (stamp.HasAttribute("pitney-bowes"))
                {
                    f.pitneyBowes = stamp.Attributes["pitney-bowes"].Value == "yes";
                }
                if (stamp.HasAttribute("pitney-bowes-reset"))
                {
                    f.pbReset = stamp.Attributes["pitney-bowes-reset"].Value == "yes";
                }
                if (stamp.HasAttribute("pb-value"))
                {
                    f.pbValue = int.Parse(stamp.Attributes["pb-value"].Value);
                }
                f.stampBarcodeFilter = int.Parse(stamp.Attributes["barcode-filter"].Value);
                f.stampBold = stamp.Attributes["bold"].Value == "yes";
                f.stampFont = stamp.Attributes["font"].Value;
                if (stamp.HasAttribute("angle"))
                {
                    f.stampAngle = int.Parse(stamp.Attributes["angle"].Value);
                }
                // The invariant culture matches how SaveXml writes font-size, so "10.5" reads the
                // same on any locale.
                f.stampFontSize = float.Parse(stamp.Attributes["font-size"].Value, CultureInfo.InvariantCulture);
                // The color is read as an HTML color string, the same form ColorTranslator.ToHtml
                // writes in SaveXml.
                f.stampForeColor = ColorTranslator.FromHtml(stamp.Attributes["color"].Value);
                f.stampItalic = stamp.Attributes["italic"].Value == "yes";
                f.stampOutline = stamp.Attributes["outline"].Value == "yes";
                f.stampText = stamp.Attributes["text"].Value;
                f.stampUnderline = stamp.Attributes["underline"].Value == "yes";
                f.stampStrikeout = stamp.Attributes["strikeout"].Value == "yes";
                f.stampVertAlign = int.Parse(stamp.Attributes["vertical-align"].Value);
                f.stampPages = stamp.Attributes["pages"].Value;
            }
            return f;
        }

        /// <summary>
        /// Convert this field object to XML and save it to the element.
        /// </summary>
        /// <param name="e">The element to save the field to.</param>
        public void SaveXml(XmlElement e)
        {
            // The layout-values element is always written, even with no entries, and FromXml
            // accepts it when empty.
            XmlElement layoutValues = e.OwnerDocument.CreateElement("layout-values");
            e.AppendChild(layoutValues);
            foreach (string key in this.layoutValues.Keys)
            {
                XmlElement layoutValue = e.OwnerDocument.CreateElement("layout-value");
                layoutValues.AppendChild(layoutValue);
                XmlAttribute a = e.OwnerDocument.CreateAttribute("layout");
                a.Value = key;
                layoutValue.Attributes.Append(a);
                XmlAttribute a2 = e.OwnerDocument.CreateAttribute("value");
                a2.Value = this.layoutValues[key];
                layoutValue.Attributes.Append(a2);
            }
            XmlAttribute a1 = e.OwnerDocument.CreateAttribute("name");
            a1.Value = this.Name;
            e.Attributes.Append(a1);
            XmlAttribute b1 = e.OwnerDocument.CreateAttribute("lookup-defined");
            b1.Value = this.LookupDefined ? "yes" : "no";
            e.Attributes.Append(b1);
            XmlAttribute c1 = e.OwnerDocument.CreateAttribute("lookup-file");
            c1.Value = this.LookupFile;
            e.Attributes.Append(c1);
            XmlAttribute d1 = e.OwnerDocument.CreateAttribute("lookup-type");
            d1.Value = this.LookupType.ToString();
            e.Attributes.Append(d1);
            XmlAttribute e1 = e.OwnerDocument.CreateAttribute("lookup-text");
            e1.Value = this.LookupText;
            e.Attributes.Append(e1);
            XmlAttribute f1 = e.OwnerDocument.CreateAttribute("lookup-replace");
            f1.Value = this.LookupReplace;
            e.Attributes.Append(f1);
            XmlAttribute g1 = e.OwnerDocument.CreateAttribute("delete");
            g1.Value = this.Delete ? "yes" : "no";
            e.Attributes.Append(g1);
            XmlAttribute h1 = e.OwnerDocument.CreateAttribute("remove-characters");
            h1.Value = this.Remove;
            e.Attributes.Append(h1);
            XmlAttribute i1 = e.OwnerDocument.CreateAttribute("regex");
            i1.Value = this.Regex;
            e.Attributes.Append(i1);
            XmlAttribute j1 = e.OwnerDocument.CreateAttribute("match");
            j1.Value = this.Match.ToString();
            e.Attributes.Append(j1);
            XmlAttribute k1 = e.OwnerDocument.CreateAttribute("trim-start");
            k1.Value = this.TrimStart;
            e.Attributes.Append(k1);
            XmlAttribute l1 = e.OwnerDocument.CreateAttribute("trim-end");
            l1.Value = this.TrimEnd;
            e.Attributes.Append(l1);
            XmlAttribute m1 = e.OwnerDocument.CreateAttribute("block-start");
            m1.Value = this.BlockStart ? "yes" : "no";
            e.Attributes.Append(m1);
            XmlAttribute b = e.OwnerDocument.CreateAttribute("block-end");
            b.Value = this.BlockEnd ? "yes" : "no";
            e.Attributes.Append(b);
            XmlAttribute c = e.OwnerDocument.CreateAttribute("ignore-case");
            c.Value = this.IgnoreCase ? "yes" : "no";
            e.Attributes.Append(c);
            XmlAttribute d = e.OwnerDocument.CreateAttribute("remove-case");
            d.Value = this.IgnoreRemove ? "yes" : "no";
            e.Attributes.Append(d);
            XmlAttribute f = e.OwnerDocument.CreateAttribute("remove-zero");
            f.Value = this.RemoveZero ? "yes" : "no";
            e.Attributes.Append(f);
            XmlAttribute g = e.OwnerDocument.CreateAttribute("remove-spaces");
            g.Value = this.RemoveSpaces ? "yes" : "no";
            e.Attributes.Append(g);
            XmlElement rep = e.OwnerDocument.CreateElement("replace");
            foreach (string key in this.Replace.Keys)
            {
                XmlElement pair = e.OwnerDocument.CreateElement("pair");
                XmlAttribute a = e.OwnerDocument.CreateAttribute("key");
                a.Value = key;
                pair.Attributes.Append(a);
                XmlAttribute a2 = e.OwnerDocument.CreateAttribute("value");
                a2.Value = this.Replace[key];
                pair.Attributes.Append(a2);
                rep.AppendChild(pair);
            }
            e.AppendChild(rep);
            XmlElement sub = e.OwnerDocument.CreateElement("substring");
            XmlAttribute a3 = e.OwnerDocument.CreateAttribute("enable");
            a3.Value = this.Substring ? "yes" : "no";
            sub.Attributes.Append(a3);
            XmlAttribute a4 = e.OwnerDocument.CreateAttribute("from");
            a4.Value = this.SubstringFrom.ToString();
            sub.Attributes.Append(a4);
            XmlAttribute a5 = e.OwnerDocument.CreateAttribute("to");
            a5.Value = this.SubstringTo.ToString();
            sub.Attributes.Append(a5);
            XmlAttribute a6 = e.OwnerDocument.CreateAttribute("reverse");
            a6.Value = this.SubstringReverse ? "yes" : "no";
            sub.Attributes.Append(a6);
            e.AppendChild(sub);
            XmlAttribute a7 = e.OwnerDocument.CreateAttribute("stamp");
            a7.Value = this.StampType ? "yes" : "no";
            e.Attributes.Append(a7);
            // Stamp settings are written only when stamping is on. A field saved with the stamp
            // off and loaded again falls back to the default stamp settings.
            if (this.stampType)
            {
                XmlElement st = e.OwnerDocument.CreateElement("stamp");
                XmlAttribute a8 = e.OwnerDocument.CreateAttribute("align");
                a8.Value = this.stampAlign.ToString();
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("barcode");
                a8.Value = this.stampBarCode;
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("pitney-bowes");
                a8.Value = this.pitneyBowes ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("pitney-bowes-reset");
                a8.Value = this.pbReset ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("pb-value");
                a8.Value = this.pbValue.ToString();
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("barcode-filter");
                a8.Value = this.stampBarcodeFilter.ToString();
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("bold");
                a8.Value = this.stampBold ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("angle");
                a8.Value = this.stampAngle.ToString();
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("font");
                a8.Value = this.stampFont;
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("font-size");
                // The invariant culture is used so FromXml can read the number back on a machine
                // with a different locale.
                a8.Value = this.stampFontSize.ToString(CultureInfo.InvariantCulture);
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("color");
                // The color is stored in HTML form; named or system colors may be written as
                // names, which ColorTranslator.FromHtml accepts.
                a8.Value = ColorTranslator.ToHtml(this.stampForeColor);
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("italic");
                a8.Value = this.stampItalic ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("outline");
                a8.Value = this.stampOutline ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("strikeout");
                a8.Value = this.stampStrikeout ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("text");
                a8.Value = this.stampText;
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("underline");
                a8.Value = this.stampUnderline ? "yes" : "no";
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("vertical-align");
                a8.Value = this.stampVertAlign.ToString();
                st.Attributes.Append(a8);
                a8 = e.OwnerDocument.CreateAttribute("pages");
                a8.Value = this.stampPages;
                st.Attributes.Append(a8);
                e.AppendChild(st);
            }
        }
    }
}
