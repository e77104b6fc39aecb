// Stand-in for the viewer and annotation UI of the commercial Vintasoft SDK (not served by any
// registry): a plain WinForms control that shows the rendered focused page, and tools that let a
// person select, move and resize rectangle annotations, raising the events the editor uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vintasoft.Imaging.Codecs.Decoders;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.UI.VisualTools;
using Vintasoft.Imaging.UI.VisualTools.UserInteraction;

namespace Vintasoft.Imaging.Pdf.Tree.Annotations
{
    public class PdfAnnotationAppearanceGenerator
    {
        public void SetAppearance(PdfAnnotation annotation)
        {
            PdfAnnotation.RaiseChanged();
        }
    }

    public class PdfAnnotation
    {
        /// <summary>Raised when an annotation's look changes, so viewers repaint.</summary>
        internal static event EventHandler Changed;
        internal static void RaiseChanged() { Changed?.Invoke(null, EventArgs.Empty); }

        RectangleF rectangle;

        protected PdfAnnotation(PdfPage page)
        {
            Page = page;
        }

        public string Name { get; set; } = "";
        public PdfPage Page { get; private set; }
        public PdfAnnotationAppearanceGenerator AppearanceGenerator { get; } = new PdfAnnotationAppearanceGenerator();

        /// <summary>Rectangle in page user space (points, origin bottom-left).</summary>
        public RectangleF Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; RaiseChanged(); }
        }
    }

    public class PdfSquareAnnotation : PdfAnnotation
    {
        public PdfSquareAnnotation(PdfPage page) : base(page)
        {
        }

        public Color Color { get; set; } = Color.Red;
        public float BorderWidth { get; set; } = 1;
        public Color InteriorColor { get; set; } = Color.Yellow;
        public float Opacity { get; set; } = 1;
    }

    public class PdfAnnotationList : List<PdfAnnotation>
    {
        public PdfAnnotationList(PdfDocument document)
        {
        }

        public new void Add(PdfAnnotation annotation)
        {
            base.Add(annotation);
            PdfAnnotation.RaiseChanged();
        }

        public new bool Remove(PdfAnnotation annotation)
        {
            bool r = base.Remove(annotation);
            PdfAnnotation.RaiseChanged();
            return r;
        }

        public new int RemoveAll(Predicate<PdfAnnotation> match)
        {
            int r = base.RemoveAll(match);
            PdfAnnotation.RaiseChanged();
            return r;
        }
    }
}

namespace Vintasoft.Imaging.Pdf.UI
{
    /// <summary>Placeholder: the namespace is imported but none of its types is used.</summary>
    public static class PdfUINamespace { }
}

namespace Vintasoft.Imaging.Pdf.UI.Annotations
{
    public enum PdfAnnotationInteractionMode { None, Selection }

    public class PointsEditor
    {
        public void RefreshFigure()
        {
            PdfAnnotation.RaiseChanged();
        }
    }

    public class PdfAnnotationView
    {
        internal PdfAnnotationView(PdfAnnotation annotation)
        {
            Annotation = annotation;
            Transformer = new PointBasedObjectRectangularTransformer(this);
        }

        public PdfAnnotation Annotation { get; private set; }
        public PointBasedObjectRectangularTransformer Transformer { get; private set; }
        public PointsEditor PointsEditor { get; } = new PointsEditor();
    }

    public class PdfSquareAnnotationView : PdfAnnotationView
    {
        internal PdfSquareAnnotationView(PdfAnnotation annotation) : base(annotation)
        {
        }
    }

    public class PdfAnnotationViewChangedEventArgs : EventArgs
    {
        internal PdfAnnotationViewChangedEventArgs(PdfAnnotationView oldValue, PdfAnnotationView newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public PdfAnnotationView OldValue { get; private set; }
        public PdfAnnotationView NewValue { get; private set; }
    }

