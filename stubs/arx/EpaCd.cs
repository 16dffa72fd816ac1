// Stand-in for epa-cd.arx (018's water-supply palette): the EPANET input written from the drawing's network, the EPANET report's results read back into it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CadDrawing;

namespace Arx
{
    public static class EpaCd
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int TwoText([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b);
        [DllImport("epa-cd.arx", EntryPoint = "arx_register")] private static extern int RegisterEpa(string name, IntPtr fn);

        private static void Hand(string name, Delegate fn) => StandIns.Hand(RegisterEpa, name, fn);

        /// <summary>Joins epa-cd.arx's functions to the methods below (called with the other .arx stand-ins at start).</summary>
        public static void Register()
        {
            Hand("ScriviInp", new TwoText(WriteInp));
            Hand("ImportaRpt", new TwoText(ImportRpt));
        }

        public const string SettingsApp = "CD-C_EPA_IMPOSTAZIONI", ElementApp = "CD-C_EPACDIMPORT", NodeResultApp = "CD-C_NODE_RESULT", LinkResultApp = "CD-C_LINK_RESULT";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static string Att(Entity e, string tag) => e.GetAttribute(tag)?.Data.Get(1) as string ?? "";
        private static string Num(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double v) ? v.ToString(Inv) : "0";
        private static string Num(object v) => Convert.ToDouble(v ?? 0.0, Inv).ToString(Inv);
        private static bool On(Entity e, string kind, string net) => string.Equals(e.Layer, kind + "-" + net, StringComparison.OrdinalIgnoreCase);
        private static IEnumerable<Entity> Blocks(Drawing d, string name, string net) =>
            d.Entities.Where(e => !e.Erased && e.Type == "INSERT" && e.BlockName == name && On(e, name.ToUpperInvariant(), net));
        private static IEnumerable<Entity> Pipes(Drawing d, string net) => d.Entities.Where(e => !e.Erased && e.GetXData(ElementApp) != null && On(e, "PIPE", net));

        /// <summary>Writes the EPANET input of network net: junctions (ID, EL, BD), reservoirs (ID, TH), tanks (ID, EL, INITL, MINL, MAXL, D, MINVOL),
        /// pipes (their element data: name, length, diameter, roughness, minor loss, status, end nodes), the head-loss formula of the network's settings. 1 when written.</summary>
        private static int WriteInp(string file, string net)
        {
            Drawing d = Drawing.Current;
            var s = new List<string> { "[TITLE]", net, "", "[JUNCTIONS]" };
            s.AddRange(Blocks(d, "Junc", net).Select(e => Att(e, "ID") + " " + Num(Att(e, "EL")) + " " + Num(Att(e, "BD"))));
            s.AddRange(new[] { "", "[RESERVOIRS]" });
            s.AddRange(Blocks(d, "Resv", net).Select(e => Att(e, "ID") + " " + Num(Att(e, "TH"))));
            s.AddRange(new[] { "", "[TANKS]" });
            s.AddRange(Blocks(d, "Tank", net).Select(e => string.Join(" ", new[] { Att(e, "ID") }.Concat(new[] { "EL", "INITL", "MINL", "MAXL", "D", "MINVOL" }.Select(t => Num(Att(e, t)))))));
            s.AddRange(new[] { "", "[PIPES]" });
            foreach (Entity p in Pipes(d, net))
            {
                var x = p.GetXData(ElementApp);
                s.Add(string.Join(" ", x[0].Value, x[6].Value, x[7].Value, Num(x[1].Value), Num(x[2].Value), Num(x[3].Value), Num(x[4].Value), x[5].Value));
            }
            var set = d.Entities.Select(e => e.GetXData(SettingsApp)).FirstOrDefault(x => x != null && x.Count > 2 && Equals(x[0].Value, net));
            s.AddRange(new[] { "", "[OPTIONS]", "Units LPS", "Headloss " + (set != null ? set[2].Value : "H-W"), "", "[END]" });
            File.WriteAllLines(file, s);
            return 1;
        }

        /// <summary>Reads the report's node and link results into the elements of network net (by ID attribute / pipe name). 1 when read.</summary>
        private static int ImportRpt(string file, string net)
        {
            if (!File.Exists(file)) return 0;
            Drawing d = Drawing.Current;
            var nodes = new Dictionary<string, string[]>();
            var links = new Dictionary<string, string[]>();
            Dictionary<string, string[]> part = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line == "Node Results:") { part = nodes; continue; }
                if (line == "Link Results:") { part = links; continue; }
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (part != null && f.Length >= 5 && double.TryParse(f[1], NumberStyles.Float, Inv, out _)) part[f[0]] = f;
            }
            Item N(string v) => new Item(1040, double.Parse(v, Inv));
            foreach (Entity e in new[] { "Junc", "Resv", "Tank" }.SelectMany(b => Blocks(d, b, net)))
                if (nodes.TryGetValue(Att(e, "ID"), out string[] f)) e.SetXData(NodeResultApp, new List<Item> { N(f[1]), N(f[2]), N(f[3]), new Item(1000, f[4]) });
            foreach (Entity p in Pipes(d, net))
                if (links.TryGetValue(Convert.ToString(p.GetXData(ElementApp)[0].Value, Inv), out string[] f)) p.SetXData(LinkResultApp, new List<Item> { N(f[1]), N(f[2]), N(f[3]), new Item(1000, f[4]) });
            return 1;
        }
    }
}
