// Stand-in for LASzip's laszip64: "laszip64 <file.laz>" writes <file>.las; only uncompressed point data can be unpacked here.
using System;
using System.IO;
using LasStandIn;

static class LasZip
{
    static int Main(string[] args)
    {
        foreach (var input in args)
        {
            if (input.StartsWith("-")) continue;
            var output = Path.Combine(Path.GetDirectoryName(input), Path.GetFileNameWithoutExtension(input) + ".las");
            try
            {
                var las = LasFile.Read(input);
                las.Write(output);
                Console.WriteLine("laszip: " + las.Points.Count + " points written to " + output);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ERROR: " + ex.Message);
                return 1;
            }
        }
        return 0;
    }
}