    /// <summary>
    /// Shows the annotations of the viewer's focused page; a click selects one, dragging its
    /// body moves it and dragging a corner resizes it.
    /// </summary>
    public class PdfAnnotationTool : VisualTool
    {
        readonly Dictionary<PdfAnnotation, PdfAnnotationView> views = new Dictionary<PdfAnnotation, PdfAnnotationView>();
        PdfAnnotationView focused;
        IInteractionController active;
        // Drag state: the corner being dragged (-1 = the body), the start point and rectangle.
        int corner = -2;
        PointF dragStart;
        RectangleF startRect;
        const int Handle = 5;

        public PdfAnnotationTool(bool arg)
        {
            // An annotation taken off its page stops being the focused one.
            PdfAnnotation.Changed += (s, e) =>
            {
                if (focused != null && (focused.Annotation.Page.Annotations == null || !focused.Annotation.Page.Annotations.Contains(focused.Annotation)))
                    FocusedAnnotationView = null;
            };
        }

        public event PropertyChangedEventHandler<IInteractionController> ActiveInteractionControllerChanged;
        public event EventHandler<PdfAnnotationViewChangedEventArgs> FocusedAnnotationViewChanged;

        public PdfAnnotationInteractionMode InteractionMode { get; set; }

        public PdfPage FocusedPage
        {
            get
            {
                if (Viewer == null || Viewer.Image == null)
                    return null;
                return Viewer.Image.Page;
            }
        }

        public PdfAnnotationList AnnotationCollection
        {
            get { return FocusedPage == null ? null : FocusedPage.Annotations; }
        }

        public IList<PdfAnnotationView> AnnotationViewCollection
        {
            get
            {
                if (AnnotationCollection == null)
                    return null;
                var res = new List<PdfAnnotationView>();
                foreach (PdfAnnotation a in AnnotationCollection)
                    res.Add(ViewOf(a));
                return res;
            }
        }

        PdfAnnotationView ViewOf(PdfAnnotation a)
        {
            PdfAnnotationView v;
            if (!views.TryGetValue(a, out v))
            {
                v = a is PdfSquareAnnotation ? new PdfSquareAnnotationView(a) : new PdfAnnotationView(a);
                views[a] = v;
            }
            return v;
        }

        public PdfAnnotationView FocusedAnnotationView
        {
            get { return focused; }
            set
            {
                if (focused == value)
                    return;
                var old = focused;
                focused = value;
                SetActive(value == null ? null : value.Transformer);
                FocusedAnnotationViewChanged?.Invoke(this, new PdfAnnotationViewChangedEventArgs(old, value));
                Invalidate();
            }
        }

        void SetActive(IInteractionController controller)
        {
            if (active == controller)
                return;
            var old = active;
            active = controller;
            ActiveInteractionControllerChanged?.Invoke(this, new PropertyChangedEventArgs<IInteractionController>(old, controller));
        }

        public void InvalidateAnnotations(PdfAnnotationList annotations)
        {
            Invalidate();
        }

        public void PerformSelection(PdfAnnotationView[] views)
        {
            FocusedAnnotationView = views.Length > 0 ? views[0] : null;
        }

        public PdfAnnotationView AddAnnotation(PdfAnnotation annotation)
        {
            var page = FocusedPage;
            if (page.Annotations == null)
                page.Annotations = new PdfAnnotationList(page.Document);
            page.Annotations.Add(annotation);
            return ViewOf(annotation);
        }

        RectangleF ControlRect(PdfAnnotation a)
        {
            var page = a.Page;
            float dpi = page.DefaultResolution.Horizontal;
            RectangleF r = a.Rectangle;
            PointF p1 = Viewer.PointToControl(page.UserToImage(new PointF(r.Left, r.Top), dpi));
            PointF p2 = Viewer.PointToControl(page.UserToImage(new PointF(r.Right, r.Bottom), dpi));
            return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
        }

