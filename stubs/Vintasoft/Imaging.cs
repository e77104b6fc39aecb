// Stand-in for the imaging part of the commercial Vintasoft SDK (not served by any registry).
// Only the members GalraBex calls: images wrap System.Drawing bitmaps, matrices and paths are
// own code, blank detection counts dark pixels. Commands reached only from the auto-rotate path
// (never taken) just compile.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Vintasoft.Imaging.Pdf.Tree;

namespace Vintasoft.Imaging
{
    /// <summary>
    /// 2D affine matrix with GDI+ conventions (row vectors; operations are prepended).
    /// </summary>
    public class AffineMatrix
    {
        /// <summary>
        /// Imaging types built on System.Drawing: images and bitmaps wrap a GDI+ Bitmap, and a
        /// VintasoftBitmap from GetAsVintasoftBitmap does not own that bitmap, so disposing it
        /// leaves the image intact. AffineMatrix keeps six doubles and composes each new operation
        /// by prepending it, so the operation added last acts on a point first. GraphicsPath holds
        /// a copy of the points, which Transform maps in place and Figures splits wherever a
        /// point's type has its low three bits clear. IsImageBlankCommand counts pixels whose blue,
        /// green and red values weighted 114, 587 and 299 sum below 160000 (luminance under 160),
        /// divides by the pixel count and compares the result with MaxNoiseLevel. CompositeCommand
        /// runs its commands in order on one image and gives each of them its own Results list, and
        /// the base Execute runs ExecuteInPlace before returning a copy of the changed bitmap. The
        /// deskew and line-removal commands do nothing, and the orientation command only adds a
        /// result that reports no orientation found.
        /// </summary>
        internal double M11 = 1, M12, M21, M22 = 1, DX, DY;

        public AffineMatrix()
        {
        }

        internal AffineMatrix(double m11, double m12, double m21, double m22, double dx, double dy)
        {
            M11 = m11; M12 = m12; M21 = m21; M22 = m22; DX = dx; DY = dy;
        }

        public static AffineMatrix GetIdentity()
        {
            return new AffineMatrix();
        }

        /// <summary>this = m * this, so m is applied to a point first.</summary>
        internal void Prepend(AffineMatrix m)
        {
            double a = m.M11 * M11 + m.M12 * M21, b = m.M11 * M12 + m.M12 * M22;
            double c = m.M21 * M11 + m.M22 * M21, d = m.M21 * M12 + m.M22 * M22;
            double e = m.DX * M11 + m.DY * M21 + DX, f = m.DX * M12 + m.DY * M22 + DY;
            M11 = a; M12 = b; M21 = c; M22 = d; DX = e; DY = f;
        }

        public void Translate(float dx, float dy)
        {
            Prepend(new AffineMatrix(1, 0, 0, 1, dx, dy));
        }

        public void Scale(float sx, float sy)
        {
            Prepend(new AffineMatrix(sx, 0, 0, sy, 0, 0));
        }

        public void RotateAt(float angle, float centerX, float centerY)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            Translate(centerX, centerY);
            Prepend(new AffineMatrix(cos, sin, -sin, cos, 0, 0));
            Translate(-centerX, -centerY);
        }

        public void Invert()
        {
            double det = M11 * M22 - M12 * M21;
            double a = M22 / det, b = -M12 / det, c = -M21 / det, d = M11 / det;
            double e = -(DX * a + DY * c), f = -(DX * b + DY * d);
            M11 = a; M12 = b; M21 = c; M22 = d; DX = e; DY = f;
        }

