// Stands in for DotSpatial 1.9 DotSpatial.Controls: the map control (layers, drawing, pan/zoom, mouse coordinates), legend, dock and app manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using DotSpatial.Topology;
using Nts = NetTopologySuite.Geometries;

namespace DotSpatial.Controls
{
    public enum FunctionMode { None, Pan, Select, ZoomIn, ZoomOut, Info, Measure, Label }
    public enum ActionMode { Prompt, PromptOnce, Always, Never }
    public enum ShowExtensionsDialogMode { Default, Never }

    public interface IProgressHandler { void Progress(string key, int percent, string message); }

    public class GeoMouseArgs : MouseEventArgs
    {
        public Coordinate GeographicLocation { get; }
        public GeoMouseArgs(MouseEventArgs e, Coordinate c) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { GeographicLocation = c; }
    }

    public interface IMapLayer : ILayer { }
    public interface IMapRasterLayer : IMapLayer, IRasterLayer { }
    public interface IMapFeatureLayer : IMapLayer
    {
        IFeatureSet DataSet { get; }
        IFeatureScheme Symbology { get; set; }
        IFeatureSymbolizer Symbolizer { get; set; }
    }
    public interface IMapImageLayer : IMapLayer { IImageData DataSet { get; } }

    public abstract class MapLayer : IMapLayer
    {
        public string LegendText { get; set; } = "";
        public bool Checked { get; set; } = true;
        public bool IsSelected { get; set; }
        public abstract ProjectionInfo Projection { get; }
        public abstract Extent Extent { get; }
        public virtual IEnumerable<ILegendItem> LegendItems { get { return new ILegendItem[0]; } }
        internal abstract void Draw(Graphics g, Func<double, double, PointF> toScreen);
    }

    public class MapRasterLayer : MapLayer, IMapRasterLayer
    {
        Bitmap cache; RasterSymbolizer cachedFor;
        public IRaster DataSet { get; }
        public RasterSymbolizer Symbolizer { get; set; }
        public MapRasterLayer(IRaster r)
        {
            DataSet = r; LegendText = Path.GetFileNameWithoutExtension(r.Filename ?? "");
            Symbolizer = RasterSymbolizer.Default(r.Minimum, r.Maximum, r.NoDataValue);
            BitmapGetter = new ImageBitmapGetter(Render);
        }
        public RasterBounds Bounds { get { return DataSet.Bounds; } }
        public int NumRows { get { return DataSet.NumRows; } }
        public int NumColumns { get { return DataSet.NumColumns; } }
        public double NoDataValue { get { return DataSet.NoDataValue; } }
        public double Maximum { get { return DataSet.Maximum; } }
        public double Minimum { get { return DataSet.Minimum; } }
        public string Filename { get { return DataSet.Filename; } }
        public override ProjectionInfo Projection { get { return DataSet.Projection; } }
        public override Extent Extent { get { return DataSet.Bounds.Extent; } }
        public override IEnumerable<ILegendItem> LegendItems { get { return Symbolizer.Scheme.Categories; } }
        public ImageBitmapGetter BitmapGetter { get; }

        Bitmap Render()
        {
            if (cache != null && cachedFor == Symbolizer) return cache;
            var b = new Bitmap(NumColumns, NumRows);
            b.SetResolution(96, 96); // libgdiplus leaves a new bitmap at 0 dpi; the screen's 96 as under Windows
            for (int r = 0; r < NumRows; r++)
                for (int c = 0; c < NumColumns; c++)
                    b.SetPixel(c, r, Symbolizer.GetColor(DataSet.Value[r, c]));
            cache = b; cachedFor = Symbolizer;
            return b;
        }
        internal override void Draw(Graphics g, Func<double, double, PointF> s)
        {
            var tl = s(Bounds.TopLeft().X, Bounds.TopLeft().Y); var br = s(Bounds.BottomRight().X, Bounds.BottomRight().Y);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.DrawImage(Render(), RectangleF.FromLTRB(tl.X, tl.Y, br.X, br.Y));
        }
    }

