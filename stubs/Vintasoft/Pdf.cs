// Stand-in for the PDF part of the commercial Vintasoft SDK (not served by any registry).
// Only the members GalraBex calls: documents, pages and drawing go to PDFsharp, rendering and
// page text to Docnet.Core (pdfium). PDFsharp saves a document only once and imports pages only
// from a document opened for import, so the current state is kept as bytes and reopened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using Vintasoft.Imaging.Codecs.Decoders;
using Vintasoft.Imaging.Drawing;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.Pdf.Tree.Fonts;
using Vintasoft.Imaging.Text;
using SharpDocument = PdfSharp.Pdf.PdfDocument;

namespace Vintasoft.Imaging.Pdf
{
    public class PdfFormat
    {
        internal PdfFormat(int version) { Version = version; }
        internal int Version { get; private set; }
    }

    public class PdfRenderingSettings : RenderingSettings
    {
        public PdfRenderingMode RenderingMode { get; set; }
        public bool UsePageRotateProperty { get; set; } = true;
    }

    public enum PdfRenderingMode { Normal, GdiPlus }

    public class PdfDocument : IDisposable
    {
        internal SharpDocument Doc;
        byte[] bytes;
        readonly string path;

        public PdfDocument()
        {
            Doc = new SharpDocument();
            Pages = new PdfPageCollection(this);
        }

        public PdfDocument(PdfFormat format) : this()
        {
            Doc.Version = format.Version;
        }

        public PdfDocument(Stream stream)
        {
            stream.Position = 0;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Load(ms.ToArray());
        }

        public PdfDocument(string filename)
        {
            path = filename;
            Load(File.ReadAllBytes(filename));
        }

        public PdfDocument(string filename, bool readOnly) : this(filename)
        {
        }

        void Load(byte[] data)
        {
            Doc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
            bytes = data;
            Pages = new PdfPageCollection(this);
        }

        public PdfPageCollection Pages { get; private set; }
        public PdfFormat Format { get { return new PdfFormat(Doc.Version); } }
        public PdfRenderingSettings RenderingSettings { get; } = new PdfRenderingSettings { Resolution = new Resolution(96, 96) };
        public PdfFontManager FontManager { get { return new PdfFontManager(); } }
        public PdfDocumentInformation DocumentInformation { get { return new PdfDocumentInformation(this); } }

        /// <summary>Marks the document as changed since its bytes were last taken.</summary>
        internal void Changed()
        {
            bytes = null;
        }

        /// <summary>The complete current document as a PDF file; empty with no pages.</summary>
        internal byte[] GetBytes()
        {
            if (bytes == null)
            {
                if (Doc.PageCount == 0)
                    return new byte[0];
                var ms = new MemoryStream();
                Doc.Save(ms, false);
                byte[] data = ms.ToArray();
                // A saved PDFsharp document cannot be changed any more: go on with a fresh copy.
                Doc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
                Pages.Rebind();
                bytes = data;
            }
            return bytes;
        }

        public void Save(Stream stream)
        {
            byte[] data = GetBytes();
            stream.Position = 0;
            stream.SetLength(0);
            stream.Write(data, 0, data.Length);
            stream.Position = 0;
        }

        public void Save(string filename)
        {
            File.WriteAllBytes(filename, GetBytes());
        }

        public void SaveChanges()
        {
            if (path != null)
                Save(path);
            else
                GetBytes();
        }

        public void SaveChanges(Stream stream)
        {
            Save(stream);
        }

        public void Pack(string filename)
        {
            Save(filename);
        }

        /// <summary>
        /// Does nothing in this stub, whereas the Vintasoft method removes named resources that no
        /// page uses.
        /// </summary>
        public void RemoveUnusedNamedResources()
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas the Vintasoft method merges resources that are stored
        /// more than once.
        /// </summary>
        public void RemoveDuplicateResources()
        {
        }

        static readonly object renderLock = new object();

