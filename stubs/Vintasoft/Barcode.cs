// Stand-in for the barcode part of the commercial Vintasoft SDK (not served by any registry).
// Only the members GalraBex calls; reading and writing go to ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vintasoft.Imaging;
using ZXing;
using ZXing.Common;
using ZBarcodeReader = ZXing.BarcodeReader;

namespace Vintasoft.Barcode
{
    /// <summary>
    /// Symbologies. Member names are stored in template files; values are single bits so that
    /// they can be combined into a reader mask.
    /// </summary>
    [Flags]
    public enum BarcodeType : long
    {
        None = 0,
        Code39 = 1L << 0,
        Code93 = 1L << 1,
        Codabar = 1L << 2,
        Interleaved2of5 = 1L << 3,
        EAN8 = 1L << 4,
        Code128 = 1L << 5,
        EAN13 = 1L << 6,
        UPCA = 1L << 7,
        UPCE = 1L << 8,
        MSI = 1L << 9,
        RSS14 = 1L << 10,
        RSSExpanded = 1L << 11,
        IntelligentMail = 1L << 12,
        QR = 1L << 13,
        MicroQR = 1L << 14,
        DataMatrix = 1L << 15,
        PDF417 = 1L << 16,
        PDF417Compact = 1L << 17,
        MicroPDF417 = 1L << 18,
        Aztec = 1L << 19,
        MaxiCode = 1L << 20,
        DotCode = 1L << 21,
        GS1CompositeComponent = 1L << 22,
        Reserved = 1L << 34,
    }

