/*
 * Collects decoded barcodes as four parallel lists of text, type, rectangle and scan direction
 * that share one index per barcode. Every add appends to all four lists and Clear empties all
 * four, so an index refers to the same barcode in each list. The index getters return a None or
 * empty value instead of throwing when the index is out of range. The array properties return
 * copies made by ToArray.
 */
using System;
using System.Security.Cryptography;
using System.Drawing;
using System.Collections.Generic;
using Vintasoft.Barcode;

namespace GalraBex
{
    public class BarcodeResults
    {
        public static BarcodeResults Empty = new BarcodeResults();
        List<string> texts = new List<string> ();
        List<System.Drawing.RectangleF> rectangles = new List<RectangleF> ();
        List<Vintasoft.Barcode.BarcodeType> types = new List<BarcodeType>();
        List<ScanDirection> directions = new List<ScanDirection>();
        public string[] Texts { get { return texts.ToArray(); } }
        public Vintasoft.Barcode.ScanDirection[] Directions { get { return directions.ToArray(); } }
        /// <summary>
        /// Joins all texts with single spaces and trims the end, so ["A","B"] gives "A B" and no
        /// barcodes give an empty string.
        /// </summary>
        public string GetText ()
        {
            string rtn = "";
            foreach (string s in texts)
                rtn += s + " ";
            return rtn.Trim();
        }
        public string GetText (int index)
        {
            if (index < 0 || index > texts.Count - 1)
                return "";
            return texts[index];
        }
        public Vintasoft.Barcode.BarcodeType GetType (int index)
        {
            if (index < 0 || index > types.Count - 1)
                return BarcodeType.None;
            return types[index];
        }
        public Vintasoft.Barcode.ScanDirection GetDirection (int index)
        {
            if (index < 0 || index > directions.Count - 1)
                return ScanDirection.None;
            return directions[index];
        }
        public System.Drawing.RectangleF GetRectangle (int index)
        {
            if (index < 0 || index > rectangles.Count - 1)
                return Rectangle.Empty;
            return rectangles[index];
        }
        public System.Drawing.RectangleF[] Rectangles { get { return rectangles.ToArray(); } }
        public Vintasoft.Barcode.BarcodeType[] Types { get { return types.ToArray(); } }
        public int Count { get { return texts.Count; } }
        /// <summary>
        /// Adds the text with placeholder type, direction and rectangle so the other lists keep the
        /// same length as texts.
        /// </summary>
        public void AddText (string text)
        {
            texts.Add(text);
            directions.Add(ScanDirection.None);
            types.Add(BarcodeType.None);
            rectangles.Add(System.Drawing.Rectangle.Empty);
        }
        public void Clear ()
        {
            texts.Clear();
            directions.Clear();
            types.Clear();
            rectangles.Clear();
        }
        public void Addbarcode (string text, ScanDirection direction, BarcodeType type, 
            System.Drawing.RectangleF rect, string field)
        {
            // Field keeps only the value passed by the latest call, not one value per barcode.
            this.Field = field;
            texts.Add(text);
            directions.Add(direction);
            types.Add(type);
            rectangles.Add(rect);
        }
        public string Field { get; set; } = "";
    }
}
