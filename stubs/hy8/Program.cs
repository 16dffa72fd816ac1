// Stands in for HY-8 (hy8.exe, the FHWA culvert hydraulics program) that 011 launches on a culvert's .hy8 project file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Hy8
{
    /// <summary>Reads the project file given (US units: ft, cfs), computes the culvert's headwater over the discharge
    /// range (inlet control as an orifice, outlet control as full flow with entrance and friction losses over the
    /// tailwater from Manning normal depth in the channel) and the discharge at which the road crest is overtopped,
    /// writes them to &lt;project&gt;.txt in the working folder and saves the project file back (CRLF, as a Windows program).</summary>
    public static class Program
    {
        const double G = 32.174;
        static readonly CultureInfo Ci = CultureInfo.InvariantCulture;

        public static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0].Trim('"')))
            {
                Console.Error.WriteLine("hy8: no project file");
                return 1;
            }
            string path = args[0].Trim('"');
            string[] lines = File.ReadAllLines(path);
            var keys = new Dictionary<string, double[]>();
            foreach (string l in lines)
            {
                string[] f = l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length > 1 && char.IsLetter(f[0][0]) && !keys.ContainsKey(f[0]))
                    keys[f[0]] = f.Skip(1).Select(s => double.TryParse(s, NumberStyles.Float, Ci, out double v) ? v : double.NaN).ToArray();
            }
            double[] q = Get(keys, "DISCHARGERANGE", 3), barrel = Get(keys, "BARRELDATA", 3), inv = Get(keys, "INVERTDATA", 4),
                     ch = Get(keys, "CHANNELGEOMETRY", 5), road = Get(keys, "ROADWAYSECDATA", 2);
            var c = new Culvert
            {
                Box = Get(keys, "CULVERTSHAPE", 1)[0] == 2,
                Span = barrel[0], Rise = barrel[1], N = barrel[2],
                Barrels = Math.Max(1, (int)(keys.ContainsKey("NUMBEROFBARRELS") ? keys["NUMBEROFBARRELS"][0] : 1)),
                InletElev = inv[1], Length = Math.Sqrt(Math.Pow(inv[2] - inv[0], 2) + Math.Pow(inv[1] - inv[3], 2)), OutletElev = inv[3],
                ChW = ch[0], ChM = ch[1], ChS = ch[2], ChN = ch[3], ChInvert = ch[4],
                Crest = road[1],
            };
            var report = new StringBuilder();
            report.Append("HY-8 culvert summary: ").Append(Path.GetFileNameWithoutExtension(path)).Append("\r\n");
            report.Append("Discharge(cfs)\tHeadwater elev(ft)\tControl\tTailwater depth(ft)\tOutlet velocity(ft/s)\r\n");
            for (int i = 0; i <= 10; i++)
            {
                double flow = q[0] + (q[2] - q[0]) * i / 10.0;
                double hw = c.Headwater(flow, out string control, out double tw, out double v);
                report.Append(string.Format(Ci, "{0:F2}\t{1:F2}\t{2}\t{3:F2}\t{4:F2}\r\n", flow, hw, control, tw, v));
            }
            double design = c.Headwater(q[1], out string dc, out _, out _);
            report.Append(string.Format(Ci, "Design discharge {0:F2} cfs: headwater {1:F2} ft ({2})\r\n", q[1], design, dc));
            report.Append(string.Format(Ci, "Overtopping discharge: {0:F2} cfs (road crest {1:F2} ft)\r\n", c.Capacity(), c.Crest));
            string name = Path.GetFileNameWithoutExtension(path) + ".txt";
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), name), report.ToString());
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
            return 0;
        }

        static double[] Get(Dictionary<string, double[]> keys, string key, int n)
        {
            if (!keys.TryGetValue(key, out double[] v) || v.Length < n || v.Take(n).Any(double.IsNaN))
                throw new InvalidDataException("hy8: missing or bad " + key);
            return v;
        }

        class Culvert
        {
            public bool Box;
            public double Span, Rise, N, InletElev, OutletElev, Length, ChW, ChM, ChS, ChN, ChInvert, Crest;
            public int Barrels;

            double Area => Box ? Span * Rise : Math.PI * Rise * Rise / 4;
            double Radius => Box ? Span * Rise / (2 * (Span + Rise)) : Rise / 4;

            /// <summary>Normal depth in the tailwater channel (trapezoid b, side slope m) by Manning, by bisection.</summary>
            public double Tailwater(double q)
            {
                if (q <= 0 || ChS <= 0) return 0;
                double lo = 0, hi = 100;
                for (int i = 0; i < 100; i++)
                {
                    double y = (lo + hi) / 2, a = (ChW + ChM * y) * y, p = ChW + 2 * y * Math.Sqrt(1 + ChM * ChM);
                    double qy = p > 0 ? 1.486 / ChN * a * Math.Pow(a / p, 2.0 / 3) * Math.Sqrt(ChS) : 0;
                    if (qy < q) lo = y; else hi = y;
                }
                return (lo + hi) / 2;
            }

            /// <summary>Headwater elevation for the total discharge: the higher of inlet control (orifice, Cd 0.6, over the
            /// barrel's mid-height) and outlet control (full barrel, entrance loss 0.5, exit loss 1, friction by Manning).</summary>
            public double Headwater(double q, out string control, out double tw, out double v)
            {
                tw = Tailwater(q);
                double qb = q / Barrels;
                v = qb / Area;
                double inlet = InletElev + (qb > 0 ? Rise / 2 + Math.Pow(qb / (0.6 * Area), 2) / (2 * G) : 0);
                double tailElev = Math.Max(ChInvert + tw, OutletElev + (qb > 0 ? Rise : 0));
                double losses = (1 + 0.5 + 29 * N * N * Length / Math.Pow(Radius, 4.0 / 3)) * v * v / (2 * G);
                double outlet = qb > 0 ? tailElev + losses : InletElev;
                control = inlet >= outlet ? "Inlet" : "Outlet";
                return Math.Max(inlet, outlet);
            }

            /// <summary>The discharge at which the headwater reaches the road crest.</summary>
            public double Capacity()
            {
                double lo = 0, hi = 1;
                while (Headwater(hi, out _, out _, out _) < Crest && hi < 1e7) hi *= 2;
                for (int i = 0; i < 100; i++)
                {
                    double m = (lo + hi) / 2;
                    if (Headwater(m, out _, out _, out _) < Crest) lo = m; else hi = m;
                }
                return (lo + hi) / 2;
            }
        }
    }
}