    [Flags]
    public enum ScanDirection
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        InvertedHorizontal = 4,
        InvertedVertical = 8,
    }

    static class Symbologies
    {
        static readonly Dictionary<BarcodeType, BarcodeFormat> map = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.Code39, BarcodeFormat.CODE_39 },
            { BarcodeType.Code93, BarcodeFormat.CODE_93 },
            { BarcodeType.Codabar, BarcodeFormat.CODABAR },
            { BarcodeType.Interleaved2of5, BarcodeFormat.ITF },
            { BarcodeType.EAN8, BarcodeFormat.EAN_8 },
            { BarcodeType.Code128, BarcodeFormat.CODE_128 },
            { BarcodeType.EAN13, BarcodeFormat.EAN_13 },
            { BarcodeType.UPCA, BarcodeFormat.UPC_A },
            { BarcodeType.UPCE, BarcodeFormat.UPC_E },
            { BarcodeType.MSI, BarcodeFormat.MSI },
            { BarcodeType.RSS14, BarcodeFormat.RSS_14 },
            { BarcodeType.RSSExpanded, BarcodeFormat.RSS_EXPANDED },
            { BarcodeType.IntelligentMail, BarcodeFormat.IMB },
            { BarcodeType.QR, BarcodeFormat.QR_CODE },
            { BarcodeType.DataMatrix, BarcodeFormat.DATA_MATRIX },
            { BarcodeType.PDF417, BarcodeFormat.PDF_417 },
            { BarcodeType.Aztec, BarcodeFormat.AZTEC },
            { BarcodeType.MaxiCode, BarcodeFormat.MAXICODE },
        };

        /// <summary>
        /// Types missing from map, such as MicroQR and MicroPDF417, give no format, so they are
        /// never found, although Vintasoft reads them.
        /// </summary>
        public static List<BarcodeFormat> Formats(BarcodeType mask)
        {
            var res = new List<BarcodeFormat>();
            foreach (var kv in map)
                if ((mask & kv.Key) != 0)
                    res.Add(kv.Value);
            // Compact PDF417 symbols are read back as PDF417.
            if ((mask & BarcodeType.PDF417Compact) != 0 && !res.Contains(BarcodeFormat.PDF_417))
                res.Add(BarcodeFormat.PDF_417);
            return res;
        }

        public static BarcodeType Type(BarcodeFormat format, BarcodeType mask)
        {
            // When both PDF417 and PDF417Compact are requested, compact symbols are reported as
            // PDF417, because ZXing returns both as PDF_417. Vintasoft reports each type.
            if (format == BarcodeFormat.PDF_417 && (mask & BarcodeType.PDF417) == 0 && (mask & BarcodeType.PDF417Compact) != 0)
                return BarcodeType.PDF417Compact;
            foreach (var kv in map)
                if (kv.Value == format)
                    return kv.Key;
            return BarcodeType.None;
        }

        public static BarcodeFormat Format(BarcodeType type)
        {
            if (type == BarcodeType.PDF417Compact)
                return BarcodeFormat.PDF_417;
            BarcodeFormat f;
            if (!map.TryGetValue(type, out f))
                throw new NotSupportedException("Barcode type " + type + " cannot be written.");
            return f;
        }
    }

    public class BarcodeReaderSettings
    {
        public ScanDirection ScanDirection { get; set; }
        public BarcodeType ScanBarcodeTypes { get; set; }
        /// <summary>
        /// AutomaticRecognition and ScanInterval are kept but never read by this reader, unlike
        /// Vintasoft, where they change how the image is scanned.
        /// </summary>
        public bool AutomaticRecognition { get; set; }
        public int ScanInterval { get; set; }
    }

    public class BarcodeRegion
    {
        public BarcodeRegion(Rectangle rect) { Rectangle = rect; }
        public Rectangle Rectangle { get; private set; }
    }

    public interface IBarcodeInfo
    {
        BarcodeType BarcodeType { get; }
        string Value { get; }
        BarcodeRegion Region { get; }
        ScanDirection Direction { get; }
    }

    class BarcodeInfo : IBarcodeInfo
    {
        public BarcodeType BarcodeType { get; set; }
        public string Value { get; set; }
        public BarcodeRegion Region { get; set; }
        public ScanDirection Direction { get; set; }
    }

    public class BarcodeReader : IDisposable
    {
        public BarcodeReaderSettings Settings { get; } = new BarcodeReaderSettings();

        /// <summary>
        /// All barcodes of the requested types in the bitmap, with regions in bitmap pixels.
        /// </summary>
        public IBarcodeInfo[] ReadBarcodes(VintasoftBitmap bitmap)
        {
            var formats = Symbologies.Formats(Settings.ScanBarcodeTypes);
            if (formats.Count == 0)
                return new IBarcodeInfo[0];
            var reader = new ZBarcodeReader();
            // The four directions are not scanned separately. Any direction besides Horizontal
            // only turns on ZXing's rotation of the image.
            reader.AutoRotate = (Settings.ScanDirection & (ScanDirection.Vertical | ScanDirection.InvertedHorizontal | ScanDirection.InvertedVertical)) != 0;
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = formats;
            Result[] found = reader.DecodeMultiple(bitmap.Bitmap) ?? new Result[0];
            var res = new List<IBarcodeInfo>();
            foreach (Result r in found)
            {
                if (r.ResultPoints == null || r.ResultPoints.Length == 0)
                    continue;
                // For linear symbols ZXing returns points on a single scan line, so the region is
                // only as high as that line, not the full bar height that Vintasoft reports.
                float x1 = r.ResultPoints.Min(p => p.X), x2 = r.ResultPoints.Max(p => p.X);
                float y1 = r.ResultPoints.Min(p => p.Y), y2 = r.ResultPoints.Max(p => p.Y);
                ScanDirection dir = ScanDirection.Horizontal;
                object o;
                if (r.ResultMetadata != null && r.ResultMetadata.TryGetValue(ResultMetadataType.ORIENTATION, out o))
                {
                    switch (Convert.ToInt32(o))
                    {
                        case 90: dir = ScanDirection.Vertical; break;
                        case 180: dir = ScanDirection.InvertedHorizontal; break;
                        case 270: dir = ScanDirection.InvertedVertical; break;
                    }
                }
                res.Add(new BarcodeInfo
                {
                    BarcodeType = Symbologies.Type(r.BarcodeFormat, Settings.ScanBarcodeTypes),
                    Value = r.Text,
                    Region = new BarcodeRegion(Rectangle.FromLTRB((int)Math.Floor(x1), (int)Math.Floor(y1), (int)Math.Ceiling(x2), (int)Math.Ceiling(y2))),
                    Direction = dir,
                });
            }
            return res.ToArray();
        }

        public void Dispose()
        {
        }
    }

    public class WriterSettings
    {
        public BarcodeType Barcode { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Vector barcode: one closed rectangle per run of dark modules, with GDI+ point types.
    /// </summary>
    public class BarcodePathData
    {
        public PointF[] Points { get; internal set; }
        byte[] types;

        internal BarcodePathData(BitMatrix m, bool oneD)
        {
            var pts = new List<PointF>();
            var tps = new List<byte>();
            int rows = oneD ? 1 : m.Height;
            for (int y = 0; y < rows; y++)
            {
                int x = 0;
                while (x < m.Width)
                {
                    if (!m[x, y]) { x++; continue; }
                    int x0 = x;
                    while (x < m.Width && m[x, y]) x++;
                    float h = oneD ? m.Height : 1;
                    pts.Add(new PointF(x0, y)); pts.Add(new PointF(x, y));
                    pts.Add(new PointF(x, y + h)); pts.Add(new PointF(x0, y + h));
                    tps.Add(0); tps.Add(1); tps.Add(1); tps.Add(0x81);
                }
            }
            Points = pts.ToArray();
            types = tps.ToArray();
        }

        public byte[] GetPointTypesAsByteArray()
        {
            return types;
        }
    }

    public class BarcodeWriter
    {
        public WriterSettings Settings { get; } = new WriterSettings();

        BitMatrix Encode(out bool oneD)
        {
            var format = Symbologies.Format(Settings.Barcode);
            oneD = (format & (BarcodeFormat.QR_CODE | BarcodeFormat.DATA_MATRIX | BarcodeFormat.PDF_417 | BarcodeFormat.AZTEC | BarcodeFormat.MAXICODE)) == 0;
            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } };
            if (Settings.Barcode == BarcodeType.PDF417Compact)
                hints[EncodeHintType.PDF417_COMPACT] = true;
            return new MultiFormatWriter().encode(Settings.Value ?? "", format, 0, oneD ? 40 : 0, hints);
        }

        public BarcodePathData GetBarcodeAsBarcodePath()
        {
            bool oneD;
            BitMatrix m = Encode(out oneD);
            return new BarcodePathData(m, oneD);
        }

        public VintasoftBitmap GetBarcodeAsVintasoftBitmap()
        {
            bool oneD;
            BitMatrix m = Encode(out oneD);
            // Four pixels a module and a quiet zone of ten modules keep the symbol readable.
            const int scale = 4, quiet = 10;
            var bmp = new Bitmap((m.Width + 2 * quiet) * scale, (m.Height + 2 * quiet) * scale);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < m.Height; y++)
                    for (int x = 0; x < m.Width; x++)
                        if (m[x, y])
                            g.FillRectangle(Brushes.Black, (x + quiet) * scale, (y + quiet) * scale, scale, scale);
            }
            return new VintasoftBitmap(bmp);
        }
    }
}

namespace Vintasoft.Barcode.Common
{
    /// <summary>Placeholder: the namespace is imported but none of its types is used.</summary>
    public static class NamespaceMarker { }
}

namespace Vintasoft.Barcode.Common.Drawing
{
    /// <summary>Placeholder: the namespace is imported but none of its types is used.</summary>
    public static class NamespaceMarker { }
}
