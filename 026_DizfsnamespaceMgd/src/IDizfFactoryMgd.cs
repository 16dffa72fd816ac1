// Stand-in for the native Z+F .zfs reader behind the factory: the format's reader is not here, so every scan refuses to open.
using System.Collections;

namespace Dizfs_namespaceMgd
{
    /// <summary>Gives the .zfs scan readers.</summary>
    public class IDizfFactoryMgd
    {
        static IDizfFactoryMgd _factory;

        public static IDizfFactoryMgd getFactory() => _factory ?? (_factory = new IDizfFactoryMgd());

        public IDizf getDizf() => new NoZfsReader();
    }

    /// <summary>A reader that reads no scan: GetGeneralData gives 0 (read error) and nothing else is filled.</summary>
    internal sealed class NoZfsReader : IDizf
    {
        public int GetGeneralData(string fullpath) => 0;
        public int ReadRangePointData(string fullpath, ArrayList pts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask) => 0;
        public int ReadRangePointData2(string fullAsciiName, ArrayList listpts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask) => 0;
        public int GetBmpFromRangePoint(string pathName, string fileName, int flags, int minline, int maxline, int minpixel, int maxpixel, int applymask) => 0;
        public int Getpixnum() => 0;
        public int Getlinenum() => 0;
        public int GetImgWidth() => 0;
        public int GetImgHeight() => 0;
        public int Getpixsamp() => 0;
        public int Getlinesamp() => 0;
        public int Getminrf() => 0;
        public int Getmaxrf() => 0;
        public double Getmindist() => 0;
        public double Getmaxdist() => 0;
        public double GetHorToAngle() => 0;
        public double GetHorFromAngle() => 0;
        public double GetHorPerPixel() => 0;
        public double GetVertPerPixel() => 0;
        public double GetVertFromAnglerad() => 0;
        public void GetRotraMatrix(double[] rotra) { }
        public void Setmindist(double d) { }
        public void Setmaxdist(double d) { }
        public void Setminrf(int p) { }
        public void Setmaxrf(int p) { }
        public void Setpixsamp(int p) { }
        public void Setlinesamp(int p) { }
    }
}
