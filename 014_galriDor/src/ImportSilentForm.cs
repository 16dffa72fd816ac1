using System;
using System.IO;
using System.Windows.Forms;
using DotSpatial.Data;

namespace galriDor
{
    /// <summary>
    /// The switches that work without a window: -tfw writes the world file of a raster, -RCONVERT
    /// writes a raster in the format its output name gives (.tif or .asc).
    /// </summary>
    public class ImportSilentForm
    {
        /// <summary>Writes &lt;name&gt;.tfw beside the raster, in the same line order as ImportForm's.</summary>
        public int CreateWorldFile(string rasterFile)
        {
            if (!File.Exists(rasterFile))
            {
                MessageBox.Show("Invalid path!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            IRaster raster = Raster.Open(rasterFile);
            int index = raster.Filename.LastIndexOf(".");
            double[] coeffs = raster.Bounds.AffineCoefficients;
            using (StreamWriter sw = new StreamWriter(raster.Filename.Substring(0, index) + ".tfw"))
            {
                sw.WriteLine(coeffs[1]);
                sw.WriteLine(coeffs[2]);
                sw.WriteLine(coeffs[4]);
                sw.WriteLine(coeffs[5]);
                sw.WriteLine(coeffs[0]);
                sw.WriteLine(coeffs[3]);
            }
            raster.Close();
            return 1;
        }

        public int RasterConverter(string inFile, string outFile)
        {
            if (!File.Exists(inFile))
            {
                MessageBox.Show("Invalid path!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            IRaster src = Raster.Open(inFile);
            IRaster dst = Raster.CreateRaster(outFile, null, src.NumColumns, src.NumRows, 1, src.DataType, new string[1]);
            dst.Bounds = src.Bounds.Copy();
            dst.NoDataValue = src.NoDataValue;
            dst.Projection = src.Projection;
            for (int r = 0; r < src.NumRows; r++)
                for (int c = 0; c < src.NumColumns; c++)
                    dst.Value[r, c] = src.Value[r, c];
            dst.Save();
            dst.Close();
            return 1;
        }
    }
}
