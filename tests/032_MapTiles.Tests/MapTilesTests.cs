/*
 * Runs each MapTiles scenario end to end in a separate Mono process and checks what it leaves
 * behind: the requests seen by the TileServer, settings.xml, the saved images and .mrf files, the
 * SRTM points and the process log. The constructor starts the server, removes files that earlier
 * runs left beside the program, and writes settings whose manual proxy is the server, so the
 * child's requests reach it. Run starts the child with a scenario name, waits for it to exit, and
 * fails the test on a non-zero exit code. Dispose stops the server and deletes the per-test
 * temporary folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using MapTiles;
using MapTilesServer;
using Xunit;

/// <summary>
/// Each test starts the stand-in server on a free loopback port, runs MapTiles.exe's Main in a child process
/// (Driver) pointed at it (http_proxy and the program's own proxy setting), and checks what the program wrote.
/// </summary>
public class MapTilesTests : IDisposable
{
    /// <summary>
    /// One server per test instance; tests read its Requests and set Version or HgtDir before
    /// running the child.
    /// </summary>
    readonly TileServer server = new TileServer();
    readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// A unique folder per test, passed to the child as MAPTILES_TMP and deleted in Dispose.
    /// </summary>
    readonly string tmp = Path.Combine(Path.GetTempPath(), "maptiles_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// settings.xml lives beside the program, so the tests read back what the child saved.
    /// </summary>
    string SettingsXml { get { return Path.Combine(bin, "settings.xml"); } }

    public MapTilesTests()
    {
        server.Start();
        Directory.CreateDirectory(Path.Combine(tmp, "srtm"));
        // Removes leftovers from earlier runs: the data file must be downloaded from the server
        // again, and License.txt exists only when Info writes it.
        foreach (string f in new[] { "settings.xml", "maptiles_data.dat", "License.txt" })
            File.Delete(Path.Combine(bin, f));
        // the program's own proxy setting points its tile requests at the server
        SettingsSerializer.WriteXML(new Settings { IsProxy = true, IsAutoProxy = false, ManualProxyAddress = "http://127.0.0.1:" + server.Port,
                                                   SaveFolder = Path.Combine(tmp, "SavedData") }, SettingsXml);
    }

    public void Dispose()
    {
        server.Stop();
        Directory.Delete(tmp, true);
    }

    string Run(string scenario, bool host = false)
    {
        // Run from the program's folder; its output goes to log.txt, not to a pipe that a program it starts (the file browser) would keep open.
        string log = Path.Combine(tmp, "log.txt");
        // The child is this test assembly's own exe, which takes the scenario name and an optional
        // --host. exec makes the shell replace itself with mono, so the exit code waited for is
        // mono's.
        var psi = new ProcessStartInfo("sh", "-c 'exec mono --debug \"" + Path.Combine(bin, "032_MapTiles.Tests.exe") + "\" " + scenario + (host ? " --host" : "") + " > \"" + log + "\" 2>&1'")
        { UseShellExecute = false, WorkingDirectory = bin };
        // MONO_IOMAP=all makes Mono match file paths case-insensitively and accept backslash
        // separators.
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        // http_proxy routes requests made outside the program's own proxy setting to the server as
        // well.
        psi.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + server.Port;
        psi.EnvironmentVariables["MAPTILES_TMP"] = tmp;
        using (Process p = Process.Start(psi))
        {
            p.WaitForExit();
            string output = File.ReadAllText(log);
            // The log goes into the failure message, so a failing scenario shows its output.
            Assert.True(p.ExitCode == 0, scenario + " failed (" + p.ExitCode + "):\n" + output);
            return output;
        }
    }

    [Fact]
    public void Browse_loads_the_server_provider_list_draws_tiles_and_switches_provider()
    {
        Run("Browse");
        // The constructor deleted maptiles_data.dat, so this request shows the provider list came
        // from the server.
        Assert.Contains(server.Requests, u => u.Contains("maptiles_data.dat"));
        Assert.Contains(server.Requests, u => u.Contains("search?q=Italia"));
        Assert.Contains(server.Requests, u => u.Contains(".google.com/vt?lyrs=m"));
        Assert.Contains(server.Requests, u => u.Contains(".tiles.virtualearth.net/tiles/r"));
        // The provider chosen last is the one persisted.
        Assert.Equal("BingMapProvider", SettingsSerializer.ReadXML(SettingsXml).CurrentMapProvider);
    }

    [Fact]
    public void Select_area_by_rectangle_current_view_and_typed_coordinates_shows_tile_and_image_counts()
    {
        Run("SelectArea");
        Settings s = SettingsSerializer.ReadXML(SettingsXml);
        // These are the values typed last in SelectArea, at zoom 12.
        Assert.Equal(45.93, s.SelectedAreaTL.Lat, 6);
        Assert.Equal(12, s.Zoom_user);
    }

    [Fact]
    public void Typed_coordinates_out_of_order_are_refused_before_saving()
    {
        Run("OutOfRange");
        // The settings name SavedData as the save folder; its absence shows nothing was saved.
        Assert.False(Directory.Exists(Path.Combine(tmp, "SavedData")));
    }

    /// <summary>
    /// Inverse of Scenarios.TileX and TileY: the west longitude and north latitude of tile column x
    /// and row y at zoom z.
    /// </summary>
    static double Lon(long x, int z) { return x * 360.0 / (1 << z) - 180; }
    static double Lat(long y, int z) { return Math.Atan(Math.Sinh(Math.PI * (1 - 2.0 * y / (1 << z)))) * 180 / Math.PI; }

    [Fact]
    public void Save_writes_stitched_images_with_their_mrf_and_closes_when_started_by_the_host()
    {
        // host makes the program close itself after saving, so the child exits.
        Run("SaveImages", host: true);
        string[] images = Directory.GetFiles(Path.Combine(tmp, "out"), "*.png");
        // lon 13.60-14.50 and lat 45.50-45.70 at zoom 12: 11 x 4 tiles, in images of 8 x 6 tiles
        Assert.Equal(2, images.Length);
        var cm = new CryptographyManager();
        foreach (string img in images)
        {
            using (var b = new Bitmap(img)) Assert.Equal(new Size(2048, 1536), b.Size);
            // File names are map_12_{x}x{y}, where x and y are the image's top-left tile.
            string[] xy = Path.GetFileNameWithoutExtension(img).Substring("map_12_".Length).Split('x');
            long x = long.Parse(xy[0]), y = long.Parse(xy[1]);
            using (var r = new BinaryReader(File.OpenRead(Path.ChangeExtension(img, ".mrf")), System.Text.Encoding.ASCII))
            {
                // The first string decrypts without a key and yields the key for the corner
                // strings. Each Int32 between the strings is read and not checked.
                string key = cm.Decrypt(r.ReadString()); r.ReadInt32();
                string tl = cm.Decrypt(r.ReadString(), key); r.ReadInt32();
                string bl = cm.Decrypt(r.ReadString(), key); r.ReadInt32();
                string br = cm.Decrypt(r.ReadString(), key);
                Func<double, double, string> fmt = (lon, lat) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0000000000};{1:0.0000000000}", lon, lat);
                // Corners fall on tile edges: the bottom is 6 rows below row y and the right is 8
                // columns past x. That is the full 8 x 6 tiles, even where the area has only 4
                // rows.
                Assert.Equal(fmt(Lon(x, 12), Lat(y, 12)), tl);
                Assert.Equal(fmt(Lon(x, 12), Lat(y + 6, 12)), bl);
                Assert.Equal(fmt(Lon(x + 8, 12), Lat(y + 6, 12)), br);
            }
        }
    }

    [Fact]
    public void Elevation_points_are_sampled_from_the_downloaded_SRTM3_tile()
    {
        // the test's own N45E008 tile, served zipped by the stand-in
        server.HgtDir = Path.Combine(tmp, "hgt");
        Directory.CreateDirectory(server.HgtDir);
        // SRTM3 layout: 1201 x 1201 samples, two bytes each, big-endian, with row 0 on the tile's
        // north edge.
        var hgt = new byte[1201 * 1201 * 2];
        // A known height for each row and column, ranging from -100 to 1899, so every point can be
        // checked against its grid cell.
        Func<int, int, short> h = (r, c) => (short)((r * 3 + c * 5) % 2000 - 100);
        for (int r = 0; r < 1201; r++)
            for (int c = 0; c < 1201; c++) { hgt[(r * 1201 + c) * 2] = (byte)(h(r, c) >> 8); hgt[(r * 1201 + c) * 2 + 1] = (byte)h(r, c); }
        File.WriteAllBytes(Path.Combine(server.HgtDir, "N45E008.hgt"), hgt);

        Run("Elevation");
        Assert.Contains("http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Eurasia/N45E008.hgt.zip", server.Requests);
        // The zipped tile must be fetched from the Eurasia folder and unpacked into tmp/srtm.
        Assert.True(File.Exists(Path.Combine(tmp, "srtm", "N45E008.hgt")));
        string[] lines = File.ReadAllLines(Path.Combine(tmp, "out", "SRTM3_points.txt"));
        Assert.True(lines.Length > 1000);
        foreach (string line in lines)
        {
            double[] v = line.Split(',').Select(t => double.Parse(t, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.InRange(v[1], 45.49, 45.54);
            // Each line is lon,lat,height, on a grid of 1/1200 degree. For example, lat 45.50 and
            // lon 8.30 give row 600 and column 360, so the height is (1800 + 1800) % 2000 - 100 =
            // 1500.
            Assert.Equal(h((int)Math.Round((46 - v[1]) * 1200), (int)Math.Round((v[0] - 8) * 1200)), v[2]);
        }
    }

    [Fact]
    public void Elevation_of_a_South_Pacific_area_east_of_the_date_line_comes_from_the_Australia_folder_and_covers_the_area()
    {
        Run("ElevationSouthPacific");
        // S22W176 spans lat -22 to -21 and lon -176 to -175, which contains the whole area.
        Assert.Contains("http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Australia/S22W176.hgt.zip", server.Requests);
        Assert.True(File.Exists(Path.Combine(tmp, "srtm", "S22W176.hgt")));
        // The points reach the area's south and west edges (-21.16, -175.26).
        double[][] points = File.ReadAllLines(Path.Combine(tmp, "out", "SRTM3_points.txt"))
            .Select(l => l.Split(',').Select(t => double.Parse(t, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
        Assert.True(points.Min(v => v[1]) <= -21.16);
        Assert.True(points.Min(v => v[0]) <= -175.26);
    }

    [Fact]
    public void Settings_are_saved_to_settings_xml_and_applied()
    {
        Run("SettingsSaved");
        Settings s = SettingsSerializer.ReadXML(SettingsXml);
        Assert.True(s.ShowTilesGrid);
        Assert.True(s.UseCache);
    }

    [Fact]
    public void Info_shows_License_txt()
    {
        // Written after the constructor's delete, so Info must show exactly this text.
        File.WriteAllText(Path.Combine(bin, "License.txt"), "MapTiles licence text\r\nsecond line");
        Run("Info");
    }

    [Fact]
    public void Open_cache_location_shows_the_cache_folder_in_the_file_browser_with_the_tile_store_selected()
    {
        Run("OpenCacheLocation");
        // The file browser (stand-in) writes the folder it shows and its entries, the selected one marked, to the program's log.
        string log = WindowsProgramsRun.LogUntil(Path.Combine(tmp, "log.txt"), "* TileDBv5", "WindowsPrograms.exe explorer /select, " + Path.Combine(tmp, "cache", "TileDBv5"));
        Assert.Contains(Path.Combine(tmp, "cache") + "\n* TileDBv5\n", log);
    }

    [Fact]
    public void A_newer_version_is_offered_and_declining_keeps_the_program_running_and_the_host_skips_the_check()
    {
        // This version is newer than the program, so the first run shows the update prompt; the
        // host run must not.
        server.Version = "9.9.0.0";
        Run("UpdateDeclined");
        Run("NoUpdateCheck", host: true);
    }
}