    public class MapImageLayer : MapLayer, IMapImageLayer
    {
        public IImageData DataSet { get; }
        public MapImageLayer(IImageData d) { DataSet = d; LegendText = Path.GetFileNameWithoutExtension(d.Filename); }
        public override ProjectionInfo Projection { get { return DataSet.Projection; } }
        public override Extent Extent { get { return DataSet.Bounds.Extent; } }
        internal override void Draw(Graphics g, Func<double, double, PointF> s)
        {
            var tl = s(DataSet.Bounds.TopLeft().X, DataSet.Bounds.TopLeft().Y); var br = s(DataSet.Bounds.BottomRight().X, DataSet.Bounds.BottomRight().Y);
            g.DrawImage(DataSet.GetBitmap(), RectangleF.FromLTRB(tl.X, tl.Y, br.X, br.Y));
        }
    }

    public class MapFeatureLayer : MapLayer, IMapFeatureLayer
    {
        public IFeatureSet DataSet { get; }
        public IFeatureScheme Symbology { get; set; }
        public IFeatureSymbolizer Symbolizer { get; set; }
        public MapFeatureLayer(IFeatureSet fs)
        {
            DataSet = fs; LegendText = string.IsNullOrEmpty(fs.Filename) ? fs.Name : Path.GetFileNameWithoutExtension(fs.Filename);
            // A new layer gets these fixed colors. DotSpatial gives a new feature layer a randomly
            // chosen color.
            if (fs.FeatureType == FeatureType.Polygon) Symbolizer = new PolygonSymbolizer(Color.FromArgb(120, Color.SteelBlue), Color.Navy);
            else if (fs.FeatureType == FeatureType.Line) Symbolizer = new LineSymbolizer(Color.DarkBlue, 1);
            else Symbolizer = new PointSymbolizer(Color.Blue, PointShape.Ellipse, 4);
        }
        public override ProjectionInfo Projection { get { return DataSet.Projection; } }
        public override Extent Extent { get { return DataSet.Extent; } }
        readonly List<ILegendItem> items = new List<ILegendItem>();
        public override IEnumerable<ILegendItem> LegendItems
        {
            get
            {
                if (Symbology != null) return Symbology.GetCategories();
                if (items.Count == 0) items.Add(new PolygonCategory(Symbolizer.FillColor, Symbolizer.OutlineColor, 1) { LegendText = LegendText });
                return items;
            }
        }
        IFeatureSymbolizer SymbolFor(IFeature f)
        {
            if (Symbology != null)
                foreach (var c in Symbology.GetCategories()) if (c.Matches(f.DataRow)) return c.Symbolizer;
            return Symbolizer;
        }
        internal override void Draw(Graphics g, Func<double, double, PointF> s)
        {
            foreach (var f in DataSet.Features) DrawGeometry(g, s, f.Geometry, SymbolFor(f));
        }
        static void DrawGeometry(Graphics g, Func<double, double, PointF> s, Nts.Geometry geo, IFeatureSymbolizer sym)
        {
            if (sym == null) return;
            if (geo is Nts.GeometryCollection gc) { foreach (var x in gc.Geometries) DrawGeometry(g, s, x, sym); return; }
            if (geo is Nts.Polygon p)
            {
                using (var path = new GraphicsPath(FillMode.Alternate))
                {
                    foreach (var ring in new[] { p.ExteriorRing }.Concat(p.InteriorRings))
                        if (ring.NumPoints > 2) path.AddPolygon(ring.Coordinates.Select(c => s(c.X, c.Y)).ToArray());
                    using (var b = new SolidBrush(sym.FillColor)) g.FillPath(b, path);
                    using (var pen = new Pen(sym.OutlineColor)) g.DrawPath(pen, path);
                }
            }
            else if (geo is Nts.LineString l && l.NumPoints > 1)
                using (var pen = new Pen(sym.FillColor, (float)sym.Size)) g.DrawLines(pen, l.Coordinates.Select(c => s(c.X, c.Y)).ToArray());
            else if (geo is Nts.Point pt)
            {
                var q = s(pt.X, pt.Y); float r = (float)sym.Size;
                using (var b = new SolidBrush(sym.FillColor)) g.FillEllipse(b, q.X - r, q.Y - r, 2 * r, 2 * r);
            }
        }
    }