        PointF UserPoint(Point controlPoint)
        {
            var page = FocusedPage;
            return page.ImageToUser(Viewer.PointToImageF(controlPoint), page.DefaultResolution.Horizontal);
        }

        /// <summary>The annotation under the point, topmost first, and which corner (-1 = body).</summary>
        PdfAnnotationView HitTest(Point p, out int hitCorner)
        {
            hitCorner = -1;
            var list = AnnotationCollection;
            if (list == null)
                return null;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                RectangleF r = ControlRect(list[i]);
                PointF[] corners = { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
                for (int c = 0; c < 4; c++)
                {
                    if (Math.Abs(p.X - corners[c].X) <= Handle && Math.Abs(p.Y - corners[c].Y) <= Handle)
                    {
                        hitCorner = c;
                        return ViewOf(list[i]);
                    }
                }
                if (r.Contains(p))
                    return ViewOf(list[i]);
            }
            return null;
        }

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || FocusedPage == null)
                return false;
            int c;
            var view = HitTest(e.Location, out c);
            if (view == null)
            {
                FocusedAnnotationView = null;
                return false;
            }
            FocusedAnnotationView = view;
            corner = (c >= 0 && view.Transformer.CanResize) ? c : -1;
            dragStart = UserPoint(e.Location);
            startRect = view.Annotation.Rectangle;
            Viewer.Capture = true;
            return true;
        }

        internal override bool MouseMove(MouseEventArgs e)
        {
            if (corner == -2)
            {
                int c;
                var view = HitTest(e.Location, out c);
                Viewer.Cursor = view == null ? Cursors.Default : (c >= 0 && view.Transformer.CanResize ? Cursors.SizeNWSE : Cursors.SizeAll);
                return view != null;
            }
            if (focused == null)
                return false;
            PointF p = UserPoint(e.Location);
            float dx = p.X - dragStart.X, dy = p.Y - dragStart.Y;
            RectangleF r = startRect;
            if (corner == -1)
            {
                r.Offset(dx, dy);
            }
            else
            {
                // The dragged corner moves and the opposite one stays.
                float l = r.Left, t = r.Top, ri = r.Right, b = r.Bottom;
                PointF moved = new PointF((corner == 0 || corner == 3) ? l : ri, (corner == 0 || corner == 1) ? b : t);
                PointF fixedPt = new PointF((corner == 0 || corner == 3) ? ri : l, (corner == 0 || corner == 1) ? t : b);
                moved.X += dx;
                moved.Y += dy;
                r = RectangleF.FromLTRB(Math.Min(moved.X, fixedPt.X), Math.Min(moved.Y, fixedPt.Y), Math.Max(moved.X, fixedPt.X), Math.Max(moved.Y, fixedPt.Y));
            }
            focused.Annotation.Rectangle = r;
            return true;
        }

        internal override bool MouseUp(MouseEventArgs e)
        {
            if (corner == -2)
                return false;
            corner = -2;
            Viewer.Capture = false;
            if (focused != null)
                focused.Transformer.RaiseFinished();
            return true;
        }

        internal override void Paint(Graphics g)
        {
            var list = AnnotationCollection;
            if (list == null)
                return;
            foreach (PdfAnnotation a in list)
            {
                RectangleF r = ControlRect(a);
                var sq = a as PdfSquareAnnotation;
                Color fill = sq != null ? sq.InteriorColor : Color.Yellow;
                int alpha = sq != null ? (int)Math.Max(0, Math.Min(255, sq.Opacity * 255)) : 128;
                using (var b = new SolidBrush(Color.FromArgb(alpha, fill)))
                    g.FillRectangle(b, r);
                using (var p = new Pen(sq != null ? sq.Color : Color.Red, sq != null ? Math.Max(1, sq.BorderWidth) : 1))
                    g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                if (focused != null && focused.Annotation == a)
                {
                    foreach (PointF c in new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) })
                        g.FillRectangle(Brushes.Blue, c.X - Handle / 2f - 1, c.Y - Handle / 2f - 1, Handle + 2, Handle + 2);
                }
            }
        }
    }
}

