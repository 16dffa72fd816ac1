// Stand-in for the outside servers MapTiles talks to (map tile hosts, place-name search, the maptiles_data.dat download, the SRTM3 HGT archive), served on loopback as an HTTP proxy.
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

namespace MapTilesServer
{
    /// <summary>
    /// Answers any GET (as a proxy, "GET http://host/path", or directly, "GET /path"):
    /// .../maptiles_data.dat -> the provider list and version; .../*.hgt.zip -> a zipped SRTM3 tile;
    /// .../search?q=... -> a Nominatim-style place; anything else -> a generated 256x256 tile for the z/x/y the URL names.
    /// </summary>
    public class TileServer
    {
        TcpListener listener;
        public int Port { get; private set; }
        /// <summary>The MapTilesVersion the provider list announces.</summary>
        public string Version { get; set; } = "1.0.0.0";
        /// <summary>A folder whose N45E008.hgt-style files are served (zipped) instead of generated ones.</summary>
        public string HgtDir { get; set; }
        public List<string> Requests { get; } = new List<string>();

        static readonly Dictionary<string, double[]> places = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Italia", new[] { 42.50, 12.50 } }, { "Italy", new[] { 42.50, 12.50 } }, { "Roma", new[] { 41.9028, 12.4964 } },
            { "Milano", new[] { 45.4642, 9.1900 } }, { "Torino", new[] { 45.0703, 7.6869 } }, { "Trieste", new[] { 45.6495, 13.7768 } },
            { "Udine", new[] { 46.0711, 13.2346 } }, { "Venezia", new[] { 45.4408, 12.3155 } }, { "Napoli", new[] { 40.8518, 14.2681 } },
        };

