using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CadDrawing;
using PointCloudForm;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The point-cloud commands run through Start/commands.txt and CadHost's script mode on small point files
/// written here; the drawing and the files they write are read back. The forms' file rules directly.</summary>
public class PointCloudTests : CadHostTest
{
    /// <summary>The handle of the first entity drawn in a new drawing: the cloud drawn by Draw(name).</summary>
    const string Cloud = "107";

    public PointCloudTests()
    {
        // A tilted plane z = x + 2y on a 5 x 5 grid, and a second small cloud.
        File.WriteAllLines(F("a.xyz"), from i in Enumerable.Range(0, 5) from j in Enumerable.Range(0, 5) select $"{i} {j} {i + 2 * j}");
        File.WriteAllLines(F("b.xyz"), new[] { "10 10 1", "11 10 1", "10 11 1" });
    }

    string F(string name) => Path.Combine(dir, name);

    /// <summary>The same path as the suite's Windows paths are written (the forms split paths at backslashes).</summary>
    string Win(string name) => F(name).Replace('/', '\\');

    /// <summary>Runs CadHost with the script on a new drawing and returns the saved drawing.</summary>
    Drawing Run(params string[] script) => RunOn(null, script);

    /// <summary>Runs CadHost with the script on the drawing file (a new drawing when null) and returns the saved drawing.</summary>
    Drawing RunOn(string drawing, params string[] script) => RunWith(drawing, script);

    /// <summary>As RunOn, with the further environment variables given.</summary>
    Drawing RunWith(string drawing, string[] script, params (string Name, string Value)[] env)
    {
        string output = F("out.dwg.txt");
        // Mono 6.8 on this platform crashes when a thread ends by Thread.Abort unless threads are suspended cooperatively.
        log = CadHostRun.RunIn(dir, null, drawing, output, script, new[] { ("QUATANIA_CDPATH", Cd), ("MONO_THREADS_SUSPEND", "hybrid") }.Concat(env).ToArray());
        return Drawing.Load(output);
    }

    /// <summary>cd_pcl: the import of a file through the progress window (it works, then says it is done), and the model
    /// picked in the list. The window closes just after its message: while the message box goes away the driver may still
    /// find the window on top for a line or, on a busy machine, a few; the pick is harmless to either window.</summary>
    string[] Import(string file) => new[] { "button_LoadAsciiFile", "fileName=" + F(file), "", "*wait*", "" }
        .Concat(Enumerable.Repeat("listView_Models=" + Path.GetFileNameWithoutExtension(file), 3)).ToArray();

    /// <summary>cd_pcl with the file imported and drawn as the cloud entity, then the script's further lines.</summary>
    string[] Drawn(string file, params string[] more) =>
        new[] { "CD_PCL" }.Concat(Import(file)).Concat(new[] { "listView_Models=" + Path.GetFileNameWithoutExtension(file), "button_Draw" }).Concat(more).ToArray();

    static int BpcCount(string file)
    {
        using (var r = new BinaryReader(File.OpenRead(file)))
        {
            Assert.Equal("BPC1", r.ReadString());
            return r.ReadInt32();
        }
    }

    [Fact]
    public void CdPcl_ImportsAnXyzFileAndDrawsTheCloud()
    {
        Drawing d = Run(Drawn("a.xyz"));
        Assert.Contains("Importazione terminata!", log);
        Entity cloud = d.GetEntity(Cloud);
        Assert.Equal("POINTCLOUD", cloud.Type);
        Assert.Equal("a", cloud.Data.Get(1));
        Assert.Equal(25, cloud.Data.Get(90));
    }

    [Fact]
    public void CdPcl_ExportsXyzPlyWithTheChosenDecimalsAndLas()
    {
        Run(new[] { "CD_PCL" }.Concat(Import("a.xyz")).Concat(new[] {
            "listView_Models=a",
            "button_SaveAsciiFile", "fileName=" + F("e.xyz"), "", "",
            "button_SaveAsciiFile", "fileType=PLY Files (*.ply)", "fileName=" + F("e.ply"), "", "numeric_precision=2", "button_Ok", "",
            "button_SaveAsciiFile", "fileType=LAS Files (*.las;*.laz)", "fileName=" + F("e.las"), "", "",
            "button_Ok" }).ToArray());
        string[] xyz = File.ReadAllLines(F("e.xyz"));
        Assert.Equal(25, xyz.Length);
        Assert.Equal("4.000 4.000 12.000", xyz[24]);
        string[] ply = File.ReadAllLines(F("e.ply"));
        Assert.Equal(new[] { "ply", "format ascii 1.0", "element vertex 25" }, ply.Take(3));
        Assert.Equal("4.00 4.00 12.00", ply.Last());
        using (var r = new BinaryReader(File.OpenRead(F("e.las"))))
        {
            Assert.Equal("LASF", new string(r.ReadChars(4)));
            r.BaseStream.Position = 107;
            Assert.Equal(25u, r.ReadUInt32());
        }
    }

