using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using GalraBex;
using Vintasoft.Barcode;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.Pdf.Tree;

namespace SplitContent
{
    /// <summary>
    /// Splits a document by its content: the pages are cut into blocks at blank gaps, a block
    /// holding a barcode that matches the split key starts a new document, and the blocks of each
    /// document are laid out again on A4 or A3 pages.
    /// </summary>
    public class ContentSplit
    {
        public enum pSize { A4, A3 }

        /// <summary>Folder the documents are written to.</summary>
        public string OutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>Document name with %DATE% %TIME% %WSNAME% %USERNAME% %FILENAME% %BARCODE%.</summary>
        public string OutputDocname = "%FILENAME%";
        /// <summary>Band at the top of each input page that is left out, in mm.</summary>
        public float PageHeader = 0;
        /// <summary>Band at the bottom of each input page that is left out, in mm.</summary>
        public float PageFooter = 0;
        /// <summary>Dots per inch the input pages are read at.</summary>
        public float RenderResolution = 300;
        public pSize PageSize = pSize.A3;
        /// <summary>Margins of the output pages, in mm.</summary>
        public float BorderTop = 10;
        public float BorderBottom = 10;
        /// <summary>Space between blocks on the output pages, in mm.</summary>
        public float BlocksSpace = 2;
        /// <summary>Percentage of dark pixels under which a pixel row counts as blank.</summary>
        public float BorderNoisePerc = 0.5f;
        /// <summary>The barcode types that are read.</summary>
        public List<BarcodeType> Barcodes = new List<BarcodeType>();
        /// <summary>
        /// Pattern (wildcards as in conditions: * ? #) a barcode must match to start a document;
        /// empty means any barcode of the chosen types.
        /// </summary>
        public string SplitKey = "";

        /// <summary>A horizontal strip of one input page with its barcodes.</summary>
        internal class Block
        {
            public int Page;
            public int Top;
            public int Bottom;
            public List<BCData> Codes = new List<BCData>();
        }

