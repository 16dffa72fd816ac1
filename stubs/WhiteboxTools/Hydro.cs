// Stand-in for the WhiteboxTools raster, hydrology and contour tools the suite calls, in plain D8 form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.Operation.Union;

namespace WbtStandIn
{
    /// <summary>
    /// Runs each hydrology and raster tool on files named in Args: it reads rasters with In,
    /// computes, and writes the result through Out to the "o" file. The flow tools share one
    /// pipeline. A D8 pointer raster is decoded by Down into a downstream-index array. Order then
    /// sorts those cells so every cell comes after all cells draining into it, which lets
    /// accumulation, Strahler order and upstream length be built in one forward pass. DrainTo
    /// carries stream, link or pour-point labels to every cell that flows into them, and FromLabels
    /// or StreamValues turn the per-cell arrays back into rasters.
    /// </summary>
    static class Hydro
    {
        // D8 pointer values as WhiteboxTools writes them: 1 NE, 2 E, 4 SE, 8 S, 16 SW, 32 W, 64 NW, 128 N.
        static readonly int[] DC = { 1, 1, 1, 0, -1, -1, -1, 0 }, DR = { -1, 0, 1, 1, 1, 0, -1, -1 };
        static readonly GeometryFactory GF = new GeometryFactory();

        static void Log(Args a, string s) { Program.Log(a, s); }
        static Raster In(Args a, string name) { return Raster.Read(a.File(name)); }
        static void Out(Args a, Raster r) { r.Write(a.File("o")); Log(a, "Output file written: " + a.File("o")); }

        /// <summary>Downstream cell index of each cell from a D8 pointer raster (-1: none).</summary>
        static int[] Down(Raster p)
        {
            var d = new int[p.Data.Length];
            for (int r = 0; r < p.Rows; r++)
                for (int c = 0; c < p.Cols; c++)
                {
                    int i = r * p.Cols + c, v = p.IsNoData(r, c) ? 0 : (int)p.Data[i], k = 0;
                    d[i] = -1;
                    if (v <= 0) continue;
                    while ((1 << k) != v && k < 8) k++;
                    if (k < 8 && p.In(r + DR[k], c + DC[k])) d[i] = (r + DR[k]) * p.Cols + c + DC[k];
                }
            return d;
        }

        static double Dist(Raster g, int i, int j)
        {
            return (i % g.Cols != j % g.Cols && i / g.Cols != j / g.Cols ? Math.Sqrt(2) : 1) * g.CellSize;
        }

        /// <summary>Cells in upstream-to-downstream order (every cell after all cells draining into it).</summary>
        static List<int> Order(int[] down, Func<int, bool> use)
        {
            var indeg = new int[down.Length];
            for (int i = 0; i < down.Length; i++) if (use(i) && down[i] >= 0 && use(down[i])) indeg[down[i]]++;
            var q = new Queue<int>(Enumerable.Range(0, down.Length).Where(i => use(i) && indeg[i] == 0));
            var order = new List<int>();
            while (q.Count > 0)
            {
                int i = q.Dequeue();
                order.Add(i);
                int j = down[i];
                if (j >= 0 && use(j) && --indeg[j] == 0) q.Enqueue(j);
            }
            return order;
        }

        /// <summary>Label of the first labelled cell each cell drains to (NaN where none).</summary>
        static double[] DrainTo(int[] down, double[] label)
        {
            var res = (double[])label.Clone();
            var done = new bool[down.Length];
            for (int i = 0; i < down.Length; i++)
            {
                var path = new List<int>();
                int j = i;
                while (j >= 0 && !done[j] && double.IsNaN(res[j])) { path.Add(j); done[j] = true; j = down[j]; }
                double v = j >= 0 ? res[j] : double.NaN;
                path.ForEach(k => res[k] = v);
            }
            return res;
        }

        static Raster FromLabels(Raster like, double[] lab)
        {
            var r = like.Like(like.NoData);
            for (int i = 0; i < lab.Length; i++) r.Data[i] = double.IsNaN(lab[i]) ? r.NoData : lab[i];
            return r;
        }

        static bool IsStream(Raster s, int i) { return s.Data[i] != s.NoData && s.Data[i] > 0; }

