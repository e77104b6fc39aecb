/*
 * A WinForms control for placing named field areas as square annotations on the pages of a
 * prototype PDF, reading barcodes inside them, and keeping the layout's rectangles in step with
 * what is drawn. SetContext takes a template, layout and field list, then calls SetPrototype,
 * which puts the PDF bytes into pdfStream and the viewer, and SetAnnotations, which draws one
 * annotation per placed area. Dropping a label from the areas list goes through
 * areasControl1_LabelMoved. Finished drags, resizes and arrow-key nudges all end in
 * AnnotationChanged, which clamps the rectangle, converts it from PDF points to millimetres and
 * inches, runs barcode extraction and stores the result on the layout. Page and zoom commands are
 * shared by the toolbar, the context menu and an application-wide message filter, and each one
 * ends in UpdateUI. Changes are reported through SetDirty and DirtyChanged, and template access
 * depends on a host handling GetTemplate and SaveTemplate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Tree;
using VintasoftPage = Vintasoft.Imaging.Pdf.Tree.PdfPage;
using Vintasoft.Imaging.Pdf.UI;
using Vintasoft.Imaging.Pdf.UI.Annotations;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.Utils;
using Vintasoft.Imaging;
using Vintasoft.Imaging.UI;
using Vintasoft.Imaging.UI.VisualTools;
using Vintasoft.Imaging.UI.VisualTools.UserInteraction;
using Vintasoft.Imaging.Drawing;
using Vintasoft.Imaging.Text;
using Vintasoft.Barcode;
using Vintasoft.Imaging.Codecs.Decoders;

namespace GalraBex
{
    /// <summary>
    /// The editor is also an application message filter. It is registered in the constructor and
    /// removed in Dispose, so it sees keyboard messages for the whole application but acts only on
    /// those aimed at its own child controls.
    /// </summary>
    public class SbcEditor : UserControl, IMessageFilter
    {
        #region Fields

        /// <summary>
        /// The layout being edited. It stays null until SetContext receives one, and most area
        /// handlers either return early or depend on it being set.
        /// </summary>
        SbcLayout layout = null;
        /// <summary>
        /// The template passed to SetContext. AnnotationChanged and barcode detection read its
        /// BarcodeData.Barcodes map, keyed by field name, and add to it.
        /// </summary>
        SbcTemplate template = null;
        /// <summary>
        /// Field layouts currently placed on a page of the prototype. SetContext fills it from
        /// areasControl1.SetAreas, label drops add to it, and RemoveArea and DeleteArea take
        /// entries out. It is the list SetAnnotations turns into annotations.
        /// </summary>
        List<SbcFieldLayout> areas = new List<SbcFieldLayout>();

        /// <summary>
        /// Path of the loaded prototype, handed to the test form. ClearPrototype resets it to
        /// empty.
        /// </summary>
        string pdfPath = "";
        /// <summary>
        /// Holds the prototype's bytes for the viewer, the text engine, the test form and Save. The
        /// same stream object is reused throughout, so it is emptied with SetLength(0) rather than
        /// recreated.
        /// </summary>
        MemoryStream pdfStream = new MemoryStream();

        /// <summary>
        /// Created once in the constructor and shown or hidden by the Test toolbar button. Test
        /// also passes it to the helper that positions error boxes.
        /// </summary>
        TestForm testForm = null;

        /// <summary>
        /// Created in OnLoad, outside design mode only. Until then it is null, so the handlers that
        /// use it assume the control has already loaded.
        /// </summary>
        PdfAnnotationTool annotationTool = null;
        UserInteractionVisualTool interactionTool = null;
        PanTool panTool = new PanTool();
        /// <summary>
        /// The annotation tool and the pan tool combined into one tool. It becomes the viewer's
        /// tool after a prototype loads or an area is selected.
        /// </summary>
        CompositeVisualTool compositeTool = null;

        Point tooltipPoint = Point.Empty;
        Font tooltipFont = null;
        string tooltipText = "";

        /// <summary>
        /// Supplied by SetContext. It opens the prototype and reads barcodes inside an area
        /// rectangle. When it is null, SetPrototype loads no pages into the viewer.
        /// </summary>
        VintaEngine textEngine = null;

        #region Old Feature Fields

        float minHeight = 0;
        Color fillColor = Color.Yellow;
        Color borderColor = Color.DarkBlue;
        int transparency = 50;
        bool useUnderlay = false;
        string underlayPath = "";
        bool useOverlay = false;
        string overlayPath = "";
        #endregion

        #region New Stationery Features

        int stationeryMethod = 2;
        bool signDocument = false;
        string signProfile = "";

        #endregion

        // Zoom values for zoom combobox.
        int[] zooms = { 25, 33, 50, 75, 100, 125, 150, 200, 300, 400 };

        Point initialLocation = Point.Empty;

        bool allowSelect = true;

        /// <summary>
        /// Unsaved-change flag. SetDirty sets it and raises DirtyChanged, while the Dirty property
        /// and ClearPrototype set it without raising the event.
        /// </summary>
        bool dirty = false;
        public event DirtyChangedDelegate DirtyChanged = null;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the control as an application message filter as soon as it is built. Dispose
        /// removes it again, so every constructed editor must be disposed to leave the filter list.
        /// </summary>
        public SbcEditor()
        {
            InitializeComponent();

            Application.AddMessageFilter(this);
            testForm = new TestForm(this);
            testForm.Parent = ParentForm;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The tools are built here rather than in the constructor, and only at run time, so the
        /// designer never creates them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.DesignMode)
            {
                // Initialize tools.
                annotationTool = new PdfAnnotationTool(true);

                interactionTool = new UserInteractionVisualTool();
                // The pan tool sits next to the annotation tool, so panning and annotation editing
                // work without switching tools.
                compositeTool = new CompositeVisualTool(new VisualTool[] { annotationTool, panTool });

                // The first handler hooks each new interaction controller as it becomes active.
                // The second clears the readouts when nothing is focused any more.
                annotationTool.ActiveInteractionControllerChanged += new PropertyChangedEventHandler<Vintasoft.Imaging.UI.VisualTools.UserInteraction.IInteractionController>(AnnotationTool_ActiveInteractionControllerChanged);
                annotationTool.FocusedAnnotationViewChanged += new EventHandler<PdfAnnotationViewChangedEventArgs>(AnnotationTool_FocusedAnnotationViewChanged);

                // toolTip1 is owner-drawn (OwnerDraw is set in InitializeComponent). Popup gives
                // it its size and Draw paints tooltipText in this 12-point font.
                tooltipFont = new Font(this.Font.FontFamily, 12);
                toolTip1.Popup += new PopupEventHandler(ToolTip1_Popup);
                toolTip1.Draw += new DrawToolTipEventHandler(ToolTip1_Draw);

                // The timer is created with components as its container, so it is disposed
                // together with them when the editor is disposed.
                System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer(components);
                tmr.Interval = 100;
                tmr.Start();
            }
        }

        private void ToolTip1_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.Graphics.DrawString(tooltipText, tooltipFont, Brushes.Black, new Point(0, 0));
        }

        /// <summary>
        /// Sizes the tip to the measured text plus one pixel of height, so the text that Draw
        /// paints at (0, 0) fits inside the tip.
        /// </summary>
        private void ToolTip1_Popup(object sender, PopupEventArgs e)
        {
            Size sz = TextRenderer.MeasureText(tooltipText, tooltipFont);
            sz.Height += 1;
            e.ToolTipSize = sz;
        }

        /// <summary>
        /// Converts both corners of the region from page units to image pixels at the image
        /// resolution. It returns true only when both corners lie inside the visible part of the
        /// image, so a partly visible region counts as not visible.
        /// </summary>
        private bool IsTextRegionVisibleInViewer(VintasoftPage p, TextRegion region)
        {
            PointF p1 = region.Rectangle.Location;
            PointF p2 = new PointF(region.Rectangle.X + region.Rectangle.Width, region.Rectangle.Y + region.Rectangle.Height);

            p.UnitsToPixels(ref p1, imageViewer1.Image.Resolution);
            p.UnitsToPixels(ref p2, imageViewer1.Image.Resolution);

            RectangleF rectVisible = imageViewer1.ViewerState.ImageVisibleRect;
            return rectVisible.Contains(p1) && rectVisible.Contains(p2);
        }

        /// <summary>
        /// Converts the region's two corners the same way as IsTextRegionVisibleInViewer and
        /// scrolls the viewer to the midpoint between them.
        /// </summary>
        private void ScrollToRegion(VintasoftPage p, TextRegion region)
        {
            PointF p1 = region.Rectangle.Location;
            PointF p2 = new PointF(region.Rectangle.X + region.Rectangle.Width, region.Rectangle.Y + region.Rectangle.Height);

            p.UnitsToPixels(ref p1, imageViewer1.Image.Resolution);
            p.UnitsToPixels(ref p2, imageViewer1.Image.Resolution);

            imageViewer1.ScrollToPoint(new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2));
        }

        /// <summary>
        /// Only the loss of focus is handled here. Gaining focus is handled when an interaction
        /// finishes, in NewValue_InteractionFinished.
        /// </summary>
        void AnnotationTool_FocusedAnnotationViewChanged(object sender, PdfAnnotationViewChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                textBoxRes.Text = "";
                textBoxCoords.Text = "";
                areasControl1.SelectAnnotation("");
                toolStripButtonAreaSettings.Enabled = false;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs each time the annotation tool switches interaction controller, so each controller
        /// stays subscribed only while it is the active one.
        /// </summary>
        void AnnotationTool_ActiveInteractionControllerChanged(object sender, Vintasoft.Imaging.PropertyChangedEventArgs<Vintasoft.Imaging.UI.VisualTools.UserInteraction.IInteractionController> e)
        {
            // Unsubscribe from event of old interaction controller.
            if (e.OldValue != null)
            {
                e.OldValue.InteractionFinished -= new EventHandler<Vintasoft.Imaging.UI.VisualTools.UserInteraction.InteractionEventArgs>(NewValue_InteractionFinished);
            }

            // Subscribe to event of new interaction controller.
            if (e.NewValue != null)
            {
                // Both tests compare exact types, so subclasses of the transformer or of the
                // square annotation view are not matched.
                if (e.NewValue.GetType() == typeof(PointBasedObjectRectangularTransformer))
                {
                    PointBasedObjectRectangularTransformer ptTr = (PointBasedObjectRectangularTransformer)e.NewValue;
                    if (ptTr.InteractiveObject != null)
                    {
                        if (ptTr.InteractiveObject.GetType() == typeof(PdfSquareAnnotationView))
                        {
                            PdfSquareAnnotationView p = (PdfSquareAnnotationView)ptTr.InteractiveObject;
                            if (p.Annotation != null)
                            {
                                string s = p.Annotation.Name;
                                // Areas whose annotation name both starts and ends with $$$ can
                                // still be moved but cannot be resized through the transformer.
                                if (s.StartsWith("$$$") && s.EndsWith("$$$"))
                                {
                                    ptTr.CanResize = false;
                                }
                            }
                        }
                    }
                }

                // Subscribe to interaction finished event.
                e.NewValue.InteractionFinished -= new EventHandler<Vintasoft.Imaging.UI.VisualTools.UserInteraction.InteractionEventArgs>(NewValue_InteractionFinished);
                // Removing the handler before adding it keeps it from being attached twice when
                // the same controller becomes active again.
                e.NewValue.InteractionFinished += new EventHandler<Vintasoft.Imaging.UI.VisualTools.UserInteraction.InteractionEventArgs>(NewValue_InteractionFinished);
            }
        }

        /// <summary>
        /// Called when a drag or resize of an annotation ends. AnnotationChanged can remove the
        /// annotation if the mouse was released over the areas list, so the focused view is tested
        /// a second time before the list selection is updated.
        /// </summary>
        void NewValue_InteractionFinished(object sender, Vintasoft.Imaging.UI.VisualTools.UserInteraction.InteractionEventArgs e)
        {
            // if new selection is made
            if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
            {
                AnnotationChanged(annotationTool.FocusedAnnotationView.Annotation, false);
                if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
                {
                    areasControl1.SelectAnnotation(annotationTool.FocusedAnnotationView.Annotation.Name);
                    toolStripButtonAreaSettings.Enabled = true;
                }
            }
            else
            {
                areasControl1.SelectAnnotation("");
                toolStripButtonAreaSettings.Enabled = false;
            }
        }
        #endregion

        #region UI Control

        /// <summary>
        /// Recomputes every navigation and zoom control from the viewer's state. p is 1-based: with
        /// 5 pages and page 1 shown, First and Previous are disabled and Next and Last are enabled.
        /// The limits of 25 and 400 match the clamps in ZoomChanged, ZoomIn and ZoomOut.
        /// </summary>
        void UpdateUI()
        {
            int n = imageViewer1.Images.Count;
            int p = imageViewer1.FocusedIndex + 1;
            int z = imageViewer1.Zoom;

            toolStripTextBoxPage.Enabled = n > 0;
            menuPrevPage.Enabled = toolStripButtonPrev.Enabled = menuFirstPage.Enabled = p > 1;
            menuNextPage.Enabled = toolStripButtonNext.Enabled = menuLastPage.Enabled = p < n;
            toolStripTextBoxPage.Text = (n <= 0) ? "" : p.ToString();

            menuZoomOut.Enabled = toolStripButtonZoomOut.Enabled = n > 0 && z > 25;
            menuZoomIn.Enabled = toolStripButtonZoomIn.Enabled = n > 0 && z < 400;

            toolStripTextBoxZoom.Enabled = n > 0;
            toolStripSplitButtonZoom.Enabled = n > 0;

            toolStripButtonBestFit.Enabled = n > 0;
            toolStripButtonFitWidth.Enabled = n > 0;
            toolStripButtonFitHeight.Enabled = n > 0;
            toolStripButtonActual.Enabled = n > 0;

            toolStripButtonCenter.Enabled = n > 0;
            toolStripButtonTopLeft.Enabled = n > 0;


            if (n > 0)
            {
                toolStripTextBoxZoom.Text = z.ToString() + "%";

                menuBestFit.Checked = toolStripButtonBestFit.Checked = (imageViewer1.SizeMode == ImageSizeMode.FitToPage);
                menuFitWidth.Checked = toolStripButtonFitWidth.Checked = (imageViewer1.SizeMode == ImageSizeMode.FitToWidth);
                menuFitHeight.Checked = toolStripButtonFitHeight.Checked = (imageViewer1.SizeMode == ImageSizeMode.FitToHeight);
                menuActualView.Checked = toolStripButtonActual.Checked = (imageViewer1.SizeMode == ImageSizeMode.Actual);
            }
            else
            {
                toolStripTextBoxZoom.Text = "";
                menuBestFit.Checked = toolStripButtonBestFit.Checked = false;
                menuFitWidth.Checked = toolStripButtonFitWidth.Checked = false;
                menuFitHeight.Checked = toolStripButtonFitHeight.Checked = false;
                menuActualView.Checked = toolStripButtonActual.Checked = false;

                // This method only disables these two labels when no pages are loaded; it never
                // enables them.
                toolStripLabelPage.Enabled = false;
                toolStripLabelZoom.Enabled = false;
            }
        }

        /// <summary>
        /// SelectPage takes a 1-based number, so passing the 0-based FocusedIndex selects the
        /// previous page. Index 3 (page 4) gives page 3, and index 0 is clamped back to page 1. The
        /// scroll offsets read before the change are restored afterwards, so the same part of the
        /// page stays in view.
        /// </summary>
        private void PageUp()
        {
            int dx = this.imageViewer1.HorizontalScroll.Value;
            int dy = this.imageViewer1.VerticalScroll.Value;

            SelectPage(imageViewer1.FocusedIndex);
            this.imageViewer1.AutoScrollPosition = new Point(dx, dy);

            UpdateUI();
            ClearSelection();
        }

        private void toolStripButtonPrev_Click(object sender, EventArgs e)
        {
            PageUp();
        }

        /// <summary>
        /// FocusedIndex + 2 is the next page in 1-based terms. SelectPage clamps it to the last
        /// page, so on the last page nothing changes.
        /// </summary>
        private void PageDown()
        {
            SelectPage(imageViewer1.FocusedIndex + 2);

            UpdateUI();
            ClearSelection();
        }

        /// <summary>
        /// The scroll position is saved before changing the focused page and restored afterwards.
        /// </summary>
        private void PageFirst()
        {
            Point p = imageViewer1.AutoScrollPosition;
            imageViewer1.FocusedIndex = 0;
            imageViewer1.AutoScrollPosition = p;

            UpdateUI();
            ClearSelection();
        }

        /// <summary>
        /// Same pattern as PageFirst. With no images the index becomes -1.
        /// </summary>
        private void PageLast()
        {
            Point p = imageViewer1.AutoScrollPosition;
            imageViewer1.FocusedIndex = imageViewer1.Images.Count - 1;
            imageViewer1.AutoScrollPosition = p;

            UpdateUI();
            ClearSelection();
        }

        private void toolStripButtonNext_Click(object sender, EventArgs e)
        {
            PageDown();
        }

        /// <summary>
        /// Clears the list selection and disables the area-settings button, because the focused
        /// annotation belongs to the page being left.
        /// </summary>
        private void ClearSelection()
        {
            areasControl1.SelectAnnotation("");
            toolStripButtonAreaSettings.Enabled = false;
        }

        /// <summary>
        /// Clamps a 1-based page number into 1..Images.Count and focuses that page. With no images,
        /// the second clamp gives 0 and the focused index becomes -1.
        /// </summary>
        private void SelectPage(int p)
        {
            if (p < 1) p = 1;
            if (p > imageViewer1.Images.Count) p = imageViewer1.Images.Count;

            imageViewer1.FocusedIndex = p - 1;
        }

        /// <summary>
        /// Text that does not parse as a number leaves the page and the selection unchanged.
        /// </summary>
        private void PageChanged()
        {
            int p = 0;

            if (int.TryParse(toolStripTextBoxPage.Text, out p))
            {
                SelectPage(p);

                ClearSelection();
            }
        }

        /// <summary>
        /// Enter applies the typed page. Other control characters, such as Backspace, pass through.
        /// Any other non-digit is swallowed, so only digits can be typed.
        /// </summary>
        private void toolStripTextBoxPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                PageChanged();
                e.Handled = true;
            }
            if (e.KeyChar < ' ')
            {
                return;
            }
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the zoom split button's drop-down. Percentage items are written to the zoom box
        /// and applied through ZoomChanged.
        /// </summary>
        private void toolStripSplitButtonZoom_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string t = e.ClickedItem.Text;
            if (t.EndsWith("%"))
            {
                toolStripTextBoxZoom.Text = e.ClickedItem.Text;
                ZoomChanged();
            }
            // Fit items are recognised only because their captions match the context-menu items
            // menuBestFit, menuFitWidth and menuFitHeight, so both menus must carry the same
            // captions.
            if (t == menuBestFit.Text)
            {
                FitAll();
            }
            if (t == menuFitWidth.Text)
            {
                FitWidth();
            }
            if (t == menuFitHeight.Text)
            {
                FitHeight();
            }
        }

        /// <summary>
        /// Strips a trailing percent sign, parses the number and clamps it to 25..400. For example,
        /// "150%" gives 150 and "1000" gives 400. Text that does not parse leaves the zoom as it
        /// was, and UpdateUI then rewrites the box from the viewer's actual zoom.
        /// </summary>
        private void ZoomChanged()
        {
            int z = 0;

            if (int.TryParse(toolStripTextBoxZoom.Text.TrimEnd(new char[] { '%' }), out z))
            {
                if (z < 25) z = 25;
                if (z > 400) z = 400;
                imageViewer1.SizeMode = ImageSizeMode.Zoom;
                imageViewer1.Zoom = z;
            }

            UpdateUI();
        }

        /// <summary>
        /// Same key filter as the page box, so a percent sign cannot be typed. Only the drop-down
        /// items put one into the box.
        /// </summary>
        private void toolStripTextBoxZoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ZoomChanged();
                e.Handled = true;
            }
            if (e.KeyChar < ' ')
            {
                return;
            }
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        private void FitAll()
        {
            imageViewer1.SizeMode = ImageSizeMode.FitToPage;

            UpdateUI();
        }

        private void toolStripButtonBestFit_Click(object sender, EventArgs e)
        {
            FitAll();
        }

        private void FitWidth()
        {
            imageViewer1.SizeMode = ImageSizeMode.FitToWidth;

            UpdateUI();
        }

        private void toolStripButtonFitWidth_Click(object sender, EventArgs e)
        {
            FitWidth();
        }

        private void FitHeight()
        {
            imageViewer1.SizeMode = ImageSizeMode.FitToHeight;

            UpdateUI();
        }

        private void toolStripButtonFitHeight_Click(object sender, EventArgs e)
        {
            FitHeight();
        }

        /// <summary>
        /// Multiplies the zoom by 1.25, caps it at 400 and truncates. 100 becomes 125, 125 becomes
        /// 156, and 33 becomes 41.
        /// </summary>
        private void ZoomIn()
        {
            imageViewer1.SizeMode = ImageSizeMode.Zoom;

            float z = imageViewer1.Zoom * 1.25f;
            if (z > 400) z = 400;
            imageViewer1.Zoom = (int)z;

            UpdateUI();
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        /// <summary>
        /// Multiplies the zoom by 0.8 and raises anything below 25 to 25. 100 becomes 80, and 125
        /// becomes 100.
        /// </summary>
        private void ZoomOut()
        {
            imageViewer1.SizeMode = ImageSizeMode.Zoom;

            float z = imageViewer1.Zoom * 0.8f;
            if (z < 25) z = 25;
            imageViewer1.Zoom = (int)z;

            UpdateUI();
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void menuBestFit_Click(object sender, EventArgs e)
        {
            FitAll();
        }

        /// <summary>
        /// Handles navigation and zoom keys for the child controls of the editor.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Windows message ids for a key press and for a translated character.
            const int WM_KEYDOWN = 0x0100;
            const int WM_CHAR = 0x0102;

            try
            {
                // Control.FromHandle returns null for windows that are not WinForms controls, and
                // those messages are ignored.
                Control ctrl = Control.FromHandle(m.HWnd);
                if (ctrl != null)
                {
                    // only messages of controls placed inside this editor
                    Control parent = ctrl.Parent;
                    bool inside = false;
                    // Walks up the parent chain starting from the control's parent. Messages for
                    // controls outside this editor, and for the editor itself, are left alone.
                    for (; parent != null; parent = parent.Parent)
                    {
                        if (parent == this)
                        {
                            inside = true;
                            break;
                        }
                    }
                    if (!inside) return false;

                    if (m.Msg == WM_KEYDOWN)
                    {
                        // The shortcuts skip any control whose type name contains "textbox", so
                        // typing in a text box never pages or zooms.
                        if (!ctrl.GetType().ToString().ToLower().Contains("textbox"))
                        {
                            int key = (int)m.WParam;
                            if (key == (int)Keys.PageDown) PageDown();
                            if (key == (int)Keys.PageUp) PageUp();
                            if (key == (int)Keys.Home) PageFirst();
                            if (key == (int)Keys.End) PageLast();
                        }
                    }
                    if (m.Msg == WM_CHAR)
                    {
                        if (!ctrl.GetType().ToString().ToLower().Contains("textbox"))
                        {
                            int ch = (int)m.WParam;
                            // Character shortcuts: + and - zoom in and out; A, B, W and H choose
                            // actual size, best fit, fit width and fit height; Space runs
                            // DeleteArea.
                            if (ch == '+') ZoomIn();
                            if (ch == '-') ZoomOut();
                            if (ch == 'A' || ch == 'a') ActualView();
                            if (ch == 'B' || ch == 'b') FitAll();
                            if (ch == 'W' || ch == 'w') FitWidth();
                            if (ch == 'H' || ch == 'h') FitHeight();
                            if (ch == ' ') DeleteArea();
                        }
                    }
                }
            }
            catch { }
            // Always returns false, so every message still reaches its control after a shortcut
            // runs. Any exception is swallowed, so the filter never breaks the message loop.
            return false;
        }

        private void toolStripTextBoxPage_Leave(object sender, EventArgs e)
        {
            PageChanged();
        }

        private void toolStripTextBoxZoom_Leave(object sender, EventArgs e)
        {
            ZoomChanged();
        }

        private void ActualView()
        {
            imageViewer1.SizeMode = ImageSizeMode.Actual;

            UpdateUI();
        }

        private void toolStripButtonActual_Click(object sender, EventArgs e)
        {
            ActualView();
        }

        private void menuFirstPage_Click(object sender, EventArgs e)
        {
            PageFirst();
        }

        private void menuPrevPage_Click(object sender, EventArgs e)
        {
            PageUp();
        }

        private void menuNextPage_Click(object sender, EventArgs e)
        {
            PageDown();
        }

        private void menuLastPage_Click(object sender, EventArgs e)
        {
            PageLast();
        }

        private void menuActualView_Click(object sender, EventArgs e)
        {
            ActualView();
        }

        private void menuFitWidth_Click(object sender, EventArgs e)
        {
            FitWidth();
        }

        private void menuFitHeight_Click(object sender, EventArgs e)
        {
            FitHeight();
        }

        private void menuZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void menuZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Returns true when this condition's Type contains a D in either case, or when any nested
        /// condition does. The recursion is depth-first and stops at the first match.
        /// </summary>
        private bool TestDelete(SbcCondition c)
        {
            if (c.Type.ToUpper().Contains("D"))
            {
                return true;
            }
            foreach (SbcCondition c2 in c.Conditions)
            {
                if (TestDelete(c2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the page shifts of the layout caused by deleted pages.
        /// </summary>
        public void ComputeShiftPages()
        {
            // Works only with a layout and a loaded prototype, whose box shows only the file's
            // name, or an existing file path in the PDF box; otherwise PageShifts is left as it was.
            if (layout != null && toolStripTextBoxPdf.Text.Length > 0 && (pdfStream.Length > 0 || File.Exists(toolStripTextBoxPdf.Text)))
            {
                SbcTemplate template = null;
                if (GetTemplate != null) template = GetTemplate();
                if (template == null) return;

                // PageShifts is cleared first, so it stays null unless the test reports deleted
                // pages.
                layout.PageShifts = null;
                if (TestDelete(template.Condition))
                {
                    FileContent fc = new FileContent(toolStripTextBoxPdf.Text, pdfStream);
                    // When the box holds a path, which means it contains a directory separator,
                    // fileData is dropped. Test then copies no stream and processing works from
                    // the path alone. Otherwise the in-memory prototype bytes are used.
                    if (toolStripTextBoxPdf.Text.Contains(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        fc.fileData = null;
                    }
                    // Runs the processor for this layout alone. deleteOnly is set, so Test does
                    // not save the template first.
                    TestResult res = Test(fc, SBCProcessor.TemplatesFolder, true, new string[] { layout.Name }, this.ParentForm, false);
                    if (res != null)
                    {
                        int n = imageViewer1.Images.Count;
                        // The removal conditions' pages are kept in the list of pages deleted
                        // before splitting, so both lists are read.
                        int[] deleted = res.GetDeletedPages();
                        if (deleted != null && deleted.Length > 0)
                        {
                            // Index 0 is fixed at 0, and index i holds page i's new 1-based
                            // number, or 0 if the page is deleted. With 4 pages and deleted = {1}
                            // (0-based), pages 1 to 4 map to 1, 0, 2 and 3.
                            layout.PageShifts = new int[n + 1];
                            layout.PageShifts[0] = 0;
                            for (int i = 1; i <= n; i++)
                            {
                                int shifted = i;
                                for (int j = 0; j < deleted.Length; j++)
                                {
                                    // A deleted entry equal to i - 1 is this page itself. A
                                    // smaller entry is an earlier page, and each one moves this
                                    // page up by one.
                                    if (deleted[j] == i - 1)
                                    {
                                        shifted = 0;
                                        break;
                                    }
                                    if (deleted[j] < i)
                                    {
                                        shifted--;
                                    }
                                }
                                layout.PageShifts[i] = shifted;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a new editing context. A null layout clears the prototype and returns without
        /// touching the other arguments.
        /// </summary>
        public void SetContext(SbcTemplate template, SbcLayout layout, SbcField[] areas, VintaEngine textEngine)
        {
            if (layout == null)
            {
                ClearPrototype();
                return;
            }

            imageViewer1.VisualTool = annotationTool;
            this.ParentForm.Cursor = Cursors.WaitCursor;

            this.textEngine = textEngine;
            this.template = template;
            this.layout = layout;
            // The prototype is loaded first because UpdateAreas needs the page count of the loaded
            // document.
            SetPrototype(layout.Prototype, layout.PrototypeData);
            layout.UpdateAreas(areas, imageViewer1.Images.Count);
            areasControl1.Areas.Clear();
            areasControl1.Areas.AddRange(areas);
            this.areas.Clear();
            // The areas list is refilled from what areasControl1 reports as placed, and
            // SetAnnotations then draws exactly those areas.
            this.areas.AddRange(areasControl1.SetAreas(layout));
            SetAnnotations();
            this.ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Win32 import used only by areasControl1_LabelMoved, to send mouse button events after a
        /// label is dropped.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);
        /// <summary>
        /// Places the named area on the focused page using its stored rectangle, which is in
        /// inches. It returns false only when that rectangle has zero width or height, which tells
        /// the caller to place a default box instead. A name with no matching field or layout also
        /// returns true.
        /// </summary>
        public bool AddAnnotation(string name)
        {
            foreach (SbcField f in areasControl1.Areas)
            {
                if (f.Name == name)
                {
                    foreach (SbcFieldLayout fl in GetFieldLayouts())
                    {
                        if (fl.Name == name)
                        {
                            if (fl.Rect.Width == 0 || fl.Rect.Height == 0) return false;
                            fl.Page = imageViewer1.FocusedIndex + 1;
                            VintasoftPage p = annotationTool.FocusedPage.Document.Pages[imageViewer1.FocusedIndex];
                            PdfSquareAnnotation annotation = new PdfSquareAnnotation(p);
                            float h = p.Size.Height;
                            // Converts inches to PDF points (times 72) and flips Y up from the
                            // page bottom. X=1, Y=2, W=3, H=0.5 on a 792-point-high page gives the
                            // rectangle (72, 612, 216, 36).
                            annotation.Rectangle = new RectangleF(fl.Rect.X * 72, h - fl.Rect.Y * 72 - fl.Rect.Height * 72, fl.Rect.Width * 72, fl.Rect.Height * 72);
                            annotation.Color = Color.Red;
                            annotation.BorderWidth = 1;
                            annotation.InteriorColor = f.StampType ? areasControl1.ColorStamp : areasControl1.ColorNormal;
                            annotation.Opacity = 0.4f;
                            annotation.Name = f.Name;
                            // A page that has no annotation list gets one before the annotation is
                            // added.
                            if (p.Annotations == null)
                            {
                                p.Annotations = new PdfAnnotationList(annotationTool.FocusedPage.Document);
                            }
                            p.Annotations.Add(annotation);
                            // Only the focused page's annotations are redrawn.
                            annotationTool.InvalidateAnnotations(annotationTool.FocusedPage.Annotations);

                            SetDirty(true);

                            return true;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Rebuilds all annotations from scratch. Every page is cleared first. Then each entry in
        /// areas that has a page and a non-zero size gets one square annotation on that page.
        /// Entries whose page number is beyond the loaded document are skipped.
        /// </summary>
        private void SetAnnotations()
        {
            if (annotationTool == null || annotationTool.FocusedPage == null) return;
            annotationTool.InteractionMode = PdfAnnotationInteractionMode.Selection;
            for (int i = 0; i < annotationTool.FocusedPage.Document.Pages.Count; i++)
            {
                if (annotationTool.FocusedPage.Document.Pages[i].Annotations != null)
                {
                    annotationTool.FocusedPage.Document.Pages[i].Annotations.Clear();
                }
            }
            foreach (SbcFieldLayout fl in areas)
            {
                if (fl.Page > 0 && fl.Rect.Width > 0 && fl.Rect.Height > 0)
                {
                    foreach (SbcField f in areasControl1.Areas)
                    {
                        if (f.Name == fl.Name)
                        {
                            if (fl.Page <= imageViewer1.Images.Count)
                            {
                                VintasoftPage p = annotationTool.FocusedPage.Document.Pages[fl.Page - 1];
                                PdfSquareAnnotation annotation = new PdfSquareAnnotation(p);
                                float w = p.Size.Width;
                                float h = p.Size.Height;
                                // Rotation is normalised into 0..359 first, so -90 is treated as
                                // 270. Any angle other than the four right angles gets no
                                // rectangle assigned here.
                                int rot = NormalizeRotation(p.Rotate);
                                if (rot == 0)
                                {
                                    annotation.Rectangle = new RectangleF(fl.Rect.X * 72, h - fl.Rect.Y * 72 - fl.Rect.Height * 72, fl.Rect.Width * 72, fl.Rect.Height * 72);
                                }
                                if (rot == 90)
                                {
                                    // At 90 degrees the stored X and Y swap, and so do width and
                                    // height, with no flip.
                                    annotation.Rectangle = new RectangleF(fl.Rect.Y * 72, fl.Rect.X * 72, fl.Rect.Height * 72, fl.Rect.Width * 72);
                                }
                                if (rot == 180)
                                {
                                    // At 180 degrees X is mirrored from the page width and Y is
                                    // used as stored.
                                    annotation.Rectangle = new RectangleF(w - fl.Rect.X * 72 - fl.Rect.Width * 72, fl.Rect.Y * 72, fl.Rect.Width * 72, fl.Rect.Height * 72);
                                }
                                if (rot == 270)
                                {
                                    // At 270 degrees the axes swap and both are mirrored, Y from
                                    // the height and X from the width.
                                    annotation.Rectangle = new RectangleF(h - fl.Rect.Y * 72 - fl.Rect.Height * 72, w - fl.Rect.X * 72 - fl.Rect.Width * 72, fl.Rect.Height * 72, fl.Rect.Width * 72);
                                }
                                annotation.Color = Color.Red;
                                annotation.BorderWidth = 1;
                                annotation.InteriorColor = f.StampType ? areasControl1.ColorStamp : areasControl1.ColorNormal;
                                annotation.Opacity = 0.4f;
                                annotation.Name = f.Name;
                                if (p.Annotations == null)
                                {
                                    p.Annotations = new PdfAnnotationList(annotationTool.FocusedPage.Document);
                                }
                                p.Annotations.Add(annotation);

                                // Only the first field with this name gets an annotation.
                                break;
                            }
                        }
                    }
                }
            }

            // Only the focused page's annotations are invalidated for redrawing.
            annotationTool.InvalidateAnnotations(annotationTool.FocusedPage.Annotations);
        }

        /// <summary>
        /// Makes the given bytes the prototype. Null or empty data clears the prototype instead. An
        /// error while loading is shown in a message box and also clears the prototype. Anything
        /// thrown outside that inner block is swallowed.
        /// </summary>
        private void SetPrototype(string pdfPath, byte[] pdfData)
        {
            try
            {

                if (pdfData != null && pdfData.Length > 0)
                {
                    try
                    {
                        // The box shows the file name without folder or extension.
                        // ComputeShiftPages relies on the missing directory separator to choose
                        // pdfStream over the path.
                        toolStripTextBoxPdf.Text = System.IO.Path.GetFileNameWithoutExtension(pdfPath);
                        toolStripTextBoxPdf.ToolTipText = toolStripTextBoxPdf.Text;
                        // The shared stream is rewound and truncated before writing, so no bytes
                        // from a longer earlier prototype remain after the new data.
                        pdfStream.Position = 0;
                        pdfStream.SetLength(0);
                        pdfStream.Write(pdfData, 0, pdfData.Length);

                        if (textEngine != null)
                        {
                            PdfDocument d;
                            using (PdfDocument pdfDoc = new PdfDocument(pdfStream))
                            {
                                using (PdfDocument pdfDoc2 = new PdfDocument())
                                using (MemoryStream copy = new MemoryStream())
                                {
                                    // Copies every page into a new document and saves it, so
                                    // pdfStream ends up holding a newly written file with the same
                                    // pages.
                                    pdfDoc2.Pages.AddRange(pdfDoc.Pages.ToArray());
                                    // The copy is written apart and then replaces the source
                                    // bytes, so no source bytes stay behind it.
                                    pdfDoc2.Save(copy);
                                    pdfStream.SetLength(0);
                                    copy.WriteTo(pdfStream);
                                    pdfStream.Position = 0;
                                }
                            }

                            // The text engine and the viewer both read the rewritten pdfStream.
                            // The viewer's previous images are disposed first.
                            d = textEngine.Open(pdfStream, false);
                            imageViewer1.Images.ClearAndDisposeItems();
                            imageViewer1.Images.Add(pdfStream);
                            toolStripTextBoxPage.Text = "1";
                            toolStripLabelPages.Text = "/" + imageViewer1.Images.Count.ToString();
                        }

                        this.pdfPath = pdfPath;

                        // The composite tool is set even when textEngine is null and no pages were
                        // loaded into the viewer.
                        imageViewer1.VisualTool = compositeTool;
                        textBoxCoords.Clear();
                        textBoxRes.Clear();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        ClearPrototype();
                    }
                }
                else
                {
                    ClearPrototype();
                }

                UpdateUI();
            }
            catch { }
        }

        #region Public methods

        /// <summary>
        /// Clear Prototype.
        /// </summary>
        public void ClearPrototype()
        {
            // Resets the PDF box, the viewer, the annotations, the path and the stream. Each step
            // that touches the imaging library swallows its own exceptions, so the remaining steps
            // still run.
            toolStripTextBoxPdf.Text = toolStripTextBoxPdf.ToolTipText = "";
            try
            {
                imageViewer1.Images.ClearAndDisposeItems();
                if (annotationTool != null)
                {
                    try
                    {
                        if (annotationTool.AnnotationCollection != null)
                        {
                            annotationTool.AnnotationCollection.Clear();
                        }
                    }
                    catch { }
                }
            }
            catch { }
            pdfPath = "";
            if (pdfStream != null)
            {
                pdfStream.Position = 0;
                pdfStream.SetLength(0);
            }
            // Sets the field directly, so DirtyChanged is not raised.
            dirty = false;
        }

        /// <summary>
        /// Gets or sets the minimum height.
        /// </summary>
        public float MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Gets or sets the transparency.
        /// </summary>
        public int Transparency
        {
            get { return transparency; }
            set { transparency = value; }
        }


        /// <summary>
        /// Gets or sets UseUnderlay
        /// </summary>
        public bool UseUnderlay
        {
            get { return useUnderlay; }
            set { useUnderlay = value; }
        }

        /// <summary>
        /// Gets or sets UnderlayPath
        /// </summary>
        public String UnderlayPath
        {
            get { return underlayPath; }
            set { underlayPath = value; }
        }

        /// <summary>
        /// Gets or sets UseOverlay
        /// </summary>
        public bool UseOverlay
        {
            get { return useOverlay; }
            set { useOverlay = value; }
        }

        /// <summary>
        /// Gets or sets OverlayPath
        /// </summary>
        public String OverlayPath
        {
            get { return overlayPath; }
            set { overlayPath = value; }
        }
        /// <summary>
        /// Gets or sets StationeryMethod
        /// </summary>
        public int StationeryMethod
        {
            get { return stationeryMethod; }
            set { stationeryMethod = value; }
        }
        /// <summary>
        /// Gets or sets SignDocument
        /// </summary>
        public bool SignDocument
        {
            get { return signDocument; }
            set { signDocument = value; }
        }
        /// <summary>
        /// Gets or sets SignProfile
        /// </summary>
        public String SignProfile
        {
            get { return signProfile; }
            set { signProfile = value; }
        }

        /// <summary>
        /// Gets or sets allowSelect
        /// </summary>
        public bool AllowSelect
        {
            get { return allowSelect; }
            set { allowSelect = value; }
        }


        /// <summary>
        /// Gets or sets the dirty.
        /// </summary>
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        /// <summary>
        /// Updates the flag and passes the new value to DirtyChanged listeners, even when the value
        /// did not change.
        /// </summary>
        void SetDirty(bool val)
        {
            dirty = val;
            if (DirtyChanged != null)
                DirtyChanged(dirty);

        }

        /// <summary>
        /// Base path for configuration and templates.
        /// </summary>
        public static string GetSbcPath()
        {
            // Built by string concatenation with a backslash, giving a SplitBarcode folder under
            // the common application data folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SplitBarcode";
        }
        #endregion
        #endregion

        #region Form Controls

        /// <summary>
        /// A content renderer that records the canvas transform when rendering starts and restores
        /// it before raising RenderFinished. Handlers therefore draw in the coordinate space the
        /// page started with.
        /// </summary>
        public class CustomContentRenderer : PdfContentRenderer
        {
            public delegate void RenderFinishedDelegate(PdfContentRenderingContext context);

            /// <summary>
            /// Occurs when rendering of content is finished.
            /// </summary>
            public event RenderFinishedDelegate RenderFinished = null;

            /// <summary>
            /// Identity until the first rendering starts.
            /// </summary>
            Vintasoft.Imaging.AffineMatrix matrix = Vintasoft.Imaging.AffineMatrix.GetIdentity();

            /// <summary>
            /// Initializes a new instance of the <see cref="CustomContentRenderer"/> class.
            /// </summary>
            public CustomContentRenderer()
            {
            }

            /// <summary>
            /// Creates a new object that is a copy of the current instance.
            /// </summary>
            /// <returns>A new object that is a copy of this instance.</returns>
            public override object Clone()
            {
                // Returns the same instance, so any clone shares the saved matrix and the
                // RenderFinished subscribers.
                return this;
            }

            /// <summary>
            /// Called after rendering of the content.
            /// </summary>
            /// <param name="context">The context of content rendering.</param>
            public override void OnRenderingFinished(PdfContentRenderingContext context)
            {
                // The transform is restored before the event, so listeners do not inherit a
                // transform left behind by the page content.
                context.CanvasGraphics.Transform = matrix;
                if (RenderFinished != null)
                    RenderFinished(context);
                base.OnRenderingFinished(context);
            }

            /// <summary>
            /// Called before rendering of the content.
            /// </summary>
            /// <param name="context">The context of content rendering.</param>
            public override void OnRenderingStarted(PdfContentRenderingContext context)
            {
                base.OnRenderingStarted(context);
                // The transform is read after the base call, so it is the one the base method
                // leaves in place.
                matrix = context.CanvasGraphics.Transform;
            }
        }

        /// <summary>
        /// A renderer that draws only text. Path fills pass only while a string is being drawn.
        /// Stroked paths, form XObjects, shadings and annotations are dropped. Images appear only
        /// when AcceptImage is set, and invisible text is drawn filled unless AcceptImage is set.
        /// </summary>
        public class CustomContentRendererFull : PdfContentRenderer
        {
            public delegate void RenderFinishedDelegate(PdfContentRenderingContext context);
            public delegate void RenderStartedDelegate(CustomContentRendererFull renderer,PdfContentRenderingContext context);

            #region Properties

            /// <summary>
            /// Occurs when rendering of content is finished.
            /// </summary>
            public event RenderFinishedDelegate RenderFinished = null;

            /// <summary>
            /// Occurs when rendering of content is started.
            /// </summary>
            public event RenderStartedDelegate RenderStarted = null;


            /// <summary>
            /// True only during DrawString, which lets glyph fills through FillPath while all other
            /// fills are dropped.
            /// </summary>
            bool inString = false;

            /// <summary>
            /// When true, images are drawn and invisible text keeps its own rendering mode.
            /// </summary>
            public bool AcceptImage = false;

            Vintasoft.Imaging.AffineMatrix matrix = Vintasoft.Imaging.AffineMatrix.GetIdentity();

            #endregion

            #region Constructor

            public CustomContentRendererFull()
            {
            }



            #endregion

            #region Methods

            public override object Clone()
            {
                return this;
            }

            /// <summary>
            /// Fills outside text, such as backgrounds and shapes, are skipped.
            /// </summary>
            public override void FillPath(PdfContentRenderingContext context, IGraphicsPath path, IDrawingBrush brush)
            {
                if (inString)
                {
                    base.FillPath(context, path, brush);
                }
            }

            /// <summary>
            /// Pattern fills follow the same rule: they are drawn only inside text.
            /// </summary>
            public override void FillPath(PdfContentRenderingContext context, IGraphicsPath path, Vintasoft.Imaging.Pdf.Tree.Patterns.PdfGraphicalPattern pattern)
            {
                if (inString)
                {
                    base.FillPath(context, path, pattern);
                }
            }

            public override void DrawImage(PdfContentRenderingContext context, VintasoftImage image, PointF[] points)
            {
                if (AcceptImage)
                    base.DrawImage(context, image, points);
            }

            public override void DrawPath(Vintasoft.Imaging.Pdf.PdfContentRenderingContext context, IGraphicsPath path, IDrawingPen pen)
            {
                // ignore
            }

            public override void DrawImageResource(Vintasoft.Imaging.Pdf.PdfContentRenderingContext context, Vintasoft.Imaging.Pdf.Tree.PdfImageResource imageResource)
            {
                base.DrawImageResource(context, imageResource);
            }

            /// <summary>
            /// Form XObjects are not drawn at all.
            /// </summary>
            public override void DrawFormXObject(Vintasoft.Imaging.Pdf.PdfContentRenderingContext context, Vintasoft.Imaging.Pdf.Tree.PdfFormXObjectResource formResource)
            {
            }

            /// <summary>
            /// Shading fills are not drawn.
            /// </summary>
            public override void FillArea(PdfContentRenderingContext context, Vintasoft.Imaging.Pdf.Tree.ShadingPatterns.PdfShadingPattern shadingPattern)
            {
            }

            /// <summary>
            /// Called after rendering of the content.
            /// </summary>
            /// <param name="context">The context of content rendering.</param>
            public override void OnRenderingFinished(PdfContentRenderingContext context)
            {
                context.CanvasGraphics.Transform = matrix;
                if (RenderFinished != null)
                    RenderFinished(context);
                base.OnRenderingFinished(context);
            }

            /// <summary>
            /// Called before rendering of the content.
            /// </summary>
            /// <param name="context">The context of content rendering.</param>
            public override void OnRenderingStarted(PdfContentRenderingContext context)
            {
                // RenderStarted runs before the base call and before the transform is captured, so
                // a handler can set AcceptImage or adjust the context first.
                if (RenderStarted != null)
                    RenderStarted(this, context);
                base.OnRenderingStarted(context);
                matrix = context.CanvasGraphics.Transform;
            }

            public override void DrawAnnotation(PdfContentRenderingContext context, PdfAnnotation annotation, PdfFormXObjectResource appearanceForm)
            {
                // ignore
            }

            /// <summary>
            /// For invisible text, the mode is switched to FillText for this call so that hidden
            /// text layers become visible. The original mode and inString are restored in the
            /// finally block even if drawing throws.
            /// </summary>
            public override void DrawString(PdfContentRenderingContext context, ulong[] charCodes)
            {
                inString = true;
                Vintasoft.Imaging.Text.TextRenderingMode mode = context.GraphicsState.TextRenderingMode;
                try
                {
                    // Visible text, or any text when AcceptImage is set, is drawn unchanged.
                    if (context.GraphicsState.TextRenderingMode != Vintasoft.Imaging.Text.TextRenderingMode.Invisible || AcceptImage)
                    {
                        base.DrawString(context, charCodes);
                    }
                    else if (context.GraphicsState.TextRenderingMode == Vintasoft.Imaging.Text.TextRenderingMode.Invisible)
                    {
                        context.GraphicsState.TextRenderingMode = Vintasoft.Imaging.Text.TextRenderingMode.FillText;
                        base.DrawString(context, charCodes);
                    }
                }
                finally
                {
                    context.GraphicsState.TextRenderingMode = mode;
                    inString = false;
                }
            }

            #endregion
        }

        #region Controls

        private System.Windows.Forms.ContextMenuStrip contextMenuStripViewer;
        private System.Windows.Forms.ToolStripMenuItem menuFirstPage;
        private System.Windows.Forms.ToolStripMenuItem menuPrevPage;
        private System.Windows.Forms.ToolStripMenuItem menuNextPage;
        private System.Windows.Forms.ToolStripMenuItem menuLastPage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuActualView;
        private System.Windows.Forms.ToolStripMenuItem menuBestFit;
        private System.Windows.Forms.ToolStripMenuItem menuFitWidth;
        private System.Windows.Forms.ToolStripMenuItem menuFitHeight;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxRes;
        private System.Windows.Forms.Panel panel2;
        private AreasControl areasControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPdf;
        private System.Windows.Forms.ToolStripButton toolStripButtonPdf;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButtonAreaSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPage;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrev;
        private System.Windows.Forms.ToolStripButton toolStripButtonNext;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPage;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelZoom;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxZoom;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem50;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem75;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem100;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem125;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem150;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem200;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem300;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem400;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBestFit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitHeight;
        private System.Windows.Forms.ToolStripButton toolStripButtonBestFit;
        private System.Windows.Forms.ToolStripButton toolStripButtonFitWidth;
        private System.Windows.Forms.ToolStripButton toolStripButtonFitHeight;
        private System.Windows.Forms.ToolStripButton toolStripButtonActual;
        /// <summary>
        /// A MyToolStrip rather than a plain ToolStrip, so a button-up that arrives without a
        /// button-down still completes a click.
        /// </summary>
        private SbcEditor.MyToolStrip toolStrip1;
        private System.Windows.Forms.Panel panelHide;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCoords;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripButton toolStripButtonTest;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripArea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAreaSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem removeAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonTopLeft;
        private Vintasoft.Imaging.UI.ImageViewer imageViewer1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topleftToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.Label labelRot;
        private System.Windows.Forms.Label labelPs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem detectBarcodeTypesToolStripMenuItem;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The application-wide filter would otherwise keep calling the disposed editor.
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. splitContainer1 holds the areas list in its left pane and the
        /// viewer in its right pane, the toolbar is a MyToolStrip, and every event handler named in
        /// this class is attached here. Captions, images and positions come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SbcEditor));
            Vintasoft.Imaging.Utils.WinFormsSystemClipboard winFormsSystemClipboard1 = new Vintasoft.Imaging.Utils.WinFormsSystemClipboard();
            RenderingSettings renderingSettings1 = new RenderingSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.areasControl1 = new GalraBex.AreasControl();
            this.imageViewer1 = new Vintasoft.Imaging.UI.ImageViewer();
            this.panelHide = new System.Windows.Forms.Panel();
            this.labelRot = new System.Windows.Forms.Label();
            this.contextMenuStripViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuFirstPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrevPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLastPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuActualView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBestFit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFitHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.centerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topleftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPs = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxRes = new System.Windows.Forms.TextBox();
            this.textBoxCoords = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAreaSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.detectBarcodeTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new SbcEditor.MyToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxPdf = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonPdf = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAreaSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxPage = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonPrev = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelPages = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelZoom = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxZoom = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSplitButtonZoom = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem50 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem75 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem125 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem150 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem200 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem300 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem400 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemBestFit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFitHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonBestFit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFitWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFitHeight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonActual = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTopLeft = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStripViewer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStripArea.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.areasControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.imageViewer1);
            this.splitContainer1.Panel2.Controls.Add(this.panelHide);
            this.splitContainer1.TabStop = false;
            // 
            // areasControl1
            // 
            this.areasControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.areasControl1, "areasControl1");
            this.areasControl1.Name = "areasControl1";
            this.areasControl1.RemoveArea += new GalraBex.AreasControl.RemoveAreaDelegate(this.areasControl1_RemoveArea);
            this.areasControl1.SetDirty += new GalraBex.AreasControl.SetDirtyDelegate(this.areasControl1_SetDirty);
            this.areasControl1.LabelMoved += new GalraBex.AreasControl.LabelMovedDelegate(this.areasControl1_LabelMoved);
            this.areasControl1.SelectArea += new GalraBex.AreasControl.SelectAreaDelegate(this.areasControl1_SelectArea);
            // 
            // imageViewer1
            // 
            this.imageViewer1.AllowDrop = true;
            this.imageViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imageViewer1.CatchVisualToolExceptions = true;
            this.imageViewer1.Clipboard = winFormsSystemClipboard1;
            resources.ApplyResources(this.imageViewer1, "imageViewer1");
            this.imageViewer1.ImageRenderingSettings = renderingSettings1;
            this.imageViewer1.ImageRotationAngle = 0;
            this.imageViewer1.Name = "imageViewer1";
            this.imageViewer1.FocusedIndexChanged += new System.EventHandler<Vintasoft.Imaging.UI.FocusedIndexChangedEventArgs>(this.imageViewer1_FocusedIndexChanged);
            this.imageViewer1.DeleteKeyPressed += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_DeleteKeyPressed);
            this.imageViewer1.CursorChanged += new System.EventHandler(this.imageViewer1_CursorChanged);
            this.imageViewer1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_KeyUp);
            this.imageViewer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageViewer1_MouseClick);
            // 
            // panelHide
            // 
            resources.ApplyResources(this.panelHide, "panelHide");
            this.panelHide.Name = "panelHide";
            // 
            // labelRot
            // 
            resources.ApplyResources(this.labelRot, "labelRot");
            this.labelRot.Name = "labelRot";
            // 
            // contextMenuStripViewer
            // 
            this.contextMenuStripViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFirstPage,
            this.menuPrevPage,
            this.menuNextPage,
            this.menuLastPage,
            this.toolStripMenuItem1,
            this.menuActualView,
            this.menuBestFit,
            this.menuFitWidth,
            this.menuFitHeight,
            this.toolStripMenuItem2,
            this.menuZoomIn,
            this.menuZoomOut,
            this.zoomToolStripMenuItem,
            this.toolStripMenuItem18,
            this.centerToolStripMenuItem,
            this.topleftToolStripMenuItem,
            this.toolStripMenuItem19,
            this.copyToolStripMenuItem});
            this.contextMenuStripViewer.Name = "contextMenuStripViewer";
            resources.ApplyResources(this.contextMenuStripViewer, "contextMenuStripViewer");
            // 
            // menuFirstPage
            // 
            resources.ApplyResources(this.menuFirstPage, "menuFirstPage");
            this.menuFirstPage.Name = "menuFirstPage";
            this.menuFirstPage.Click += new System.EventHandler(this.menuFirstPage_Click);
            // 
            // menuPrevPage
            // 
            resources.ApplyResources(this.menuPrevPage, "menuPrevPage");
            this.menuPrevPage.Name = "menuPrevPage";
            this.menuPrevPage.Click += new System.EventHandler(this.menuPrevPage_Click);
            // 
            // menuNextPage
            // 
            resources.ApplyResources(this.menuNextPage, "menuNextPage");
            this.menuNextPage.Name = "menuNextPage";
            this.menuNextPage.Click += new System.EventHandler(this.menuNextPage_Click);
            // 
            // menuLastPage
            // 
            resources.ApplyResources(this.menuLastPage, "menuLastPage");
            this.menuLastPage.Name = "menuLastPage";
            this.menuLastPage.Click += new System.EventHandler(this.menuLastPage_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuActualView
            // 
            resources.ApplyResources(this.menuActualView, "menuActualView");
            this.menuActualView.Name = "menuActualView";
            this.menuActualView.Click += new System.EventHandler(this.menuActualView_Click);
            // 
            // menuBestFit
            // 
            resources.ApplyResources(this.menuBestFit, "menuBestFit");
            this.menuBestFit.Name = "menuBestFit";
            this.menuBestFit.Click += new System.EventHandler(this.menuBestFit_Click);
            // 
            // menuFitWidth
            // 
            resources.ApplyResources(this.menuFitWidth, "menuFitWidth");
            this.menuFitWidth.Name = "menuFitWidth";
            this.menuFitWidth.Click += new System.EventHandler(this.menuFitWidth_Click);
            // 
            // menuFitHeight
            // 
            resources.ApplyResources(this.menuFitHeight, "menuFitHeight");
            this.menuFitHeight.Name = "menuFitHeight";
            this.menuFitHeight.Click += new System.EventHandler(this.menuFitHeight_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // menuZoomIn
            // 
            resources.ApplyResources(this.menuZoomIn, "menuZoomIn");
            this.menuZoomIn.Name = "menuZoomIn";
            this.menuZoomIn.Click += new System.EventHandler(this.menuZoomIn_Click);
            // 
            // menuZoomOut
            // 
            resources.ApplyResources(this.menuZoomOut, "menuZoomOut");
            this.menuZoomOut.Name = "menuZoomOut";
            this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem14,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.toolStripMenuItem13,
            this.toolStripMenuItem15});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            resources.ApplyResources(this.zoomToolStripMenuItem, "zoomToolStripMenuItem");
            this.zoomToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.zoomToolStripMenuItem_DropDownItemClicked);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            // 
            // centerToolStripMenuItem
            // 
            resources.ApplyResources(this.centerToolStripMenuItem, "centerToolStripMenuItem");
            this.centerToolStripMenuItem.Name = "centerToolStripMenuItem";
            this.centerToolStripMenuItem.Click += new System.EventHandler(this.centerToolStripMenuItem_Click);
            // 
            // topleftToolStripMenuItem
            // 
            resources.ApplyResources(this.topleftToolStripMenuItem, "topleftToolStripMenuItem");
            this.topleftToolStripMenuItem.Name = "topleftToolStripMenuItem";
            this.topleftToolStripMenuItem.Click += new System.EventHandler(this.topleftToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelRot);
            this.panel1.Controls.Add(this.labelPs);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxRes);
            this.panel1.Controls.Add(this.textBoxCoords);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelPs
            // 
            resources.ApplyResources(this.labelPs, "labelPs");
            this.labelPs.Name = "labelPs";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxRes
            // 
            resources.ApplyResources(this.textBoxRes, "textBoxRes");
            this.textBoxRes.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxRes.Name = "textBoxRes";
            this.textBoxRes.ReadOnly = true;
            // 
            // textBoxCoords
            // 
            resources.ApplyResources(this.textBoxCoords, "textBoxCoords");
            this.textBoxCoords.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCoords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCoords.Name = "textBoxCoords";
            this.textBoxCoords.ReadOnly = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // contextMenuStripArea
            // 
            this.contextMenuStripArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAreaSettings,
            this.toolStripMenuItem16,
            this.toolStripMenuItem4,
            this.toolStripMenuItem17,
            this.removeAreaToolStripMenuItem,
            this.toolStripSeparator4,
            this.detectBarcodeTypesToolStripMenuItem});
            this.contextMenuStripArea.Name = "contextMenuStripViewer";
            resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
            this.contextMenuStripArea.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripArea_Opening);
            // 
            // toolStripMenuItemAreaSettings
            // 
            resources.ApplyResources(this.toolStripMenuItemAreaSettings, "toolStripMenuItemAreaSettings");
            this.toolStripMenuItemAreaSettings.Name = "toolStripMenuItemAreaSettings";
            this.toolStripMenuItemAreaSettings.Click += new System.EventHandler(this.toolStripMenuItemAreaSettings_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            // 
            // removeAreaToolStripMenuItem
            // 
            resources.ApplyResources(this.removeAreaToolStripMenuItem, "removeAreaToolStripMenuItem");
            this.removeAreaToolStripMenuItem.Name = "removeAreaToolStripMenuItem";
            this.removeAreaToolStripMenuItem.Click += new System.EventHandler(this.removeAreaToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // detectBarcodeTypesToolStripMenuItem
            // 
            resources.ApplyResources(this.detectBarcodeTypesToolStripMenuItem, "detectBarcodeTypesToolStripMenuItem");
            this.detectBarcodeTypesToolStripMenuItem.Name = "detectBarcodeTypesToolStripMenuItem";
            this.detectBarcodeTypesToolStripMenuItem.Click += new System.EventHandler(this.detectBarcodeTypesToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowDrop = true;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTextBoxPdf,
            this.toolStripButtonPdf,
            this.toolStripButtonSave,
            this.toolStripSeparator7,
            this.toolStripButtonAreaSettings,
            this.toolStripSeparator2,
            this.toolStripLabelPage,
            this.toolStripTextBoxPage,
            this.toolStripButtonPrev,
            this.toolStripButtonNext,
            this.toolStripLabelPages,
            this.toolStripSeparator1,
            this.toolStripLabelZoom,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripTextBoxZoom,
            this.toolStripSplitButtonZoom,
            this.toolStripButtonBestFit,
            this.toolStripButtonFitWidth,
            this.toolStripButtonFitHeight,
            this.toolStripButtonActual,
            this.toolStripButtonTest,
            this.toolStripSeparator5,
            this.toolStripButtonCenter,
            this.toolStripButtonTopLeft});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.DragDrop += new System.Windows.Forms.DragEventHandler(this.toolStrip1_DragDrop);
            this.toolStrip1.DragEnter += new System.Windows.Forms.DragEventHandler(this.toolStrip1_DragEnter);
            this.toolStrip1.DragOver += new System.Windows.Forms.DragEventHandler(this.toolStrip1_DragOver);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripTextBoxPdf
            // 
            this.toolStripTextBoxPdf.AcceptsReturn = true;
            resources.ApplyResources(this.toolStripTextBoxPdf, "toolStripTextBoxPdf");
            this.toolStripTextBoxPdf.Name = "toolStripTextBoxPdf";
            this.toolStripTextBoxPdf.ReadOnly = true;
            this.toolStripTextBoxPdf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxPdf_KeyPress);
            this.toolStripTextBoxPdf.TextChanged += new System.EventHandler(this.toolStripTextBoxPdf_TextChanged);
            // 
            // toolStripButtonPdf
            // 
            this.toolStripButtonPdf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPdf, "toolStripButtonPdf");
            this.toolStripButtonPdf.Name = "toolStripButtonPdf";
            this.toolStripButtonPdf.Click += new System.EventHandler(this.toolStripButtonPdf_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripButtonAreaSettings
            // 
            this.toolStripButtonAreaSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAreaSettings, "toolStripButtonAreaSettings");
            this.toolStripButtonAreaSettings.Name = "toolStripButtonAreaSettings";
            this.toolStripButtonAreaSettings.Click += new System.EventHandler(this.toolStripButtonAreaSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabelPage
            // 
            this.toolStripLabelPage.Name = "toolStripLabelPage";
            resources.ApplyResources(this.toolStripLabelPage, "toolStripLabelPage");
            // 
            // toolStripTextBoxPage
            // 
            resources.ApplyResources(this.toolStripTextBoxPage, "toolStripTextBoxPage");
            this.toolStripTextBoxPage.Name = "toolStripTextBoxPage";
            this.toolStripTextBoxPage.Leave += new System.EventHandler(this.toolStripTextBoxPage_Leave);
            this.toolStripTextBoxPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxPage_KeyPress);
            // 
            // toolStripButtonPrev
            // 
            this.toolStripButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPrev, "toolStripButtonPrev");
            this.toolStripButtonPrev.Name = "toolStripButtonPrev";
            this.toolStripButtonPrev.Click += new System.EventHandler(this.toolStripButtonPrev_Click);
            // 
            // toolStripButtonNext
            // 
            this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNext, "toolStripButtonNext");
            this.toolStripButtonNext.Name = "toolStripButtonNext";
            this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
            // 
            // toolStripLabelPages
            // 
            this.toolStripLabelPages.Name = "toolStripLabelPages";
            resources.ApplyResources(this.toolStripLabelPages, "toolStripLabelPages");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabelZoom
            // 
            this.toolStripLabelZoom.Name = "toolStripLabelZoom";
            resources.ApplyResources(this.toolStripLabelZoom, "toolStripLabelZoom");
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripTextBoxZoom
            // 
            resources.ApplyResources(this.toolStripTextBoxZoom, "toolStripTextBoxZoom");
            this.toolStripTextBoxZoom.Name = "toolStripTextBoxZoom";
            this.toolStripTextBoxZoom.Enter += new System.EventHandler(this.toolStripTextBoxZoom_Enter);
            this.toolStripTextBoxZoom.Leave += new System.EventHandler(this.toolStripTextBoxZoom_Leave);
            this.toolStripTextBoxZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxZoom_KeyPress);
            // 
            // toolStripSplitButtonZoom
            // 
            this.toolStripSplitButtonZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem25,
            this.toolStripMenuItem33,
            this.toolStripMenuItem50,
            this.toolStripMenuItem75,
            this.toolStripMenuItem100,
            this.toolStripMenuItem125,
            this.toolStripMenuItem150,
            this.toolStripMenuItem200,
            this.toolStripMenuItem300,
            this.toolStripMenuItem400,
            this.toolStripMenuItem3,
            this.toolStripMenuItemBestFit,
            this.toolStripMenuItemFitWidth,
            this.toolStripMenuItemFitHeight});
            resources.ApplyResources(this.toolStripSplitButtonZoom, "toolStripSplitButtonZoom");
            this.toolStripSplitButtonZoom.Name = "toolStripSplitButtonZoom";
            this.toolStripSplitButtonZoom.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripSplitButtonZoom_DropDownItemClicked);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            resources.ApplyResources(this.toolStripMenuItem33, "toolStripMenuItem33");
            // 
            // toolStripMenuItem50
            // 
            this.toolStripMenuItem50.Name = "toolStripMenuItem50";
            resources.ApplyResources(this.toolStripMenuItem50, "toolStripMenuItem50");
            // 
            // toolStripMenuItem75
            // 
            this.toolStripMenuItem75.Name = "toolStripMenuItem75";
            resources.ApplyResources(this.toolStripMenuItem75, "toolStripMenuItem75");
            // 
            // toolStripMenuItem100
            // 
            this.toolStripMenuItem100.Name = "toolStripMenuItem100";
            resources.ApplyResources(this.toolStripMenuItem100, "toolStripMenuItem100");
            // 
            // toolStripMenuItem125
            // 
            this.toolStripMenuItem125.Name = "toolStripMenuItem125";
            resources.ApplyResources(this.toolStripMenuItem125, "toolStripMenuItem125");
            // 
            // toolStripMenuItem150
            // 
            this.toolStripMenuItem150.Name = "toolStripMenuItem150";
            resources.ApplyResources(this.toolStripMenuItem150, "toolStripMenuItem150");
            // 
            // toolStripMenuItem200
            // 
            this.toolStripMenuItem200.Name = "toolStripMenuItem200";
            resources.ApplyResources(this.toolStripMenuItem200, "toolStripMenuItem200");
            // 
            // toolStripMenuItem300
            // 
            this.toolStripMenuItem300.Name = "toolStripMenuItem300";
            resources.ApplyResources(this.toolStripMenuItem300, "toolStripMenuItem300");
            // 
            // toolStripMenuItem400
            // 
            this.toolStripMenuItem400.Name = "toolStripMenuItem400";
            resources.ApplyResources(this.toolStripMenuItem400, "toolStripMenuItem400");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItemBestFit
            // 
            resources.ApplyResources(this.toolStripMenuItemBestFit, "toolStripMenuItemBestFit");
            this.toolStripMenuItemBestFit.Name = "toolStripMenuItemBestFit";
            // 
            // toolStripMenuItemFitWidth
            // 
            resources.ApplyResources(this.toolStripMenuItemFitWidth, "toolStripMenuItemFitWidth");
            this.toolStripMenuItemFitWidth.Name = "toolStripMenuItemFitWidth";
            // 
            // toolStripMenuItemFitHeight
            // 
            resources.ApplyResources(this.toolStripMenuItemFitHeight, "toolStripMenuItemFitHeight");
            this.toolStripMenuItemFitHeight.Name = "toolStripMenuItemFitHeight";
            // 
            // toolStripButtonBestFit
            // 
            this.toolStripButtonBestFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonBestFit, "toolStripButtonBestFit");
            this.toolStripButtonBestFit.Name = "toolStripButtonBestFit";
            this.toolStripButtonBestFit.Click += new System.EventHandler(this.toolStripButtonBestFit_Click);
            // 
            // toolStripButtonFitWidth
            // 
            this.toolStripButtonFitWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonFitWidth, "toolStripButtonFitWidth");
            this.toolStripButtonFitWidth.Name = "toolStripButtonFitWidth";
            this.toolStripButtonFitWidth.Click += new System.EventHandler(this.toolStripButtonFitWidth_Click);
            // 
            // toolStripButtonFitHeight
            // 
            this.toolStripButtonFitHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonFitHeight, "toolStripButtonFitHeight");
            this.toolStripButtonFitHeight.Name = "toolStripButtonFitHeight";
            this.toolStripButtonFitHeight.Click += new System.EventHandler(this.toolStripButtonFitHeight_Click);
            // 
            // toolStripButtonActual
            // 
            this.toolStripButtonActual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonActual, "toolStripButtonActual");
            this.toolStripButtonActual.Name = "toolStripButtonActual";
            this.toolStripButtonActual.Click += new System.EventHandler(this.toolStripButtonActual_Click);
            // 
            // toolStripButtonTest
            // 
            this.toolStripButtonTest.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonTest, "toolStripButtonTest");
            this.toolStripButtonTest.Name = "toolStripButtonTest";
            this.toolStripButtonTest.Click += new System.EventHandler(this.toolStripButtonTest_Click_1);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripButtonCenter
            // 
            this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCenter, "toolStripButtonCenter");
            this.toolStripButtonCenter.Name = "toolStripButtonCenter";
            this.toolStripButtonCenter.Click += new System.EventHandler(this.toolStripButtonCenter_Click);
            // 
            // toolStripButtonTopLeft
            // 
            this.toolStripButtonTopLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonTopLeft, "toolStripButtonTopLeft");
            this.toolStripButtonTopLeft.Name = "toolStripButtonTopLeft";
            this.toolStripButtonTopLeft.Click += new System.EventHandler(this.toolStripButtonTopLeft_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.OwnerDraw = true;
            // 
            // SbcEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Name = "SbcEditor";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStripViewer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.contextMenuStripArea.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Image viewer with double buffering and redraw on resize.
        /// </summary>
        public class MsImageViewer : ImageViewer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="MsImageViewer"/> class.
            /// </summary>
            public MsImageViewer()
            {
                // Double buffering together with ResizeRedraw makes the control repaint fully on
                // each resize without drawing through a visible back buffer.
                this.DoubleBuffered = true;
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.UserPaint, true);
            }
        }

        #endregion

        #region Event argument classes

        /// <summary>
        /// Event arguments for PrototypeSelected event.
        /// </summary>
        public class PrototypeEventArgs : EventArgs
        {
            string pdfPath = "";

            /// <summary>
            /// PDF prototype file path.
            /// </summary>
            public string PdfPath
            {
                get { return pdfPath; }
            }

            bool found;

            /// <summary>
            /// Prototype PDF file found or not.
            /// </summary>
            public bool Found
            {
                get { return found; }
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="path">File path to prototype PDF file.</param>
            /// <param name="found">The prototype PDF file found or not.</param>
            public PrototypeEventArgs(string path, bool found)
            {
                pdfPath = path;
                this.found = found;
            }
        }

        /// <summary>
        /// A tool strip that turns a lone button-up into a full click. If an up message arrives
        /// with no recorded down, a down is passed to the base first. The down flag is static, so
        /// all instances share it.
        /// </summary>
        public class MyToolStrip : ToolStrip
        {
            private const uint WM_LBUTTONDOWN = 0x0201;
            private const uint WM_LBUTTONUP = 0x0202;

            private static bool down;

            protected override void WndProc(ref Message m)
            {
                // The message is rewritten to a down, handled, and changed back to an up, which
                // the final base call then delivers.
                if (m.Msg == WM_LBUTTONUP && !down)
                {
                    m.Msg = (int)WM_LBUTTONDOWN;
                    base.WndProc(ref m);
                    m.Msg = (int)WM_LBUTTONUP;
                }
                // The flag follows the message as finally delivered, so the next up after a real
                // down is handled normally.
                if (m.Msg == WM_LBUTTONDOWN)
                    down = true;
                if (m.Msg == WM_LBUTTONUP)
                    down = false;
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Loads a PDF chosen in a dialog as the prototype and stores both its path and its bytes
        /// on the layout before the annotations are rebuilt.
        /// </summary>
        private void toolStripButtonPdf_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {

                ofd.Filter = Properties.Resources.pdf + @"|*.pdf";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    byte[] f = File.ReadAllBytes(ofd.FileName);
                    SetPrototype(ofd.FileName, f);
                    if (layout != null)
                    {
                        layout.Prototype = ofd.FileName;
                        layout.PrototypeData = f;
                        // Areas placed on page numbers the new prototype does not have are
                        // returned to the areas list.
                        foreach (SbcFieldLayout l in layout.Areas)
                        {
                            if (l.Page > imageViewer1.Images.Count)
                                areasControl1.RestoreArea(l.Name);
                        }
                    }
                    SetAnnotations();
                    SetDirty(true);
                }
            }

        }

        /// <summary>
        /// Enter in the PDF box loads the typed path when it ends in .pdf and the file exists.
        /// Otherwise the Test button is disabled.
        /// </summary>
        private void toolStripTextBoxPdf_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;

                string s = toolStripTextBoxPdf.Text.Trim();
                if (s.ToLower().EndsWith(".pdf") && File.Exists(s))
                {
                    toolStripButtonTest.Enabled = true;
                    SetPrototype(s, File.ReadAllBytes(s));
                    if (layout != null)
                    {
                        // Only the path is stored here. layout.PrototypeData keeps the bytes it
                        // held before, and this path does not rebuild the annotations.
                        layout.Prototype = s;
                        foreach (SbcFieldLayout l in layout.Areas)
                        {
                            if (l.Page > imageViewer1.Images.Count)
                                areasControl1.RestoreArea(l.Name);
                        }
                    }
                    SetDirty(true);
                }
                else
                {
                    toolStripButtonTest.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Selects the whole zoom text 100 ms after the box gains focus, outside the Enter event
        /// itself.
        /// </summary>
        private void toolStripTextBoxZoom_Enter(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += new EventHandler(t_Tick);
            t.Start();
        }

        /// <summary>
        /// One-shot timer: it stops and disposes itself on its first tick.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;
            t.Stop();
            t.Dispose();
            toolStripTextBoxZoom.SelectAll();
        }

        /// <summary>
        /// Linear, case-sensitive search by name. Returns null when no field has the name.
        /// </summary>
        private SbcField GetArea(string name)
        {
            foreach (SbcField f in areasControl1.Areas)
            {
                if (f.Name == name) return f;
            }
            return null;
        }

        /// <summary>
        /// Finds the first annotation view whose annotation has this exact name. Returns null when
        /// none matches or the tool has no view collection.
        /// </summary>
        private PdfAnnotationView FindView(PdfAnnotationTool annotationTool, string name)
        {
            if (annotationTool.AnnotationViewCollection != null)
            {
                foreach (PdfAnnotationView av in annotationTool.AnnotationViewCollection)
                {
                    if (av.Annotation != null && av.Annotation.Name == name)
                    {
                        return av;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Selects and focuses the view and marks the same area in the list. When bringIn is set,
        /// it scrolls so the area is inside the viewer. A null view does nothing.
        /// </summary>
        private void SelectAnnotation(string name, bool bringIn, PdfAnnotationView view)
        {
            if (view != null)
            {
                annotationTool.PerformSelection(new PdfAnnotationView[] { view });
                annotationTool.FocusedAnnotationView = view;
                // The areas list removes this area on Delete, as after a mouse click on it.
                areasControl1.SelectAnnotation(name);

                if (bringIn)
                {
                    RectangleF rc = view.Annotation.Rectangle;
                    InteractionArea ia = view.Transformer.FocusedInteractionArea;
                    SizeF size2 = view.Annotation.Page.Size;
                    // rect0 is the annotation in viewer control coordinates, with its Y turned
                    // over against the control height.
                    RectangleF rect0 = imageViewer1.RectangleToControl(rc);
                    rect0.Y = imageViewer1.Size.Height - rect0.Y + rect0.Height;
                    Size size = imageViewer1.AutoScrollMinSize;
                    Rectangle rect = new Rectangle((int)(rc.X * size.Width / size2.Width) + imageViewer1.AutoScrollPosition.X,
                        (int)((size2.Height - rc.Y - rc.Height) * size.Height / size2.Height) + imageViewer1.AutoScrollPosition.Y,
                        (int)(rc.Width * size.Width / size2.Width), (int)(rc.Height * size.Height / size2.Height));

                    int dx = 0, dy = 0;
                    int rct = 0, rcb = 0;
                    // dx and dy are how far the area sticks out past the right or bottom edge
                    // (positive) or past the left or top edge (negative). When both sides apply,
                    // the left or top value wins because it is assigned later.
                    if (rect0.Right > imageViewer1.ClientRectangle.Width)
                    {
                        dx = (int)rect0.Right - imageViewer1.ClientRectangle.Width;
                    }
                    if (rect.Right > imageViewer1.ClientRectangle.Width)
                    {
                        rct = rect.Right - imageViewer1.ClientRectangle.Width;
                    }
                    if (rect0.Left < 0)
                    {
                        dx = (int)rect0.Left;
                    }
                    if (rect.Left < 0)
                    {
                        rct = rect.Left;
                    }
                    if (rect0.Bottom > imageViewer1.ClientRectangle.Height)
                    {
                        dy = (int)rect0.Bottom - imageViewer1.ClientRectangle.Height;
                    }
                    if (rect.Bottom > imageViewer1.ClientRectangle.Height)
                    {
                        rcb = rect.Bottom - imageViewer1.ClientRectangle.Height;
                    }
                    if (rect0.Top < 0)
                    {
                        dy = (int)rect0.Top;
                    }
                    if (rect.Top < 0)
                    {
                        rcb = rect.Top;
                    }
                    if (dx != 0 || dy != 0)
                    {
                        // The current position is subtracted, so dx and dy move the view relative
                        // to where it is now.
                        imageViewer1.AutoScrollPosition = new Point(dx - imageViewer1.AutoScrollPosition.X, dy - imageViewer1.AutoScrollPosition.Y);
                    }
                }
            }
        }
        /// <summary>
        /// Called when an area is chosen in the list. It switches to the area's page, selects and
        /// scrolls to its annotation, and shows its content. A name with no layout entry clears the
        /// focus.
        /// </summary>
        private void areasControl1_SelectArea(string name)
        {
            if (layout == null) return;

            SbcFieldLayout fl = layout.GetArea(name);
            if (fl != null)
            {
                if (imageViewer1.FocusedIndex + 1 != fl.Page)
                {
                    // Page 0 means the area is not placed, so the page stays as it is.
                    if (fl.Page != 0)
                    {
                        imageViewer1.FocusedIndex = fl.Page - 1;
                    }
                    UpdateUI();
                }
                SelectAnnotation(name, true, FindView(annotationTool, name));

                DisplayContent();

                imageViewer1.VisualTool = compositeTool;
            }
            else
            {
                annotationTool.FocusedAnnotationView = null;
            }
        }

        private void areasControl1_SetDirty()
        {
            SetDirty(true);
        }

        /// <summary>
        /// Context-menu zoom items put their caption into the zoom box and apply it.
        /// </summary>
        private void zoomToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            toolStripTextBoxZoom.Text = e.ClickedItem.Text;
            ZoomChanged();
        }

        /// <summary>
        /// Guards areasControl1_LabelMoved against re-entering while it adds and selects an
        /// annotation.
        /// </summary>
        bool annotationMoving = false;

        /// <summary>
        /// Counts the cursor changes still to be forced to SizeAll after a drop. Set to 3 by
        /// LabelMoved and counted down by imageViewer1_CursorChanged.
        /// </summary>
        int cursorChange = 0;

        /// <summary>
        /// Places a dragged or menu-chosen area on the focused page. It returns false when an
        /// annotation with that name already exists on any page, when the point is outside the
        /// viewer, or when the field is unknown. On success it adds the layout to areas and selects
        /// the new annotation.
        /// </summary>
        private bool areasControl1_LabelMoved(Point currentPoint, string area, bool fromMenu)
        {
            if (annotationMoving) return false;
            if (imageViewer1.FocusedIndex < 0) return false;

            if (fromMenu)
            {
                // A menu request first tries the stored rectangle. Only when AddAnnotation returns
                // false, meaning a zero-sized rectangle, does it go on to place a default box.
                if (AddAnnotation(area)) return true;
            }

            // prevent looping in event if area is dropped over imageviewer.
            annotationMoving = true;


            bool foundPos = false;
            // An empty point means there is no drop position, so the viewer's centre is used and
            // foundPos records that case.
            if (currentPoint.IsEmpty)
            {
                currentPoint = imageViewer1.PointToScreen(new Point(imageViewer1.Size.Width / 2, imageViewer1.Size.Height / 2));
                foundPos = true;
            }


            // go through every page in the pdf
            for (int k = 0; k < annotationTool.FocusedPage.Document.Pages.Count; k++)
            {
                // skip pages without annotations
                if (annotationTool.FocusedPage.Document.Pages[k].Annotations != null)
                {
                    // check every annotation on every page
                    foreach (PdfAnnotation pdfAnnotation in annotationTool.FocusedPage.Document.Pages[k].Annotations)
                    {
                        // if we find one with the same name we cancel
                        if (pdfAnnotation.Name == area)
                        {
                            annotationMoving = false;
                            return false;
                        }
                    }
                }
            }

            // Nothing is placed when the point lies outside the viewer's on-screen client area.
            Rectangle screenRect = imageViewer1.RectangleToScreen(imageViewer1.ClientRectangle);
            if (screenRect.Contains(currentPoint))
            {
                SbcField f = GetArea(area);
                if (f != null)
                {
                    VintasoftPage pg = annotationTool.FocusedPage;
                    Point p = currentPoint;
                    p = imageViewer1.PointToClient(p);
                    PointF p2 = imageViewer1.PointToImageF(p);
                    // Converts image pixels to PDF points by dividing by resolution/72. At 300
                    // dpi, pixel 600 becomes 144 points.
                    p2.X = p2.X / ((float)pg.DefaultResolution.Horizontal / 72);
                    p2.Y = p2.Y / ((float)pg.DefaultResolution.Vertical / 72);

                    PdfSquareAnnotation annotation = new PdfSquareAnnotation(pg);
                    annotation.Color = Color.Red;
                    annotation.BorderWidth = 1;
                    annotation.InteriorColor = f.StampType ? areasControl1.ColorStamp : areasControl1.ColorNormal;
                    annotation.Opacity = 0.4f;
                    annotation.Name = f.Name;
                    PdfAnnotationView av = annotationTool.AddAnnotation(annotation);


                    // get mouse position
                    Point mousePos = Cursor.Position;
                    // Takes the plain remainder, not NormalizeRotation, so a negative Rotate stays
                    // negative and falls through to the unrotated branch.
                    int rotation = pg.Rotate % 360;
                    Point p3 = imageViewer1.PointToClient(mousePos);
                    if (foundPos) p3 = p;
                    PointF p4 = imageViewer1.PointToImageF(p3);
                    p4.X = p4.X / ((float)pg.DefaultResolution.Horizontal / 72);
                    p4.Y = p4.Y / ((float)pg.DefaultResolution.Vertical / 72);
                    if (rotation == 90)
                    {
                        PointF tr1 = imageViewer1.PointToControl(new PointF(0, 0));
                        PointF tr2 = imageViewer1.PointToControl(new PointF(imageViewer1.Image.Width, imageViewer1.Image.Height));
                        // The drop point is mapped proportionally between the control positions of
                        // the image's two corners into page units. A 20 by 100 point box is then
                        // centred on it, upright because the page is turned.
                        float h1 = (float)(pg.Size.Height * (p3.Y - tr2.Y) / (tr1.Y - tr2.Y));
                        float w1 = (pg.Size.Width * (p3.X - tr2.X) / (tr1.X - tr2.X));
                        annotation.Rectangle = new RectangleF(pg.Size.Height - h1 - 10f, pg.Size.Width - w1 - 50f, 20f, 100f);
                    }
                    else if (rotation == 180)
                    {
                        // At 180 degrees X is mirrored from the page width and the 100 by 20 box
                        // is centred on the point.
                        annotation.Rectangle = new RectangleF(pg.Size.Width - p4.X - 50, p4.Y - 10, 100, 20);
                    }
                    else if (rotation == 270)
                    {
                        PointF tr1 = imageViewer1.PointToControl(new PointF(0, 0));
                        PointF tr2 = imageViewer1.PointToControl(new PointF(imageViewer1.Image.Width, imageViewer1.Image.Height));
                        float h1 = (float)(pg.Size.Height * (p3.Y - tr2.Y) / (tr1.Y - tr2.Y));
                        float w1 = (pg.Size.Width * (p3.X - tr2.X) / (tr1.X - tr2.X));
                        annotation.Rectangle = new RectangleF(h1 - 10, w1 - 50f, 20f, 100f);
                    }
                    else
                    {
                        // Unrotated: a 100 by 20 point box centred on the point, with Y measured
                        // up from the page bottom. At point (144, 100) on a 792-point-high page
                        // the rectangle is (94, 682, 100, 20).
                        annotation.Rectangle = new RectangleF(p4.X - 50, pg.Size.Height - p4.Y - 10, 100, 20);
                    }


                    // The matching layout joins the placed list and takes the focused page as a
                    // 1-based number.
                    foreach (SbcFieldLayout fl in layout.Areas)
                    {
                        if (fl.Name == f.Name)
                        {
                            areas.Add(fl);
                            fl.Page = imageViewer1.FocusedIndex + 1;
                            break;
                        }
                    }
                    SelectAnnotation(f.Name, false, av);
                    if (!foundPos)
                    {
                        // The cursor is put back where it was before the two mouse button events
                        // are sent. cursorChange makes the next three sizing or cross cursors show
                        // as SizeAll.
                        Cursor.Position = mousePos;
                        mouse_event(0x4, 0, 0, 0, UIntPtr.Zero);
                        mouse_event(0x2, 0, 0, 0, UIntPtr.Zero);
                        cursorChange = 3;
                        if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                        {
                            annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                        }
                        annotation.AppearanceGenerator.SetAppearance(annotation);
                    }
                    else
                    {
                        if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                        {
                            annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                        }
                        annotation.AppearanceGenerator.SetAppearance(annotation);
                        // With no drop position, the area's content is read straight away in
                        // display-only mode.
                        AnnotationChanged(annotation, true);
                    }

                    annotationMoving = false;
                    return true;
                }
            }
            annotationMoving = false;
            return false;
        }

        /// <summary>
        /// Keeps an annotation inside its page, with width and height swapped for 90 and 270
        /// degrees. The size is capped first, negative origins go to 0, then any overhang is
        /// shifted back. On a 612-wide page, X=580 with W=100 overhangs by 68 and moves to X=512.
        /// The appearance is refreshed only if the rectangle changed.
        /// </summary>
        private void NormalizeAnnotation(PdfAnnotation a)
        {
            float w = a.Page.Size.Width;
            float h = a.Page.Size.Height;
            int rot = a.Page.Rotate % 360;
            if (rot == 90 || rot == 270)
            {
                w = a.Page.Size.Height;
                h = a.Page.Size.Width;
            }
            RectangleF rc = a.Rectangle;
            if (rc.Width > w) rc.Width = w;
            if (rc.Height > h) rc.Height = h;
            if (rc.X < 0) rc.X = 0;
            if (rc.Y < 0) rc.Y = 0;

            if (rc.Right > w)
            {
                rc.X -= (rc.Right - w);
            }
            if (rc.Bottom > h)
            {
                rc.Y -= (rc.Bottom - h);
            }
            if (a.Rectangle != rc)
            {
                a.Rectangle = rc;
                if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.PointsEditor != null)
                {
                    annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                }
                a.AppearanceGenerator.SetAppearance(a);
            }
        }

        /// <summary>
        /// Brings any angle into 0..359 by adding or subtracting whole turns: -90 gives 270, and
        /// 450 gives 90.
        /// </summary>
        private int NormalizeRotation(int rot)
        {
            while (rot < 0)
            {
                rot += 360;
            }
            while (rot >= 360)
            {
                rot -= 360;
            }
            return rot;
        }

        /// <summary>
        /// Reentrancy guard for AnnotationChanged. Setting the rectangle and refreshing the
        /// readouts can fire events that call back into it.
        /// </summary>
        bool annotationChanging = false;

        /// <summary>
        /// Turns an annotation's rectangle into layout data and barcode text, and returns the text
        /// shown. With displayOnly false, the annotation is first removed if it was released over
        /// the areas list, and otherwise clamped to its page. A null annotation just clears both
        /// readouts.
        /// </summary>
        private string AnnotationChanged(PdfAnnotation a, bool displayOnly)
        {
            if (annotationChanging) return "";
            if (a == null)
            {
                textBoxRes.Text = "";
                textBoxCoords.Text = "";
                return "";
            }
            annotationChanging = true;

            if (!displayOnly)
            {
                // The cursor being over the list means the area was dragged back, so it is
                // restored there and its annotation is deleted.
                Point currentPos = areasControl1.PointToClient(Cursor.Position);
                if (areasControl1.ClientRectangle.Contains(currentPos))
                {

                    areasControl1.RestoreArea(a.Name);
                    a.Page.Annotations.Remove(a);
                    annotationChanging = false;
                    return "";
                }

                NormalizeAnnotation(a);
            }

            string res = "";
            string coords = "";
            SbcField f = GetArea(a.Name);

            if (f != null)
            {
                Cursor = Cursors.WaitCursor;
                // A field with no barcode types yet gets Code128 as its single type, which counts
                // as a change.
                if (!template.BarcodeData.Barcodes.ContainsKey(f.Name))
                {
                    List<BarcodeType> tt = new List<BarcodeType>();
                    tt.Add(BarcodeType.Code128);
                    template.BarcodeData.Barcodes[f.Name] = tt;
                    SetDirty(true);
                }

                // Converts points to millimetres (times 25.4/72), then maps each rotation back to
                // a top-left origin. At rotation 0, a 792-point page is 279.4 mm high, an
                // annotation at (72, 612, 216, 36) points becomes (25.4, 215.9, 76.2, 12.7) mm,
                // and its Y flips to 279.4 - 12.7 - 215.9 = 50.8.
                SizeF pg = new SizeF(a.Page.Size.Width * 25.4f / 72f, a.Page.Size.Height * 25.4f / 72f);
                RectangleF rc = new RectangleF(a.Rectangle.Left * 25.4f / 72f, a.Rectangle.Top * 25.4f / 72f, a.Rectangle.Width * 25.4f / 72f, a.Rectangle.Height * 25.4f / 72f);
                // Rotate is compared as stored, so only exactly 0, 90, 180 or 270 are remapped.
                if (a.Page.Rotate == 0)
                {
                    rc.Y = pg.Height - rc.Height - rc.Y;
                }
                else if (a.Page.Rotate == 90)
                {
                    rc = new RectangleF(rc.Y, rc.X, rc.Height, rc.Width);
                }
                else if (a.Page.Rotate == 180)
                {
                    rc = new RectangleF(pg.Width - rc.X - rc.Width, rc.Y, rc.Width, rc.Height);
                }
                else if (a.Page.Rotate == 270)
                {
                    rc = new RectangleF(pg.Width - rc.Y - rc.Height, pg.Height - rc.X - rc.Width, rc.Height, rc.Width);
                }

                coords = Properties.Resources.left + "=" + rc.Left.ToString(".00") + ", " + Properties.Resources.top + "=" + rc.Top.ToString(".00") + ", " + Properties.Resources.width + "=" + rc.Width.ToString(".00") + ", " + Properties.Resources.height + "=" + rc.Height.ToString(".00");

                // Reads barcodes on the focused page inside the millimetre rectangle, using the
                // field's barcode types and the template's resolution and scan settings.
                BarcodeResults x = textEngine.GetText(imageViewer1.FocusedIndex, new RectangleF(rc.X, rc.Y, rc.Width, rc.Height),
                    template.BarcodeData.Barcodes[f.Name].ToArray(), template.BarcodeData.Resolution, f.Name, template.Auto, template.Scan, template.PageImage);
                // The raw texts are kept in the Tag for the condition menu item and for the area
                // context menu's Opening check.
                textBoxRes.Tag = x.Texts;
                if (x.Count > 0)
                {
                    string[] ss = x.Texts;
                    BarcodeType[] tt = x.Types;
                    for (int i = 0; i < x.Count; i++)
                    {
                        // Each hit is shown as its text followed by its type in parentheses, with
                        // spaces between hits.
                        res += ss[i] + " (" + tt[i].ToString() + ") ";
                    }
                    res = res.Trim();
                }
                // The page index is found by reference comparison in the document's page list. If
                // the page is not found, it stays -1 and the stored page becomes 0.
                int pageIndex = -1;
                for (int i = 0; i < a.Page.Document.Pages.Count; i++)
                {
                    if (a.Page.Document.Pages[i] == a.Page)
                    {
                        pageIndex = i;
                        break;
                    }
                }

                SbcFieldLayout fl = layout.GetArea(f.Name);
                fl.Page = pageIndex + 1;
                // Millimetres to inches: 50.8 mm becomes 2, the same value AddAnnotation
                // multiplies by 72.
                fl.Rect = new RectangleF(rc.Left / 25.4f, rc.Top / 25.4f, rc.Width / 25.4f, rc.Height / 25.4f);
                Cursor = Cursors.Default;
            }
            textBoxRes.Text = res;
            textBoxCoords.Text = coords;

            // Marks the editor dirty even in display-only mode.
            SetDirty(true);

            annotationChanging = false;

            return res;
        }

        /// <summary>
        /// Opens the settings dialog for the focused annotation's area. It needs a template from
        /// GetTemplate, a layout with the same name, and a template field matching that name in any
        /// letter case.
        /// </summary>
        private void AreaSettings()
        {
            List<SbcFieldLayout> l = GetFieldLayouts();

            SbcTemplate template = null;
            if (GetTemplate != null) template = GetTemplate();
            if (template == null) return;

            // The filter is removed while the dialog is open. Every path past the template check
            // adds it back at the end.
            Application.RemoveMessageFilter(this);
            if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
            {
                string name = annotationTool.FocusedAnnotationView.Annotation.Name;
                foreach (SbcFieldLayout fl in l)
                {

                    if (fl.Name == name)
                    {
                        SbcField f = null;
                        foreach (SbcField field in template.GetFields(true, true))
                        {
                            if (field.Name.ToLower() == fl.Name.ToLower())
                            {
                                f = field;
                                break;
                            }
                        }

                        if (f == null) break;

                        List<string> strs = new List<string>();

                        using (AreaSettings f2 = new AreaSettings())
                        {
                            Application.RemoveMessageFilter(this);
                            f2.Page = fl.Page.ToString();
                            // Converts inches back to millimetres for display. The rectangle text
                            // comes from RectangleF.ToString.
                            RectangleF r = new RectangleF(fl.Rect.Left * 25.4f, fl.Rect.Top * 25.4f, fl.Rect.Width * 25.4f, fl.Rect.Height * 25.4f);
                            f2.Rect = r.ToString();
                            f2.Extracted = textBoxRes.Text;
                            f2.Cat = template.Name;
                            f2.Folder = template.OutputFolder;
                            f2.ShowDialog();
                        }
                    }
                }
            }
            Application.AddMessageFilter(this);
        }

        private void toolStripButtonAreaSettings_Click(object sender, EventArgs e)
        {
            AreaSettings();
            AllowSelect = true;
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AreaSettings();
            AllowSelect = true;
        }

        /// <summary>
        /// Refreshes the readouts for the focused annotation without moving, clamping or deleting
        /// it.
        /// </summary>
        private void DisplayContent()
        {
            if (annotationTool.FocusedAnnotationView != null)
            {
                PdfAnnotation a = annotationTool.FocusedAnnotationView.Annotation;
                if (a != null)
                {
                    AnnotationChanged(a, true);
                }
            }
        }

        /// <summary>
        /// Fill condition with values from template conditions.
        /// </summary>
        /// <param name="src">Template condition.</param>
        /// <param name="dst">Field condition.</param>
        private void FillCondition(SbcCondition src, SbcCondition dst)
        {
            // Copies a condition tree into dst. Entries named "Condition" are copied with all
            // their values. Every other entry becomes an empty group with the same name and is
            // filled recursively.
            foreach (SbcCondition c1 in src.Conditions)
            {
                if (c1.Name == "Condition")
                {
                    dst.AddCondition(new SbcCondition(c1.Not, c1.Type, c1.Name, c1.Text, c1.Pages, c1.Field, c1.Wild, c1.Layout, c1.Toler, c1.Distance));
                }
                else
                {
                    SbcCondition c2 = new SbcCondition(false, "", c1.Name, "", "", "", false, "", false, 2);
                    dst.AddCondition(c2);
                    FillCondition(c1, c2);
                }
            }
        }
        #endregion

        #region Public methods

        public SbcTemplate GetCurrentTemplate()
        {
            if (GetTemplate != null)
                return GetTemplate();
            return null;
        }

        public string GetLayoutName()
        {
            return layout.Name;
        }

        #region Old Feature Event declaration

        public event AddCondDelegate AddCond = null;
        public event AddBarcodeDelegate AddBarcode = null;
        #endregion

        public delegate void SaveTemplateDelegate();
        public event SaveTemplateDelegate SaveTemplate = null;

        public delegate SbcTemplate GetTemplateDelegate();
        public event GetTemplateDelegate GetTemplate = null;

        public delegate SbcCondition SbcConditionDelegate();
        public event SbcConditionDelegate GetCondition = null;

        public delegate void AddBarcodeDelegate(string field, BarcodeType barcode);
        public delegate void AddCondDelegate(string name, string[] values, string layout);
        public delegate void BarcodesChangedDelegate(string field, List<BarcodeType> types);
        public delegate void CategoryChangedDelegate(EventArgs e);
        public delegate void DirtyChangedDelegate(bool dirty);
        public delegate void PrototypeSelectedDelegate(object sender, PrototypeEventArgs e);

        /// <summary>
        /// Saves through the host, then returns the template's Perc. GetTemplate must have a
        /// handler, because it is called without a null check.
        /// </summary>
        public float PrepareCoverage()
        {
            if (SaveTemplate != null)
                SaveTemplate();

            return GetTemplate().Perc;
        }

        /// <summary>
        /// Runs the processor on the file for the given layouts and returns its result. A missing
        /// template gives a TestResult(false). The template is saved first unless deleteOnly is
        /// set. Errors are shown in a message box and the partly filled result is still returned.
        /// </summary>
        public TestResult Test(FileContent pdfFile, string templateFoder, bool deleteOnly, string[] layouts, Form parent, bool skipConditions)
        {
            if (SaveTemplate != null && !deleteOnly)
                SaveTemplate();

            SbcTemplate template = null;
            if (GetTemplate != null)
                template = GetTemplate();
            if (template == null)
            {
                return new TestResult(false);
            }

            MemoryStream ms = null;
            // The caller's stream is copied out before processing and written back afterwards.
            if (pdfFile.fileData != null)
            {
                ms = new MemoryStream();
                pdfFile.fileData.Seek(0, SeekOrigin.Begin);
                pdfFile.fileData.WriteTo(ms);
            }

            // Each layout name is paired with the current template's name.
            KeyValuePair<string, string>[] pairs = new KeyValuePair<string, string>[layouts.Length];
            for (int i = 0; i < layouts.Length; i++)
            {
                pairs[i] = new KeyValuePair<string, string>(template.Name, layouts[i]);
            }

            SbcRunner r = new SbcRunner();
            TestResult res = new TestResult(deleteOnly);

            try
            {
                SbcHelper.ProcessFile(r, pairs, pdfFile, true, skipConditions, "",
                    true, true, true, false, res, templateFoder, null, false, null, null, true);
            }
            catch (Exception ex)
            {
                // The helper is prepared with the test form before the error box is shown.
                MessageBoxCenterHelper c = new MessageBoxCenterHelper();
                c.Prep(testForm);
                MessageBox.Show(this, ex.Message + "\r\n\r\n" + ex.StackTrace, ParentForm.Text);
            }

            if (ms != null)
            {
                // Writes the saved bytes back over the caller's stream from the start and rewinds
                // it to position 0.
                pdfFile.fileData.Seek(0, SeekOrigin.Begin);
                ms.Seek(0, SeekOrigin.Begin);
                ms.WriteTo(pdfFile.fileData);
                pdfFile.fileData.Seek(0, SeekOrigin.Begin);
                ms.Dispose();
            }
            return res;

        }

        /// <summary>
        /// Removes the selected area in the list and drops its layout from areas. Returns true only
        /// when the list removed something and a matching placed layout was found.
        /// </summary>
        public bool DeleteArea()
        {
            if (areasControl1.RemoveSelected())
            {
                SbcField field = areasControl1.GetSelectedArea();
                if (field != null)
                {
                    SbcFieldLayout ll = null;
                    foreach (SbcFieldLayout l in areas)
                    {
                        if (l.Name == field.Name)
                        {
                            ll = l;
                            break;
                        }
                    }
                    if (ll != null)
                    {
                        areas.Remove(ll);
                        return true;
                    }
                }
            }
            return false;
        }
        public void Save()
        {
            if (SaveTemplate != null)
                SaveTemplate();
        }

        public void CloseTest()
        {
            toolStripButtonTest.Checked = false;
        }
        /// <summary>
        /// Toggles the test window and passes it the current path and prototype stream. CloseTest
        /// clears the check when the window is closed from elsewhere.
        /// </summary>
        private void toolStripButtonTest_Click_1(object sender, EventArgs e)
        {
            toolStripButtonTest.Checked = !toolStripButtonTest.Checked;
            if (toolStripButtonTest.Checked)
            {
                testForm.Owner = this.ParentForm;
                testForm.ShowTest(pdfPath, pdfStream);
            }
            else
            {
                testForm.HideTest();
            }
        }

        private void toolStripMenuItemAreaSettings_Click(object sender, EventArgs e)
        {
            AreaSettings();
        }

        /// <summary>
        /// Builds a pattern from each extracted text, with digits becoming # and everything else
        /// becoming ?, so "AB12" becomes "??##". The patterns go to AddCond together with the area
        /// and layout names.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            SbcFieldLayout l = contextMenuStripArea.Tag as SbcFieldLayout;
            if (AddCond != null)
            {
                List<string> strs = new List<string>();
                string[] ss = (string[])textBoxRes.Tag;
                if (ss != null && ss.Length > 0)
                {
                    foreach (string s in ss)
                    {
                        string newS = "";
                        foreach (char ch in s)
                        {
                            if (char.IsDigit(ch))
                            {
                                newS += "#";
                            }
                            else
                            {
                                newS += "?";
                            }
                        }
                        strs.Add(newS);
                    }
                    AddCond(l.Name, strs.ToArray(), layout.Name);
                }
            }
        }

        /// <summary>
        /// Detaches the focused area: it returns to the list, its annotation leaves the focused
        /// page, and its layout is removed from areas with page 0 and an empty rectangle.
        /// </summary>
        private void RemoveArea()
        {
            if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
            {
                string n = annotationTool.FocusedAnnotationView.Annotation.Name;
                areasControl1.RestoreArea(n);
                annotationTool.FocusedPage.Annotations.Remove(annotationTool.FocusedAnnotationView.Annotation);

                SbcFieldLayout l = null;
                foreach (SbcFieldLayout fl in areas)
                {
                    if (fl.Name == n)
                    {
                        l = fl;
                        break;
                    }
                }
                if (l != null)
                {
                    areas.Remove(l);
                    l.Page = 0;
                    l.Rect = Rectangle.Empty;
                }
                SbcTemplate t = null;
                if (GetTemplate != null) t = GetTemplate();
                // Marks the template itself dirty, not this editor.
                if (t != null) t.SetDirty();
            }
        }

        private void removeAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveArea();
        }

        private void areasControl1_RemoveArea()
        {
            RemoveArea();
        }

        public List<SbcFieldLayout> GetFieldLayouts()
        {
            return areasControl1.GetFieldLayouts();
        }

        #endregion

        /// <summary>
        /// Writes the current prototype bytes to a file the user chooses.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            if (pdfStream != null)
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = Properties.Resources.pdf + @"|*.pdf";
                    // With no layout set, layout?.ToString() gives an empty string, so the
                    // suggested name is just .pdf.
                    sfd.FileName = layout?.ToString() + ".pdf";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllBytes(sfd.FileName, pdfStream.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites repeater groups into regex quantifiers. [c,n] becomes c{n}, and [c,a,b] becomes
        /// c{a,b}, where c is a single character, an empty a means 1 and an empty b means 999.
        /// Existing braces are escaped first so they stay literal.
        /// </summary>
        private string ProcessRepeaters(string key)
        {
            key = key.Replace("{", "\\{");
            key = key.Replace("}", "\\}");
            int pos = 0;
            while (pos < key.Length)
            {
                int ind1 = key.IndexOf('[', pos);
                if (ind1 < 0)
                {
                    break;
                }
                int ind2 = key.IndexOf(']', ind1 + 1);
                if (ind2 > ind1)
                {
                    string tmp = key.Substring(ind1 + 1, ind2 - ind1 - 1);
                    string[] ss = tmp.Split(new char[] { ',' });
                    if (ss.Length == 2 || ss.Length == 3)
                    {
                        if (ss[0].Length == 1)
                        {
                            int first = 1;
                            int last = 999;
                            if (ss.Length == 2)
                            {
                                if (ss[1].Length > 0)
                                {


                                    if (int.TryParse(ss[1], out last))
                                    {
                                        if (last > 0 && last < 999)
                                        {
                                            // For example, "AB[#,3]" becomes "AB#{3}", and pos
                                            // moves just past the closing brace.
                                            key = key.Substring(0, ind1) + ss[0] + "{" + ss[1] + "}" + key.Substring(ind2 + 1);
                                            pos = ind1 + 3 + ss[1].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (ss[1].Length > 0 || ss[2].Length > 0)
                                {
                                    if (ss[1].Length == 0)
                                    {
                                        ss[1] = "1";
                                    }
                                    if (ss[2].Length == 0)
                                    {
                                        ss[2] = "999";
                                    }
                                    if (int.TryParse(ss[1], out first) && int.TryParse(ss[2], out last))
                                    {
                                        // Bounds must satisfy first > 0, last < 1000 and first <
                                        // last, so "[?,2,5]" becomes "?{2,5}" while "[?,5,2]" is
                                        // left as it is.
                                        if (first > 0 && last < 1000 && first < last)
                                        {
                                            key = key.Substring(0, ind1) + ss[0] + "{" + ss[1] + "," + ss[2] + "}" + key.Substring(ind2 + 1);
                                            pos = ind1 + 4 + ss[1].Length + ss[2].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A group that does not fit stops the scan. That group and the rest of the key are
                // left for MatchWild to escape as literal text.
                break;
            }
            return key;
        }


        /// <summary>
        /// Turns a wildcard key into an anchored regex. ? matches one character, * or ++ matches
        /// any run, # matches a digit, and repeaters become quantifiers. Other regex characters are
        /// escaped. For example, "AB-##*" becomes ^AB\-[0-9][0-9].*$.
        /// </summary>
        private int MatchWild(string key, string text)
        {
            string newkey = ProcessRepeaters(key);

            newkey = newkey.Replace(".", "\\.");
            // The order matters. ++ becomes * before + is escaped, ? becomes . after dots are
            // escaped, and # is replaced last so that the brackets and hyphen of [0-9] are not
            // escaped.
            newkey = newkey.Replace("++", "*");
            newkey = newkey.Replace("?", ".");
            newkey = newkey.Replace("*", ".*");
            newkey = newkey.Replace("^", "\\^");
            newkey = newkey.Replace("$", "\\$");
            newkey = newkey.Replace("[", "\\[");
            newkey = newkey.Replace("]", "\\]");
            newkey = newkey.Replace("(", "\\(");
            newkey = newkey.Replace(")", "\\)");
            newkey = newkey.Replace("+", "\\+");
            newkey = newkey.Replace("|", "\\|");
            newkey = newkey.Replace("<", "\\<");
            newkey = newkey.Replace(">", "\\>");
            newkey = newkey.Replace("&", "\\&");
            newkey = newkey.Replace("-", "\\-");
            newkey = newkey.Replace("#", "[0-9]");

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^" + newkey + "$");
            // The pattern is anchored at both ends, so the count is 0 or 1.
            return regex.Matches(text).Count;
        }

        /// <summary>
        /// Match text with pattern and wild.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="key">Pattern.</param>
        /// <param name="wild">Wild char.</param>
        /// <returns>Number of matches.</returns>
        private int MatchText(string text, string key, bool wild)
        {
            // if wild
            if (wild)
            {
                return MatchWild(key, text);
            }
            // otherwise
            int i = 0;
            while (true)
            {
                // Counts non-overlapping occurrences: "ababab" with "ab" gives 3, and "aaa" with
                // "aa" gives 1.
                int ind = text.IndexOf(key);
                if (ind < 0)
                {
                    break;
                }
                i++;
                text = text.Substring(ind + key.Length);
            }
            return i;
        }

        /// <summary>
        /// Top-left and Center are mutually exclusive toggles that set CenterImage and scroll to
        /// the matching position. preventLoop stops either handler from acting while another update
        /// is in progress.
        /// </summary>
        private void toolStripButtonTopLeft_Click(object sender, EventArgs e)
        {
            if (preventLoop) return;
            preventLoop = true;
            toolStripButtonTopLeft.Checked = !toolStripButtonTopLeft.Checked;
            toolStripButtonCenter.Checked = !toolStripButtonTopLeft.Checked;
            imageViewer1.CenterImage = toolStripButtonCenter.Checked;

            if (imageViewer1.Images.Count > 0)
            {
                if (!toolStripButtonCenter.Checked)
                {
                    imageViewer1.ScrollToPoint(new PointF(0, 0));
                }
                else
                {
                    imageViewer1.ScrollToCenter();
                }
            }

            preventLoop = false;
        }

        private void toolStripButtonCenter_Click(object sender, EventArgs e)
        {
            if (preventLoop) return;
            preventLoop = true;
            toolStripButtonCenter.Checked = !toolStripButtonCenter.Checked;
            toolStripButtonTopLeft.Checked = !toolStripButtonCenter.Checked;
            imageViewer1.CenterImage = toolStripButtonCenter.Checked;

            if (imageViewer1.Images.Count > 0)
            {
                if (!toolStripButtonCenter.Checked)
                {
                    imageViewer1.ScrollToPoint(new PointF(0, 0));
                }
                else
                {
                    imageViewer1.ScrollToCenter();
                }
            }

            preventLoop = false;
        }

        private bool preventLoop = false;

        /// <summary>
        /// The getter reads the viewer. The setter only sets the two buttons' checks; it does not
        /// change the viewer's CenterImage.
        /// </summary>
        public bool Center
        {
            get
            {
                return imageViewer1.CenterImage;
            }
            set
            {
                preventLoop = true;
                toolStripButtonCenter.Checked = value;
                toolStripButtonTopLeft.Checked = !value;
                preventLoop = false;
            }
        }

        /// <summary>
        /// Encodes the view mode as a single letter (b, w, h or a) or as the zoom percentage
        /// without its percent sign. The setter accepts the same forms.
        /// </summary>
        public string ZoomText
        {
            get
            {
                if (toolStripButtonBestFit.Checked)
                {
                    return "b";
                }
                else if (toolStripButtonFitWidth.Checked)
                {
                    return "w";
                }
                else if (toolStripButtonFitHeight.Checked)
                {
                    return "h";
                }
                else if (toolStripButtonActual.Checked)
                {
                    return "a";
                }
                else return toolStripTextBoxZoom.Text.TrimEnd(new char[] { '%' });
            }
            set
            {
                if (value == "b")
                {
                    FitAll();
                }
                else if (value == "w")
                {
                    FitWidth();
                }
                else if (value == "h")
                {
                    FitHeight();
                }
                else if (value == "a")
                {
                    ActualView();
                }
                else
                {
                    toolStripTextBoxZoom.Text = value;
                    ZoomChanged();
                }
            }
        }

        /// <summary>
        /// Encodes the size mode as 0 = actual, 1 = fit page, 2 = fit width, 3 = fit height, or
        /// otherwise the zoom percentage. A set value of 1 therefore means fit page, not 1 percent.
        /// </summary>
        public int Zoom
        {
            get
            {
                int i = imageViewer1.Zoom;
                if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.Actual) i = 0;
                if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToPage) i = 1;
                if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth) i = 2;
                if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight) i = 3;
                return i;
            }
            set
            {
                if (value == 0)
                {
                    imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Actual;
                }
                else if (value == 1)
                {
                    imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToPage;
                }
                else if (value == 2)
                {
                    imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth;
                }
                else if (value == 3)
                {
                    imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight;
                }
                else
                {
                    imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Zoom;
                    imageViewer1.Zoom = value;
                }
            }
        }
        /// <summary>
        /// A right click on a focused area first updates it through AnnotationChanged, then shows
        /// the area menu with that area's layout in its Tag. A right click with nothing focused
        /// shows the viewer menu instead.
        /// </summary>
        private void imageViewer1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
                {
                    AnnotationChanged(annotationTool.FocusedAnnotationView.Annotation, false);
                    foreach (SbcFieldLayout fl in areas)
                    {
                        if (annotationTool.FocusedAnnotationView.Annotation.Name.ToLower() == fl.Name.ToLower())
                        {
                            contextMenuStripArea.Tag = fl;
                            SbcField f = GetArea(fl.Name);
                            if (f != null && f.StampType)
                            {
                                for (int i = 0; i < contextMenuStripArea.Items.Count; i++)
                                {
                                    // Item 4 is removeAreaToolStripMenuItem, so stamp-type areas
                                    // offer only removal.
                                    contextMenuStripArea.Items[i].Visible = i == 4;
                                }
                            }
                            else
                            {
                                for (int i = 0; i < contextMenuStripArea.Items.Count; i++)
                                {
                                    contextMenuStripArea.Items[i].Visible = true;
                                }
                            }
                            contextMenuStripArea.Show(Cursor.Position);
                            break;
                        }
                    }
                }
                else
                {
                    contextMenuStripViewer.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// While cursorChange is above 0, each sizing or cross cursor is replaced by SizeAll and
        /// the count goes down by one.
        /// </summary>
        private void imageViewer1_CursorChanged(object sender, EventArgs e)
        {
            if (cursorChange > 0)
            {
                if (imageViewer1.Cursor == Cursors.SizeAll || imageViewer1.Cursor == Cursors.SizeNESW || imageViewer1.Cursor == Cursors.SizeNS || imageViewer1.Cursor == Cursors.SizeNWSE || imageViewer1.Cursor == Cursors.SizeWE || imageViewer1.Cursor == Cursors.Cross)
                {
                    cursorChange--;
                    imageViewer1.Cursor = Cursors.SizeAll;
                }
            }
        }

        /// <summary>
        /// The key is marked handled so the viewer does no deletion of its own, and DeleteArea runs
        /// instead.
        /// </summary>
        private void imageViewer1_DeleteKeyPressed(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            DeleteArea();
        }

        /// <summary>
        /// Arrow keys nudge the focused annotation by 1 PDF point, or 5 with Shift, and Ctrl
        /// resizes instead of moving. Each rotation maps the keys to the page axes. Every change
        /// refreshes the appearance and readouts and marks the editor dirty.
        /// </summary>
        private void imageViewer1_KeyUp(object sender, KeyEventArgs e)
        {
            if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
            {
                PdfAnnotation aTest = annotationTool.FocusedAnnotationView.Annotation;
                bool ctrl = false;
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    ctrl = true;
                }
                float chg = 1;
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    chg *= 5;
                }

                int rot = NormalizeRotation(aTest.Page.Rotate);
                RectangleF rcTest = aTest.Rectangle;
                if (e.KeyCode == Keys.Down)
                {
                    if (rot == 0)
                    {
                        if (ctrl)
                            rcTest.Height -= chg;
                        else
                            rcTest.Y -= chg;
                    }
                    if (rot == 90)
                    {
                        if (ctrl)
                        {
                            rcTest.Width -= chg;
                            rcTest.X += chg;
                        }
                        else
                        {
                            rcTest.X += chg;
                        }
                    }
                    if (rot == 180)
                    {
                        if (ctrl)
                            rcTest.Height -= chg;
                        rcTest.Y += chg;
                    }
                    if (rot == 270)
                    {
                        if (ctrl)
                            rcTest.Width -= chg;
                        else
                            rcTest.X -= chg;
                    }
                    aTest.Rectangle = rcTest;
                    if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                    {
                        annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                    }
                    aTest.AppearanceGenerator.SetAppearance(aTest);
                    DisplayContent();
                    SetDirty(true);
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (rot == 0)
                    {
                        if (ctrl)
                            rcTest.Height += chg;
                        else
                            rcTest.Y += chg;
                    }
                    if (rot == 90)
                    {
                        if (ctrl)
                            rcTest.Width += chg;
                        rcTest.X -= chg;
                    }
                    if (rot == 180)
                    {
                        if (ctrl)
                            rcTest.Height += chg;
                        rcTest.Y -= chg;
                    }
                    if (rot == 270)
                    {
                        if (ctrl)
                            rcTest.Width += chg;
                        else
                            rcTest.X += chg;
                    }
                    aTest.Rectangle = rcTest;
                    if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                    {
                        annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                    }
                    aTest.AppearanceGenerator.SetAppearance(aTest);
                    DisplayContent();
                    SetDirty(true);
                }
                // Left and Right are ignored for annotations whose name starts with $$$-.
                if (e.KeyCode == Keys.Left && !aTest.Name.StartsWith("$$$-"))
                {
                    if (rot == 0)
                    {
                        if (ctrl)
                            rcTest.Width -= chg;
                        else
                            rcTest.X -= chg;
                    }
                    if (rot == 90)
                    {
                        if (ctrl)
                        {
                            rcTest.Height -= chg;
                            rcTest.Y += chg;
                        }
                        else
                            rcTest.Y -= chg;
                    }
                    if (rot == 180)
                    {
                        if (ctrl)
                            rcTest.Width -= chg;
                        rcTest.X += chg;
                    }
                    if (rot == 270)
                    {
                        if (ctrl)
                            rcTest.Height -= chg;
                        rcTest.Y += chg;
                    }
                    aTest.Rectangle = rcTest;
                    if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                    {
                        annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                    }
                    aTest.AppearanceGenerator.SetAppearance(aTest);
                    DisplayContent();
                    SetDirty(true);
                }
                if (e.KeyCode == Keys.Right && !aTest.Name.StartsWith("$$$-"))
                {
                    if (rot == 0)
                    {
                        if (ctrl)
                            rcTest.Width += chg;
                        else
                            rcTest.X += chg;
                    }
                    if (rot == 90)
                    {
                        if (ctrl)
                        {
                            rcTest.Height += chg;
                            rcTest.Y -= chg;
                        }
                        else
                            rcTest.Y += chg;
                    }
                    if (rot == 180)
                    {
                        if (ctrl)
                            rcTest.Width += chg;
                        rcTest.X -= chg;
                    }
                    if (rot == 270)
                    {
                        if (ctrl)
                            rcTest.Height += chg;
                        rcTest.Y -= chg;
                    }
                    aTest.Rectangle = rcTest;
                    if (annotationTool.FocusedAnnotationView.PointsEditor != null)
                    {
                        annotationTool.FocusedAnnotationView.PointsEditor.RefreshFigure();
                    }
                    aTest.AppearanceGenerator.SetAppearance(aTest);
                    DisplayContent();
                    SetDirty(true);
                }
            }
        }

        /// <summary>
        /// Converts points to millimetres with one decimal and drops a trailing zero decimal in
        /// either separator style: 612 gives "215.9", and 595.3 gives "210".
        /// </summary>
        private string GetValue(float f)
        {
            string s = (f * 25.4f / 72f).ToString(".0");
            if (s.EndsWith(".0"))
            {
                s = s.Replace(".0", "");
            }
            if (s.EndsWith(",0"))
            {
                s = s.Replace(",0", "");
            }
            return s.TrimEnd(new char[] { ',', '.' });
        }
        /// <summary>
        /// Shows the focused page's rotation and its size in millimetres. Both labels are cleared
        /// when no page is focused.
        /// </summary>
        private void imageViewer1_FocusedIndexChanged(object sender, FocusedIndexChangedEventArgs e)
        {
            if (e.FocusedIndex < 0)
            {
                labelPs.Text = labelRot.Text = "";
            }
            else
            {
                PdfPage p = PdfDocumentController.GetPageAssociatedWithImage(imageViewer1.Images[e.FocusedIndex]);
                if (p != null)
                {
                    labelRot.Text = p.Rotate.ToString() + "°";
                    labelPs.Text = GetValue(p.Size.Width) + "x" + GetValue(p.Size.Height) + " mm";
                }
            }
        }

        private void centerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imageViewer1.ScrollToCenter();
        }

        private void topleftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imageViewer1.ScrollToPoint(new PointF(0, 0));
        }


        /// <summary>
        /// The Test and Save buttons are enabled only while the PDF box shows a name.
        /// </summary>
        private void toolStripTextBoxPdf_TextChanged(object sender, EventArgs e)
        {
            if (toolStripTextBoxPdf.Text.Trim().Length > 0)
            {
                toolStripButtonTest.Enabled = true;
                toolStripButtonSave.Enabled = true;
            }
            else
            {
                toolStripButtonTest.Enabled = false;
                toolStripButtonSave.Enabled = false;
            }
        }

        /// <summary>
        /// Accepts a drop of exactly one .pdf file and loads it as the prototype, in the same steps
        /// as the open-file button.
        /// </summary>
        private void toolStrip1_DragDrop(object sender, DragEventArgs e)
        {
            string[] ss = (string[])e.Data.GetData(DataFormats.FileDrop);
            e.Effect = ss.Length == 1 && System.IO.Path.GetExtension(ss[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
            if (e.Effect == DragDropEffects.Copy)
            {
                byte[] f = File.ReadAllBytes(ss[0]);
                SetPrototype(ss[0], f);
                if (layout != null)
                {
                    layout.Prototype = ss[0];
                    layout.PrototypeData = f;
                    foreach (SbcFieldLayout l in layout.Areas)
                    {
                        if (l.Page > imageViewer1.Images.Count)
                            areasControl1.RestoreArea(l.Name);
                    }
                }
                SetAnnotations();
                SetDirty(true);
            }
        }

        /// <summary>
        /// Shows the copy effect only for a single .pdf file. DragOver repeats the same check.
        /// </summary>
        private void toolStrip1_DragEnter(object sender, DragEventArgs e)
        {
            string[] ss = (string[])e.Data.GetData(DataFormats.FileDrop);
            e.Effect = ss != null && ss.Length == 1 && System.IO.Path.GetExtension(ss[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void toolStrip1_DragOver(object sender, DragEventArgs e)
        {
            string[] ss = (string[])e.Data.GetData(DataFormats.FileDrop);
            e.Effect = ss != null && ss.Length == 1 && System.IO.Path.GetExtension(ss[0]).ToLower() == ".pdf" ? DragDropEffects.Copy : DragDropEffects.None;
        }

        #region Detect Barcodes
        /// <summary>
        /// Reads the focused area with every barcode type except None and GS1CompositeComponent. It
        /// then offers the types found in a dialog and adds the ones the user checks to the field's
        /// list.
        /// </summary>
        private void detectBarcodeTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SbcFieldLayout fl = contextMenuStripArea.Tag as SbcFieldLayout;
            SbcField f = GetArea(fl.Name);
            List<BarcodeType> bc = new List<BarcodeType>();
            foreach (BarcodeType t in Enum.GetValues(typeof(BarcodeType)))
            {
                if (t == BarcodeType.None || t == BarcodeType.GS1CompositeComponent) continue;
                bc.Add(t);
            }
            if (f != null)
            {
                if (!template.BarcodeData.Barcodes.ContainsKey(f.Name))
                {
                    List<BarcodeType> tt = new List<BarcodeType>();
                    tt.Add(BarcodeType.Code128);
                    template.BarcodeData.Barcodes[f.Name] = tt;
                    SetDirty(true);
                }

                PdfAnnotation a = annotationTool.FocusedAnnotationView.Annotation;
                if (a != null)
                {
                    Cursor = Cursors.WaitCursor;
                    SizeF pg = new SizeF(a.Page.Size.Width * 25.4f / 72f, a.Page.Size.Height * 25.4f / 72f);
                    RectangleF rc = new RectangleF(a.Rectangle.Left * 25.4f / 72f, a.Rectangle.Top * 25.4f / 72f, a.Rectangle.Width * 25.4f / 72f, a.Rectangle.Height * 25.4f / 72f);
                    if (a.Page.Rotate == 0)
                    {
                        rc.Y = pg.Height - rc.Height - rc.Y;
                    }
                    else if (a.Page.Rotate == 90)
                    {
                        rc = new RectangleF(rc.Y, rc.X, rc.Height, rc.Width);
                    }
                    else if (a.Page.Rotate == 180)
                    {
                        rc = new RectangleF(pg.Width - rc.X - rc.Width, rc.Y, rc.Width, rc.Height);
                    }
                    else if (a.Page.Rotate == 270)
                    {
                        rc = new RectangleF(pg.Width - rc.Y - rc.Height, pg.Height - rc.X - rc.Width, rc.Height, rc.Width);
                    }
                    string coords = Properties.Resources.left + "=" + rc.Left.ToString(".00") + ", " + Properties.Resources.top + "=" + rc.Top.ToString(".00") + ", " + Properties.Resources.width + "=" + rc.Width.ToString(".00") + ", " + Properties.Resources.height + "=" + rc.Height.ToString(".00");

                    BarcodeResults x = textEngine.GetText(imageViewer1.FocusedIndex, new RectangleF(rc.X, rc.Y, rc.Width, rc.Height), bc.ToArray(), template.BarcodeData.Resolution, fl.Name, template.Auto, template.Scan, template.PageImage);
                    if (x.Count > 0)
                    {
                        // Maps each detected type to whether the field already lists it, so the
                        // dialog can show the existing ones as already chosen.
                        Dictionary<BarcodeType, bool> d = new Dictionary<BarcodeType, bool>();
                        if (template.BarcodeData.Barcodes.ContainsKey(f.Name))
                        {
                            foreach (BarcodeType t in x.Types)
                            {
                                bool found = false;
                                foreach (BarcodeType t2 in template.BarcodeData.Barcodes[f.Name])
                                {
                                    if (t2 == t)
                                    {
                                        found = true;
                                    }
                                }
                                d[t] = found;
                            }
                        }
                        else
                        {
                            List<BarcodeType> t = new List<BarcodeType>();
                            t.Add(BarcodeType.Code128);
                            template.BarcodeData.Barcodes[f.Name] = t;
                            SetDirty(true);
                        }
                        using (Detected f2 = new Detected())
                        {
                            f2.Barcodes = d;
                            if (f2.ShowDialog() == DialogResult.OK)
                            {
                                bool chg = false;
                                // Only checked types not yet in the list are added. chg records
                                // whether anything was added, so BarcodeChanged and SetDirty run
                                // only then.
                                foreach (BarcodeType t in f2.Barcodes.Keys)
                                {
                                    if (f2.Barcodes[t])
                                    {
                                        bool tfound = false;
                                        foreach (BarcodeType t2 in template.BarcodeData.Barcodes[f.Name])
                                        {
                                            if (t2 == t)
                                            {
                                                tfound = true;
                                                break;
                                            }
                                        }
                                        if (!tfound)
                                        {
                                            template.BarcodeData.Barcodes[f.Name].Add(t);
                                            chg = true;
                                        }
                                    }
                                }
                                if (chg)
                                {
                                    if (BarcodeChanged != null)
                                    {
                                        BarcodeChanged(f.Name, template.BarcodeData.Barcodes[f.Name]);
                                    }

                                    SetDirty(true);
                                }

                                DisplayContent();
                            }
                        }
                    }
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Raised with the field name and its full type list after detection adds types.
        /// </summary>
        public event BarcodesChangedDelegate BarcodeChanged = null;

        /// <summary>
        /// The condition item is enabled only when the last read stored at least one text in
        /// textBoxRes.Tag.
        /// </summary>
        private void contextMenuStripArea_Opening(object sender, CancelEventArgs e)
        {
            string[] ss = (string[])textBoxRes.Tag;
            toolStripMenuItem4.Enabled = ss != null && ss.Length > 0;
        }
        #endregion
    }
}
