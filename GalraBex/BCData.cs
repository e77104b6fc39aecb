/*
 * Holds one decoded barcode's type, text, bounding rectangle and scan direction, each starting at
 * an empty or None value.
 */
using System;

namespace GalraBex
{
    public class BCData
    {
        public Vintasoft.Barcode.BarcodeType Type = Vintasoft.Barcode.BarcodeType.None;
        public string Text = "";
        public System.Drawing.RectangleF Rectangle = System.Drawing.RectangleF.Empty;
        public Vintasoft.Barcode.ScanDirection Direction = Vintasoft.Barcode.ScanDirection.None;
    }
}