        public static void SummaryStats(Args a)
        {
            var r = In(a, "i");
            var v = r.Data.Where(x => x != r.NoData && !double.IsNaN(x)).ToList();
            double mean = v.Count > 0 ? v.Average() : 0, sd = v.Count > 0 ? Math.Sqrt(v.Average(x => (x - mean) * (x - mean))) : 0;
            var ci = CultureInfo.InvariantCulture;
            Console.WriteLine("Number of non-nodata grid cells: " + v.Count);
            Console.WriteLine("Number of nodata cells: " + (r.Data.Length - v.Count));
            Console.WriteLine("Image minimum: " + (v.Count > 0 ? v.Min() : 0).ToString(ci));
            Console.WriteLine("Image maximum: " + (v.Count > 0 ? v.Max() : 0).ToString(ci));
            Console.WriteLine("Image average: " + mean.ToString(ci));
            Console.WriteLine("Image standard deviation: " + sd.ToString(ci));
            Console.WriteLine("Image total: " + v.Sum().ToString(ci));
        }

        public static void Mosaic(Args a)
        {
            // Any resampling-method argument is ignored here, and each output cell takes the
            // nearest cell of the first listed input that has data there. WhiteboxTools Mosaic
            // accepts a method choice, such as nearest neighbour, bilinear or cubic convolution.
            var rs = a.Files("i").Select(Raster.Read).ToList();
            double cs = rs[0].CellSize, west = rs.Min(r => r.West), north = rs.Max(r => r.North);
            double east = rs.Max(r => r.West + r.Cols * r.CellSize), south = rs.Min(r => r.North - r.Rows * r.CellSize);
            var o = new Raster((int)Math.Round((north - south) / cs), (int)Math.Round((east - west) / cs), west, north, cs, rs[0].NoData);
            o.NoData = rs[0].NoData;
            for (int r = 0; r < o.Rows; r++)
                for (int c = 0; c < o.Cols; c++)
                    foreach (var s in rs)
                    {
                        int sr = s.Row(o.Y(r)), sc = s.Col(o.X(c));
                        if (s.In(sr, sc) && !s.IsNoData(sr, sc)) { o[r, c] = s[sr, sc]; break; }
                    }
            Out(a, o);
        }

        /// <summary>Depressions removed by priority-flood filling with a small gradient.</summary>
        public static void Breach(Args a)
        {
            // Here depressions are only ever filled: every cell keeps its elevation or is raised
            // to its spill cell plus a fixed 1e-4. WhiteboxTools breaching instead lowers barrier
            // cells to carve outflow paths, and it reads options such as a maximum breach depth or
            // length, which this code ignores.
            var dem = In(a, "i");
            var o = dem.Like(dem.NoData);
            Array.Copy(dem.Data, o.Data, dem.Data.Length);
            var seen = new bool[dem.Data.Length];
            var pq = new SortedSet<Tuple<double, int>>();
            for (int r = 0; r < dem.Rows; r++)
                for (int c = 0; c < dem.Cols; c++)
                {
                    if (dem.IsNoData(r, c)) continue;
                    bool edge = false;
                    for (int k = 0; k < 8; k++) edge |= !dem.In(r + DR[k], c + DC[k]) || dem.IsNoData(r + DR[k], c + DC[k]);
                    if (edge) { seen[r * dem.Cols + c] = true; pq.Add(Tuple.Create(dem[r, c], r * dem.Cols + c)); }
                }
            while (pq.Count > 0)
            {
                var t = pq.Min; pq.Remove(t);
                int r = t.Item2 / dem.Cols, c = t.Item2 % dem.Cols;
                for (int k = 0; k < 8; k++)
                {
                    int rr = r + DR[k], cc = c + DC[k], j = rr * dem.Cols + cc;
                    if (!dem.In(rr, cc) || seen[j] || dem.IsNoData(rr, cc)) continue;
                    seen[j] = true;
                    o.Data[j] = Math.Max(dem.Data[j], t.Item1 + 1e-4);
                    pq.Add(Tuple.Create(o.Data[j], j));
                }
            }
            Out(a, o);
        }

