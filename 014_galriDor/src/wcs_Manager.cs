/*
 * Drives a Web Coverage Service workflow through a single WcsClient and keeps the results in
 * shared fields. RetrieveCapabilities runs first and loads the offered coverages.
 * SetWcsCoverageDescription then picks one coverage, and SetRequestWcsFormatExtension picks its
 * output format. CreateFilterBound sets the bounding box, and the caller assigns DimX/DimY and
 * ResX/ResY. PerformCoverageTiling splits the request into WcsCoverageTile objects sized for the
 * server. DownloadCoverage is then called once per tile, and each tile writes to its own file
 * under SavedData\wcs.
 */
using RaldaDor.WcsServiceClient;
using System;
using RaldaDor.WcsServiceClient.WcsEntities;
using RaldaDor.WcsServiceClient.Errors;
using DotSpatial.Projections;
using DotSpatial.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaDor.GmlLib.GmlEntities;

namespace galriDor
{
    public class WCS_Manager
    {
        #region Attributes

        // data

        private WcsClient wcsClient = new WcsClient();

        /// <summary>
        /// Null until RetrieveCapabilities succeeds, and SetWcsCoverageDescription dereferences it
        /// without a check.
        /// </summary>
        private WcsCapabilities wcs_capabilities;
        public WcsClient WcsClient { get => wcsClient; set => wcsClient = value; }
        public WcsCapabilities Wcs_capabilities { get => wcs_capabilities; set => wcs_capabilities = value; }

        /// <summary>
        /// Pairs read from a services file: Item1 is the text before the "|" on a line, Item2 the
        /// text after it.
        /// </summary>
        private List<Tuple<string, string>> _WCS_Services = new List<Tuple<string, string>>();
        public List<Tuple<string, string>> WCS_Services { get => _WCS_Services; set => _WCS_Services = value; }

        private List<WcsCoverageOfferingBrief> _WCS_Coverages;
        public List<WcsCoverageOfferingBrief> WCS_Coverages { get => _WCS_Coverages; set => _WCS_Coverages = value; }

        /// <summary>
        /// Index 0 holds the x (left) value and index 1 the y (down) value; FilterUpperCorner uses
        /// the same order for right and up.
        /// </summary>
        private List<double> filterLowerCorner = new List<double>();
        public List<double> FilterLowerCorner { get => filterLowerCorner; set => filterLowerCorner = value; }

        private List<double> filterUpperCorner = new List<double>();
        public List<double> FilterUpperCorner { get => filterUpperCorner; set => filterUpperCorner = value; }

        /// <summary>
        /// Coverage state set by SetWcsCoverageDescription and read by the describe, format and
        /// download methods.
        /// </summary>
        private WcsCoverageOfferingBrief wcs_coverage_offering_brief;
        private WcsCoverageDescription wcs_coverage_description;
        private WcsCoverageOffering wcs_coverage;

        private string errorMsg = "";
        public string ErrorMsg { get => errorMsg; set => errorMsg = value; }

        /// <summary>
        /// Largest width or height, in pixels, requested in a single tile; a request is split only
        /// when DimX or DimY exceeds it.
        /// </summary>
        private const int maxDim = 2048;		// limite massimo per dim immagine
        private int dimX;                       
        public int DimX { get => dimX; set => dimX = value; }

        private int dimY;
        public int DimY { get => dimY; set => dimY = value; }

        /// <summary>
        /// Pixel size of each tile when splitting, either 1024, maxDim, or the full dimension on an
        /// axis that fits.
        /// </summary>
        private int dimX_multiCalc;         // dimensione immagini calcolo multiplo
        private int dimY_multiCalc;

        private int numImgCols;             // numero immagini nelle varie direzioni
        private int numImgRows;

        /// <summary>
        /// Ground units per pixel used to turn tile pixel sizes into bounding-box extents in
        /// LoadTiles.
        /// </summary>
        private double resX;                // risoluzione generale xy
        public double ResX { get => resX; set => resX = value; }

        private double resY;                // risoluzione generale xy
        public double ResY { get => resY; set => resY = value; }

        private List<WcsCoverageTile> wcsTiles = new List<WcsCoverageTile>();
        public List<WcsCoverageTile> WcsTiles { get => wcsTiles; set => wcsTiles = value; }

        private string curCapabiltyName = "";
        private string requestWcsFormatString = "";
        private string requestWcsFormatExtension = "";

        /// <summary>
        /// Lengths of the coverage grid offset vectors; the methods of this class set these values
        /// but do not read them.
        /// </summary>
        private double exactResX;         // risoluzione x nela proiezione dei dati
        public double ExactResX { get => exactResX; set => exactResX = value; }

