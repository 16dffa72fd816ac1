/*
 * Runs each galriDor scenario in a child process through Child.Run, with a scenario name and the
 * program's arguments. The tests then check what the run leaves: the binary point file, the
 * interop lines, shapefiles, images, text files, or the messages the child prints. The expected
 * numbers fit a DEM of 10 columns and 8 rows of 10 m cells, with its top-left corner at
 * 2380000,5060080 and z = row + 2 * column. import.bin starts with the row and column counts as
 * two Int32 and the no-data value as a double, 16 bytes in all. After that come 27 bytes per cell,
 * beginning with the cell's x, y and z doubles.
 */
using System;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using Xunit;

namespace galriDor.Tests
{
    public class FileJobTests
    {
        [Fact]
        public void NoArgument_ExitsAtOnce()
        {
            // With no argument the program ends at once and the child prints no message.
            Assert.Empty(Child.Run("plain"));
        }

        [Fact]
        public void DemPoints_WritesImportBinAndInterop()
        {
            Child.Run("import", Data.Dem());
            using (var br = new BinaryReader(File.OpenRead(Data.Saved("import.bin"))))
            {
                // The header holds 8 rows, then 10 columns.
                Assert.Equal(8, br.ReadInt32());
                Assert.Equal(10, br.ReadInt32());
                Assert.Equal(-9999, br.ReadDouble());
                // 80 cells of 27 bytes follow the 16-byte header.
                Assert.Equal(16 + 80 * 27, br.BaseStream.Length);
                // first cell: centre of the top-left cell, z = 0
                Assert.Equal(2380005, br.ReadDouble());
                // The top row's centres lie at 5060080 - 10 / 2.
                Assert.Equal(5060075, br.ReadDouble());
                Assert.Equal(0, br.ReadDouble());
                // Cell 13 is 1 * 10 + 3, and the extra 16 bytes skip x and y; its z is 1 + 2 * 3 =
                // 7.
                br.BaseStream.Position = 16 + 27 * 13 + 16; // row 1, column 3
                Assert.Equal(7, br.ReadDouble());
            }
            Assert.Equal(new[] { "POINTS", "0" }, Data.Interop());
        }

        [Fact]
        public void DemPoints_OfASelection_HeaderCountsTheCellsWritten()
        {
            // The select scenario drags a rectangle over the map before importing, so only the
            // cells inside are written.
            Child.Run("select", Data.Dem("dems.tif"));
            using (var br = new BinaryReader(File.OpenRead(Data.Saved("import.bin"))))
            {
                // rows 1 to 4 and columns 1 to 4, both ends included
                Assert.Equal(new[] { 4, 4 }, new[] { br.ReadInt32(), br.ReadInt32() });
                Assert.Equal(-9999, br.ReadDouble());
                // The file holds 4 * 4 = 16 cells, so the header counts the cells written, not the
                // whole grid.
                Assert.Equal(16 + 16 * 27, br.BaseStream.Length);
                // For row 1, column 1 the centre is 2380000 + 15, 5060080 - 15, and z = 1 + 2 = 3.
                Assert.Equal(new double[] { 2380015, 5060065, 3 }, new[] { br.ReadDouble(), br.ReadDouble(), br.ReadDouble() });
            }
        }

        [Fact]
        public void Contours_ComputedAndImported()
        {
            // The scenario enters an interval of 4 in the contour dialog.
            Child.Run("contours", Data.Dem("demc.tif"));
            Assert.Equal("CONTOURS", Data.Interop()[0]);
            var fs = FeatureSet.Open(Data.Saved("wfs_import.shp"));
            Assert.Equal(FeatureType.Line, fs.FeatureType);
            var values = fs.Features.Select(f => Convert.ToDouble(f.DataRow["Value"])).Distinct().OrderBy(v => v).ToArray();
            // The lines fall at the multiples of 4 inside the data range 0..25; no line is drawn
            // at 0.
            Assert.Equal(new double[] { 4, 8, 12, 16, 20, 24 }, values);
            var colors = File.ReadAllLines(Data.Saved("contour_colors.txt"));
            Assert.Equal(7, colors.Length); // levels 0, 4 ... 24 over the data range 0..25
            Assert.StartsWith("0;", colors[0]);
        }