        /// <summary>Renders a page at the given dpi on white, with the page's /Rotate applied.</summary>
        internal VintasoftImage Render(int index, Resolution resolution)
        {
            byte[] data = GetBytes();
            byte[] raw;
            int w, h;
            lock (renderLock)
            {
                using (var reader = DocLib.Instance.GetDocReader(data, new PageDimensions(resolution.Horizontal / 72.0)))
                using (var page = reader.GetPageReader(index))
                {
                    raw = page.GetImage();
                    w = page.GetPageWidth();
                    h = page.GetPageHeight();
                }
            }
            // pdfium leaves the background transparent: blend every pixel onto white.
            for (int i = 0; i < raw.Length; i += 4)
            {
                int a = raw[i + 3];
                for (int c = 0; c < 3; c++)
                    raw[i + c] = (byte)((raw[i + c] * a + 255 * (255 - a)) / 255);
                raw[i + 3] = 255;
            }
            var bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++)
                Marshal.Copy(raw, y * w * 4, bd.Scan0 + y * bd.Stride, w * 4);
            bmp.UnlockBits(bd);
            bmp.SetResolution(resolution.Horizontal, resolution.Vertical);
            return new VintasoftImage(bmp, resolution) { Page = Pages[index] };
        }

        internal string Text(int index)
        {
            lock (renderLock)
            {
                using (var reader = DocLib.Instance.GetDocReader(GetBytes(), new PageDimensions(1)))
                using (var page = reader.GetPageReader(index))
                {
                    return page.GetText() ?? "";
                }
            }
        }

        public void Dispose()
        {
            Doc = null;
        }
    }

    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfDocument owner;
        readonly List<PdfPage> pages = new List<PdfPage>();

        internal PdfPageCollection(PdfDocument owner)
        {
            this.owner = owner;
            foreach (PdfSharp.Pdf.PdfPage p in owner.Doc.Pages)
                pages.Add(new PdfPage(owner, p));
        }

        internal void Rebind()
        {
            for (int i = 0; i < pages.Count; i++)
                pages[i].Page = owner.Doc.Pages[i];
        }

        public PdfPage this[int index] { get { return pages[index]; } }
        public int Count { get { return pages.Count; } }
        internal int IndexOf(PdfPage page) { return pages.IndexOf(page); }

        public PdfPage[] ToArray()
        {
            return pages.ToArray();
        }

        /// <summary>Appends copies of pages of other documents.</summary>
        public void AddRange(PdfPage[] source)
        {
            var imports = new Dictionary<PdfDocument, SharpDocument>();
            foreach (PdfPage p in source)
            {
                SharpDocument imp;
                if (!imports.TryGetValue(p.Document, out imp))
                {
                    imp = PdfReader.Open(new MemoryStream(p.Document.GetBytes()), PdfDocumentOpenMode.Import);
                    imports[p.Document] = imp;
                }
                var np = owner.Doc.AddPage(imp.Pages[p.Document.Pages.IndexOf(p)]);
                pages.Add(new PdfPage(owner, np));
            }
            owner.Changed();
        }

        public PdfPage Add(PaperSizeKind size)
        {
            var np = owner.Doc.AddPage();
            np.Width = XUnit.FromMillimeter(size == PaperSizeKind.A4 ? 210 : 297);
            np.Height = XUnit.FromMillimeter(size == PaperSizeKind.A4 ? 297 : 420);
            var page = new PdfPage(owner, np);
            pages.Add(page);
            owner.Changed();
            return page;
        }

        public void RemoveAt(int index)
        {
            owner.Doc.Pages.RemoveAt(index);
            pages.RemoveAt(index);
            owner.Changed();
        }

        public IEnumerator<PdfPage> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Compiles only: the base of two renderer subclasses that are never created.</summary>
    public class PdfContentRenderingContext
    {
        public DrawingCanvas CanvasGraphics { get; } = new DrawingCanvas();
        public PdfGraphicsState GraphicsState { get; } = new PdfGraphicsState();
    }

    public class PdfGraphicsState
    {
        public TextRenderingMode TextRenderingMode { get; set; }
    }

    /// <summary>Compiles only: subclassed by renderer classes that are never created.</summary>
    public class PdfContentRenderer
    {
        public virtual object Clone() { return MemberwiseClone(); }
        public virtual void OnRenderingStarted(PdfContentRenderingContext context) { }
        public virtual void OnRenderingFinished(PdfContentRenderingContext context) { }
        public virtual void FillPath(PdfContentRenderingContext context, IGraphicsPath path, IDrawingBrush brush) { }
        public virtual void FillPath(PdfContentRenderingContext context, IGraphicsPath path, Vintasoft.Imaging.Pdf.Tree.Patterns.PdfGraphicalPattern pattern) { }
        public virtual void DrawImage(PdfContentRenderingContext context, VintasoftImage image, PointF[] points) { }
        public virtual void DrawPath(PdfContentRenderingContext context, IGraphicsPath path, IDrawingPen pen) { }
        public virtual void DrawImageResource(PdfContentRenderingContext context, PdfImageResource imageResource) { }
        public virtual void DrawFormXObject(PdfContentRenderingContext context, PdfFormXObjectResource formResource) { }
        public virtual void FillArea(PdfContentRenderingContext context, Vintasoft.Imaging.Pdf.Tree.ShadingPatterns.PdfShadingPattern shadingPattern) { }
        public virtual void DrawAnnotation(PdfContentRenderingContext context, PdfAnnotation annotation, PdfFormXObjectResource appearanceForm) { }
        public virtual void DrawString(PdfContentRenderingContext context, ulong[] charCodes) { }
    }

    public static class PdfDocumentController
    {
        public static PdfPage GetPageAssociatedWithImage(VintasoftImage image)
        {
            return image == null ? null : image.Page;
        }
    }
}

