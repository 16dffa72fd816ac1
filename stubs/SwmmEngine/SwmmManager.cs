// Stands in for the suite's SWMM engine wrapper (SwmmEngine.SwmmManager: the EPA SWMM project, run and result charts): reads the .inp, runs a steady uniform-flow routing
// in place of the SWMM engine (Manning full-flow capacity per conduit, base inflows summed downstream), writes the .rpt/.out and shows charts as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SwmmEngine
{
    /// <summary>The manager's chart area (a plain text view of what is plotted).</summary>
    public class SwmmView : UserControl
    {
        readonly Label text = new Label { Dock = DockStyle.Fill, Name = "l_swmmchart" };
        public SwmmView() { Controls.Add(text); }
        public void SetTooltipTextColor(Color color) { text.ForeColor = color; }
        internal void Show(string title, IEnumerable<string> lines) { text.Text = title + Environment.NewLine + string.Join(Environment.NewLine, lines); }
    }

    public class SwmmManager
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        Dictionary<string, List<string[]>> sections = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);

        public string InpFile { get; set; } = "";
        public string RptFile { get; private set; } = "";
        public bool IsInpSimulated { get; private set; }
        public Dictionary<string, List<string>> Profiles { get; } = new Dictionary<string, List<string>>();
        public Dictionary<string, SwmmNode> Nodes { get; } = new Dictionary<string, SwmmNode>();
        public Dictionary<string, SwmmLink> Links { get; } = new Dictionary<string, SwmmLink>();
        public Dictionary<string, SwmmSubc> Subcs { get; } = new Dictionary<string, SwmmSubc>();
        public SwmmView UC_swmm { get; } = new SwmmView();

        /// <summary>Opens the project (an empty path: none); 0 when the file cannot be read as a SWMM input.</summary>
        public int StartFromCD(string inp)
        {
            Reset(true, false, false);
            return Load(inp);
        }

        /// <summary>Reads the project again (another drawing became current).</summary>
        public int UpdateFromCD(string inp) => StartFromCD(inp);

        public void Reset(bool project, bool charts, bool settings)
        {
            if (project)
            {
                InpFile = RptFile = "";
                IsInpSimulated = false;
                sections.Clear();
                Profiles.Clear(); Nodes.Clear(); Links.Clear(); Subcs.Clear();
            }
            UC_swmm.Show("", new string[0]);
        }

        int Load(string inp)
        {
            if (string.IsNullOrEmpty(inp) || !File.Exists(inp)) return 0;
            sections = ReadSections(File.ReadAllLines(inp));
            if (!sections.ContainsKey("JUNCTIONS") && !sections.ContainsKey("OUTFALLS") && !sections.ContainsKey("CONDUITS")) return 0;
            InpFile = inp;
            foreach (string[] f in Rows("PROFILES"))
            {
                if (!Profiles.TryGetValue(f[0], out List<string> links)) Profiles[f[0]] = links = new List<string>();
                links.AddRange(f.Skip(1));
            }
            string rpt = Path.ChangeExtension(inp, ".rpt"), outFile = Path.ChangeExtension(inp, ".out");
            IsInpSimulated = File.Exists(outFile) && File.GetLastWriteTimeUtc(outFile) >= File.GetLastWriteTimeUtc(inp);
            if (File.Exists(rpt)) ReadReport(rpt);
            return 1;
        }

        /// <summary>The project's file name (short) or full path.</summary>
        public string GetProject(bool shortName) => shortName ? Path.GetFileName(InpFile) : InpFile;

        // ---- the .inp ----

        /// <summary>"[NAME]" sections of blank-separated fields; ';' starts a comment; a quoted name keeps its blanks.</summary>
        static Dictionary<string, List<string[]>> ReadSections(IEnumerable<string> lines)
        {
            var result = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
            List<string[]> current = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    string name = line.Trim('[', ']').Trim();
                    if (!result.TryGetValue(name, out current)) result[name] = current = new List<string[]>();
                    continue;
                }
                int semi = line.IndexOf(';');
                if (semi >= 0) line = line.Substring(0, semi);
                if (line.Length == 0 || current == null) continue;
                current.Add(Fields(line));
            }
            return result;
        }

        static string[] Fields(string line)
        {
            var f = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                if (line[i] == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    if (end < 0) end = line.Length;
                    f.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else
                {
                    int start = i;
                    while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
                    f.Add(line.Substring(start, i - start));
                }
            }
            return f.ToArray();
        }

        IEnumerable<string[]> Rows(string section) => sections.TryGetValue(section, out List<string[]> rows) ? rows : Enumerable.Empty<string[]>();

        /// <summary>Updates the project from the drawing's export: each section the export has replaces the project's; the project's other sections stay.</summary>
        public void CDUpdateINPFields(string inp, string cdInp)
        {
            var export = SectionTexts(File.ReadAllLines(cdInp));
            var project = SectionTexts(File.ReadAllLines(inp));
            foreach (var s in export) project[s.Key] = s.Value;
            File.WriteAllLines(inp, project.SelectMany(s => new[] { "[" + s.Key + "]" }.Concat(s.Value).Concat(new[] { "" })));
        }

        static Dictionary<string, List<string>> SectionTexts(IEnumerable<string> lines)
        {
            var result = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            List<string> current = null;
            foreach (string line in lines)
            {
                string t = line.Trim();
                if (t.StartsWith("[")) { result[t.Trim('[', ']').Trim()] = current = new List<string>(); continue; }
                if (current != null && t.Length > 0) current.Add(line);
            }
            return result;
        }

        // ---- the run ----

        static double D(string[] f, int i) => f.Length > i && double.TryParse(f[i], NumberStyles.Float, Inv, out double v) ? v : 0;

        /// <summary>Runs the project: each conduit's full-flow capacity by Manning (circular or rectangular section), the base inflows routed downstream
        /// (every node's inflow joins its outgoing links, split evenly), depth in each conduit from the uniform-flow curve, velocity over the wetted area at that depth. Writes the .rpt and .out;
        /// 0 when the input has errors (listed in the .rpt).</summary>
        public int CDRunSwmm(string inp, double periods)
        {
            sections = ReadSections(File.ReadAllLines(inp));
            string rpt = Path.ChangeExtension(inp, ".rpt"), outFile = Path.ChangeExtension(inp, ".out");
            var nodes = Rows("JUNCTIONS").Concat(Rows("OUTFALLS")).Concat(Rows("STORAGE")).Concat(Rows("DIVIDERS")).ToDictionary(f => f[0], f => D(f, 1));
            var conduits = Rows("CONDUITS").ToList();
            var xsect = Rows("XSECTIONS").GroupBy(f => f[0]).ToDictionary(g => g.Key, g => g.First());
            var errors = new List<string>();
            foreach (string[] c in conduits)
            {
                if (c.Length < 5) { errors.Add("ERROR 200: too few items for conduit " + c[0]); continue; }
                if (!nodes.ContainsKey(c[1]) || !nodes.ContainsKey(c[2])) errors.Add("ERROR 203: undefined node in conduit " + c[0]);
                if (!xsect.ContainsKey(c[0])) errors.Add("ERROR 209: no cross-section for conduit " + c[0]);
                if (D(c, 3) <= 0) errors.Add("ERROR 211: invalid length for conduit " + c[0]);
            }
            if (nodes.Count == 0) errors.Add("ERROR 200: the project has no nodes");
            if (errors.Count > 0)
            {
                File.WriteAllLines(rpt, new[] { "  EPA STORM WATER MANAGEMENT MODEL - stand-in", "" }.Concat(errors));
                IsInpSimulated = false;
                return 0;
            }

            var inflow = nodes.Keys.ToDictionary(n => n, n => 0.0);
            foreach (string[] f in Rows("INFLOWS")) if (inflow.ContainsKey(f[0])) inflow[f[0]] += D(f, 6);
            foreach (string[] f in Rows("DWF")) if (inflow.ContainsKey(f[0])) inflow[f[0]] += D(f, 2);
            // Nodes in upstream order (a node is taken once all links into it are): total inflow = its own + what the links bring.
            var total = new Dictionary<string, double>(inflow);
            var linkFlow = new Dictionary<string, double>();
            var pending = nodes.Keys.ToDictionary(n => n, n => conduits.Count(c => c[2] == n));
            var ready = new Queue<string>(pending.Where(p => p.Value == 0).Select(p => p.Key));
            while (ready.Count > 0)
            {
                string n = ready.Dequeue();
                var outgoing = conduits.Where(c => c[1] == n).ToList();
                foreach (string[] c in outgoing)
                {
                    double q = total[n] / outgoing.Count;
                    linkFlow[c[0]] = q;
                    total[c[2]] += q;
                    if (--pending[c[2]] == 0) ready.Enqueue(c[2]);
                }
            }

            var report = new List<string> { "  EPA STORM WATER MANAGEMENT MODEL - stand-in (steady uniform flow)", "", "  Simulation periods: " + periods.ToString(Inv), "",
                "  ******************", "  Node Inflow Summary", "  ******************", "  Node  MaxTotalInflow" };
            report.AddRange(nodes.Keys.Select(n => "  " + n + "  " + total[n].ToString("0.000", Inv)));
            report.AddRange(new[] { "", "  ***************", "  Link Flow Summary", "  ***************", "  Link  MaxFlow  MaxVel  MaxFullFlow  MaxFullDepth" });
            foreach (string[] c in conduits)
            {
                string[] x = xsect[c[0]];
                double n = D(c, 4), length = D(c, 3);
                double slope = Math.Max(1e-6, (nodes[c[1]] + D(c, 5) - nodes[c[2]] - D(c, 6)) / length);
                double full = Hydraulics.FullFlow(x[1], D(x, 2), D(x, 3), n, slope);
                double q = linkFlow.TryGetValue(c[0], out double lq) ? lq : 0;
                // Flows in l/s (the project's FLOW_UNITS LPS), capacity in m³/s.
                double ratio = full > 0 ? q / 1000 / full : 0;
                double fill = Hydraulics.DepthRatio(ratio), area = Hydraulics.WetArea(x[1], D(x, 2), D(x, 3), fill);
                report.Add("  " + c[0] + "  " + q.ToString("0.000", Inv) + "  " + (area > 0 ? q / 1000 / area : 0).ToString("0.000", Inv) + "  "
                           + ratio.ToString("0.000", Inv) + "  " + fill.ToString("0.000", Inv));
            }
            File.WriteAllLines(rpt, report);
            File.WriteAllText(outFile, "SWMM stand-in results " + DateTime.UtcNow.ToString("o", Inv));
            InpFile = inp;
            IsInpSimulated = true;
            ReadReport(rpt);
            return 1;
        }

        /// <summary>Reads the results of the .rpt the run writes into Nodes and Links.</summary>
        void ReadReport(string rpt)
        {
            RptFile = rpt;
            string part = "";
            foreach (string raw in File.ReadAllLines(rpt))
            {
                string line = raw.Trim();
                if (line == "Node Inflow Summary" || line == "Link Flow Summary") { part = line; continue; }
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 2 || !double.TryParse(f[1], NumberStyles.Float, Inv, out double v)) continue;
                if (part == "Node Inflow Summary")
                    Nodes[f[0]] = new SwmmNode { NODE = new Junction { Id = f[0], Result = new NodeResult { Id = f[0], MaxTotalInflow = v } } };
                else if (part == "Link Flow Summary" && f.Length >= 5)
                    Links[f[0]] = new SwmmLink { LINK = new Conduit { Id = f[0], Result = new LinkResult { Id = f[0], MaxFlow = v, MaxVel = D(f, 2), MaxFullFlow = D(f, 3), MaxFullDepth = D(f, 4) } } };
            }
        }

        // ---- charts and reports (shown as text in UC_swmm) ----

        public void CDPlotTimeSerie(SwmmTimeSerie serie, UdmStrings udm, bool table) =>
            UC_swmm.Show("Time series " + serie.Serie.Id, serie.Serie.Values.Select(v => (v.Data + " " + v.Time).Trim() + "  " + v.Value.ToString(Inv)));

        public void CDPlotCurve(SwmmCurve curve, UdmStrings udm, bool table) =>
            UC_swmm.Show("Curve " + curve.Curve.Id + " (" + curve.Curve.Type + ")", curve.Curve.Coords.Select(c => c.X.ToString(Inv) + "  " + c.Y.ToString(Inv)));

        public void CDPlotTransect(SwmmTransect transect, UdmStrings udm, bool table) =>
            UC_swmm.Show("Transect " + transect.Transect.Id, transect.Transect.Coords.Select(c => c.X.ToString(Inv) + "  " + c.Y.ToString(Inv)));

        /// <summary>The profile along the links (given, or the project's profile of that name): each link's flow and fill.</summary>
        public void CDPlotProfile(string name, List<string> links)
        {
            if (links == null && !Profiles.TryGetValue(name, out links)) links = new List<string>();
            UC_swmm.Show("Profile " + name, links.Select(l => l + (Links.TryGetValue(l, out SwmmLink k)
                ? "  Q=" + k.LINK.Result.MaxFlow.ToString("0.000", Inv) + "  q/Qfull=" + k.LINK.Result.MaxFullFlow.ToString("0.000", Inv) : "")));
        }

        public void CDPlotChart(string name, swmm_Object kind)
        {
            if (kind == swmm_Object.RESET) { UC_swmm.Show("", new string[0]); return; }
            var lines = new List<string>();
            if (kind == swmm_Object.NODE && Nodes.TryGetValue(name, out SwmmNode n)) lines.Add("MaxTotalInflow " + n.NODE.Result.MaxTotalInflow.ToString(Inv));
            if (kind == swmm_Object.LINK && Links.TryGetValue(name, out SwmmLink l)) lines.Add("MaxFlow " + l.LINK.Result.MaxFlow.ToString(Inv));
            UC_swmm.Show(kind + " " + name, lines);
        }

        public void CDPlotSettings(Point screen) { }

        public void CDSwmmReport()
        {
            if (File.Exists(RptFile)) UC_swmm.Show(Path.GetFileName(RptFile), File.ReadAllLines(RptFile));
        }
    }

    /// <summary>Uniform flow in a conduit (Manning): full-flow area and capacity of the SWMM shapes used here, and the depth at a fill ratio of a circle.</summary>
    public static class Hydraulics
    {
        public static double FullArea(string shape, double geom1, double geom2) =>
            shape.StartsWith("CIRC", StringComparison.OrdinalIgnoreCase) ? Math.PI * geom1 * geom1 / 4 : geom1 * geom2;

        /// <summary>The flow area at the depth ratio y (the circle's segment, or the rectangle up to that depth).</summary>
        public static double WetArea(string shape, double geom1, double geom2, double y)
        {
            if (!shape.StartsWith("CIRC", StringComparison.OrdinalIgnoreCase)) return geom1 * geom2 * y;
            double theta = 2 * Math.Acos(1 - 2 * y);
            return geom1 * geom1 * (theta - Math.Sin(theta)) / 8;
        }

        static double FullPerimeter(string shape, double geom1, double geom2) =>
            shape.StartsWith("CIRC", StringComparison.OrdinalIgnoreCase) ? Math.PI * geom1 : 2 * geom1 + 2 * geom2;

        /// <summary>Q = A R^(2/3) S^(1/2) / n, in m³/s for metres.</summary>
        public static double FullFlow(string shape, double geom1, double geom2, double n, double slope)
        {
            double a = FullArea(shape, geom1, geom2), p = FullPerimeter(shape, geom1, geom2);
            if (a <= 0 || p <= 0 || n <= 0) return 0;
            return a * Math.Pow(a / p, 2.0 / 3.0) * Math.Sqrt(slope) / n;
        }

        /// <summary>The depth/diameter ratio at which a circular conduit carries the fraction of its full flow (bisection on the part-full curve; 1 above it).</summary>
        public static double DepthRatio(double flowRatio)
        {
            if (flowRatio <= 0) return 0;
            double Part(double y)
            {
                double theta = 2 * Math.Acos(1 - 2 * y);
                double a = (theta - Math.Sin(theta)) / (2 * Math.PI), r = (theta - Math.Sin(theta)) / theta;
                return a * Math.Pow(r, 2.0 / 3.0);
            }
            if (flowRatio >= Part(0.938)) return 1;
            double lo = 0, hi = 0.938;
            for (int i = 0; i < 50; i++) { double mid = (lo + hi) / 2; if (Part(mid) < flowRatio) lo = mid; else hi = mid; }
            return (lo + hi) / 2;
        }
    }
}
