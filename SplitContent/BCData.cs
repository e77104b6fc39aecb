/*
 * Holds one barcode's type, text, bounding rectangle, page, scan direction and images, and orders
 * these records by page and then by vertical position.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using Vintasoft.Barcode;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Pdf;

namespace SplitContent
{
    class BCData : IComparable
    {
        public int CompareTo(object obj)
        {
            BCData c = obj as BCData;
            // On the same page the smaller Top sorts first, so Top 10 precedes Top 50; across
            // pages, page index alone decides.
            if (c.Pageindex == Pageindex) return this.Rectangle.Top.CompareTo(c.Rectangle.Top);
            else
                return this.Pageindex.CompareTo(c.Pageindex);

        }

        public BarcodeType Type = BarcodeType.None;
        public string Text = "";
        public RectangleF Rectangle = RectangleF.Empty;
        public int Pageindex = -1;
        public ScanDirection Direction = ScanDirection.None;
        public List<VintasoftImage> Images = new List<VintasoftImage>();
    }
}
