// Stand-in for LAStools txt2las: "txt2las -parse <pattern> <file>" turns a text point list into <file>.las.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LasStandIn;

static class Txt2Las
{
    static int Main(string[] args)
    {
        string parse = "xyz", input = null, output = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "-parse" && i + 1 < args.Length) parse = args[++i];
            else if (args[i] == "-i" && i + 1 < args.Length) input = args[++i];
            else if (args[i] == "-o" && i + 1 < args.Length) output = args[++i];
            else if (!args[i].StartsWith("-")) input = args[i];
        }
        if (input == null || !File.Exists(input))
        {
            Console.Error.WriteLine("ERROR: cannot open input file '" + input + "'");
            return 1;
        }
        if (output == null) output = Path.Combine(Path.GetDirectoryName(input), Path.GetFileNameWithoutExtension(input) + ".las");
        bool time = parse.Contains("t"), rgb = parse.Contains("R") || parse.Contains("G") || parse.Contains("B");
        var las = new LasFile((byte)((time ? 1 : 0) + (rgb ? 2 : 0)));
        las.Scale = new[] { 0.01, 0.01, 0.01 };
        las.SystemId = "LAStools";
        las.Software = "txt2las";
        var rows = new List<double[]>();
        foreach (var line in File.ReadLines(input))
        {
            var f = line.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length < parse.Length) continue;
            var v = new double[parse.Length];
            bool ok = true;
            for (int k = 0; k < parse.Length && ok; k++)
                ok = parse[k] == 's' || double.TryParse(f[k], NumberStyles.Float, CultureInfo.InvariantCulture, out v[k]);
            if (ok) rows.Add(v);
        }
        if (rows.Count > 0)
            for (int k = 0; k < 3; k++)
                las.Offset[k] = Math.Floor(rows[0][parse.IndexOf("xyz"[k]) < 0 ? 0 : parse.IndexOf("xyz"[k])] / 1000.0) * 1000.0;
        foreach (var v in rows)
        {
            // Only the x, y, z, i, c, r, n, t and R/G/B columns reach the point. Other txt2las
            // parse letters, such as a (scan angle), p (point source ID) or u (user data), are
            // parsed as numbers and then dropped.
            Func<char, double> get = c => parse.IndexOf(c) < 0 ? 0 : v[parse.IndexOf(c)];
            var p = las.NewPoint(get('x'), get('y'), get('z'));
            p.Intensity = (int)get('i');
            p.Classification = (int)get('c');
            p.ReturnNumber = parse.Contains("r") ? (int)get('r') : 1;
            p.NumberOfReturns = parse.Contains("n") ? (int)get('n') : 1;
            if (time) Array.Copy(BitConverter.GetBytes(get('t')), 0, p.Raw, 20, 8);
            if (rgb)
            {
                int at = time ? 28 : 20;
                Array.Copy(BitConverter.GetBytes((ushort)get('R')), 0, p.Raw, at, 2);
                Array.Copy(BitConverter.GetBytes((ushort)get('G')), 0, p.Raw, at + 2, 2);
                Array.Copy(BitConverter.GetBytes((ushort)get('B')), 0, p.Raw, at + 4, 2);
            }
            las.Points.Add(p);
        }
        las.Write(output);
        Console.WriteLine("txt2las: " + rows.Count + " points written to " + output);
        return 0;
    }
}