        static Raster Pointer(Raster dem)
        {
            var p = dem.Like(dem.NoData);
            for (int r = 0; r < dem.Rows; r++)
                for (int c = 0; c < dem.Cols; c++)
                {
                    if (dem.IsNoData(r, c)) continue;
                    double best = 0; int dir = 0;
                    for (int k = 0; k < 8; k++)
                    {
                        int rr = r + DR[k], cc = c + DC[k];
                        if (!dem.In(rr, cc) || dem.IsNoData(rr, cc)) continue;
                        double s = (dem[r, c] - dem[rr, cc]) / (k % 2 == 0 ? Math.Sqrt(2) : 1);
                        if (s > best) { best = s; dir = 1 << k; }
                    }
                    p[r, c] = dir;
                }
            return p;
        }

        /// <summary>
        /// Only a base-2 pointer is produced, and any esri_pntr argument is ignored, whereas
        /// WhiteboxTools can write ESRI-style pointer values on request.
        /// </summary>
        public static void D8Pointer(Args a) { Out(a, Pointer(Raster.Read(a.Get("dem") != null ? a.File("dem") : a.File("i")))); }

        public static void D8Accumulation(Args a)
        {
            var src = Raster.Read(a.Get("i") != null ? a.File("i") : a.File("input"));
            var p = a.Flag("pntr") ? src : Pointer(src);
            var down = Down(p);
            var acc = p.Like(p.NoData);
            for (int i = 0; i < acc.Data.Length; i++) if (p.Data[i] != p.NoData) acc.Data[i] = 1;
            foreach (int i in Order(down, i => p.Data[i] != p.NoData))
                if (down[i] >= 0 && p.Data[down[i]] != p.NoData) acc.Data[down[i]] += acc.Data[i];
            // Only pntr and out_type are read. The log, clip and esri_pntr options that
            // WhiteboxTools D8FlowAccumulation accepts have no effect, so the output is never
            // log-transformed or clipped.
            var type = (a.Get("out_type") ?? "cells").ToLowerInvariant();
            if (type != "cells")
                for (int i = 0; i < acc.Data.Length; i++)
                    if (acc.Data[i] != acc.NoData) acc.Data[i] *= type.StartsWith("s") ? p.CellSize : p.CellSize * p.CellSize;
            Out(a, acc);
        }

        public static void ExtractStreams(Args a)
        {
            var acc = In(a, "flow_accum");
            double t = a.Num("threshold", 100);
            var s = acc.Like(a.Flag("zero_background") ? 0 : acc.NoData);
            for (int i = 0; i < s.Data.Length; i++) if (acc.Data[i] != acc.NoData && acc.Data[i] > t) s.Data[i] = 1;
            Out(a, s);
        }

        /// <summary>Stream link ids: a link starts where a stream cell has no or several stream inflows.</summary>
        static double[] Links(int[] down, Raster s)
        {
            var inflow = new int[down.Length];
            for (int i = 0; i < down.Length; i++) if (IsStream(s, i) && down[i] >= 0 && IsStream(s, down[i])) inflow[down[i]]++;
            var id = Enumerable.Repeat(double.NaN, down.Length).ToArray();
            int next = 0;
            for (int i = 0; i < down.Length; i++)
            {
                if (!IsStream(s, i) || inflow[i] == 1) continue;
                next++;
                int j = i;
                do { id[j] = next; j = down[j]; } while (j >= 0 && IsStream(s, j) && inflow[j] == 1);
            }
            return id;
        }

        public static void LinkId(Args a) { var s = In(a, "streams"); Out(a, FromLabels(s, Links(Down(In(a, "d8_pntr")), s))); }

        public static void Subbasins(Args a)
        {
            var p = In(a, "d8_pntr");
            var down = Down(p);
            var lab = DrainTo(down, Links(down, In(a, "streams")));
            for (int i = 0; i < lab.Length; i++) if (p.Data[i] == p.NoData) lab[i] = double.NaN;
            Out(a, FromLabels(p, lab));
        }

        static Feature PointFeature(double x, double y, int fid)
        {
            return new Feature(GF.CreatePoint(new Coordinate(x, y)), new AttributesTable { { "FID", fid } });
        }