    public class MapPolygonLayer : MapFeatureLayer { public MapPolygonLayer(IFeatureSet fs) : base(fs) { } }
    public class MapLineLayer : MapFeatureLayer { public MapLineLayer(IFeatureSet fs) : base(fs) { } }
    public class MapPointLayer : MapFeatureLayer { public MapPointLayer(IFeatureSet fs) : base(fs) { } }

    public class MapLayerCollection : IEnumerable<IMapLayer>
    {
        readonly List<IMapLayer> list = new List<IMapLayer>();
        readonly Map map;
        internal MapLayerCollection(Map m) { map = m; }
        public int Count { get { return list.Count; } }
        public IMapLayer this[int i] { get { return list[i]; } }
        T Added<T>(T l) where T : IMapLayer { if (l != null) { list.Add(l); map.LayerAdded(); } return l; }
        public IMapRasterLayer Add(IRaster r) { return Added<IMapRasterLayer>(new MapRasterLayer(r)); }
        public IMapFeatureLayer Add(IFeatureSet fs)
        {
            if (fs.FeatureType == FeatureType.Polygon) return Added<IMapFeatureLayer>(new MapPolygonLayer(fs));
            if (fs.FeatureType == FeatureType.Line) return Added<IMapFeatureLayer>(new MapLineLayer(fs));
            return Added<IMapFeatureLayer>(new MapPointLayer(fs));
        }
        public IMapImageLayer Add(IImageData d) { return Added<IMapImageLayer>(new MapImageLayer(d)); }
        /// <summary>Opens the file by its kind: shapefile, picture, or raster grid. A kind no provider opens gives null.</summary>
        public IMapLayer Add(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".shp") return Add(FeatureSet.Open(path));
            if (ext == ".tif" || ext == ".tiff" || ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".bmp")
            {
                if (ImageData.IsImage(path)) return Add(ImageData.Open(path));
                return Add(Raster.Open(path));
            }
            if (ext == ".asc") return Add(Raster.Open(path));
            return null;
        }
        public void Add(IMapLayer l) { Added(l); }
        /// <summary>
        /// Remove and Clear repaint only the map and leave the Legend as it was, unlike Added. The
        /// legend keeps listing removed layers until it repaints for another reason. DotSpatial
        /// refreshes the legend when layers go.
        /// </summary>
        public bool Remove(IMapLayer l) { bool ok = list.Remove(l); map.Invalidate(); return ok; }
        public void Clear() { list.Clear(); map.Invalidate(); }
        public IEnumerator<IMapLayer> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Map : Control
    {
        Extent view;
        System.Drawing.Point? dragFrom; Extent dragView;
        public Map() { Layers = new MapLayerCollection(this); DoubleBuffered = true; BackColor = Color.White; }
        public MapLayerCollection Layers { get; }
        public FunctionMode FunctionMode { get; set; }
        public bool CollectAfterDraw { get; set; }
        public bool CollisionDetection { get; set; }
        public bool ExtendBuffer { get; set; }
        public bool IsBusy { get; set; }
        public bool IsZoomedToMaxExtent { get; set; }
        public Legend Legend { get; set; }
        public IProgressHandler ProgressHandler { get; set; }
        /// <summary>
        /// Both projection modes are only stored. Layers are drawn in their own coordinates and
        /// never reprojected. DotSpatial reprojects a layer whose projection differs from the
        /// map's, asking first or not as these modes say.
        /// </summary>
        public ActionMode ProjectionModeDefine { get; set; }
        public ActionMode ProjectionModeReproject { get; set; }
        public bool RedrawLayersWhileResizing { get; set; }
        public bool SelectionEnabled { get; set; }
        public bool ZoomOutFartherThanMaxExtent { get; set; }
        public event EventHandler<GeoMouseArgs> GeoMouseMove;

        /// <summary>The projection of the first layer that has one.</summary>
        public ProjectionInfo Projection
        {
            get { return Layers.Select(l => l.Projection).FirstOrDefault(p => p != null) ?? new ProjectionInfo(); }
            // A value set here is dropped, and the getter goes on deriving the projection from the
            // layers. In DotSpatial, setting it changes the map's own projection.
            set { }
        }

        public IMapLayer AddLayer(string path) { return Layers.Add(path); }
        public IMapRasterLayer[] GetRasterLayers() { return Layers.OfType<IMapRasterLayer>().ToArray(); }
        public IMapFeatureLayer[] GetFeatureLayers() { return Layers.OfType<IMapFeatureLayer>().ToArray(); }
        public IMapImageLayer[] GetImageLayers() { return Layers.OfType<IMapImageLayer>().ToArray(); }

        internal void LayerAdded() { if (view == null) ZoomToMaxExtent(); Legend?.Invalidate(); Invalidate(); }

        public void ZoomToMaxExtent()
        {
            Extent e = null;
            foreach (var l in Layers) { var x = l.Extent; if (x != null) e = e == null ? x : e.Union(x); }
            view = e; IsZoomedToMaxExtent = e != null; Invalidate();
        }
        public void ResetBuffer() { Invalidate(); }

        // Scale and origin for the view extent fitted into the client area, keeping the aspect.
        void Transform(out double scale, out double ox, out double oy)
        {
            var e = view ?? new Extent(0, 0, 1, 1);
            double w = Math.Max(1, ClientSize.Width), h = Math.Max(1, ClientSize.Height);
            double ew = e.Width > 0 ? e.Width : 1, eh = e.Height > 0 ? e.Height : 1;
            scale = Math.Min(w / ew, h / eh);
            ox = (e.MinX + e.MaxX) / 2 - w / 2 / scale;
            oy = (e.MinY + e.MaxY) / 2 + h / 2 / scale;
        }
        public Coordinate PixelToProj(System.Drawing.Point p)
        {
            Transform(out double s, out double ox, out double oy);
            return new Coordinate(ox + p.X / s, oy - p.Y / s);
        }
        public System.Drawing.Point ProjToPixel(Coordinate c)
        {
            Transform(out double s, out double ox, out double oy);
            return new System.Drawing.Point((int)Math.Round((c.X - ox) * s), (int)Math.Round((oy - c.Y) * s));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Transform(out double s, out double ox, out double oy);
            Func<double, double, PointF> f = (x, y) => new PointF((float)((x - ox) * s), (float)((oy - y) * s));
            foreach (MapLayer l in Layers.OfType<MapLayer>().ToList())
                if (l.Checked) { try { l.Draw(e.Graphics, f); } catch (OverflowException) { } }
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only Pan acts on the mouse here; the wheel zooms in every mode. Select, ZoomIn,
            // ZoomOut, Info, Measure and Label leave clicks without effect. DotSpatial turns on
            // the matching map function for each mode.
            if (FunctionMode == FunctionMode.Pan && e.Button == MouseButtons.Left && view != null) { dragFrom = e.Location; dragView = view; }
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragFrom != null)
            {
                Transform(out double s, out _, out _);
                double dx = (e.X - dragFrom.Value.X) / s, dy = (e.Y - dragFrom.Value.Y) / s;
                view = new Extent(dragView.MinX - dx, dragView.MinY + dy, dragView.MaxX - dx, dragView.MaxY + dy);
                Invalidate();
            }
            base.OnMouseMove(e);
            GeoMouseMove?.Invoke(this, new GeoMouseArgs(e, PixelToProj(e.Location)));
        }
        protected override void OnMouseUp(MouseEventArgs e) { dragFrom = null; base.OnMouseUp(e); }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (view != null)
            {
                var c = PixelToProj(e.Location); double k = e.Delta > 0 ? 0.8 : 1.25;
                view = new Extent(c.X - (c.X - view.MinX) * k, c.Y - (c.Y - view.MinY) * k, c.X + (view.MaxX - c.X) * k, c.Y + (view.MaxY - c.Y) * k);
                Invalidate();
            }
            base.OnMouseWheel(e);
        }
    }

    /// <summary>Lists the map's layers with their legend items; a click on a layer name toggles it.</summary>
    public class Legend : Control
    {
        public Legend() { DoubleBuffered = true; }
        public Rectangle ControlRectangle { get; set; }
        public Rectangle DocumentRectangle { get; set; }
        public bool HorizontalScrollEnabled { get; set; }
        public bool VerticalScrollEnabled { get; set; }
        public int Indentation { get; set; } = 30;
        public bool IsInitialized { get; set; }
        public IProgressHandler ProgressHandler { get; set; }
        public bool ResetOnResize { get; set; }
        public Color SelectionFontColor { get; set; }
        public Color SelectionHighlight { get; set; }
        /// <summary>
        /// The legend shows the first Map found in its window's control tree and ignores
        /// Map.Legend. In DotSpatial a legend lists the map frames added to it, which setting
        /// Map.Legend does.
        /// </summary>
        Map Map { get { return FindMap(TopLevelControl); } }
        static Map FindMap(Control c)
        {
            if (c == null) return null;
            if (c is Map m) return m;
            foreach (Control k in c.Controls) { var r = FindMap(k); if (r != null) return r; }
            return null;
        }
        readonly List<Tuple<Rectangle, IMapLayer>> hits = new List<Tuple<Rectangle, IMapLayer>>();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            hits.Clear();
            var map = Map; if (map == null) return;
            int y = 4;
            foreach (var l in map.Layers.Reverse())
            {
                var box = new Rectangle(4, y + 2, 10, 10);
                e.Graphics.DrawRectangle(Pens.Black, box);
                if (l.Checked) e.Graphics.FillRectangle(Brushes.Black, 6, y + 4, 7, 7);
                TextRenderer.DrawText(e.Graphics, l.LegendText, Font, new System.Drawing.Point(18, y), ForeColor);
                hits.Add(Tuple.Create(new Rectangle(0, y, Width, 16), l));
                y += 18;
                foreach (var it in l.LegendItems)
                {
                    Color c = it is ColorCategory cc ? cc.HighColor : it is FeatureCategory fc ? fc.Symbolizer.FillColor : Color.Gray;
                    using (var b = new SolidBrush(c)) e.Graphics.FillRectangle(b, Indentation, y + 2, 12, 10);
                    TextRenderer.DrawText(e.Graphics, it.LegendText, Font, new System.Drawing.Point(Indentation + 16, y), ForeColor);
                    y += 16;
                }
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var h = hits.FirstOrDefault(t => t.Item1.Contains(e.Location));
            // A click anywhere on a layer's row toggles it. In DotSpatial only the check box
            // toggles visibility, and a click on the name selects the layer.
            if (h != null) { h.Item2.Checked = !h.Item2.Checked; Invalidate(); Map?.Invalidate(); }
        }
    }

    public class SpatialDockManager : SplitContainer, ISupportInitialize
    {
        public TabControl TabControl1 { get; set; }
        public TabControl TabControl2 { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SpatialHeaderControl : Component, ISupportInitialize
    {
        public AppManager ApplicationManager { get; set; }
        public MenuStrip MenuStrip { get; set; }
        public ToolStripContainer ToolbarsContainer { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SpatialStatusStrip : StatusStrip, IProgressHandler
    {
        public ToolStripProgressBar ProgressBar { get; set; }
        public ToolStripStatusLabel ProgressLabel { get; set; }
        public void Progress(string key, int percent, string message)
        {
            if (ProgressLabel != null) ProgressLabel.Text = message;
            if (ProgressBar != null) ProgressBar.Value = Math.Max(0, Math.Min(100, percent));
        }
    }

    /// <summary>Holds the application's parts; extensions are not loaded from folders here (the suite ships none).</summary>
    public class AppManager : Component
    {
        public List<string> Directories { get; set; } = new List<string>();
        public SpatialDockManager DockManager { get; set; }
        public SpatialHeaderControl HeaderControl { get; set; }
        public Legend Legend { get; set; }
        public Map Map { get; set; }
        public IProgressHandler ProgressHandler { get; set; }
        public ShowExtensionsDialogMode ShowExtensionsDialogMode { get; set; }
        public void LoadExtensions() { }
    }
}

namespace DotSpatial.Serialization { internal static class NamespaceHolder { } }
namespace DotSpatial.Data.Forms { internal static class NamespaceHolder { } }