        private double exactResY;          // risoluzione y nela proiezione dei dati
        public double ExactResY { get => exactResY; set => exactResY = value; }

        private string startPath = "";

        #endregion
        public WCS_Manager(String _path)
        {
            // Tile images are written to this folder's "wcs" subfolder.
            startPath = _path + "\\SavedData";
        }
        /// <summary>
        /// Returns 1 on success; a WcsClientException gives 0, but any other exception, for example
        /// from missing ContentMetadata, reaches the caller.
        /// </summary>
        internal int RetrieveCapabilities(string url)
        {
            try
            {
                WcsClient.Url = url;
                Wcs_capabilities = this.WcsClient.GetCapabilities();
                WCS_Coverages = Wcs_capabilities.ContentMetadata.CoverageOfferingBriefs.Items;
                return 1;
            }
            catch (WcsClientException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The list is cleared before the file is opened, so a failed load leaves it empty or only
        /// partly filled.
        /// </summary>
        public int LoadWCS_ServicesFromFile(string path)
        {
            WCS_Services.Clear();

            StreamReader file;
            try
            {
                file = new StreamReader(path);
            }
            catch (Exception ex)
            {
                // ErrorMsg is updated only when opening fails, not when reading fails later.
                errorMsg = ex.Message;
                return 0;
            }
            if (file != null)
            {
                try
                {
                    string[] sep = { "|" };
                    string line;
                    while (!file.EndOfStream)
                    {
                        line = file.ReadLine();
                        // A line "A|B" becomes the pair (A, B); lines with no "|" or with two or
                        // more are skipped silently.
                        string[] parts = line.Split(sep, StringSplitOptions.None);
                        if (parts.Length == 2)
                        {
                            WCS_Services.Add(new Tuple<string, string>(parts[0], parts[1]));
                        }
                    }
                }
                catch (Exception)
                {
                    file.Close();
                    return 0;
                }
                file.Close();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Requires RetrieveCapabilities to have run. The name must match a coverage brief exactly,
        /// and each failed lookup clears the current name and returns 0.
        /// </summary>
        internal int SetWcsCoverageDescription(string selCapability)
        {
            wcs_coverage_offering_brief = wcs_capabilities.ContentMetadata.CoverageOfferingBriefs.Items.FirstOrDefault(t => t.Name == selCapability);
            if (wcs_coverage_offering_brief == null)
            {
                curCapabiltyName = "";
                return 0;
            }

            wcs_coverage_description = wcsClient.GetCoverageDescription(wcs_coverage_offering_brief.Name);
            if (wcs_coverage_description == null)
            {
                curCapabiltyName = "";
                return 0;
            }

            // Only the first coverage offering of the description is used.
            wcs_coverage = wcs_coverage_description.Items.FirstOrDefault();
            if (wcs_coverage == null)
            {
                curCapabiltyName = "";
                return 0;
            }

            // Its result is not checked, so when the grid has fewer than two offset vectors
            // ExactResX/ExactResY keep their earlier values.
            SetCoverageDescriptionVectors();

            curCapabiltyName = selCapability;
            return 1;
        }

        private int SetCoverageDescriptionVectors()
        {
            int dim = wcs_coverage.DomainSet.SpatialDomain.Grid.Dimension;
            var items = wcs_coverage.DomainSet.SpatialDomain.Grid.OffsetVectors;
            if (items == null)
                return 0;
            if (items.Count < 2)
                return 0;

            double x1 = items[0].Pos.Point[0];
            double y1 = items[0].Pos.Point[1];
            double x2 = items[1].Pos.Point[0];
            double y2 = items[1].Pos.Point[1];

            // Each resolution is the Euclidean length of its offset vector; for example a vector
            // (3, 4) gives 5, and an axis-aligned (10, 0) gives 10.
            ExactResX = Math.Pow(Math.Pow(x1, 2) + Math.Pow(y1, 2), 0.5);
            ExactResY = Math.Pow(Math.Pow(x2, 2) + Math.Pow(y2, 2), 0.5);

            return 1;
        }

        internal int CreateFilterBound(string up, string down, string left, string right)
        {
            filterLowerCorner.Clear();
            filterUpperCorner.Clear();
            filterLowerCorner.Add(Convert.ToDouble(left));
            filterLowerCorner.Add(Convert.ToDouble(down));
            filterUpperCorner.Add(Convert.ToDouble(right));
            filterUpperCorner.Add(Convert.ToDouble(up));

            return 1;
        }

        /// <summary>
        /// Every precondition must hold: nonzero dimensions and resolutions, both corners filled,
        /// and a format chosen through SetRequestWcsFormatExtension. It returns 0 if any is
        /// missing, otherwise the number of tiles.
        /// </summary>
        internal int PerformCoverageTiling()
        {
            if (dimX == 0 || dimY == 0)
                return 0;

            if (resX == 0.0 || resY == 0.0)
                return 0;

            if (filterLowerCorner.Count != 2 || filterUpperCorner.Count != 2)
                return 0;

            if (requestWcsFormatExtension == "")
                return 0;

            WcsTiles.Clear();

            string dir = startPath + "\\wcs";
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            try
            {
                // Any earlier tiles are removed first so files named by column and row do not mix
                // with an older run.
                string[] files = System.IO.Directory.GetFiles(dir);
                foreach (string filePath in files)
                {
                    System.IO.File.Delete(filePath);
                }
            }
            catch
            {
                return 0;
            }

            // When both sides fit within maxDim, a single tile is made that covers exactly the
            // filter box at the requested pixel size.
            if (dimX <= maxDim && dimY <= maxDim)
            {
                WcsCoverageTile tile = new WcsCoverageTile(dir, requestWcsFormatExtension);
                tile.W = dimX;
                tile.H = dimY;
                tile.Box_up = filterUpperCorner[1];
                tile.Box_right = filterUpperCorner[0];
                tile.Box_down = filterLowerCorner[1];
                tile.Box_left = filterLowerCorner[0];
                tile.Col = 1;
                tile.Row = 1;
                wcsTiles.Add(tile);
                return 1;
            }
            else
            {
                // calcolo risoluzione a dim massima da supportare dal WCS
                this.CalculateTilesParameters();

                // calcola numero immagini richieste al WCS
                this.LoadTiles(dir, requestWcsFormatExtension);
                return numImgCols * numImgRows;
            }
        }

        private void CalculateTilesParameters()
        {
            double rx, ry;
            // Each axis is handled separately. For example, dimX 5000 gives rx ≈ 2.44 with
            // fraction 0.44, so the tiles are 1024 wide and there are 2*2+1 = 5 columns (5120 px).
            // dimX 6000 gives rx ≈ 2.93, so the tiles are 2048 wide with 3 columns (6144 px).
            rx = (double)dimX / (double)maxDim;
            ry = (double)dimY / (double)maxDim;

            // An axis within the limit keeps its full size in one row or column even when the
            // other axis is split.
            if (rx < 1.0)
            {
                rx = 1.0;
                dimX_multiCalc = dimX;
                numImgCols = 1;
            }
            else
            {
                // At exactly dimX 2048 with a large dimY, rx is 1.0, so this branch gives
                // 1024-wide tiles and 3 columns.
                int nx = (int)rx;
                double diff = rx - nx;
                if (diff < 0.5)
                {
                    dimX_multiCalc = 1024;
                    numImgCols = (nx * 2) + 1;
                }
                else
                {
                    dimX_multiCalc = maxDim;
                    numImgCols = nx + 1;
                }
            }

            if (ry < 1.0)
            {
                ry = 1.0;
                dimY_multiCalc = dimY;
                numImgRows = 1;
            }
            else
            {
                int ny = (int)ry;
                double diff = ry - ny;
                if (diff < 0.5)
                {
                    dimY_multiCalc = 1024;
                    numImgRows = (ny * 2) + 1;
                }
                else
                {
                    dimY_multiCalc = maxDim;
                    numImgRows = ny + 1;
                }
            }
        }

        /// <summary>
        /// Tiles are added column by column, with Col and Row starting at 1 and rows counting
        /// downward from the top edge. Because the tile counts round up, the last column and row
        /// can extend past the right and bottom of the filter box.
        /// </summary>
        private void LoadTiles(string dir, string ext)
        {
            for (int x = 0; x < numImgCols; x++)
            {
                for (int y = 0; y < numImgRows; y++)
                {
                    WcsCoverageTile tile = new WcsCoverageTile(dir, ext);
                    tile.W = dimX_multiCalc;
                    tile.H = dimY_multiCalc;
                    tile.Col = x + 1;
                    tile.Row = y + 1;
                    // With left 0, resX 10 and 1024-pixel tiles, column x = 2 spans 20480 to
                    // 30720.
                    tile.Box_left = filterLowerCorner[0] + (double)x * dimX_multiCalc * resX;
                    tile.Box_up = filterUpperCorner[1] - (double)y * dimY_multiCalc * resY;
                    tile.Box_right = tile.Box_left + (double)dimX_multiCalc * resX;
                    tile.Box_down = tile.Box_up - (double)dimY_multiCalc * resY;
                    wcsTiles.Add(tile);
                }
            }
        }

        /// <summary>
        /// Needs a selected coverage and format, and the tile's file path. The same supported-CRS
        /// list is passed for both the request and the response CRS.
        /// </summary>
        internal int DownloadCoverage(WcsCoverageTile wcs_tile)
        {
            int ok = 0;

            if (wcs_coverage == null)
                return ok;

            try
            {
                wcsClient.DownloadCoverage(wcs_coverage.Name,
                                           requestWcsFormatString,
                                           wcs_coverage.SupportedCRSs.RequestResponseCRSs,
                                           wcs_coverage.SupportedCRSs.RequestResponseCRSs,
                                           wcs_tile.W, wcs_tile.H,
                                           wcs_tile.GetFile(),
                                           new WcsBBOX(wcs_tile.Box_left, wcs_tile.Box_down, wcs_tile.Box_right, wcs_tile.Box_up));
                ok = 1;
            }
            catch (WcsClientException exc)
            {
                // A WcsClientException that is not an API error leaves ErrorMsg unchanged from any
                // earlier failure, although the result is still 0.
                if (exc.IsApiError)
                    errorMsg = string.Format("Api Error Code: {0}  Message: {1}", exc.ApiError.Code, exc.ApiError.Message);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }

            return ok;
        }

        /// <summary>
        /// Returns "" when no coverage is selected.
        /// </summary>
        internal string getDeafaultSRS()
        {
            string defaultSRS = "";

            if (wcs_coverage == null)
                return "";

            string nativeSRS = wcs_coverage.SupportedCRSs.NativeCRSs.ToString();
            if (nativeSRS.Contains("EPSG"))
            {
                // Keeps everything from the first "EPSG" to the end of the text; for example
                // "urn:ogc:def:crs:EPSG::32632" becomes "EPSG::32632".
                int id = nativeSRS.IndexOf("EPSG", 0);
                defaultSRS = nativeSRS.Substring(id);
            }
            else
            {
                // caso di CRS used
                defaultSRS = nativeSRS;
            }

            return defaultSRS;
        }

        internal List<WcsFormats> GetWcsFormats()
        {
            if (wcs_coverage == null)
                return null;

            var formats = wcs_coverage.SupportedFormats;
            // The as cast gives null when Items is not a List<WcsFormats>, as well as when no
            // coverage is selected.
            var list = formats.Items as List<WcsFormats>;
            return list;
        }

        /// <summary>
        /// Only a format named exactly "GEOTIFF" is accepted; any other name returns 0 and leaves
        /// the earlier format and extension unchanged.
        /// </summary>
        internal int SetRequestWcsFormatExtension(string format)
        {
            if (wcs_coverage == null)
                return 0;

            WcsFormats formats = wcs_coverage.SupportedFormats.Items.FirstOrDefault(t => t.Name == format);
            if (formats == null)
                return 0;

            if (formats.Name == "GEOTIFF")
            {
                requestWcsFormatString = formats.Name;
                requestWcsFormatExtension = ".tif";
                return 1;
            }

            return 0;

        }

    }

    /// <summary>
    /// Describes one image request: its pixel size, its geographic box, its 1-based grid position,
    /// and the file it is saved to.
    /// </summary>
    public class WcsCoverageTile
    {
        #region Attributes
        private String dir = "";
        private String ext = "";

        private int _W;
        private int _H;
        public int W { get => _W; set => _W = value; }
        public int H { get => _H; set => _H = value; }

        private double  box_up;      // estensione immagine
        private double  box_down;    // estensione immagine
        private double  box_left;      // estensione immagine
        private double box_right;      // estensione immagine
        public double Box_up { get => box_up; set => box_up = value; }
        public double Box_down { get => box_down; set => box_down = value; }
        public double Box_left { get => box_left; set => box_left = value; }
        public double Box_right { get => box_right; set => box_right = value; }

        private int col;            // posizione immagine
        private int row;            // posizione immagine
        public int Col { get => col; set => col = value; }
        public int Row { get => row; set => row = value; }

        #endregion
        public WcsCoverageTile(String _dir, String _ext)
        {
            dir = _dir;
            ext = _ext;
        }
        /// <summary>
        /// Builds dir\wcs_img_&lt;col&gt;x&lt;row&gt;&lt;ext&gt;; for example column 2, row 3 with
        /// ".tif" gives "...\wcs_img_2x3.tif", so each grid cell in one tiling run has its own
        /// file.
        /// </summary>
        public String GetFile()
        {
            String filenamePart = dir;
            filenamePart += "\\wcs_img_";
            filenamePart += col.ToString() + "x" + row.ToString();
            filenamePart += ext;

            return filenamePart;
        }
    }
}
