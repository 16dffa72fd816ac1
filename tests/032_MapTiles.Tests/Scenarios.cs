/*
 * Defines one public method per scenario, which the child process runs against the open
 * MapTilesForm. Helpers type in an area, check the tile and image counts, and test whether the map
 * has drawn. Scenarios reach the form's controls and handlers by name through Driver's helpers.
 * They answer dialogs by setting OnDialog before the click that opens them, and compare the
 * entries recorded in Seen. Files go under the folder that MapTilesTests passes in MAPTILES_TMP.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using MapTiles;
using Xunit;
using static Driver;

/// <summary>What a user does in MapTiles, run in the child process on the program's UI thread (see Driver).</summary>
public static class Scenarios
{
    /// <summary>
    /// Set by MapTilesTests.Run for the child process.
    /// </summary>
    static string Tmp { get { return Environment.GetEnvironmentVariable("MAPTILES_TMP"); } }

    /// <summary>Tile numbers by the usual Web-Mercator formula (independent of the map library).</summary>
    public static long TileX(double lon, int z) { return (long)Math.Floor((lon + 180) / 360 * (1 << z)); }
    /// <summary>
    /// Rows count from the north: ln(tan + sec) is the Mercator y of the latitude, so a lower
    /// latitude gives a larger row number.
    /// </summary>
    public static long TileY(double lat, int z)
    {
        double r = lat * Math.PI / 180;
        return (long)Math.Floor((1 - Math.Log(Math.Tan(r) + 1 / Math.Cos(r)) / Math.PI) / 2 * (1 << z));
    }

    static void Type(MapTilesForm f, double latmax, double lonmin, double latmin, double lonmax, int zoom)
    {
        // The zoom is set first so the counts use it. The Scroll handler is called by hand because
        // setting Value in code does not raise Scroll.
        F<TrackBar>(f, "trackbar_zoom").Value = zoom;
        Call(f, "trackbar_zoom_Scroll", f, EventArgs.Empty);
        F<TextBox>(f, "tb_latmax").Text = latmax.ToString();
        F<TextBox>(f, "tb_lonmin").Text = lonmin.ToString();
        F<TextBox>(f, "tb_latmin").Text = latmin.ToString();
        F<TextBox>(f, "tb_lonmax").Text = lonmax.ToString();
        // Then the Validating handler of the last box runs, as leaving that box would trigger it.
        Call(f, "LatLonValidating", F<TextBox>(f, "tb_lonmax"), new CancelEventArgs());
    }

    static void AssertCounts(MapTilesForm f, double latmax, double lonmin, double latmin, double lonmax, int z)
    {
        // Columns run west to east and rows north to south, both ends inclusive.
        long cols = TileX(lonmax, z) - TileX(lonmin, z) + 1, rows = TileY(latmin, z) - TileY(latmax, z) + 1;
        Assert.Equal("N° of Tiles: " + cols * rows, F<Label>(f, "l_AreaTiles").Text);
        // Rounds up on each axis: the SaveImages area of 11 x 4 tiles gives (11 + 7) / 8 = 2 by (4
        // + 5) / 6 = 1, so two images.
        Assert.Equal("N° of Images: " + (cols + 7) / 8 * ((rows + 5) / 6), F<Label>(f, "l_imgNumber").Text); // 2048 x 1536 = 8 x 6 tiles
    }

    static bool Painted(GMapControl map)
    {
        using (var bmp = new Bitmap(map.Width, map.Height))
        {
            map.DrawToBitmap(bmp, new Rectangle(0, 0, map.Width, map.Height));
            // Once a tile has been drawn there, the pixel a quarter of the way in from the
            // top-left corner differs from EmptyTileColor.
            return bmp.GetPixel(map.Width / 4, map.Height / 4).ToArgb() != map.EmptyTileColor.ToArgb();
        }
    }

    public static void Browse(MapTilesForm f)
    {
        var menu = F<ToolStripDropDownButton>(f, "menuProviders");
        var gMap = F<GMapControl>(f, "gMap");
        // Open Cycle Map appears only in the server's list, so the menu was built from that list.
        Assert.Contains("Open Cycle Map", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));   // the server's list
        Assert.IsType<GoogleMapProvider>(gMap.MapProvider);
        Assert.Equal(42.5, gMap.Position.Lat, 6);                                                           // "Italia"
        Wait(() => Painted(gMap));
        ((ToolStripMenuItem)menu.DropDownItems["BingMapProvider"]).PerformClick();
        Assert.IsType<BingMapProvider>(gMap.MapProvider);
        Assert.False(((ToolStripMenuItem)menu.DropDownItems["GoogleMapProvider"]).Checked);
        Wait(() => Painted(gMap));
        Assert.Empty(Seen);                                                                                 // no update prompt
    }

    public static void SelectArea(MapTilesForm f)
    {
        var gMap = F<GMapControl>(f, "gMap");
        // a rectangle dragged on the map
        F<Button>(f, "b_select_area").PerformClick();
        // The mouse handlers are called directly, simulating a left-button drag from (120,100) to
        // (420,330).
        Call(gMap, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 120, 100, 0));
        Call(gMap, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 420, 330, 0));
        // Corners are converted before mouse-up, while the map is unchanged, to compare with what
        // the boxes show.
        PointLatLng tl = gMap.FromLocalToLatLng(120, 100), br = gMap.FromLocalToLatLng(420, 330);
        Call(gMap, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 420, 330, 0));
        Assert.Equal(tl.Lat, double.Parse(F<TextBox>(f, "tb_latmax").Text), 6);
        Assert.Equal(br.Lng, double.Parse(F<TextBox>(f, "tb_lonmax").Text), 6);
        // The map is at zoom 5 here.
        AssertCounts(f, tl.Lat, tl.Lng, br.Lat, br.Lng, 5);
        Assert.NotEqual(0, F<Settings>(f, "settings").SelectedAreaTL.Lat);

        // the current view
        RectLatLng view = gMap.ViewArea;
        // The current-view button fills the area with the map's visible bounds.
        f.Controls.Find("toolStrip1", true).OfType<ToolStrip>().First().Items["b_GetCurretViewBounds"].PerformClick();
        AssertCounts(f, view.Lat, view.Lng, view.Lat - view.HeightLat, view.Lng + view.WidthLng, 5);

        // typed coordinates, zoom 12
        Type(f, 45.93, 13.02, 45.61, 13.55, 12);
        AssertCounts(f, 45.93, 13.02, 45.61, 13.55, 12);
        Assert.Equal(45.61, F<Settings>(f, "settings").SelectedAreaBR.Lat, 6);
    }

    public static void OutOfRange(MapTilesForm f)
    {
        Type(f, 45.5, 13.0, 45.9, 13.5, 10);                      // top below bottom
        // An invalid area shows no tile count.
        Assert.Equal("N° of Tiles:  -", F<Label>(f, "l_AreaTiles").Text);
        F<Button>(f, "b_save").PerformClick();
        // The message box is recorded only after the click, so the test waits for its entry.
        Wait(() => Seen.Count == 1);
        Assert.Equal("MessageBoxForm: Top Left Lat. must be bigger then Bottom Right Lat.", Seen[0]);
        Type(f, 45.9, 13.5, 45.5, 13.0, 10);                      // right west of left
        F<Button>(f, "b_ViewRect").PerformClick();
        Wait(() => Seen.Count == 2);
        Assert.Equal("MessageBoxForm: 'Bottom Right Lon. must be bigger then Top Left Lon.", Seen[1]);
        // No SaveForm was opened, so nothing was written.
        Assert.DoesNotContain(Seen, s => s.StartsWith("SaveForm"));
    }

    /// <summary>Run with the host argument: the program closes itself after the save.</summary>
    public static void SaveImages(MapTilesForm f)
    {
        // 11 x 4 tiles at zoom 12.
        Type(f, 45.70, 13.60, 45.50, 14.50, 12);
        // Index 0 gives the 2048 x 1536 images that MapTilesTests expects.
        F<ComboBox>(f, "cb_img_size").SelectedIndex = 0;
        // Only the SaveForm is answered here: its folder, the map_ prefix, then Save.
        OnDialog = d =>
        {
            if (!(d is SaveForm)) return false;
            Find<TextBox>(d, "tb_folder").Text = Path.Combine(Tmp, "out");
            Find<TextBox>(d, "tb_name").Text = "map_";
            Find<Button>(d, "b_save").PerformClick();
            return true;
        };
        F<Button>(f, "b_save").PerformClick();
        // The host argument makes the program close after the save.
        Assert.True(f.IsDisposed || !f.Visible);
    }

    public static void Elevation(MapTilesForm f) => ElevationOf(f, 45.52, 8.30, 45.50, 8.33);

    /// <summary>An area in the South Pacific east of the date line (Tonga).</summary>
    public static void ElevationSouthPacific(MapTilesForm f) => ElevationOf(f, -21.13, -175.26, -21.16, -175.21);

    /// <summary>The elevation button on the area typed, the .hgt folder and the points' folder chosen.</summary>
    static void ElevationOf(MapTilesForm f, double latmax, double lonmin, double latmin, double lonmax)
    {
        Type(f, latmax, lonmin, latmin, lonmax, 10);
        OnDialog = d =>
        {
            if (d is SaveForm)
            {
                Find<TextBox>(d, "tb_folder").Text = Path.Combine(Tmp, "out");
                Find<Button>(d, "b_save").PerformClick();
                return true;
            }
            // Any dialog other than SaveForm is the folder browser. Its owner field holds the
            // FolderBrowserDialog, whose path is set and whose OK button is clicked.
            var owner = F<FolderBrowserDialog>(d, "owner");            // the "Select *.HGT folder" dialog
            owner.SelectedPath = Path.Combine(Tmp, "srtm");
            F<Button>(owner, "okButton").PerformClick();
            return true;
        };
        F<ToolStrip>(f, "toolStrip1").Items["b_elev"].PerformClick();
        // The folder is asked for first, then where to save the points.
        Assert.Equal(new[] { "DialogForm: Browse For Folder", "SaveForm: Save elevation points" }, Seen);
    }

    public static void SettingsSaved(MapTilesForm f)
    {
        var gMap = F<GMapControl>(f, "gMap");
        // Grid lines start off.
        Assert.False(gMap.ShowTileGridLines);
        OnDialog = d =>
        {
            if (d is SettingsForm)
            {
                Find<CheckBox>(d, "ck_showGrid").Checked = true;
                Find<CheckBox>(d, "ck_use_cache").Checked = true;
                Find<Button>(d, "b_OK").PerformClick();
                return true;
            }
            return false;
        };
        F<ToolStrip>(f, "toolStrip1").Items["toolStripSplitButtonSettings"].PerformClick();
        Assert.True(gMap.ShowTileGridLines);
        // Turning on the cache switches the map library to server-and-cache mode.
        Assert.Equal(AccessMode.ServerAndCache, GMaps.Instance.Mode);
        gMap.Zoom = gMap.Zoom + 1;                                 // new tiles: fetched and kept in the cache
        // Passes once the tile store folder holds at least one file.
        Wait(() => Directory.Exists(Path.Combine(Tmp, "cache", "TileDBv5")) &&
                   Directory.GetFiles(Path.Combine(Tmp, "cache", "TileDBv5"), "*", SearchOption.AllDirectories).Length > 0);
    }

    /// <summary>The settings' button that opens the cache folder: no failure message.</summary>
    public static void OpenCacheLocation(MapTilesForm f)
    {
        // The tile store folder must exist so the file browser can select it.
        Directory.CreateDirectory(Path.Combine(Tmp, "cache", "TileDBv5"));
        OnDialog = d =>
        {
            if (!(d is SettingsForm)) return false;
            // after this tick, so that a message box it shows is answered by the next one
            d.BeginInvoke((Action)(() => { Find<Button>(d, "b_openCacheLocation").PerformClick(); Find<Button>(d, "b_OK").PerformClick(); }));
            return true;
        };
        F<ToolStrip>(f, "toolStrip1").Items["toolStripSplitButtonSettings"].PerformClick();
        // Only the settings dialog was seen, so opening the folder showed no failure message.
        Assert.Equal(new[] { "SettingsForm" }, Seen.Select(s => s.Split(':')[0]));
    }

    /// <summary>
    /// Filled from tb_info by the dialog handler before OK closes the dialog.
    /// </summary>
    public static string InfoText;
    public static void Info(MapTilesForm f)
    {
        OnDialog = d =>
        {
            if (!(d is InfoForm)) return false;
            InfoText = Find<TextBox>(d, "tb_info").Text;
            Find<Button>(d, "b_OK").PerformClick();
            return true;
        };
        F<ToolStrip>(f, "toolStrip1").Items["toolStripButtonInfo"].PerformClick();
        // This is the License.txt that MapTilesTests writes beside the program.
        Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "License.txt")), InfoText);
    }

    /// <summary>The server announces a newer version: the prompt is answered No and the program goes on.</summary>
    public static void UpdateDeclined(MapTilesForm f)
    {
        // The update prompt is already recorded when the scenario starts.
        Assert.Equal(new[] { "MessageBoxForm: There is a new update available! Do you want to download it?" }, Seen);
        Assert.False(f.IsDisposed);
        // No area has been selected.
        Assert.Equal("N° of Tiles:  -", F<Label>(f, "l_AreaTiles").Text);
    }

    /// <summary>With the host argument there is no update check.</summary>
    public static void NoUpdateCheck(MapTilesForm f) { Assert.Empty(Seen); }
}
