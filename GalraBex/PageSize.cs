/*
 * Holds a page's size, rotation, page number (-1 until set) and removed flag.
 */
using System;
using System.Drawing;

namespace GalraBex
{
    public class PageSize
    {
        public SizeF Size = SizeF.Empty;
        public int Rotation = 0;
        public Int32 Page = -1;
        public bool Removed = false;
    }
}