        public static void SnapPourPoints(Args a)
        {
            var acc = In(a, "flow_accum");
            double snap = a.Num("snap_dist", 0);
            int n = (int)Math.Ceiling(snap / acc.CellSize), fid = 0;
            var output = new List<IFeature>();
            foreach (var g in Shapefile.ReadAllGeometries(a.File("pour_pts")))
            {
                int r0 = acc.Row(g.Coordinate.Y), c0 = acc.Col(g.Coordinate.X), br = r0, bc = c0;
                double best = double.MinValue;
                for (int r = r0 - n; r <= r0 + n; r++)
                    for (int c = c0 - n; c <= c0 + n; c++)
                        if (acc.In(r, c) && !acc.IsNoData(r, c) && Math.Sqrt((r - r0) * (r - r0) + (c - c0) * (c - c0)) * acc.CellSize <= snap + 1e-9 && acc[r, c] > best)
                        { best = acc[r, c]; br = r; bc = c; }
                output.Add(PointFeature(acc.X(bc), acc.Y(br), ++fid));
            }
            Shapefile.WriteAllFeatures(output, a.File("o"));
            Log(a, output.Count + " pour points snapped.");
        }

        public static void Watershed(Args a)
        {
            var p = In(a, "d8_pntr");
            var lab = Enumerable.Repeat(double.NaN, p.Data.Length).ToArray();
            int id = 0;
            foreach (var g in Shapefile.ReadAllGeometries(a.File("pour_pts")))
            {
                int r = p.Row(g.Coordinate.Y), c = p.Col(g.Coordinate.X);
                id++;
                if (p.In(r, c)) lab[r * p.Cols + c] = id;
            }
            Out(a, FromLabels(p, DrainTo(Down(p), lab)));
        }

        static double[] StrahlerOrder(int[] down, Raster s)
        {
            var order = new double[down.Length];
            var max = new double[down.Length];
            var countMax = new int[down.Length];
            foreach (int i in Order(down, i => IsStream(s, i)))
            {
                order[i] = max[i] == 0 ? 1 : max[i] + (countMax[i] > 1 ? 1 : 0);
                int j = down[i];
                if (j < 0 || !IsStream(s, j)) continue;
                if (order[i] > max[j]) { max[j] = order[i]; countMax[j] = 1; }
                else if (order[i] == max[j]) countMax[j]++;
            }
            return order;
        }

        static Raster StreamValues(Raster s, double[] v)
        {
            var o = s.Like(s.NoData);
            for (int i = 0; i < v.Length; i++) if (IsStream(s, i)) o.Data[i] = v[i];
            return o;
        }

        public static void Strahler(Args a) { var s = In(a, "streams"); Out(a, StreamValues(s, StrahlerOrder(Down(In(a, "d8_pntr")), s))); }

        public static void StrahlerBasins(Args a)
        {
            var p = In(a, "d8_pntr"); var s = In(a, "streams");
            var down = Down(p);
            var ord = StrahlerOrder(down, s);
            var lab = Enumerable.Range(0, ord.Length).Select(i => IsStream(s, i) ? ord[i] : double.NaN).ToArray();
            lab = DrainTo(down, lab);
            for (int i = 0; i < lab.Length; i++) if (p.Data[i] == p.NoData) lab[i] = double.NaN;
            Out(a, FromLabels(p, lab));
        }

        /// <summary>Longest flow distance from a channel head down to each stream cell.</summary>
        static double[] UpLength(int[] down, Raster s, Raster g)
        {
            var len = new double[down.Length];
            foreach (int i in Order(down, i => IsStream(s, i)))
                if (down[i] >= 0 && IsStream(s, down[i])) len[down[i]] = Math.Max(len[down[i]], len[i] + Dist(g, i, down[i]));
            return len;
        }

        static List<int> Upstream(int[] down, Raster s, int i)
        {
            var ups = new List<int>();
            int r = i / s.Cols, c = i % s.Cols;
            for (int k = 0; k < 8; k++)
            {
                int rr = r + DR[k], cc = c + DC[k], j = rr * s.Cols + cc;
                if (s.In(rr, cc) && IsStream(s, j) && down[j] == i) ups.Add(j);
            }
            return ups;
        }

        static IEnumerable<int> Outlets(int[] down, Raster s)
        {
            return Enumerable.Range(0, down.Length).Where(i => IsStream(s, i) && (down[i] < 0 || !IsStream(s, down[i])));
        }

