// Stand-in for edizfs.exe, the suite's helper program that 033 launches beside its assembly to make a scan's picture
// through the scan reader (here the stand-in reader of stubs/ZfsScan).
using System;
using System.Globalization;
using Dizfs_namespaceMgd;

namespace Edizfs
{
    public static class Program
    {
        /// <summary>edizfs GetBmpFromRangePoint "folder" "name" opentype minline maxline minpixel maxpixel applyfilter: writes
        /// folder\name.bmp from folder\name.zfs. The exit code is 1 when written, 0 otherwise.</summary>
        public static int Main(string[] args)
        {
            if (args.Length != 9 || args[0] != "GetBmpFromRangePoint")
            {
                Console.Error.WriteLine("edizfs GetBmpFromRangePoint folder name opentype minline maxline minpixel maxpixel applyfilter");
                return 0;
            }
            int[] n = new int[6];
            for (int i = 0; i < 6; i++) n[i] = int.Parse(args[3 + i], CultureInfo.InvariantCulture);
            IDizf scan = IDizfFactoryMgd.getFactory().getDizf();
            if (scan.GetGeneralData(args[1] + "\\" + args[2] + ".zfs") == 0)
            {
                Console.Error.WriteLine("Error in reading " + args[1] + "\\" + args[2] + ".zfs");
                return 0;
            }
            return scan.GetBmpFromRangePoint(args[1], args[2], n[0], n[1], n[2], n[3], n[4], n[5]);
        }
    }
}