        internal PointF Apply(PointF p)
        {
            return new PointF((float)(p.X * M11 + p.Y * M21 + DX), (float)(p.X * M12 + p.Y * M22 + DY));
        }
    }

    public class Resolution
    {
        public Resolution(float horizontal, float vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public float Horizontal { get; private set; }
        public float Vertical { get; private set; }
    }

    public class VintasoftBitmap : IDisposable
    {
        readonly bool owns;

        public VintasoftBitmap(Bitmap bitmap) : this(bitmap, true)
        {
        }

        internal VintasoftBitmap(Bitmap bitmap, bool owns)
        {
            Bitmap = bitmap;
            this.owns = owns;
        }

        public Bitmap Bitmap { get; private set; }

        public void Dispose()
        {
            if (owns && Bitmap != null)
                Bitmap.Dispose();
            Bitmap = null;
        }
    }

    /// <summary>
    /// A raster image: a rendered PDF page or a decoded bitmap.
    /// </summary>
    public class VintasoftImage : IDisposable
    {
        public VintasoftImage(Bitmap bitmap, Resolution resolution)
        {
            Bitmap = bitmap;
            Resolution = resolution;
        }

        public VintasoftImage(VintasoftBitmap bitmap, bool disposeBitmap)
            : this(new Bitmap(bitmap.Bitmap), new Resolution(96, 96))
        {
        }

        public Bitmap Bitmap { get; private set; }
        public Resolution Resolution { get; private set; }
        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }

        /// <summary>The PDF page this image shows, when it is one.</summary>
        internal PdfPage Page { get; set; }

        public VintasoftBitmap GetAsVintasoftBitmap()
        {
            return new VintasoftBitmap(Bitmap, false);
        }

        public void Dispose()
        {
            if (Bitmap != null)
                Bitmap.Dispose();
            Bitmap = null;
        }

        /// <summary>Fraction of dark pixels (luminance below 160 of 255).</summary>
        internal float InkFraction()
        {
            var rect = new Rectangle(0, 0, Bitmap.Width, Bitmap.Height);
            BitmapData data = Bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] buf = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, buf, 0, buf.Length);
                long dark = 0;
                for (int y = 0; y < data.Height; y++)
                {
                    int row = y * data.Stride;
                    for (int x = 0; x < data.Width; x++)
                    {
                        int i = row + x * 4;
                        if (buf[i] * 114 + buf[i + 1] * 587 + buf[i + 2] * 299 < 160000)
                            dark++;
                    }
                }
                return rect.Width * rect.Height == 0 ? 0 : (float)dark / (rect.Width * rect.Height);
            }
            finally
            {
                Bitmap.UnlockBits(data);
            }
        }
    }

    public enum ImageInterpolationMode { HighQualityBicubic }

    public enum ImageRotateFlipType { RotateNoneFlipNone, Rotate90FlipNone, Rotate180FlipNone, Rotate270FlipNone }

    public enum PaperSizeKind { A4, A3 }

    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public delegate void PropertyChangedEventHandler<T>(object sender, PropertyChangedEventArgs<T> e);
}

namespace Vintasoft.Imaging.Codecs.Decoders
{
    public class RenderingSettings
    {
        public ImageInterpolationMode InterpolationMode { get; set; }
        public Resolution Resolution { get; set; } = new Resolution(96, 96);
        public Vintasoft.Imaging.Drawing.DrawingSmoothingMode SmoothingMode { get; set; }
    }
}

namespace Vintasoft.Imaging.Drawing
{
    public enum DrawingSmoothingMode { None, AntiAlias }

    public interface IDrawingBrush { }

    public interface IDrawingPen { }

    public class DrawingCanvas
    {
        public AffineMatrix Transform { get; set; } = new AffineMatrix();
    }

    public class GraphicsPathData
    {
        public GraphicsPathData(PointF[] points, byte[] types)
        {
            Points = points;
            Types = types;
        }

        public PointF[] Points { get; private set; }
        public byte[] Types { get; private set; }
    }

    public interface IGraphicsPath : IDisposable
    {
        RectangleF GetBounds();
        void Transform(AffineMatrix matrix);
    }

    /// <summary>Path of closed figures, with GDI+ point types (0 start, 1 line, 0x80 close).</summary>
    class GraphicsPath : IGraphicsPath
    {
        internal PointF[] Points;
        internal byte[] Types;

        public RectangleF GetBounds()
        {
            if (Points.Length == 0)
                return RectangleF.Empty;
            float x1 = float.MaxValue, y1 = float.MaxValue, x2 = float.MinValue, y2 = float.MinValue;
            foreach (PointF p in Points)
            {
                x1 = Math.Min(x1, p.X); y1 = Math.Min(y1, p.Y);
                x2 = Math.Max(x2, p.X); y2 = Math.Max(y2, p.Y);
            }
            return RectangleF.FromLTRB(x1, y1, x2, y2);
        }

        public void Transform(AffineMatrix matrix)
        {
            for (int i = 0; i < Points.Length; i++)
                Points[i] = matrix.Apply(Points[i]);
        }

