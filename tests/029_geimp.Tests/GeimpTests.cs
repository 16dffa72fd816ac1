/*
 * Runs GEIMP through the CadHostTest harness, scripting its dialogs with button names and
 * field=value lines, against the googleearth program from the repository's bin folder showing a
 * blank 40 x 30 PNG for a fixed lon/lat box. Each test starts that program when it needs a view,
 * lets the command insert an image or a DTM, and checks the drawing's entities, the log and the
 * settings kept in CD/geimp.ini. The program and the command are both given TMPDIR set to the test
 * folder, so they meet through files there.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>GEIMP (images and DTM from Google Earth) run as the CAD program runs it: through Start/commands.txt and
/// CadHost's script mode, with the Google Earth stand-in showing a view of 9.1..9.2 E, 45.4..45.5 N.</summary>
public class GeimpTests : CadHostTest
{
    /// <summary>
    /// Null until StartEarth; Dispose kills it if it is still running so no test leaves it behind.
    /// </summary>
    Process earth;

    public GeimpTests()
    {
        // A blank 40 x 30 view; its pixel count sets the image scale checked later.
        using (var bmp = new Bitmap(40, 30)) bmp.Save(Path.Combine(dir, "view.png"));
    }

    public override void Dispose()
    {
        if (earth != null && !earth.HasExited) { earth.Kill(); earth.WaitForExit(); }
        base.Dispose();
    }

    void StartEarth()
    {
        // Arguments: the view image, the box 9.1..9.2 E by 45.4..45.5 N, and the heights 100 and
        // 150 that the DTM test finds as its lowest and highest z.
        var psi = new ProcessStartInfo(Path.Combine(Repo, "bin", "googleearth"), $"\"{Path.Combine(dir, "view.png")}\" 9.1 45.4 9.2 45.5 100 150") { UseShellExecute = false };
        psi.EnvironmentVariables["TMPDIR"] = dir;
        earth = Process.Start(psi);
        // Waits at most 1500 x 20 ms = 30 s for googleearth.view to appear, so the command does
        // not start before the view is written.
        for (int i = 0; i < 1500 && !File.Exists(Path.Combine(dir, "googleearth.view")); i++) System.Threading.Thread.Sleep(20);
    }

    /// <summary>
    /// TMPDIR goes to the command as well, so it looks in the same folder as the googleearth
    /// program.
    /// </summary>
    Drawing Run(params string[] script) => RunWith(null, script, ("TMPDIR", dir));

    string Settings() => File.ReadAllText(Path.Combine(dir, "CD", "geimp.ini"));

    [Fact]
    public void AcquiresTheViewAndInsertsItAsAnImageInGaussBoagaEast()
    {
        StartEarth();
        string shot = Path.Combine(dir, "shot.jpg");
        Drawing d = Run("GEIMP", "buttonLoad", "fileName=" + shot, "", "buttonImport", "", "buttonExit");

        Assert.Contains("Inserimento completato.", log);
        // The shot is checked by its content, not its extension: it must be a JPEG.
        using (var img = Image.FromFile(shot)) Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, img.RawFormat.Guid);
        Entity image = Assert.Single(d.Entities, e => e.Type == "IMAGE");
        Assert.Equal(shot, image.Data.Get(1));
        // 9.1 E 45.4 N in Monte Mario / Gauss-Boaga east zone (EPSG:3004): about 2058248, 5044363.
        var p = (Point3DMgd)image.Data.Get(10);
        Assert.InRange(p.x, 2058200, 2058300);
        Assert.InRange(p.y, 5044300, 5044420);
        // One pixel of the 40 x 30 image along the bottom edge: a 40th of 0.1 degree of longitude (about 7.8 km).
        Assert.InRange(((Point3DMgd)image.Data.Get(11)).x, 190, 200);
        Assert.Contains("lastSavePath: " + dir, Settings());
        // With no system chosen, the settings record ITALY-E, the Gauss-Boaga east zone used
        // above.
        Assert.Contains("locsys: ITALY-E", Settings());
    }

    [Fact]
    public void DtmOnlySamplesTheChosenGridAsFacesWithTheTerrainHeights()
    {
        StartEarth();
        Drawing d = Run("GEIMP", "checkBoxImage=0", "checkBoxDTM=1", "comboBox1=13x13", "buttonImport", "", "buttonExit");

        Entity[] faces = d.Entities.Where(e => e.Type == "3DFACE").ToArray();
        // A 13 x 13 grid of samples has 12 x 12 cells, each split into two triangular faces: 288.
        Assert.Equal(12 * 12 * 2, faces.Length);
        Assert.All(faces, f => Assert.Equal("GE_DTM", f.Layer));
        // Items 10, 11 and 12 are the three corners of a face; their heights must reach both ends
        // of the 100..150 range.
        double[] z = faces.SelectMany(f => new[] { 10, 11, 12 }.Select(c => ((Point3DMgd)f.Data.Get(c)).z)).ToArray();
        Assert.Equal(100, z.Min(), 6);
        Assert.Equal(150, z.Max(), 6);
        Assert.Contains("lastDTMgrid: 13x13", Settings());
    }

    [Fact]
    public void ChosenSystemGivesUtmCoordinatesAndIsKept()
    {
        StartEarth();
        string shot = Path.Combine(dir, "shot.jpg");
        Drawing d = Run("GEIMP", "buttonSys", "lb_sistemi=WGS84, UTM", "", "buttonLoad", "fileName=" + shot, "", "buttonImport", "", "buttonExit");

        // 9.1 E 45.4 N in UTM zone 32 (central meridian 9 E): about 507826 E, 5027392 N.
        var p = (Point3DMgd)Assert.Single(d.Entities, e => e.Type == "IMAGE").Data.Get(10);
        Assert.InRange(p.x, 507780, 507880);
        Assert.InRange(p.y, 5027340, 5027440);
        Assert.Contains("locsys: WGS84-UTM", Settings());
        Assert.Contains("locsysDesc: WGS84, UTM", Settings());
    }

    [Fact]
    public void EllipsoidHeightsAreRefusedAsDestinationGeoid()
    {
        // Ellipsoid WGS84 and local heights are each rejected with one message; EGM96 is accepted
        // and stored as the output geoid.
        Run("GEIMP", "buttonGeoid", "lb_sistemi=Ellissoide WGS84", "", "", "lb_sistemi=Quote locali", "", "", "lb_sistemi=geoide EGM96", "", "buttonExit");

        Assert.Equal(2, log.Split('\n').Count(l => l.Contains("Geoide selezionato non corretto")));
        Assert.Contains("geoid out: EGM96", Settings());
    }

    [Fact]
    public void DtmWithoutGoogleEarthRunningDrawsNothing()
    {
        // StartEarth is not called, so no view exists: the command reports it and draws no faces.
        Drawing d = Run("GEIMP", "checkBoxImage=0", "checkBoxDTM=1", "buttonImport", "", "buttonExit");

        Assert.Contains("Google Earth non e' in esecuzione.", log);
        Assert.DoesNotContain(d.Entities, e => e.Type == "3DFACE");
    }
}
