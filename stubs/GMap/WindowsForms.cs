// Stand-in for GMap.NET.WindowsForms (not served here): a map control that draws the provider's tiles, overlays and the centre cross.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.Markers;

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShowHelperLines, ShowAlways, ShowOnModifierKey }
    public enum ScaleModes { Integer, Fractional }

    public class GMapPolygon
    {
        public GMapPolygon(List<PointLatLng> points, string name) { Points = points; Name = name; }
        public List<PointLatLng> Points { get; }
        public string Name { get; set; }
        public Brush Fill { get; set; } = new SolidBrush(Color.FromArgb(155, Color.MidnightBlue));
        public Pen Stroke { get; set; } = new Pen(Color.MidnightBlue, 5);
    }

    public class GMapOverlay
    {
        public GMapOverlay(string id) { Id = id; }
        public string Id { get; set; }
        /// <summary>
        /// Overlays in this stub hold only polygons, so MarkersEnabled and RoutesEnabled change
        /// nothing, whereas a GMap.NET overlay also holds Markers and Routes.
        /// </summary>
        public ObservableCollection<GMapPolygon> Polygons { get; } = new ObservableCollection<GMapPolygon>();
        public void Clear() { Polygons.Clear(); }
    }

    public class GMapControl : UserControl
    {
        GMapProvider provider;
        double zoom;
        PointLatLng position;
        readonly Dictionary<string, Image> tiles = new Dictionary<string, Image>();
        readonly HashSet<string> loading = new HashSet<string>();
        Point dragStart;
        PointLatLng dragStartPosition;
        bool dragging;

        public GMapControl()
        {
            DoubleBuffered = true;
            Overlays.CollectionChanged += (s, e) => Invalidate();
        }

        public GMapProvider MapProvider
        {
            get { return provider; }
            set { provider = value; lock (tiles) tiles.Clear(); Invalidate(); }
        }
        public int MinZoom { get; set; } = 2;
        public int MaxZoom { get; set; } = 17;
        public double Zoom
        {
            get { return zoom; }
            // This stub ignores ScaleMode and always rounds to a whole zoom step, whereas GMap.NET
            // keeps a fractional zoom in ScaleModes.Fractional and scales the tiles to match.
            set { zoom = Math.Round(Math.Max(MinZoom, Math.Min(MaxZoom, value))); Invalidate(); }
        }
        public PointLatLng Position { get { return position; } set { position = value; Invalidate(); } }
        public MouseButtons DragButton { get; set; } = MouseButtons.Right;
        public bool CanDragMap { get; set; } = true;
        public bool ShowCenter { get; set; } = true;
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool ShowTileGridLines { get; set; }
        /// <summary>
        /// Bearing, like GrayScaleMode, NegativeMode, HelperLineOption and RetryLoadTile, is stored
        /// but never read in this stub, whereas GMap.NET rotates the map by Bearing and recolours
        /// the tiles in the gray-scale and negative modes.
        /// </summary>
        public float Bearing { get; set; }
        public Color EmptyTileColor { get; set; } = Color.Navy;
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public bool MarkersEnabled { get; set; } = true;
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; } = true;
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; } = true;
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();
        public GMaps Manager { get { return GMaps.Instance; } }
        public string CacheLocation { get { return GMaps.Instance.CacheLocation; } set { GMaps.Instance.CacheLocation = value; } }

        PureProjection Projection { get { return provider != null ? provider.Projection : MercatorProjection.Instance; } }
        int Z { get { return (int)zoom; } }
        GPoint CenterPixel { get { return Projection.FromLatLngToPixel(position, Z); } }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            GPoint c = CenterPixel;
            return Projection.FromPixelToLatLng(c.X - Width / 2 + x, c.Y - Height / 2 + y, Z);
        }

        public GPoint FromLatLngToLocal(PointLatLng p)
        {
            GPoint c = CenterPixel, q = Projection.FromLatLngToPixel(p, Z);
            return new GPoint(q.X - c.X + Width / 2, q.Y - c.Y + Height / 2);
        }

        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng tl = FromLocalToLatLng(0, 0), br = FromLocalToLatLng(Width, Height);
                return new RectLatLng(tl.Lat, tl.Lng, br.Lng - tl.Lng, tl.Lat - br.Lat);
            }
        }

        /// <summary>Centres the rectangle and picks the largest zoom at which it fits the control.</summary>
        public bool SetZoomToFitRect(RectLatLng rect)
        {
            int z = MaxZoom;
            for (; z > MinZoom; z--)
            {
                GPoint a = Projection.FromLatLngToPixel(rect.LocationTopLeft, z), b = Projection.FromLatLngToPixel(rect.LocationRightBottom, z);
                if (b.X - a.X <= Width && b.Y - a.Y <= Height) break;
            }
            position = rect.LocationMiddle;
            Zoom = z;
            return true;
        }

        public GeoCoderStatusCode SetPositionByKeywords(string keys)
        {
            PointLatLng p;
            GeoCoderStatusCode status = (provider ?? GoogleMapProvider.Instance).GetPoint(keys, out p);
            if (status == GeoCoderStatusCode.OK) Position = p;
            return status;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
            { dragging = true; dragStart = e.Location; dragStartPosition = position; }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                GPoint c = Projection.FromLatLngToPixel(dragStartPosition, Z);
                position = Projection.FromPixelToLatLng(c.X - (e.X - dragStart.X), c.Y - (e.Y - dragStart.Y), Z);
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e) { dragging = false; base.OnMouseUp(e); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // In this stub both mouse-position modes move the centre to the point under the mouse,
            // whereas in GMap.NET MousePositionWithoutCenter keeps that point under the mouse
            // instead.
            if (MouseWheelZoomType != MouseWheelZoomType.ViewCenter)
                position = FromLocalToLatLng(e.X, e.Y);
            Zoom = zoom + Math.Sign(e.Delta);
            base.OnMouseWheel(e);
        }

        void LoadTile(string key, GMapProvider p, GPoint t, int z)
        {
            // The tile is fetched on a worker thread and decoded on the UI thread (libgdiplus is not thread-safe).
            ThreadPool.QueueUserWorkItem(_ =>
            {
                byte[] data = null;
                try { data = GMaps.Instance.GetTileBytes(p, t, z); } catch (Exception) { }
                Action done = () =>
                {
                    Image img = null;
                    try { if (data != null) img = Image.FromStream(new System.IO.MemoryStream(data)); } catch (Exception) { }
                    lock (tiles) { loading.Remove(key); if (p == provider) tiles[key] = img; }
                    Invalidate();
                };
                try { if (IsHandleCreated) BeginInvoke(done); } catch (InvalidOperationException) { }
            });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(EmptyTileColor);
            if (provider != null)
            {
                long ts = Projection.TileSize.Width, max = Projection.MaxTileIndex(Z);
                GPoint c = CenterPixel;
                long ox = c.X - Width / 2, oy = c.Y - Height / 2;
                for (long tx = Math.Max(0, ox / ts); tx <= Math.Min(max, (ox + Width) / ts); tx++)
                    for (long ty = Math.Max(0, oy / ts); ty <= Math.Min(max, (oy + Height) / ts); ty++)
                    {
                        string key = Z + "/" + tx + "/" + ty;
                        Image img = null;
                        bool have;
                        lock (tiles)
                        {
                            have = tiles.TryGetValue(key, out img);
                            if (!have && loading.Add(key)) LoadTile(key, provider, new GPoint(tx, ty), Z);
                        }
                        var r = new Rectangle((int)(tx * ts - ox), (int)(ty * ts - oy), (int)ts, (int)ts);
                        if (img != null) g.DrawImage(img, r);
                        if (ShowTileGridLines) g.DrawRectangle(Pens.White, r);
                    }
            }
            if (PolygonsEnabled)
                foreach (GMapOverlay o in Overlays)
                    foreach (GMapPolygon poly in o.Polygons)
                    {
                        Point[] pts = poly.Points.Select(p => { GPoint l = FromLatLngToLocal(p); return new Point((int)l.X, (int)l.Y); }).ToArray();
                        if (pts.Length < 3) continue;
                        if (poly.Fill != null) g.FillPolygon(poly.Fill, pts);
                        if (poly.Stroke != null) g.DrawPolygon(poly.Stroke, pts);
                    }
            if (ShowCenter) GMarkerCross.Draw(g, new Point(Width / 2, Height / 2));
            base.OnPaint(e);
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    /// <summary>The cross drawn at the map's centre.</summary>
    public static class GMarkerCross
    {
        public static void Draw(Graphics g, Point c)
        {
            g.DrawLine(Pens.Red, c.X - 5, c.Y, c.X + 5, c.Y);
            g.DrawLine(Pens.Red, c.X, c.Y - 5, c.X, c.Y + 5);
        }
    }
}