namespace Vintasoft.Imaging.Pdf.Tree
{
    public class PdfPage
    {
        internal PdfSharp.Pdf.PdfPage Page;

        internal PdfPage(PdfDocument document, PdfSharp.Pdf.PdfPage page)
        {
            Document = document;
            Page = page;
        }

        public PdfDocument Document { get; private set; }
        int Index { get { return Document.Pages.IndexOf(this); } }

        /// <summary>Size of the unrotated media box in points.</summary>
        public SizeF Size { get { return new SizeF((float)Page.MediaBox.Width, (float)Page.MediaBox.Height); } }

        public int Rotate
        {
            get { return Page.Rotate; }
            set { Page.Rotate = value; Document.Changed(); }
        }

        /// <summary>Resolution the viewer shows pages at.</summary>
        public Resolution DefaultResolution { get { return new Resolution(96, 96); } }

        public Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotationList Annotations { get; set; }

        public TextRegion TextRegion
        {
            get { return new TextRegion(Document.Text(Index), new RectangleF(PointF.Empty, Size)); }
        }

        public bool IsImageOnly { get { return false; } }
        public PdfImageResource BackgroundImage { get { return null; } }
        public PdfImageResource[] GetImages() { return new PdfImageResource[0]; }

        public PdfGraphics GetGraphics()
        {
            return new PdfGraphics(this);
        }

        /// <summary>Maps user space to the page as shown (its /Rotate applied), both y up.</summary>
        public AffineMatrix GetPageRotateCropAffineTransform()
        {
            double w = Page.MediaBox.Width, h = Page.MediaBox.Height;
            switch (((Rotate % 360) + 360) % 360)
            {
                case 90: return new AffineMatrix(0, -1, 1, 0, 0, w);
                case 180: return new AffineMatrix(-1, 0, 0, -1, w, h);
                case 270: return new AffineMatrix(0, 1, -1, 0, h, 0);
                default: return new AffineMatrix();
            }
        }

        public VintasoftImage Render()
        {
            return Document.Render(Index, Document.RenderingSettings.Resolution);
        }

        /// <summary>Renders at the given multiple of the default resolution.</summary>
        public VintasoftImage Render(float scale)
        {
            return Document.Render(Index, new Resolution(DefaultResolution.Horizontal * scale, DefaultResolution.Vertical * scale));
        }

        public VintasoftImage Render(PdfRenderingSettings settings, object arg2, object arg3)
        {
            return Document.Render(Index, settings.Resolution);
        }

        public void PointsFromImageSpaceToPageSpace(PointF[] points, Resolution imageResolution)
        {
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(points[i].X * 72 / imageResolution.Horizontal, Size.Height - points[i].Y * 72 / imageResolution.Vertical);
        }

