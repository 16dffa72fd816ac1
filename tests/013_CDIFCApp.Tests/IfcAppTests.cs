/*
 * Tests the IFC export, the IFC import and the BIM settings commands end to end. Each test builds
 * a drawing in memory, hands it with script lines to Run, and checks the IFC text, the settings
 * XML or the drawing that Run returns. Box and IfcFile make the shared inputs. Box makes a unit
 * cube solid with CD-BIM extended data; IfcFile makes a small STEP file whose proxy element points
 * back to an existing handle. Script joins a command's lines with the Watch clicks, so an export
 * run lasts until its file is written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The IFC commands run as the CAD program runs them: through Start/commands.txt and CadHost's script mode, on a
/// drawing built here with a copy of the install folder Start/CD; the IFC file, the settings and the saved drawing are read back.</summary>
public class IfcAppTests : CadHostTest
{
    /// <summary>
    /// The IFC path lies in the test's own folder, so the export writes there and the import reads
    /// from there.
    /// </summary>
    string Ifc => Path.Combine(dir, "model.ifc");

    /// <summary>The export's wait window writes the file when its work ends; the user looks at it a while (harmless clicks).</summary>
    static readonly string[] Watch = Enumerable.Repeat("label1", 40).ToArray();

    /// <summary>A 3D solid (a 1 x 1 x 1 box at x) on a BIM layer, with CD-BIM data as 010 writes it.</summary>
    static Entity Box(Drawing d, string layer, double x, int objType, int readOnly = 0)
    {
        // Each of the six faces below becomes one 10703 item that holds its four corners as code
        // 10 items, so a box always carries six of them; the import test counts those six to see
        // that the geometry survived.
        var e = new Entity("3DSOLID") { Layer = layer };
        // P shifts only x, so boxes made at x 0 and x 5 stand apart without overlapping.
        Point3DMgd P(int i, int j, int k) => new Point3DMgd(x + i, j, k);
        foreach (var f in new[] { new[] { P(0,0,0), P(0,1,0), P(1,1,0), P(1,0,0) }, new[] { P(0,0,1), P(1,0,1), P(1,1,1), P(0,1,1) },
                                  new[] { P(0,0,0), P(1,0,0), P(1,0,1), P(0,0,1) }, new[] { P(1,0,0), P(1,1,0), P(1,1,1), P(1,0,1) },
                                  new[] { P(1,1,0), P(0,1,0), P(0,1,1), P(1,1,1) }, new[] { P(0,1,0), P(0,0,0), P(0,0,1), P(0,1,1) } })
            e.Data.Add(new Item(10703, f.Select(p => new Item(10, p)).ToList()));
        d.Add(e);
        // The CD-BIM record starts with the object type as a 32-bit integer (1071), a real 1.0
        // (1040) and the readOnly flag (1071). The export test shows that a box with readOnly 1 is
        // left out of the file; the empty strings and the brace pair fill the rest of the record.
        e.SetXData("CD-BIM", new List<Item>
        {
            new Item(1071, objType), new Item(1040, 1.0), new Item(1071, readOnly), new Item(1000, ""), new Item(1002, "{"),
            new Item(1000, ""), new Item(1002, "}"), new Item(1000, ""), new Item(1000, ""), new Item(1000, ""), new Item(1000, ""), new Item(1000, ""),
        });
        // Callers read the returned entity's Handle to find it in the IFC text.
        return e;
    }

    /// <summary>
    /// Flattens several script fragments into the one array Run takes, so a command's lines can be
    /// followed by Watch.
    /// </summary>
    static string[] Script(params string[][] parts) => parts.SelectMany(p => p).ToArray();

    [Fact]
    public void CdIfc_ExportsTheBimObjectsPointsAndPolylines_ButNotThoseOutsideTheRepository()
    {
        var d = new Drawing();
        Entity wall = Box(d, "BIM_MURO", 0, 5);
        // Same object type as wall but readOnly 1: the file must not name its handle.
        Entity kept = Box(d, "BIM_MURO", 5, 5, readOnly: 1);
        Entity pnt = d.Add(new Entity("POINT") { Layer = "BIM_PNT_QUOTE", Data = { new Item(10, new Point3DMgd(3, 4, 5)) } });
        var pl = new Entity("POLYLINE") { Layer = "BIM_3DP_ASSE" };
        // In DXF, group code 70 with value 8 marks a 3D polyline; its second vertex (10,0,1) must
        // appear as an IFC point.
        pl.Data.Set(70, 8);
        pl.Vertices.Add(new Vertex(new Point3DMgd(0, 0, 0)));
        pl.Vertices.Add(new Vertex(new Point3DMgd(10, 0, 1)));
        d.Add(pl);

        // The file name box gets the IFC path; the Watch lines only keep the run going until the
        // export writes the file.
        Run(d, Script(new[] { "CDIFC", "", "tb_file=" + Ifc, "" }, Watch));

        string ifc = File.ReadAllText(Ifc);
        Assert.StartsWith("ISO-10303-21;", ifc);
        Assert.Contains("FILE_SCHEMA(('IFC4X3_ADD2'))", ifc);
        Assert.Contains("IFCBUILDINGELEMENTPROXY(", ifc);
        Assert.Contains("IFCPROPERTYSINGLEVALUE('Handle',$,IFCLABEL('" + wall.Handle + "'),$)", ifc);
        Assert.DoesNotContain("IFCLABEL('" + kept.Handle + "')", ifc);
        // STEP writes reals with a trailing point, so 3 appears as '3.'.
        Assert.Contains("IFCCARTESIANPOINT((3.,4.,5.))", ifc);
        Assert.Contains("IFCLABEL('" + pnt.Handle + "')", ifc);
        Assert.Contains("IFCCARTESIANPOINT((10.,0.,1.))", ifc);
        // Only wall gives faces: six from its box, and none from kept, the point or the polyline.
        // The search for '=IFCFACE(' skips the IFCFACEOUTERBOUND lines, because there a '(' does
        // not follow FACE directly.
        Assert.Equal(6, ifc.Split('\n').Count(l => l.Contains("=IFCFACE(")));
    }

    [Fact]
    public void CdIfc_ExportsACulvertSolidWhoseCulvertBlockIsErased()
    {
        var d = new Drawing();
        Entity culvert = Box(d, "BIM_CULVERT3D", 0, 5);
        // This second set refers the solid to a culvert block that the drawing doesn't hold; the
        // solid must still be exported under its own handle.
        culvert.SetXData("CD-C_CULVERTHY8", new List<Item> { new Item(1000, "C1"), new Item(1000, "FFFF") });

        Run(d, Script(new[] { "CDIFC", "", "tb_file=" + Ifc, "" }, Watch));

        Assert.Contains("IFCLABEL('" + culvert.Handle + "')", File.ReadAllText(Ifc));
    }

    [Fact]
    public void CdIfc_MovesTheModelByTheReferencePointOfTheSettings()
    {
        var d = new Drawing();
        // The point is at (103,54,5); moved by the reference point (100,50,0) it becomes (3,4,5),
        // the value checked below.
        d.Add(new Entity("POINT") { Layer = "BIM_PNT_QUOTE", Data = { new Item(10, new Point3DMgd(103, 54, 5)) } });

        // ck_traslazione=1 turns the move on, b_pntModello takes the reference point as typed
        // coordinates, and b_ok comes before the export runs.
        Run(d, Script(new[] { "CDIFC", "i", "tb_file=" + Ifc, "b_settings", "ck_traslazione=1", "b_pntModello", "100,50,0", "b_ok", "" }, Watch));

        // The log is the assert message, so a failed run shows what the host printed.
        Assert.True(File.Exists(Ifc), log);
        Assert.Contains("IFCCARTESIANPOINT((3.,4.,5.))", File.ReadAllText(Ifc));
        // The settings dialog also saves the choice to the settings XML in the Cd folder.
        Assert.Contains("<IsModelTraslation>true</IsModelTraslation>", File.ReadAllText(Path.Combine(Cd, "cdifcsettings.xml")));
    }

    /// <summary>An IFC4 file with two boxes' worth of elements: one exported from the drawing's entity (its handle and
    /// layer), one new.</summary>
    static string IfcFile(string schema, string existingHandle) =>
        "ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION((''),'2;1');\nFILE_NAME('t.ifc','',(''),(''),'','','');\nFILE_SCHEMA(('" + schema + "'));\nENDSEC;\nDATA;\n" +
        "#1=IFCCARTESIANPOINT((0.,0.,0.));\n#2=IFCCARTESIANPOINT((2.,0.,0.));\n#3=IFCCARTESIANPOINT((0.,2.,0.));\n" +
        "#4=IFCPOLYLOOP((#1,#2,#3));\n#5=IFCFACEOUTERBOUND(#4,.T.);\n#6=IFCFACE((#5));\n#7=IFCCLOSEDSHELL((#6));\n#8=IFCFACETEDBREP(#7);\n" +
        "#9=IFCSHAPEREPRESENTATION($,'Body','Brep',(#8));\n#10=IFCPRODUCTDEFINITIONSHAPE($,$,(#9));\n" +
        "#11=IFCBUILDINGELEMENTPROXY('0abc',$,'Muro',$,'BIM_MURO',$,#10,$,.NOTDEFINED.);\n" +
        "#12=IFCPIPESEGMENT('0abd',$,'Tubo',$,'BIM_TUBI',$,#10,$,.CULVERT.);\n" +
        "#13=IFCPROPERTYSINGLEVALUE('Handle',$,IFCLABEL('" + existingHandle + "'),$);\n#14=IFCPROPERTYSINGLEVALUE('Layer',$,IFCLABEL('BIM_MURO'),$);\n" +
        "#15=IFCPROPERTYSET('0abe',$,'CD_Entity',$,(#13,#14));\n#16=IFCRELDEFINESBYPROPERTIES('0abf',$,$,$,(#11),#15);\n" +
        "#17=IFCPROPERTYSINGLEVALUE('01:1071',$,IFCINTEGER(7),$);\n#18=IFCPROPERTYSINGLEVALUE('02:1000',$,IFCLABEL('Caf\\X2\\00E8\\X0\\'),$);\n" +
        "#19=IFCPROPERTYSET('0abg',$,'CD-BIM',$,(#17,#18));\n#20=IFCRELDEFINESBYPROPERTIES('0abh',$,$,$,(#11,#12),#19);\nENDSEC;\nEND-ISO-10303-21;\n";

    [Fact]
    public void CdImpIfc_UpdatesTheDataOfAnExistingElement_AndAddsTheNewOne()
    {
        var d = new Drawing();
        Entity wall = Box(d, "BIM_MURO", 0, 5);
        // The IFC's proxy element #11 carries this wall's handle in its CD_Entity set, so the
        // import matches it to the wall; pipe #12 has no such set and counts as new.
        File.WriteAllText(Ifc, IfcFile("IFC4", wall.Handle));

        Drawing r = Run(d, "CDIMPIFC", "tb_file=" + Ifc, "", "", "");

        List<Item> data = r.GetEntity(wall.Handle).GetXData("CD-BIM");
        // The CD-BIM values follow the '01:1071' and '02:1000' properties in that order: 7 first,
        // then the label.
        Assert.Equal(7, Convert.ToInt32(data[0].Value));
        // The STEP escape \X2\00E8\X0\ encodes U+00E8, so the label reads back as Cafè.
        Assert.Equal("Cafè", data[1].Value);
        // Only the two IFC values replace the extended data; the six face items are left alone.
        Assert.Equal(6, r.GetEntity(wall.Handle).Data.Count(i => i.Code == 10703)); // its geometry stays (geometry update off)
        // The new element takes its layer from the IFC's object type field, BIM_TUBI, and is built
        // as a solid.
        Entity pipe = Assert.Single(r.Entities.Where(e => e.Layer == "BIM_TUBI"));
        Assert.Equal("3DSOLID", pipe.Type);
        Assert.Equal(7, Convert.ToInt32(pipe.GetXData("CD-BIM")[0].Value));
        // The import writes a log beside the IFC file that holds the count of new elements, and
        // shows it in a dialog.
        Assert.Contains("Nuovi elementi: 1", File.ReadAllText(Ifc + ".log"));
        Assert.Contains("dialog FormLog", log);
    }

    [Fact]
    public void CdImpIfc_RefusesAFileOfAnotherIfcVersion()
    {
        // The content matches the import test but is declared IFC2X3, so the handle is never used.
        File.WriteAllText(Ifc, IfcFile("IFC2X3", "1"));

        Drawing r = Run(new Drawing(), "CDIMPIFC", "tb_file=" + Ifc, "", "");

        Assert.Contains("Versione file IFC non supportata", log);
        // The refusal leaves the drawing untouched: not even the new pipe is added.
        Assert.Empty(r.Entities);
    }

    [Fact]
    public void BimSet_WritesTheVersionIntoTheDrawing_AndTheSettingsFile()
    {
        // The version goes into the drawing, and the organization and decomposition go into the
        // settings file; Longitudinale is stored as 1.
        Drawing r = Run(new Drawing(), "BIMSET", "cb_versione=IFC4", "tb_organization=Studio Rossi", "cb_decomposition=Longitudinale", "");

        // The version is kept on the one entity of the reserved layer, and there must be exactly
        // one.
        Entity setting = Assert.Single(r.Entities.Where(e => e.Layer == "CD-RISERVATO"));
        Assert.Equal("IFC4", setting.GetXData("CD-BIM-IFC")[0].Value);
        string xml = File.ReadAllText(Path.Combine(Cd, "cdifcsettings.xml"));
        Assert.Contains("<Organization>Studio Rossi</Organization>", xml);
        Assert.Contains("<SpaceDecomposition>1</SpaceDecomposition>", xml);
    }

    [Fact]
    public void BimSet_ScenarioManagerMakesANewScenarioFromTheDefaults()
    {
        // ck_mat=1 asks for materials in the new scenario; the two *cancel* lines close the
        // scenario dialogs so that the run can end.
        Run(new Drawing(), "BIMSET", "b_scenari", "b_nuovo", "tb_nome=Prova", "ck_mat=1", "b_okNuovo", "*cancel*", "*cancel*");

        string scenario = Path.Combine(Cd, "CDBIM", "Scenarios", "Prova");
        Assert.True(File.Exists(Path.Combine(scenario, "Materials.xml")), log);
        Assert.True(File.Exists(Path.Combine(scenario, "cdifcobj43.set")), log);
    }

    [Fact]
    public void TestCreateBlock_InsertsTheTwoLineBlockTwice()
    {
        // The command draws its own block, so nothing is set up beforehand.
        Drawing r = Run(new Drawing(), "TESTCREATEBLOCK");

        Entity[] inserts = r.Entities.Where(e => e.Type == "INSERT").ToArray();
        Assert.Equal(2, inserts.Length);
        // Both inserts name the same block, so the first insert's block record is enough to count
        // the two lines.
        Assert.Equal(2, r.GetRecord(Drawing.BlockTable, inserts[0].BlockName).Entities.Count(e => e.Type == "LINE"));
    }
}