    [Fact]
    public void CdPcl_SavesABinaryFileLoadsItBackAndMergesTheClouds()
    {
        Drawing d = Run(new[] { "CD_PCL" }.Concat(Import("a.xyz")).Concat(Import("b.xyz")).Concat(new[] {
            "listView_Models=a", "button_WriteBinaryFileAs", "fileName=" + F("copy.bpc"), "",
            "button_LoadBinaryFile", "fileName=" + Win("copy.bpc"), "",
            "button_CloudMerge", "fileName=" + Win("all.bpc"), "", "",
            "listView_Models=copy", "button_Draw" }).ToArray());
        Assert.Equal(25, BpcCount(F("copy.bpc")));
        Assert.Equal(25, d.GetEntity(Cloud).Data.Get(90));
        Assert.Equal("copy", d.GetEntity(Cloud).Data.Get(1));
        // The three clouds in memory (a, b, copy) in one file.
        Assert.Equal(25 + 3 + 25, BpcCount(F("all.bpc")));
    }

    [Fact]
    public void CdPcl_UnloadsTheChosenModelAndMergeWantsTwo()
    {
        Drawing d = Run(new[] { "CD_PCL" }.Concat(Import("a.xyz")).Concat(new[] {
            "button_CloudMerge", "",
            "listView_Models=a", "button_DeleteModel", "",
            "listView_Models=a", "button_Draw", "button_Ok" }).ToArray());
        Assert.Contains("E' necessario caricare un numero di modelli maggiore di 1", log);
        Assert.DoesNotContain(d.Entities, e => e.Type == "POINTCLOUD");
    }

    [Fact]
    public void CdPcl_AFileWithNoPointsEndsTheImportWithAnError()
    {
        File.WriteAllText(F("empty.xyz"), "x y z\n");
        Run(new[] { "CD_PCL" }.Concat(Import("empty.xyz")).Concat(new[] { "button_Ok" }).ToArray());
        Assert.Contains("Importazione terminata con errore!", log);
    }

    [Fact]
    public void CdPcls_SavesThePointsInsideTheMovedBox_CdPcle_ExportsTheTickedSelection()
    {
        Run(Drawn("a.xyz",
            "CD_PCLS", Cloud, "checkBox_OnOff=1",
            // A vertical plane through x = 2, 1 m thick: the points of that column.
            "button_2Point", "2,0,0", "2,4,0", "button_SaveSelection",
            // The slider 10 steps past its middle, at the range 100: the box 1 m further along the plane's normal (+x).
            "trackBar_Box1=510", "button_SaveSelection", "button_OK",
            "CD_PCLE", Cloud, "listView_Selection=[x]Selezione 2", "button_Save_Ascii_Selection", "fileName=" + F("sel.xyz"), "", "button_OK"));
        Assert.Equal(new[] { "3.000 0.000 3.000", "3.000 1.000 5.000", "3.000 2.000 7.000", "3.000 3.000 9.000", "3.000 4.000 11.000" },
            File.ReadAllLines(F("sel.xyz")));
    }