        public void UnitsToPixels(ref PointF point, Resolution resolution)
        {
            point = new PointF(point.X * resolution.Horizontal / 72, (Size.Height - point.Y) * resolution.Vertical / 72);
        }

        /// <summary>A user-space point as a pixel of the page shown at dpi.</summary>
        internal PointF UserToImage(PointF p, float dpi)
        {
            PointF d = GetPageRotateCropAffineTransform().Apply(p);
            float shownHeight = (Rotate % 180 == 0) ? Size.Height : Size.Width;
            return new PointF(d.X * dpi / 72, (shownHeight - d.Y) * dpi / 72);
        }

        internal PointF ImageToUser(PointF p, float dpi)
        {
            float shownHeight = (Rotate % 180 == 0) ? Size.Height : Size.Width;
            var m = GetPageRotateCropAffineTransform();
            m.Invert();
            return m.Apply(new PointF(p.X * 72 / dpi, shownHeight - p.Y * 72 / dpi));
        }
    }

    public class PdfDocumentInformation
    {
        readonly PdfDocument owner;

        internal PdfDocumentInformation(PdfDocument owner)
        {
            this.owner = owner;
        }

        PdfSharp.Pdf.PdfDocumentInformation Info { get { return owner.Doc.Info; } }

        public string Author { get { return Info.Author ?? ""; } set { Info.Author = value; owner.Changed(); } }
        public string Title { get { return Info.Title ?? ""; } set { Info.Title = value; owner.Changed(); } }
        public string Subject { get { return Info.Subject ?? ""; } set { Info.Subject = value; owner.Changed(); } }
        public string Keywords { get { return Info.Keywords ?? ""; } set { Info.Keywords = value; owner.Changed(); } }
        public string Creator { get { return Info.Creator ?? ""; } set { Info.Creator = value; owner.Changed(); } }
        public string Producer { get { return Info.Elements.GetString("/Producer") ?? ""; } set { Info.Elements.SetString("/Producer", value ?? ""); owner.Changed(); } }
    }

    /// <summary>Embedded images are not listed by this stand-in (pages are always rendered).</summary>
    public class PdfImageResource
    {
        public VintasoftImage GetImage() { return null; }
    }


    /// <summary>Compiles only (renderer subclasses that are never created).</summary>
    public class PdfFormXObjectResource { }
}

namespace Vintasoft.Imaging.Pdf.Tree.Patterns
{
    /// <summary>Compiles only (renderer subclasses that are never created).</summary>
    public class PdfGraphicalPattern { }
}

namespace Vintasoft.Imaging.Pdf.Tree.ShadingPatterns
{
    /// <summary>Compiles only (renderer subclasses that are never created).</summary>
    public class PdfShadingPattern { }
}

namespace Vintasoft.Imaging.Pdf.Tree.Fonts
{
    public class PdfFont
    {
        internal string FaceName;
    }

    public class PdfFontManager
    {
        /// <summary>Registers the TrueType file with PDFsharp and returns it as a font.</summary>
        public PdfFont CreateSimpleFontFromTrueTypeFont(string fontFilename)
        {
            return new PdfFont { FaceName = FontFiles.Register(fontFilename) };
        }
    }

    /// <summary>PDFsharp's font source: the files the code names, else a font of this machine.</summary>
    class FontFiles : IFontResolver
    {
        static readonly Dictionary<string, byte[]> faces = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        static readonly object sync = new object();

        static FontFiles()
        {
            GlobalFontSettings.FontResolver = new FontFiles();
        }

        internal static string Register(string file)
        {
            lock (sync)
            {
                string face = "file:" + Path.GetFullPath(file);
                if (!faces.ContainsKey(face))
                    faces[face] = File.ReadAllBytes(file);
                return face;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            lock (sync)
            {
                if (faces.ContainsKey(familyName))
                    return new FontResolverInfo(familyName);
            }
            foreach (string dir in new[] { "/usr/share/fonts/truetype/liberation", "/usr/share/fonts/truetype/dejavu" })
            {
                if (!Directory.Exists(dir))
                    continue;
                foreach (string f in Directory.GetFiles(dir, "*.ttf"))
                    return new FontResolverInfo(Register(f));
            }
            return null;
        }

        public byte[] GetFont(string faceName)
        {
            lock (sync)
            {
                byte[] data;
                return faces.TryGetValue(faceName, out data) ? data : null;
            }
        }

        internal static XFont Font(PdfFont font, float size)
        {
            lock (sync)
            {
                return new XFont(font.FaceName, size);
            }
        }
    }
}

namespace Vintasoft.Imaging.Pdf.Drawing
{
    public class PdfBrush
    {
        public PdfBrush(Color color) { Color = color; }
        internal Color Color { get; private set; }
    }

