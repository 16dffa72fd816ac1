// Stand-in for the WhiteboxTools LiDAR tools the suite calls (join, tile, filter, info, thin, TIN gridding, clip).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using LasStandIn;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using NetTopologySuite.IO.Esri;

namespace WbtStandIn
{
    /// <summary>
    /// Each public method reads its parameters through Args, runs one LiDAR operation with LINQ
    /// over the LasFile points or with NetTopologySuite geometry, and writes the result as a
    /// LasFile, a Raster or an HTML page. Program.Log prints progress only in verbose mode.
    /// TinGridding and TinGriddingVector share Grid, which leaves cells outside every triangle at
    /// -32768.
    /// </summary>
    static class LidarTools
    {
        public static void Join(Args a)
        {
            var files = a.Files("i");
            if (files.Count == 0) throw new ArgumentException("No input files.");
            var output = a.File("o");
            LasFile first = LasFile.Read(files[0]), joined = new LasFile(first);
            foreach (var f in files)
            {
                var las = f == files[0] ? first : LasFile.Read(f);
                las.Points.ForEach(p => joined.Points.Add(joined.Adopt(p)));
                Program.Log(a, "Adding " + f + " (" + las.Points.Count + " points)");
            }
            joined.Write(output);
            Program.Log(a, "Complete! " + joined.Points.Count + " points written to " + output);
        }

        public static void Tile(Args a)
        {
            var input = a.File("i");
            double wx = a.Num("width", a.Num("width_x", 1000)), wy = a.Num("height", a.Num("width_y", 1000));
            double ox = a.Num("origin_x", 0), oy = a.Num("origin_y", 0);
            int minPoints = Math.Max(2, (int)a.Num("min_points", 2));
            var las = LasFile.Read(input);
            string name = Path.GetFileNameWithoutExtension(input), dir = Path.Combine(Path.GetDirectoryName(input), name);
            var tiles = las.Points.GroupBy(p => Tuple.Create((int)Math.Floor((p.Y - oy) / wy), (int)Math.Floor((p.X - ox) / wx)))
                .Where(g => g.Count() > minPoints).ToList();
            if (tiles.Count == 0) throw new Exception("No tiles were created.");
            Directory.CreateDirectory(dir);
            int minRow = tiles.Min(t => t.Key.Item1), minCol = tiles.Min(t => t.Key.Item2);
            foreach (var t in tiles)
            {
                var tile = new LasFile(las) { SystemId = "EXTRACTION" };
                tile.Points.AddRange(t);
                // Rows count from the lowest northing up, as WhiteboxTools numbers them from the grid edge.
                tile.Write(Path.Combine(dir, name + "_row" + (t.Key.Item1 - minRow + 1) + "_col" + (t.Key.Item2 - minCol + 1) + ".las"));
            }
            Program.Log(a, "Successfully created " + tiles.Count + " tiles.");
        }