    [Fact]
    public void CdPcle_ImportsAppliesExportsAndUndoesTheRototranslationMatrix()
    {
        // Rows with each separator the file reader takes: a move of 100 along x.
        File.WriteAllLines(F("m.txt"), new[] { "1;0;0;100", "0,1,0,0", "0 0 1 0", "0|0|0|1" });
        string[] export(string file) => new[] { "CD_PCL", "listView_Models=a", "button_SaveAsciiFile", "fileName=" + F(file), "", "", "button_Ok" };
        Run(Drawn("a.xyz",
            "CD_PCLE", Cloud, "button_matimp", "buttonselfile", "fileName=" + Win("m.txt"), "", "button_apply_mat",
            "button_matexp", "buttonselfile", "fileName=" + Win("out.txt"), "", "toolStripOk", "button_OK")
            .Concat(export("moved.xyz"))
            .Concat(new[] { "CD_PCLE", Cloud, "button_invert", "button_OK" })
            .Concat(export("back.xyz")).ToArray());
        Assert.Equal(new[] { "1 0 0 100", "0 1 0 0", "0 0 1 0", "0 0 0 1" }, File.ReadAllLines(F("out.txt")));
        Assert.Equal("104.000 4.000 12.000", File.ReadAllLines(F("moved.xyz"))[24]);
        Assert.Equal("4.000 4.000 12.000", File.ReadAllLines(F("back.xyz"))[24]);
    }

    [Fact]
    public void CdPcle_OnAMachineWithCommaDecimals_ExportsTheMatrixWithDotsAndImportsItBack()
    {
        // A move of 0.5 along x and 0.25 along z, exported, undone and the exported file applied again.
        File.WriteAllLines(F("m.txt"), new[] { "1 0 0 0.5", "0 1 0 0", "0 0 1 0.25", "0 0 0 1" });
        RunWith(null, Drawn("a.xyz",
            "CD_PCLE", Cloud, "button_matimp", "buttonselfile", "fileName=" + Win("m.txt"), "", "button_apply_mat",
            "button_matexp", "buttonselfile", "fileName=" + Win("out.txt"), "", "toolStripOk",
            "button_invert", "button_matimp", "buttonselfile", "fileName=" + Win("out.txt"), "", "button_apply_mat", "button_OK",
            "CD_PCL", "listView_Models=a", "button_SaveAsciiFile", "fileName=" + F("moved.xyz"), "", "", "button_Ok"), ("LANG", "it_IT.UTF-8"));
        Assert.Equal(new[] { "1 0 0 0.5", "0 1 0 0", "0 0 1 0.25", "0 0 0 1" }, File.ReadAllLines(F("out.txt")));
        Assert.Equal("4.500 4.000 12.250", File.ReadAllLines(F("moved.xyz"))[24]);
    }

    [Fact]
    public void CdPcle_AppliesTheLastOfTwoMatrixFilesChosen()
    {
        // A move of 100 along x, then one of 50 whose file ends with a line of a space.
        File.WriteAllLines(F("m1.txt"), new[] { "1 0 0 100", "0 1 0 0", "0 0 1 0", "0 0 0 1" });
        File.WriteAllLines(F("m2.txt"), new[] { "1 0 0 50", "0 1 0 0", "0 0 1 0", "0 0 0 1", " " });
        Run(Drawn("a.xyz",
            "CD_PCLE", Cloud, "button_matimp", "buttonselfile", "fileName=" + Win("m1.txt"), "", "buttonselfile", "fileName=" + Win("m2.txt"), "",
            "button_apply_mat", "button_OK",
            "CD_PCL", "listView_Models=a", "button_SaveAsciiFile", "fileName=" + F("moved.xyz"), "", "", "button_Ok"));
        Assert.Equal("54.000 4.000 12.000", File.ReadAllLines(F("moved.xyz"))[24]);
    }

    [Fact]
    public void CdPclt_TriangulatesTheCloudAndDrawsContoursOnItsSurface()
    {
        Drawing d = Run(Drawn("a.xyz",
            "CD_PCLT", Cloud, "button_Triangulate", "*wait*", "",
            "button_levelCurves", "checkBox_curve=1", "textBox_equidist=2", "textBox_layer=CURVE", "button_ok", "button_OK"));
        Assert.Contains("Triangolazione terminata!", log);
        Assert.NotNull(d.GetRecord(Drawing.LayerTable, "CURVE"));
        Entity[] curves = d.Entities.Where(e => e.Type == "POLYLINE").ToArray();
        Assert.NotEmpty(curves);
        var levels = new System.Collections.Generic.HashSet<double>();
        foreach (Entity c in curves)
        {
            Assert.Equal("CURVE", c.Layer);
            foreach (Vertex v in c.Vertices)
            {
                // On the cloud's plane z = x + 2y, at a level of the interval 2.
                Assert.Equal(v.Point.x + 2 * v.Point.y, v.Point.z, 6);
                Assert.Equal(0, v.Point.z % 2, 6);
                levels.Add(v.Point.z);
            }
        }
        Assert.Equal(new double[] { 2, 4, 6, 8, 10 }, levels.OrderBy(z => z));
    }

