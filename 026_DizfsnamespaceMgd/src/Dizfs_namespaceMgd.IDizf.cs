/*
 * Declares the calls for a scan file given by path: general data, point reads over a line and
 * pixel window into an ArrayList, bitmap export, and getters and setters for sampling, distance,
 * rf and angle values.
 */
namespace Dizfs_namespaceMgd {
    using System.Collections;

    public interface IDizf {
        // Methods
        int GetGeneralData(string fullpath);
        /// <summary>
        /// Points go into the caller's ArrayList. The window spans minline to maxline and minpixel
        /// to maxpixel. The last two options are ints, not bools.
        /// </summary>
        int ReadRangePointData(string fullpath, ArrayList pts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask);
        int ReadRangePointData2(string fullAsciiName, ArrayList listpts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask);
        int GetBmpFromRangePoint(string pathName, string fileName, int flags, int minline, int maxline, int minpixel, int maxpixel, int applymask);
        int Getpixnum();
        int Getlinenum();
        int GetImgWidth();
        int GetImgHeight();
        int Getpixsamp();
        int Getlinesamp();
        int Getminrf();
        int Getmaxrf();
        double Getmindist();
        double Getmaxdist();
        double GetHorToAngle();
        double GetHorFromAngle();
        double GetHorPerPixel();
        double GetVertPerPixel();
        double GetVertFromAnglerad();
        /// <summary>
        /// Writes into the array the caller allocates.
        /// </summary>
        void GetRotraMatrix(double[] rotra);
        void Setmindist(double d);
        void Setmaxdist(double d);
        void Setminrf(int p);
        void Setmaxrf(int p);
        void Setpixsamp(int p);
        void Setlinesamp(int p);
    }
}
