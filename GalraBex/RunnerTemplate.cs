/*
 * Holds one template's settings under a template name and layout name fixed at construction:
 * document properties, data and output locations, scan and split options, output format switches
 * and four separate condition objects. The per-key dictionaries and the two area lists are exposed
 * through getter-only properties, so callers fill and read them in place rather than replacing
 * them. Scalar settings, the conditions, BarcodeData and the PageShifts array can be replaced
 * through setters. Layout names are collected in realLayouts and read back through GetAllLayouts
 * and CheckLayout.
 */
using SBCLogic;
using System;
using System.Collections.Generic;
using Vintasoft.Barcode;

namespace GalraBex {
    //==========================================================================
    public class RunnerTemplate {

        /// <summary>
        /// BarcodeData stays null until a caller assigns it, so code that reads it has to handle
        /// null.
        /// </summary>
        public bool SourceProps { get; set; } = false;
        public string DateFormat { get; set; } = "";
        public string TimeFormat { get; set; } = "";
        public BarcodeData BarcodeData { get; set; } = null;

        /// <summary>
        /// The document property strings are public fields rather than properties, so they can be
        /// written without going through any accessor; the last two share one non-empty default and
        /// the first four start empty.
        /// </summary>
        public string Title = "";
        public string Author = "";
        public string Subject = "";
        public string Keywords = "";
        public string Application = "SplitBarcode";
        public string Producer = "SplitBarcode";

        /// <summary>
        /// Both names are assigned only by the constructor and have no setters, so a template keeps
        /// the same names for its lifetime.
        /// </summary>
        private string templateName = "";
        private string layoutName = "";

        private string dataFolder = "";
        private string dataFileName = "";

        private bool single = false;
        private bool link = false;
        private bool auto = false;
        /// <summary>
        /// Scan starts at 5; neither this setting nor any other numeric setting in this class is
        /// range-checked.
        /// </summary>
        private int scan = 5;

        private bool pageImage = false;
        private bool white = false;
        /// <summary>
        /// Perc starts at 95.0 and is stored as given, without clamping.
        /// </summary>
        private float perc = 95.0f;
        private string xmlName = "";

        private bool splitDocument = false;
        private bool removeBlank = false;
        private bool checkText = false;
        private bool removePages = false;
        /// <summary>
        /// Pages and SplitCount both start at 1; their setters accept any int, including zero and
        /// negative values.
        /// </summary>
        private int pages = 1;
        private bool splitPages = false;
        private bool splitOnChange = false;
        private bool splitOnCondition = false;
        private int splitCount = 1;
        private string splitArea = "";
        /// <summary>
        /// The decimal separator defaults to a period and the thousands separator starts empty;
        /// this class only stores them and formats no numbers itself.
        /// </summary>
        private string decimalSeparator = ".";
        private string thousandsSeparator = "";

        private string outputFolder = "";
        /// <summary>
        /// The default file name is a token wrapped in percent signs; it is stored unchanged, with
        /// no substitution done here.
        /// </summary>
        private string fileName = "%FILENAME%";
        /// <summary>
        /// XML output and both header flags default to on, while XLSX and CSV output default to
        /// off.
        /// </summary>
        private bool xmlOutput = true;
        private bool xmlRelative = true;
        private bool xlsxOutput = false;
        private bool csvOutput = false;
        private string csvExt = "csv";
        private string idxSyntax = "";
        /// <summary>
        /// The index separator defaults to a semicolon and the delimiter to a double quote.
        /// </summary>
        private string idxSep = ";";
        private string idxDelim = "\"";
        private string sheetName = "SplitBarcode";
        private bool xlsxHeader = true;
        private bool csvHeader = true;

