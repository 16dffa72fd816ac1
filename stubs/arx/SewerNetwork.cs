// Stand-in for the sewer network functions of cdsewer.arx (018's palette): SWMM input written from the drawing's sewer data, SWMM report results read
// back into the drawing, the conduits of a moved node brought up to date.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CadDrawing;
using Quatania.GenericDatoMgd;

namespace Arx
{
    public static class SewerNetwork
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate void TwoText([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate void OneText([MarshalAs(UnmanagedType.LPWStr)] string a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int TextIntText([MarshalAs(UnmanagedType.LPWStr)] string a, int b, [MarshalAs(UnmanagedType.LPWStr)] string c);

        [DllImport("cdsewer.arx", EntryPoint = "arx_register")] private static extern int RegisterSewer(string name, IntPtr fn);

        private static void Hand(string name, Delegate fn) => StandIns.Hand(RegisterSewer, name, fn);

        /// <summary>Joins cdsewer.arx's network functions to the methods below (called with the other .arx stand-ins at start).</summary>
        public static void Register()
        {
            Hand("unmanagedWriteINP", new TwoText(WriteInp));
            Hand("unmanagedImportRPT", new OneText(ImportRpt));
            Hand("unmanagedUpdateDynamic", new TextIntText(UpdateDynamic));
        }

        public const string SettingsApp = "CD-C_SEWER_IMPOSTAZIONI", NodeApp = "CD-C_SEWER_DATI_NODI", OutfallApp = "CD-C_SEWER_OUTFALL",
            ConduitApp = "CD-C_SEWER_DATI_RAMI", NodeResultApp = "CD-C_SEWER_RISULTATI_NODI", LinkResultApp = "CD-C_SEWER_RISULTATI_RAMI";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // xdata items as the palette numbers them: item n of the palette's list (after the application name) is index n - 1 here.
        private static object X(List<Item> x, int n) => n - 1 < x.Count ? x[n - 1].Value : null;
        private static double Num(List<Item> x, int n) => Convert.ToDouble(X(x, n) ?? 0.0, Inv);
        private static string Text(List<Item> x, int n) => Convert.ToString(X(x, n) ?? "", Inv);
        private static string F(double v) => v.ToString("0.######", Inv);

        private static IEnumerable<Entity> Live(Drawing d, string app) => d.Entities.Where(e => !e.Erased && e.GetXData(app) != null);
        // A network's elements are on its layer SEW-<network> (NORD2's are not NORD's).
        private static bool OnNet(Entity e, string net) => string.Equals(e.Layer, "SEW-" + net, StringComparison.OrdinalIgnoreCase);
        private static string NodeName(Entity e) => e.GetAttribute("NOME")?.Data.Get(1) as string ?? "";

        /// <summary>Writes the SWMM input of network net (its elements on layer SEW-&lt;net&gt;): options from its settings (start, end, report step), junctions and outfalls (manhole blocks: invert =
        /// insertion z - depth), base inflows, conduits with their cross-sections (section shapes named as SWMM names them), node coordinates.</summary>
        private static void WriteInp(string file, string net)
        {
            Drawing d = Drawing.Current;
            var s = new List<string> { "[TITLE]", net, "", "[OPTIONS]", "FLOW_UNITS LPS", "FLOW_ROUTING DYNWAVE" };
            List<Item> set = Live(d, SettingsApp).Select(e => e.GetXData(SettingsApp)).FirstOrDefault(x => Text(x, 2) == net);
            if (set != null && set.Count > 11)
                s.AddRange(new[] { "START_DATE " + Text(set, 5), "START_TIME " + Text(set, 6), "END_DATE " + Text(set, 9), "END_TIME " + Text(set, 10), "REPORT_STEP " + Text(set, 12) });
            var nodes = Live(d, NodeApp).Where(e => OnNet(e, net)).ToList();
            var junctions = new List<string> { "", "[JUNCTIONS]" };
            var outfalls = new List<string> { "", "[OUTFALLS]" };
            var inflows = new List<string> { "", "[INFLOWS]" };
            var coords = new List<string> { "", "[COORDINATES]" };
            foreach (Entity n in nodes)
            {
                List<Item> x = n.GetXData(NodeApp);
                var top = X(x, 2) as Point3DMgd ?? new Point3DMgd();
                double depth = Num(x, 4), invert = top.z - depth;
                string name = NodeName(n);
                List<Item> outfall = n.GetXData(OutfallApp);
                if (outfall != null) outfalls.Add(name + " " + F(invert) + " " + (Text(outfall, 1) == "" ? "FREE" : Text(outfall, 1)) + " " + (Text(outfall, 3) == "" ? "NO" : Text(outfall, 3)));
                else junctions.Add(name + " " + F(invert) + " " + F(depth) + " " + F(Num(x, 5)) + " " + F(Num(x, 11)) + " " + F(Num(x, 6)));
                if (Num(x, 7) != 0) inflows.Add(name + " FLOW \"\" FLOW 1.0 1.0 " + F(Num(x, 7)));
                coords.Add(name + " " + F(top.x) + " " + F(top.y));
            }
            var conduits = new List<string> { "", "[CONDUITS]" };
            var xsections = new List<string> { "", "[XSECTIONS]" };
            foreach (Entity c in Live(d, ConduitApp).Where(e => OnNet(e, net)))
            {
                List<Item> x = c.GetXData(ConduitApp);
                string name = Text(x, 1);
                conduits.Add(name + " " + Text(x, 2) + " " + Text(x, 3) + " " + F(Num(x, 6)) + " " + F(Num(x, 8)) + " " + F(Num(x, 10)) + " " + F(Num(x, 11)) + " " + F(Num(x, 12)) + " 0");
                xsections.Add(name + " " + Shape(Text(x, 13)) + " " + F(Num(x, 14)) + " " + F(Num(x, 15)) + " " + F(Num(x, 16)) + " " + F(Num(x, 17)) + " " + Math.Max(1, Convert.ToInt32(X(x, 18) ?? 1, Inv)));
            }
            File.WriteAllLines(file, s.Concat(junctions).Concat(outfalls).Concat(conduits).Concat(xsections).Concat(inflows).Concat(coords));
        }

        private static string Shape(string s)
        {
            switch (s.ToUpperInvariant())
            {
                case "CIRCOLARE": return "CIRCULAR";
                case "RETTANGOLARE": return "RECT_CLOSED";
                case "TRAPEZIA": return "TRAPEZOIDAL";
                case "": return "CIRCULAR";
                default: return s;
            }
        }

        /// <summary>Reads a SWMM report's node inflow and link flow tables into each sewer element's result data (by name); an empty name or missing
        /// file clears the results.</summary>
        private static void ImportRpt(string file)
        {
            Drawing d = Drawing.Current;
            var nodeRes = new Dictionary<string, double>();
            var linkRes = new Dictionary<string, double[]>();
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                string part = "";
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line == "Node Inflow Summary" || line == "Link Flow Summary") { part = line; continue; }
                    string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var v = f.Skip(1).Select(t => double.TryParse(t, NumberStyles.Float, Inv, out double n) ? n : double.NaN).ToArray();
                    if (f.Length < 2 || v.Any(double.IsNaN)) continue;
                    if (part == "Node Inflow Summary") nodeRes[f[0]] = v[0];
                    else if (part == "Link Flow Summary" && v.Length >= 4) linkRes[f[0]] = v;
                }
            }
            foreach (Entity n in Live(d, NodeApp).ToList())
            {
                if (nodeRes.TryGetValue(NodeName(n), out double q))
                    n.SetXData(NodeResultApp, new[] { q }.Concat(Enumerable.Repeat(0.0, 12)).Select(v => new Item(1040, v)).ToList());
                else n.SetXData(NodeResultApp, null);
            }
            foreach (Entity c in Live(d, ConduitApp).ToList())
            {
                if (linkRes.TryGetValue(Text(c.GetXData(ConduitApp), 1), out double[] v))
                    c.SetXData(LinkResultApp, v.Take(4).Select(x => new Item(1040, x)).ToList());
                else c.SetXData(LinkResultApp, null);
            }
        }

