// Stands in for the Google Earth COM API (EARTHLib): the view that the running googleearth stand-in publishes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace EARTHLib
{
    public interface IPointOnTerrainGE
    {
        double Latitude { get; }
        double Longitude { get; }
        double Altitude { get; }
    }

    class PointOnTerrainGE : IPointOnTerrainGE
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
    }

    /// <summary>The running program's view: its image and the lon/lat box it covers; the terrain rises evenly from
    /// the south-west corner's altitude to the north-east corner's.</summary>
    public class ApplicationGEClass
    {
        readonly string image;
        readonly double west, south, east, north, altSW, altNE;

        public ApplicationGEClass()
        {
            string view = Path.Combine(Path.GetTempPath(), "googleearth.view");
            string[] lines = File.Exists(view) ? File.ReadAllLines(view) : new string[0];
            if (lines.Length < 4 || !Directory.Exists("/proc/" + lines[0].Trim()))
                throw new COMException("Google Earth is not running", unchecked((int)0x800401E3));
            image = lines[1];
            double[] box = lines[2].Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            double[] alt = lines[3].Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            west = box[0]; south = box[1]; east = box[2]; north = box[3]; altSW = alt[0]; altNE = alt[1];
        }

        public int IsInitialized() { return 1; }

        /// <summary>Writes the view as a JPEG image (quality 0..100).</summary>
        public void SaveScreenShot(string fileName, int quality)
        {
            using (var bmp = new Bitmap(image))
            {
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var p = new EncoderParameters(1);
                p.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                bmp.Save(fileName, jpeg, p);
            }
        }

        /// <summary>The terrain point under screen coordinates (-1,-1 bottom left .. 1,1 top right).</summary>
        public IPointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screen_x, double screen_y)
        {
            double fx = (screen_x + 1) / 2, fy = (screen_y + 1) / 2;
            return new PointOnTerrainGE
            {
                Longitude = west + (east - west) * fx,
                Latitude = south + (north - south) * fy,
                Altitude = altSW + (altNE - altSW) * (fx + fy) / 2,
            };
        }
    }
}