        /// <summary>
        /// Each of the four conditions gets its own instance built from identical arguments, so
        /// changing one in place leaves the others untouched.
        /// </summary>
        private SbcCondition conditions = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);
        private SbcCondition splitConditions = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);
        private SbcCondition groupConditions = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);
        private SbcCondition dataConditions = new SbcCondition(false, "", "Root", "", "", "", false, "", false, 2);

        /// <summary>
        /// Internal, so code in the same assembly adds layout names directly; the HashSet keeps one
        /// entry when the same name is added twice.
        /// </summary>
        internal HashSet<string> realLayouts = new HashSet<string>();

        /// <summary>
        /// The list object is created once and has no setter, so every caller of AreaList works on
        /// this same list.
        /// </summary>
        private List<RunnerArea> areaList = new List<RunnerArea>();

        private int existing = 0;
        /// <summary>
        /// DateTime.MinValue is the starting value and stays until FileDate is assigned.
        /// </summary>
        private DateTime fileDate = DateTime.MinValue;
        /// <summary>
        /// The array is null until PageShifts is set, so readers have to check for null before
        /// indexing.
        /// </summary>
        private int[] pageShifts = null;
        private List<RunnerArea> stampList = new List<RunnerArea>();
        private Dictionary<int, string> allowed = new Dictionary<int, string>();
        /// <summary>
        /// Each dictionary from here on holds one setting per int key and starts empty; a missing
        /// key throws KeyNotFoundException through the indexer, so readers need TryGetValue or
        /// ContainsKey.
        /// </summary>
        private Dictionary<int, string> removed = new Dictionary<int, string>();
        private Dictionary<int, string> regex = new Dictionary<int, string>();
        /// <summary>
        /// This map is exposed under the property name Match, not Matches.
        /// </summary>
        private Dictionary<int, int> matches = new Dictionary<int, int>();
        private Dictionary<int, string> trimStart = new Dictionary<int, string>();
        private Dictionary<int, string> trimEnd = new Dictionary<int, string>();
        private Dictionary<int, bool> blockStart = new Dictionary<int, bool>();
        private Dictionary<int, bool> blockEnd = new Dictionary<int, bool> ();
        private Dictionary<int, bool> ignoreCase = new Dictionary<int, bool>();
        private Dictionary<int, bool> removeCase = new Dictionary<int, bool>();
        private Dictionary<int, bool> removeZero = new Dictionary<int, bool>();
        private Dictionary<int, bool> removeSpaces = new Dictionary<int, bool>();
        /// <summary>
        /// Only the outer dictionaries are created here; the inner string-to-string dictionaries
        /// for each key come from callers.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> replace = new Dictionary<int, Dictionary<string, string>>();
        private Dictionary<int, Dictionary<string, string>> lookup = new Dictionary<int, Dictionary<string, string>>();
        private Dictionary<int, bool> substring = new Dictionary<int, bool>();
        /// <summary>
        /// Nothing here ties the four substring maps together, so a key can be present in one of
        /// them and absent from the others.
        /// </summary>
        private Dictionary<int, int> substringFrom = new Dictionary<int, int>();
        private Dictionary<int, int> substringTo = new Dictionary<int, int>();
        private Dictionary<int, bool> substringReverse = new Dictionary<int, bool>();
        private Dictionary<int, Dictionary<string, string>> layoutValues = new Dictionary<int, Dictionary<string, string>>();

        //----------------------------------------------------------------------
        // constructor
        public RunnerTemplate(string templateName, string layoutName) : base() {
            // Neither name is checked for null or empty.
            this.templateName = templateName;
            this.layoutName = layoutName;
        }

        //======================================================================
        public string TemplateName {
            get { return templateName; }
        }

        public string LayoutName {
            get { return layoutName; }
        }

        //======================================================================
        public string DataFolder {
            // The data and output paths are stored as given; this class does not check or create
            // folders.
            get { return dataFolder; }
            set { dataFolder = value; }
        }

        public string DataFileName {
            get { return dataFileName; }
            set { dataFileName = value; }
        }

        //----------------------------------------------------------------------
        public bool Single {
            // Single, Link and Auto are independent flags; setting one does not change the others.
            get { return single; }
            set { single = value; }
        }

        public bool Link {
            get { return link; }
            set { link = value; }
        }

        public bool Auto {
            get { return auto; }
            set { auto = value; }
        }

        public int Scan {
            get { return scan; }
            set { scan = value; }
        }

        //----------------------------------------------------------------------
        public bool PageImage {
            get { return pageImage; }
            set { pageImage = value; }
        }

        public bool White {
            get { return white; }
            set { white = value; }
        }

        public float Perc {
            get { return perc; }
            set { perc = value; }
        }

        public string XmlName {
            get { return xmlName; }
            set { xmlName = value; }
        }

        //----------------------------------------------------------------------
        public bool SplitDocument {
            // The split and remove switches are stored separately with no check between them, so
            // any combination can be set at once.
            get { return splitDocument; }
            set { splitDocument = value; }
        }

        public bool RemoveBlank {
            get { return removeBlank; }
            set { removeBlank = value; }
        }

        public bool CheckText {
            get { return checkText; }
            set { checkText = value; }
        }

        public bool RemovePages {
            get { return removePages; }
            set { removePages = value; }
        }

        public int Pages {
            get { return pages; }
            set { pages = value; }
        }

        public bool SplitPages {
            get { return splitPages; }
            set { splitPages = value; }
        }

        public bool SplitOnChange {
            get { return splitOnChange; }
            set { splitOnChange = value; }
        }

        public bool SplitOnCondition {
            get { return splitOnCondition; }
            set { splitOnCondition = value; }
        }

        public int SplitCount {
            get { return splitCount; }
            set { splitCount = value; }
        }

        public string SplitArea {
            get { return splitArea; }
            set { splitArea = value; }
        }

        public string DecimalSeparator {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        public string ThousandsSeparator {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }

        //----------------------------------------------------------------------
        public string OutputFolder {
            get { return outputFolder; }
            set { outputFolder = value; }
        }

        public string FileName {
            get { return fileName; }
            set { fileName = value; }
        }

        public bool XmlOutput {
            get { return xmlOutput; }
            set { xmlOutput = value; }
        }

        public bool XmlRelative {
            get { return xmlRelative; }
            set { xmlRelative = value; }
        }

        public bool XlsxOutput {
            get { return xlsxOutput; }
            set { xlsxOutput = value; }
        }

        public bool CsvOutput {
            get { return csvOutput; }
            set { csvOutput = value; }
        }

        public string CsvExt {
            get { return csvExt; }
            set { csvExt = value; }
        }

        public string IdxSyntax {
            get { return idxSyntax; }
            set { idxSyntax = value; }
        }

        public string IdxSep {
            get { return idxSep; }
            set { idxSep = value; }
        }

        public string IdxDelim {
            get { return idxDelim; }
            set { idxDelim = value; }
        }

        public string SheetName {
            get { return sheetName; }
            set { sheetName = value; }
        }

        public bool XlsxHeader {
            get { return xlsxHeader; }
            set { xlsxHeader = value; }
        }

        public bool CsvHeader {
            get { return csvHeader; }
            set { csvHeader = value; }
        }

        //----------------------------------------------------------------------
        public SbcCondition Conditions {
            // The setter replaces the condition instance outright and stores null as given.
            get { return conditions; }
            set { conditions = value; }
        }

        public SbcCondition SplitConditions {
            get { return splitConditions; }
            set { splitConditions = value; }
        }

        public SbcCondition GroupConditions {
            get { return groupConditions; }
            set { groupConditions = value; }
        }

        public SbcCondition DataConditions {
            get { return dataConditions; }
            set { dataConditions = value; }
        }

        //======================================================================
        public string[] GetAllLayouts() {

            // Copying into a new array gives a snapshot, so changes to the returned array do not
            // touch realLayouts; the element order follows HashSet enumeration, which does not
            // guarantee insertion order.
            List<string> list = new List<string>();

            foreach(string layout in realLayouts) {
                list.Add(layout);
            }

            return list.ToArray();
        }

        //----------------------------------------------------------------------
        public bool CheckLayout(string name) {
            // Lookup uses the set's default string comparer, so the match is ordinal and
            // case-sensitive.
            return realLayouts.Contains(name);
        }

        //======================================================================
        public List<RunnerArea> AreaList {
            // The live list is returned, so callers add or remove areas directly on it.
            get { return areaList; }
        }

        public int Existing {
            get { return existing; }
            set { existing = value; }
        }

        public DateTime FileDate {
            get { return fileDate; }
            set { fileDate = value; }
        }

        public int[] PageShifts {
            // The getter returns the stored array itself, so element changes made by one holder
            // are seen by every other holder.
            get { return pageShifts; }
            set { pageShifts = value; }
        }

        public List<RunnerArea> StampList {
            // Like AreaList, this returns the live list, and stamp areas are added to it in place.
            get { return stampList; }
        }

        public Dictionary<int, Dictionary<string, string>> LayoutValues {
            // This per-key map of dictionaries is separate from RunnerArea.LayoutValues; nothing
            // in this class copies values between them.
            get { return layoutValues; }
        }

        public Dictionary<int, string> Removed {
            get { return removed; }
        }

        public Dictionary<int, string> Regex {
            // The strings are stored as given; nothing here compiles them or checks their syntax.
            get { return regex; }
        }

        public Dictionary<int, int> Match {
            get { return matches; }
        }

        public Dictionary<int, string> TrimStart {
            // TrimStart and TrimEnd each hold one string per key; this class applies no trimming
            // itself.
            get { return trimStart; }
        }

        public Dictionary<int, string> TrimEnd {
            get { return trimEnd; }
        }

        public Dictionary<int, bool> BlockStart {
            get { return blockStart; }
        }

        public Dictionary<int, bool> BlockEnd {
            get { return blockEnd; }
        }

        public Dictionary<int, bool> IgnoreCase {
            // The four flag maps are independent, so a key can be true in one and missing from
            // another.
            get { return ignoreCase; }
        }

        public Dictionary<int, bool> RemoveCase {
            get { return removeCase; }
        }

        public Dictionary<int, bool> RemoveZero {
            get { return removeZero; }
        }

        public Dictionary<int, bool> RemoveSpaces {
            get { return removeSpaces; }
        }

        public Dictionary<int, Dictionary<string, string>> Replace {
            // Replace and Lookup share the same nested shape but are separate maps, so an entry in
            // one does not appear in the other.
            get { return replace; }
        }

        public Dictionary<int, Dictionary<string, string>> Lookup {
            get { return lookup; }
        }

        public Dictionary<int, bool> Substring {
            get { return substring; }
        }

        public Dictionary<int, int> SubstringFrom {
            // SubstringFrom and SubstringTo are stored as given ints, with no check that from is
            // not greater than to.
            get { return substringFrom; }
        }

        public Dictionary<int, int> SubstringTo {
            get { return substringTo; }
        }

        public Dictionary<int, bool> SubstringReverse {
            // The reverse flag is stored apart from the range maps, and its presence does not
            // require matching from or to entries.
            get { return substringReverse; }
        }
    }
}