        /// <summary>
        /// The runs of pixel rows with dark pixels between the header and footer bands, as [top,
        /// bottom) pairs, so a text line stays whole with the thin rows of its descenders. A run
        /// where no row's share of dark pixels reaches BorderNoisePerc is noise and left out.
        /// </summary>
        internal List<int[]> FindBlocks(Bitmap bmp, float dpi)
        {
            int w = bmp.Width, h = bmp.Height;
            int first = (int)(PageHeader / 25.4f * dpi);
            int last = h - (int)(PageFooter / 25.4f * dpi);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] buf = new byte[data.Stride * h];
            Marshal.Copy(data.Scan0, buf, 0, buf.Length);
            bmp.UnlockBits(data);
            List<int[]> blocks = new List<int[]>();
            int start = -1;
            bool content = false;
            for (int y = Math.Max(0, first); y < Math.Min(h, last); y++)
            {
                int dark = 0;
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 4;
                    if (buf[i] * 114 + buf[i + 1] * 587 + buf[i + 2] * 299 < 128000)
                        dark++;
                }
                if (dark > 0 && start < 0)
                {
                    start = y;
                    content = false;
                }
                content |= dark > 0 && dark * 100f / w >= BorderNoisePerc;
                if (dark == 0 && start >= 0)
                {
                    if (content)
                        blocks.Add(new int[] { start, y });
                    start = -1;
                }
            }
            if (start >= 0 && content)
                blocks.Add(new int[] { start, Math.Min(h, last) });
            return blocks;
        }

        /// <summary>
        /// True when a barcode's text starts a new document.
        /// </summary>
        internal bool IsKey(string text)
        {
            return SplitKey.Length == 0 || VintaEngine.MatchWild(SplitKey, text) > 0;
        }

        /// <summary>
        /// Splits file and writes the documents; returns each as "path|barcode". Without tested,
        /// each document carries the trial stamp.
        /// </summary>
        public List<string> Process(string file, bool tested)
        {
            List<string> outputs = new List<string>();
            List<Bitmap> pages = new List<Bitmap>();
            List<Block> blocks = new List<Block>();
            using (PdfDocument pdf = new PdfDocument(file))
            {
                pdf.RenderingSettings.Resolution = new Resolution(RenderResolution, RenderResolution);
                for (int p = 0; p < pdf.Pages.Count; p++)
                {
                    VintasoftImage im = pdf.Pages[p].Render();
                    pages.Add(im.Bitmap);
                    List<BCData> codes = ReadBarcodes(im, p);
                    foreach (int[] b in FindBlocks(im.Bitmap, RenderResolution))
                    {
                        Block block = new Block { Page = p, Top = b[0], Bottom = b[1] };
                        foreach (BCData c in codes)
                        {
                            if (c.Rectangle.Top >= b[0] && c.Rectangle.Bottom <= b[1])
                                block.Codes.Add(c);
                        }
                        blocks.Add(block);
                    }
                }
            }

            // A block with a key barcode starts a document; blocks before the first key form
            // a document of their own.
            List<Block> current = new List<Block>();
            string key = "";
            foreach (Block b in blocks)
            {
                BCData k = b.Codes.Find(c => IsKey(c.Text));
                if (k != null && current.Count > 0)
                {
                    outputs.Add(Write(file, current, pages, key, tested));
                    current = new List<Block>();
                }
                if (k != null)
                    key = k.Text;
                current.Add(b);
            }
            if (current.Count > 0)
                outputs.Add(Write(file, current, pages, key, tested));
            foreach (Bitmap b in pages)
                b.Dispose();
            return outputs;
        }

        List<BCData> ReadBarcodes(VintasoftImage im, int page)
        {
            List<BCData> res = new List<BCData>();
            if (Barcodes.Count == 0)
                return res;
            using (BarcodeReader br = new BarcodeReader())
            {
                br.Settings.ScanDirection = ScanDirection.Horizontal | ScanDirection.Vertical | ScanDirection.InvertedHorizontal | ScanDirection.InvertedVertical;
                br.Settings.ScanBarcodeTypes = BarcodeType.None;
                foreach (BarcodeType t in Barcodes)
                    br.Settings.ScanBarcodeTypes |= t;
                using (VintasoftBitmap vb = im.GetAsVintasoftBitmap())
                {
                    foreach (IBarcodeInfo bc in br.ReadBarcodes(vb))
                    {
                        res.Add(new BCData { Type = bc.BarcodeType, Text = bc.Value, Rectangle = bc.Region.Rectangle, Pageindex = page, Direction = bc.Direction });
                    }
                }
            }
            res.Sort();
            return res;
        }

        /// <summary>
        /// Lays the blocks out top-down on new pages and saves the document under its name.
        /// </summary>
        string Write(string file, List<Block> blocks, List<Bitmap> pages, string barcode, bool tested)
        {
            float pw = (PageSize == pSize.A4 ? 210 : 297) / 25.4f * 72;
            float ph = (PageSize == pSize.A4 ? 297 : 420) / 25.4f * 72;
            float top = BorderTop / 25.4f * 72, bottom = BorderBottom / 25.4f * 72, space = BlocksSpace / 25.4f * 72;
            string path;
            using (PdfDocument doc = new PdfDocument())
            {
                PdfPage page = null;
                float y = 0;
                foreach (Block b in blocks)
                {
                    Bitmap src = pages[b.Page];
                    float scale = 72f / RenderResolution;
                    float w = src.Width * scale, h = (b.Bottom - b.Top) * scale;
                    // A block wider or higher than the space on a page is shrunk to fit.
                    float fit = Math.Min(1, Math.Min(pw / w, (ph - top - bottom) / h));
                    w *= fit;
                    h *= fit;
                    if (page == null || y + h > ph - bottom)
                    {
                        page = doc.Pages.Add(PageSize == pSize.A4 ? PaperSizeKind.A4 : PaperSizeKind.A3);
                        y = top;
                    }
                    using (Bitmap part = src.Clone(new Rectangle(0, b.Top, src.Width, b.Bottom - b.Top), src.PixelFormat))
                    using (VintasoftImage im = new VintasoftImage(part, new Resolution(RenderResolution, RenderResolution)))
                    using (PdfGraphics g = page.GetGraphics())
                    {
                        g.DrawImage(im, new RectangleF((pw - w) / 2, ph - y - h, w, h));
                    }
                    y += h + space;
                }
                string name = OutputDocname.Replace("%DATE%", DateTime.Now.ToString("yyyyMMdd"))
                    .Replace("%TIME%", DateTime.Now.ToString("HHmmss"))
                    .Replace("%WSNAME%", Environment.MachineName)
                    .Replace("%USERNAME%", Environment.UserName)
                    .Replace("%FILENAME%", Path.GetFileNameWithoutExtension(file))
                    .Replace("%BARCODE%", barcode);
                foreach (char c in Path.GetInvalidFileNameChars())
                    name = name.Replace(c, '_');
                Directory.CreateDirectory(OutputFolder);
                path = Path.Combine(OutputFolder, name + ".pdf");
                // An existing file is kept: the new one gets "_n" added, as template outputs do.
                for (int n = 1; File.Exists(path); n++)
                    path = Path.Combine(OutputFolder, name + "_" + n + ".pdf");
                doc.Save(path);
            }
            if (!tested)
            {
                using (PdfDocument stamped = new PdfDocument(path))
                {
                    VintaEngine.StampDocument(stamped);
                }
            }
            return path + "|" + barcode;
        }
    }
}
