// Stand-in for WhiteboxTools (wbt / whitebox_tools): "-r=Tool -v --flag=value ..." runs the named tool on its files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WbtStandIn
{
    /// <summary>
    /// Parses the command line into an Args holding tool parameters, working directory and
    /// verbosity. It then looks the tool up in ToolTable after lowercasing it and stripping
    /// underscores, and runs it, turning any exception into an "Error:" line and exit code 1.
    /// </summary>
    public class Args
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();
        public string WorkDir = "";
        public bool Verbose;

        public string Get(string name, string def = null)
        {
            string v;
            if (!Values.TryGetValue(name, out v) || v == "") return def;
            return v;
        }
        public string File(string name)
        {
            var v = Get(name);
            if (v == null) throw new ArgumentException("The parameter --" + name + " is missing.");
            return Path(v);
        }
        public string Path(string v)
        {
            return System.IO.Path.IsPathRooted(v) || WorkDir == "" ? v : System.IO.Path.Combine(WorkDir, v);
        }
        public List<string> Files(string name)
        {
            return (Get(name) ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Path(s.Trim())).ToList();
        }
        public double Num(string name, double def)
        {
            var v = Get(name);
            return v == null ? def : double.Parse(v, CultureInfo.InvariantCulture);
        }
        public bool Flag(string name) { return Values.ContainsKey(name) && Values[name].ToLowerInvariant() != "false"; }
    }

    static class ToolTable
    {
        public static readonly Dictionary<string, Action<Args>> Tools = new Dictionary<string, Action<Args>>
        {
            { "lidarjoin", LidarTools.Join }, { "lidartile", LidarTools.Tile }, { "filterlidarclasses", LidarTools.FilterClasses },
            { "lidarinfo", LidarTools.Info }, { "lidarthin", LidarTools.Thin }, { "lidartingridding", LidarTools.TinGridding },
            { "cliplidartopolygon", LidarTools.ClipToPolygon }, { "tingridding", LidarTools.TinGriddingVector },
            { "rastersummarystats", Hydro.SummaryStats }, { "contoursfromraster", Hydro.Contours },
            { "mosaic", Hydro.Mosaic }, { "breachdepressions", Hydro.Breach }, { "d8pointer", Hydro.D8Pointer },
            { "d8flowaccumulation", Hydro.D8Accumulation }, { "extractstreams", Hydro.ExtractStreams },
            { "subbasins", Hydro.Subbasins }, { "snappourpoints", Hydro.SnapPourPoints }, { "watershed", Hydro.Watershed },
            { "strahlerstreamorder", Hydro.Strahler }, { "strahlerorderbasins", Hydro.StrahlerBasins },
            { "hortonstreamorder", Hydro.Horton }, { "findmainstem", Hydro.MainStem }, { "hypsometricanalysis", Hydro.Hypsometric },
            { "slope", Hydro.Slope }, { "cliprastertopolygon", Hydro.ClipRaster }, { "streamlinkidentifier", Hydro.LinkId },
            { "streamlinklength", Hydro.LinkLength }, { "streamlinkslope", Hydro.LinkSlope },
            { "rastertovectorpolygons", Hydro.ToPolygons }, { "rasterstreamstovector", Hydro.StreamsToVector },
        };
    }

    static class Program
    {
        static int Main(string[] argv)
        {
            // Started as "<dir>\wbt.exe", Mono takes the folder above as the application base: the
            // libraries beside the program are looked up here instead.
            var exeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var f = Path.Combine(exeDir, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return File.Exists(f) ? System.Reflection.Assembly.LoadFrom(f) : null;
            };
            return Run(argv);
        }

        static int Run(string[] argv)
        {
            var a = new Args();
            string tool = null;
            for (int i = 0; i < argv.Length; i++)
            {
                var arg = argv[i].Replace("\"", "").Replace("'", "");
                int eq = arg.IndexOf('=');
                var flag = (eq > 0 ? arg.Substring(0, eq) : arg).ToLowerInvariant().TrimStart('-');
                string val = eq > 0 ? arg.Substring(eq + 1) : (i + 1 < argv.Length && !argv[i + 1].StartsWith("-") ? argv[++i].Replace("\"", "") : "");
                if (flag == "r" || flag == "run") tool = val;
                else if (flag == "v") a.Verbose = true;
                else if (flag == "wd" || flag == "cd") a.WorkDir = val;
                else if (flag == "version") { Console.WriteLine("WhiteboxTools stand-in"); return 0; }
                else a.Values[flag] = val;
            }
            Action<Args> run;
            // Only the tools listed in ToolTable are known, so any other WhiteboxTools tool name
            // ends here with exit code 1.
            if (tool == null || !ToolTable.Tools.TryGetValue(tool.Replace("_", "").ToLowerInvariant(), out run))
            {
                Console.WriteLine("Unrecognized tool name " + tool + ".");
                return 1;
            }
            if (a.Verbose)
            {
                Console.WriteLine("***" + new string('*', tool.Length + 12));
                Console.WriteLine("* Welcome to " + tool + " *");
                Console.WriteLine("***" + new string('*', tool.Length + 12));
            }
            var watch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                run(a);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return 1;
            }
            if (a.Verbose) Console.WriteLine("Elapsed Time (excluding I/O): " + watch.ElapsedMilliseconds + "ms");
            return 0;
        }

        public static void Log(Args a, string s) { if (a.Verbose) Console.WriteLine(s); }
    }
}
