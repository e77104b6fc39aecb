/*
 * Holds one open PDF document and loads, auto-rotates, saves, trims, extracts and stamps it, reads
 * its barcodes, tests pages for blankness and matches text against keys. Open reads the file into
 * a memory stream kept in a field and builds the document on it. When asked, it also renders every
 * page to detect its orientation and rewrites each page's Rotate value. Barcode reads are cached
 * per zero-based page index in barcodeData. CreateBarcodeData fills that cache page by page,
 * GetBarcodeText fills it lazily, and Close clears it together with the document and its stream.
 * Page numbers are one-based in the stamp, delete, white-page and coverage methods but zero-based
 * in RemovePage, GetText and the barcode methods, and sizes come in millimetres and are turned
 * into points at 72 per inch.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Codecs.Decoders;
using Vintasoft.Imaging.Drawing;
using Vintasoft.Imaging.Text;
using Vintasoft.Imaging.ImageProcessing;
using Vintasoft.Imaging.ImageProcessing.Document;
using Vintasoft.Imaging.ImageProcessing.Info;
using Vintasoft.Imaging.ImageProcessing.Transforms;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Fonts;
using Vintasoft.Barcode;
using Microsoft.Win32;
using System.Xml;

namespace GalraBex
{
	/// <summary>
	/// Holds one document at a time. Each Open first calls Close, so the document, its stream and
	/// the barcode cache never carry over to the next file.
	/// </summary>
	public class VintaEngine
	{
		Dictionary<int, Dictionary<RectangleF, String>> cache = new Dictionary<int, Dictionary<RectangleF, String>>();

		MemoryStream myStream = null;
		/// <summary>
		/// Maps a zero-based page index to the barcodes found on it. Their rectangles are in points
		/// measured from the top-left of the page image. Entries stay until Close or the next
		/// CreateBarcodeData.
		/// </summary>
		internal Dictionary<Int32, BCData[]> barcodeData = new Dictionary<int, BCData[]>();
		private PdfDocument pdf = null;
		/// <summary>
		/// Holds the path given to the file-based Open. Close and the stream-based Open reset it to
		/// empty.
		/// </summary>
		string documentPath = "";
        static object lockObject = new object();

        /// <summary>
        /// Null before the first Open, after Close, or when Open gave up after its retries.
        /// </summary>
        public PdfDocument Document
        {
            get
            {                
                return pdf;
            }
        }

        /// <summary>
        /// Reports zero rather than throwing when no document is loaded.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (pdf == null)
                {
                    return 0;
                }

                return pdf.Pages.Count;
            }
        }

        /// <summary>
        /// Takes a zero-based index, unlike DeletePage. Out-of-range indexes and a missing document
        /// are ignored without error.
        /// </summary>
        public void RemovePage(int index)
        {
            if (index >= 0 && pdf != null && pdf.Pages.Count > index)
            {
                pdf.Pages.RemoveAt(index);
            }
        }

		/// <summary>
		/// Disposes the document before the memory stream it reads from, then resets the path and
		/// both caches. A second call does nothing more, because each field is nulled after
		/// disposal.
		/// </summary>
		public void Close()
		{
			if (pdf != null)
			{
				pdf.Dispose();
				pdf = null;
			}
			documentPath = "";
			cache.Clear();
			if (myStream != null)
			{
				myStream.Dispose();
				myStream = null;
			}
			barcodeData.Clear();
		}

		/// <summary>
		/// Loads a PDF from disk into memory, so the file stream is closed before the document is
		/// built. Both the file read and the document construction are tried up to retries times.
		/// If the last attempt of either one throws, the method returns null. The timeout is given
		/// in seconds and set on the stream in milliseconds, so 5 becomes 5000.
		/// </summary>
		public PdfDocument Open(string pdfPath, bool autorotate, int timeout, int retries)
		{
			Close();
			byte[] pdfdata = null;

			using (MyFileStream fs = new MyFileStream(pdfPath, FileMode.Open, FileAccess.Read))
			{
				fs.ReadTimeout = timeout * 1000;
				
				pdfdata = new byte[fs.Length];
				int i = 0;
				while (i < retries)
				{
					try
					{

						// A throwing read moves on to the next pass. The loop exits on the first
						// read that does not throw.
						fs.Read(pdfdata, 0, (int)fs.Length);

						break;
					}
					catch
					{
						if (i == (retries - 1))
						{
							return null;
						}
					}
					i++;
				}
			}
			// The stream is kept in a field because the document is built on it. Close disposes
			// it. It can grow, because SaveChanges writes the rotations into it.
			myStream = new MemoryStream();
			myStream.Write(pdfdata, 0, pdfdata.Length);
			// Rewinds the stream so PdfDocument parses from the first byte rather than from the
			// end just written.
			myStream.Position = 0;
			int j = 0;
			while (j < retries)
			{
				try
				{
                    pdf = new PdfDocument(myStream);					
					break;
				}
				catch
				{
					if (j == (retries - 1))
					{
						return null;
					}
				}
				j++;
			}


			// Autorotate ends with SaveChanges, so the new rotations are in the document's stream
			// before the path is recorded.
			if (autorotate)
			{
				Autorotate(pdf);                
			}
			documentPath = pdfPath;
			return pdf;
		}

		/// <summary>
		/// Serialises the document into a memory buffer first, so a serialisation error happens
		/// before the target file is created or truncated. The file is written only when the
		/// document still has pages; with zero pages nothing is written and the method still
		/// returns true. It returns false only when every one of the retries write attempts throws.
		/// </summary>
		public bool Save(string filePath, int timeout, int retries)
		{
			byte[] pdfdata = null;
			using (MemoryStream compressedContentStream = new MemoryStream())
			{
				pdf.SaveChanges(compressedContentStream);
				pdfdata = compressedContentStream.ToArray();
			}
			if (pdf.Pages.Count > 0)
			{
				using (MyFileStream fs = new MyFileStream(filePath, FileMode.Create, FileAccess.Write))
				{
					fs.ReadTimeout = timeout * 1000;
					

					int i = 0;
					while (i < retries)
					{
						try
						{
							fs.Write(pdfdata, 0, pdfdata.Length);
							break;
						}
						catch
						{
							if (i == (retries - 1))
							{
								return false;
							}
						}
						i++;
					}
				}
			}

			return true;
		}
        /// <summary>
        /// Writes the whole open document to the caller's stream.
        /// </summary>
        public void Save(Stream pdfContent)
        {            
            pdf.Save(pdfContent);
        }

		/// <summary>
		/// Lists the types counted as two-dimensional; every other BarcodeType value is treated as
		/// one-dimensional. StampDocument keeps the aspect ratio of these types when scaling, and
		/// GetBarcodes uses this test to split the enum into 1D and 2D lists.
		/// </summary>
		static bool Is2DBarcode(BarcodeType type)
		{
			return  type == BarcodeType.Aztec ||
					type == BarcodeType.DataMatrix ||
					type == BarcodeType.DotCode ||
					type == BarcodeType.MaxiCode ||
					type == BarcodeType.MicroPDF417 ||
					type == BarcodeType.MicroQR ||
					type == BarcodeType.PDF417 ||
					type == BarcodeType.PDF417Compact ||
					type == BarcodeType.QR;
		}

        /// <summary>
        /// Looks up a TrueType font file under the Windows fonts registry key. The value name is
        /// the family plus " Bold" and/or " Italic" and then " (TrueType)", for example "Arial Bold
        /// Italic (TrueType)". If that style is absent it falls back to the plain family entry. A
        /// found file name is joined to the system fonts folder; an empty string means neither
        /// entry exists.
        /// </summary>
        static string GetFontFile(string familyName, bool bold, bool italic)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
            {
                string str = familyName;
                if (bold)
                {
                    str = str + " Bold";
                }
                if (italic)
                {
                    str = str + " Italic";
                }
                str = str + " (TrueType)";
                string subFile = key.GetValue(str, "").ToString();
                if (subFile.Length == 0)
                {
                    subFile = key.GetValue(familyName + " (TrueType)", "").ToString();
                }
                if (subFile.Length > 0)
                {
                    subFile = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + @"\" + subFile;
                }
                return subFile;
            }
        }

		/// <summary>
		/// Turns the barcode writer's vector outline into a drawing path by converting its points
		/// and point-type bytes. The barcode can then be filled as vector shapes rather than placed
		/// as a bitmap.
		/// </summary>
		private static IGraphicsPath Convert(BarcodePathData barcodePathData)
		{
			PointF[] points = GdiConverter.Convert(barcodePathData.Points);
			byte[] types = barcodePathData.GetPointTypesAsByteArray();
			return DrawingFactory.Default.CreateGraphicsPath(new GraphicsPathData(points, types));
		}
        /// <summary>
        /// Stamps the currently open document. With no document loaded, the static overload does
        /// nothing.
        /// </summary>
        public void StampDocument(Int32 page, 
                                String text, String fontName, Single fontSize, RectangleF rect, 
                                Int32 horzAlignment, Int32 vertAlignment, Single rotation, 
                                Color foreColor, 
                                bool outline, bool bold, bool italic, bool underline, bool strikeout, String barcode)
        {
            StampDocument(pdf, page, text, fontName, fontSize, rect, horzAlignment, vertAlignment, rotation, foreColor, outline, bold, italic, underline, strikeout, barcode);
        }

        /// <summary>
        /// Stamps a text or barcode on page (1-based) of pdf; rect is in millimetres from the
        /// page's top-left as viewed. A font size of 0 fits the text to rect.
        /// </summary>
        internal static void StampDocument(PdfDocument pdf, Int32 page, 
                                String text, String fontName, Single fontSize, RectangleF rect, 
                                Int32 horzAlignment, Int32 vertAlignment, Single rotation, 
                                Color foreColor, 
                                bool outline, bool bold, bool italic, bool underline, bool strikeout, String barcode)
        {
            // Pages outside 1..Count are ignored without error.
            if (pdf != null && page >= 1 && page <= pdf.Pages.Count)
            {
                var pg = pdf.Pages[page - 1];
                // The inverse of the page's rotate-and-crop transform maps coordinates of the page
                // as viewed back into unrotated page space, so rect lines up with what a viewer
                // shows.
                var tr = pg.GetPageRotateCropAffineTransform();
                var af = new AffineMatrix();
                if (tr != null)
                {
                    tr.Invert();
                }
                // On a page turned by 90 or 270 degrees, the viewed height is the stored width.
                // That is the height the top-down millimetre Y must be flipped against.
                var pageHeight = (pg.Rotate == 0 || pg.Rotate == 180) ? pg.Size.Height : pg.Size.Width;
                // Millimetres become points by /25.4*72, so 10 mm gives about 28.35 pt. Y is
                // flipped because PDF space grows upward: the rectangle's bottom edge sits at
                // pageHeight minus its top offset minus its height.
                var at = new RectangleF(rect.X / 25.4f * 72, pageHeight - rect.Height / 25.4f * 72 - rect.Y / 25.4f * 72, rect.Width / 25.4f * 72, rect.Height / 25.4f * 72);

                // The stamp turns about the centre of the target rectangle, so a 45-degree
                // rotation keeps it in place.
                af.RotateAt(rotation, at.X + at.Width / 2.0f, at.Y + at.Height / 2.0f);

                using (PdfGraphics gs = pg.GetGraphics())
                {                    
                    gs.SaveGraphicsState();
                    // The page transform is multiplied in first and the stamp rotation second.
                    // Both are applied only when tr is not null.
                    if (tr != null)
                    {
                        gs.MultiplyTransform(tr);
                        gs.MultiplyTransform(af);
                    }
                    using (PdfPen p = new PdfPen(foreColor))
                    {
                        // A non-empty barcode name selects barcode mode, and text becomes the
                        // encoded value; otherwise text is drawn as lines.
                        if (barcode.Length > 0)
                        {
                            BarcodeType bt = BarcodeType.None;
                            // The name is matched case-insensitively against the enum names, so
                            // "qr" selects QR. An unknown name leaves None, and nothing is drawn.
                            foreach (BarcodeType type in Enum.GetValues(typeof(BarcodeType)))
                            {
                                if (type.ToString().ToLower() == barcode.ToLower())
                                {
                                    bt = type;
                                    break;
                                }
                            }
                            if (bt != BarcodeType.None)
                            {
                                BarcodeWriter writer = new BarcodeWriter();
                                writer.Settings.Barcode = bt;
                                writer.Settings.Value = text;
                                using (IGraphicsPath path = Convert(writer.GetBarcodeAsBarcodePath()))
                                {
                                    var bm = new AffineMatrix();
                                    Single bx = at.X;
                                    Single by = at.Y;
                                    // Separate scales stretch the outline to fill the rectangle
                                    // exactly on both axes.
                                    Single sx = at.Width / path.GetBounds().Width;
                                    Single sy = at.Height / path.GetBounds().Height;
                                    // Unequal scales would distort a two-dimensional symbol, so
                                    // the smaller factor is used on both axes and the spare space
                                    // is split evenly. For a 100 by 50 point box and a 20 by 20
                                    // outline, sx is 5 and sy is 2.5. Both become 2.5, and the
                                    // symbol is shifted 25 points right to centre it.
                                    if (Is2DBarcode(bt))
                                    {
                                        if (sx < sy)
                                        {
                                            sy = sx;
                                            by = at.Y + (at.Height - path.GetBounds().Height * sy) / 2;
                                        }
                                        else
                                        {
                                            sx = sy;
                                            bx = at.X + (at.Width - path.GetBounds().Width * sx) / 2;
                                        }
                                    }
                                    bm.Translate(bx, by);
                                    bm.Scale(sx, sy);
                                    path.Transform(bm);
                                    gs.FillPath(new PdfBrush(foreColor), path);
                                }
                            }
                        }
                        else if (text.Length > 0)
                        {
                            // Lines are split only on "\r\n"; a lone "\n" stays inside a line.
                            List<StampLine> lines = new List<StampLine>();
                            var s = text;
                            while (true)
                            {
                                Int32 nl = s.IndexOf("\r\n");
                                if (nl < 0)
                                {
                                    lines.Add(new StampLine(s, 0, 0, 0));
                                    break;
                                }
                                else
                                {
                                    lines.Add(new StampLine(s.Substring(0, nl), 0, 0, 0));
                                    s = s.Substring(nl + 2);
                                }
                            }
                            // Drops trailing empty lines so they add no height. If nothing is
                            // left, the method returns without drawing.
                            while (lines.Count > 0 && lines[lines.Count - 1].text.Length == 0)
                            {
                                lines.RemoveAt(lines.Count - 1);
                            }
                            if (lines.Count == 0)
                            {
                                return;
                            }
                            Single hexp = 0;
                            Single mh = 0;

                            PdfFont sfont = null;

                            // Falls back to Arial when the requested family has no registry entry.
                            // When Arial is missing too, no text is drawn.
                            var fontFile = GetFontFile(fontName, bold, italic);
                            if (fontFile.Length == 0)
                            {
                                fontFile = GetFontFile("Arial", bold, italic);
                            }
                            if (fontFile.Length == 0)
                            {
                                return;
                            }

                            sfont = pdf.FontManager.CreateSimpleFontFromTrueTypeFont(fontFile);

                            if (fontSize <= 0)
                            {
                                // Measured at 100 pt, the block is scaled to fill nine tenths of
                                // the rectangle's width or height, whichever is reached first.
                                Single bw = 0;
                                Single bh = 0;
                                // Empty lines are measured as "a", so they still take up a line's
                                // height. The first line adds its height and each further line
                                // adds 5/4 of it, matching the spacing used below. Example: a
                                // widest line of 200 pt and two 30 pt lines give bh = 67.5. In a
                                // 180 by 100 box the ratios are 0.9 and about 1.48, so fontSize
                                // becomes 90 × 0.9 = 81.
                                foreach (StampLine sl in lines)
                                {
                                    Single w0, h0;
                                    gs.MeasureString(sl.text.Length == 0 ? "a" : sl.text, sfont, 100, out w0, out h0);
                                    bw = Math.Max(bw, w0);
                                    bh += bh == 0 ? h0 : h0 * 5 / 4;
                                }
                                fontSize = 90 * Math.Min(at.Width / bw, at.Height / bh);
                            }

                            // Each line is measured at the final size, and w and w1 both get its
                            // width. mh keeps the tallest line, so all lines share one spacing.
                            for (Int32 i = 0; i < lines.Count; i++)
                            {
                                Single mw0 = 0;
                                Single mh0 = 0;
                                var txt = lines[i].text;

                                if (txt.Length == 0)
                                    txt = "a";

                                gs.MeasureString(txt, sfont, fontSize, out mw0, out mh0);
                                lines[i].w1 = lines[i].w = mw0;
                                lines[i].h = mh0;
                                if (mh < lines[i].h)
                                {
                                    mh = lines[i].h;
                                }
                            }
                            Single ih = 0;
                            Single mw = 0;
                            // Each line's dy is its baseline offset below the block top: mh for
                            // the first line, then another 1.25 mh per line. Three 20 pt lines get
                            // 20, 45 and 70. ih ends as the total block height and mw as the
                            // widest line.
                            for (Int32 i = 0; i < lines.Count; i++)
                            {
                                if (i == 0)
                                {
                                    hexp += mh;
                                }
                                else
                                {
                                    hexp += mh * 5 / 4;
                                }
                                lines[i].dy = hexp;
                                if (mw < lines[i].w)
                                {
                                    mw = lines[i].w;
                                }
                                ih = hexp;
                            }
                            // Starts from the rectangle's top-left in PDF space; dy is the top
                            // edge because Y grows upward.
                            var dx = at.X;
                            var dy = at.Y + at.Height;
                            // Each line is drawn at dx plus (mw minus its own w). Alignment 0 sets
                            // every w to mw, so that offset is zero and all lines start at the
                            // left edge. With any other value, each line keeps its own width and
                            // ends at the right edge of the block. Alignment 1 then centres the
                            // block, and 2 places it against the rectangle's right edge.
                            if (horzAlignment == 0)
                            {
                                foreach (StampLine sl in lines)
                                {
                                    sl.w = mw;
                                }
                            }
                            if (horzAlignment == 1)
                            {
                                dx = at.X + at.Width / 2 - mw / 2;
                            }
                            if (horzAlignment == 2)
                            {
                                dx = at.Right - mw;
                            }
                            // Vertical alignment 0 keeps the block at the top. 1 moves it down by
                            // half the spare height, and 2 by all of it, so the last line sits at
                            // the bottom.
                            if (vertAlignment == 1)
                            {
                                dy -= (at.Height - ih) / 2;
                            }
                            if (vertAlignment == 2)
                            {
                                dy -= (at.Height - ih);
                            }

                            // Outline mode strokes the glyph edges with the pen and passes no
                            // brush, so the letters are drawn hollow.
                            if (outline)
                            {
                                using (PdfPen op = new PdfPen(foreColor))
                                {
                                    gs.SetTextRenderingMode(TextRenderingMode.Stroke);
                                    gs.SetPen(op);
                                    for (Int32 i = 0; i < lines.Count; i++)
                                    {
                                        PointF pt = new PointF(dx - (lines[i].w - mw), dy - lines[i].dy);
                                        gs.DrawString(lines[i].text, sfont, fontSize, (PdfBrush)null, pt);
                                    }
                                }
                            }
                            else
                            {
                                for (Int32 i = 0; i < lines.Count; i++)
                                {
                                    PointF pt = new PointF(dx - (lines[i].w - mw), dy - lines[i].dy);
                                    gs.DrawString(lines[i].text, sfont, fontSize, new PdfBrush(foreColor), pt);
                                }
                            }
                            // The underline sits one tenth of the tallest line below each
                            // baseline. It runs for the line's w, which with alignment 0 is the
                            // widest line's width.
                            if (underline)
                            {
                                for (Int32 i = 0; i < lines.Count; i++)
                                {
                                    PointF p1 = new PointF(dx - (lines[i].w - mw), dy - lines[i].dy - mh / 10);
                                    PointF p2 = new PointF(p1.X + lines[i].w, p1.Y);
                                    gs.DrawLine(p, p1, p2);
                                }
                            }
                            // The strikeout is raised 7/15 of that line's own height above its
                            // baseline.
                            if (strikeout)
                            {
                                for (Int32 i = 0; i < lines.Count; i++)
                                {
                                    PointF p1 = new PointF(dx - (lines[i].w - mw), dy - lines[i].dy + 7 * lines[i].h / 15);
                                    PointF p2 = new PointF(p1.X + lines[i].w, p1.Y);
                                    gs.DrawLine(p, p1, p2);
                                }
                            }
                        }
                    }
                    // Undoes both transforms so later drawing on the page is unaffected.
                    gs.RestoreGraphicsState();
                }
            }
        }

		/// <summary>
		/// Detects page orientation from a raster. Each page is rendered at 250 dpi with its
		/// current Rotate applied, then deskewed, cleared of lines and checked for text
		/// orientation. Only when exactly one result is present is it read as the orientation
		/// result; otherwise the page keeps its rotation. The closing SaveChanges writes the new
		/// Rotate values into the document's source.
		/// </summary>
		void Autorotate(PdfDocument pdf)
		{
			AutoTextOrientationCommand otc = new AutoTextOrientationCommand();            
            DeskewCommand dsc = new DeskewCommand();            
            LineRemovalCommand lrc = new LineRemovalCommand();
            CompositeCommand cc = new CompositeCommand(dsc, lrc, otc);
            cc.Results = new ProcessingCommandResults();
            
            var renderingSettings = new PdfRenderingSettings();

            renderingSettings.InterpolationMode = ImageInterpolationMode.HighQualityBicubic;
            renderingSettings.RenderingMode = PdfRenderingMode.GdiPlus;
			renderingSettings.Resolution = new Resolution(250, 250);
			renderingSettings.SmoothingMode = DrawingSmoothingMode.AntiAlias;            
            renderingSettings.UsePageRotateProperty = true;
			int o = 0;
			foreach (PdfPage page in pdf.Pages)
			{
				o++;

                using (var image = page.Render(renderingSettings, null, null))
                {                    
                    // Clears the results for each page, so the count check sees only this page's
                    // output.
                    cc.Results.Clear();
                    using (cc.Execute(image))
                    {
                        if (cc.Results.Count == 1)
                        {
                            AutoTextOrientationCommandResult res = (AutoTextOrientationCommandResult)cc.Results[0];
                            if (res.IsOrientationDetermined)
                            {
                                // The detected rotation is added to Rotate, since the page was
                                // seen as it is already turned. When no rotation is applied,
                                // Rotate keeps its current value.
                                if (res.AppliedRotation == ImageRotateFlipType.Rotate90FlipNone)
                                {
                                    // Example: a page already at 270 that needs 180 more ends at
                                    // 450 % 360 = 90.
                                    page.Rotate = (page.Rotate + 90) % 360;
                                }
                                if (res.AppliedRotation == ImageRotateFlipType.Rotate180FlipNone)
                                {
                                    page.Rotate = (page.Rotate + 180) % 360;
                                }
                                if (res.AppliedRotation == ImageRotateFlipType.Rotate270FlipNone)
                                {
                                    page.Rotate = (page.Rotate + 270) % 360;
                                }
                            }
                        }
                    }   
                }
			}
			pdf.SaveChanges();
		}

		/// <summary>
		/// Builds the document directly on the caller's stream. Close does not dispose that stream,
		/// because myStream stays null on this path.
		/// </summary>
		public PdfDocument Open(Stream pdfContent, bool autorotate)
		{
			Close();
			pdf = new PdfDocument(pdfContent);

			if (autorotate)
			{
				Autorotate(pdf);
			}
			documentPath = "";
			return pdf;
		}

		/// <summary>
		/// Rebuilds the whole cache by reading every page in order, keyed by zero-based index.
		/// </summary>
		public void CreateBarcodeData(BarcodeType[] barcodes, bool auto, int scan, bool pageImage)
		{
			barcodeData.Clear();
            for (Int32 i = 0; i < pdf.Pages.Count; i++)
			{
				barcodeData[i] = GetBarcodesData(i, barcodes, auto, scan, pageImage);
			}
		}

        /// <summary>
        /// Maps two opposite corners and rebuilds the rectangle from their minima and maxima,
        /// because page rotation can swap which corner ends up top-left.
        /// </summary>
        private static RectangleF ConvertRectangleFromImageSpaceToPageSpace(RectangleF rect, Resolution imageResolution, PdfPage page)
        {
            PointF[] pts = {rect.Location, new PointF(rect.X + rect.Width, rect.Y + rect.Height)};
            page.PointsFromImageSpaceToPageSpace(pts, imageResolution); 

            var x1 = Math.Min(pts[0].X, pts[1].X);
            var y1 = Math.Min(pts[0].Y, pts[1].Y);

            var x2 = Math.Max(pts[0].X, pts[1].X);
            var y2 = Math.Max(pts[0].Y, pts[1].Y);

            return new RectangleF(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Reads barcodes from one zero-based page. The document's rendering resolution is switched
        /// to 300 dpi for the render and restored at the end. With pageImage set, an embedded scan
        /// is read at its own resolution instead of rendering the page. That scan is the background
        /// of an image-only page, or the page's single image if it spans 90 to 110 percent of the
        /// page on both axes. Region pixels become points by dividing by the image dpi and
        /// multiplying by 72, so 600 pixels at 300 dpi give 144 points.
        /// </summary>
        public BCData[] GetBarcodesData(Int32 page, BarcodeType[] barcodes, bool auto, Int32 scan, bool pageImage)
		{
			List<BCData> results = new List<BCData>();

			Resolution rsol = pdf.RenderingSettings.Resolution;
			pdf.RenderingSettings.Resolution = new Resolution(300, 300);

			// Defaults that fit an image rendered from the page at the 300 dpi just set.
			Single hsol = 300;
			Single vsol = 300;

            PdfPage pg = pdf.Pages[page];

			VintasoftImage im = null;
			
            if (pageImage)
			{
				if (pg.IsImageOnly)
				{
					im = pg.BackgroundImage.GetImage();
                    hsol = pg.DefaultResolution.Horizontal;
					vsol = pg.DefaultResolution.Vertical;
				}
				else
				{
                    var imgs = pg.GetImages();
					if (imgs.Length == 1)
					{
                        PdfImageResource img = imgs[0];
                        VintasoftImage bim = img.GetImage();
                        RectangleF rs = ConvertRectangleFromImageSpaceToPageSpace(new RectangleF(0, 0, bim.Width, bim.Height), pg.DefaultResolution, pg);
						Single hr = rs.Width / pg.Size.Width;
						Single vr = rs.Height / pg.Size.Height;
						// Outside this band the extracted image is disposed and the page is
						// rendered instead.
						if (0.9f < hr && hr < 1.1f && 0.9f < vr && vr < 1.1f)
						{
							im = bim;
							hsol = pg.DefaultResolution.Horizontal;
							vsol = pg.DefaultResolution.Vertical;
						}
						else
						{
							bim.Dispose();
						}
					}
				}
			}
			if (im == null)
			{
				im = pg.Render();
			}
			using (BarcodeReader br = new BarcodeReader())
			{
				br.Settings.ScanDirection = ScanDirection.Horizontal | ScanDirection.Vertical | ScanDirection.InvertedHorizontal | ScanDirection.InvertedVertical;
				// The type mask starts empty and each requested type is OR'ed in, so an empty
				// array asks for no type.
				br.Settings.ScanBarcodeTypes = BarcodeType.None;
				if (auto)
				{
					br.Settings.AutomaticRecognition = true;
					br.Settings.ScanInterval = scan;
                }
				foreach (BarcodeType type in barcodes)
				{
					br.Settings.ScanBarcodeTypes |= type;
				}

				using (VintasoftBitmap ibm = im.GetAsVintasoftBitmap())
				{
					IBarcodeInfo[] bcs = br.ReadBarcodes(ibm);

					foreach (IBarcodeInfo bc in bcs)
					{
						BCData r = new BCData();
						r.Type = bc.BarcodeType;
						r.Text = bc.Value;
						RectangleF rect = bc.Region.Rectangle;

						RectangleF rect2 = new RectangleF(rect.X / hsol * 72, rect.Y / vsol * 72, rect.Width / hsol * 72, rect.Height / vsol * 72);

						r.Rectangle = rect2;
						r.Direction = bc.Direction;
						results.Add(r);
					}
				}
			}
			// Disposes the image here, whether it was extracted or rendered.
			im.Dispose();
			pdf.RenderingSettings.Resolution = rsol;
			return results.ToArray();
		}

		/// <summary>
		/// Returns barcodes on a zero-based page that lie wholly inside rect and whose type is in
		/// barcodes; rect is in millimetres from the top-left. The page is read once on first
		/// request, and later calls reuse that read even when they pass other types or options. A
		/// type listed twice adds the same barcode twice. field is passed through to each result.
		/// </summary>
		public BarcodeResults GetBarcodeText(Int32 page, RectangleF rect, BarcodeType[] barcodes, Int32 resolution, String field, bool auto, Int32 scan, bool pageImage)
		{
			BarcodeResults results = new BarcodeResults();

			RectangleF newRect = new RectangleF(rect.X / 25.4f * 72, rect.Y / 25.4f * 72, rect.Width / 25.4f * 72, rect.Height / 25.4f * 72);
			
			if (!barcodeData.ContainsKey(page))
			{
                barcodeData[page] = GetBarcodesData(page, barcodes, auto, scan, pageImage); 
			}

            foreach (BCData b in barcodeData[page])
			{
				// Contains needs the whole barcode rectangle inside, so a barcode crossing the
				// edge is skipped.
				if (newRect.Contains(b.Rectangle))
				{
					foreach(BarcodeType type in barcodes)
					{
						if (b.Type == type)
						{
							results.Addbarcode(b.Text, b.Direction, b.Type, b.Rectangle, field);
						}
					}
				}
			}
			
			return results;
		}
		
		/// <summary>
		/// Scales a GDI+ image by factor with sizes rounded to whole pixels, so 100 by 0.25 gives
		/// 25. Bicubic interpolation is used for high quality, nearest neighbour otherwise. The
		/// caller owns the returned bitmap.
		/// </summary>
		static System.Drawing.Bitmap Resize(System.Drawing.Image image, float factor, bool hiQuality)
		{
			var bitmap = new Bitmap((int)Math.Round(image.Width * factor), (int)Math.Round(image.Height * factor));
			using (var g = Graphics.FromImage(bitmap))
			{
				g.InterpolationMode = hiQuality ? System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic : System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.DrawImage(image, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
			}
			return bitmap;
		}

		/// <summary>
		/// Copies the given one-based pages into a new document of the same format. It drops unused
		/// and duplicate resources, then packs and saves the result to path. When tested is false,
		/// the saved file is reopened and its first page is stamped by the static StampDocument.
		/// </summary>
		public void ExtractPages(int[] pages, string path, bool tested)
		{
            List<PdfPage> pgs = new List<PdfPage>();
            foreach (Int32 pg in pages)
            {
                pgs.Add(pdf.Pages[pg - 1]);
            }

            using (var pdfOut = new PdfDocument(pdf.Format))
            {
                pdfOut.Pages.AddRange(pgs.ToArray());
                pdfOut.RemoveUnusedNamedResources();
                pdfOut.RemoveDuplicateResources();
                pdfOut.Pack(path);
                pdfOut.Save(path);
            }
			
			if (!tested)
			{
                using (var test = new PdfDocument(path))
                {
                    StampDocument(test);
                }
			}
		}

        /// <summary>
        /// Stamps the first page with the fixed text "DEMO VERSION" in red, bold and outlined,
        /// rotated 45 degrees and centred. Size 0 makes the text fit the page. The page size is
        /// converted from points to millimetres because the stamp takes millimetres, so 612 points
        /// become 215.9 mm. SaveChanges then writes the stamp into the document's source.
        /// </summary>
        public static void StampDocument(PdfDocument pdf)
        {
            var size = pdf.Pages[0].Size; // points
            size.Width = size.Width / 72f * 25.4f;
            size.Height = size.Height / 72f * 25.4f;

            Stamp.StampDocument(pdf, 1, "DEMO VERSION", "Arial", 0, new RectangleF(0, 0, size.Width, size.Height), 1, 1, 45, Color.Red, true, true, false, false, false);
            pdf.SaveChanges();
        }

		/// <summary>
		/// Takes a zero-based page. A missing document, an out-of-range page, or a null or empty
		/// barcodes array yields an empty result set. resolution is handed on unchanged.
		/// </summary>
		public BarcodeResults GetText(Int32 page, RectangleF rect, BarcodeType[] barcodes, Int32 resolution, String field, bool auto, Int32 scan, bool pageImage)
		{
			BarcodeResults results = new BarcodeResults();

			if (pdf != null && page >= 0 && page < pdf.Pages.Count)
			{
				if (barcodes != null && barcodes.Length > 0)
				{
                    results = GetBarcodeText(page, rect, barcodes, resolution, field, auto, scan, pageImage);
				}
			}
			
			return results;
		}

		/// <summary>
		/// Returns how often key occurs in text, and an empty key gives 0. wild matches the whole
		/// text against a pattern, and exact gives 1 only for identical strings. Otherwise hits are
		/// counted without overlap by searching again after each one. With toler set, a window
		/// within distance edits of key counts as a hit. Example: "abab" with key "ab" gives 2, and
		/// "aaa" with key "aa" gives 1.
		/// </summary>
		public static Int32 MatchText(String text, String key, bool wild, bool toler, Int32 distance, bool exact)
		{
			if (key.Length == 0)
			{
				return 0;
			}
			if (wild)
			{
				return MatchWild(key, text);
			}
			if (exact)
			{
				return text == key ? 1 : 0;
			}

			String txt = text;
			Int32 m = 0;
			while (true)
			{
				Int32 pos = -1;
				if (toler)
				{
					pos = IndexOf(txt, key, distance);
				}
				else
				{
					pos = txt.IndexOf(key);
				}
				if (pos < 0)
				{
					break;
				}
				m++;
				// When the rest of the text is exactly the key, nothing is left to search, so the
				// loop stops.
				if (pos == 0 && txt.Length == key.Length)
				{
					break;
				}
				txt = txt.Substring(pos + key.Length);
			}
			return m;
		}

		/// <summary>
		/// Translates a wildcard key into a regular expression anchored at both ends, so the count
		/// is 1 when the whole text fits and 0 otherwise. ? stands for one character, * and ++ for
		/// any run, and # for one digit. [c,n] or [c,min,max] repeats c. The other listed special
		/// characters are escaped to match themselves. Example: "AB[#,3]" becomes "AB[0-9]{3}" and
		/// matches "AB123".
		/// </summary>
		public static Int32 MatchWild(String key, String text)
		{
			String k = ProcessRepeaters(key);
			// The order of these replacements matters. The dot is escaped before ? turns into a
			// dot, and ++ is collapsed before + is escaped. # becomes [0-9] last, so its brackets
			// and hyphen stay unescaped.
			k = k.Replace(".", @"\.");
			k = k.Replace("++", "*");
			k = k.Replace("?", ".");
			k = k.Replace("*", ".*");
			k = k.Replace("^", @"\^");
			k = k.Replace("$", @"\$");
			k = k.Replace("[", @"\[");
			k = k.Replace("]", @"\]");
			k = k.Replace("(", @"\(");
			k = k.Replace(")", @"\)");
			k = k.Replace("+", @"\+");
			k = k.Replace("|", @"\|");
			k = k.Replace("<", @"\<");
			k = k.Replace(">", @"\>");
			k = k.Replace("&", @"\&");
			k = k.Replace("-", @"\-");
			k = k.Replace("#", "[0-9]");
			System.Text.RegularExpressions.Regex r;

			r = new System.Text.RegularExpressions.Regex("^" + k + "$");
			return r.Matches(text).Count;
		}

		/// <summary>
		/// Rewrites the repeat syntax into regex quantifiers, where c must be one character. [c,n]
		/// becomes c{n} for n from 1 to 998. [c,min,max] becomes c{min,max}, with an empty min read
		/// as 1 and an empty max as 999; it needs min above 0, max below 1000 and min below max.
		/// Literal braces are escaped first, so only these quantifiers remain. Scanning stops at
		/// the first bracket that is not a valid repeat, leaving it and any later brackets for
		/// MatchWild to escape.
		/// </summary>
		static String ProcessRepeaters(String key)
		{
			key = key.Replace("{", @"\{");
			key = key.Replace("}", @"\}");
			Int32 start = 0;
			while (start < key.Length)
			{
				Int32 startrep = key.IndexOf('[', start);
				if (startrep < 0)
				{
					break;
				}
				Int32 endrep = key.IndexOf(']', startrep + 1);
				if (endrep > startrep)
				{
					String sub = key.Substring(startrep + 1, endrep - startrep - 1);
					String[] pars = sub.Split(',');
					if (pars.Length == 2 || pars.Length == 3)
					{
						if (pars[0].Length == 1)
						{
							Int32 min = 1;
							Int32 max = 999;
							if (pars.Length == 2)
							{
								if (pars[1].Length > 0)
								{
									if (Int32.TryParse(pars[1], out max))
									{
										if (max > 0 && max < 999)
										{
											key = key.Substring(0, startrep) + pars[0] + "{" + pars[1] + "}" + key.Substring(endrep + 1);
											// Resumes just after the inserted text: one character,
											// both braces and the count. So "#{12}" advances by 3
											// plus 2.
											start = startrep + 3 + pars[1].Length;
											continue;
										}
									}
								}
							}
							else
							{
								if (pars[1].Length > 0 || pars[2].Length > 0)
								{
									if (pars[1].Length == 0)
									{
										pars[1] = "1";
									}
									if (pars[2].Length == 0)
									{
										pars[2] = "999";
									}
									if (Int32.TryParse(pars[1], out min))
									{
										if (Int32.TryParse(pars[2], out max))
										{
											if (min > 0 && max < 1000 && min < max)
											{
												key = key.Substring(0, startrep) + pars[0] + "{" + pars[1] + ',' + pars[2] + "}" + key.Substring(endrep + 1);
												// Same step for c{min,max}, which adds the comma: 4
												// plus both number lengths.
												start = startrep + 4 + pars[1].Length + pars[2].Length;
												continue;
											}
										}
									}
								}
							}
						}
					}
				}
				break;
			}
			return key;
		}

		/// <summary>
		/// Slides a window of key's length over text and returns the start of the window with the
		/// smallest edit distance, taking the first one on ties. Returns -1 when that distance
		/// exceeds distance or when text is shorter than key. Example: "say hel1o" with "hello" and
		/// distance 1 gives 4.
		/// </summary>
		public static Int32 IndexOf(String text, String key, Int32 distance)
		{
			Int32 n = -1;
			Int32 d = 1000000;
			for (Int32 i = 0; i <= text.Length - key.Length; i++)
			{
				String s = text.Substring(i, key.Length);
				Int32 dd = Levenshtein(s, key);
				if (dd < d)
				{
					d = dd;
					n = i;
				}
			}
			if (d > distance)
			{
				n = -1;
			}
			return n;
		}

		/// <summary>
		/// Computes edit distance with cost 1 for each insertion, deletion or substitution, filled
		/// row by row in an (n+1) by (m+1) table. Example: "kitten" and "sitting" give 3.
		/// </summary>
		static int Levenshtein(String s, String t)
		{
			if (s == t) return 0;
			if (s.Length == 0) return t.Length;
			if (t.Length == 0) return s.Length;

			Int32 n = s.Length;
			Int32 m = t.Length;
			Int32[,] d = new Int32[n + 1, m + 1];
			if (n == 0)
			{
				return m;
			}
			else if (m == 0)
			{
				return n;
			}
			// The empty-bodied loops fill the first column with 0..n and the first row with 0..m.
			// These are the costs of building each prefix from nothing.
			for (int i = 0; i <= n; d[i, 0] = i++)
			{
			}
			for (int j = 0; j <= m; d[0, j] = j++)
			{
			}
			for (int i = 1; i <= n; i++)
			{
				for (int j = 1; j <= m; j++)
				{
					int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
				}
			}
			return d[n, m];
		}

		/// <summary>
		/// Takes a one-based page, unlike RemovePage. Out-of-range pages are ignored.
		/// </summary>
		public void DeletePage(Int32 page)
		{
			if (pdf != null && page >= 1 && page <= pdf.Pages.Count)
			{
				pdf.Pages.RemoveAt(page - 1);
			}
		}

		/// <summary>
		/// perc is a percentage turned into a fraction for the blank test, so 2 allows 0.02 noise.
		/// With checkText set, any extracted text makes the page non-blank without rendering. A
		/// missing document or an out-of-range one-based page returns false.
		/// </summary>
		public bool IsWhitePage(Int32 page, Single perc, bool checkText)
		{
			if (pdf != null && page >= 1 && page <= pdf.Pages.Count)
			{
				PdfPage pg = pdf.Pages[page - 1];

				if (checkText)
				{
					if (pg.TextRegion != null && pg.TextRegion.TextContent.Length > 0)
					{
						return false;
					}
				}
				using (VintasoftImage im = pg.Render(1.1f))
				{
					var isimageblank = new IsImageBlankCommand();
					isimageblank.MaxNoiseLevel = perc / 100f;
					isimageblank.ExecuteInPlace(im);
					return isimageblank.Result;
				}
			}
			return false;
		}

		/// <summary>
		/// The blank test's own verdict is not read here; only NoiseLevel is used, scaled to a
		/// percentage, and detected is true when it falls below perc. hasText is set from the page
		/// text on its own. Out-of-range pages return the default PageCoverage.
		/// </summary>
		public PageCoverage GetCoverage(Int32 page, Single perc)
		{
			PageCoverage pc = new PageCoverage();
			if (pdf != null && page >= 1 && page <= pdf.Pages.Count)
			{
				PdfPage pg = pdf.Pages[page - 1];
                if (pg.TextRegion != null && pg.TextRegion.TextContent.Length > 0)
                {
                    pc.hasText = true;
                }
				using (VintasoftImage im = pg.Render(1.1f))
				{
					var isimageblank = new IsImageBlankCommand();
					isimageblank.MaxNoiseLevel = 0.99f;
					isimageblank.ExecuteInPlace(im);
                    pc.coverage = isimageblank.NoiseLevel * 100;
                    pc.detected = pc.coverage < perc;
				}
			}
			return pc;
		}

		/// <summary>
		/// Lists every page with its size in millimetres, its Rotate value brought into 0..360 and
		/// its zero-based index. 0.3527777777 is 25.4/72, so 612 points give about 215.9 mm.
		/// </summary>
		public PageSize[] GetPageSizes()
		{
			List<PageSize> sizes = new List<PageSize>();
			Int32 i = -1;
			foreach(PdfPage pg in pdf.Pages)
			{
				i++;
				PageSize sz = new PageSize();
				sz.Size = pg.Size;
				sz.Size.Width *= 0.3527777777f;
				sz.Size.Height *= 0.3527777777f;
				sz.Rotation = pg.Rotate;
				// Keeps 360 itself, since only values above it are reduced.
				while (sz.Rotation > 360)
				{
					sz.Rotation -= 360;
				}
				while (sz.Rotation < 0)
				{
					sz.Rotation += 360;
				}
				sz.Page = i;
				sz.Removed = false;
				sizes.Add(sz);
			}
			return sizes.ToArray();
		}

		/// <summary>
		/// Returns the enum values that Is2DBarcode classes as 2D when twoD is set, and the rest
		/// when oneD is set. The list is sorted by lowercase name.
		/// </summary>
		public static BarcodeType[] GetBarcodes(bool oneD, bool twoD)
		{
			List<BarcodeType> res = new List<BarcodeType>();
			foreach (BarcodeType type in Enum.GetValues(typeof(BarcodeType)))
			{
				bool td = Is2DBarcode(type);
				if ((td && twoD) || (!td && oneD))
				{
					res.Add(type);
				}
			}
			res.Sort(BcComp);
			return res.ToArray();
		}

		private static Int32 BcComp(BarcodeType x, BarcodeType y)
		{
			return x.ToString().ToLower().CompareTo(y.ToString().ToLower());
		}

		/// <summary>
		/// Searches an XML node and its descendants depth-first for an element or attribute whose
		/// local name equals name and whose text equals value. A prefix such as "x:" is stripped,
		/// and the first hit returns true. Node names and texts are lowercased before comparing,
		/// but name and value are not, so both must be passed in lower case.
		/// </summary>
		bool Search(XmlNode xn, String name, String value)
		{
			String n = xn.Name.ToLower();
			Int32 ind = n.IndexOf(':');
			if (ind > 0)
			{
				n = n.Substring(ind + 1);
			}
			if (n == name)
			{
				if (xn.InnerText.ToLower() == value)
				{
					return true;
				}
			}
			if (xn.Attributes != null)
			{
				foreach (XmlAttribute xa in xn.Attributes)
				{
					n = xa.Name.ToLower();
					ind = n.IndexOf(':');
					if (ind > 0)
					{
						n = n.Substring(ind + 1);
					}
					if (n == name)
					{
						if (xa.Value.ToLower() == value)
						{
							return true;
						}
					}
				}
			}
			if (xn.ChildNodes != null)
			{
				foreach (XmlNode n2 in xn.ChildNodes)
				{
					if (Search(n2, name, value))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