    public class PdfPen : IDisposable
    {
        public PdfPen(Color color) { Color = color; }
        internal Color Color { get; private set; }
        public void Dispose() { }
    }

    /// <summary>
    /// Drawing on a page in PDF user space (points, origin bottom-left, y up), appended to the
    /// page content when disposed.
    /// </summary>
    public class PdfGraphics : IDisposable
    {
        readonly PdfPage page;
        XGraphics g;
        readonly Stack<XGraphicsState> states = new Stack<XGraphicsState>();
        PdfPen pen;

        internal PdfGraphics(PdfPage page)
        {
            this.page = page;
            g = XGraphics.FromPdfPage(page.Page, XGraphicsPdfPageOptions.Append);
            g.TranslateTransform(0, page.Size.Height);
            g.ScaleTransform(1, -1);
        }

        static XColor X(Color c) { return XColor.FromArgb(c.A, c.R, c.G, c.B); }

        public void SaveGraphicsState() { states.Push(g.Save()); }
        public void RestoreGraphicsState() { g.Restore(states.Pop()); }

        public void MultiplyTransform(AffineMatrix m)
        {
            g.MultiplyTransform(new XMatrix(m.M11, m.M12, m.M21, m.M22, m.DX, m.DY), XMatrixOrder.Prepend);
        }

        public void FillPath(PdfBrush brush, IGraphicsPath path)
        {
            var xp = new XGraphicsPath();
            foreach (PointF[] fig in ((Vintasoft.Imaging.Drawing.GraphicsPath)path).Figures())
                xp.AddPolygon(Array.ConvertAll(fig, p => new XPoint(p.X, p.Y)));
            g.DrawPath(new XSolidBrush(X(brush.Color)), xp);
        }

        public void MeasureString(string text, PdfFont font, float fontSize, out float width, out float height)
        {
            XSize s = g.MeasureString(text, FontFiles.Font(font, fontSize));
            width = (float)s.Width;
            height = (float)s.Height;
        }

        public void SetTextRenderingMode(TextRenderingMode mode) { }
        public void SetPen(PdfPen pen) { this.pen = pen; }

        /// <summary>
        /// Text with its baseline starting at location. Outlined text (stroke mode) is filled
        /// with the pen's colour: PDFsharp draws no glyph outlines.
        /// </summary>
        public void DrawString(string text, PdfFont font, float fontSize, PdfBrush brush, PointF location)
        {
            Color c = brush != null ? brush.Color : (pen != null ? pen.Color : Color.Black);
            XGraphicsState st = g.Save();
            g.TranslateTransform(location.X, location.Y);
            g.ScaleTransform(1, -1);
            g.DrawString(text, FontFiles.Font(font, fontSize), new XSolidBrush(X(c)), 0, 0, XStringFormats.BaseLineLeft);
            g.Restore(st);
        }

        public void DrawLine(PdfPen pen, PointF p1, PointF p2)
        {
            g.DrawLine(new XPen(X(pen.Color), 1), p1.X, p1.Y, p2.X, p2.Y);
        }

        public void DrawImage(VintasoftImage image, RectangleF rect)
        {
            var ms = new MemoryStream();
            image.Bitmap.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            XGraphicsState st = g.Save();
            g.TranslateTransform(rect.X, rect.Bottom);
            g.ScaleTransform(1, -1);
            g.DrawImage(XImage.FromStream(ms), 0, 0, rect.Width, rect.Height);
            g.Restore(st);
        }

        public void Dispose()
        {
            if (g != null)
            {
                g.Dispose();
                g = null;
                page.Document.Changed();
            }
        }
    }
}
