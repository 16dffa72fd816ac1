// Stands in for the EPANET hydraulic engine (toolkit ENopen/ENsolveH/ENreport): a steady solution of a branched network from its .inp, written as EPANET's report tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Epanet
{
    public static class Engine
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Solves the network (flows from the demands summed toward the reservoirs/tanks, head losses by Hazen-Williams or Darcy-Weisbach as
        /// [OPTIONS] Headloss says, heads from the sources down) and writes the report; the errors found (none: empty) are returned and written.</summary>
        public static List<string> Run(string inp, string rpt)
        {
            // Only junctions, reservoirs, tanks, pipes and the Headloss option are read; EPANET
            // also honours pumps, valves, patterns, controls and the other sections.
            var sec = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
            List<string[]> cur = null;
            foreach (string raw in File.ReadAllLines(inp))
            {
                string line = raw.Split(';')[0].Trim();
                if (line.StartsWith("[")) { sec[line.Trim('[', ']')] = cur = new List<string[]>(); continue; }
                if (line.Length > 0 && cur != null) cur.Add(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }
            IEnumerable<string[]> Rows(string s) => sec.TryGetValue(s, out var r) ? r : Enumerable.Empty<string[]>();
            double D(string[] f, int i) => f.Length > i && double.TryParse(f[i], NumberStyles.Float, Inv, out double v) ? v : 0;

            var elev = new Dictionary<string, double>();
            var demand = new Dictionary<string, double>();
            var head = new Dictionary<string, double>();
            foreach (var f in Rows("JUNCTIONS")) { elev[f[0]] = D(f, 1); demand[f[0]] = D(f, 2); }
            foreach (var f in Rows("RESERVOIRS")) { elev[f[0]] = D(f, 1); head[f[0]] = D(f, 1); }
            foreach (var f in Rows("TANKS")) { elev[f[0]] = D(f, 1); head[f[0]] = D(f, 1) + D(f, 2); }
            var pipes = Rows("PIPES").ToList();
            // Flows are taken as L/s and diameters as mm (each divided by 1000) whatever [OPTIONS]
            // Units says, whereas EPANET converts from the declared units.
            bool dw = Rows("OPTIONS").Any(f => f.Length > 1 && f[0].Equals("Headloss", StringComparison.OrdinalIgnoreCase) && f[1].StartsWith("D-W", StringComparison.OrdinalIgnoreCase));

            var errors = new List<string>();
            foreach (var p in pipes)
                if (p.Length < 6 || !elev.ContainsKey(p[1]) || !elev.ContainsKey(p[2])) errors.Add("Error 203: undefined node in link " + p[0]);
            if (head.Count == 0) errors.Add("Error 223: not enough nodes in network (no reservoir or tank)");
            var flow = new Dictionary<string, double>();
            if (errors.Count == 0)
            {
                // Spanning tree from the sources (breadth first); each pipe's flow = the demands beyond it.
                var parent = new Dictionary<string, string[]>();
                // Only a tree is solved: each node takes its flow through one parent pipe, so a
                // pipe closing a loop gets no flow entry, while EPANET balances looped networks.
                var order = new List<string>(head.Keys);
                for (int i = 0; i < order.Count; i++)
                    foreach (var p in pipes.Where(p => (p[1] == order[i] || p[2] == order[i]) && !flow.ContainsKey(p[0])))
                    {
                        string other = p[1] == order[i] ? p[2] : p[1];
                        if (head.ContainsKey(other) || parent.ContainsKey(other)) continue;
                        parent[other] = p;
                        flow[p[0]] = 0;
                        order.Add(other);
                    }
                foreach (string n in elev.Keys.Where(n => !order.Contains(n))) errors.Add("Error 233: node " + n + " is not connected");
                var total = elev.Keys.ToDictionary(n => n, n => demand.TryGetValue(n, out double q) ? q : 0);
                for (int i = order.Count - 1; i >= 0; i--)
                    if (parent.TryGetValue(order[i], out string[] p))
                    {
                        string up = p[1] == order[i] ? p[2] : p[1];
                        flow[p[0]] = (p[2] == order[i] ? 1 : -1) * total[order[i]];
                        total[up] += total[order[i]];
                    }
                foreach (string n in order.Where(n => parent.ContainsKey(n)))
                {
                    string[] p = parent[n];
                    string up = p[1] == n ? p[2] : p[1];
                    head[n] = head[up] - Loss(Math.Abs(flow[p[0]]) / 1000, D(p, 3), D(p, 4) / 1000, D(p, 5), dw);
                }
            }
            var report = new List<string> { "  EPANET stand-in (steady branched solution)", "" };
            if (errors.Count > 0) report.AddRange(errors);
            else
            {
                report.AddRange(new[] { "  Node Results:", "  Node  Demand  Head  Pressure  Quality" });
                // Quality is always printed as 0.00, whereas EPANET reports the simulated quality.
                report.AddRange(elev.Keys.Select(n => string.Format(Inv, "  {0}  {1:0.00}  {2:0.00}  {3:0.00}  0.00", n, demand.TryGetValue(n, out double q) ? q : 0, head[n], head[n] - elev[n])));
                report.AddRange(new[] { "", "  Link Results:", "  Link  Flow  Velocity  Headloss  Status" });
                foreach (var p in pipes)
                {
                    double q = flow[p[0]] / 1000, d = D(p, 4) / 1000, l = D(p, 3);
                    double v = d > 0 ? Math.Abs(q) / (Math.PI * d * d / 4) : 0;
                    // Every link is reported as Open, whereas EPANET prints each link's actual
                    // status.
                    report.Add(string.Format(Inv, "  {0}  {1:0.00}  {2:0.00}  {3:0.00}  Open", p[0], flow[p[0]], v, l > 0 ? Loss(Math.Abs(q), l, d, D(p, 5), dw) / l * 1000 : 0));
                }
            }
            File.WriteAllLines(rpt, report);
            return errors;
        }

        /// <summary>Head loss in m for a flow in m³/s: Hazen-Williams 10.67 L Q^1.852 / (C^1.852 D^4.87), or Darcy-Weisbach with Swamee-Jain's
        /// friction factor (roughness in mm).</summary>
        public static double Loss(double q, double length, double d, double rough, bool darcy)
        {
            if (q <= 0 || d <= 0) return 0;
            if (!darcy) return 10.67 * length * Math.Pow(q, 1.852) / (Math.Pow(rough, 1.852) * Math.Pow(d, 4.87));
            double v = q / (Math.PI * d * d / 4), re = v * d / 1.004e-6;
            double f = 0.25 / Math.Pow(Math.Log10(rough / 1000 / (3.7 * d) + 5.74 / Math.Pow(re, 0.9)), 2);
            return f * length / d * v * v / (2 * 9.81);
        }
    }
}