        [Fact]
        public void ShapeImport_CopiesToWfsImport()
        {
            // Data.Shape with true writes a one-feature polygon shapefile whose NAME is 'one'.
            string shp = Data.Shape(Data.Temp("poly.shp"), true);
            Child.Run("import", "-SHP_import", shp);
            // The kind FEATURE leads the list, and the layer name taken from poly.shp ends it.
            Assert.Equal(new[] { "FEATURE", "0", "255", "255", "255", "poly" }, Data.Interop());
            var fs = FeatureSet.Open(Data.Saved("wfs_import.shp"));
            Assert.Single(fs.Features);
            Assert.Equal("one", fs.Features[0].DataRow["NAME"]);
        }

        [Fact]
        public void CalcDem_Drapes3DPolylines()
        {
            string dem = Data.Dem("demd.tif");
            // The line shapefile must be in the DataSupport folder next to the data, and the
            // draped result is written there too.
            Directory.CreateDirectory(Path.Combine(Data.Dir, "DataSupport"));
            Data.Shape(Path.Combine(Data.Dir, "DataSupport", "cdlines.shp"), false);
            Child.Run("import", "-CALCDEM", dem);
            var lines = File.ReadAllLines(Path.Combine(Data.Dir, "DataSupport", "cdlines3D.txt"));
            Assert.Equal("newpoly", lines[0]);
            // 90 m east at 10 m steps (10 samples) then 70 m south (8 samples)
            Assert.Equal(1 + 10 + 8, lines.Length);
            // The first sample is the line's start: the top-left cell centre, with z 0.
            Assert.Equal(new double[] { 2380005, 5060075, 0 }, lines[1].Split(';').Select(double.Parse).ToArray());
            var last = lines.Last().Split(';').Select(double.Parse).ToArray();
            // The last sample is the bottom-right centre, row 7, column 9, so z = 7 + 2 * 9 = 25;
            // x and y are compared to six decimals because stepping accumulates rounding.
            Assert.Equal(2380095, last[0], 6); Assert.Equal(5060005, last[1], 6); Assert.Equal(18 + 7, last[2]);
            Assert.Equal("CALCDEM", Data.Interop()[0]);
        }

        [Fact]
        public void ImageExport_WritesResImageCornersAndLegend()
        {
            string dem = Data.Dem("demi.tif");
            Child.Run("image", dem);
            string dir = Path.GetDirectoryName(dem);
            // The scenario sets the multiplier to 2, so the 10 columns become 20 pixels.
            using (var img = System.Drawing.Image.FromFile(Path.Combine(dir, "demi_res.tif"))) Assert.Equal(20, img.Width);
            // The corners come in the order top-left, bottom-left, bottom-right of the whole 100
            // by 80 m extent.
            Assert.Equal(new[] { "2380000;5060080", "2380000;5060000", "2380100;5060000" }, File.ReadAllLines(Path.Combine(dir, "demi_res.txt")));
            Assert.Equal(new[] { "IMAGE", "0", dir, "demi_res.tif" }, Data.Interop());
            Assert.Equal(2, File.ReadAllLines(Data.Saved("legend_colors.txt")).Length);
        }

        [Fact]
        public void Ecw_ImportWritesMapFiles()
        {
            string img = Data.Rgb("ortho.tif");
            Child.Run("ecw", "-ECW", img);
            // The corner lines follow the same top-left, bottom-left, bottom-right order as the
            // image export.
            Assert.Equal(new[] { "1000;2000", "1000;1985", "1020;1985" }, File.ReadAllLines(Data.Temp("ortho.map")));
            Assert.Equal(new[] { "ECW", img }, Data.Interop());
        }

        [Fact]
        public void Tfw_WritesWorldFile()
        {
            string dem = Data.Dem("demt.tif");
            Child.Run("plain", "-tfw", dem);
            // The lines follow world-file order: pixel width, two rotation terms, a negative pixel
            // height because rows run south, then the upper-left x and y.
            Assert.Equal(new[] { "10", "0", "0", "-10", "2380000", "5060080" }, File.ReadAllLines(Data.Temp("demt.tfw")));
        }