        /// <summary>After a manhole moved (evt 2, "MOVE"): each conduit starting or ending at it gets its slope from the inverts (node invert + offset) again.</summary>
        private static int UpdateDynamic(string handle, int evt, string cmd)
        {
            Drawing d = Drawing.Current;
            Entity node = d.GetEntity(handle);
            if (node == null || node.GetXData(NodeApp) == null) return 0;
            double Invert(Entity n)
            {
                List<Item> x = n.GetXData(NodeApp);
                return ((X(x, 2) as Point3DMgd)?.z ?? 0) - Num(x, 4);
            }
            foreach (Entity c in Live(d, ConduitApp).ToList())
            {
                List<Item> x = c.GetXData(ConduitApp);
                if (!string.Equals(Text(x, 4), handle, StringComparison.OrdinalIgnoreCase) && !string.Equals(Text(x, 5), handle, StringComparison.OrdinalIgnoreCase)) continue;
                Entity nIn = d.GetEntity(Text(x, 4)), nOut = d.GetEntity(Text(x, 5));
                if (nIn == null || nOut == null || Num(x, 6) <= 0) continue;
                x[6].Value = Math.Round((Invert(nIn) + Num(x, 10) - Invert(nOut) - Num(x, 11)) / Num(x, 6), 6);
                c.SetXData(ConduitApp, x);
            }
            return 1;
        }
    }
}