        static HashSet<int> Classes(string list)
        {
            var set = new HashSet<int>();
            foreach (var part in (list ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var r = part.Split('-');
                int from = int.Parse(r[0]), to = r.Length > 1 ? int.Parse(r[1]) : from;
                for (int c = from; c <= to; c++) set.Add(c);
            }
            return set;
        }

        public static void FilterClasses(Args a)
        {
            var las = LasFile.Read(a.File("i"));
            var excluded = Classes(a.Get("exclude_cls"));
            var output = new LasFile(las);
            output.Points.AddRange(las.Points.Where(p => !excluded.Contains(p.Classification)));
            output.Write(a.File("o"));
            Program.Log(a, "Excluded classes: " + string.Join(",", excluded) + "; " + output.Points.Count + " of " + las.Points.Count + " points kept.");
        }

        public static void Info(Args a)
        {
            var input = a.File("i");
            var output = a.Get("o") != null ? a.File("o") : input.Replace(".las", "_summary.html");
            var las = LasFile.Read(input);
            // The report holds only the header fields, intensity range and return and class tables
            // built below. Options such as density or vlr, which LidarInfo of WhiteboxTools
            // answers with further sections, are ignored here.
            var sb = new StringBuilder("<html><head><title>LAS File Summary</title></head><body><h1>LAS File Summary</h1><h2>File Summary</h2><p>");
            sb.Append("File Name: " + Path.GetFileName(input) + "<br>LAS Version: " + las.VersionMajor + "." + las.VersionMinor);
            sb.Append("<br>System ID: " + las.SystemId + "<br>Generating Software: " + las.Software);
            sb.Append("<br>Point Record Format: " + las.Format + "<br>Number of Points: " + las.Points.Count + "<br>Number of VLRs: " + las.NumberOfVlrs);
            sb.AppendFormat(CultureInfo.InvariantCulture, "<br>Min X: {0}<br>Max X: {1}<br>Min Y: {2}<br>Max Y: {3}<br>Min Z: {4}<br>Max Z: {5}",
                las.MinX, las.MaxX, las.MinY, las.MaxY, las.MinZ, las.MaxZ);
            if (las.Points.Count > 0)
                sb.Append("<br>Min Intensity: " + las.Points.Min(p => p.Intensity) + "<br>Max Intensity: " + las.Points.Max(p => p.Intensity));
            sb.Append("</p><h2>Point Returns Analysis</h2><p><table><caption>Point Return Table</caption><tr><th>Return Value</th><th>Number</th><th>Percentage</th></tr>");
            foreach (var g in las.Points.GroupBy(p => Math.Min(5, Math.Max(1, p.ReturnNumber))).OrderBy(g => g.Key))
                sb.AppendFormat(CultureInfo.InvariantCulture, "<tr><td>{0}</td><td>{1}</td><td>{2:0.0}%</td></tr>\n", g.Key, g.Count(), 100.0 * g.Count() / las.Points.Count);
            sb.Append("</table></p><p><table><caption>Point Classification Table</caption><tr><th>Classification</th><th>Number</th><th>Percentage</th></tr>");
            foreach (var g in las.Points.GroupBy(p => p.Classification).OrderBy(g => g.Key))
                sb.AppendFormat(CultureInfo.InvariantCulture, "<tr><td>{0}</td><td>{1}</td><td>{2:0.0}%</td></tr>\n", g.Key, g.Count(), 100.0 * g.Count() / las.Points.Count);
            sb.Append("</table></p></body>");
            File.WriteAllText(output, sb.ToString());
            Program.Log(a, "Complete! Please see " + output + " for output.");
        }

        public static void Thin(Args a)
        {
            var las = LasFile.Read(a.File("i"));
            double res = a.Num("resolution", 2.0);
            // A save_filtered flag, which WhiteboxTools answers with a second file of the dropped
            // points, is ignored here.
            var method = (a.Get("method") ?? "lowest").ToLowerInvariant();
            var output = new LasFile(las);
            foreach (var cell in las.Points.GroupBy(p => Tuple.Create(Math.Floor(p.X / res), Math.Floor(p.Y / res))))
            {
                LasPoint pick;
                if (method == "first") pick = cell.First();
                else if (method == "last") pick = cell.Last();
                else if (method == "highest") pick = cell.OrderByDescending(p => p.Z).First();
                else if (method == "nearest")
                {
                    double cx = (cell.Key.Item1 + 0.5) * res, cy = (cell.Key.Item2 + 0.5) * res;
                    pick = cell.OrderBy(p => (p.X - cx) * (p.X - cx) + (p.Y - cy) * (p.Y - cy)).First();
                }
                else pick = cell.OrderBy(p => p.Z).First();
                output.Points.Add(pick);
            }
            output.Write(a.File("o"));
            Program.Log(a, "Thinned " + las.Points.Count + " points to " + output.Points.Count + " (" + method + ", resolution " + res + ").");
        }

        /// <summary>Delaunay triangulation of the points, each cell centre interpolated on its triangle.</summary>
        public static Raster Grid(List<Coordinate> pts, double res, double maxEdge)
        {
            double minX = pts.Min(p => p.X), maxX = pts.Max(p => p.X), minY = pts.Min(p => p.Y), maxY = pts.Max(p => p.Y);
            int cols = Math.Max(1, (int)Math.Ceiling((maxX - minX) / res)), rows = Math.Max(1, (int)Math.Ceiling((maxY - minY) / res));
            var r = new Raster(rows, cols, minX, maxY, res, -32768.0);
            var b = new DelaunayTriangulationBuilder();
            b.SetSites(pts);
            var tris = b.GetTriangles(new GeometryFactory());
            for (int i = 0; i < tris.NumGeometries; i++)
            {
                var c = tris.GetGeometryN(i).Coordinates;
                if (maxEdge > 0 && (c[0].Distance(c[1]) > maxEdge || c[1].Distance(c[2]) > maxEdge || c[2].Distance(c[0]) > maxEdge)) continue;
                double det = (c[1].Y - c[2].Y) * (c[0].X - c[2].X) + (c[2].X - c[1].X) * (c[0].Y - c[2].Y);
                if (det == 0) continue;
                int c0 = Math.Max(0, r.Col(Math.Min(c[0].X, Math.Min(c[1].X, c[2].X)))), c1 = Math.Min(cols - 1, r.Col(Math.Max(c[0].X, Math.Max(c[1].X, c[2].X))));
                int r0 = Math.Max(0, r.Row(Math.Max(c[0].Y, Math.Max(c[1].Y, c[2].Y)))), r1 = Math.Min(rows - 1, r.Row(Math.Min(c[0].Y, Math.Min(c[1].Y, c[2].Y))));
                for (int row = r0; row <= r1; row++)
                    for (int col = c0; col <= c1; col++)
                    {
                        double x = r.X(col), y = r.Y(row);
                        double l0 = ((c[1].Y - c[2].Y) * (x - c[2].X) + (c[2].X - c[1].X) * (y - c[2].Y)) / det;
                        double l1 = ((c[2].Y - c[0].Y) * (x - c[2].X) + (c[0].X - c[2].X) * (y - c[2].Y)) / det;
                        double l2 = 1 - l0 - l1;
                        if (l0 < -1e-9 || l1 < -1e-9 || l2 < -1e-9) continue;
                        r[row, col] = l0 * c[0].Z + l1 * c[1].Z + l2 * c[2].Z;
                    }
            }
            return r;
        }

        public static void TinGridding(Args a)
        {
            var las = LasFile.Read(a.File("i"));
            var excluded = Classes(a.Get("exclude_cls"));
            var pts = las.Points.Where(p => !excluded.Contains(p.Classification)).Select(p => new CoordinateZ(p.X, p.Y, p.Z)).Cast<Coordinate>().ToList();
            var r = Grid(pts, a.Num("resolution", 1.0), a.Num("max_triangle_edge_length", 0));
            r.Write(a.File("o"));
            Program.Log(a, "Complete! " + r.Rows + " rows x " + r.Cols + " columns written to " + a.File("o"));
        }

        public static void TinGriddingVector(Args a)
        {
            var field = a.Get("field");
            var pts = new List<Coordinate>();
            foreach (var f in Shapefile.ReadAllFeatures(a.File("i")))
                foreach (var c in f.Geometry.Coordinates)
                    pts.Add(new CoordinateZ(c.X, c.Y, a.Flag("use_z") || field == null ? c.Z : Convert.ToDouble(f.Attributes[field], CultureInfo.InvariantCulture)));
            var r = Grid(pts, a.Num("resolution", 1.0), a.Num("max_triangle_edge_length", 0));
            r.Write(a.File("o"));
            Program.Log(a, "Complete! " + r.Rows + " rows x " + r.Cols + " columns written to " + a.File("o"));
        }

        public static void ClipToPolygon(Args a)
        {
            var las = LasFile.Read(a.File("i"));
            var polygons = Shapefile.ReadAllGeometries(a.File("polygons"));
            var output = new LasFile(las);
            output.Points.AddRange(las.Points.Where(p => polygons.Any(g => g.Contains(new Point(p.X, p.Y)))));
            output.Write(a.File("o"));
            Program.Log(a, output.Points.Count + " of " + las.Points.Count + " points inside the polygons.");
        }
    }
}
