// Stand-in for GMap.NET.Core (not served here): Web-Mercator tile maths, access mode and tile cache, as MapTiles calls them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{Lat={0}, Lng={1}}}", Lat, Lng); }
    }

    public struct GPoint
    {
        public GPoint(long x, long y) { X = x; Y = y; }
        public long X { get; set; }
        public long Y { get; set; }
        public override string ToString() { return "{X=" + X + ",Y=" + Y + "}"; }
    }

    public struct GSize
    {
        public GSize(long width, long height) { Width = width; Height = height; }
        public long Width { get; set; }
        public long Height { get; set; }
    }

    /// <summary>A rectangle given by its top-left corner, its width in longitude and its height in latitude.</summary>
    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        { Lat = lat; Lng = lng; WidthLng = widthLng; HeightLat = heightLat; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public double WidthLng { get; set; }
        public double HeightLat { get; set; }
        public PointLatLng LocationTopLeft { get { return new PointLatLng(Lat, Lng); } }
        public PointLatLng LocationRightBottom { get { return new PointLatLng(Lat - HeightLat, Lng + WidthLng); } }
        public PointLatLng LocationMiddle { get { return new PointLatLng(Lat - HeightLat / 2, Lng + WidthLng / 2); } }
    }

    public enum GeoCoderStatusCode { Unknow, OK, ZERO_RESULTS, ExceptionInCode }
    public enum AccessMode { ServerOnly, ServerAndCache, CacheOnly }
    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }

    public abstract class PureProjection
    {
        public abstract GSize TileSize { get; }
        public abstract GPoint FromLatLngToPixel(double lat, double lng, int zoom);
        public abstract PointLatLng FromPixelToLatLng(long x, long y, int zoom);

        public GPoint FromLatLngToPixel(PointLatLng p, int zoom) { return FromLatLngToPixel(p.Lat, p.Lng, zoom); }
        public PointLatLng FromPixelToLatLng(GPoint p, int zoom) { return FromPixelToLatLng(p.X, p.Y, zoom); }
        public GPoint FromPixelToTileXY(GPoint p) { return new GPoint(p.X / TileSize.Width, p.Y / TileSize.Height); }
        public GPoint FromTileXYToPixel(GPoint p) { return new GPoint(p.X * TileSize.Width, p.Y * TileSize.Height); }
        /// <summary>Largest tile index along each axis at a zoom.</summary>
        public long MaxTileIndex(int zoom) { return (1L << zoom) - 1; }

        /// <summary>The tiles that cover the rectangle, column by column (first is the top-left, last the bottom-right tile).</summary>
        public List<GPoint> GetAreaTileList(RectLatLng rect, int zoom, int padding)
        {
            var ret = new List<GPoint>();
            GPoint tl = FromPixelToTileXY(FromLatLngToPixel(rect.LocationTopLeft, zoom));
            GPoint br = FromPixelToTileXY(FromLatLngToPixel(rect.LocationRightBottom, zoom));
            long max = MaxTileIndex(zoom);
            for (long x = Math.Max(0, tl.X - padding); x <= Math.Min(max, br.X + padding); x++)
                for (long y = Math.Max(0, tl.Y - padding); y <= Math.Min(max, br.Y + padding); y++)
                    ret.Add(new GPoint(x, y));
            return ret;
        }
    }

    /// <summary>Spherical (Web) Mercator with 256-pixel tiles.</summary>
    public class MercatorProjection : PureProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();
        const double MinLat = -85.05112878, MaxLat = 85.05112878;
        static readonly GSize tileSize = new GSize(256, 256);
        public override GSize TileSize { get { return tileSize; } }

        static double Clip(double v, double min, double max) { return Math.Min(Math.Max(v, min), max); }

        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            lat = Clip(lat, MinLat, MaxLat);
            lng = Clip(lng, -180, 180);
            double x = (lng + 180) / 360;
            double sinLat = Math.Sin(lat * Math.PI / 180);
            double y = 0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI);
            double size = tileSize.Width * (double)(1L << zoom);
            return new GPoint((long)Clip(x * size + 0.5, 0, size - 1), (long)Clip(y * size + 0.5, 0, size - 1));
        }

        public override PointLatLng FromPixelToLatLng(long px, long py, int zoom)
        {
            double size = tileSize.Width * (double)(1L << zoom);
            double x = Clip(px, 0, size) / size - 0.5;
            double y = 0.5 - Clip(py, 0, size) / size;
            return new PointLatLng(90 - 360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI, 360 * x);
        }
    }

    /// <summary>The tile store on disk: one file per provider, zoom and tile.</summary>
    public class TileCache
    {
        internal string Folder { get { return Path.Combine(GMaps.Instance.CacheLocation, "TileDBv5"); } }
        string TilePath(GMapProvider p, GPoint pos, int zoom)
        { return Path.Combine(Folder, p.Name, zoom.ToString(), pos.X + "_" + pos.Y + ".tile"); }

        internal byte[] Get(GMapProvider p, GPoint pos, int zoom)
        {
            string f = TilePath(p, pos, zoom);
            return File.Exists(f) ? File.ReadAllBytes(f) : null;
        }

        internal void Put(GMapProvider p, GPoint pos, int zoom, byte[] data)
        {
            string f = TilePath(p, pos, zoom);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllBytes(f, data);
        }

        /// <summary>Deletes the tiles stored before the date; returns how many (the provider type is not kept apart here).</summary>
        public int DeleteOlderThan(DateTime date, int? type)
        {
            if (!Directory.Exists(Folder)) return 0;
            int n = 0;
            foreach (string f in Directory.GetFiles(Folder, "*.tile", SearchOption.AllDirectories))
                if (File.GetLastWriteTime(f) < date)
                { File.Delete(f); n++; }
            return n;
        }
    }

    /// <summary>The tile manager: where tiles come from (server, cache) and the cache itself.</summary>
    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();
        public AccessMode Mode { get; set; } = AccessMode.ServerAndCache;
        public TileCache PrimaryCache { get; } = new TileCache();
        public string CacheLocation { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GMap.NET") + Path.DirectorySeparatorChar;

        /// <summary>A tile's image from the cache or the provider's server, per Mode; null when neither has it.</summary>
        public Image GetImageFrom(GMapProvider provider, GPoint pos, int zoom)
        {
            byte[] data = GetTileBytes(provider, pos, zoom);
            if (data == null) return null;
            // The stream stays with the image (GDI+ reads from it), which keeps the tile's own format (RawFormat).
            return Image.FromStream(new MemoryStream(data));
        }

        /// <summary>A tile's encoded bytes from the cache or the provider's server, per Mode; null when neither has it.</summary>
        public byte[] GetTileBytes(GMapProvider provider, GPoint pos, int zoom)
        {
            byte[] data = null;
            if (Mode != AccessMode.ServerOnly)
                data = PrimaryCache.Get(provider, pos, zoom);
            if (data == null && Mode != AccessMode.CacheOnly)
            {
                data = provider.GetTileData(pos, zoom);
                if (data != null && Mode == AccessMode.ServerAndCache)
                    PrimaryCache.Put(provider, pos, zoom, data);
            }
            return data;
        }
    }
}
