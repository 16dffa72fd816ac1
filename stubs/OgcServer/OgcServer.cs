// Stands in for the outside OGC services (WMS 1.3.0, WFS 1.1.0, WCS 1.0.0) and the regional cartography download site, on loopback with generated content.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;

namespace OgcServer
{
    /// <summary>
    /// Answers on 127.0.0.1:port: /wms, /wfs, /wcs (KVP GET) and, as an HTTP proxy target,
    /// GET http://irdat.regione.fvg.it/cartogdownload/... with a generated ZIP. Every request line is
    /// kept in Requests.
    /// </summary>
    public class Server
    {
        readonly TcpListener listener;
        public int Port { get; }
        public List<string> Requests { get; } = new List<string>();
        public int WmsMaxSize { get; set; } = 1024;
        /// <summary>False: the WMS layers advertise no Style (the server's default style only).</summary>
        public bool WmsStyles { get; set; } = true;
        static readonly CultureInfo ic = CultureInfo.InvariantCulture;

        public Server(int port) { listener = new TcpListener(IPAddress.Loopback, port); listener.Start(); Port = ((IPEndPoint)listener.LocalEndpoint).Port; }

        public static Server Start(int port = 0)
        {
            var s = new Server(port);
            new Thread(s.Loop) { IsBackground = true }.Start();
            return s;
        }
        public void Stop() { listener.Stop(); }

        static void Main(string[] args)
        {
            int port = args.Length > 1 && args[0] == "--port" ? int.Parse(args[1]) : 8099;
            var s = Start(port);
            Console.WriteLine("OGC stand-in listening on http://127.0.0.1:" + s.Port + "/ (wms, wfs, wcs; proxy for cartogdownload)");
            Thread.Sleep(Timeout.Infinite);
        }