namespace Vintasoft.Imaging.UI.VisualTools.UserInteraction
{
    public interface IInteractionController
    {
        event EventHandler<InteractionEventArgs> InteractionFinished;
    }

    public class InteractionEventArgs : EventArgs
    {
    }

    /// <summary>Compiles only: read into an unused local.</summary>
    public class InteractionArea
    {
    }

    /// <summary>Moves or resizes one annotation view.</summary>
    public class PointBasedObjectRectangularTransformer : IInteractionController
    {
        internal PointBasedObjectRectangularTransformer(object interactiveObject)
        {
            InteractiveObject = interactiveObject;
        }

        public object InteractiveObject { get; private set; }
        public bool CanResize { get; set; } = true;
        public InteractionArea FocusedInteractionArea { get; } = new InteractionArea();
        public event EventHandler<InteractionEventArgs> InteractionFinished;

        internal void RaiseFinished()
        {
            InteractionFinished?.Invoke(this, new InteractionEventArgs());
        }
    }
}

namespace Vintasoft.Imaging.UI.VisualTools
{
    /// <summary>A tool that gets the viewer's mouse input and paints over the page.</summary>
    public class VisualTool
    {
        ImageViewer viewer;

        internal virtual ImageViewer Viewer
        {
            get { return viewer; }
            set { viewer = value; }
        }

        internal void Invalidate()
        {
            if (viewer != null)
                viewer.Invalidate();
        }

        internal virtual bool MouseDown(MouseEventArgs e) { return false; }
        internal virtual bool MouseMove(MouseEventArgs e) { return false; }
        internal virtual bool MouseUp(MouseEventArgs e) { return false; }
        internal virtual void Paint(Graphics g) { }
    }

    /// <summary>Runs several tools; the first one that takes an event keeps it.</summary>
    public class CompositeVisualTool : VisualTool
    {
        readonly VisualTool[] tools;

        public CompositeVisualTool(VisualTool[] tools)
        {
            this.tools = tools;
        }

        internal override ImageViewer Viewer
        {
            get { return base.Viewer; }
            set
            {
                base.Viewer = value;
                foreach (var t in tools)
                    t.Viewer = value;
            }
        }

        internal override bool MouseDown(MouseEventArgs e)
        {
            foreach (var t in tools)
                if (t.MouseDown(e)) return true;
            return false;
        }

        internal override bool MouseMove(MouseEventArgs e)
        {
            foreach (var t in tools)
                if (t.MouseMove(e)) return true;
            return false;
        }

        internal override bool MouseUp(MouseEventArgs e)
        {
            foreach (var t in tools)
                if (t.MouseUp(e)) return true;
            return false;
        }

        internal override void Paint(Graphics g)
        {
            foreach (var t in tools)
                t.Paint(g);
        }
    }

    /// <summary>Drags the page to scroll it.</summary>
    public class PanTool : VisualTool
    {
        Point start = Point.Empty;
        Point startScroll;
        bool dragging;

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Viewer == null)
                return false;
            dragging = true;
            start = Control.MousePosition;
            startScroll = new Point(-Viewer.AutoScrollPosition.X, -Viewer.AutoScrollPosition.Y);
            return true;
        }

        internal override bool MouseMove(MouseEventArgs e)
        {
            if (!dragging)
                return false;
            Point p = Control.MousePosition;
            Viewer.AutoScrollPosition = new Point(startScroll.X - (p.X - start.X), startScroll.Y - (p.Y - start.Y));
            Viewer.Invalidate();
            return true;
        }

        internal override bool MouseUp(MouseEventArgs e)
        {
            bool was = dragging;
            dragging = false;
            return was;
        }
    }

    /// <summary>Compiles only: created by the editor and never used.</summary>
    public class UserInteractionVisualTool : VisualTool
    {
    }
}

