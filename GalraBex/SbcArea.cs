/*
 * Holds one area of a runner template as plain settable properties with no checks, so any page,
 * rectangle, alignment or stamp value is stored as given. An instance is built either empty, with
 * the start values below, or from an old-format "area" element that supplies only the name.
 */
using System.Drawing;
using System.Xml;

namespace GalraBex {
    //--------------------------------------------------------------------------
    /// <summary>
    /// One area of a runner template: the field's name, page (0-based, -1 = no area) and
    /// rectangle in millimetres, its value rule and its stamp settings. Defaults are those of
    /// SbcField.
    /// </summary>
    public class SbcArea {

        /// <summary>
        /// Starts as an empty string rather than null, so callers can compare or concatenate the
        /// name without a null check.
        /// </summary>
        private string name = "";
        /// <summary>
        /// -1 is only the start value; the setter accepts any integer, including other negatives.
        /// </summary>
        private int page = -1;
        /// <summary>
        /// RectangleF is a struct, so Rect returns a copy. To change it, a caller assigns a whole
        /// new rectangle, since setting Rect.X directly does not compile.
        /// </summary>
        private RectangleF rect = RectangleF.Empty;
        private string defaultText = "";
        /// <summary>
        /// Stored separately from page and rect; nothing here keeps the three in step.
        /// </summary>
        private bool hasArea = false;
        /// <summary>
        /// Kept as plain text; nothing here compiles or checks the pattern.
        /// </summary>
        private string regex = "";
        private string stampName = "";
        private string stampText = "";
        /// <summary>
        /// The font name is not checked against installed fonts here; the size defaults to 12.
        /// </summary>
        private string stampFont = "Arial";
        private float stampFontSize = 12;
        /// <summary>
        /// A whole number stored without normalising, so 370 stays 370.
        /// </summary>
        private int stampAngle = 0;
        /// <summary>
        /// Color is a struct, so the getter and setter copy the value.
        /// </summary>
        private Color stampForeColor = Color.Black;
        private bool stampOutline = false;
        private bool stampUnderline = false;
        private bool stampStrikeout = false;
        private bool stampBold = false;
        private bool stampItalic = false;
        /// <summary>
        /// Plain integers starting at 0; their meaning is set by the code that reads them.
        /// </summary>
        private int stampAlign = 0;
        private int stampVertAlign = 0;
        private string stampBarCode = "";
        /// <summary>
        /// Kept as text, "1" by default, and not parsed here.
        /// </summary>
        private string stampPages = "1";
        private bool pitneyBowes = false;
        /// <summary>
        /// Starts at 0 with the reset flag on.
        /// </summary>
        private int pbValue = 0;
        private bool pbReset = true;

        //----------------------------------------------------------------------
        // constructor
        public SbcArea() {
        }

        //----------------------------------------------------------------------
        // constructor: an <area> element of the old template format, of which only the name
        // is known.
        public SbcArea(XmlElement area) {
            // Attributes["name"] returns null when the attribute is absent. A missing name
            // therefore leaves "", and every other property keeps its default whatever else the
            // element holds.
            XmlAttribute attr = area.Attributes["name"];
            if (attr != null) {
                name = attr.Value;
            }
        }

        //----------------------------------------------------------------------
        public string Name {
            get { return name; }
            set { name = value; }
        }

        //----------------------------------------------------------------------
        public int Page {
            // Not checked against HasArea or Rect when set.
            get { return page; }
            set { page = value; }
        }

        //----------------------------------------------------------------------
        public RectangleF Rect {
            get { return rect; }
            set { rect = value; }
        }

        //----------------------------------------------------------------------
        public string DefaultText {
            get { return defaultText; }
            set { defaultText = value; }
        }

        //----------------------------------------------------------------------
        public bool HasArea {
            get { return hasArea; }
            set { hasArea = value; }
        }

        //----------------------------------------------------------------------
        public string Regex {
            get { return regex; }
            set { regex = value; }
        }

        //----------------------------------------------------------------------
        public string StampName {
            get { return stampName; }
            set { stampName = value; }
        }

        //----------------------------------------------------------------------
        public string StampText {
            get { return stampText; }
            set { stampText = value; }
        }

        //----------------------------------------------------------------------
        public string StampFont {
            get { return stampFont; }
            set { stampFont = value; }
        }

        //----------------------------------------------------------------------
        public float StampFontSize {
            get { return stampFontSize; }
            // A float, so fractional sizes such as 10.5 are kept as given.
            set { stampFontSize = value; }
        }

        //----------------------------------------------------------------------
        public int StampAngle {
            get { return stampAngle; }
            set { stampAngle = value; }
        }

        //----------------------------------------------------------------------
        public Color StampForeColor {
            get { return stampForeColor; }
            set { stampForeColor = value; }
        }

        //----------------------------------------------------------------------
        public bool StampOutline {
            get { return stampOutline; }
            set { stampOutline = value; }
        }

        //----------------------------------------------------------------------
        public bool StampUnderline {
            get { return stampUnderline; }
            set { stampUnderline = value; }
        }

        //----------------------------------------------------------------------
        public bool StampStrikeout {
            get { return stampStrikeout; }
            set { stampStrikeout = value; }
        }

        //----------------------------------------------------------------------
        public bool StampBold {
            get { return stampBold; }
            set { stampBold = value; }
        }

        //----------------------------------------------------------------------
        public bool StampItalic {
            get { return stampItalic; }
            set { stampItalic = value; }
        }

        //----------------------------------------------------------------------
        public int StampAlign {
            get { return stampAlign; }
            set { stampAlign = value; }
        }

        //----------------------------------------------------------------------
        public int StampVertAlign {
            get { return stampVertAlign; }
            set { stampVertAlign = value; }
        }

        //----------------------------------------------------------------------
        public string StampBarCode {
            get { return stampBarCode; }
            set { stampBarCode = value; }
        }

        //----------------------------------------------------------------------
        public string StampPages {
            get { return stampPages; }
            // Replaced as a whole string; no page list is built from it here.
            set { stampPages = value; }
        }

        //----------------------------------------------------------------------
        public bool PitneyBowes {
            get { return pitneyBowes; }
            set { pitneyBowes = value; }
        }

        //----------------------------------------------------------------------
        public int PbValue {
            get { return pbValue; }
            set { pbValue = value; }
        }

        //----------------------------------------------------------------------
        public bool PbReset {
            get { return pbReset; }
            set { pbReset = value; }
        }
    }
}