    [Fact]
    public void CdPclt_ContoursWantATriangulatedSelection()
    {
        Drawing d = Run(Drawn("a.xyz", "CD_PCLT", Cloud, "button_levelCurves", "", "button_OK"));
        Assert.Contains("La selezione non e' triangolata", log);
        Assert.DoesNotContain(d.Entities, e => e.Type == "POLYLINE");
    }

    static string Pts(string prefix, params double[][] pts) =>
        string.Concat(pts.Select((p, i) => $"<PointData Name=\"{prefix}{i + 1}\" X=\"{p[0]}\" Y=\"{p[1]}\" Z=\"{p[2]}\" Useinrotra=\"true\" Weight=\"1\" />"));

    /// <summary>cd_pcl with a.xyz and b.xyz imported and b drawn, then cd_zfpcj with the registration reg.xml opened at its grid
    /// of pairs, then the script's further lines. Homologous points: the destination a is the origin b turned 90 degrees about z
    /// and moved by (5, 5, 0).</summary>
    string[] Joined(params string[] more)
    {
        File.WriteAllText(F("reg.xml"), "<?xml version=\"1.0\"?><Registration xmlns=\"PointCloudForm\"><PcDatas>" +
            "<JoinData><IsDest>0</IsDest><ModelName>b</ModelName><Modelpath>" + dir + "</Modelpath><Extension>.xyz</Extension><Pts>" +
            Pts("o", new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 }) + "</Pts></JoinData>" +
            "<JoinData><IsDest>1</IsDest><ModelName>a</ModelName><Modelpath>" + dir + "</Modelpath><Extension>.xyz</Extension><Pts>" +
            Pts("d", new double[] { 5, 5, 0 }, new double[] { 5, 6, 0 }, new double[] { 4, 5, 0 }, new double[] { 5, 5, 1 }) + "</Pts></JoinData>" +
            "</PcDatas><Register_name>r</Register_name></Registration>");
        return new[] { "CD_PCL" }.Concat(Import("a.xyz")).Concat(Import("b.xyz")).Concat(new[] {
            "listView_Models=b", "button_Draw",
            "CD_ZFPCJ", "toolStripButton_open", "fileName=" + Win("reg.xml"), "", "button_next" }).Concat(more).ToArray();
    }

    [Fact]
    public void CdZfpcj_FitsTheRigidMotionOfARegistrationAndMovesTheOriginCloud()
    {
        Run(Joined(
            "button_rotra3D", "button_applyrotra3D", "toolStripBut_saveas", "fileName=" + Win("saved.xml"), "", "toolStripButton_cancel",
            "CD_PCL", "listView_Models=b", "button_SaveAsciiFile", "fileName=" + F("moved.xyz"), "", "", "button_Ok"));
        Assert.Equal(new[] { "-5.000 15.000 1.000", "-5.000 16.000 1.000", "-6.000 15.000 1.000" }, File.ReadAllLines(F("moved.xyz")));
        // The registration saved under its new name, with its points.
        XNamespace ns = "PointCloudForm";
        XElement saved = XElement.Load(F("saved.xml"));
        Assert.Equal("saved", (string)saved.Element(ns + "Register_name"));
        XElement d4 = saved.Descendants(ns + "PointData").Single(p => (string)p.Attribute("Name") == "d4");
        Assert.Equal(new[] { "5", "5", "1" }, new[] { (string)d4.Attribute("X"), (string)d4.Attribute("Y"), (string)d4.Attribute("Z") });
    }

    [Fact]
    public void CdZfpcj_AnEmptiedCoordinateCellStopsTheFit()
    {
        // d2's Y emptied: the fit is refused, with the message of incomplete data, and there is no matrix to apply.
        Run(Joined("dataGridView2=9,1,", "dataGridView2=0,0", "button_rotra3D", "", "", "button_applyrotra3D", "", "toolStripButton_cancel"));
        Assert.Contains("\"PointCloud join\": Dati di calcolo non completi. Matrice non calcolata.", log);
        Assert.Contains(": Trasformazione non applicabile.", log);
    }

    /// <summary>A stand-in scan, scan.zfs (layout in stubs/ZfsScan/ZfsScan.cs): 4 lines of 2 pixels, the first line 90 degrees
    /// from the scanner's zero, a line every 90 degrees; pixel 0 horizontal, pixel 1 45 degrees down. Returns on every line's
    /// pixel 0 (10, 20, 30, 40 m) and on line 0's pixel 1. Its station file st.txt: the scanner at (100, 200, 50) under a
    /// prism 0.5 m high, its zero north (towards laser 2); the target is line 2's point, 30 m east.</summary>
    void WriteScanAndStations()
    {
        File.WriteAllLines(F("scan.zfs"), new[] { "4 2", "1.5707963267948966 1.5707963267948966 1.5707963267948966 0.78539816339744828",
            "10 50", "14.142135623730951 100", "20 150", "0 0", "30 200", "0 30", "40 250", "0 80" });
        File.WriteAllLines(F("st.txt"), new[] { "name;X;Y;Z", "L1;100;200;50.5", "L2;100;260;50.5", "T;130;200;50" });
    }

    [Fact]
    public void CdZfgeo_PutsTheScanInTheStationsSystem()
    {
        WriteScanAndStations();
        Run(Drawn("scan.zfs",
            "CD_ZFGEO", Cloud, "textBoxprysmelev=0.5", "buttonselfile", "fileName=" + Win("st.txt"), "",
            // The scan's picture opens with the target where the stations put it: OK takes it.
            "toolStripOk", "fileName=" + Win("scan.zfs"), "", "",
            "CD_PCL", "listView_Models=scan", "button_SaveAsciiFile", "fileName=" + F("geo.xyz"), "", "", "button_Ok"));
        Assert.Equal(new[] { "90.000 200.000 50.000", "90.000 200.000 40.000", "100.000 180.000 50.000", "130.000 200.000 50.000", "100.000 240.000 50.000" },
            File.ReadAllLines(F("geo.xyz")));
    }

    [Fact]
    public void CdZfgeo_LeavesTheScanWhereItWasWhenThePictureIsCancelled()
    {
        WriteScanAndStations();
        string[] export(string file) => new[] { "CD_PCL", "listView_Models=scan", "button_SaveAsciiFile", "fileName=" + F(file), "", "", "button_Ok" };
        Run(Drawn("scan.zfs").Concat(export("before.xyz")).Concat(new[] {
            "CD_ZFGEO", Cloud, "textBoxprysmelev=0.5", "buttonselfile", "fileName=" + Win("st.txt"), "",
            "toolStripOk", "fileName=" + Win("scan.zfs"), "", "buttonCanc" }).Concat(export("after.xyz")).ToArray());
        Assert.Equal(File.ReadAllLines(F("before.xyz")), File.ReadAllLines(F("after.xyz")));
    }

    [Fact]
    public void CdZfpic_DrawsAPointAndA3DPolylineClickedOnThePictureInTheStationsSystem()
    {
        WriteScanAndStations();
        // The picture (2 pixels by 4 lines) at zoom 10 in the middle of its 759 x 411 view: line l's pixel p at (374 + 10p, 190 + 10l).
        Drawing d = Run("CD_ZFPIC", "", "buttonselfile", "fileName=" + Win("scan.zfs"), "",
            // The stations' system: the station file, no cloud picked, and the scan's picture with the target where the
            // stations put it.
            "radioBut_matrixfile=1", "textBoxprysmelev=0.5", "but_selgeofile", "fileName=" + Win("st.txt"), "", "", "",
            "buttonCreateBmp", "numericUpDown1=10",
            // A point on line 0's pixel 1; a 3D polyline through lines 1 to 3 of pixel 0, missing line 1's pixel 1 (no return).
            "userControlImg1@384,190", "radioButLine=1",
            "userControlImg1@374,200", "userControlImg1@384,200", "userControlImg1@374,210", "userControlImg1@374,220", "buttonclosepoly", "buttonexit");
        string Xyz(Point3DMgd p) => string.Format(CultureInfo.InvariantCulture, "{0:F3} {1:F3} {2:F3}", p.x, p.y, p.z);
        Assert.Equal("90.000 200.000 40.000", Xyz((Point3DMgd)d.Entities.Single(e => e.Type == "POINT").Data.Get(10)));
        Assert.Equal(new[] { "100.000 180.000 50.000", "130.000 200.000 50.000", "100.000 240.000 50.000" },
            d.Entities.Single(e => e.Type == "POLYLINE").Vertices.Select(v => Xyz(v.Point)));
    }

    [Fact]
    public void CdZfpic_WritesTheScansPictureFromTheReflectance()
    {
        File.WriteAllLines(F("site.zfs"), new[] { "3 2", "0 0.1 1 0.1", "5 10", "6 60", "0 110", "7 160", "8 210", "9 260" });
        Run("CD_ZFPIC", "", "buttonselfile", "fileName=" + Win("site.zfs"), "", "buttonCreateBmp", "buttonexit");
        using (var s = File.OpenRead(F("site.bmp")))
        using (var picture = new Bitmap(s))
        {
            // A row a line, a column a pixel; grey from the least reflectance (10, black) to the greatest (260, white).
            Assert.Equal(new Size(2, 3), picture.Size);
            Assert.Equal(new[] { 0, 51, 102, 153, 204, 255 }, from y in Enumerable.Range(0, 3) from x in Enumerable.Range(0, 2) select (int)picture.GetPixel(x, y).R);
        }
    }

    [Fact]
    public void CdCle_ShowsTheCloudAtTheChosenChainageWithTheDesignSectionAndSavesTheImage()
    {
        // A tunnel along the alignment (0,0)-(20,0) of chainages 100 to 120: a vault of radius 5.5 about the height 2 every
        // metre, and at chainage 112 a block in the middle of the section (1.2 m square about the height 2).
        File.WriteAllLines(F("tunnel.xyz"), (from x in Enumerable.Range(0, 21) from a in Enumerable.Range(0, 13)
                                             select $"{x} {5.5 * Math.Cos(a * Math.PI / 12):F3} {2 + 5.5 * Math.Sin(a * Math.PI / 12):F3}")
            .Concat(from i in Enumerable.Range(0, 31) from j in Enumerable.Range(0, 31) select $"12 {-0.6 + 0.04 * i:F2} {1.4 + 0.04 * j:F2}"));
        new Drawing().Save(F("new.txt"));
        Drawing d = RunOn(F("new.txt"), "CDTRACCIATODAPOLI", "0,0,0", "20,0,0", "", "GAL", "2", "100");
        string axis = d.Entities.Single(e => e.Type == "CDTRACCIATO").Handle;
        // The design section as drawn, over the crown from one foot to the other; the cloud drawn.
        var section = new Entity("LWPOLYLINE");
        foreach (double[] p in new[] { new double[] { -5, 0 }, new double[] { -5, 4 }, new double[] { 0, 7 }, new double[] { 5, 4 }, new double[] { 5, 0 } })
            section.Vertices.Add(new Vertex(new Quatania.GenericDatoMgd.Point3DMgd(p[0], p[1], 0)));
        d.Add(section);
        Entity cloud = d.Add(new Entity("POINTCLOUD") { Data = { new Item(1, "tunnel") } });
        d.Save(F("tunnel.txt"));
        RunOn(F("tunnel.txt"), new[] { "CD_PCL" }.Concat(Import("tunnel.xyz")).Concat(new[] { "button_Ok",
            "CD_CLE", cloud.Handle, "button_seltra", axis, "button_sez", section.Handle, "textBox_band=1", "radioButPointcolor=1", "button_next",
            "button_saveimg", "fileName=" + Win("start.jpg"), "",
            // The slider at 60 %: chainage 112.
            "trackBar_chainage=600", "button_saveimg", "fileName=" + Win("at112.jpg"), "", "button_exit" }).ToArray());
        int[,] start = Brightness(F("start.jpg")), at112 = Brightness(F("at112.jpg"));
        // A patch dark at 112 that is light at the start: the block, drawn in the section.
        Assert.True(DarkOnlyIn(at112, start, 8));
    }

    static int[,] Brightness(string jpg)
    {
        using (var s = File.OpenRead(jpg))
        using (var b = new Bitmap(s))
        {
            var v = new int[b.Width, b.Height];
            for (int x = 0; x < b.Width; x++) for (int y = 0; y < b.Height; y++) { Color c = b.GetPixel(x, y); v[x, y] = (c.R + c.G + c.B) / 3; }
            return v;
        }
    }

    /// <summary>Whether some n x n patch is all dark (under 100) in one picture and mostly light (mean over 150) in the other.</summary>
    static bool DarkOnlyIn(int[,] dark, int[,] light, int n)
    {
        for (int x = 0; x + n <= dark.GetLength(0); x++)
            for (int y = 0; y + n <= dark.GetLength(1); y++)
            {
                bool all = true;
                int sum = 0;
                for (int i = 0; i < n && all; i++) for (int j = 0; j < n; j++) { all &= dark[x + i, y + j] < 100; sum += light[x + i, y + j]; }
                if (all && sum > 150 * n * n) return true;
            }
        return false;
    }

    [Fact]
    public void CdPclt_AsksBeforeTriangulatingASelectionOfAnAscGrid()
    {
        File.WriteAllLines(F("g.asc"), new[] { "ncols 3", "nrows 2", "xllcorner 0", "yllcorner 0", "cellsize 1", "NODATA_value -9999", "1 2 3", "4 5 6" });
        Run(Drawn("g.asc", "CD_PCLT", Cloud, "button_Triangulate", "No", "button_levelCurves", "", "button_OK"));
        Assert.Contains("La selezione \"Selezione 1\" e' gia triangolata. Triangolare comunque?", log);
        // Answered no: nothing triangulated.
        Assert.Contains("La selezione non e' triangolata", log);
    }

    [Fact]
    public void ReadPointsFile_TakesLaser1Laser2TargetAfterTheHeader()
    {
        string file = F("pts.txt");
        File.WriteAllLines(file, new[] { "name;X;Y;Z", "L1;10.5;20;3", "L2\t11|21|4", "T*12,22,5" });
        string[] l1 = null, l2 = null, t = null;
        Assert.True(Util.ReadPointsFile(file, ref l1, ref l2, ref t));
        Assert.Equal(new[] { "10.5", "20", "3" }, l1);
        Assert.Equal(new[] { "11", "21", "4" }, l2);
        Assert.Equal(new[] { "12", "22", "5" }, t);
        File.WriteAllLines(file, new[] { "name;X;Y;Z", "L1;1;2;3" });
        Assert.False(Util.ReadPointsFile(file, ref l1, ref l2, ref t));
    }

    [Fact]
    public void JoinFormReadPointsFile_KeepsTheWholeNameBeforeTheDelimiter()
    {
        string file = F("join.txt");
        File.WriteAllLines(file, new[] { "name;X;Y;Z", "P12;1.5;2;3", "B7|4|5|6" });
        var pts = new System.Collections.ArrayList();
        Assert.True(PointCloud_JoinForm.ReadPointsFile(file, pts));
        Assert.Equal(new[] { "P12 1.5 2 3", "B7 4 5 6" }, pts.Cast<PointData>().Select(p => $"{p.Name} {p.X} {p.Y} {p.Z}"));
    }

    [Fact]
    public void SerializerC_ReadsBackEveryPropertyItWrote()
    {
        var data = (SerializerC)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SerializerC));
        var picture = new Bitmap(2, 1);
        picture.SetPixel(0, 0, Color.Red);
        picture.SetPixel(1, 0, Color.Blue);
        data.Intero = 7;
        data.Testo = "muro nord";
        data.DataOra = new DateTime(2024, 5, 6, 7, 8, 9);
        data.Decimale = 12.75m;
        data.Booleano = true;
        data.Immagine = picture;
        string file = F("data.bin");
        Assert.True(data.Serialize(data, file));
        SerializerC back = data.DeSerialize(file);
        Assert.Equal(new object[] { 7, "muro nord", new DateTime(2024, 5, 6, 7, 8, 9), 12.75m, true },
            new object[] { back.Intero, back.Testo, back.DataOra, back.Decimale, back.Booleano });
        var image = (Bitmap)back.Immagine;
        Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { image.GetPixel(0, 0).ToArgb(), image.GetPixel(1, 0).ToArgb() });
    }

    [Fact]
    public void SelectFormat2_KnowsTheImportFormatsByExtension()
    {
        string ext = null;
        FormatType type = FormatType.none;
        Assert.True(Util.SelectFormat2(@"C:\scans\site.LAS", ref ext, ref type));
        Assert.Equal(FormatType.las, type);
        Assert.Equal(".zfs", Util.GetFormatTypeStr(FormatType.zfs));
        Assert.False(Util.SelectFormat2("notes.txt", ref ext, ref type));
        Assert.Equal(FormatType.none, type);
    }
}
