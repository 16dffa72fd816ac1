// Stand-in for OxyPlot.WindowsForms' PlotView (not served): a WinForms control that draws an OxyPlot.Core PlotModel with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OxyPlot.WindowsForms
{
    /// <summary>Shows a PlotModel and hands the mouse to its controller (pan, zoom, tracker, series MouseDown).</summary>
    public class PlotView : Control, IPlotView
    {
        private PlotModel model;
        private IPlotController controller;
        private OxyRect zoomRectangle;
        private bool showZoom;

        public PlotView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public PlotModel Model
        {
            get => model;
            set
            {
                if (model == value) return;
                ((IPlotModel)model)?.AttachPlotView(null);
                model = value;
                ((IPlotModel)model)?.AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        public IPlotController Controller
        {
            get => controller;
            set => controller = value;
        }

        public Cursor PanCursor { get; set; } = Cursors.Hand;
        public Cursor ZoomHorizontalCursor { get; set; } = Cursors.SizeWE;
        public Cursor ZoomRectangleCursor { get; set; } = Cursors.SizeNWSE;
        public Cursor ZoomVerticalCursor { get; set; } = Cursors.SizeNS;

        public PlotModel ActualModel => model;
        Model IView.ActualModel => model;
        /// <summary>
        /// The controller created here on first use is stored in the controller field, so the
        /// Controller property returns it from then on; OxyPlot's PlotView keeps its default
        /// controller in a separate field, and Controller stays null until one is assigned.
        /// </summary>
        public IController ActualController => controller ?? (controller = new PlotController());
        public OxyRect ClientArea => new OxyRect(0, 0, ClientSize.Width, ClientSize.Height);

        public void InvalidatePlot(bool updateData)
        {
            ((IPlotModel)model)?.Update(updateData);
            Invalidate();
        }

        /// <summary>
        /// HideTracker and ShowTracker in this stub only repaint, and the tracker text is never
        /// drawn. OxyPlot's WindowsForms PlotView shows the tracker result in a label over the plot
        /// and hides that label again.
        /// </summary>
        public void HideTracker() => Invalidate();
        public void ShowTracker(TrackerHitResult trackerHitResult) => Invalidate();
        public void SetClipboardText(string text) => Clipboard.SetText(text);
        public void HideZoomRectangle() { showZoom = false; Invalidate(); }
        public void ShowZoomRectangle(OxyRect rectangle) { zoomRectangle = rectangle; showZoom = true; Invalidate(); }

        public void SetCursorType(CursorType cursorType)
        {
            switch (cursorType)
            {
                case CursorType.Pan: Cursor = PanCursor; break;
                case CursorType.ZoomRectangle: Cursor = ZoomRectangleCursor; break;
                case CursorType.ZoomHorizontal: Cursor = ZoomHorizontalCursor; break;
                case CursorType.ZoomVertical: Cursor = ZoomVerticalCursor; break;
                default: Cursor = Cursors.Arrow; break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (model == null) return;
            using (var rc = new GraphicsRenderContext(e.Graphics))
            {
                ((IPlotModel)model).Render(rc, ClientArea);
                if (showZoom)
                    rc.DrawRectangle(zoomRectangle, OxyColor.FromAColor(40, OxyColors.Yellow), OxyColors.Black, 1, EdgeRenderingMode.Automatic);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private static OxyModifierKeys Modifiers()
        {
            var keys = OxyModifierKeys.None;
            if ((ModifierKeys & Keys.Control) != 0) keys |= OxyModifierKeys.Control;
            if ((ModifierKeys & Keys.Shift) != 0) keys |= OxyModifierKeys.Shift;
            if ((ModifierKeys & Keys.Alt) != 0) keys |= OxyModifierKeys.Alt;
            return keys;
        }

        private static OxyMouseButton Button(MouseButtons b) =>
            b == MouseButtons.Left ? OxyMouseButton.Left : b == MouseButtons.Middle ? OxyMouseButton.Middle :
            b == MouseButtons.Right ? OxyMouseButton.Right : b == MouseButtons.XButton1 ? OxyMouseButton.XButton1 :
            b == MouseButtons.XButton2 ? OxyMouseButton.XButton2 : OxyMouseButton.None;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Capture = true;
            ActualController.HandleMouseDown(this, new OxyMouseDownEventArgs
            {
                ChangedButton = Button(e.Button),
                ClickCount = e.Clicks,
                Position = new ScreenPoint(e.X, e.Y),
                ModifierKeys = Modifiers()
            });
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ActualController.HandleMouseMove(this, new OxyMouseEventArgs { Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Capture = false;
            ActualController.HandleMouseUp(this, new OxyMouseEventArgs { Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ActualController.HandleMouseWheel(this, new OxyMouseWheelEventArgs { Delta = e.Delta, Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }
    }

    /// <summary>OxyPlot's drawing primitives on a System.Drawing Graphics.</summary>
    internal sealed class GraphicsRenderContext : ClippingRenderContext, IDisposable
    {
        private readonly Graphics g;

        public GraphicsRenderContext(Graphics g)
        {
            this.g = g;
            RendersToScreen = true;
        }

        private static Color ToColor(OxyColor c) => Color.FromArgb(c.A, c.R, c.G, c.B);

        private static PointF[] ToPoints(IList<ScreenPoint> points)
        {
            var p = new PointF[points.Count];
            for (int i = 0; i < p.Length; i++) p[i] = new PointF((float)points[i].X, (float)points[i].Y);
            return p;
        }

        private static Pen NewPen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            var pen = new Pen(ToColor(stroke), (float)thickness);
            if (dashArray != null && dashArray.Length > 1)
            {
                var dash = new float[dashArray.Length];
                for (int i = 0; i < dash.Length; i++) dash[i] = (float)Math.Max(dashArray[i], 0.1);
                pen.DashPattern = dash;
            }
            pen.LineJoin = lineJoin == LineJoin.Round ? System.Drawing.Drawing2D.LineJoin.Round :
                lineJoin == LineJoin.Bevel ? System.Drawing.Drawing2D.LineJoin.Bevel : System.Drawing.Drawing2D.LineJoin.Miter;
            return pen;
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count < 2 || !stroke.IsVisible() || thickness <= 0) return;
            g.SmoothingMode = ShouldUseAntiAliasingForLine(edgeRenderingMode, points) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (Pen pen = NewPen(stroke, thickness, dashArray, lineJoin)) g.DrawLines(pen, ToPoints(points));
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count < 2) return;
            PointF[] p = ToPoints(points);
            g.SmoothingMode = ShouldUseAntiAliasingForLine(edgeRenderingMode, points) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            if (fill.IsVisible())
                using (var brush = new SolidBrush(ToColor(fill))) g.FillPolygon(brush, p);
            if (stroke.IsVisible() && thickness > 0)
                using (Pen pen = NewPen(stroke, thickness, dashArray, lineJoin)) g.DrawPolygon(pen, p);
        }

        private static Font NewFont(string fontFamily, double fontSize, double fontWeight) =>
            new Font(string.IsNullOrEmpty(fontFamily) ? "Segoe UI" : fontFamily, (float)(fontSize > 0 ? fontSize : 12) * 72f / 96f,
                fontWeight >= 700 ? FontStyle.Bold : FontStyle.Regular);

        /// <summary>
        /// The maxSize argument is ignored in this stub, so text is never cut to a maximum size;
        /// OxyPlot's own GraphicsRenderContext clips the text to maxSize when one is given.
        /// </summary>
        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || !fill.IsVisible()) return;
            using (Font font = NewFont(fontFamily, fontSize, fontWeight))
            using (var brush = new SolidBrush(ToColor(fill)))
            {
                SizeF size = g.MeasureString(text, font);
                float dx = halign == HorizontalAlignment.Center ? -size.Width / 2 : halign == HorizontalAlignment.Right ? -size.Width : 0;
                float dy = valign == VerticalAlignment.Middle ? -size.Height / 2 : valign == VerticalAlignment.Bottom ? -size.Height : 0;
                GraphicsState state = g.Save();
                g.TranslateTransform((float)p.X, (float)p.Y);
                if (Math.Abs(rotate) > double.Epsilon) g.RotateTransform((float)rotate);
                g.DrawString(text, font, brush, dx, dy);
                g.Restore(state);
            }
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text)) return OxySize.Empty;
            using (Font font = NewFont(fontFamily, fontSize, fontWeight))
            {
                SizeF size = g.MeasureString(text, font);
                return new OxySize(size.Width, size.Height);
            }
        }

        protected override void SetClip(OxyRect clippingRectangle) =>
            g.SetClip(new RectangleF((float)clippingRectangle.Left, (float)clippingRectangle.Top, (float)clippingRectangle.Width, (float)clippingRectangle.Height));

        protected override void ResetClip() => g.ResetClip();

        public void Dispose() { }
    }
}