namespace Vintasoft.Imaging.UI
{
    public enum ImageSizeMode { Actual, FitToPage, FitToWidth, FitToHeight, Zoom }

    public class FocusedIndexChangedEventArgs : EventArgs
    {
        internal FocusedIndexChangedEventArgs(int index) { FocusedIndex = index; }
        public int FocusedIndex { get; private set; }
    }

    public class ImageViewerState
    {
        public RectangleF ImageVisibleRect { get; internal set; }
    }

    /// <summary>The pages of the PDF shown, one image each, rendered at 96 dpi.</summary>
    public class ImageCollection
    {
        readonly ImageViewer viewer;
        readonly List<VintasoftImage> images = new List<VintasoftImage>();

        internal ImageCollection(ImageViewer viewer)
        {
            this.viewer = viewer;
        }

        public int Count { get { return images.Count; } }
        public VintasoftImage this[int index] { get { return images[index]; } }

        public void Add(Stream stream)
        {
            var doc = new PdfDocument(stream);
            for (int i = 0; i < doc.Pages.Count; i++)
                images.Add(doc.Pages[i].Render());
            if (viewer.FocusedIndex < 0 && images.Count > 0)
                viewer.FocusedIndex = 0;
            viewer.UpdateLayout();
        }

        public void ClearAndDisposeItems()
        {
            foreach (var im in images)
                im.Dispose();
            images.Clear();
            viewer.FocusedIndex = -1;
        }
    }

    /// <summary>Scrollable control that shows the focused page image.</summary>
    public class ImageViewer : UserControl
    {
        int focusedIndex = -1;
        int zoom = 100;
        ImageSizeMode sizeMode = ImageSizeMode.FitToPage;
        VisualTool tool;
        bool centerImage;

        public ImageViewer()
        {
            Images = new ImageCollection(this);
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.AppWorkspace;
            PdfAnnotation.Changed += (s, e) => Invalidate();
        }

        public ImageCollection Images { get; private set; }
        public ImageViewerState ViewerState { get; } = new ImageViewerState();
        /// <summary>
        /// CatchVisualToolExceptions is stored but never read. In this stub, an exception thrown
        /// from a tool's mouse or paint handler always leaves the WinForms event handler uncaught,
        /// whereas the Vintasoft viewer catches visual tool exceptions when this is set.
        /// </summary>
        public bool CatchVisualToolExceptions { get; set; }
        public Vintasoft.Imaging.Utils.WinFormsSystemClipboard Clipboard { get; set; }
        /// <summary>
        /// ImageRenderingSettings is stored but never read. ImageCollection.Add renders every page
        /// without it, whereas the Vintasoft viewer applies these settings when it renders images.
        /// </summary>
        public RenderingSettings ImageRenderingSettings { get; set; }
        /// <summary>
        /// ImageRotationAngle is stored but never read. OnPaint, the coordinate conversions and the
        /// scroll size all treat the page as unrotated, whereas the Vintasoft viewer turns its
        /// images by this angle.
        /// </summary>
        public int ImageRotationAngle { get; set; }

        public event EventHandler<FocusedIndexChangedEventArgs> FocusedIndexChanged;
        public event KeyEventHandler DeleteKeyPressed;

        public VintasoftImage Image
        {
            get { return focusedIndex >= 0 && focusedIndex < Images.Count ? Images[focusedIndex] : null; }
        }

        public int FocusedIndex
        {
            get { return focusedIndex; }
            set
            {
                if (value >= Images.Count)
                    value = Images.Count - 1;
                if (value == focusedIndex)
                    return;
                focusedIndex = value;
                UpdateLayout();
                FocusedIndexChanged?.Invoke(this, new FocusedIndexChangedEventArgs(value));
            }
        }

