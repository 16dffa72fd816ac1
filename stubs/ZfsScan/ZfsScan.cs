// Stand-in for the scanner maker's native .zfs scan reader (the IDizf that 026's factory hands out), reading a plain
// stand-in scan file in its place. The stand-in scan is text (numbers separated by blanks or line ends, '.' decimals):
//   lines pixels                                   the scan's size: lines (head steps) of pixels (mirror steps) each
//   horFrom horPerLine vertFrom vertPerPixel        radians: the first line's horizontal angle and the step per line,
//                                                   the first pixel's vertical angle (from the zenith) and the step per pixel
//   then, line after line (pixel 0 .. pixels-1 of line 0, then of line 1 ...), one "range reflectance" pair per pixel:
//   the range in metres (0 or less: no return) and the reflectance (an integer).
// A pixel's point, in the scan's own frame (x along the first line, z up): with h = line * horPerLine and
// v = vertFrom + pixel * vertPerPixel, (r sin v cos h, r sin v sin h, r cos v). The scan's rotation matrix turns that
// frame by horFrom about z into the scanner's frame (its horizontal zero on x). The picture (GetBmpFromRangePoint)
// has one row per line and one column per pixel, grey from the reflectance.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Dizfs_namespaceMgd
{
    /// <summary>A stand-in scan read whole from its file; the min/max settings start at the file's own range and reflectance limits.</summary>
    internal sealed class ZfsScan : IDizf
    {
        string _file;
        int _lines, _pixels, _minrf, _maxrf, _pixsamp = 1, _linesamp = 1;
        double _horFrom, _horStep, _vertFrom, _vertStep, _mindist, _maxdist;
        double[] _range;
        int[] _rf;

        /// <summary>Reads the file's header and pixels; 1 when read, 0 when it is missing or not a stand-in scan.</summary>
        public int GetGeneralData(string fullpath)
        {
            try
            {
                string[] f = File.ReadAllText(fullpath).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                Func<int, double> num = i => double.Parse(f[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                int lines = (int)num(0), pixels = (int)num(1), n = lines * pixels;
                if (lines <= 0 || pixels <= 0 || f.Length != 6 + 2 * n) return 0;
                _range = new double[n];
                _rf = new int[n];
                for (int i = 0; i < n; i++) { _range[i] = num(6 + 2 * i); _rf[i] = (int)num(7 + 2 * i); }
                _lines = lines; _pixels = pixels;
                _horFrom = num(2); _horStep = num(3); _vertFrom = num(4); _vertStep = num(5);
                double[] hits = _range.Where(r => r > 0).DefaultIfEmpty(0).ToArray();
                _mindist = hits.Min(); _maxdist = hits.Max();
                _minrf = _rf.Min(); _maxrf = _rf.Max();
                _file = fullpath;
                return 1;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is OverflowException)
            {
                return 0;
            }
        }

        /// <summary>Whether the pixel is taken: flags 5 takes every pixel, other flags only those with a return; applymask
        /// also leaves out those outside the min/max range and reflectance.</summary>
        bool Taken(int i, int flags, int applymask) =>
            (flags == 5 || _range[i] > 0) && (applymask == 0 || (_range[i] >= _mindist && _range[i] <= _maxdist && _rf[i] >= _minrf && _rf[i] <= _maxrf));

        /// <summary>Appends the points (IDizf_pt) of lines minline..maxline-1 and pixels minpixel..maxpixel-1 (within the scan,
        /// every linesamp-th line and pixsamp-th pixel), in the scanner's frame when withRotoTrans is 1; returns how many.</summary>
        public int ReadRangePointData(string fullpath, ArrayList pts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask)
        {
            if (fullpath != _file && GetGeneralData(fullpath) == 0) return 0;
            double turn = withRotoTrans == 1 ? _horFrom : 0;
            int n = 0;
            for (int l = Math.Max(0, minline); l < Math.Min(_lines, maxline); l += _linesamp)
                for (int p = Math.Max(0, minpixel); p < Math.Min(_pixels, maxpixel); p += _pixsamp)
                {
                    int i = l * _pixels + p;
                    if (!Taken(i, flags, applymask)) continue;
                    double r = _range[i], h = turn + l * _horStep, v = _vertFrom + p * _vertStep;
                    var pt = new ZfsPoint();
                    pt.setcoord(r * Math.Sin(v) * Math.Cos(h), r * Math.Sin(v) * Math.Sin(h), r * Math.Cos(v));
                    pt.setrf(Grey(_rf[i]));
                    pts.Add(pt);
                    n++;
                }
            return n;
        }

        /// <summary>The stand-in scan is itself a text file: the same read.</summary>
        public int ReadRangePointData2(string fullAsciiName, ArrayList listpts, int flags, int minline, int maxline, int minpixel, int maxpixel, int withRotoTrans, int applymask) =>
            ReadRangePointData(fullAsciiName, listpts, flags, minline, maxline, minpixel, maxpixel, withRotoTrans, applymask);

        int Grey(int rf) => _maxrf > _minrf ? Math.Max(0, Math.Min(255, (rf - _minrf) * 255 / (_maxrf - _minrf))) : 255;

        /// <summary>Writes pathName\fileName.bmp of the scan pathName\fileName.zfs: the window's lines as rows and pixels as
        /// columns, grey from the reflectance between the min/max reflectance; pixels not taken are black. 1 when written.</summary>
        public int GetBmpFromRangePoint(string pathName, string fileName, int flags, int minline, int maxline, int minpixel, int maxpixel, int applymask)
        {
            string scan = pathName + "\\" + fileName + ".zfs";
            if (scan != _file && GetGeneralData(scan) == 0) return 0;
            int l0 = Math.Max(0, minline), l1 = Math.Min(_lines, maxline), p0 = Math.Max(0, minpixel), p1 = Math.Min(_pixels, maxpixel);
            if (l1 <= l0 || p1 <= p0) return 0;
            using (var bmp = new Bitmap(p1 - p0, l1 - l0, PixelFormat.Format24bppRgb))
            {
                for (int l = l0; l < l1; l++)
                    for (int p = p0; p < p1; p++)
                    {
                        int i = l * _pixels + p, g = Taken(i, flags, applymask) ? Grey(_rf[i]) : 0;
                        bmp.SetPixel(p - p0, l - l0, Color.FromArgb(g, g, g));
                    }
                using (var s = File.Create(pathName + "\\" + fileName + ".bmp")) bmp.Save(s, ImageFormat.Bmp);
            }
            return 1;
        }

        public int Getpixnum() => _pixels;
        public int Getlinenum() => _lines;
        /// <summary>The picture's size: a column per pixel, a row per line.</summary>
        public int GetImgWidth() => _pixels;
        public int GetImgHeight() => _lines;
        public int Getpixsamp() => _pixsamp;
        public int Getlinesamp() => _linesamp;
        public int Getminrf() => _minrf;
        public int Getmaxrf() => _maxrf;
        public double Getmindist() => _mindist;
        public double Getmaxdist() => _maxdist;
        public double GetHorFromAngle() => _horFrom;
        public double GetHorToAngle() => _horFrom + _lines * _horStep;
        public double GetHorPerPixel() => _horStep;
        public double GetVertPerPixel() => _vertStep;
        public double GetVertFromAnglerad() => _vertFrom;

        /// <summary>The 4x4 matrix by rows from the scan's frame to the scanner's: the turn by horFrom about z.</summary>
        public void GetRotraMatrix(double[] rotra)
        {
            double c = Math.Cos(_horFrom), s = Math.Sin(_horFrom);
            new[] { c, -s, 0, 0, s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }.CopyTo(rotra, 0);
        }

        public void Setmindist(double d) => _mindist = d;
        public void Setmaxdist(double d) => _maxdist = d;
        public void Setminrf(int p) => _minrf = p;
        public void Setmaxrf(int p) => _maxrf = p;
        public void Setpixsamp(int p) => _pixsamp = Math.Max(1, p);
        public void Setlinesamp(int p) => _linesamp = Math.Max(1, p);
    }

    /// <summary>A scan point: coordinates and colour (the reflectance's grey).</summary>
    internal sealed class ZfsPoint : IDizf_pt
    {
        double _x, _y, _z;
        byte _r, _g, _b;

        public void getcoord(double[] coo) { coo[0] = _x; coo[1] = _y; coo[2] = _z; }
        public unsafe void getxyz(double* x, double* y, double* z) { *x = _x; *y = _y; *z = _z; }
        public void setcoord(double x, double y, double z) { _x = x; _y = y; _z = z; }
        public void getrgb(int[] rgb) { rgb[0] = _r; rgb[1] = _g; rgb[2] = _b; }
        public unsafe void getrgb3(byte* r, byte* g, byte* b) { *r = _r; *g = _g; *b = _b; }
        public void getrgb3int(ref int r, ref int g, ref int b) { r = _r; g = _g; b = _b; }
        public int rgb() => (_r << 16) | (_g << 8) | _b;
        public void setrgb(byte r, byte g, byte b) { _r = r; _g = g; _b = b; }
        public void setrgb_i(int rgb) => setrgb((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        public void setrf(int p) => setrgb((byte)p, (byte)p, (byte)p);
    }
}
