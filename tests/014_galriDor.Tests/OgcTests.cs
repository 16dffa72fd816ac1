/*
 * Each test runs the program in a child process with a scenario name and a command-line switch,
 * then checks the files it saved under the data directory. The child's messages are joined into
 * the assertion text, so a failure shows the log. Fresh deletes an output folder beforehand so
 * files left by earlier runs cannot satisfy the checks.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace galriDor.Tests
{
    public class OgcTests
    {
        /// <summary>
        /// Deletes the folder and everything under it if it exists; the empty array it returns is
        /// ignored by its callers.
        /// </summary>
        static string[] Fresh(string folder)
        {
            string d = Data.Saved(folder);
            if (Directory.Exists(d)) Directory.Delete(d, true);
            return new string[0];
        }

        [Fact]
        public void Wms_DownloadsMapAndLegends()
        {
            Fresh("wms");
            var msgs = Child.Run("wms", "-wms_service");
            // Only file names are kept, sorted, so the checks below match by name.
            var files = Directory.GetFiles(Data.Saved("wms")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.True(files.Length > 0, string.Join("|", msgs));
            Assert.Contains("wms_1x1_roads.png", files);
            using (var img = System.Drawing.Image.FromFile(Path.Combine(Data.Saved("wms"), "wms_1x1_roads.png"))) Assert.Equal(1024, img.Width);
            Assert.Contains(files, n => n.StartsWith("wms_Legend_roads"));
        }

        [Fact]
        public void Wms_LayerWithoutStyles_DownloadsMapInTheDefaultStyle()
        {
            Fresh("wms");
            var msgs = Child.Run("wms-nostyle", "-wms_service");
            Assert.True(File.Exists(Path.Combine(Data.Saved("wms"), "wms_1x1_roads.png")), string.Join("|", msgs));
        }

        [Fact]
        public void Wcs_DownloadsGeoTiffCoverage()
        {
            var msgs = Child.Run("wcs", "-wcs_service");
            string tif = Path.Combine(Data.Saved("wcs"), "wcs_img_1x1.tif");
            Assert.True(File.Exists(tif), string.Join("|", msgs));
            // The scenario's box spans 1000 by 500, so 100 columns by 50 rows means 10-unit cells.
            // The first cell's centre is then x 2380005, y 5060495, giving 800.05 and 302.475 in
            // the formula below.
            var r = DotSpatial.Data.Raster.Open(tif);
            Assert.Equal(100, r.NumColumns);
            Assert.Equal(50, r.NumRows);
            // z = (x - 2300000) / 100 + (y - 5000000) / 200 at the first cell's centre
            Assert.Equal(800.05 + 302.475, r.Value[0, 0], 2);
        }

        [Fact]
        public void Wfs_ImportsFeaturesAsShape()
        {
            var msgs = Child.Run("wfs", "-wfs_service");
            Assert.Equal("FEATURE", Data.Interop()[0]);
            var fs = DotSpatial.Data.FeatureSet.Open(Data.Saved("wfs_import.shp"));
            Assert.Equal(4, fs.Features.Count);
        }

        [Fact]
        public void Wfs_WithoutServicesFile_Warns()
        {
            // The exact sequence is required: the warning, then a count of 0, with no other
            // messages.
            Assert.Equal(new[] { "WFS services file not found!", "SERVICES 0" }, Child.Run("wfs-nofile", "-wfs_service"));
        }

        [Fact]
        public void Ctrn_DownloadsSheetsThroughTheProxy()
        {
            Fresh("CTRN");
            var msgs = Child.Run("ctrn25000", "-wfs_FVG_CTRN_25000");
            Assert.Contains("Download process terminated!", msgs);
            // Sheets may be saved with either case of the zip extension in any subfolder, so both
            // patterns are searched recursively.
            Assert.NotEmpty(Directory.GetFiles(Data.Saved("CTRN"), "*.zip", SearchOption.AllDirectories).Concat(Directory.GetFiles(Data.Saved("CTRN"), "*.ZIP", SearchOption.AllDirectories)));
            // Clearing between runs keeps the 5000 check from seeing files from the 25000 run.
            Fresh("CTRN");
            msgs = Child.Run("ctrn5000", "-wfs_FVG_CTRN_5000");
            Assert.Contains("Download process terminated!", msgs);
            Assert.NotEmpty(Directory.GetFiles(Data.Saved("CTRN"), "*", SearchOption.AllDirectories));
        }
    }
}
