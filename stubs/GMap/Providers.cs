// Stand-in for GMap.NET's map providers (not served here): each one builds its tile URL and fetches tiles and place names over HTTP.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        /// <summary>The proxy for every request of every provider; null uses the system's (http_proxy).</summary>
        public static IWebProxy WebProxy;
        public static int TimeoutMs = 15000;
        /// <summary>The place-name search (Nominatim) URL; {0} is the escaped text.</summary>
        public static string GeocoderUrl = "http://nominatim.openstreetmap.org/search?q={0}&format=xml&limit=1";

        /// <summary>
        /// In this stub the name, and with it the tile cache's folder, is the class name, whereas
        /// GMap.NET's providers each give a fixed name of their own.
        /// </summary>
        public virtual string Name { get { return GetType().Name; } }
        public virtual PureProjection Projection { get { return MercatorProjection.Instance; } }
        public abstract string MakeTileImageUrl(GPoint pos, int zoom);

        static HttpWebRequest Request(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            if (WebProxy != null) req.Proxy = WebProxy;
            req.Timeout = req.ReadWriteTimeout = TimeoutMs;
            req.UserAgent = "GMap.NET";
            return req;
        }

        /// <summary>The tile's bytes from the server, null when the server has none.</summary>
        public byte[] GetTileData(GPoint pos, int zoom)
        {
            try
            {
                using (var resp = (HttpWebResponse)Request(MakeTileImageUrl(pos, zoom)).GetResponse())
                using (var s = resp.GetResponseStream())
                using (var ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return ms.Length > 0 ? ms.ToArray() : null;
                }
            }
            catch (WebException) { return null; }
        }

        /// <summary>Looks a place name up; the first match's position.</summary>
        public GeoCoderStatusCode GetPoint(string keywords, out PointLatLng point)
        {
            point = new PointLatLng();
            try
            {
                string xml;
                // In this stub every provider answers place searches through the one shared
                // GeocoderUrl, whereas in GMap.NET only providers that implement GeocodingProvider
                // search, each through its own service.
                using (var resp = Request(string.Format(GeocoderUrl, Uri.EscapeDataString(keywords))).GetResponse())
                using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    xml = r.ReadToEnd();
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var place = doc.SelectSingleNode("//place") as XmlElement;
                if (place == null) return GeoCoderStatusCode.ZERO_RESULTS;
                point = new PointLatLng(double.Parse(place.GetAttribute("lat"), CultureInfo.InvariantCulture),
                                        double.Parse(place.GetAttribute("lon"), CultureInfo.InvariantCulture));
                return GeoCoderStatusCode.OK;
            }
            catch (Exception) { return GeoCoderStatusCode.ExceptionInCode; }
        }

        protected static string TileXYToQuadKey(long x, long y, int zoom)
        {
            var sb = new StringBuilder();
            for (int i = zoom; i > 0; i--)
            {
                int mask = 1 << (i - 1), digit = 0;
                if ((x & mask) != 0) digit += 1;
                if ((y & mask) != 0) digit += 2;
                sb.Append(digit);
            }
            return sb.ToString();
        }
        protected static int Server(GPoint pos, int count) { return (int)((pos.X + 2 * pos.Y) % count); }
    }

    public abstract class BingMapProviderBase : GMapProvider
    {
        protected abstract string Kind { get; }
        public override string MakeTileImageUrl(GPoint pos, int zoom)
        {
            return string.Format("http://ecn.t{0}.tiles.virtualearth.net/tiles/{1}{2}.jpeg?g=0&mkt=en-US", Server(pos, 4), Kind, TileXYToQuadKey(pos.X, pos.Y, zoom));
        }
    }
    public class BingMapProvider : BingMapProviderBase
    { public static readonly BingMapProvider Instance = new BingMapProvider(); protected override string Kind { get { return "r"; } } }
    public class BingSatelliteMapProvider : BingMapProviderBase
    { public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider(); protected override string Kind { get { return "a"; } } }
    public class BingHybridMapProvider : BingMapProviderBase
    { public static readonly BingHybridMapProvider Instance = new BingHybridMapProvider(); protected override string Kind { get { return "h"; } } }

    public abstract class GoogleMapProviderBase : GMapProvider
    {
        protected abstract string Layers { get; }
        public override string MakeTileImageUrl(GPoint pos, int zoom)
        {
            return string.Format("http://mt{0}.google.com/vt?lyrs={1}&hl=en&x={2}&y={3}&z={4}", Server(pos, 4), Layers, pos.X, pos.Y, zoom);
        }
    }
    public class GoogleMapProvider : GoogleMapProviderBase
    { public static readonly GoogleMapProvider Instance = new GoogleMapProvider(); protected override string Layers { get { return "m"; } } }
    public class GoogleSatelliteMapProvider : GoogleMapProviderBase
    { public static readonly GoogleSatelliteMapProvider Instance = new GoogleSatelliteMapProvider(); protected override string Layers { get { return "s"; } } }
    public class GoogleHybridMapProvider : GoogleMapProviderBase
    { public static readonly GoogleHybridMapProvider Instance = new GoogleHybridMapProvider(); protected override string Layers { get { return "y"; } } }
    public class GoogleTerrainMapProvider : GoogleMapProviderBase
    { public static readonly GoogleTerrainMapProvider Instance = new GoogleTerrainMapProvider(); protected override string Layers { get { return "p"; } } }

    public class OpenCycleMapProvider : GMapProvider
    {
        public static readonly OpenCycleMapProvider Instance = new OpenCycleMapProvider();
        public override string MakeTileImageUrl(GPoint pos, int zoom)
        {
            return string.Format("http://{0}.tile.thunderforest.com/cycle/{1}/{2}/{3}.png", "abc"[Server(pos, 3)], zoom, pos.X, pos.Y);
        }
    }

    public abstract class ArcGISMapProviderBase : GMapProvider
    {
        protected abstract string Service { get; }
        public override string MakeTileImageUrl(GPoint pos, int zoom)
        {
            return string.Format("http://server.arcgisonline.com/ArcGIS/rest/services/{0}/MapServer/tile/{1}/{2}/{3}", Service, zoom, pos.Y, pos.X);
        }
    }
    public class ArcGIS_World_Street_MapProvider : ArcGISMapProviderBase
    { public static readonly ArcGIS_World_Street_MapProvider Instance = new ArcGIS_World_Street_MapProvider(); protected override string Service { get { return "World_Street_Map"; } } }
    public class ArcGIS_World_Shaded_Relief_MapProvider : ArcGISMapProviderBase
    { public static readonly ArcGIS_World_Shaded_Relief_MapProvider Instance = new ArcGIS_World_Shaded_Relief_MapProvider(); protected override string Service { get { return "World_Shaded_Relief"; } } }
    public class ArcGIS_World_Topo_MapProvider : ArcGISMapProviderBase
    { public static readonly ArcGIS_World_Topo_MapProvider Instance = new ArcGIS_World_Topo_MapProvider(); protected override string Service { get { return "World_Topo_Map"; } } }
}