        void Loop()
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(c));
            }
        }

        void Handle(TcpClient c)
        {
            using (c)
            using (var ns = c.GetStream())
            {
                try
                {
                    var reader = new StreamReader(ns, Encoding.ASCII);
                    string line = reader.ReadLine();
                    if (line == null) return;
                    string h; while (!string.IsNullOrEmpty(h = reader.ReadLine())) { }
                    var parts = line.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    lock (Requests) Requests.Add(target);
                    int status; string type; byte[] body;
                    Answer(target, out status, out type, out body);
                    var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    ns.Write(head, 0, head.Length);
                    ns.Write(body, 0, body.Length);
                }
                catch (IOException) { }
            }
        }

        void Answer(string target, out int status, out string type, out byte[] body)
        {
            status = 200; type = "text/xml";
            string host = "", pathq = target;
            var m = Regex.Match(target, "^https?://([^/]+)(/.*)?$");
            if (m.Success) { host = m.Groups[1].Value; pathq = m.Groups[2].Success ? m.Groups[2].Value : "/"; }
            int q = pathq.IndexOf('?');
            string path = q < 0 ? pathq : pathq.Substring(0, q);
            var kvp = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (q >= 0)
                foreach (var p in pathq.Substring(q + 1).Split('&'))
                {
                    int e = p.IndexOf('='); if (e < 0) continue;
                    kvp[Uri.UnescapeDataString(p.Substring(0, e))] = Uri.UnescapeDataString(p.Substring(e + 1).Replace('+', ' '));
                }
            string req = kvp.ContainsKey("REQUEST") ? kvp["REQUEST"] : "";
            try
            {
                if (path.StartsWith("/cartogdownload/")) { body = Cartography(path, out status); type = status == 200 ? "application/zip" : "text/plain"; return; }
                if (path.EndsWith("/wms") && req == "GetCapabilities") { body = Xml(WmsCapabilities()); return; }
                if (path.EndsWith("/wms") && req == "GetMap") { body = WmsMap(kvp); type = kvp["FORMAT"]; return; }
                if (path.EndsWith("/wms") && req == "GetLegendGraphic") { body = Png(60, 20, Color.Orange, kvp["LAYER"]); type = "image/png"; return; }
                if (path.EndsWith("/wfs") && req == "GetCapabilities") { body = Xml(WfsCapabilities()); return; }
                if (path.EndsWith("/wfs") && req == "GetFeature") { body = Xml(WfsFeatures(kvp)); return; }
                if (path.EndsWith("/wcs") && req == "GetCapabilities") { body = Xml(WcsCapabilities()); return; }
                if (path.EndsWith("/wcs") && req == "DescribeCoverage") { body = Xml(WcsDescribe(kvp["COVERAGE"])); return; }
                if (path.EndsWith("/wcs") && req == "GetCoverage") { body = WcsCoverage(kvp); type = "image/tiff"; return; }
                body = Xml(Exception("OperationNotSupported", "Unknown request " + req + " on " + path));
            }
            catch (Exception ex) { body = Xml(Exception("InvalidParameterValue", ex.Message)); }
        }

        static byte[] Xml(XElement e) { return Encoding.UTF8.GetBytes(new XDocument(new XDeclaration("1.0", "UTF-8", null), e).ToString()); }
        static XElement Exception(string code, string msg)
        {
            XNamespace ns = "http://www.opengis.net/ogc";
            return new XElement(ns + "ServiceExceptionReport", new XAttribute("version", "1.3.0"), new XElement(ns + "ServiceException", new XAttribute("code", code), msg));
        }
        static double[] Numbers(string s) { return s.Split(',').Select(v => double.Parse(v, ic)).ToArray(); }

        #region WMS
        static readonly string[] wmsLayers = { "roads", "buildings" };
        XElement WmsCapabilities()
        {
            XNamespace ns = "http://www.opengis.net/wms"; XNamespace xl = "http://www.w3.org/1999/xlink";
            Func<string, XElement> op = n => new XElement(ns + n, new XElement(ns + "Format", "image/png"), new XElement(ns + "Format", "image/jpeg"), new XElement(ns + "Format", "image/gif"),
                new XElement(ns + "DCPType", new XElement(ns + "HTTP", new XElement(ns + "Get", new XElement(ns + "OnlineResource", new XAttribute(XNamespace.Xmlns + "xlink", xl), new XAttribute(xl + "href", "http://127.0.0.1:" + Port + "/wms?"))))));
            return new XElement(ns + "WMS_Capabilities", new XAttribute("version", "1.3.0"),
                new XElement(ns + "Service", new XElement(ns + "Name", "WMS"), new XElement(ns + "Title", "Local WMS stand-in"), new XElement(ns + "MaxWidth", WmsMaxSize), new XElement(ns + "MaxHeight", WmsMaxSize)),
                new XElement(ns + "Capability",
                    new XElement(ns + "Request", new XElement(ns + "GetCapabilities", new XElement(ns + "Format", "text/xml")), op("GetMap"), op("GetLegendGraphic")),
                    new XElement(ns + "Layer", new XElement(ns + "Title", "Root"),
                        new XElement(ns + "CRS", "EPSG:4326"), new XElement(ns + "CRS", "EPSG:3004"), new XElement(ns + "CRS", "EPSG:6708"),
                        wmsLayers.Select(l => new XElement(ns + "Layer", new XElement(ns + "Name", l), new XElement(ns + "Title", "Layer " + l), new XElement(ns + "Abstract", "Generated " + l),
                            WmsStyles ? new XElement(ns + "Style", new XElement(ns + "Name", "default"), new XElement(ns + "Title", "Default")) : null)))));
        }

        byte[] WmsMap(Dictionary<string, string> k)
        {
            foreach (var l in k["LAYERS"].Split(',')) if (!wmsLayers.Contains(l)) return Xml(Exception("LayerNotDefined", "Unknown layer " + l));
            int w = int.Parse(k["WIDTH"], ic), h = int.Parse(k["HEIGHT"], ic);
            if (w > WmsMaxSize || h > WmsMaxSize) return Xml(Exception("InvalidDimensionValue", "Image too large"));
            // BBOX is parsed only so that a malformed box raises an exception, which becomes an
            // InvalidParameterValue report. The picture drawn does not depend on the box, whereas
            // a real WMS renders the requested area.
            Numbers(k["BBOX"]);
            // Only a FORMAT containing "jpeg" is encoded as JPEG, so a request for the advertised
            // image/gif gets PNG bytes under an image/gif Content-Type; a real WMS that lists gif
            // returns GIF data.
            return Png(w, h, Color.LightGreen, k["LAYERS"] + " " + k["CRS"], k["FORMAT"].Contains("jpeg") ? ImageFormat.Jpeg : ImageFormat.Png);
        }

        static byte[] Png(int w, int h, Color c, string text, ImageFormat fmt = null)
        {
            using (var b = new Bitmap(w, h))
            using (var g = Graphics.FromImage(b))
            using (var ms = new MemoryStream())
            {
                g.Clear(c);
                for (int x = 0; x < w; x += 16) g.DrawLine(Pens.Gray, x, 0, x, h);
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, 2, 2);
                b.Save(ms, fmt ?? ImageFormat.Png);
                return ms.ToArray();
            }
        }
        #endregion

        #region WFS
        static readonly XNamespace wfs = "http://www.opengis.net/wfs", gml = "http://www.opengis.net/gml", app = "http://example.org/app";
        static readonly string[] wfsTypes = { "app:buildings", "GRIGLIEGEO:QU_25000", "GRIGLIEGEO:QU_5000" };
        XElement WfsCapabilities()
        {
            XNamespace ows = "http://www.opengis.net/ows";
            return new XElement(wfs + "WFS_Capabilities", new XAttribute("version", "1.1.0"), new XAttribute(XNamespace.Xmlns + "ows", ows),
                new XElement(ows + "ServiceIdentification", new XElement(ows + "Title", "Local WFS stand-in")),
                new XElement(wfs + "FeatureTypeList", wfsTypes.Select(t => new XElement(wfs + "FeatureType", new XElement(wfs + "Name", t), new XElement(wfs + "Title", t),
                    new XElement(wfs + "DefaultSRS", "urn:ogc:def:crs:EPSG::3004")))));
        }

        /// <summary>
        /// Features on a grid inside the filter box: squares of 1000 m (buildings), 10000 m
        /// (QU_25000 sheets) or 2000 m (QU_5000 elements), codes numbered from their grid position.
        /// </summary>
        XElement WfsFeatures(Dictionary<string, string> k)
        {
            string type = k["TYPENAME"];
            if (!wfsTypes.Contains(type)) return Exception("InvalidParameterValue", "Unknown type " + type);
            double x0 = 2380000, y0 = 5060000, x1 = 2390000, y1 = 5070000;
            if (k.ContainsKey("FILTER"))
            {
                // Only the first lowerCorner and upperCorner found in the filter are used,
                // whatever spatial operator wraps them. Grid squares covering that box are
                // returned, with no real filter evaluation as a WFS would do.
                var f = XElement.Parse(k["FILTER"]);
                var lo = f.Descendants().First(e => e.Name.LocalName == "lowerCorner").Value.Split(' ').Select(v => double.Parse(v, ic)).ToArray();
                var up = f.Descendants().First(e => e.Name.LocalName == "upperCorner").Value.Split(' ').Select(v => double.Parse(v, ic)).ToArray();
                x0 = lo[0]; y0 = lo[1]; x1 = up[0]; y1 = up[1];
            }
            double size = type.EndsWith("25000") ? 10000 : type.EndsWith("5000") ? 2000 : 1000;
            var col = new XElement(wfs + "FeatureCollection", new XAttribute(XNamespace.Xmlns + "gml", gml), new XAttribute(XNamespace.Xmlns + "app", app));
            int n = 0;
            for (double x = Math.Floor(x0 / size) * size; x < x1; x += size)
                for (double y = Math.Floor(y0 / size) * size; y < y1; y += size)
                {
                    // At most 200 features are produced, and MAXFEATURES is ignored, unlike a real
                    // WFS, which returns every match unless MAXFEATURES limits it. The break
                    // leaves only the inner loop, but n keeps rising past 200, so every later
                    // column adds nothing.
                    if (++n > 200) break;
                    int ix = (int)(x / size) % 1000, iy = (int)(y / size) % 1000;
                    var props = new List<XElement>();
                    if (type.EndsWith("25000"))
                    {
                        string tav = (ix % 100).ToString("000") + "-" + (iy % 1000).ToString("000");
                        props.Add(new XElement(app + "TAVOLETTA", tav));
                        props.Add(new XElement(app + "COD_TAVOLETTA", (ix % 1000).ToString("000")));
                    }
                    else if (type.EndsWith("5000"))
                        props.Add(new XElement(app + "COD_ELEMENTO", (ix % 1000).ToString("000") + (iy % 1000).ToString("000")));
                    else props.Add(new XElement(app + "NAME", "b" + n));
                    string ring = string.Join(" ", new[] { x, y, x + size, y, x + size, y + size, x, y + size, x, y }.Select(v => v.ToString(ic)));
                    col.Add(new XElement(gml + "featureMember", new XElement(app + type.Split(':')[1], new XAttribute(gml + "id", "f" + n), props,
                        new XElement(app + "the_geom", new XElement(gml + "Polygon", new XAttribute("srsName", "urn:ogc:def:crs:EPSG::3004"),
                            new XElement(gml + "exterior", new XElement(gml + "LinearRing", new XElement(gml + "posList", ring))))))));
                }
            return col;
        }
        #endregion

        #region WCS
        static readonly XNamespace wcs = "http://www.opengis.net/wcs";
        XElement WcsCapabilities()
        {
            return new XElement(wcs + "WCS_Capabilities", new XAttribute("version", "1.0.0"),
                new XElement(wcs + "Service", new XElement(wcs + "name", "WCS"), new XElement(wcs + "label", "Local WCS stand-in")),
                new XElement(wcs + "ContentMetadata", new XElement(wcs + "CoverageOfferingBrief", new XElement(wcs + "name", "dem"), new XElement(wcs + "label", "Elevation model"))));
        }

        XElement WcsDescribe(string name)
        {
            if (name != "dem") return Exception("CoverageNotDefined", "Unknown coverage " + name);
            return new XElement(wcs + "CoverageDescription", new XAttribute("version", "1.0.0"), new XAttribute(XNamespace.Xmlns + "gml", gml),
                new XElement(wcs + "CoverageOffering", new XElement(wcs + "name", "dem"), new XElement(wcs + "label", "Elevation model"),
                    new XElement(wcs + "domainSet", new XElement(wcs + "spatialDomain",
                        new XElement(gml + "Envelope", new XAttribute("srsName", "EPSG:3004"), new XElement(gml + "pos", "2300000 5000000"), new XElement(gml + "pos", "2400000 5100000")),
                        new XElement(gml + "RectifiedGrid", new XAttribute("dimension", "2"),
                            new XElement(gml + "limits", new XElement(gml + "GridEnvelope", new XElement(gml + "low", "0 0"), new XElement(gml + "high", "9999 9999"))),
                            new XElement(gml + "axisName", "x"), new XElement(gml + "axisName", "y"),
                            new XElement(gml + "origin", new XElement(gml + "pos", "2300000 5100000")),
                            new XElement(gml + "offsetVector", "10 0"), new XElement(gml + "offsetVector", "0 -10")))),
                    new XElement(wcs + "supportedCRSs", new XElement(wcs + "requestResponseCRSs", "EPSG:3004"), new XElement(wcs + "nativeCRSs", "EPSG:3004")),
                    new XElement(wcs + "supportedFormats", new XElement(wcs + "formats", "GEOTIFF"), new XElement(wcs + "formats", "ArcGrid"))));
        }

        /// <summary>A float GeoTIFF over the box whose height rises 1 m per 100 m east and 0.5 m per 100 m north.</summary>
        byte[] WcsCoverage(Dictionary<string, string> k)
        {
            if (k["COVERAGE"] != "dem") return Xml(Exception("CoverageNotDefined", "Unknown coverage"));
            if (k["FORMAT"] != "GEOTIFF") return Xml(Exception("InvalidFormat", "Format " + k["FORMAT"]));
            var b = Numbers(k["BBOX"]);
            int w = int.Parse(k["WIDTH"], ic), h = int.Parse(k["HEIGHT"], ic);
            string tmp = Path.Combine(Path.GetTempPath(), "ogc_" + Guid.NewGuid().ToString("N") + ".tif");
            var r = Raster.CreateRaster(tmp, null, w, h, 1, typeof(float), new string[0]);
            double cx = (b[2] - b[0]) / w, cy = (b[3] - b[1]) / h;
            r.Bounds = new RasterBounds(h, w, new[] { b[0], cx, 0, b[3], 0, -cy });
            r.Projection = ProjectionInfo.FromEpsgCode(int.Parse(k["CRS"].Split(':').Last(), ic));
            for (int i = 0; i < h; i++)
                for (int j = 0; j < w; j++)
                {
                    var p = r.CellToProj(new RcIndex(i, j));
                    r.Value[i, j] = (p.X - 2300000) / 100 + (p.Y - 5000000) / 200;
                }
            r.Save();
            var bytes = File.ReadAllBytes(tmp);
            File.Delete(tmp);
            return bytes;
        }
        #endregion

        #region Cartography download
        static readonly string[] folders = { "DXF/GB/CRN25000/", "DXF/6708/CRN25000/", "DXF/GB/CTRN5000/", "DXF/6708/CTRN5000/", "DTM_PCR/10M/GB/", "DTM_PCR/10M/6708/",
            "DTM_PCR/1M/GB/", "DTM_PCR/1M/6708/", "CRN_RASTER/", "CTRN_RASTER/", "CRN/FCN/", "CTRN/FCN/" };

        /// <summary>A ZIP holding one text entry named after the requested file, for the site's product folders; 404 elsewhere.</summary>
        static byte[] Cartography(string path, out int status)
        {
            string rel = path.Substring("/cartogdownload/".Length);
            string folder = folders.FirstOrDefault(f => rel.StartsWith(f));
            string file = folder == null ? "" : rel.Substring(folder.Length);
            if (folder == null || !Regex.IsMatch(file, @"^([0-9]{3}/)?[A-Za-z0-9_.]+\.(zip|ZIP)$"))
            {
                status = 404;
                return Encoding.ASCII.GetBytes("Not found");
            }
            status = 200;
            using (var ms = new MemoryStream())
            {
                using (var z = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var sw = new StreamWriter(z.CreateEntry(Path.GetFileNameWithoutExtension(file.Split('/').Last()) + ".txt").Open()))
                    sw.Write("Generated content for " + rel);
                return ms.ToArray();
            }
        }
        #endregion
    }
}
