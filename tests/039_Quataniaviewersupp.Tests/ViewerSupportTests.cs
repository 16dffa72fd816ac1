/*
 * Exercises the viewer bridge in two ways: as a user would, by scripting CadHost so that it loads
 * an ASCII cloud and runs VIEWERSUPP, and as the CAD side would, by calling ViewerSupport's static
 * entry points directly in this process. The constructor resets the static state the tests share
 * (the current drawing, the cloud store and the bridge session) before each test. Viewer() reaches
 * the session's output channel by reflection, so assertions can read the lines the viewer holds by
 * id. Line() draws entities through the CAD factory, and Handle() maps them back to drawing
 * entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.viewersupp;
using RaldaDor.CloudViewerUI;
using Xunit;

/// <summary>VIEWERSUPP through Start/commands.txt and CadHost's script mode; then the viewer bridge's other entry points
/// as the CAD side calls them (the suite's native code, which is not here), on the drawing database and the viewer
/// stand-in in this process.</summary>
public class ViewerSupportTests : IDisposable
{
    /// <summary>
    /// A fresh folder for each test instance, so file names like c.xyz never collide; Dispose
    /// removes it with its contents.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));

    public ViewerSupportTests()
    {
        Directory.CreateDirectory(dir);
        // The drawing and the cloud store are static, so both are reset before Start opens the
        // session they will be read through.
        Drawing.Current = new Drawing();
        PointCloudModel.PcStore.Models.Clear();
        ViewerSupport.Start(0);
    }

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>The viewer's memory: the lines it holds by id.</summary>
    static TransmissionChannel Viewer()
    {
        const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        // If either private field name stops matching, GetField returns null and the call throws a
        // NullReferenceException instead of returning a channel.
        object session = typeof(ViewerSupport).GetField("_curviewsupp", any).GetValue(null);
        return (TransmissionChannel)typeof(ViewerSupport).GetField("_outputChannel", any).GetValue(session);
    }

    static string Handle(IEntityIDMgd id)
    {
        string h = "";
        // The ASCII handle is the key that Drawing.Current.GetEntity uses to look up the same
        // entity.
        id.GetAsciiHandle(ref h);
        return h;
    }

    static IEntityIDMgd Line(Point3DMgd a, Point3DMgd b)
    {
        var data = new CADDatoArrayMgd();
        // Group 10 holds the start point and 11 the end point; the modify test later changes only
        // 11.
        data.Add(10, a);
        data.Add(11, b);
        CADFactory.GetEntityUtils().DrawEntity(out IEntityIDMgd id, 10020, data, null);
        return id;
    }

    [Fact]
    public void Viewersupp_OpensTheViewerOnTheCloudsLoaded()
    {
        File.WriteAllLines(Path.Combine(dir, "c.xyz"), new[] { "0 0 1", "5 0.2 2", "5 3 3" });
        string input = Path.Combine(dir, "in.txt");
        new Drawing().Save(input);
        // The script loads the file through the CD_PCL dialog, waits for the load, confirms it,
        // then runs VIEWERSUPP, so the log should report exactly one cloud.
        string log = CadHostRun.Run(input, null,
            new[] { "CD_PCL", "button_LoadAsciiFile", "fileName=" + Path.Combine(dir, "c.xyz"), "", "*wait*", "", "button_Ok", "VIEWERSUPP" },
            ("MONO_THREADS_SUSPEND", "hybrid"), ("HOME", dir));
        Assert.Contains("CloudViewer (it-IT): 1 clouds, 0 lines", log);
    }

    [Fact]
    public void Update_SendsAPlanSectionTagsItThenModifiesAndDeletesItsLine()
    {
        IEntityIDMgd id = Line(new Point3DMgd(10, 20, 0), new Point3DMgd(30, 20, 0));
        Entity e = Drawing.Current.GetEntity(Handle(id));
        // This xdata marks the line as a plan section; without it, Update leaves the line alone,
        // as the next test checks.
        e.SetXData("CD-CIVIL_DESIGN-CD-PD", new List<Item> { new Item(1070, 200), new Item(1000, "T1"), new Item(1000, "S1") });

        ViewerSupport.Update(id, 1, 0);
        // Update stores the new viewer line's id on the entity under CD-C_VIEWER; the x,y pairs
        // must be (10,20) and (30,20).
        int line = (int)e.GetXData("CD-C_VIEWER").Single().Value;
        Assert.Equal(new[] { 10.0, 20, 30, 20 }, Viewer().Lines[line].Vertexes.SelectMany(v => new[] { v.X, v.Y }));

        // The line moved: the same viewer line is modified, none is added.
        var end = new CADDatoArrayMgd();
        end.Add(11, new Point3DMgd(30, 25, 0));
        id.SetDato(end);
        int lines = Viewer().Lines.Count;
        // A second Update on a tagged line reuses its id: the count stays the same and the end y
        // becomes 25.
        ViewerSupport.Update(id, 2, 0);
        Assert.Equal(lines, Viewer().Lines.Count);
        Assert.Equal(25.0, Viewer().Lines[line].Vertexes[1].Y);

        ViewerSupport.Update(id, 0, line);
        Assert.False(Viewer().Lines.ContainsKey(line));
    }

    [Fact]
    public void Update_LeavesALineThatIsNoPlanSection()
    {
        IEntityIDMgd id = Line(new Point3DMgd(0, 0, 0), new Point3DMgd(1, 1, 0));
        int lines = Viewer().Lines.Count;
        ViewerSupport.Update(id, 1, 0);
        Assert.Equal(lines, Viewer().Lines.Count);
        Assert.Null(Drawing.Current.GetEntity(Handle(id)).GetXData("CD-C_VIEWER"));
    }

    [Fact]
    public void AddPoly2Viewer_SendsAYellowPolyline()
    {
        var pts = new ArrayList { new Point3DMgd(1, 2, 3), new Point3DMgd(4, 5, 6) };
        int id = ViewerSupport.AddPoly2Viewer(ref pts, 0);
        var line = Viewer().Lines[id];
        // Yellow is 255,255,0 in RGB.
        Assert.Equal(new byte[] { 255, 255, 0 }, new[] { line.Color.R, line.Color.G, line.Color.B });
        Assert.Equal(new[] { 4.0, 5.0, 6.0 }, new[] { line.Vertexes[1].X, line.Vertexes[1].Y, line.Vertexes[1].Z });
    }

    [Fact]
    public void GetPCloudPoints_AppendsThePointsFoundAndCountsThisCallsOnly()
    {
        File.WriteAllLines(Path.Combine(dir, "c.xyz"), new[] { "0 0 1", "5 0.2 2", "5 3 3", "12 0 4" });
        Assert.Equal(1, new PointCloudLoaderThread.CLoaderThread().InsertModelFromASCIIMgd(dir, "c.xyz", false));
        long n = 0;
        // The sentinel point shows that results are appended: it stays first, so the count is 1 +
        // n.
        var found = new ArrayList { new Point3DMgd(-1, -1, -1) };
        Assert.Equal(1, ViewerSupport.GetPCloudPoints(0, 0, 0, 10, 0, 0, 0, 0, 0, 0, 0, 0, 1.0, ref n, ref found));
        Assert.Equal(1 + n, found.Count);

        // Nothing found: 0, and none counted.
        Assert.Equal(0, ViewerSupport.GetPCloudPoints(0, 10, 0, 10, 10, 0, 0, 0, 0, 0, 0, 0, 1.0, ref n, ref found));
        // n is overwritten on each call, not accumulated, so an empty query resets it to 0.
        Assert.Equal(0, n);
    }
}
