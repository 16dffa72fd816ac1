/*
 * Downloads WMS map images and legends to files under a save folder. RetrieveCapabilities records
 * the named layers, the server's maximum image size and the GetMap formats, and reduces those
 * formats to png or jpeg entries that SetRequestWmsCustomFormat picks from. The caller then sets
 * the bounding box with CreateFilterBound and sets Width, Height, SelectedLayers and EPSG_code.
 * PerformCoverageTiling either makes one tile or splits the request into a grid of tiles no larger
 * than the server limit, working out the resolution in map units per pixel. DownloadMap fetches
 * one tile into the file that tile names, and DownloadLegend saves one legend image for each
 * selected layer.
 */
using RaldaDor.GmlLib;
using RaldaDor.WmsServiceClient;
using RaldaDor.WmsServiceClient.Definitions;
using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.OwsEntities;
using RaldaDor.WmsServiceClient.WmsEntities;
using DotSpatial.Projections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace galriDor
{
    public class WMS_Manager
    {
        /// <summary>
        /// Its Url is set by RetrieveCapabilities; DownloadMap and DownloadLegend then use the same
        /// endpoint.
        /// </summary>
        private WmsClient wmsClient = new WmsClient();
        private WmsCapabilities wms_capabilities;
        private List<Tuple<string, string>> _WMS_Services = new List<Tuple<string, string>>();
        private List<double> filterLowerCorner = new List<double>();
        private List<double> filterUpperCorner = new List<double>();
        /// <summary>
        /// Rebuilt by each PerformCoverageTiling call; the caller passes its entries one at a time
        /// to DownloadMap.
        /// </summary>
        private List<WmsCoverageTile> wmsTiles = new List<WmsCoverageTile>();
        private List<WmsCustomFormat> customFormats = new List<WmsCustomFormat>();
        private List<string> legendFiles = new List<string>();
        private WmsLayers wms_layers;
        /// <summary>
        /// Null until the caller sets it; PerformCoverageTiling, DownloadMap and DownloadLegend
        /// read it without a null check.
        /// </summary>
        private List<WmsLayer> selectedLayers;
        private List<WmsFormat> formats;
        private WmsCustomFormat selectedFormat;
        /// <summary>
        /// Limits come from the capabilities; both being 0 means no limit, as isImageLimit and
        /// PerformCoverageTiling treat it.
        /// </summary>
        private int maxWidth;
        private int maxHeight;
        private int width;
        private int height;
        /// <summary>
        /// Pixel size of each tile and the tile grid size, written by CalculateTilesParameters and
        /// read by LoadTiles.
        /// </summary>
        private int calcWidth;
        private int calcHeight;
        private int numImgCols;
        private int numImgRows;
        /// <summary>
        /// Must parse as an integer for DownloadMap and is also matched as a substring of the layer
        /// CRS URIs.
        /// </summary>
        private string _EPSG_code = "";
        private string errorMsg = "";
        /// <summary>
        /// Map units per pixel along x and y, set by PerformCoverageTiling or
        /// CalculateTilesParameters.
        /// </summary>
        private double resX;
        private double resY;
        private string saveFolder = "";
        /// <summary>
        /// Built by DownloadMap and read by getIsLatLon.
        /// </summary>
        ProjectionInfo pi;



        /// <summary>
        /// Only stores the folder; PerformCoverageTiling creates it on disk when it is missing.
        /// </summary>
        public WMS_Manager(string _saveFolder)
        {
            SaveFolder = _saveFolder;
        }

        public WmsClient WmsClient
        {
            get
            {
                return wmsClient;
            }

            set
            {
                wmsClient = value;
            }
        }

        public WmsCapabilities Wms_capabilities
        {
            get
            {
                return wms_capabilities;
            }

            set
            {
                wms_capabilities = value;
            }
        }

        public List<Tuple<string, string>> WMS_Services
        {
            get
            {
                return _WMS_Services;
            }

            set
            {
                _WMS_Services = value;
            }
        }

        public List<double> FilterLowerCorner
        {
            get
            {
                return filterLowerCorner;
            }

            set
            {
                filterLowerCorner = value;
            }
        }

        public List<double> FilterUpperCorner
        {
            get
            {
                return filterUpperCorner;
            }

            set
            {
                filterUpperCorner = value;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }

            set
            {
                errorMsg = value;
            }
        }

        public List<WmsCoverageTile> WmsTiles
        {
            get
            {
                return wmsTiles;
            }

            set
            {
                wmsTiles = value;
            }
        }

        public WmsLayers Wms_layers
        {
            get
            {
                return wms_layers;
            }

            set
            {
                wms_layers = value;
            }
        }

        public int MaxWidth
        {
            get
            {
                return maxWidth;
            }

            set
            {
                maxWidth = value;
            }
        }

        public int MaxHeight
        {
            get
            {
                return maxHeight;
            }

            set
            {
                maxHeight = value;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public List<WmsLayer> SelectedLayers
        {
            get
            {
                return selectedLayers;
            }

            set
            {
                selectedLayers = value;
            }
        }

        public List<WmsCustomFormat> CustomFormats
        {
            get
            {
                return customFormats;
            }

            set
            {
                customFormats = value;
            }
        }

        public WmsCustomFormat SelectedFormat
        {
            get
            {
                return selectedFormat;
            }

            set
            {
                selectedFormat = value;
            }
        }

        public double ResX
        {
            get
            {
                return resX;
            }

            set
            {
                resX = value;
            }
        }

        public double ResY
        {
            get
            {
                return resY;
            }

            set
            {
                resY = value;
            }
        }

        public string SaveFolder
        {
            get
            {
                return saveFolder;
            }

            set
            {
                saveFolder = value;
            }
        }

        public string EPSG_code
        {
            get
            {
                return _EPSG_code;
            }

            set
            {
                _EPSG_code = value;
            }
        }

        public List<string> LegendFiles
        {
            get
            {
                return legendFiles;
            }

            set
            {
                legendFiles = value;
            }
        }

        internal bool isImageLimit()
        {
            // A limit counts only if at least one of the two dimensions is nonzero.
            if ((maxHeight == 0) && (maxWidth == 0))
            {
                return false;
            }
            return true;
        }

        internal int RetrieveCapabilities(string url)
        {

            try
            {
                wmsClient.Url = url;
                this.wms_capabilities = WmsClient.GetCapabilities();
                // Only named layers are kept; DownloadMap later reads CRSs from the first of them.
                this.wms_layers = Wms_capabilities.Capability.GetNamedLayers();

                MaxWidth = wms_capabilities.Service.MaxWidth;
                MaxHeight = wms_capabilities.Service.MaxHeight;

                // The GetMap formats must be read before LoadCustomFormats, which iterates over
                // this list.
                formats = this.wms_capabilities.Capability.Request.OperationTypes[WmsOperation.GetMap].Formats.Items.ToList<WmsFormat>();
                if (formats == null)
                    return 0;

                LoadCustomFormats();

                // A service with no named layers counts as a failure, although capabilities and
                // formats have already been stored.
                if (wms_layers.Items.Count == 0)
                    return 0;

                return 1;
            }
            catch (WmsClientException ex)
            {
                // Only WmsClientException is caught and its message kept; other exceptions
                // propagate to the caller.
                errorMsg = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Keeps only formats whose name contains "png" or "jpeg", ignoring case; "png" is tested
        /// first, so a name containing both counts as png. The label is the original name from the
        /// last match onward, so "image/png; mode=8bit" gives "png; mode=8bit" with extension
        /// ".png", and "image/jpeg" gives "jpeg" with ".jpg".
        /// </summary>
        private void LoadCustomFormats()
        {
            customFormats.Clear();
            foreach (WmsFormat format in formats)
            {
                if (format.Name.ToLower().Contains("png"))
                {
                    int pos = format.Name.ToLower().LastIndexOf("png");
                    // The index comes from the lowercased name but is applied to the original, so
                    // the label keeps the server's casing, as in "PNG".
                    string nam = format.Name.Substring(pos);
                    WmsCustomFormat cf = new WmsCustomFormat("png", nam, format);
                    CustomFormats.Add(cf);

                }
                else if (format.Name.ToLower().Contains("jpeg"))
                {
                    int pos = format.Name.ToLower().LastIndexOf("jpeg");
                    string nam = format.Name.Substring(pos);
                    WmsCustomFormat cf = new WmsCustomFormat("jpg", nam, format);
                    CustomFormats.Add(cf);

                }
            }

        }

        /// <summary>
        /// Function to load a WMS caalog and fill _WMS_Services List
        /// </summary>
        /// <param name="path">Path of the pipe separated fil cotaining the WMS services information</param>
        /// <returns>1 = ok 0 = some error occoured</returns>
        public int LoadWMS_ServicesFromFile(string path)
        {
            // Same line format as the WFS loader; a file that cannot be opened returns 0 with its
            // message in errorMsg, and lines read before a failure stay in the list.
            WMS_Services.Clear();
            StreamReader myFile;
            try
            {
                myFile = new StreamReader(path);
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return 0;
            }

            if (myFile != null)
            {
                try
                {
                    string[] splitter = { "|" };
                    while (!myFile.EndOfStream)
                    {
                        string[] myLine = myFile.ReadLine().Split(splitter, System.StringSplitOptions.None);
                        if (myLine.Length == 2)
                            WMS_Services.Add(new Tuple<string, string>(myLine[0], myLine[1]));
                    }
                    myFile.Close();

                    return 1;
                }
                catch (Exception ex)
                {
                    errorMsg = ex.Message;
                    myFile.Close();
                    return 0;
                }
            }
            return 0;

        }

        /// <summary>
        /// Unlike the WFS version, this stores corners x before y whatever the SRS, lower = (left,
        /// down) and upper = (right, up); DownloadMap handles the axis order. It always returns 1,
        /// but a non-numeric string throws.
        /// </summary>
        internal int CreateFilterBound(string up, string down, string left, string right)
        {


            // defines filter coordinates
            FilterLowerCorner.Clear();
            FilterUpperCorner.Clear();

            FilterLowerCorner.Add(System.Convert.ToDouble(left));
            FilterLowerCorner.Add(System.Convert.ToDouble(down));
            FilterUpperCorner.Add(System.Convert.ToDouble(right));
            FilterUpperCorner.Add(System.Convert.ToDouble(up));

            return 1;

        }

        /// <summary>
        /// Returns 0 unless both corners hold two values and a format is selected, otherwise the
        /// number of tiles made. selectedLayers must be set, since it is read without a null check.
        /// </summary>
        internal int PerformCoverageTiling()
        {
            if (filterLowerCorner.Count != 2)
            {
                return 0;
            }
            if (filterUpperCorner.Count != 2)
            {
                return 0;
            }
            if (selectedFormat == null)
            {
                return 0;
            }


            WmsTiles.Clear();

            string saveFolder = SaveFolder;
            // The tile file paths point into this folder, so it is created before any tile is
            // made.
            if (!Directory.Exists(saveFolder))
            {
                Directory.CreateDirectory(saveFolder);
            }



            // A single tile is used when the request fits inside both limits or when both limits
            // are 0.
            if ((Width <= MaxWidth && Height <= MaxHeight) || (MaxWidth == 0 && MaxHeight == 0))
            {
                string layerName = "";
                // Only the first selected layer's name goes into the tile file name; with none
                // selected the name part is empty.
                if (selectedLayers.Count != 0)
                    layerName = selectedLayers[0].Name;
                WmsCoverageTile mp = new WmsCoverageTile(saveFolder, selectedFormat.FileExtension, layerName);
                mp.W = Width;
                mp.H = Height;
                // Corner index 0 is x and index 1 is y, as CreateFilterBound stores them.
                mp.Box_up = filterUpperCorner[1];
                mp.Box_right = filterUpperCorner[0];
                mp.Box_down = filterLowerCorner[1];
                mp.Box_left = filterLowerCorner[0];
                mp.Col = 1;
                mp.Row = 1;

                WmsTiles.Add(mp);

                // For example x from 9 to 10 with Width 1000 gives ResX 0.001 map units per pixel.
                ResX = (FilterUpperCorner[0] - filterLowerCorner[0]) / Width;
                ResY = (filterUpperCorner[1] - filterLowerCorner[1]) / Height;

                return 1;
            }
            else
            {
                CalculateTilesParameters();

                LoadTiles(saveFolder, selectedFormat.FileExtension);
                // Each tile is a separate image, so the count is columns times rows.
                return numImgCols * numImgRows;
            }




        }


        /// <summary>
        /// When the ratio is below 1 the full requested size is one tile. Otherwise each tile uses
        /// the maximum size and the count is the integer part of the ratio plus one, whatever the
        /// fraction. For example Width 5000 with MaxWidth 2048 gives a ratio of 2.44, so 3 columns
        /// of 2048 pixels.
        /// </summary>
        private void CalculateTilesParameters()
        {
            double colNeeded = (double)Width / (double)MaxWidth;
            double rowNeeded = (double)Height / (double)MaxHeight;

            if (colNeeded < 1)
            {
                colNeeded = 1;
                calcWidth = Width;
                numImgCols = 1;
            }
            else
            {
                int intCol = (int)colNeeded;
                if ((colNeeded - intCol) < 0.5)
                {
                    calcWidth = (int)MaxWidth;
                    numImgCols = (int)intCol + 1;
                }
                else
                {
                    calcWidth = (int)MaxWidth;
                    numImgCols = intCol + 1;
                }
            }
            // Dividing by the whole grid width (6144 pixels in the example) makes the tiles
            // together span exactly the box width.
            ResX = (FilterUpperCorner[0] - filterLowerCorner[0]) / (numImgCols * calcWidth);

            if (rowNeeded < 1)
            {
                rowNeeded = 1;
                calcHeight = Height;
                numImgRows = 1;
            }
            else
            {
                int intRow = (int)rowNeeded;
                if ((rowNeeded - intRow) < 0.5)
                {
                    calcHeight = (int)MaxHeight;
                    numImgRows = (int)intRow + 1;
                }
                else
                {
                    calcHeight = (int)MaxHeight;
                    numImgRows = intRow + 1;
                }
            }
            // Same rule as ResX, so rows times calcHeight pixels span exactly the box height.
            ResY = (FilterUpperCorner[1] - filterLowerCorner[1]) / (numImgRows * calcHeight);

        }



        /// <summary>
        /// Builds the tiles column by column, with rows counted downward from the top edge. Tile
        /// (i, j) starts at left plus i*calcWidth*ResX and top minus j*calcHeight*ResY. For example
        /// x from 0 to 3 with 3 columns of 2048 pixels gives ResX 3/6144, so column i = 1 starts at
        /// x = 1.
        /// </summary>
        private void LoadTiles(string dir, string ext)
        {


            for (int i = 0; i < numImgCols; i++)
            {
                for (int j = 0; j < numImgRows; j++)
                {
                    string layerName = "";
                    if (selectedLayers.Count != 0)
                        layerName = selectedLayers[0].Name;
                    WmsCoverageTile mp = new WmsCoverageTile(dir, ext, layerName);

                    mp.W = calcWidth;
                    mp.H = calcHeight;
                    // Col and Row are 1-based and end up in the tile file names.
                    mp.Col = i + 1;
                    mp.Row = j + 1;
                    double box_left = filterLowerCorner[0] + i * calcWidth * ResX;
                    double box_up = FilterUpperCorner[1] - j * calcHeight * ResY;
                    mp.Box_left = box_left;
                    mp.Box_up = box_up;
                    mp.Box_right = mp.Box_left + calcWidth * ResX;
                    mp.Box_down = mp.Box_up - calcHeight * ResY;

                    WmsTiles.Add(mp);
                }
            }


        }

        /// <summary>
        /// Returns 1 when the client call completes and 0 otherwise. A WmsClientException that is
        /// not an API error also returns 0 but leaves errorMsg unchanged.
        /// </summary>
        internal int DownloadMap(WmsCoverageTile wms_tile)
        {


            int res = 0;
            // checks for previously selected layers 
            if (wms_layers == null) return res;

            // creates layers and styles parameters to perform request

            List<string> layers = SelectedLayers.Select(t => t.Name).ToList();
            // Uses the first style of every layer; a layer that lists none gets an empty name,
            // which asks for the server's default style.
            List<string> styles = SelectedLayers.Select(t => t.Styles.Items.Count > 0 ? t.Styles.Items[0].Name : "").ToList();

            // Code 6706 is replaced by 4326 only for building the projection; the CRS search below
            // still uses the original EPSG_code.
            string epsg_temp= EPSG_code;
            if (EPSG_code== "6706")
                epsg_temp = "4326";

            // A code that does not parse as an integer throws here, before the try block.
            pi = ProjectionInfo.FromEpsgCode(Convert.ToInt32(epsg_temp));
            
            // invokes WmsClient method to perform the request
            try
            {
                // For a lat/lon projection the box is passed in the order down, left, up, right,
                // that is y before x; otherwise in the order left, down, right, up.
                if (pi.IsLatLon) // if projection is latlon switch 
                {
                    // Uses the first CRS of the first named layer whose string contains the code,
                    // so "4326" matches a URI such as "EPSG:4326".
                    Uri firstLLuri = Wms_layers.Items[0].CRSs.Items.FirstOrDefault(t => t.OriginalString.Contains(EPSG_code));
                    if (firstLLuri == null)
                    {
                        errorMsg = "Coordinate System not found!";
                        return 0;
                    }
                    wmsClient.DownloadMap(layers, firstLLuri.OriginalString, styles, wms_tile.W, wms_tile.H,
                       selectedFormat.Name,
                       new WmsBBOX(wms_tile.Box_down, wms_tile.Box_left, wms_tile.Box_up, wms_tile.Box_right),
                       wms_tile.GetFile());
                }
                else
                {
                    Uri firsturi = Wms_layers.Items[0].CRSs.Items.FirstOrDefault(t => t.OriginalString.Contains(EPSG_code));
                    if (firsturi == null)
                    {
                        errorMsg = "Coordinate System not found!";
                        return 0;
                    }

                    wmsClient.DownloadMap(layers, firsturi.OriginalString, styles, wms_tile.W, wms_tile.H,
                       selectedFormat.Name,
                       new WmsBBOX(wms_tile.Box_left, wms_tile.Box_down, wms_tile.Box_right, wms_tile.Box_up),
                       wms_tile.GetFile());

                }


                res = 1;

            }
            catch (WmsClientException er)
            {
                if (er.IsApiError)
                {
                    errorMsg = string.Format("Api Error Code: {0}  Message: {1}", er.ApiError.Code, er.ApiError.Message);
                }


            }
            catch (Exception ex)
            {
                // Any other failure, including file or network errors, is reported through
                // errorMsg and returns 0.
                errorMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Saves one legend per selected layer, using the first GetLegendGraphic format the server
        /// lists. It returns 0 when that operation is missing; because the check sits inside the
        /// loop, an empty layer selection returns 1 without requests. Download errors are not
        /// caught here.
        /// </summary>
        internal int DownloadLegend()
        {
            if (wms_layers == null) return 0;

            legendFiles.Clear();

            // creates layers and styles parameters to perform request
            List<string> layers = SelectedLayers.Select(t => t.Name).ToList<string>();

            foreach (string layer in layers)
            {
                if (!(wms_capabilities.Capability.Request.OperationTypes.ContainsKey(RaldaDor.WmsServiceClient.Definitions.WmsOperation.GetLegendGraphic)))
                    return 0;

                string format = wms_capabilities.Capability.Request.OperationTypes[RaldaDor.WmsServiceClient.Definitions.WmsOperation.GetLegendGraphic].Formats.Items[0].Name;

                // Formats that are neither png nor jpeg still get ".png".
                string ext = ".png";
                if (format.ToLower().Contains("png"))
                    ext = ".png";
                else if (format.ToLower().Contains("jpeg"))
                    ext = ".jpg";
                // Characters that are invalid in file names are replaced, so on Windows
                // "roads:main" becomes "wms_Legend_roads_main.png".
                string legend_name = "wms_Legend_" + ToFileNamePart(layer) + ext;
                string save_path = "";
                if (SaveFolder.EndsWith(@"\"))
                    save_path = saveFolder + legend_name;
                else
                    save_path = saveFolder + @"\" + legend_name;

                wmsClient.DownloadLegend(layer, format, false, save_path);

                // The path is recorded after the client call returns, so each entry belongs to a
                // completed download.
                LegendFiles.Add(save_path);
            }
            return 1;
        }

        /// <summary>
        /// Replaces each invalid file-name character with '_'; null or empty input gives an empty
        /// string.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";
            char[] invalid = Path.GetInvalidFileNameChars();
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            }
            return new string(chars);
        }

        /// <summary>
        /// Matches DisplayType exactly, so "png" selects a format named "image/png" but not
        /// "image/png; mode=8bit". With no match SelectedFormat becomes null and 0 is returned.
        /// </summary>
        internal int SetRequestWmsCustomFormat(string type)
        {
            if (CustomFormats == null)
                return 0;
            else
            {
                SelectedFormat = CustomFormats.FirstOrDefault(t => t.DisplayType == type);
                if (SelectedFormat == null)
                    return 0;
                else
                    return 1;
            }
        }

        /// <summary>
        /// False until DownloadMap has built a projection, then reflects the last one built.
        /// </summary>
        public bool getIsLatLon()
        {
           
            if (pi == null) { return false; }


            return pi.IsLatLon;


        }
    }
}