        /// <summary>The figures, each as its list of points.</summary>
        internal IEnumerable<PointF[]> Figures()
        {
            var fig = new List<PointF>();
            for (int i = 0; i < Points.Length; i++)
            {
                if ((Types[i] & 7) == 0 && fig.Count > 0)
                {
                    yield return fig.ToArray();
                    fig.Clear();
                }
                fig.Add(Points[i]);
            }
            if (fig.Count > 0)
                yield return fig.ToArray();
        }

        public void Dispose()
        {
        }
    }

    public class DrawingFactory
    {
        public static DrawingFactory Default { get; } = new DrawingFactory();

        public IGraphicsPath CreateGraphicsPath(GraphicsPathData data)
        {
            return new GraphicsPath { Points = (PointF[])data.Points.Clone(), Types = data.Types };
        }
    }

    public static class GdiConverter
    {
        public static PointF[] Convert(PointF[] points)
        {
            return points;
        }
    }
}

namespace Vintasoft.Imaging.ImageProcessing
{
    public class ProcessingCommandResults : List<object>
    {
    }

    public abstract class ProcessingCommandBase
    {
        public ProcessingCommandResults Results { get; set; } = new ProcessingCommandResults();

        public virtual VintasoftImage Execute(VintasoftImage image)
        {
            ExecuteInPlace(image);
            return new VintasoftImage(new Bitmap(image.Bitmap), image.Resolution);
        }

        public virtual void ExecuteInPlace(VintasoftImage image)
        {
        }
    }

    public class CompositeCommand : ProcessingCommandBase
    {
        readonly ProcessingCommandBase[] commands;

        public CompositeCommand(params ProcessingCommandBase[] commands)
        {
            this.commands = commands;
        }

        public override void ExecuteInPlace(VintasoftImage image)
        {
            foreach (var c in commands)
            {
                c.Results = Results;
                c.ExecuteInPlace(image);
            }
        }
    }
}

namespace Vintasoft.Imaging.ImageProcessing.Document
{
    /// <summary>Compiles only: orientation detection is reached from the unused auto-rotate path.</summary>
    public class AutoTextOrientationCommand : ProcessingCommandBase
    {
        public override void ExecuteInPlace(VintasoftImage image)
        {
            Results.Add(new AutoTextOrientationCommandResult());
        }
    }

    public class AutoTextOrientationCommandResult
    {
        public bool IsOrientationDetermined { get { return false; } }
        public ImageRotateFlipType AppliedRotation { get { return ImageRotateFlipType.RotateNoneFlipNone; } }
    }

    /// <summary>Compiles only (auto-rotate path).</summary>
    public class DeskewCommand : ProcessingCommandBase { }

    /// <summary>Compiles only (auto-rotate path).</summary>
    public class LineRemovalCommand : ProcessingCommandBase { }
}

namespace Vintasoft.Imaging.ImageProcessing.Info
{
    /// <summary>
    /// Blank-page test: NoiseLevel is the fraction of dark pixels, Result tells whether it is
    /// at most MaxNoiseLevel.
    /// </summary>
    public class IsImageBlankCommand : ProcessingCommandBase
    {
        public float MaxNoiseLevel { get; set; }
        public float NoiseLevel { get; private set; }
        public bool Result { get; private set; }

        public override void ExecuteInPlace(VintasoftImage image)
        {
            NoiseLevel = image.InkFraction();
            Result = NoiseLevel <= MaxNoiseLevel;
        }
    }
}

namespace Vintasoft.Imaging.ImageProcessing.Transforms
{
    /// <summary>Placeholder: the namespace is imported but none of its types is used.</summary>
    public static class TransformsNamespace { }
}

namespace Vintasoft.Imaging.Text
{
    public enum TextRenderingMode { FillText = 0, Stroke = 1, FillAndStroke = 2, Invisible = 3 }

    public class TextRegion
    {
        public TextRegion(string text, RectangleF rect)
        {
            TextContent = text;
            Rectangle = rect;
        }

        public string TextContent { get; private set; }
        public RectangleF Rectangle { get; private set; }
    }
}

namespace Vintasoft.Imaging.Utils
{
    /// <summary>Compiles only: the designer assigns it to the viewer, which never uses it.</summary>
    public class WinFormsSystemClipboard { }
}