        public ImageSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; UpdateLayout(); }
        }

        /// <summary>Zoom in percent; in the fit modes the zoom that fit gives.</summary>
        public int Zoom
        {
            get { return (int)Math.Round(Scale * 100); }
            set { zoom = value; UpdateLayout(); }
        }

        public bool CenterImage
        {
            get { return centerImage; }
            set { centerImage = value; UpdateLayout(); }
        }

        public VisualTool VisualTool
        {
            get { return tool; }
            set
            {
                if (tool != null)
                    tool.Viewer = null;
                tool = value;
                if (tool != null)
                    tool.Viewer = this;
                Invalidate();
            }
        }

        new float Scale
        {
            get
            {
                var im = Image;
                if (im == null)
                    return zoom / 100f;
                Size cs = ClientSize;
                switch (sizeMode)
                {
                    case ImageSizeMode.Actual: return 1;
                    case ImageSizeMode.FitToPage: return Math.Max(0.05f, Math.Min((float)cs.Width / im.Width, (float)cs.Height / im.Height));
                    case ImageSizeMode.FitToWidth: return Math.Max(0.05f, (float)(cs.Width - SystemInformation.VerticalScrollBarWidth) / im.Width);
                    case ImageSizeMode.FitToHeight: return Math.Max(0.05f, (float)(cs.Height - SystemInformation.HorizontalScrollBarHeight) / im.Height);
                    default: return zoom / 100f;
                }
            }
        }

        /// <summary>Top-left corner of the image in control coordinates.</summary>
        PointF Origin
        {
            get
            {
                var im = Image;
                float x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
                if (im != null && centerImage)
                {
                    float w = im.Width * Scale, h = im.Height * Scale;
                    if (w < ClientSize.Width) x += (ClientSize.Width - w) / 2;
                    if (h < ClientSize.Height) y += (ClientSize.Height - h) / 2;
                }
                return new PointF(x, y);
            }
        }

        internal void UpdateLayout()
        {
            var im = Image;
            AutoScrollMinSize = im == null ? Size.Empty : new Size((int)(im.Width * Scale), (int)(im.Height * Scale));
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        public PointF PointToImageF(Point point)
        {
            PointF o = Origin;
            return new PointF((point.X - o.X) / Scale, (point.Y - o.Y) / Scale);
        }

        public PointF PointToControl(PointF point)
        {
            PointF o = Origin;
            return new PointF(point.X * Scale + o.X, point.Y * Scale + o.Y);
        }

        public RectangleF RectangleToControl(RectangleF rect)
        {
            PointF p = PointToControl(rect.Location);
            return new RectangleF(p, new SizeF(rect.Width * Scale, rect.Height * Scale));
        }

        public void ScrollToPoint(PointF point)
        {
            AutoScrollPosition = new Point((int)(point.X * Scale - ClientSize.Width / 2), (int)(point.Y * Scale - ClientSize.Height / 2));
            Invalidate();
        }

        public void ScrollToCenter()
        {
            var im = Image;
            if (im != null)
                ScrollToPoint(new PointF(im.Width / 2f, im.Height / 2f));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var im = Image;
            if (im == null)
                return;
            PointF o = Origin;
            e.Graphics.DrawImage(im.Bitmap, o.X, o.Y, im.Width * Scale, im.Height * Scale);
            ViewerState.ImageVisibleRect = new RectangleF(PointToImageF(Point.Empty), new SizeF(ClientSize.Width / Scale, ClientSize.Height / Scale));
            if (tool != null)
                tool.Paint(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (tool == null || !tool.MouseDown(e))
                base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (tool == null || !tool.MouseMove(e))
                base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (tool == null || !tool.MouseUp(e))
                base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && DeleteKeyPressed != null)
            {
                DeleteKeyPressed(this, e);
                if (e.Handled)
                    return;
            }
            base.OnKeyDown(e);
        }
    }
}