        public TileServer(int port = 0) { Port = port; }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                try { while (true) { var c = listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Serve(c)); } }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line = reader.ReadLine();
                    if (line == null) return;
                    // Request headers are read and ignored. Each connection answers a single
                    // request and is then closed, with no keep-alive as real hosts offer.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string[] parts = line.Split(' ');
                    // A real proxy also handles CONNECT for HTTPS hosts. Here CONNECT and every
                    // other method get 501, so only plain http URLs work through this proxy.
                    if (parts.Length < 2 || parts[0] != "GET") { Reply(stream, 501, "text/plain", Encoding.ASCII.GetBytes("only GET")); return; }
                    string url = parts[1];
                    lock (Requests) Requests.Add(url);
                    Uri uri = new Uri(url.StartsWith("/") ? "http://localhost" + url : url);
                    string path = uri.AbsolutePath;
                    if (path.EndsWith("maptiles_data.dat")) Reply(stream, 200, "text/plain", Encoding.ASCII.GetBytes(ProviderList()));
                    else if (path.EndsWith(".hgt.zip")) Reply(stream, 200, "application/zip", HgtZip(Path.GetFileName(path)));
                    else if (path.EndsWith("/search")) Reply(stream, 200, "text/xml", Encoding.UTF8.GetBytes(Search(Query(uri, "q"))));
                    else
                    {
                        int[] zxy = TileOf(uri);
                        if (zxy == null) Reply(stream, 404, "text/plain", Encoding.ASCII.GetBytes("not found"));
                        else Reply(stream, 200, "image/png", Tile(zxy[0], zxy[1], zxy[2]));
                    }
                }
                catch (Exception ex) { try { Reply(stream, 500, "text/plain", Encoding.ASCII.GetBytes(ex.Message)); } catch (Exception) { } }
            }
        }

        static void Reply(Stream s, int code, string type, byte[] body)
        {
            string head = "HTTP/1.1 " + code + (code == 200 ? " OK" : " Error") + "\r\nContent-Type: " + type +
                          "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] h = Encoding.ASCII.GetBytes(head);
            s.Write(h, 0, h.Length);
            s.Write(body, 0, body.Length);
            s.Flush();
        }

        static string Query(Uri uri, string key)
        {
            foreach (string kv in uri.Query.TrimStart('?').Split('&'))
            {
                int i = kv.IndexOf('=');
                if (i > 0 && kv.Substring(0, i) == key) return Uri.UnescapeDataString(kv.Substring(i + 1).Replace('+', ' '));
            }
            return null;
        }

        string ProviderList()
        {
            return "MapTilesVersion|" + Version + "\nGoogleSatelliteVersion|694\n" +
                   "GoogleMapProvider|Google Map\nGoogleSatelliteMapProvider|Google Satellite\nGoogleHybridMapProvider|Google Hybrid\nsep1|separator\n" +
                   "BingMapProvider|Bing Map\nBingSatelliteMapProvider|Bing Satellite\nsep2|separator\n" +
                   "OpenCycleMapProvider|Open Cycle Map\nsep3|separator\nArcGIS_World_Topo_MapProvider|ArcGIS World Topo\n";
        }

        static string Search(string q)
        {
            double[] p;
            // Only the names in the fixed table match, whole and case-insensitive, and a match
            // gives one place. Nominatim searches all places and can return several results, while
            // an unknown name here gives an empty list.
            if (q == null || !places.TryGetValue(q.Trim(), out p)) return "<searchresults></searchresults>";
            return string.Format(CultureInfo.InvariantCulture, "<searchresults><place lat=\"{0}\" lon=\"{1}\" display_name=\"{2}\"/></searchresults>", p[0], p[1], q.Trim());
        }

        /// <summary>z, x, y from the URL: x=&amp;y=&amp;z= query, a Bing quadkey, ArcGIS .../tile/z/y/x, or .../z/x/y.png.</summary>
        static int[] TileOf(Uri uri)
        {
            string x = Query(uri, "x"), y = Query(uri, "y"), z = Query(uri, "z");
            if (x != null && y != null && z != null) return new[] { int.Parse(z), int.Parse(x), int.Parse(y) };
            Match m = Regex.Match(uri.AbsolutePath, @"/tiles/[a-z]([0-3]+)\.");
            if (m.Success)
            {
                string key = m.Groups[1].Value; int tx = 0, ty = 0;
                foreach (char c in key) { int d = c - '0'; tx = tx * 2 + (d & 1); ty = ty * 2 + (d >> 1); }
                return new[] { key.Length, tx, ty };
            }
            m = Regex.Match(uri.AbsolutePath, @"/tile/(\d+)/(\d+)/(\d+)$");
            if (m.Success) return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[2].Value) };
            m = Regex.Match(uri.AbsolutePath, @"/(\d+)/(\d+)/(\d+)\.png$");
            if (m.Success) return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value) };
            return null;
        }

        static readonly object gdi = new object();

        static byte[] Tile(int z, int x, int y)
        {
            lock (gdi) // libgdiplus (its text drawing above all) is not safe on several threads at once
            using (var bmp = new Bitmap(256, 256))
            using (var g = Graphics.FromImage(bmp))
            using (var ms = new MemoryStream())
            {
                // Tiles are generated placeholders, a tint taken from z/x/y with the numbers drawn
                // on, not map imagery. Every provider's URL gets the same picture for the same
                // tile.
                g.Clear(Color.FromArgb(255, 120 + (x * 37) % 120, 120 + (y * 53) % 120, 120 + (z * 29) % 120));
                g.DrawRectangle(Pens.Gray, 0, 0, 255, 255);
                using (var f = new Font(FontFamily.GenericSansSerif, 12))
                    g.DrawString(z + "/" + x + "/" + y, f, Brushes.Black, 8, 8);
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>A zip holding the named SRTM3 tile: the file from HgtDir, else a generated 1201x1201 big-endian grid.</summary>
        byte[] HgtZip(string zipName)
        {
            string name = zipName.Substring(0, zipName.Length - 4);
            byte[] hgt;
            string local = HgtDir == null ? null : Path.Combine(HgtDir, name);
            if (local != null && File.Exists(local)) hgt = File.ReadAllBytes(local);
            else
            {
                // With no local file, the elevations are a synthetic ramp from 200 to 1699, not
                // SRTM data. Each 2-byte sample is written high byte first, as in HGT files.
                hgt = new byte[1201 * 1201 * 2];
                for (int r = 0; r < 1201; r++)
                    for (int c = 0; c < 1201; c++)
                    {
                        short v = (short)(200 + (r * 7 + c * 3) % 1500);
                        hgt[(r * 1201 + c) * 2] = (byte)(v >> 8);
                        hgt[(r * 1201 + c) * 2 + 1] = (byte)v;
                    }
            }
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var e = zip.CreateEntry(name).Open())
                    e.Write(hgt, 0, hgt.Length);
                return ms.ToArray();
            }
        }
    }

    static class Program
    {
        /// <summary>MapTilesServer.exe [--port N] [--version V] [--hgt-dir DIR]</summary>
        static void Main(string[] args)
        {
            var s = new TileServer();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") s = new TileServer(int.Parse(args[i + 1])) { Version = s.Version, HgtDir = s.HgtDir };
                else if (args[i] == "--version") s.Version = args[i + 1];
                else if (args[i] == "--hgt-dir") s.HgtDir = args[i + 1];
            }
            s.Start();
            Console.WriteLine("MapTilesServer listening on http://127.0.0.1:" + s.Port + "/ (use it as the proxy)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
