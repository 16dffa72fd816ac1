/*
 * Hosts a map viewer that loads rasters, shapefiles or image files chosen by command-line
 * arguments or a file dialog, lets the user drag a rectangular area, and exports the data for
 * another process to read. The constructor picks a mode from the first argument and sets flags and
 * file paths. The Load handler then adds the layers for that mode. Toolbar handlers write
 * elevation points to a binary file, 3D polylines or contours to text and shape files, or a
 * resampled image, and each records its import type in the settings file through SaveInteropData.
 * Shown and FormClosing finish the flow: a flagged failure closes the form without writing, while
 * closing with no export done still writes the settings file in the modes that set isFromCDCP.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using DotSpatial.Topology;
using TomControls;
using System.Linq;
using DotSpatial.Projections;
using DotSpatial.Serialization;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DotSpatial.Data.Forms;

namespace galriDor
{
    public partial class ImportForm : Form
    {
        /// <summary>
        /// Path of the raster being viewed, set from the first argument, the file dialog or the
        /// second constructor.
        /// </summary>
        string fileName = "";
        /// <summary>
        /// True in the file-path, -SHP_import and -CALCDEM modes and for the second constructor. It
        /// makes a successful import close the form, enables the 1,000,000-point prompts, and lets
        /// FormClosing write the settings file when nothing was exported.
        /// </summary>
        private bool isFromCDCP = false;
        /// <summary>
        /// Set when loading fails or the user declines. ImportForm_Shown then closes the form, and
        /// FormClosing skips writing the settings file.
        /// </summary>
        private bool isToClose = false;
        /// <summary>
        /// Chosen from the file extension. TIF enables the byte-data warnings, and ECW turns the
        /// image button into the ECW export.
        /// </summary>
        FileType fileType;
        /// <summary>
        /// Starts at the enum's zero value. Each export sets it before SaveInteropData, which
        /// writes its name as the first line of the settings file. FormClosing treats the zero
        /// value as no export done.
        /// </summary>
        ImportType impType = 0;
        /// <summary>
        /// Corners of the dragged rectangle in map units, in this order: press point, (release X,
        /// press Y), release point, (press X, release Y). For a top-left to bottom-right drag that
        /// is top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        List<Coordinate> selectionPoints = new List<Coordinate>();
        /// <summary>
        /// Counts mouse events in the current drag: 1 after the press, and 2 after the release has
        /// added the other three corners.
        /// </summary>
        int mouseClicksOnSelection = 0;
        /// <summary>
        /// True only between pressing the Select button and releasing the mouse after a drag.
        /// </summary>
        bool isSelection = false;
        /// <summary>
        /// Feature set that holds the selection polygon; DrawSelection replaces it on each drag.
        /// </summary>
        FeatureSet fs = new FeatureSet(FeatureType.Polygon);
        MapPolygonLayer polygonLayer;
        /// <summary>
        /// Startup folder of the application; every work file lives under its SavedData or
        /// DataSupport subfolder.
        /// </summary>
        string path = "";
        /// <summary>
        /// Binary point file written by WritePNTS_File.
        /// </summary>
        string xyz_bin = "";
        /// <summary>
        /// Settings file read by the other process. The constructor's cleanup keeps it while
        /// deleting the other files in SavedData.
        /// </summary>
        string paramFile = "";
        string contourColorFile = "";
        string imageLegendFile = "";
        /// <summary>
        /// Mode flags set from -SHP_import and -CALCDEM. They route the Load handler and
        /// toolStripButtonImport_Click, and isSHP_import also steers SaveInteropData.
        /// </summary>
        bool isSHP_import = false; bool isCALCDEM_import = false;
        /// <summary>
        /// Dataset name that marks the selection layer, so ClearSelection and isAreaSelectedLayer
        /// can find it among the map layers.
        /// </summary>
        string selLayName = "selectionLayer";
        string _SHP_Import_FileName = "";
        /// <summary>
        /// Smaller of the DEM's cell width and height, used as the sampling step along polylines.
        /// CalcDEM_3D_Poly replaces 0 with 1 so the step is never zero.
        /// </summary>
        double minDEMCellSize = 0;
        string shp_local = "";
        /// <summary>
        /// Maps each ECW file name from the arguments to whether it is to be exported. ImportECW
        /// sets the flag to false for layers the user unchecked.
        /// </summary>
        Dictionary<string, bool> ecwFiles = new Dictionary<string, bool>();
        /// <summary>
        /// Set in -WBT mode. wbtArgs keeps all the arguments, and the Load handler adds each one
        /// after the first as a layer.
        /// </summary>
        bool isWBT = false;
        string[] wbtArgs;
        /// <summary>
        /// The raster that point export, the status bar readout, 3D sampling and the lat/lon flag
        /// of the settings file all read from.
        /// </summary>
        IMapRasterLayer curRasterLayer;
        IMapFeatureLayer curFeatureLayer;
        /// <summary>
        /// Layer saved to wfs_import.shp: either the loaded shapefile in -SHP_import mode, or the
        /// last computed contours.
        /// </summary>
        IMapFeatureLayer SHP_import_Feature_Layer;
        /// <summary>
        /// Inclusive cell range of the selection. DrawSelection sets it, and WritePNTS_File and
        /// AddCropRaster read it.
        /// </summary>
        int startSelRow;
        int endSelRow;
        int startSelCol;
        int endSelCol;
        /// <summary>
        /// Row and column counts of the selection and their product. The counts form the header of
        /// a partial point export, and the product drives the million-point prompt.
        /// </summary>
        int selRows;
        int selCols;
        long numSelPoints;
        RcIndex rcSelStart;
        RcIndex rcSelEnd;
        /// <summary>
        /// Contour colors paired with either their levels (line contours) or their 'low - high'
        /// labels (polygon contours), written to contour_colors.txt.
        /// </summary>
        Color[] contour_colors;
        double[] contour_elev;
        List<string> contour_limits = new List<string>();
        /// <summary>
        /// Map point picked with Ctrl+left click in -WBT mode and shown as the 'Sez Out' layer.
        /// </summary>
        Coordinate sezout = new Coordinate();

        /// <summary>
        /// Chooses the mode from args[0]. The -SHP_import, -CALCDEM, -WBT and -ECW flags each have
        /// a branch, -file gives the standalone mode, and any other value is taken as the path of a
        /// raster to open. args must hold at least one element.
        /// </summary>
        public ImportForm(string[] args)
        {
            InitializeComponent();
            appManager1.LoadExtensions();
            // CheckOnClick toggles the state before Click runs. Starting checked therefore makes
            // the first click leave the button unchecked, which toolStripButtonSelect_Click treats
            // as entering select mode.
            toolStripButtonSelect.Checked = true;
            path = Application.StartupPath;
            if (!Directory.Exists(path + "\\SavedData"))
            {
                Directory.CreateDirectory(path + "\\SavedData");
            }
            xyz_bin = path + "\\SavedData\\import.bin";
            paramFile = path + "\\SavedData\\interop.set";
            shp_local = path + "\\SavedData\\wfs_import.shp";
            contourColorFile = path + "\\SavedData\\contour_colors.txt";
            imageLegendFile = path + "\\SavedData\\legend_colors.txt";
            TopMost = true;
            // Clears leftovers of earlier runs, skipping any file that cannot be deleted. Any path
            // containing interop.set survives.
            foreach (string file in Directory.GetFiles(path + "\\SavedData"))
            {
                if (!file.Contains("interop.set"))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {

                    }
                }
            }
            toolStripStatusValue.Text = "";

            // Any first argument that is not one of the five flags is treated as a raster path.
            if (args[0] != "-file" && args[0] != "-SHP_import"  && args[0] != "-CALCDEM" && args[0] !="-WBT" && args[0] != "-ECW")
            {
                isFromCDCP = true;
                FileName = args[0];
                if (File.Exists(FileName))
                {
                    toolStripButtonOpen.Visible = false;
                    toolStripButtonImport.Text = "Import model points";
                    // The extension comparison ignores case, so '.TIFF' also gives TIF.
                    if (Path.GetExtension(fileName).ToLower() == ".tif" || Path.GetExtension(fileName).ToLower() == ".tiff")
                    {
                        fileType = FileType.TIF;
                    }
                    else if (Path.GetExtension(fileName).ToLower() == ".asc")
                    {
                        fileType = FileType.ASC;
                    }
                    else if (Path.GetExtension(fileName).ToLower() == ".dem")
                    {
                        fileType = FileType.DEM;
                    }
                    FormWait fwi = new FormWait(0, "Import", "Please wait...");
                    fwi.Show();
                    fwi.Refresh();
                    if (fileType == FileType.TIF)
                    {
                        IRaster dem = Raster.Open(fileName);
                        // A raster with one byte per cell is taken as having no elevations.
                        // Declining sets isToClose, and ImportForm_Shown then closes the form.
                        if (dem.DataType == typeof(byte))
                        {
                            if (MessageBox.Show("No elevation data found in this file.\nDo you still want to import?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                isToClose = true;
                            }
                            else
                            {
                                curRasterLayer = map1.AddLayer(FileName) as IMapRasterLayer;
                                if (File.Exists(xyz_bin))
                                {
                                    File.Delete(xyz_bin);
                                }
                            }
                        }
                        else
                        {
                            curRasterLayer = map1.AddLayer(FileName) as IMapRasterLayer;
                            if (File.Exists(xyz_bin))
                            {
                                File.Delete(xyz_bin);
                            }
                        }
                    }
                    else
                    {
                        curRasterLayer = map1.AddLayer(FileName) as IMapRasterLayer;
                    }
                    // Removes the point file of any earlier import, so no old import.bin remains
                    // for this run.
                    if (File.Exists(xyz_bin))
                    {
                        File.Delete(xyz_bin);
                    }
                    fwi.Close();
                }
                else
                {
                    MessageBox.Show("Invalid path!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Goes through the property, which sets the same flag as isToClose.
                    IsToClose = true;
                }               
            }
            else if (args[0] == "-SHP_import" || args[0] == "-CALCDEM") //SHAPE AND CALC DEM IMPORT
            {
                isFromCDCP = true;
                if (args[0] == "-SHP_import")
                {
                    toolStripButtonImport.Text = "Import Shape File";
                    isSHP_import = true;
                }
                else
                {
                    toolStripButtonImport.Text = "Import 3D polylines";
                    isCALCDEM_import = true;
                }
                // Only the Import button stays visible in these modes.
                toolStripButtonOpen.Visible = false;
                toolStripButtonSelect.Visible = false;
                toolStripButtonImportContour.Visible = false;
                toolStripButtonContour.Visible = false;
                toolStripOptions.Visible = false;
                toolStripSeparator1.Visible = false;
                toolStripSeparator2.Visible = false;
                toolStripSeparator3.Visible = false;
                toolStripSeparator4.Visible = false;
                toolStripButtonSaveImage.Visible = false;
            }
            else if (args[0] == "-WBT") //VIEW RESULTS
            {
                // Every argument after -WBT is a layer file, added in ImportForm_Load.
                wbtArgs = args;
                toolStrip1.Visible = false;
                spatialStatusStrip1.Visible = true;
                Text = "Results View";
                ShowIcon = false;
                isWBT = true;
            }
            else if (args[0] == "-ECW") //IMPORT ECW
            {
                // Only the image button remains, relabelled as the ECW import.
                foreach (ToolStripItem item in toolStrip1.Items)
                {
                    item.Visible = false;
                }
                toolStripButtonSaveImage.Text = "Import";
                toolStripButtonSaveImage.Image = galriDor.Properties.Resources.ecw;
                toolStripButtonSaveImage.Visible = true;
                Text = "Import ECW files";
                ShowIcon = false;
                fileType = FileType.ECW;
                ecwFiles.Clear();
                // Dictionary.Add throws on a repeated file name, so each name may appear only
                // once.
                for (int i = 1; i < args.Length; i++)
                {
                    ecwFiles.Add(args[i], true);
                }
            }
            else
            {
                // Standalone -file mode keeps the open button, and the import button saves points.
                toolStripButtonImport.Text = "Save points";
                importPointColorOption.Text = "Save points color";
            }
        }

        /// <summary>
        /// Opens a GeoTIFF for import without creating or cleaning SavedData and without setting
        /// TopMost. isFromCDCP is set, so a successful import closes the form.
        /// </summary>
        public ImportForm(string fileTIF)
        {
            InitializeComponent();
            appManager1.LoadExtensions();
            toolStripButtonSelect.Checked = true;
            path = Application.StartupPath;
            xyz_bin = path + "\\SavedData\\import.bin";
            paramFile = path + "\\SavedData\\interop.set";
            shp_local = path + "\\SavedData\\wfs_import.shp";
            contourColorFile = path + "\\SavedData\\contour_colors.txt";
            imageLegendFile = path + "\\SavedData\\legend_colors.txt";
            isFromCDCP = true;
            fileName = fileTIF;
            fileType = FileType.TIF;
            IRaster dem = Raster.Open(fileName);
            curRasterLayer = map1.AddLayer(FileName) as IMapRasterLayer;
            if (File.Exists(xyz_bin))
            {
                File.Delete(xyz_bin);
            }
        }

        /// <summary>
        /// Shows the wait window modally, so the call returns only after it is closed.
        /// </summary>
        private void LaunchWaitForm(FormWait fw)
        {
            fw.ShowDialog();
        }

        /// <summary>
        /// Adds the layers for the mode chosen in the constructor. Each failure path shows a
        /// message, sets isToClose and returns before the zoom, leaving ImportForm_Shown to close
        /// the form.
        /// </summary>
        private void ImportForm_Load(object sender, EventArgs e)
        {
            if (isSHP_import)
            {
                FormWait fwi = new FormWait(0, null, "Loading shape...");
                fwi.Show();
                fwi.Refresh();
                try
                {
                    // The shapefile becomes SHP_import_Feature_Layer, which ImportSHP saves. With
                    // a single layer, the legend panel is hidden.
                    SHP_import_Feature_Layer = map1.AddLayer(_SHP_Import_FileName) as IMapFeatureLayer;
                    legend1.Visible = false;
                    spatialDockManager1.Panel1Collapsed = true;
                    fwi.Close();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "Warning");
                    fwi.Close();
                    MessageBox.Show("Cannot load shape file!", "Warning");
                    impType = ImportType.NONE;
                    isToClose = true;
                    return;
                }                
            }
            else if (isCALCDEM_import)
            {
                FormWait fwi = new FormWait(0, null, "Loading raster...");
                fwi.Show();
                fwi.Refresh();
                string three_d_shape = "";
                if (File.Exists(Calcdem_Filename))
                {
                    IRaster dem = Raster.Open(Calcdem_Filename);
                    dem.GetStatistics();
                    // This becomes the sampling step of ExtractElevation: a DEM with 5 by 2 cells
                    // gives 2.
                    minDEMCellSize = Math.Min(dem.CellHeight, dem.CellWidth);

                    if (dem.DataType == typeof(byte))
                    {
                        fwi.Close();
                        if (MessageBox.Show("No elevation data found in DEM file.\nDo you still want to import?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            impType = ImportType.NONE;
                            isToClose = true;
                            return;
                        }
                    }
                    // The polylines come from a fixed file in DataSupport under the startup
                    // folder.
                    three_d_shape = path + "\\DataSupport\\cdlines.shp";
                    if (!File.Exists(three_d_shape))
                    {
                        fwi.Close();
                        MessageBox.Show("Lines shape file not found!", "Warning");
                        impType = ImportType.NONE;
                        isToClose = true;
                        return;
                    }
                }
                else
                {
                    fwi.Close();
                    MessageBox.Show("DEM file not found!", "Warning");
                    impType = ImportType.NONE;
                    isToClose = true;
                    return;
                }
                // Both layers must be set here, because CalcDEM_3D_Poly returns 0 if either is
                // missing.
                curRasterLayer = map1.AddLayer(Calcdem_Filename) as IMapRasterLayer;
                curFeatureLayer = map1.AddLayer(three_d_shape) as IMapFeatureLayer;
            }
            else if (isWBT)
            {
                try
                {
                    // The last raster among the files becomes curRasterLayer. Any exception while
                    // loading aborts the whole view.
                    for (int i = 1; i < wbtArgs.Length; i++)
                    {
                        string layerName = wbtArgs[i];
                        var layer = map1.AddLayer(layerName);
                        if (layer is IRasterLayer)
                        {
                            curRasterLayer = layer as IMapRasterLayer;
                        }
                    }                    
                }
                catch
                {
                    MessageBox.Show("Cannot open files!", "Warning");
                    impType = ImportType.NONE;
                    isToClose = true;
                    return;
                }
            }
            else if (fileType == FileType.ECW)
            {
                foreach (string file in ecwFiles.Keys)
                {
                    map1.AddLayer(file);
                }
            }                
            else if (curRasterLayer != null)
            {
                // Appends the cell count to the legend: a raster of 200 rows by 300 columns gets '
                // (60000 Points)'.
                curRasterLayer.LegendText += " (" + ((curRasterLayer.NumRows * curRasterLayer.NumColumns)).ToString() + " Points)";
            }
            // Reached in every mode that did not fail; the view starts at full extent with panning
            // as the tool.
            map1.ZoomToMaxExtent();
            map1.FunctionMode = FunctionMode.Pan;
        }

        #region Properties
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public bool IsToClose
        {
            get
            {
                return isToClose;
            }
            set
            {
                isToClose = value;
            }
        }

        public string SHP_Import_FileName
        {
            get
            {
                return _SHP_Import_FileName;
            }
            set
            {
                _SHP_Import_FileName = value;
            }
        }

        public string Calcdem_Filename { get; set; }
        #endregion

        /// <summary>
        /// Clears the map, asks for a raster, and returns 1 with fileName set, or 0 if the dialog
        /// is cancelled. Only .tif/.tiff and .asc update fileType; a .dem file leaves the previous
        /// value.
        /// </summary>
        private int ChooseFile()
        {
            if (map1.Layers.Count != 0)
            {
                map1.Layers.Clear();
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Choose a file...";
            dlg.Filter = "All files (*.tiff; *tif; *.asc; *.dem)|*.tiff;*.tif;*.asc; *.dem" +
                "|GEOTIFF files (*.tif;*.tiff)|*.tif;*.tiff|ASC files (*.asc)|*.asc" +
                "|DEM files (*.dem)|*.dem";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;
                var extension = Path.GetExtension(fileName);
                if (extension.ToLower() == ".tif" || extension.ToLower() == ".tiff")
                {
                    fileType = FileType.TIF;
                }
                else if (extension.ToLower() == ".asc")
                {
                    fileType = FileType.ASC;
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Opens a raster chosen in the dialog. A byte GeoTIFF is not added; the user is only
        /// offered a world file. Any other choice becomes curRasterLayer, with its point count
        /// shown in the legend.
        /// </summary>
        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            map1.Layers.Clear();
            int file_selected = ChooseFile();
            // file_selected is tested as well, because fileType keeps its earlier value when the
            // dialog is cancelled.
            if (fileType == FileType.TIF && file_selected != 0)
                {
                    IRaster dem = Raster.Open(fileName);
                    if (dem.DataType == typeof(byte))
                    {
                        if (MessageBox.Show("No elevation data found in this file.\nDo you want to generate world file?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            CreateWorldFile(dem);
                        }
                        return;
                    }
                }
            if (file_selected != 0)
            {
                curRasterLayer = map1.AddLayer(fileName) as IMapRasterLayer;
                // The map was cleared first, so the new raster is layer 0.
                map1.Layers[0].IsSelected = true;
                map1.ZoomToMaxExtent();
                map1.FunctionMode = FunctionMode.Pan;
                curRasterLayer.LegendText += " (" + ((curRasterLayer.NumRows * curRasterLayer.NumColumns)).ToString() + " Points)";
            }
        }

        /// <summary>
        /// The button's Checked state has already been toggled when this runs: unchecked means
        /// select mode (red button), and checked means pan.
        /// </summary>
        private void toolStripButtonSelect_Click(object sender, EventArgs e)
        {
            if (map1.Layers.Count == 0)
            {
                MessageBox.Show("Open a file first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!toolStripButtonSelect.Checked)
            {
                map1.FunctionMode = FunctionMode.Select;
                toolStripButtonSelect.BackColor = Color.Red;
                isSelection = true;
            }
            else
            {
                map1.FunctionMode = FunctionMode.Pan;
                toolStripButtonSelect.BackColor = Color.Transparent;
                isSelection = false;
            }
        }

        /// <summary>
        /// Routes the import button by mode. In the raster modes it writes points, only for the
        /// selection if a selection layer exists. In -SHP_import it saves the shapefile, and in
        /// -CALCDEM it samples 3D polylines. A failed shapefile or polyline export resets impType
        /// to NONE, and the form closes only after success in the modes that set isFromCDCP.
        /// </summary>
        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            int ok = 0;
            // Saves Points
            if (!isSHP_import && !isCALCDEM_import)
            {
                if (isAreaSelectedLayer())
                {
                    ok = WritePNTS_File(false);
                }
                else
                {
                    ok = WritePNTS_File(true);
                }
            }

            // Save 
            else if (isSHP_import)
            {
                ok = ImportSHP();
                if (ok == 0)
                {
                    impType = ImportType.NONE;
                }
            }

            else if (isCALCDEM_import)
            {
                ok = CalcDEM_3D_Poly();
                if (ok == 0)
                {
                    impType = ImportType.NONE;
                }
            }
            if (isFromCDCP)
            {
                if (ok == 1)
                {
                    Close();
                }
            }
        }

        #region CALCDEM 3D PolyLines
        /// <summary>
        /// Samples every vertex pair of each polyline on the DEM and writes
        /// DataSupport\cdlines3D.txt, with one 'newpoly' line per feature followed by its X;Y;Z
        /// lines. Returns 0 without writing when the raster or line layer is missing, and 1 after
        /// writing and saving the settings file.
        /// </summary>
        int CalcDEM_3D_Poly()
        {
            int ok = 0;
            if (curFeatureLayer == null || curRasterLayer == null)
            {
                return ok;
            }
            IFeatureSet fs = curFeatureLayer.DataSet;            
            if (minDEMCellSize == 0)
            {
                minDEMCellSize = 1;
            }
            List<CoordinateList> list = new List<CoordinateList>();
            foreach (var feature in fs.Features)
            {
                // A feature with fewer than two vertices yields an empty list but still gets its
                // 'newpoly' line.
                IList<Coordinate> points_on_layer = feature.Coordinates;
                CoordinateList temp_list = new CoordinateList();

                for (int i = 0; i < points_on_layer.Count - 1; i++)
                {
                    Coordinate start = points_on_layer[i];
                    Coordinate end = points_on_layer[i + 1];
                    // Consecutive segments share a vertex, so each inner vertex is sampled twice:
                    // once as an end and once as the next start.
                    ExtractElevation(start, end, ref temp_list);
                }
                list.Add(temp_list);
            }
            StreamWriter sw = new StreamWriter(path + "\\DataSupport\\cdlines3D.txt");
            if (sw != null)
            {
                foreach (var feature in list)
                {
                    sw.WriteLine("newpoly");
                    foreach (var point in feature)
                    {
                        // The numbers are formatted with the current culture's ToString.
                        string text = string.Format("{0};{1};{2}", point.X.ToString(), point.Y.ToString(), point.Z.ToString());
                        sw.WriteLine(text);
                    }
                }
                sw.Close();
                impType = ImportType.CALCDEM;
                SaveInteropData();
                ok = 1;
            }
            return ok;
        }
        /// <summary>
        /// Walks from start to end in equal steps no longer than minDEMCellSize and appends each
        /// point with the DEM value of its cell. Example: start (0,0), end (10,0) and step 3 give
        /// ceil(10/3) = 4 steps of 2.5, so points at x = 0, 2.5, 5, 7.5 and 10. Both ends are
        /// included, and equal start and end give a single point.
        /// </summary>
        void ExtractElevation(Coordinate start, Coordinate end, ref CoordinateList list)
        {
            double x = start.X;
            double y = start.Y;

            double num_cells = Math.Ceiling(Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2)) / minDEMCellSize);
            double dx = (end.X - start.X) / num_cells;
            double dy = (end.Y - start.Y) / num_cells;
            
            for (int i = 0; i <= num_cells; i++)
            {
                if (i > 0)
                {
                    x += dx;
                    y += dy;                    
                }
                Coordinate c = new Coordinate(x, y);
                // A sample whose cell lookup or value read throws is left out, and the walk goes
                // on with the next one.
                try
                {
                    var dsCell = curRasterLayer.DataSet.Bounds.ProjToCell(c);
                    c.Z = curRasterLayer.DataSet.Value[dsCell.Row, dsCell.Column];
                    list.Add(c);
                }
                catch
                {
                    continue;
                }                                
            }
        }
        #endregion

        /// <summary>
        /// Saves the computed contours as the shapefile for the other process. isSHP_import is
        /// raised only around SaveInteropData, so that it writes the contour layer's lat/lon flag
        /// and legend text instead of the raster's.
        /// </summary>
        private void toolStripButtonImportContours_Click(object sender,EventArgs e)
        {
            // Proceeds only when a contour layer is available.
            if (!isContourCalculated || SHP_import_Feature_Layer == null)
            {
                MessageBox.Show("Calculate contours first!", "Attenzione");
                return;
            }
            isSHP_import = true;

            // Overwrites wfs_import.shp.
            SHP_import_Feature_Layer.DataSet.SaveAs(shp_local, true);
            impType = ImportType.CONTOURS;
            SaveInteropData();
            isSHP_import = false;
            if (isFromCDCP)
            {
                Close();
            }
        }

        #region tool methods
        /// <summary>
        /// Writes the loaded shapefile to wfs_import.shp and records FEATURE in the settings file.
        /// Returns 1 whenever saving does not throw; exceptions reach the caller.
        /// </summary>
        internal int ImportSHP()
        {
            SHP_import_Feature_Layer.DataSet.SaveAs(shp_local, true);
            impType = ImportType.FEATURE;
            SaveInteropData();
            return 1;
        }

        /// <summary>
        /// Writes raster cells to import.bin. The header is rows (int), columns (int) and the
        /// NoData value (double). Then comes one record per cell, in row-major order: X, Y and Z as
        /// doubles, then R, G and B as bytes. With All false, only the inclusive selection range is
        /// written and the header holds selRows and selCols. Returns 0 if no raster is loaded or
        /// the user declines a prompt, and 1 after SaveInteropData.
        /// </summary>
        internal int WritePNTS_File(bool All)
        {
            if (!System.IO.Directory.Exists(path + "\\SavedData"))
            {
                System.IO.Directory.CreateDirectory(path + "\\SavedData");
            }
            IMapRasterLayer rl = null;
            if (map1.GetRasterLayers().Count() == 0)
            {
                MessageBox.Show("Invalid raster file!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            rl = (IMapRasterLayer)curRasterLayer;
            
            double noDataMin = rl.NoDataValue;
            double demMax = rl.Maximum;
            double demMin = rl.Minimum;
            int byteSize = rl.DataSet.ByteSize;
            int demNumRows = rl.NumRows;
            int demNumCols = rl.NumColumns;
            long numTotPoints = demNumRows * demNumCols;

            // One byte per cell in a GeoTIFF is taken as image data rather than elevations.
            if (byteSize == 1 && fileType == FileType.TIF)
            {
                if (MessageBox.Show("File doesn't seem to have elevation data.\nContinue anyway?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return 0;
                }
            }

            // The million-point prompt appears only in the modes that set isFromCDCP. For a
            // selection it tests numSelPoints from DrawSelection.
            if (isFromCDCP)
            {
                if (All)
                {
                    if (numTotPoints > 1000000)
                    {
                        if (MessageBox.Show("You are attempting to import more than 1,000,000 of points.\nContinue anyway?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    if (numSelPoints > 1000000)
                    {
                        if (MessageBox.Show("You are attempting to import more than 1,000,000 of points.\nContinue anyway?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return 0;
                        }
                    }
                }
            }

            FileStream fs = File.Open(xyz_bin, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fs);
            if (writer == null)
            {
                MessageBox.Show("Problems during import operation!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            FormWait fw = null;
            if (All)
            {
                fw = new FormWait(demNumRows, "Wait...", "Analyzing data...");
                fw.Show();
                fw.Refresh();
                // Each record is 27 bytes after the 16-byte header: a full raster of 100 by 100
                // gives 16 + 10000 x 27 = 270016 bytes.
                writer.Write(demNumRows);
                writer.Write(demNumCols);
                writer.Write(noDataMin);
                writer.Flush();
                for (int i = rl.DataSet.StartRow; i <= rl.DataSet.EndRow; i++)
                {
                    for (int j = rl.DataSet.StartColumn; j <= rl.DataSet.EndColumn; j++)
                    {
                        Coordinate p = rl.DataSet.CellToProj(new RcIndex(i, j));
                        p.Z = rl.DataSet.Value[i, j];
                        // The color comes from the layer's symbolizer for this elevation, matching
                        // the colors the map is drawn with.
                        Color c =  rl.Symbolizer.GetColor(p.Z);
                        writer.Write(p.X);
                        writer.Write(p.Y);
                        writer.Write(p.Z);
                        // Without the color option, every point gets white (255, 255, 255), the
                        // same as c_def in the selection branch.
                        if (importPointColorOption.Checked)
                        {
                            writer.Write(c.R);
                            writer.Write(c.G);
                            writer.Write(c.B);
                        }
                        else
                        {
                            writer.Write((byte)255);
                            writer.Write((byte)255);
                            writer.Write((byte)255);
                        }  
                        writer.Flush();
                    }
                    // The wait window advances once per row, matching the demNumRows steps it was
                    // created with.
                    fw.PerformStep();
                }
                fw.Close();
            }
            else
            {
                // Uses the range and counts left by the last DrawSelection.
                fw = new FormWait((endSelRow - startSelRow), "Wait...", "Analyzing data...");
                fw.Show();
                fw.Refresh();
                writer.Write(selRows);
                writer.Write(selCols);
                writer.Write(noDataMin);
                writer.Flush();
                Color c_def = Color.White;
                for (int i = startSelRow; i <= endSelRow; i++)
                {
                    for (int j = startSelCol; j <= endSelCol; j++)
                    {
                        Coordinate p = rl.DataSet.CellToProj(new RcIndex(i, j));
                        p.Z = rl.DataSet.Value[i, j];
                        Color c = rl.Symbolizer.GetColor(p.Z);
                        writer.Write(p.X);
                        writer.Write(p.Y);
                        writer.Write(p.Z);
                        if (importPointColorOption.Checked)
                        {
                            writer.Write(c.R);
                            writer.Write(c.G);
                            writer.Write(c.B);
                        }
                        else
                        {
                            writer.Write(c_def.R);
                            writer.Write(c_def.G);
                            writer.Write(c_def.B);
                        }                        
                        writer.Flush();
                    }                    
                    fw.PerformStep();
                }
                fw.Close();
            }
            writer.Close();
            impType = ImportType.POINTS;
            SaveInteropData();
            return 1;
        }

        /// <summary>
        /// In select mode, a left press removes any previous selection layer and starts a new
        /// rectangle at the press point. In -WBT mode, a Ctrl+left press records the point that the
        /// release then draws as 'Sez Out'.
        /// </summary>
        private void map1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && isSelection)
            {
                ClearSelection();
                selectionPoints.Clear();
                mouseClicksOnSelection = 0;
                Coordinate mouseLocation = map1.PixelToProj(e.Location);
                if (mouseClicksOnSelection == 0)
                {
                    selectionPoints.Add(mouseLocation);
                    mouseClicksOnSelection++;
                }
            }
            if (isWBT)
            {
                if (ModifierKeys.HasFlag(Keys.Control))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        sezout = map1.PixelToProj(e.Location);
                    }
                    
                }
            }

        }

        /// <summary>
        /// Completes the rectangle from the press and release points, draws it, and returns to pan
        /// mode, setting the button back to checked to match. In -WBT mode each left release
        /// rebuilds the 'Sez Out' point layer from sezout.
        /// </summary>
        private void map1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && isSelection)
            {
                Coordinate mouseLocation = map1.PixelToProj(e.Location);
                if (mouseClicksOnSelection == 1)
                {
                    // The two added corners combine the X and Y values of press and release,
                    // keeping the order described at selectionPoints.
                    selectionPoints.Add(new Coordinate(mouseLocation.X, selectionPoints[0].Y));
                    selectionPoints.Add(mouseLocation);
                    selectionPoints.Add(new Coordinate(selectionPoints[0].X, mouseLocation.Y));
                    mouseClicksOnSelection++;
                }
                DrawSelection();
                map1.FunctionMode = FunctionMode.Pan;
                toolStripButtonSelect.BackColor = Color.Transparent;
                toolStripButtonSelect.Checked = true;
                isSelection = false;
            }
            if (isWBT)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Removing by legend text leaves at most one marker layer after the new one is
                    // added.
                    foreach (IMapFeatureLayer t in map1.GetFeatureLayers())
                    {
                        if (t.LegendText == "Sez Out")
                        {
                            map1.Layers.Remove(t);
                        }
                    }
                    FeatureSet fs = new FeatureSet(FeatureType.Point);
                    fs.Name = "sezout";
                    DotSpatial.Topology.Point p = new DotSpatial.Topology.Point(sezout);
                    fs.AddFeature(p);
                    // The marker takes the map's projection so it lines up with the loaded layers.
                    fs.Projection = map1.Projection;
                    MapPointLayer layer = map1.Layers.Add(fs) as MapPointLayer;
                    layer.LegendText = "Sez Out";
                    layer.Symbolizer = new PointSymbolizer(Color.Red, PointShape.Ellipse, 5);
                    map1.ResetBuffer();
                }
            }
        }

        /// <summary>
        /// Turns the rectangle into an inclusive cell range of the first raster layer, pulling
        /// corners that fall off the grid back in. It then draws the range as a semi-transparent
        /// red polygon layer named by selLayName, whose legend shows the point count. The cases
        /// assume a drag from top-left to bottom-right, and a corner whose row and column are both
        /// negative is treated as off the grid.
        /// </summary>
        private void DrawSelection()
        {
            IMapRasterLayer rl = null;
            if (map1.GetRasterLayers().Count() == 0)
            {
                MessageBox.Show("Invalid raster file!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            rl = map1.GetRasterLayers()[0];
            rcSelStart = rl.Bounds.ProjToCell(selectionPoints[0]);
            startSelRow = rcSelStart.Row;
            startSelCol = rcSelStart.Column;
            rcSelEnd = rl.Bounds.ProjToCell(selectionPoints[2]);
            endSelRow = rcSelEnd.Row;
            endSelCol = rcSelEnd.Column;

            // Both corners off the grid: the corner points are pulled in to the top-left corners
            // of the first and last cells, then the range is computed again.
            if (startSelRow < 0 && startSelCol < 0 && endSelRow < 0 && endSelCol < 0)
            {
                var min = rl.Bounds.CellTopLeft_ToProj(0, 0);
                var max = rl.Bounds.CellTopLeft_ToProj(rl.NumRows - 1, rl.NumColumns - 1);
                if (selectionPoints[0].X < min.X)
                {
                    selectionPoints[0].X = min.X;
                    selectionPoints[3].X = min.X;
                }
                if (selectionPoints[2].X > max.X)
                {
                    selectionPoints[1].X = max.X;
                    selectionPoints[2].X = max.X;
                }
                if (selectionPoints[0].Y > min.Y)
                {
                    selectionPoints[0].Y = min.Y;
                    selectionPoints[1].Y = min.Y;
                }
                if (selectionPoints[2].Y < max.Y)
                {
                    selectionPoints[2].Y = max.Y;
                    selectionPoints[3].Y = max.Y;
                }
                startSelRow = rl.Bounds.ProjToCell(selectionPoints[0]).Row;
                startSelCol = rl.Bounds.ProjToCell(selectionPoints[0]).Column;
                endSelRow = rl.Bounds.ProjToCell(selectionPoints[2]).Row;
                endSelCol = rl.Bounds.ProjToCell(selectionPoints[2]).Column;
            }

            // Start off, end on the grid: the range starts at cell (0,0). If the top-right corner
            // lies on the grid it gives the start row; otherwise, if the bottom-left corner does,
            // it gives the start column.
            if (startSelRow < 0 && startSelCol < 0 && endSelRow >= 0 && endSelCol >= 0)
            {
                startSelRow = 0;
                startSelCol = 0;
                var RC0 = rl.Bounds.ProjToCell(selectionPoints[1]);
                var RC1 = rl.Bounds.ProjToCell(selectionPoints[3]);
                if (RC0.Row >= 0 && RC0.Column >= 0)
                {
                    startSelRow = RC0.Row;
                    startSelCol = 0;
                }
                else if (RC1.Row >= 0 && RC1.Column >= 0)
                {
                    startSelRow = 0;
                    startSelCol = RC1.Column;
                }
            }
            else if (startSelRow < 0 && startSelCol < 0 && endSelRow < 0 && endSelCol < 0)
            {
                startSelRow = 0;
                var RC00 = rl.Bounds.ProjToCell(selectionPoints[3]);
                if (RC00.Column >= 0 && RC00.Row >= 0)
                {
                    startSelCol = RC00.Column;
                    endSelRow = RC00.Row;
                    endSelCol = rl.NumColumns - 1;
                }
                else
                {
                    var RC000 = rl.Bounds.ProjToCell(selectionPoints[1]);
                    startSelCol = 0;
                    startSelRow = RC000.Row;
                    endSelRow = rl.NumRows - 1;
                    endSelCol = RC000.Column;
                }
            }
            else if (startSelRow >= 0 && startSelCol >= 0 && endSelRow < 0 && endSelCol < 0)
            {
                endSelRow = rl.NumRows - 1;
                endSelCol = rl.NumColumns - 1;
                var RC1 = rl.Bounds.ProjToCell(selectionPoints[3]);
                var RC0 = rl.Bounds.ProjToCell(selectionPoints[1]);

                if (RC1.Row >= 0 && RC1.Column >= 0)
                {
                    endSelCol = rl.NumColumns - 1;
                    endSelRow = RC1.Row;
                }
                else if (RC0.Row >= 0 && RC0.Column >= 0)
                {
                    endSelRow = rl.NumRows - 1;
                    endSelCol = RC0.Column;
                }
            }

            // A range that runs backwards, as from a right-to-left or bottom-to-top drag, is
            // rejected without drawing anything.
            if (endSelRow < startSelRow || endSelCol < startSelCol)
            {
                MessageBox.Show("Invalid selection! Select a region from Top-Left to Bottom-Right", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // The counts are inclusive: rows 10 to 19 and columns 20 to 29 give 10 x 10 = 100
            // points. The long casts keep large products from overflowing int.
            selRows = endSelRow - startSelRow + 1;
            selCols = endSelCol - startSelCol + 1;
            numSelPoints = (long)selRows * (long)selCols;
            
            fs = new FeatureSet(FeatureType.Polygon);
            fs.Name = selLayName;
            fs.Projection = map1.Projection;

            fs.DataTable.Columns.Add(new DataColumn("ID", typeof(int)));
            fs.DataTable.Columns.Add(new DataColumn("N_PNTS", typeof(double)));
            polygonLayer = map1.Layers.Add(fs) as MapPolygonLayer;
            PolygonSymbolizer polygonSymbol = new PolygonSymbolizer(Color.FromArgb(90, Color.Red), Color.Black);
            polygonLayer.Symbolizer = polygonSymbol;
            polygonLayer.LegendText = "Selection";
            // The polygon uses the corner points, which are pulled in only when both corners are
            // off the grid. In the other cases it can reach past the raster while the cell range
            // stays on it.
            Polygon polygonShape = new Polygon(selectionPoints);
            var tempF = fs.AddFeature(polygonShape);
            tempF.DataRow.BeginEdit();
            tempF.DataRow["ID"] = 1;
            tempF.DataRow["N_PNTS"] = (double)numSelPoints;
            tempF.DataRow.EndEdit();
            var legend_item = polygonLayer.LegendItems.FirstOrDefault();
            if (legend_item != null)
            {
                legend_item.LegendText = numSelPoints.ToString() + " Points";
            }
            map1.ResetBuffer();
        }

        /// <summary>
        /// Removes layers whose dataset carries the selection name, redrawing the map after each
        /// removal.
        /// </summary>
        void ClearSelection()
        {
            for (int i = 0; i < map1.Layers.Count; i++)
            {
                var L = map1.Layers[i];
                if (L is IMapFeatureLayer && (L as IMapFeatureLayer).DataSet.Name == selLayName)
                {
                    map1.Layers.Remove(L);
                    map1.ResetBuffer();
                }
            }
        }

        /// <summary>
        /// True when any feature layer's dataset carries the selection name. This makes point
        /// export and contouring use only the selected area.
        /// </summary>
        bool isAreaSelectedLayer()
        {
            bool ok = false;
            for (int i = 0; i < map1.Layers.Count; i++)
            {
                var L = map1.Layers[i];
                if (L is IMapFeatureLayer && (L as IMapFeatureLayer).DataSet.Name == selLayName)
                {
                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>
        /// Shows X, Y and the elevation under the pointer in the status bar. Z is read only when
        /// both row and column are above 0; otherwise it is shown as 0.
        /// </summary>
        private void map1_GeoMouseMove(object sender, GeoMouseArgs e)
        {
            if (curRasterLayer == null)
            {
                return;
            }
            Coordinate mouseLocation = e.GeographicLocation;
            var RCcoo = curRasterLayer.DataSet.ProjToCell(mouseLocation);
            if (RCcoo.Row > 0 && RCcoo.Column > 0)
            {
                mouseLocation.Z = curRasterLayer.DataSet.Value[RCcoo.Row, RCcoo.Column];
            }
            else
            {
                mouseLocation.Z = 0;
            }
            toolStripStatusValue.Text = string.Format("X: {0:.#####} Y: {1:.#####} Z: {2:.###}", mouseLocation.X, mouseLocation.Y, mouseLocation.Z);
        }
        #endregion //TOOLS

        /// <summary>
        /// Adds a user-chosen shapefile over the loaded raster as curFeatureLayer. At least one
        /// layer must already be on the map.
        /// </summary>
        private void importShapeOverlayOptions_Click(object sender, EventArgs e)
        {
            if (map1.Layers.Count == 0)
            {
                MessageBox.Show("Open a file first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Choose a file...";
            dlg.Filter = "Shape files (*.shp)|*.shp";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                curFeatureLayer = map1.Layers.Add(dlg.FileName) as IMapFeatureLayer;
                map1.ResetBuffer();
            }
        }

        /// <summary>
        /// Writes a .tfw file beside the raster, named by replacing the part after the last dot
        /// (dem.tif gives dem.tfw). The six lines come from the raster's affine coefficients,
        /// ending with the two origin terms. With no rotation, that is cell width, 0, 0, cell
        /// height, origin X, origin Y.
        /// </summary>
        private void CreateWorldFile(IRaster raster)
        {
            if (raster == null)
            {
                return;
            }
            int index = raster.Filename.LastIndexOf(".");
            string tfwPath = raster.Filename.Substring(0, index) + ".tfw";
            double[] coeffs = raster.Bounds.AffineCoefficients;
            StreamWriter sw = new StreamWriter(tfwPath);
            if (sw != null)
            {
                sw.WriteLine(coeffs[1]);
                sw.WriteLine(coeffs[2]);
                sw.WriteLine(coeffs[4]);
                sw.WriteLine(coeffs[5]);
                sw.WriteLine(coeffs[0]);
                sw.WriteLine(coeffs[3]);
                sw.Close();
            }
            else
            {
                MessageBox.Show("Cannot write World File", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show("World File saved!", "OK", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Rewrites interop.set with the import type name first. A raster adds '1' or '0' for a
        /// lat/lon projection. The shapefile or contour layer adds the same flag, three 255 lines
        /// and the layer's legend text. ECW adds the file names still marked true. Contours also
        /// rewrite contour_colors.txt with one line per color.
        /// </summary>
        private bool SaveInteropData()
        {
            if (!Directory.Exists(path + "\\SavedData"))
            {
                Directory.CreateDirectory(path + "\\SavedData");
            }
            StreamWriter sw = new StreamWriter(paramFile);
            if (sw != null)
            {
                sw.WriteLine(impType.ToString());
                // With no raster loaded this branch is skipped even when isSHP_import is false,
                // which lets the shapefile branch run.
                if (!isSHP_import && curRasterLayer != null)
                {
                    if (curRasterLayer.Projection.IsLatLon)
                    {
                        sw.WriteLine("1");
                    }
                    else
                    {
                        sw.WriteLine("0");
                    }
                    sw.Close();
                }

                else if (SHP_import_Feature_Layer != null)
                {
                    if (SHP_import_Feature_Layer.Projection.IsLatLon)
                    {
                        sw.WriteLine("1");
                    }
                    else
                    {
                        sw.WriteLine("0");
                    }
                    sw.WriteLine("255"); 
                    sw.WriteLine("255");
                    sw.WriteLine("255");
                    sw.WriteLine(SHP_import_Feature_Layer.LegendText);
                    sw.Close();
                }

                else if (impType== ImportType.ECW)
                {
                    foreach( var f in ecwFiles)
                    {
                        if(f.Value == true)
                        {
                            sw.WriteLine(f.Key);
                        }
                    }
                    sw.Close();
                }

                if (impType == ImportType.CONTOURS && contour_colors != null)
                {
                    sw = new StreamWriter(contourColorFile);
                    if (sw != null)
                    {
                        for (int i = 0; i < contour_colors.Length; i++)
                        {
                            Color c = contour_colors[i];
                            // contour_elev is null for polygon contours, whose labels come from
                            // contour_limits instead; the lines then read 'low - high;R;G;B'.
                            if (contour_elev != null)
                            {
                                sw.WriteLine(contour_elev[i].ToString() + ";" + c.R.ToString() + ";" + c.G.ToString() + ";" + c.B.ToString());
                            }
                            else
                            {
                                sw.WriteLine(contour_limits[i] + ";" + c.R.ToString() + ";" + c.G.ToString() + ";" + c.B.ToString());

                            }
                        }
                    }
                    sw.Close();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Records NONE in the settings file for callers outside the form.
        /// </summary>
        public void SaveInteropDataNONE()
        {
            impType = ImportType.NONE;
            SaveInteropData();
        }

        /// <summary>
        /// A close flagged by isToClose leaves the settings file untouched. Otherwise, in the modes
        /// that set isFromCDCP, closing before any export still writes it with impType at its zero
        /// value.
        /// </summary>
        private void ImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono makes this form the owner of the message boxes shown over it and lays it out again when they are finalized, after its images.
            foreach (Form owned in OwnedForms) owned.Owner = null;
            if (isToClose)
            {
                return;
            }
            if (impType == 0 && isFromCDCP)
            {
                SaveInteropData();
            }
        }

        /// <summary>
        /// With a selection, writes '&lt;name&gt;_Crop.tif' beside the source raster at full size.
        /// Values are copied only for cells strictly inside the selection range, and all other
        /// cells get NoData; rows 10 to 19, for example, copy rows 11 to 18. The crop is then added
        /// to the map and the selection cleared. Returns 1 when a crop was made and 0 without a
        /// selection.
        /// </summary>
        private int AddCropRaster()
        {
            if (isAreaSelectedLayer())
            {
                // The source is the first raster layer on the map.
                IRaster ras = map1.GetRasterLayers()[0].DataSet;

                IRaster rasOut = Raster.CreateRaster(Path.Combine(Path.GetDirectoryName(ras.Filename), Path.GetFileNameWithoutExtension(ras.Filename) + "_Crop.tif"), null, ras.NumColumns, ras.NumRows, 1, ras.DataType, new string[1]);
                rasOut.Bounds = ras.Bounds.Copy();
                rasOut.NoDataValue = ras.NoDataValue;
                rasOut.Projection = ras.Projection;

                for (int row = 0; row < ras.NumRows; row++)
                {
                    for (int col = 0; col < ras.NumColumns; col++)
                    {
                        if (row < endSelRow && row > startSelRow && col < endSelCol && col > startSelCol)
                        {
                            rasOut.Value[row, col] = ras.Value[row, col];
                        }
                        else
                        {
                            rasOut.Value[row, col] = ras.NoDataValue;
                        }
                    }
                }
                rasOut.Save();
                map1.Layers.Add(rasOut);
                // Closed after being added to the map; toolStripButtonContour_Click later finds it
                // by 'Crop' in its legend text.
                rasOut.Close();
                ClearSelection();
                return 1;
            }
            return 0;
        }

        #region Contour
        /// <summary>
        /// Set after a contour run; toolStripButtonImportContours_Click requires it.
        /// </summary>
        bool isContourCalculated = false;
        /// <summary>
        /// Computes contours with FormContour on the crop if a selection exists, otherwise on the
        /// map's raster layers. It styles them per level and keeps the result as
        /// SHP_import_Feature_Layer for export. The temporary crop file and layer are removed
        /// afterwards.
        /// </summary>
        private void toolStripButtonContour_Click(object sender, EventArgs e)
        {
            var ok = AddCropRaster();

            FormContour fm = new FormContour();
            if (ok == 0)
            {                
                fm.Layers = map1.GetRasterLayers();
            }
            else
            {
                // Only rasters with 'Crop' in their legend text are offered, so the crop just made
                // is used.
                fm.Layers = map1.GetRasterLayers().Where(t => t.LegendText.Contains("Crop")).ToArray();
            }

            if (fm.Layers.GetLength(0) <= 0)
            {
                MessageBox.Show("No raster layer found!");
                return;
            }

            if (fm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            IMapFeatureLayer v = map1.Layers.Add(fm.Contours);
            v.LegendText = fm.LayerName + "_Contours";

            int color_length = fm.Lev.GetLength(0);
            switch (fm.Contourtype)
            {
                case Contour.ContourType.Line:
                    LineScheme ls = new LineScheme();
                    ls.Categories.Clear();
                    for (int i = 0; i < fm.Color.GetLength(0); i++)
                    {
                        LineCategory lc = new LineCategory(fm.Color[i], 2);
                        // Each line category matches the features whose Value field equals its
                        // level.
                        lc.FilterExpression = "[Value] = " + fm.Lev[i].ToString();
                        lc.LegendText = fm.Lev[i].ToString();
                        ls.AddCategory(lc);
                    }
                    contour_colors = fm.Color;
                    contour_elev = fm.Lev;
                    v.Symbology = ls;
                    SHP_import_Feature_Layer = v;
                    break;
                case Contour.ContourType.Polygon:
                    PolygonScheme ps = new PolygonScheme();
                    ps.Categories.Clear();
                    contour_limits.Clear();
                    for (int i = 0; i < fm.Color.GetLength(0); i++)
                    {
                        PolygonCategory pc = new PolygonCategory(fm.Color[i], Color.Transparent, 0);
                        // Polygon features are matched by band index in the Lev field, and band i
                        // is labelled Lev[i] - Lev[i+1]. Lev therefore needs one more entry than
                        // Color: levels 0, 10, 20 with two colors give bands '0 - 10' and '10 -
                        // 20'.
                        pc.FilterExpression = "[Lev] = " + i.ToString();
                        pc.LegendText = fm.Lev[i].ToString() + " - " + fm.Lev[i+1].ToString();
                        ps.AddCategory(pc);
                        contour_limits.Add(fm.Lev[i].ToString() + " - " + fm.Lev[i + 1].ToString());
                    }
                    contour_colors = fm.Color;
                    contour_elev = null;
                    v.Symbology = ps;
                    SHP_import_Feature_Layer = v;
                    break;
            }
            if (ok != 0)
            {
                var ras = map1.GetRasterLayers().FirstOrDefault(t => t.LegendText.Contains("Crop"));
                if (ras != null)
                {
                    try
                    {
                        // A failed delete is ignored, and the layer is removed from the map either
                        // way.
                        File.Delete(ras.Filename);
                    }
                    catch
                    { }
                    map1.Layers.Remove(ras);
                }

            }
            isContourCalculated = true;
        }
        #endregion

        /// <summary>
        /// In ECW mode, exports the checked layers and closes. Otherwise it resamples the first
        /// raster's rendered bitmap to &lt;name&gt;_res.tif beside it, with a _res.txt of its
        /// corners. It then writes the IMAGE settings and a legend color file, and closes.
        /// </summary>
        private void toolStripButtonSaveImage_Click(object sender, EventArgs e)
        {
            if(fileType == FileType.ECW)
            {
                ImportECW();
                impType = ImportType.ECW;
                SaveInteropData();
                Close();
                return;
            }
            IMapRasterLayer rl = null;
            if (map1.GetRasterLayers().Length != 0)
            {
                rl = map1.GetRasterLayers()[0];
            }
            if (rl == null)
            {
                MessageBox.Show("No raster layer found!");
                return;
            }
            Bitmap bm = rl.BitmapGetter.GetBitmap();
            // FormBitmap receives the bitmap size and resolution and supplies the new resolution,
            // a size multiplier and an interpolation mode.
            FormBitmap fbm = new FormBitmap(bm.Width, bm.Height, (int)bm.HorizontalResolution);
            if (fbm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            bm.SetResolution(fbm.Res, fbm.Res);
            
            // A multiplier of 2 on a bitmap of 800 by 600 gives 1600 by 1200.
            Bitmap newimg = ResizeImage(bm, bm.Width * fbm.Molt, bm.Height * fbm.Molt, fbm.Interp);

            if (newimg != null)
            {
                string folder = Path.GetDirectoryName(rl.Filename);
                string name = Path.GetFileNameWithoutExtension(rl.Filename);
                // This local hides the fileName field, which keeps the raster's path.
                string fileName = folder + "\\" + name + "_res.tif";
                string exportImageCoord = folder + "\\" + name + "_res.txt";
                using (var st = File.Create(fileName)) newimg.Save(st, newimg.RawFormat); // through the file system, which maps the backslash path under Mono

                StreamWriter sw = new StreamWriter(exportImageCoord);
                if (sw != null)
                {
                    // Three corners, top-left, bottom-left and bottom-right, each written as X;Y,
                    // place the image in map coordinates.
                    sw.WriteLine(rl.Bounds.TopLeft().X.ToString() + ";" + rl.Bounds.TopLeft().Y.ToString());
                    sw.WriteLine(rl.Bounds.BottomLeft().X.ToString() + ";" + rl.Bounds.BottomLeft().Y.ToString());
                    sw.WriteLine(rl.Bounds.BottomRight().X.ToString() + ";" + rl.Bounds.BottomRight().Y.ToString());
                    sw.Close();
                }

                if (!Directory.Exists(path + "\\SavedData"))
                {
                    Directory.CreateDirectory(path + "\\SavedData");
                }
                sw = new StreamWriter(paramFile);
                impType = ImportType.IMAGE;
                sw.WriteLine(impType.ToString());
                sw.WriteLine("0");
                // The folder is written without a trailing backslash, and the image's file name
                // follows on its own line.
                if (folder.EndsWith(@"\"))
                {
                    sw.WriteLine(folder.Substring(0, folder.Length - 1));
                }
                else
                {
                    sw.WriteLine(folder);
                }                
                sw.WriteLine(name + "_res.tif");

                sw.Close();

                sw = new StreamWriter(imageLegendFile);
                // Writes one 'legend;R;G;B' line per category, using each category's high color.
                foreach (ColorCategory item in rl.Symbolizer.Scheme.Categories)
                {
                    var category = (ColorCategory)item;
                    var legenda = category.LegendText;
                    var c = category.HighColor;
                    sw.WriteLine(legenda + ";" + c.R.ToString() + ";" + c.G.ToString() + ";" + c.B.ToString());
                }

                sw.Close();
                Close();
            }
        }

        /// <summary>
        /// For every checked image layer, writes a .map file beside it by replacing the last four
        /// characters of the name (a.ecw gives a.map), with the same three corners as the image
        /// export. Unchecked layers are marked false in ecwFiles, so SaveInteropData leaves them
        /// out.
        /// </summary>
        void ImportECW()
        {
            foreach(IMapImageLayer layer in map1.GetImageLayers())
            {
                var file = layer.DataSet.Filename;
                if (layer.Checked == true)
                {
                    StreamWriter sw = new StreamWriter(file.Substring(0, (file.Length - 4)) + ".map");
                    if (sw != null)
                    {
                        sw.WriteLine(layer.DataSet.Bounds.TopLeft().X.ToString() + ";" + layer.DataSet.Bounds.TopLeft().Y.ToString());
                        sw.WriteLine(layer.DataSet.Bounds.BottomLeft().X.ToString() + ";" + layer.DataSet.Bounds.BottomLeft().Y.ToString());
                        sw.WriteLine(layer.DataSet.Bounds.BottomRight().X.ToString() + ";" + layer.DataSet.Bounds.BottomRight().Y.ToString());
                        sw.Close();
                    }
                }
                else
                {
                    var f = ecwFiles.FirstOrDefault(t => t.Key == file).Key;
                    if(f != null)
                    {
                        ecwFiles[f] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the image scaled onto a new bitmap of the given size, with the same DPI and the
        /// chosen interpolation. SourceCopy replaces destination pixels instead of blending with
        /// them.
        /// </summary>
        private Bitmap ResizeImage(Image image, int width, int height, InterpolationMode interp)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = interp;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // Mirrored tiling gives the sampler pixels beyond the source edges, which
                    // keeps a faint border from appearing around the scaled image.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// The constructor and the Load handler can only flag a close; this closes the form once it
        /// is on screen.
        /// </summary>
        private void ImportForm_Shown(object sender, EventArgs e)
        {
            if (isToClose)
            {
                Close();
                return;
            }
        }
    }
}
