/*
 * Drives the external wbt.exe for three kinds of command. Gridding writes the drawing's picked
 * points to a point shapefile and turns them into a DEM. Contouring turns a DEM into contour
 * lines. The watershed chain produces streams, subbasins, an optional outlet basin, Strahler order
 * and basin analysis. Init must come first: it fixes the executable path and the translator, and
 * for gridding it collects the points. StartWBT then dispatches on Calc; every step runs through
 * Tool, and a chain returns as soon as one step's result is negative. Result paths stay in
 * properties that ViewResult later passes to the viewer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

// The project manager's namespace that WBTManager.cs names; its classes live in Quatania.ProjectManager.
namespace projectManagerMgd { }

namespace WBTManager
{
    /// <summary>
    /// Runs WhiteboxTools (wbt.exe beside this assembly) for the terrain commands: each step is one
    /// tool run whose output is logged in the dialog's RichTextBox; a failed step returns its ERRORS
    /// code, a completed run 1.
    /// </summary>
    public class WBTmanager
    {
        /// <summary>
        /// Invariant culture keeps decimal points in tool arguments, so a resolution of 2.5 is
        /// passed as "2.5", never "2,5".
        /// </summary>
        static readonly CultureInfo CI = CultureInfo.InvariantCulture;
        string exeDir = "", wbtExe = "";
        IDizionarioMgd dict;
        /// <summary>
        /// Each entry is {x, y, z}. Filled by SelectPoints and written out by TinGridding.
        /// </summary>
        List<double[]> points = new List<double[]>();

        public WBT_CALC Calc { get; private set; }
        /// <summary>
        /// These are passed straight into the contour arguments. Contours leaves smooth and
        /// tolerance out when they are empty.
        /// </summary>
        public string ISO_interval { get; set; } = "1";
        public string ISO_smooth { get; set; } = "0";
        public string ISO_tolerance { get; set; } = "2";
        public string ISO_dem { get; set; } = "";
        public string ISO_out { get; set; } = "";
        public string TinGriddingDem { get; set; } = "";
        public double TinGriddingResolution { get; set; } = 10;

        /// <summary>Folder of the last watershed run and its results (empty names until made).</summary>
        public string WorkDir { get; private set; } = "";
        /// <summary>
        /// The DEM the watershed chain works on: the single input file, or the mosaic when several
        /// are given.
        /// </summary>
        public string Dem { get; private set; } = "";
        public string Streams { get; private set; } = "";
        public string Watersheds { get; private set; } = "";
        public string Subbasins { get; private set; } = "";
        public string StrahlerBasins { get; private set; } = "";
        public string MainStream { get; private set; } = "";
        public string Report { get; private set; } = "";

        /// <summary>0 when WhiteboxTools is missing; for TINGRIDDING the points are picked in the drawing.</summary>
        public int Init(WBT_CALC calc, IDizionarioMgd _dict)
        {
            // The translator and Calc are set before the existence check, so both are already set
            // even when 0 is returned.
            dict = _dict;
            Calc = calc;
            exeDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            wbtExe = Path.Combine(exeDir, "wbt.exe");
            if (!File.Exists(wbtExe)) return 0;
            // Points are picked only for gridding, and only when the tool exists.
            if (calc == WBT_CALC.TINGRIDDING) SelectPoints();
            return 1;
        }

        /// <summary>The drawing's points (POINT entities and block references) that the user selects.</summary>
        void SelectPoints()
        {
            // Cleared so that a new Init does not keep the previous selection.
            points.Clear();
            var sel = new CADDatoArrayMgd();
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            // When nothing is selected, the list stays empty and TinGridding later reports that no
            // points were chosen.
            if (eu.SSGetEntity(sel, dict.TrMsg("Selezionare i punti: "), null, null, null, (int)IEntityUtilsMgd.TipoSel.tutte_entita) <= 0) return;
            foreach (CADDatoArrayMgd.CADDato d in sel)
            {
                var dati = new CADDatoArrayMgd();
                // Codes 0 and 10 are read back as the entity's type name and its point.
                dati.Add(0);
                dati.Add(10);
                d.GetEntityID().GetDato(dati);
                string type = dati[0].GetStringa();
                // Other entity types are skipped. A block reference contributes the point read
                // under code 10.
                if (type != "POINT" && type != "INSERT") continue;
                Point3DMgd p = dati[1].GetPunto();
                points.Add(new[] { p.x, p.y, p.z });
            }
        }

        /// <summary>Runs one tool; its output lines go to the log. Returns 1, or err when the tool fails.</summary>
        int Tool(string args, RichTextBox log, ERRORS err, StringBuilder output = null)
        {
            var psi = new ProcessStartInfo(wbtExe, args);
            // Output can only be redirected when the shell is not used; no console window opens.
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            // The command line is logged before the run, so a failed step shows its arguments.
            log?.AppendText("> wbt " + args + "\n");
            using (Process p = Process.Start(psi))
            {
                string line;
                // Every line goes to the caller's buffer. Lines starting with "Progress" are kept
                // out of the log, and DoEvents lets the dialog repaint during long runs.
                while ((line = p.StandardOutput.ReadLine()) != null)
                {
                    output?.AppendLine(line);
                    if (log != null && !line.StartsWith("Progress"))
                    {
                        log.AppendText(line + "\n");
                        Application.DoEvents();
                    }
                }
                // Waiting for exit makes ExitCode valid. Exit 0 maps to 1; any other exit code
                // returns the step's error value.
                p.WaitForExit();
                return p.ExitCode == 0 ? 1 : (int)err;
            }
        }

        public string GetRasterStats(string file, RichTextBox rtb)
        {
            var sb = new StringBuilder();
            // The result code is ignored; the caller gets only the tool's captured text, which may
            // be empty.
            Tool("-r=RasterSummaryStats -i=\"" + file + "\"", rtb, ERRORS.MOSAIC, sb);
            return sb.ToString();
        }

        /// <summary>
        /// dems: the DEM files of the watershed commands (several are mosaicked); outlet: "x,y" of the
        /// basin's outlet section ("" for none); threshold: the cells draining into a stream cell;
        /// strahler: also order the streams and their basins. Gridding and contours take none of them.
        /// </summary>
        public int StartWBT(List<string> dems, string outlet, int threshold, bool strahler, RichTextBox log)
        {
            // Gridding and contours ignore dems, outlet, threshold and strahler. A STRAHLER run
            // always orders the streams.
            if (Calc == WBT_CALC.TINGRIDDING) return TinGridding(log);
            if (Calc == WBT_CALC.CONTOURS) return Contours(log);
            return Watershed(dems, outlet, threshold, strahler || Calc == WBT_CALC.STRAHLER, log);
        }

        int TinGridding(RichTextBox log)
        {
            // Fewer than three points cannot be triangulated, so the tool is not started.
            if (points.Count < 3)
            {
                log?.AppendText(dict.TrMsg("Nessun punto selezionato") + "\n");
                return (int)ERRORS.THINGRID;
            }
            // For example, TinGriddingDem "d/site.tif" gives the point file "d/site_pts.shp"
            // beside the output DEM.
            string shp = Path.ChangeExtension(TinGriddingDem, null) + "_pts.shp";
            PointShapefile.Write(shp, points);
            return Tool("-r=TINGridding -v -i=\"" + shp + "\" --use_z -o=\"" + TinGriddingDem + "\" --resolution=" + TinGriddingResolution.ToString(CI), log, ERRORS.THINGRID);
        }

        int Contours(RichTextBox log)
        {
            // Rebuilt on every run from ISO_dem: "d/dem.tif" gives "d/dem_contours.shp".
            // ViewResult reads this value.
            ISO_out = Path.ChangeExtension(ISO_dem, null) + "_contours.shp";
            // A comma in the interval becomes a point, so "2,5" is passed as "2.5". Smooth and
            // tolerance are passed unchanged.
            string args = "-r=ContoursFromRaster -v -i=\"" + ISO_dem + "\" -o=\"" + ISO_out + "\" --interval=" + ISO_interval.Replace(',', '.');
            if (ISO_smooth != "") args += " --smooth=" + ISO_smooth;
            if (ISO_tolerance != "") args += " --tolerance=" + ISO_tolerance;
            return Tool(args, log, ERRORS.CONTOURS);
        }

        int Watershed(List<string> dems, string outlet, int threshold, bool strahler, RichTextBox log)
        {
            if (dems == null || dems.Count == 0) return (int)ERRORS.MOSAIC;
            // All outputs go into a WBT folder beside the first DEM. Files with the same names
            // from an earlier run are overwritten.
            WorkDir = Path.Combine(Path.GetDirectoryName(dems[0]), "WBT");
            Directory.CreateDirectory(WorkDir);
            // f gives the quoted full path of a file name inside WorkDir.
            Func<string, string> f = n => "\"" + Path.Combine(WorkDir, n) + "\"";
            Dem = dems[0];
            int r;
            if (dems.Count > 1)
            {
                Dem = Path.Combine(WorkDir, "mosaic.tif");
                // The inputs are joined with ';' into one argument, and the mosaic becomes the Dem
                // for every later step.
                if ((r = Tool("-r=Mosaic -v -i=\"" + string.Join(";", dems) + "\" -o=\"" + Dem + "\" --method=nn", log, ERRORS.MOSAIC)) < 0) return r;
            }
            Streams = Path.Combine(WorkDir, "streams.shp");
            Subbasins = Path.Combine(WorkDir, "subbasins.shp");
            // Optional results are cleared first, so the viewer does not show files left by an
            // earlier run.
            Watersheds = StrahlerBasins = MainStream = Report = "";
            // Each step reads the outputs of earlier ones. The breached DEM feeds the D8 pointer
            // and the accumulation. The accumulation, cut at the threshold, gives the stream
            // cells. Pointer and streams give the subbasins. Both are then turned into vector
            // layers.
            if ((r = Tool("-r=BreachDepressions -v -i=\"" + Dem + "\" -o=" + f("dem_breached.tif"), log, ERRORS.BREACH_DEPRESSION)) < 0) return r;
            if ((r = Tool("-r=D8Pointer -v --dem=" + f("dem_breached.tif") + " -o=" + f("d8_pointer.tif"), log, ERRORS.D8POINTER)) < 0) return r;
            if ((r = Tool("-r=D8FlowAccumulation -v -i=" + f("dem_breached.tif") + " -o=" + f("d8_accum.tif") + " --out_type=cells", log, ERRORS.D8FLOWACCUMULATION)) < 0) return r;
            if ((r = Tool("-r=ExtractStreams -v --flow_accum=" + f("d8_accum.tif") + " -o=" + f("streams.tif") + " --threshold=" + threshold, log, ERRORS.STREAMS)) < 0) return r;
            if ((r = Tool("-r=Subbasins -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("streams.tif") + " -o=" + f("subbasins.tif"), log, ERRORS.SUBBASINS)) < 0) return r;
            if ((r = Tool("-r=RasterStreamsToVector -v --streams=" + f("streams.tif") + " --d8_pntr=" + f("d8_pointer.tif") + " -o=" + f("streams.shp"), log, ERRORS.STREAMS)) < 0) return r;
            if ((r = Tool("-r=RasterToVectorPolygons -v -i=" + f("subbasins.tif") + " -o=" + f("subbasins.shp"), log, ERRORS.SUBBASINS)) < 0) return r;
            if (outlet != "")
            {
                var xy = outlet.Split(',');
                // The outlet "x,y" is parsed invariantly: "1500.5,2300" becomes the point (1500.5,
                // 2300, 0). Text that does not parse throws.
                PointShapefile.Write(Path.Combine(WorkDir, "outlet.shp"), new List<double[]> { new[] { double.Parse(xy[0], CI), double.Parse(xy[1], CI), 0 } });
                // The outlet is snapped to the highest accumulation within three cells, e.g. 15
                // for 5 m cells, or 3 when CellSize falls back to 1.
                if ((r = Tool("-r=SnapPourPoints -v --pour_pts=" + f("outlet.shp") + " --flow_accum=" + f("d8_accum.tif") + " -o=" + f("outlet_snapped.shp") + " --snap_dist=" + (3 * CellSize(log)).ToString(CI), log, ERRORS.SNAPPOURPOINTS)) < 0) return r;
                if ((r = Tool("-r=Watershed -v --d8_pntr=" + f("d8_pointer.tif") + " --pour_pts=" + f("outlet_snapped.shp") + " -o=" + f("watershed.tif"), log, ERRORS.WATERSHED)) < 0) return r;
                if ((r = Tool("-r=RasterToVectorPolygons -v -i=" + f("watershed.tif") + " -o=" + f("watershed.shp"), log, ERRORS.WATERSHED)) < 0) return r;
                // Set only after all three outlet steps succeed; basin analysis depends on it.
                Watersheds = Path.Combine(WorkDir, "watershed.shp");
            }
            if (strahler)
            {
                if ((r = Tool("-r=StrahlerStreamOrder -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("streams.tif") + " -o=" + f("strahler.tif"), log, ERRORS.STRAHLER_STREAMORDER)) < 0) return r;
                if ((r = Tool("-r=StrahlerOrderBasins -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("streams.tif") + " -o=" + f("strahler_basins.tif"), log, ERRORS.STRAHLER_ORDERBASINS)) < 0) return r;
                if ((r = Tool("-r=RasterToVectorPolygons -v -i=" + f("strahler_basins.tif") + " -o=" + f("strahler_basins.shp"), log, ERRORS.STRAHLER_ORDERBASINS)) < 0) return r;
                StrahlerBasins = Path.Combine(WorkDir, "strahler_basins.shp");
            }
            // Basin analysis runs only for ONLY_WATERSHED, and only when an outlet produced a
            // watershed.
            if (Calc == WBT_CALC.ONLY_WATERSHED && Watersheds != "") return BasinAnalysis(f, log);
            return 1;
        }

        /// <summary>The basin's own terrain: clipped DEM, slope, main stream, stream links and hypsometry.</summary>
        int BasinAnalysis(Func<string, string> f, RichTextBox log)
        {
            int r;
            // The clip uses Dem (the input or the mosaic), not the breached DEM.
            if ((r = Tool("-r=ClipRasterToPolygon -v -i=\"" + Dem + "\" --polygons=" + f("watershed.shp") + " -o=" + f("basin_dem.tif"), log, ERRORS.CLIPRASTERTOPOLYGON)) < 0) return r;
            if ((r = Tool("-r=Slope -v -i=" + f("basin_dem.tif") + " -o=" + f("basin_slope.tif") + " --units=degrees", log, ERRORS.SLOPE)) < 0) return r;
            // The stream raster is clipped to the basin, so the ordering, main stem and link steps
            // cover only this basin's streams.
            if ((r = Tool("-r=ClipRasterToPolygon -v -i=" + f("streams.tif") + " --polygons=" + f("watershed.shp") + " -o=" + f("basin_streams.tif"), log, ERRORS.CLIPRASTERTOPOLYGON)) < 0) return r;
            if ((r = Tool("-r=HortonStreamOrder -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("basin_streams.tif") + " -o=" + f("horton.tif"), log, ERRORS.HORTON_STREAMORDER)) < 0) return r;
            if ((r = Tool("-r=FindMainStem -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("basin_streams.tif") + " -o=" + f("main_stem.tif"), log, ERRORS.FINDMAINSTEM)) < 0) return r;
            if ((r = Tool("-r=RasterStreamsToVector -v --streams=" + f("main_stem.tif") + " --d8_pntr=" + f("d8_pointer.tif") + " -o=" + f("main_stem.shp"), log, ERRORS.FINDMAINSTEM)) < 0) return r;
            MainStream = Path.Combine(WorkDir, "main_stem.shp");
            if ((r = Tool("-r=StreamLinkIdentifier -v --d8_pntr=" + f("d8_pointer.tif") + " --streams=" + f("basin_streams.tif") + " -o=" + f("link_id.tif"), log, ERRORS.STREAMLINKID)) < 0) return r;
            if ((r = Tool("-r=StreamLinkLength -v --d8_pntr=" + f("d8_pointer.tif") + " --linkid=" + f("link_id.tif") + " -o=" + f("link_length.tif"), log, ERRORS.STREAMLINKLENGTH)) < 0) return r;
            // Link slopes are measured on the breached DEM, the same surface the D8 pointer came
            // from.
            if ((r = Tool("-r=StreamLinkSlope -v --d8_pntr=" + f("d8_pointer.tif") + " --linkid=" + f("link_id.tif") + " --dem=" + f("dem_breached.tif") + " -o=" + f("link_slope.tif"), log, ERRORS.STREAMLINKSLOPE)) < 0) return r;
            if ((r = Tool("-r=HypsometricAnalysis -v -i=\"" + Dem + "\" --watershed=" + f("watershed.tif") + " -o=" + f("hypsometry.html"), log, ERRORS.HYPSOMETRIC_ANALYSIS)) < 0) return r;
            Report = Path.Combine(WorkDir, "hypsometry.html");
            var sb = new StringBuilder();
            // Captured without a log and with its result ignored, then logged as one block under a
            // translated heading.
            Tool("-r=RasterSummaryStats -i=" + f("basin_slope.tif"), null, ERRORS.SLOPE, sb);
            log?.AppendText(dict.TrMsg("Pendenza del bacino (gradi)") + ":\n" + sb);
            return 1;
        }

        double CellSize(RichTextBox log)
        {
            var sb = new StringBuilder();
            // The cell size is read from the DEM's header: GeoTIFF pixel scale or ASCII grid "cellsize".
            try
            {
                // In an ASCII grid, the first line starting with "cellsize" gives the size:
                // "cellsize 2.5" returns 2.5 once the 8-letter keyword is cut.
                if (Dem.EndsWith(".asc", StringComparison.OrdinalIgnoreCase))
                    foreach (string l in File.ReadLines(Dem))
                        if (l.StartsWith("cellsize", StringComparison.OrdinalIgnoreCase)) return double.Parse(l.Substring(8).Trim(), CI);
                byte[] b = File.ReadAllBytes(Dem);
                // The TIFF header holds the first IFD's offset at byte 4. The IFD starts with a
                // 16-bit entry count, followed by 12-byte entries.
                int ifd = BitConverter.ToInt32(b, 4), n = BitConverter.ToUInt16(b, ifd);
                for (int i = 0; i < n; i++)
                    if (BitConverter.ToUInt16(b, ifd + 2 + 12 * i) == 33550) return BitConverter.ToDouble(b, BitConverter.ToInt32(b, ifd + 2 + 12 * i + 8));
            }
            catch { }
            // 1 is returned when no cell size is found or any read fails, for example a missing or
            // too short file.
            return 1;
        }

        /// <summary>Shows the results with the suite's map viewer (galriDor.exe -WBT: DEM and result layers).</summary>
        public void ViewResult(RESULT_TYPE type)
        {
            var files = new List<string>();
            // Each result type lists the DEM or source first, then its layers.
            switch (type)
            {
                case RESULT_TYPE.TINGRIDDING: files.Add(TinGriddingDem); break;
                case RESULT_TYPE.CONTOURS: files.Add(ISO_dem); files.Add(ISO_out); break;
                case RESULT_TYPE.STREAMS: files.Add(Dem); files.Add(Streams); break;
                case RESULT_TYPE.WATERSHEDS: files.Add(Dem); files.Add(Subbasins); files.Add(Watersheds); files.Add(Streams); break;
                case RESULT_TYPE.STRAHLER: files.Add(Dem); files.Add(StrahlerBasins); files.Add(Streams); break;
                case RESULT_TYPE.MAIN_STREAM: files.Add(Dem); files.Add(Watersheds); files.Add(MainStream); break;
            }
            string args = "-WBT";
            foreach (string f in files)
                if (f != "" && File.Exists(f)) args += " \"" + f + "\"";
            // The viewer is started without waiting for it.
            Process.Start(Path.Combine(exeDir, "galriDor.exe"), args);
        }
    }

    /// <summary>Point shapefile (with Z) written for the tools that take points: the drawing's points, the outlet.</summary>
    static class PointShapefile
    {
        /// <summary>
        /// Writes three files with one base name: .shp with the geometry, .shx with the record
        /// index, and .dbf with one FID per point.
        /// </summary>
        public static void Write(string shp, List<double[]> pts)
        {
            // The bounding box of x, y and z goes into both headers. An empty list would leave the
            // MaxValue and MinValue starting values.
            double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue, z0 = double.MaxValue, z1 = double.MinValue;
            foreach (var p in pts) { x0 = Math.Min(x0, p[0]); x1 = Math.Max(x1, p[0]); y0 = Math.Min(y0, p[1]); y1 = Math.Max(y1, p[1]); z0 = Math.Min(z0, p[2]); z1 = Math.Max(z1, p[2]); }
            // be writes an int big-endian, as shapefile lengths and record numbers require.
            // BinaryWriter writes everything else little-endian.
            Action<BinaryWriter, int> be = (w, v) => { var b = BitConverter.GetBytes(v); Array.Reverse(b); w.Write(b); };
            // Each record's content is 36 bytes, or 18 16-bit words.
            const int rec = 4 + 32;                   // PointZ: type, x, y, z, m
            Action<BinaryWriter, int> header = (w, words) =>
            {
                // The 100-byte header: file code 9994, five unused ints, the file length in 16-bit
                // words, version 1000 and shape type 11, then the box with an M range of 0..0.
                be(w, 9994); for (int i = 0; i < 5; i++) be(w, 0); be(w, words); w.Write(1000); w.Write(11);
                foreach (var d in new[] { x0, y0, x1, y1, z0, z1, 0, 0 }) w.Write(d);
            };
            using (var w = new BinaryWriter(File.Create(shp)))
            {
                // The header is 50 words and each record takes 4 + 18 = 22, so two points give 94
                // words, or 188 bytes.
                header(w, 50 + pts.Count * (4 + rec / 2));
                for (int i = 0; i < pts.Count; i++)
                {
                    // Record numbers start at 1. Each content length is 18 words and is followed
                    // by the shape type again.
                    be(w, i + 1); be(w, rec / 2); w.Write(11);
                    // M is written as 0.0 after x, y and z.
                    w.Write(pts[i][0]); w.Write(pts[i][1]); w.Write(pts[i][2]); w.Write(0.0);
                }
            }
            using (var w = new BinaryWriter(File.Create(Path.ChangeExtension(shp, ".shx"))))
            {
                header(w, 50 + pts.Count * 4);
                // The index holds each record's offset and length in words: 50, 72, 94 and so on.
                for (int i = 0; i < pts.Count; i++) { be(w, 50 + i * (4 + rec / 2)); be(w, rec / 2); }
            }
            using (var w = new BinaryWriter(File.Create(Path.ChangeExtension(shp, ".dbf"))))
            {
                // dBase header: version byte 3, three header bytes, record count, header length 65
                // (32-byte header + one 32-byte field + terminator), record length 12 (deletion
                // flag + 11 digits).
                w.Write((byte)3); w.Write(new byte[] { 125, 1, 1 }); w.Write(pts.Count); w.Write((short)65); w.Write((short)12); w.Write(new byte[20]);
                // The one field descriptor: name FID padded to 11 bytes, type N, 4 reserved bytes,
                // width 11, then 15 bytes of zeros.
                w.Write(Encoding.ASCII.GetBytes("FID\0\0\0\0\0\0\0\0")); w.Write((byte)'N'); w.Write(new byte[4]); w.Write((byte)11); w.Write(new byte[15]);
                // Byte 13 ends the field descriptors.
                w.Write((byte)13);
                // Each record is a space (not deleted) plus the number right-aligned in 11
                // characters; for example, 7 becomes ten spaces then "7".
                for (int i = 0; i < pts.Count; i++) { w.Write((byte)' '); w.Write(Encoding.ASCII.GetBytes((i + 1).ToString().PadLeft(11))); }
                // Byte 26 marks the end of the dBase file.
                w.Write((byte)26);
            }
        }
    }
}