        public static void Horton(Args a)
        {
            var p = In(a, "d8_pntr"); var s = In(a, "streams");
            var down = Down(p);
            var str = StrahlerOrder(down, s);
            var len = UpLength(down, s, p);
            var horton = new double[down.Length];
            var stack = new Stack<Tuple<int, double>>(Outlets(down, s).Select(i => Tuple.Create(i, str[i])));
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                horton[t.Item1] = t.Item2;
                var ups = Upstream(down, s, t.Item1);
                if (ups.Count == 0) continue;
                int main = ups.OrderByDescending(u => str[u]).ThenByDescending(u => len[u]).First();
                foreach (var u in ups) stack.Push(Tuple.Create(u, u == main ? t.Item2 : str[u]));
            }
            Out(a, StreamValues(s, horton));
        }

        public static void MainStem(Args a)
        {
            var p = In(a, "d8_pntr"); var s = In(a, "streams");
            var down = Down(p);
            var len = UpLength(down, s, p);
            var stem = new double[down.Length];
            foreach (var o in Outlets(down, s))
                for (int i = o; i >= 0;)
                {
                    stem[i] = 1;
                    var ups = Upstream(down, s, i);
                    i = ups.Count == 0 ? -1 : ups.OrderByDescending(u => len[u] + Dist(p, u, i)).First();
                }
            var r = s.Like(s.NoData);
            for (int i = 0; i < stem.Length; i++) if (stem[i] == 1) r.Data[i] = 1;
            Out(a, r);
        }

