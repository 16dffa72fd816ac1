/*
 * Lets the user choose a latitude/longitude rectangle on a map control and passes it to a save
 * dialog, either as map tiles at a chosen zoom or as an elevation grid built from HGT files. The
 * selection lives in the TL and BR fields and is mirrored in three places: the four coordinate
 * text boxes, the red polygon drawn by DrawSelectedArea, and settings.SelectedAreaTL/BR, where an
 * all-zero pair means no selection. InputDataControl parses the text boxes back into TL and BR, so
 * most actions call it first and then read those fields. Settings are loaded from XML in the
 * constructor and applied on Load after the provider menu is built. They are written back when the
 * settings dialog returns OK and when the form closes.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MapTiles;

namespace MapTiles
{
    public partial class MapTilesForm : Form
    {
        /// <summary>
        /// Last values parsed from the four text boxes by InputDataControl. For latitude, min and
        /// max are south and north; for longitude they are west and east.
        /// </summary>
        private double latmin;
        private double lonmin;
        private double latmax;
        private double lonmax;
        /// <summary>
        /// Corners of the current selection (north-west and south-east). InputDataControl and the
        /// mouse selection rebuild them, and the save, elevation and drawing code reads them.
        /// </summary>
        private PointLatLng TL;
        private PointLatLng BR;
        /// <summary>
        /// Full path of settings.xml beside the executable, set in the constructor and used for
        /// each read and write of the settings.
        /// </summary>
        private string FileSettings = "";
        /// <summary>
        /// One overlay is reused for the selection polygon; ClearSelectedArea empties it and
        /// removes it from the map.
        /// </summary>
        private GMapOverlay area_overlay = new GMapOverlay("Area");
        /// <summary>
        /// Corner list handed to the polygon; DrawSelectedArea appends four points to it and
        /// ClearSelectedArea empties it.
        /// </summary>
        private List<PointLatLng> area_points = new List<PointLatLng>();
        private Settings settings;
        private TilesManager tMgr = new TilesManager();
        /// <summary>
        /// Tile coordinates of the selection at the save zoom, filled by b_save_Click and passed on
        /// to tMgr.
        /// </summary>
        private List<GPoint> tilesPoints = new List<GPoint>();
        /// <summary>
        /// True while the Select Area toggle is on; mouse down, move and up and the paint handler
        /// then draw a rectangle instead of panning the map.
        /// </summary>
        private bool isSelectArea;
        private bool isDrawnArea;
        /// <summary>
        /// Semi-transparent red (alpha 50 of 255) used to paint the rubber-band rectangle while
        /// dragging.
        /// </summary>
        private Brush selectionBrush = new SolidBrush(Color.FromArgb(50, 255, 0, 0));
        /// <summary>
        /// Map position under the mouse at the last MouseMove, reused for the status text after a
        /// zoom or a search.
        /// </summary>
        private PointLatLng latlngMap;
        /// <summary>
        /// Rubber-band state in map-control pixels: the press point, and the normalised rectangle
        /// from it to the current mouse point.
        /// </summary>
        private Point RectStartPoint;
        private Rectangle Rect;
        /// <summary>
        /// Key/value pairs filled by Utility.downloadMaptilesData; AddMapData reads the two version
        /// keys and treats the remaining entries as provider menu entries.
        /// </summary>
        private Dictionary<string, string> maptiles_download_data = new Dictionary<string, string>();
        /// <summary>
        /// Set when the program starts with any command-line argument. It skips the update check,
        /// creates a Points folder for the elevation export and closes the main window after a save
        /// dialog returns OK.
        /// </summary>
        private bool isFromCDCP;

        /// <summary>
        /// Loads settings before any control reads them. When the file is missing or ReadXML yields
        /// null, defaults are used, with SaveFolder under the startup path. The image-size list is
        /// added to the combo here so that ApplySettings, run later on Load, can select an index in
        /// it.
        /// </summary>
        public MapTilesForm(string [] args)
        {
            InitializeComponent();

            if (args.Length > 0)
                isFromCDCP = true;

            FileSettings = Application.StartupPath + "\\settings.xml";
            
            if (File.Exists(FileSettings))
            {
                settings = SettingsSerializer.ReadXML(FileSettings);
            }

            if (settings == null)
            {
                settings = new Settings();
                settings.SaveFolder = Application.StartupPath + "\\SavedData";
            }

            //Riempio combobox delle dimensioni immagini
            List<string> imgSizes = settings.getImgSizeList();
            cb_img_size.Items.AddRange(imgSizes.ToArray());

            //Setting mappa
            gMap.MinZoom = 0;
            // Widens the map zoom range set in the designer (1 to 18) to 0 to 21.
            gMap.MaxZoom = 21;
            l_mapCoords.Text = "";
        }

        /// <summary>
        /// Builds the provider menu from the downloaded data. The two version values are read by
        /// key; the loop then skips the first two entries by position and visits the rest. For
        /// example, with 5 entries i runs from 0 to 2 and reads entries 2, 3 and 4. An entry whose
        /// value is "separator" becomes a menu separator. For any other entry, the key is looked up
        /// as a provider type name and the value becomes the menu text.
        /// </summary>
        private void AddMapData()
        {
            // The dictionary indexer throws KeyNotFoundException if either version key is absent
            // from the downloaded data.
            settings.ServerAppVersion = maptiles_download_data["MapTilesVersion"];
            settings.Gsatv = maptiles_download_data["GoogleSatelliteVersion"];

            for (int i = 0; i < maptiles_download_data.Count - 2; i++)
            {
                if (maptiles_download_data.ElementAt(i + 2).Value == "separator")
                {
                    menuProviders.DropDownItems.Add(new ToolStripSeparator());
                }
                else
                {
                    ToolStripMenuItem m = new ToolStripMenuItem();
                    m = new ToolStripMenuItem();
                    m.Name = maptiles_download_data.ElementAt(i + 2).Key;
                    // The provider instance is kept in Tag so MenuItemClickHandler can switch to
                    // it; it is null when no type of that name is found.
                    GMapProvider t = GetAssociateMapProvider(maptiles_download_data.ElementAt(i + 2).Key);
                    m.Tag = t;
                    m.Text = maptiles_download_data.ElementAt(i + 2).Value;
                    m.CheckOnClick = true;
                    m.Click += new EventHandler(MenuItemClickHandler);
                    menuProviders.DropDownItems.Add(m);

                    //Configuro ultimo provider usato
                    if (m.Name == settings.CurrentMapProvider)
                    {
                        // Restores the provider from the last session by comparing the item name
                        // with settings.CurrentMapProvider.
                        gMap.MapProvider = t;
                        m.Checked = true;
                    }
                }
            }
        }

        private void VerifyVersion()
        {
            //Controllo dell'aggiornamento del software
            string appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            string serverAppVersion = this.settings.ServerAppVersion;
            Version sAppVesion = new Version(appVersion.Replace(",", "."));
            Version sAppVesionServer = new Version(serverAppVersion.Replace(",", "."));

            if (sAppVesion.CompareTo(sAppVesionServer) == -1)
            {
                if (MessageBox.Show("There is a new update available! Do you want to download it?", "Maptiles", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start("https://www.vendor-store.example/product/maptiles/");
                    // The process is killed right after the download page is opened, so
                    // FormClosing does not run and the settings file is not written on this exit.
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Resolves a provider by type name. It scans the types of every assembly loaded in the
        /// domain and matches those in the GMap.NET.MapProviders namespace whose name equals the
        /// key exactly. For a match it reads the public static Instance field; when nothing matches
        /// it returns null.
        /// </summary>
        private GMapProvider GetAssociateMapProvider(string key)
        {
            Type[] typeList = (from t in AppDomain.CurrentDomain.GetAssemblies()
                               from type in t.GetTypes()
                               select type).ToArray();

            foreach (Type t in typeList)
                if (t.Namespace == "GMap.NET.MapProviders" && t.Name == key)
                    return (GMapProvider)t.GetField("Instance").GetValue(null); ;

            return null;
        }

        /// <summary>
        /// Fallback provider menu, used when the download step returns 0. It adds eleven provider
        /// entries in three groups split by separators. The first entry is checked and set on the
        /// map up front; each later entry replaces the map provider when its Name equals the one
        /// saved in settings. The names follow the provider type names, the same strings AddMapData
        /// resolves by reflection, so a provider saved under one menu is found again under the
        /// other.
        /// </summary>
        private void AddDefaultToolStripMapProviders()
        {
            int toolStripCont = 0;
            // Holds the eleven entries built below (indices 0 to 10); the counter is advanced
            // after every entry but the last.
            ToolStripMenuItem[] toolStrip = new ToolStripMenuItem[14];

            //Bing
            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "BingMapProvider";
            toolStrip[toolStripCont].Tag = BingMapProvider.Instance;
            gMap.MapProvider = BingMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Bing Map";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Checked = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]); //Toolstrip Provider
            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "BingSatelliteMapProvider";
            toolStrip[toolStripCont].Tag = BingSatelliteMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Bing Satellite";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            //Ultima visita
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = BingSatelliteMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }

            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "BingHybridMapProvider";
            toolStrip[toolStripCont].Tag = BingHybridMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Bing Hybrid";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = BingHybridMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            //Separazione
            menuProviders.DropDownItems.Add(new ToolStripSeparator());

            //Google
            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "GoogleMapProvider";
            toolStrip[toolStripCont].Tag = GoogleMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Google Map";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = GoogleMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "GoogleSatelliteMapProvider";
            toolStrip[toolStripCont].Tag = GoogleSatelliteMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Google Satellite";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = GoogleSatelliteMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "GoogleHybridMapProvider";
            toolStrip[toolStripCont].Tag = GoogleHybridMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Google Hybrid";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = GoogleHybridMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;
            

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "GoogleTerrainMapProvider";
            toolStrip[toolStripCont].Tag = GoogleTerrainMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Google Terrain";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = GoogleTerrainMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            //Separazione
            menuProviders.DropDownItems.Add(new ToolStripSeparator());

            //Open Cycle Map
            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "OpenCycleMapProvider";
            toolStrip[toolStripCont].Tag = OpenCycleMapProvider.Instance;
            toolStrip[toolStripCont].Text = "Open Cycle Map";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = OpenCycleMapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            //Separazione
            menuProviders.DropDownItems.Add(new ToolStripSeparator());
            
            //Arcgis
            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "ArcGIS_World_Street_MapProvider";
            toolStrip[toolStripCont].Tag = ArcGIS_World_Street_MapProvider.Instance;
            toolStrip[toolStripCont].Text = "ArcGIS World Street";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = ArcGIS_World_Street_MapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "ArcGIS_World_Shaded_Relief_MapProvider";
            toolStrip[toolStripCont].Tag = ArcGIS_World_Shaded_Relief_MapProvider.Instance;
            toolStrip[toolStripCont].Text = "ArcGIS World Relief";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = ArcGIS_World_Shaded_Relief_MapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
            toolStripCont++;

            toolStrip[toolStripCont] = new ToolStripMenuItem();
            toolStrip[toolStripCont].Name = "ArcGIS_World_Topo_MapProvider";
            toolStrip[toolStripCont].Tag = ArcGIS_World_Topo_MapProvider.Instance;
            toolStrip[toolStripCont].Text = "ArcGIS World Topo";
            toolStrip[toolStripCont].CheckOnClick = true;
            toolStrip[toolStripCont].Click += new System.EventHandler(this.MenuItemClickHandler);
            menuProviders.DropDownItems.Add(toolStrip[toolStripCont]);
            if (toolStrip[toolStripCont].Name == settings.CurrentMapProvider)
            {
                gMap.MapProvider = ArcGIS_World_Topo_MapProvider.Instance;
                toolStrip[toolStripCont].Checked = true;
            }
        }

        /// <summary>
        /// Switches the map to the provider stored in the clicked item's Tag and makes the menu act
        /// like a radio group. Separators are skipped by the type test, and every other entry with
        /// a different Name is unchecked. Checked is set explicitly so the clicked entry ends up
        /// checked even if CheckOnClick has just toggled it off. The item Name is kept in settings
        /// and saved on close.
        /// </summary>
        private void MenuItemClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            gMap.MapProvider = (GMapProvider)item.Tag;
            item.Checked = true;

            foreach (ToolStripItem i in menuProviders.DropDownItems)
            {
                if (i is ToolStripMenuItem)
                {
                    var m = (ToolStripMenuItem)i;

                    if(m.Name != item.Name)
                        m.Checked = false;
                }
            }
            //Salvataggio dell'ultimo provider usato
            settings.CurrentMapProvider = item.Name;
        }
        #region Utility

        /// <summary>
        /// Deletes the files directly inside folder but not in subfolders. A file that cannot be
        /// deleted is skipped silently, while a missing folder makes Directory.GetFiles throw.
        /// </summary>
        void deleteFilesInFolder(string folder)
        {
            string[] fileNames = Directory.GetFiles(folder);
            foreach (string file in fileNames)
            {
                try
                {
                    File.Delete(file);
                }
                catch { }
            }
        }

        /// <summary>
        /// Effettua controlli sui dati inseriti
        /// </summary>
        private bool InputDataControl(bool silent = false)
        {
            // Checks the four boxes in a fixed order and stops at the first failure, showing a
            // warning unless silent is true. On success it also copies the trackbar zoom into
            // settings and sets TL to (latmax, lonmin) and BR to (latmin, lonmax). Example: latmin
            // 44, latmax 45, lonmin 10 and lonmax 11 give TL (45, 10) and BR (44, 11). Equal
            // minimum and maximum values pass, because only a strictly smaller maximum is
            // rejected.
            if (tb_latmin.Text == "" || tb_lonmin.Text == "" || tb_latmax.Text == "" || tb_lonmax.Text == "")
            {
                if(!silent)
                    MessageBox.Show("Lat./Lon. values must be given.", "Warning!");
                return false;
            }

            // double.TryParse uses the current culture's decimal separator and writes 0 into the
            // field on failure. A failed parse therefore leaves the earlier fields updated and
            // this one zeroed.
            if (!double.TryParse(tb_latmin.Text, out latmin))
            {
                if (!silent)
                    MessageBox.Show("Bottom Right Lat.: invalid value.", "Warning!");
                return false;
            }
            if (!double.TryParse(tb_lonmin.Text, out lonmin))
            {
                if (!silent)
                    MessageBox.Show("Top Left Lon.: invalid value.", "Warning!");
                return false;
            }
            if (!double.TryParse(tb_latmax.Text, out latmax))
            {
                if (!silent)
                    MessageBox.Show("Top Left Lat.: invalid value.", "Warning!");
                return false;
            }
            // The latitude order is checked before lonmax is parsed, so a bad longitude is only
            // reported once the latitudes are consistent.
            if (latmax < latmin)
            {
                if (!silent)
                    MessageBox.Show("Top Left Lat. must be bigger then Bottom Right Lat.", "Warning!");
                return false;
            }
            if (!double.TryParse(tb_lonmax.Text, out lonmax))
            {
                if (!silent)
                    MessageBox.Show("Bottom Right Lon.: invalid value.", "Warning!");
                return false;
            }
            if (lonmax < lonmin)
            {
                if (!silent)
                    MessageBox.Show("'Bottom Right Lon. must be bigger then Top Left Lon.", "Warning!");
                return false;
            }

            //Get Zoom
            settings.Zoom_user = trackbar_zoom.Value;
            // TL and BR are assigned only after all checks pass; a failed check leaves the
            // previous corners in place.
            TL.Lat = latmax; TL.Lng = lonmin;
            BR.Lat = latmin; BR.Lng = lonmax;
            return true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Startup runs in this order: show a wait window, build the provider menu from downloaded
        /// data or the built-in list, apply settings, and centre on a default place. It then
        /// restores the saved selection, which moves and zooms the map again if one exists.
        /// </summary>
        private void MapTilesForm_Load(object sender, EventArgs e)
        {
            //Avvio wait Form
            WaitForm wForm = new WaitForm("Starting MapTiles...");
            wForm.Show();
            wForm.Refresh();

            //Check Internet Connection and Download data
            if (Utility.downloadMaptilesData(ref maptiles_download_data) == 0)
                //Menu Providers default
                AddDefaultToolStripMapProviders();
            else
                AddMapData();

            ApplySettings();

            //Set default Area (Italia)
            gMap.DragButton = MouseButtons.Left;
            // Geocodes the keyword with the current provider to set the starting view; a saved
            // selection loaded next replaces it by fitting the map to that area.
            gMap.SetPositionByKeywords("Italia");
            
            //Carico area selezionata in precedenza
            LoadSelectedArea();

            //Chiudo Wait Form
            wForm.Close();

            //Check update of software
            if (!isFromCDCP)
                VerifyVersion();
        }

        /// <summary>
        /// Restores the selection saved in settings. An all-zero pair is the 'no selection' marker
        /// written by ClearSelectedArea and returns false. Otherwise the area is drawn and the
        /// boxes are filled with seven decimals. UpdateInfoTiles then re-parses the boxes, so TL
        /// and BR end up holding the rounded text values.
        /// </summary>
        private bool LoadSelectedArea()
        {
            TL = settings.SelectedAreaTL;
            BR = settings.SelectedAreaBR;

            if (TL.Lat == 0 && TL.Lng == 0 && BR.Lat == 0 && BR.Lng == 0)
                return false;

            DrawSelectedArea(settings.SelectedAreaTL, settings.SelectedAreaBR);
            tb_latmax.Text = string.Format("{0:0.0000000}", TL.Lat);
            tb_lonmin.Text = string.Format("{0:0.0000000}", TL.Lng);
            tb_latmin.Text = string.Format("{0:0.0000000}", BR.Lat);
            tb_lonmax.Text = string.Format("{0:0.0000000}", BR.Lng);
            UpdateInfoTiles(true);

            // RectLatLng takes the top-left point, then the width in longitude and the height in
            // latitude. TL (45, 10) and BR (44, 11) give width 1 and height 1.
            RectLatLng srct = new RectLatLng(TL.Lat, TL.Lng, BR.Lng - TL.Lng, TL.Lat - BR.Lat);
            gMap.SetZoomToFitRect(srct);

            //Ridimensiono la selezione per visualizzarla meglio e facilitare il salvataggio (tolgo eventuali immagini di bordo a zoom 19)
            if (gMap.Zoom > 0)
                gMap.Zoom = gMap.Zoom - 1;

            return true;
        }

        /// <summary>
        /// Pushes settings into the map and controls: proxy, centre cross with the matching
        /// wheel-zoom mode, cache mode, tile grid, save zoom and image-size index. The cache mode
        /// is set on the shared GMaps.Instance, so it applies to every map control in the process,
        /// not just gMap.
        /// </summary>
        private void ApplySettings()
        {
            if (settings.IsProxy)
            {
                GMapProvider.WebProxy = settings.GetProxyHost();
            }

            gMap.ShowCenter = settings.IsMapCrossiVsible;
            if (gMap.ShowCenter)
                gMap.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            else
                gMap.MouseWheelZoomType = MouseWheelZoomType.MousePositionWithoutCenter;

            if (settings.UseCache)
                GMap.NET.GMaps.Instance.Mode = GMap.NET.AccessMode.ServerAndCache;
            else
                GMap.NET.GMaps.Instance.Mode = GMap.NET.AccessMode.ServerOnly;

            if (settings.ShowTilesGrid)
                gMap.ShowTileGridLines = true;
            else
                gMap.ShowTileGridLines = false;

            // TrackBar.Value throws ArgumentOutOfRangeException outside the designer range of 1 to
            // 19, so settings.Zoom_user has to stay in that range.
            trackbar_zoom.Value = settings.Zoom_user;
            l_zoom_value.Text = settings.Zoom_user.ToString();

            // Setting SelectedIndex raises SelectedIndexChanged when the index changes. That
            // writes the size back through setImgMaxSize and recounts tiles.
            cb_img_size.SelectedIndex = settings.getImgSizeIndex();
        }

        /// <summary>
        /// Visualizzazione del rettangolo di selezione
        /// </summary>
        private void b_ViewRect_Click(object sender, EventArgs e)
        {
            // Fits the view to the typed rectangle without drawing or storing it. The status line
            // shows the new zoom with the last mouse position, because latlngMap changes only on
            // MouseMove.
            if (!InputDataControl(false))
                return;

            RectLatLng srct = new RectLatLng(TL.Lat,TL.Lng,BR.Lng - TL.Lng,TL.Lat - BR.Lat);
            gMap.SetZoomToFitRect(srct);
            l_mapCoords.Text = string.Format("Lat = {0:0.0000000}   Lon = {1:0.0000000}   Zoom = {2:0}", latlngMap.Lat, latlngMap.Lng, gMap.Zoom);
        }
        /// <summary>
        /// Runs on each trackbar move: it updates the label, the stored zoom and the tooltip, then
        /// recounts tiles silently so an incomplete area just shows dashes.
        /// </summary>
        private void trackbar_zoom_Scroll(object sender, EventArgs e)
        {
            l_zoom_value.Text = trackbar_zoom.Value.ToString();
            settings.Zoom_user = trackbar_zoom.Value;
            toolTipZoom.SetToolTip(trackbar_zoom, trackbar_zoom.Value.ToString());
            UpdateInfoTiles(true);
        }

        /// <summary>
        /// Shows the tile and image counts for the selection at the save zoom. Invalid or empty
        /// boxes reset both labels to '-'. Otherwise TilesManager returns a GPoint from the current
        /// provider's projection and the maximum image size; X is shown as the tile count and Y as
        /// the image count.
        /// </summary>
        private void UpdateInfoTiles(bool silent)
        {
            //Costruisco la matrice delle tessere se l'area è selezionata
            if (!InputDataControl(silent))
            {
                l_AreaTiles.Text = "N° of Tiles:  -";
                l_imgNumber.Text = "N° of Images: -";
                return;
            }
            
            GPoint totalTiles = tMgr.getTotalTilesAndImages(this.gMap.MapProvider.Projection, TL, BR, settings.Zoom_user, settings.MaxImgSize);

            l_AreaTiles.Text = "N° of Tiles: " + totalTiles.X.ToString();
            l_imgNumber.Text = "N° of Images: " + totalTiles.Y.ToString();
        }

        /// <summary>
        /// Visualizzazione Settings Window
        /// </summary>
        private void toolStripSplitButtonSettings_Click(object sender, EventArgs e)
        {
            // The dialog receives the live settings object and the map. Only an OK result writes
            // the XML and reapplies the settings, after which tiles are recounted with the new
            // values.
            SettingsForm sForm = new SettingsForm(settings,gMap);
            
            if (sForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SettingsSerializer.WriteXML(settings, FileSettings);
                ApplySettings();
                
                //Aggiorno le informazioni sulle tessere
                UpdateInfoTiles(true);
            }
        }

        /// <summary>
        /// Ricerca locazione su map provider selezionato
        /// </summary>
        private void b_searchGO_Click(object sender, EventArgs e)
        {
            searchLocation();
        }

        /// <summary>
        /// Enter in the search box runs the same search as the GO button.
        /// </summary>
        private void tb_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                searchLocation();
            }
        }

        /// <summary>
        /// Geocodes the search text with the current provider to move the map there. Empty text
        /// does nothing, and any status other than OK shows a warning. The status line reuses the
        /// last mouse position with the new zoom.
        /// </summary>
        private void searchLocation()
        {
            if (tb_search.Text != "")
            {
                GeoCoderStatusCode rs = gMap.SetPositionByKeywords(tb_search.Text);
                if (rs != GeoCoderStatusCode.OK)
                {
                    MessageBox.Show("The provider can't find: '" + tb_search.Text + "'.", "MapTiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                l_mapCoords.Text = string.Format("Lat = {0:0.0000000}   Lon = {1:0.0000000}   Zoom = {2:0}", latlngMap.Lat, latlngMap.Lng, gMap.Zoom);
            }

        }

        /// <summary>
        /// Writes settings on each normal close, including the selection, zoom, image size and last
        /// provider gathered during the session.
        /// </summary>
        private void MapTilesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Salvataggio Settings         
            SettingsSerializer.WriteXML(settings,FileSettings);
        }

        /// <summary>
        /// Evento mouse su map control
        /// </summary>
        private void gMap_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts the mouse pixel to map coordinates and refreshes the status line on every
            // move.
            latlngMap = gMap.FromLocalToLatLng(e.X, e.Y);
            l_mapCoords.Text = string.Format("Lat = {0:0.0000000}   Lon = {1:0.0000000}   Zoom = {2:0}", latlngMap.Lat,latlngMap.Lng,gMap.Zoom);
            
            // While selecting with the left button held, the rectangle is normalised from the
            // press point and the current point, so dragging in any direction works. Start (100,
            // 80) and current (40, 120) give location (40, 80) and size 60 x 40. Invalidate makes
            // gMap_Paint draw it.
            if (e.Button == MouseButtons.Left && isSelectArea)
            {
                Point p = e.Location;
                Rect.Location = new Point(Math.Min(this.RectStartPoint.X, p.X),
                                        Math.Min(this.RectStartPoint.Y, p.Y));
                Rect.Size = new Size(Math.Abs(this.RectStartPoint.X - p.X),
                                   Math.Abs(this.RectStartPoint.Y - p.Y));
                gMap.Invalidate();
            }
        }

        /// <summary>
        /// Ottengo bound del corrente view
        /// </summary>
        private void b_GetCurretViewBounds_Click(object sender, EventArgs e)
        {
            // Copies the visible map corners into the boxes. UpdateInfoTiles then parses them
            // through InputDataControl, and that is what sets TL and BR before they are drawn and
            // stored below. If the boxes fail the check, TL and BR keep their earlier values.
            tb_latmax.Text = string.Format("{0:0.0000000}", gMap.ViewArea.LocationTopLeft.Lat);
            tb_lonmin.Text = string.Format("{0:0.0000000}", gMap.ViewArea.LocationTopLeft.Lng);
            tb_latmin.Text = string.Format("{0:0.0000000}", gMap.ViewArea.LocationRightBottom.Lat);
            tb_lonmax.Text = string.Format("{0:0.0000000}", gMap.ViewArea.LocationRightBottom.Lng);
            UpdateInfoTiles(true);

            DrawSelectedArea(TL, BR);
            settings.SelectedAreaTL = TL; settings.SelectedAreaBR = BR;

            //Ridimensiono la selezione per visualizzarla meglio e facilitare il salvataggio (tolgo eventuali immagini di bordo a zoom 19)
            if (gMap.Zoom > 0)
                gMap.Zoom = gMap.Zoom - 1;
        }

        /// Disegna l'area selezionata
        private void b_SelectAreaFromCoords_Click(object sender, EventArgs e)
        {
            // Draws and stores the typed rectangle once the check passes; a failure shows a
            // warning and leaves the map as it is.
            if (!InputDataControl(false))
                return;
            DrawSelectedArea(TL, BR);
            settings.SelectedAreaTL = TL; settings.SelectedAreaBR = BR;

            //Ridimensiono la selezione per visualizzarla meglio e facilitare il salvataggio (tolgo eventuali immagini di bordo a zoom 19)
            if (gMap.Zoom > 0)
                gMap.Zoom = gMap.Zoom - 1;
        }

        /// <summary>
        /// Group Panel area tiles, per disegnare rettangolo di selezione area durante trascinamento mouse
        /// </summary>
        private void gMap_Paint(object sender, PaintEventArgs e)
        {
            // Paints the rubber band over the map only during area selection, and only once it has
            // both width and height.
            if (isSelectArea)
            {
                if (Rect.Width > 0 && Rect.Height > 0)
                    e.Graphics.FillRectangle(selectionBrush, Rect);
            }
        }

        /// <summary>
        /// Evento che compare quando si termina di rilasciare il mouse (dopo la selezione dell'area)
        /// </summary>
        private void gMap_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends an area selection. The rectangle's top-left and bottom-right pixels become TL
            // and BR and the boxes are filled. Selection mode is switched off and panning
            // restored, then the area is drawn, stored and recounted. A click without dragging
            // leaves Rect empty, so both corners map to the same point at the control's top-left
            // pixel.
            if (isSelectArea)
            {
                TL = gMap.FromLocalToLatLng(Rect.X, Rect.Y);
                BR = gMap.FromLocalToLatLng(Rect.Right, Rect.Bottom);

                tb_latmax.Text = string.Format("{0:0.0000000}", TL.Lat);
                tb_lonmin.Text = string.Format("{0:0.0000000}", TL.Lng);
                tb_latmin.Text = string.Format("{0:0.0000000}", BR.Lat);
                tb_lonmax.Text = string.Format("{0:0.0000000}", BR.Lng);

                // The repaint runs after this handler returns, when isSelectArea is already false,
                // so gMap_Paint no longer draws the rubber band.
                gMap.Invalidate();

                b_select_area.BackColor = System.Drawing.SystemColors.Control;
                b_select_area.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                gMap.Cursor = Cursors.Default;
                isSelectArea = false;
                gMap.CanDragMap = true;

                DrawSelectedArea(TL, BR);
                settings.SelectedAreaTL = TL; settings.SelectedAreaBR = BR;
                UpdateInfoTiles(true);
            }
        }

        /// <summary>
        /// Disegna l'area selezionata sulla mappa
        /// </summary>
        /// <param name="TL">Punto in alto a sinistra</param>
        /// <param name="BR">Punto in basso a destra</param>
        private string DrawSelectedArea(PointLatLng TL, PointLatLng BR)
        {
            // Builds the polygon clockwise from the two corners: TL, top-right (TL.Lat, BR.Lng),
            // BR, bottom-left (BR.Lat, TL.Lng). The points are appended to the shared area_points
            // list, so code that replaces an area runs ClearSelectedArea first, as
            // LatLonValidating and the selection toggle do.
            PointLatLng p2 = new PointLatLng();
            PointLatLng p4 = new PointLatLng();
            p2.Lat = TL.Lat; 
            p2.Lng = BR.Lng;
            p4.Lat = BR.Lat; 
            p4.Lng = TL.Lng;
            area_points.Add(TL);
            area_points.Add(p2);
            area_points.Add(BR);
            area_points.Add(p4);

            GMapPolygon polygon = new GMapPolygon(area_points, "Area_polygon");
            polygon.Fill = new SolidBrush(Color.FromArgb(50, Color.Red));
            polygon.Stroke = new Pen(Color.Red, 1);
            area_overlay.Polygons.Add(polygon);
            // The same overlay object is added to gMap.Overlays on each call; ClearSelectedArea
            // removes it through Overlays.Clear.
            gMap.Overlays.Add(area_overlay);
            // Re-fits the map to its own current view area, so the view stays roughly where it is
            // rather than zooming to the selection.
            gMap.SetZoomToFitRect(gMap.ViewArea);
            
            isDrawnArea = true;

            // Returns the overlay id, the name "Area" given when the field was created.
            return area_overlay.Id;
        }

        /// <summary>
        /// Removes the drawn selection and resets the stored corners to (0, 0). LoadSelectedArea,
        /// b_save_Click and GetElevationData treat that pair as no selection. Overlays.Clear
        /// removes every overlay from the map, not only the area one. TL, BR and the text boxes are
        /// left unchanged.
        /// </summary>
        private void ClearSelectedArea()
        {
            area_overlay.Clear();
            area_points.Clear();
            gMap.Overlays.Clear();
            Rect = new Rectangle();


            settings.SelectedAreaTL = new PointLatLng(0, 0);
            settings.SelectedAreaBR = new PointLatLng(0, 0);
        }

        /// <summary>
        /// Records where the drag starts, in control pixels; MouseMove measures the rectangle from
        /// here.
        /// </summary>
        private void gMap_MouseDown(object sender, MouseEventArgs e)
        {
            if (isSelectArea)
            {
                RectStartPoint = e.Location;
                Invalidate();
            }
        }

        /// <summary>
        /// Evento per attivare la selezione dell'area dall mappa in visualizzazione
        /// </summary>
        private void b_select_area_Click(object sender, EventArgs e)
        {
            // Toggles area selection, and both branches clear the previous area. Turning the mode
            // on disables map dragging so a left drag draws the rectangle; the pressed button look
            // and the cross cursor show the mode. Turning it off restores panning and the default
            // cursor.
            if (!isSelectArea)
            {
                ClearSelectedArea();
                b_select_area.BackColor = System.Drawing.SystemColors.ActiveBorder;
                b_select_area.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                gMap.Cursor = Cursors.Cross;
                isSelectArea = true;
                gMap.CanDragMap = false;
            }
            else
            {
                ClearSelectedArea();
                b_select_area.BackColor = System.Drawing.SystemColors.Control;
                b_select_area.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                gMap.Cursor = Cursors.Default;
                isSelectArea = false;
                gMap.CanDragMap = true;
            }
        }

        /// <summary>
        /// Clears only if something has been drawn; DrawSelectedArea sets isDrawnArea and
        /// ClearSelectedArea does not reset it.
        /// </summary>
        private void b_deleteSelectedArea_Click(object sender, EventArgs e)
        {
            if (isDrawnArea)
                ClearSelectedArea();
        }

        /// <summary>
        /// Tile export. The boxes must pass the check with warnings shown, and a stored selection
        /// must exist. The projection then lists the tiles covering the rectangle at the save zoom.
        /// TilesManager is updated with those tiles, the tile size and the zoom, and SaveForm opens
        /// modally in tile mode.
        /// </summary>
        private void b_save_Click(object sender, EventArgs e)
        {
            if (!InputDataControl(false))
                return;

            if (settings.SelectedAreaBR.Lat == 0 && settings.SelectedAreaTL.Lat == 0 && settings.SelectedAreaBR.Lng == 0 && settings.SelectedAreaTL.Lng == 0)
            {
                MessageBox.Show("Select an area before performing this operation!", "Warning!");
                return;
            }

            //Preparo tiles tessere per salvataggio
            RectLatLng srct = new RectLatLng(TL.Lat, TL.Lng, BR.Lng - TL.Lng, TL.Lat - BR.Lat);
            // The last argument of GetAreaTileList is the padding in tiles around the area; here
            // there is none.
            tilesPoints = this.gMap.MapProvider.Projection.GetAreaTileList(srct, settings.Zoom_user, 0);
            if (tilesPoints == null)
                return;

            //Aggiorno Tiles Manager con matrice delle tessere + informazioni tiles
            tMgr.UpdateTilesManager(tilesPoints, gMap.MapProvider.Projection.TileSize, settings.Zoom_user);

            //Visualizzo finestra di salvataggio
            SaveForm sForm = new SaveForm(tMgr, gMap.MapProvider, settings, false, isFromCDCP);
            sForm.ShowDialog();

            // When launched with arguments, a save confirmed with OK also closes the main window,
            // which writes the settings through FormClosing.
            if (isFromCDCP && sForm.DialogResult == DialogResult.OK)
                this.Close();
        }

        /// <summary>
        /// Stores the maximum image size chosen by index and recounts, because the image count
        /// depends on it.
        /// </summary>
        private void cb_img_size_SelectedIndexChanged(object sender, EventArgs e)
        {
            settings.setImgMaxSize(cb_img_size.SelectedIndex);
            UpdateInfoTiles(true);
        }

        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            ShowInfo();
        }

        /// <summary>
        /// Ottiene da file HGT i punti della selezione
        /// </summary>
        private void GetElevationData()
        {
            // Elevation export. It applies the same selection checks as the tile save and asks for
            // the folder holding HGT files. It then works out which files covering the area are
            // absent there and builds the elevation grid with SRTM3. Finally it opens SaveForm in
            // elevation mode with no tile manager or provider.
            if (!InputDataControl(false))
                return;

            //Controlli
            if (settings.SelectedAreaBR.Lat == 0 && settings.SelectedAreaTL.Lat == 0 && settings.SelectedAreaBR.Lng == 0 && settings.SelectedAreaTL.Lng == 0)
            {
                MessageBox.Show("Select an area before performing this operation!", "Warning!");
                return;
            }

            //Se viene eseguita da CDCP, creo cartella dei punti
            if (isFromCDCP)
            {
                // The Points folder under the startup path is created only in the
                // argument-launched mode.
                string pointPath = Application.StartupPath + "\\Points";
                if (!Directory.Exists(pointPath))
                    Directory.CreateDirectory(pointPath);
            }

            //Selezione cartella files HGT
            string selectedPath = "";
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.Description = "Select *.HGT folder";
            // If the folder dialog is cancelled, selectedPath stays empty and the HGT paths below
            // are built from it.
            if (fb.ShowDialog() == DialogResult.OK)
                selectedPath = fb.SelectedPath;

            //Ricavo i files da scaricare
            PointLatLng BL = new PointLatLng(BR.Lat, TL.Lng); //Bottom left
            PointLatLng TR = new PointLatLng(TL.Lat, BR.Lng); //Top right
            PointLatLng MT = new PointLatLng(TL.Lat, (TL.Lng + TR.Lng) / 2); //Middle top
            PointLatLng RM = new PointLatLng((TR.Lat + BR.Lat) / 2, BR.Lng); //Right middle
            PointLatLng BM = new PointLatLng(BL.Lat, (BL.Lng + BR.Lng) / 2); //Bottom middle
            PointLatLng LM = new PointLatLng((TL.Lat + BL.Lat) / 2, TL.Lng); //Left middle
            PointLatLng C = new PointLatLng((TL.Lat + BR.Lat) / 2, (TL.Lng + BR.Lng) / 2); //central

            List <HGTFILE> FilesToDownload = new List<HGTFILE>();
            List<HGTFILE> hgtFiles = new List<HGTFILE>();
            hgtFiles.Add(new HGTFILE(TL, selectedPath));
            hgtFiles.Add(new HGTFILE(TR, selectedPath));
            hgtFiles.Add(new HGTFILE(BR, selectedPath));
            hgtFiles.Add(new HGTFILE(BL, selectedPath));
            hgtFiles.Add(new HGTFILE(MT, selectedPath));
            hgtFiles.Add(new HGTFILE(RM, selectedPath));
            hgtFiles.Add(new HGTFILE(BM, selectedPath));
            hgtFiles.Add(new HGTFILE(LM, selectedPath));
            hgtFiles.Add(new HGTFILE(C, selectedPath));
            // Distinct drops repeated files only as far as HGTFILE's equality treats them as
            // equal. An entry is kept for download when its LocalFileNamePath does not exist.
            foreach (HGTFILE hgt in hgtFiles.Distinct().ToList())
            {
                if (!File.Exists(hgt.LocalFileNamePath))
                    FilesToDownload.Add(hgt);
            }

            //Griglia di elevazione SRTM3
            List<PointLatLng> leveationJsonData = SRTM3.GetElevationGrid(TL, BR);

            //Apro maskera di salvataggio dati
            SaveForm sForm = new SaveForm(null, null, settings, true, isFromCDCP);
            sForm.Hgts = FilesToDownload;
            sForm.Grid = leveationJsonData;
            sForm.SRTM_folder = selectedPath;
            sForm.ShowDialog();

            // As with the tile save, an OK result in the argument-launched mode closes the main
            // window.
            if (isFromCDCP && sForm.DialogResult == DialogResult.OK)
                this.Close();
        }

        /// <summary>
        /// Shows License.txt from the startup folder in InfoForm, or a warning when the file is
        /// absent.
        /// </summary>
        private void ShowInfo()
        {
            string filePath = Application.StartupPath + "\\License.txt";
            if (File.Exists(filePath))
            {
                StreamReader sr = new StreamReader(filePath);
                if (sr != null)
                {
                    InfoForm iForm = new InfoForm(new StringBuilder(sr.ReadToEnd()));
                    iForm.ShowDialog();
                }
            }
            else
                MessageBox.Show("License file not found! Please reinstall software.", "Warning!");
        }

        private void b_elev_Click(object sender, EventArgs e)
        {
            GetElevationData();
        }

        #endregion

        /// <summary>
        /// Runs when focus leaves any coordinate box, and a silent check decides the outcome. A
        /// valid rectangle replaces the drawn and stored area and recounts tiles. An invalid or
        /// incomplete one clears the map area and resets the stored corners to zero. e.Cancel is
        /// never set, so focus always moves on.
        /// </summary>
        private void LatLonValidating(object sender, CancelEventArgs e)
        {
            if (InputDataControl(true))
            {
                // Clearing before drawing keeps area_points to the four new corners instead of
                // adding them to the old ones.
                ClearSelectedArea();
                DrawSelectedArea(TL, BR);
                settings.SelectedAreaTL = TL; settings.SelectedAreaBR = BR;
                UpdateInfoTiles(true);
            }
            else
                ClearSelectedArea();
        }
    }
}