        [Fact]
        public void RConvert_WritesTheRasterAsAnAsciiGrid()
        {
            string asc = Data.Temp("demr.asc");
            // With 4 columns and 3 rows the lower-left y is 5060080 - 3 * 10 = 5060050, and each
            // row reads row + 2 * column for columns 0 to 3.
            Child.Run("plain", "-RCONVERT", Data.Dem("demr.tif", 4, 3), asc);
            Assert.Equal(new[] { "ncols 4", "nrows 3", "xllcorner 2380000", "yllcorner 5060050", "cellsize 10", "NODATA_value -9999", "0 2 4 6", "1 3 5 7", "2 4 6 8" },
                File.ReadAllLines(asc));
        }

        [Fact]
        public void File_OpensTheChosenGridAndSavesItsPointsStayingOpen()
        {
            // A 3 by 2 grid with cell size 5 and lower-left (1000,2000): its top is at 2010, and
            // the no-data cell is the middle of the second row.
            File.WriteAllLines(Data.Temp("points.asc"), new[] { "ncols 3", "nrows 2", "xllcorner 1000", "yllcorner 2000", "cellsize 5", "NODATA_value -1", "1 2 3", "4 -1 6" });
            Directory.CreateDirectory(Path.GetDirectoryName(Data.Saved("interop.set")));
            // Any interop.set left by an earlier run is removed, so the interop check can only see
            // this run's file.
            File.Delete(Data.Saved("interop.set"));
            // The form is still visible after the import, so the run reports RUNNING True.
            Assert.Contains("RUNNING True", Child.Run("file", "-file"));
            using (var br = new BinaryReader(File.OpenRead(Data.Saved("import.bin"))))
            {
                Assert.Equal(new[] { 2, 3 }, new[] { br.ReadInt32(), br.ReadInt32() });
                Assert.Equal(-1, br.ReadDouble());
                // All 6 cells are written, the no-data one included; the first centre is 1000 +
                // 2.5 and 2010 - 2.5.
                Assert.Equal(16 + 6 * 27, br.BaseStream.Length);
                // the first cell's centre and value
                Assert.Equal(new[] { 1002.5, 2007.5, 1 }, new[] { br.ReadDouble(), br.ReadDouble(), br.ReadDouble() });
            }
            Assert.Equal("POINTS", Data.Interop()[0]);
        }

        [Fact]
        public void WbtResults_ShowsCoordinatesAndOutlet()
        {
            var msgs = Child.Run("wbt", "-WBT", Data.Dem("demw.tif"), Data.Shape(Data.Temp("wline.shp"), false));
            // the cell of (2380035, 5060045) is row 3, column 3: z = 3 * 2 + 3
            Assert.Matches(@"^STATUS X: 23800(34|35)[.,]?\d* Y: 50600(44|45)[.,]?\d* Z: 9$", msgs.Single(m => m.StartsWith("STATUS")));
            // The pixel round trip can land a metre short and the decimal separator follows the
            // culture, so the STATUS pattern allows both; the click adds one Sez Out layer.
            Assert.Contains("SEZOUT 1", msgs);
        }

        [Fact]
        public void ShapeOverlay_AddsLayerToMap()
        {
            Data.Shape(Data.Temp("overlay.shp"), true);
            var msgs = Child.Run("overlay", Data.Dem("demo.tif"));
            // A raster layer has no feature count, so nothing follows its colon; the polygon layer
            // holds the one feature.
            Assert.Contains("LAYERS MapRasterLayer:,MapPolygonLayer:1", msgs);
            Assert.Contains("RUNNING True", msgs);
        }

        [Fact]
        public void WrongInputs_AreReportedAndNothingIsImported()
        {
            Assert.Contains("Invalid path!", Child.Run("plain", Data.Temp("missing.tif")));
            // Removes any cdlines.shp another test left, so -CALCDEM finds no line shapefile.
            File.Delete(Path.Combine(Data.Dir, "DataSupport", "cdlines.shp"));
            Assert.Contains("Lines shape file not found!", Child.Run("plain", "-CALCDEM", Data.Dem("deme.tif")));
        }
    }
}