        public static void Hypsometric(Args a)
        {
            var dem = Raster.Read(a.Files("i")[0]);
            var ws = a.Get("watershed") != null ? Raster.Read(a.Files("watershed")[0]) : null;
            // The report holds only a table of elevations at each tenth of the area, whereas
            // WhiteboxTools HypsometricAnalysis draws the hypsometric curve as a chart in its HTML
            // output.
            var sb = new StringBuilder("<html><head><title>Hypsometric Analysis</title></head><body><h1>Hypsometric Analysis</h1>");
            var groups = Enumerable.Range(0, dem.Data.Length).Where(i => dem.Data[i] != dem.NoData && (ws == null || ws.Data[i] != ws.NoData))
                .GroupBy(i => ws == null ? 1 : ws.Data[i]);
            foreach (var g in groups.OrderBy(g => g.Key))
            {
                var z = g.Select(i => dem.Data[i]).OrderByDescending(v => v).ToList();
                sb.AppendFormat(CultureInfo.InvariantCulture, "<h2>Watershed {0}</h2><p>Area: {1}<br>Min elevation: {2}<br>Max elevation: {3}<br>Mean elevation: {4:0.###}</p><table><tr><th>% area above</th><th>Elevation</th></tr>\n",
                    g.Key, z.Count * dem.CellSize * dem.CellSize, z.Last(), z.First(), z.Average());
                for (int pc = 0; pc <= 100; pc += 10)
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<tr><td>{0}</td><td>{1:0.###}</td></tr>\n", pc, z[Math.Min(z.Count - 1, (int)(pc / 100.0 * (z.Count - 1)))]);
                sb.Append("</table>");
            }
            sb.Append("</body></html>");
            File.WriteAllText(a.File("o"), sb.ToString());
            Log(a, "Complete! Please see " + a.File("o") + " for output.");
        }

        public static void Slope(Args a)
        {
            var dem = In(a, "i");
            double zf = a.Num("zfactor", 1);
            var o = dem.Like(dem.NoData);
            for (int r = 0; r < dem.Rows; r++)
                for (int c = 0; c < dem.Cols; c++)
                {
                    if (dem.IsNoData(r, c)) continue;
                    Func<int, int, double> z = (dr, dc) => dem.In(r + dr, c + dc) && !dem.IsNoData(r + dr, c + dc) ? dem[r + dr, c + dc] : dem[r, c];
                    double dx = ((z(-1, 1) + 2 * z(0, 1) + z(1, 1)) - (z(-1, -1) + 2 * z(0, -1) + z(1, -1))) / (8 * dem.CellSize);
                    double dy = ((z(1, -1) + 2 * z(1, 0) + z(1, 1)) - (z(-1, -1) + 2 * z(-1, 0) + z(-1, 1))) / (8 * dem.CellSize);
                    double g = Math.Sqrt(dx * dx + dy * dy) * zf;
                    var units = (a.Get("units") ?? "degrees").ToLowerInvariant();
                    o[r, c] = units == "percent" ? g * 100 : units == "radians" ? Math.Atan(g) : Math.Atan(g) * 180 / Math.PI;
                }
            Out(a, o);
        }

        public static void ClipRaster(Args a)
        {
            var r = In(a, "i");
            var polys = Shapefile.ReadAllGeometries(a.File("polygons"));
            // The output always keeps the full extent of the input, with cells outside every
            // polygon left as nodata. By default, WhiteboxTools ClipRasterToPolygon crops the
            // output to the extent of the polygons unless asked to keep the original dimensions.
            var o = r.Like(r.NoData);
            for (int row = 0; row < r.Rows; row++)
                for (int c = 0; c < r.Cols; c++)
                {
                    var pt = GF.CreatePoint(new Coordinate(r.X(c), r.Y(row)));
                    if (polys.Any(g => g.Contains(pt))) o[row, c] = r[row, c];
                }
            Out(a, o);
        }

        static Dictionary<double, List<int>> LinkCells(Raster id)
        {
            var d = new Dictionary<double, List<int>>();
            for (int i = 0; i < id.Data.Length; i++)
                if (id.Data[i] != id.NoData && id.Data[i] > 0)
                {
                    if (!d.ContainsKey(id.Data[i])) d[id.Data[i]] = new List<int>();
                    d[id.Data[i]].Add(i);
                }
            return d;
        }

        public static void LinkLength(Args a)
        {
            var p = In(a, "d8_pntr"); var id = In(a, "linkid");
            var down = Down(p);
            var o = id.Like(id.NoData);
            foreach (var kv in LinkCells(id))
            {
                double len = kv.Value.Sum(i => down[i] >= 0 ? Dist(p, i, down[i]) : 0);
                kv.Value.ForEach(i => o.Data[i] = len);
            }
            Out(a, o);
        }

        public static void LinkSlope(Args a)
        {
            var p = In(a, "d8_pntr"); var id = In(a, "linkid"); var dem = In(a, "dem");
            var down = Down(p);
            var o = id.Like(id.NoData);
            foreach (var kv in LinkCells(id))
            {
                double len = kv.Value.Sum(i => down[i] >= 0 ? Dist(p, i, down[i]) : 0);
                double drop = kv.Value.Max(i => dem.Data[i]) - kv.Value.Min(i => down[i] >= 0 ? dem.Data[down[i]] : dem.Data[i]);
                double deg = len > 0 ? Math.Atan(drop / len) * 180 / Math.PI : 0;
                kv.Value.ForEach(i => o.Data[i] = deg);
            }
            Out(a, o);
        }

        public static void ToPolygons(Args a)
        {
            var r = In(a, "i");
            var output = new List<IFeature>();
            int fid = 0;
            foreach (var g in Enumerable.Range(0, r.Data.Length).Where(i => r.Data[i] != r.NoData && !double.IsNaN(r.Data[i])).GroupBy(i => r.Data[i]).OrderBy(g => g.Key))
            {
                var cells = g.Select(i => (Geometry)GF.ToGeometry(new Envelope(r.X(i % r.Cols) - r.CellSize / 2, r.X(i % r.Cols) + r.CellSize / 2, r.Y(i / r.Cols) - r.CellSize / 2, r.Y(i / r.Cols) + r.CellSize / 2))).ToList();
                var union = CascadedPolygonUnion.Union(cells);
                for (int k = 0; k < union.NumGeometries; k++)
                    output.Add(new Feature(GF.CreateMultiPolygon(new[] { (Polygon)union.GetGeometryN(k) }), new AttributesTable { { "FID", ++fid }, { "VALUE", g.Key } }));
            }
            Shapefile.WriteAllFeatures(output, a.File("o"));
            Log(a, fid + " polygons written to " + a.File("o"));
        }

        public static void StreamsToVector(Args a)
        {
            var s = In(a, "streams"); var p = In(a, "d8_pntr");
            var down = Down(p);
            var id = Links(down, s);
            var output = new List<IFeature>();
            int fid = 0;
            foreach (var head in Enumerable.Range(0, id.Length).Where(i => !double.IsNaN(id[i])).GroupBy(i => id[i]).Select(g => g.First(i => !g.Any(k => down[k] == i))))
            {
                var pts = new List<Coordinate>();
                int j = head;
                while (true)
                {
                    pts.Add(new Coordinate(s.X(j % s.Cols), s.Y(j / s.Cols)));
                    if (down[j] < 0 || !IsStream(s, down[j])) break;
                    j = down[j];
                    if (id[j] != id[head]) { pts.Add(new Coordinate(s.X(j % s.Cols), s.Y(j / s.Cols))); break; }
                }
                if (pts.Count < 2) continue;
                output.Add(new Feature(GF.CreateMultiLineString(new[] { GF.CreateLineString(pts.ToArray()) }), new AttributesTable { { "FID", ++fid }, { "STRM_VAL", s.Data[head] } }));
            }
            Shapefile.WriteAllFeatures(output, a.File("o"));
            Log(a, fid + " stream lines written to " + a.File("o"));
        }

        /// <summary>Marching squares on the cell centres, segments joined into lines and smoothed by a moving average.</summary>
        public static void Contours(Args a)
        {
            var dem = In(a, "i");
            double interval = a.Num("interval", 10), bas = a.Num("base", 0);
            int smooth = (int)a.Num("smooth", 9);
            var vals = dem.Data.Where(v => v != dem.NoData).ToList();
            var output = new List<IFeature>();
            int fid = 0;
            if (vals.Count > 0)
                for (double h = bas + Math.Ceiling((vals.Min() - bas) / interval) * interval; h <= vals.Max(); h += interval)
                {
                    var segs = new List<Coordinate[]>();
                    for (int r = 0; r < dem.Rows - 1; r++)
                        for (int c = 0; c < dem.Cols - 1; c++)
                        {
                            int[,] q = { { r, c }, { r, c + 1 }, { r + 1, c + 1 }, { r + 1, c } };
                            bool skip = false;
                            for (int k = 0; k < 4; k++) skip |= dem.IsNoData(q[k, 0], q[k, 1]);
                            if (skip) continue;
                            var cross = new List<Coordinate>();
                            for (int k = 0; k < 4; k++)
                            {
                                int k2 = (k + 1) % 4;
                                double z1 = dem[q[k, 0], q[k, 1]], z2 = dem[q[k2, 0], q[k2, 1]];
                                if ((z1 < h) == (z2 < h)) continue;
                                double t = (h - z1) / (z2 - z1);
                                cross.Add(new Coordinate(Math.Round(dem.X(q[k, 1]) + t * (dem.X(q[k2, 1]) - dem.X(q[k, 1])), 6), Math.Round(dem.Y(q[k, 0]) + t * (dem.Y(q[k2, 0]) - dem.Y(q[k, 0])), 6)));
                            }
                            if (cross.Count == 2) segs.Add(cross.ToArray());
                            else if (cross.Count == 4) { segs.Add(new[] { cross[0], cross[1] }); segs.Add(new[] { cross[2], cross[3] }); }
                        }
                    var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
                    segs.ForEach(sg => merger.Add(GF.CreateLineString(sg)));
                    foreach (LineString line in merger.GetMergedLineStrings())
                    {
                        var pts = line.Coordinates;
                        if (smooth > 1 && pts.Length > smooth)
                        {
                            var sm = new Coordinate[pts.Length];
                            int half = smooth / 2;
                            for (int i = 0; i < pts.Length; i++)
                            {
                                if (i < half || i >= pts.Length - half) { sm[i] = pts[i]; continue; }
                                double sx = 0, sy = 0;
                                for (int k = -half; k <= half; k++) { sx += pts[i + k].X; sy += pts[i + k].Y; }
                                sm[i] = new Coordinate(sx / (2 * half + 1), sy / (2 * half + 1));
                            }
                            pts = sm;
                        }
                        output.Add(new Feature(GF.CreateMultiLineString(new[] { GF.CreateLineString(pts) }), new AttributesTable { { "FID", ++fid }, { "HEIGHT", h } }));
                    }
                }
            Shapefile.WriteAllFeatures(output, a.File("o"));
            Log(a, fid + " contour lines written to " + a.File("o"));
        }
    }
}
