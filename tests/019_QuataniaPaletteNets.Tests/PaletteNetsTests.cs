/*
 * Drives the networks palette end to end, as the CAD program would. Each test hands a script to
 * CadHost through Run: commands, tree selections, dialog field values and picked points or
 * handles. The run saves the drawing to out.txt, and the assertions load it back and read
 * entities, extended data and the settings files. Most tests first build RETE1 from Network. Tests
 * that go on with a later run pass open, which starts that run from a copy of the saved drawing.
 * Of and Element skip erased entities, so deleted junctions and links never count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using DocumentFormat.OpenXml.Packaging;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The utility networks palette runs as the CAD program runs it: STARTNETS through Start/commands.txt and CadHost's
/// script mode on the sample network types of Start/CD/GenericNets; script lines act on the open palette and its dialogs.</summary>
public class PaletteNetsTests : CadHostTest
{
    /// <summary>
    /// The output of every run and, through a copy, the input of the next, so tests chain runs
    /// through this one file.
    /// </summary>
    string Saved => Path.Combine(dir, "out.txt");
    /// <summary>
    /// The extended-data application name under which the palette stores the network, junction and
    /// link records read by the assertions.
    /// </summary>
    const string App = "CD-C_NETWORKS";

    /// <summary>Network RETE1 (water) with junction J1 at (0,0) top level 100 (handle 10C), J2 at (50,0) level 99 (10E)
    /// and link R1 between them (10F).</summary>
    static readonly string[] Network =
    {
        "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_addRete", "tb_nome=RETE1", "",
        @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "b_addLink", "*cancel*", "0,0,100", "*cancel*", "50,0,99", "",
        "cb_blocco_IN=pozzetto", "cb_blocco_OUT=pozzetto", "",
    };

    /// <summary>Runs CadHost in the test's folder with the script (on the saved drawing when open) and returns its log;
    /// the drawing is saved again.</summary>
    string Run(bool open, params string[] script)
    {
        // The run reads in.txt while it writes Saved again, so a later run never reads the file it
        // is writing.
        string input = open ? Path.Combine(dir, "in.txt") : null;
        if (open) File.Copy(Saved, input, true);
        // A home of its own: the file dialogs open in the working folder, not where an earlier run left them.
        string log = CadHostRun.RunIn(dir, null, input, Saved, script, ("QUATANIA_CDPATH", Cd), ("HOME", dir));
        // Every run fails the test on this log text, so a broken script step counts even when the
        // test ignores the returned log.
        Assert.DoesNotContain("action failed", log);
        return log;
    }

    /// <summary>
    /// The extra lines run after the network is built, in the same run, with the palette still open
    /// on RETE1.
    /// </summary>
    string RunOnNetwork(params string[] script) => Run(false, Network.Concat(script).ToArray());

    /// <summary>
    /// Loads the file again on every access, so tests keep it in a local when several assertions
    /// need the same state.
    /// </summary>
    Drawing Drawing => Drawing.Load(Saved);
    static List<Entity> Of(Drawing d, string type) => d.Entities.Where(e => e.Type == type && !e.Erased).ToList();
    /// <summary>
    /// First throws when nothing matches, so a missing element fails the test here; the name is the
    /// first string value in the App data.
    /// </summary>
    static Entity Element(Drawing d, string name) => d.Entities.First(e => !e.Erased && e.GetXData(App) is List<Item> x && x.Count > 0 && (string)x.Get(1000) == name);

    [Fact]
    public void AddLink_DrawsBothJunctionsTheLinkAndLabels_AndSavesTheNetwork()
    {
        RunOnNetwork();
        Drawing d = Drawing;

        // The network list lives on a circle on CD-NETWORKS whose data encloses each network's
        // name and type in braces.
        Entity carrier = Of(d, "CIRCLE").Single(e => e.Layer == "CD-NETWORKS");
        Assert.Equal(new object[] { "{", "RETE1", "ACQUEDOTTO", "}" }, carrier.GetXData(App).Select(i => i.Value).ToArray());
        // R1 is the only polyline after the Network script, so Single fails if the palette drew a
        // second one.
        Entity j1 = Element(d, "J1"), j2 = Element(d, "J2"), link = Of(d, "POLYLINE").Single();
        Assert.Equal(("INSERT", "pozzetto", "CD-NET-RETE1"), (j1.Type, j1.BlockName, j1.Layer));
        Assert.Equal(100.0, j1.GetXData(App).Get(1040));
        Assert.Equal(99.0, j2.GetXData(App).Get(1040));
        // The junction's defaults come from the block's side file pozzetto.xml.
        Assert.Equal("Pozzetto 100x80", j1.GetXData(App).Get(1000, 2));
        // The link records the names of its two end junctions, start first.
        Assert.Equal(new[] { "J1", "J2" }, new[] { link.GetXData(App).Get(1000, 1), link.GetXData(App).Get(1000, 2) });
        // The vertices sit on J1 at x 0 and J2 at x 50, with nothing in between.
        Assert.Equal(new[] { 0.0, 50.0 }, link.Vertices.Select(v => v.Point.x).ToArray());
        Assert.Contains(Of(d, "MTEXT"), t => t.Layer == "CD-NET-RETE1-TEXT");
    }

    [Fact]
    public void ReopenedDrawing_ListsTheNetwork_AddsAJunction_AndZoomsOnIt()
    {
        RunOnNetwork();
        // A new run on the saved drawing, which reads the network back from the drawing rather
        // than from the first run's palette.
        string log = Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "b_addJunc", "20,30,98", "cb_blocco_IN=pozzetto", "",
            @"tvJunkLink=RETE1\NODI\J3", "tsmi_zoom_nodo");

        Entity j3 = Element(Drawing, "J3");
        // The level 98 goes into the data and not into the insertion point, whose z stays 0.
        Assert.Equal(new Point3DMgd(20, 30, 0).ToString(), j3.Data.Get(10).ToString());
        Assert.Equal(98.0, j3.GetXData(App).Get(1040));
        // The zoom window is the junction point widened by 0.5 each way: (20,30) gives 19.5,29.5
        // to 20.5,30.5.
        Assert.Contains(@"sent to the CAD program: _zoom\n_w\n19.5,29.5\n20.5,30.5\n", log);
    }

    [Fact]
    public void AddingANetworkUnderAnExistingName_IsRefused()
    {
        string log = RunOnNetwork(@"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_addRete", "tb_nome=RETE1", "", "", "*cancel*");

        Assert.Contains("Esiste già una rete con questo nome!", log);
        // Still the four values brace, RETE1, ACQUEDOTTO, brace, so no second RETE1 entry was
        // added.
        Assert.Equal(4, Of(Drawing, "CIRCLE").Single().GetXData(App).Count);
    }

    [Fact]
    public void EditJunction_WritesTheNewDepth()
    {
        // Picks J1 by its handle 10C; the depth field lands in the second real value, and the top
        // level stays in the first.
        RunOnNetwork("b_edit", "10C", "tb_H_IN=2.5", "");

        Assert.Equal(2.5, Element(Drawing, "J1").GetXData(App).Get(1040, 1));
    }

    [Fact]
    public void AddLink_WithBlocksOtherThanTheDefault_TakesTheChosenBlocksProperties()
    {
        // The type's default block is set to raccordo, but the link dialog still picks pozzetto at
        // both ends, so the junctions take the chosen block's properties.
        Run(false, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_addRete", "tb_nome=RETE1", "",
            @"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_impostazioni_rete", "cb_blocco=raccordo", "",
            @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "b_addLink", "*cancel*", "0,0,100", "*cancel*", "50,0,99", "",
            "cb_blocco_IN=pozzetto", "cb_blocco_OUT=pozzetto", "");
        Drawing d = Drawing;

        Assert.All(new[] { "J1", "J2" }, j => Assert.Equal("Pozzetto 100x80", Element(d, j).GetXData(App).Get(1000, 2)));
    }

    [Fact]
    public void OnANetworkTypeWithNoJunctionDefinitions_AddLinkJoinsAndGroupEditChangesTheExistingJunctions()
    {
        RunOnNetwork();
        // Removes the type's junction definitions between the two runs; Cd ends in a separator,
        // since these paths are built by concatenation.
        Directory.Delete(Cd + "GenericNets/ACQUEDOTTO/JUNC", true);
        // Picking the handles 10C and 10E joins the existing junctions instead of drawing new
        // ones, and 25,-10 becomes the new link's middle vertex.
        Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "b_addLink", "10C", "10E", "25,-10", "", "",
            "tsmi_multieditJunc", "10C 10E", "tb_desc=NUOVO", "");
        Drawing d = Drawing;

        // R1 keeps handle 10F, so the new link is the other polyline.
        Entity link = Of(d, "POLYLINE").Single(e => e.Handle != "10F");
        Assert.Equal(new[] { "J1", "J2" }, new[] { link.GetXData(App).Get(1000, 1), link.GetXData(App).Get(1000, 2) });
        // x goes 0, 25, 50: J1, the picked vertex, then J2.
        Assert.Equal(new[] { 0.0, 25.0, 50.0 }, link.Vertices.Select(v => v.Point.x).ToArray());
        Assert.All(new[] { "J1", "J2" }, j => Assert.Equal("NUOVO", Element(d, j).GetXData(App).Get(1000, 2)));
    }

    [Fact]
    public void SplitLinkByStep_PutsJunctionsAlongTheLink()
    {
        // A step of 20 on the 50 m link R1.
        RunOnNetwork("tsmi_DividiRamoPasso", "10F", "20");
        Drawing d = Drawing;

        var junctions = Of(d, "INSERT").Select(e => ((Point3DMgd)e.Data.Get(10)).x).OrderBy(x => x).ToArray();
        // New junctions at 20 and 40, plus the two ends at 0 and 50.
        Assert.Equal(new[] { 0.0, 20.0, 40.0, 50.0 }, junctions);
        // The three junctions cut R1 into three links.
        Assert.Equal(3, Of(d, "POLYLINE").Count);
    }

    [Fact]
    public void SplitLinkAtAPoint_OnAStraightLink_GivesTwoLinksAndANewJunction()
    {
        RunOnNetwork("tsmi_DividiRamoPunto", "10F", "20,0,0");
        Drawing d = Drawing;

        Entity j3 = Element(d, "J3");
        Assert.Equal(new Point3DMgd(20, 0, 0).ToString(), j3.Data.Get(10).ToString());
        Assert.Equal(99.6, (double)j3.GetXData(App).Get(1040), 6);       // 100 - 1 * 20/50
        // Links keyed by their first string, which is their name made of their end junctions'
        // names.
        var links = Of(d, "POLYLINE").ToDictionary(l => (string)l.GetXData(App).Get(1000), l => l.Vertices.Select(v => v.Point.x).ToArray());
        Assert.Equal(new[] { "J1 - J3", "J3 - J2" }, links.Keys.OrderBy(k => k).ToArray());
        Assert.Equal(new[] { 0.0, 20.0 }, links["J1 - J3"]);
        Assert.Equal(new[] { 20.0, 50.0 }, links["J3 - J2"]);
    }

    [Fact]
    public void SplitLinkAtItsVertices_GivesEachNewJunctionTheLevelAtItsLengthAlongTheLink()
    {
        // Link R1 through the vertices (10,0), (10,20) and (50,20): legs of 10, 20, 40 and 20 m, 90 m in all.
        Run(false, Network.Take(11).Concat(new[] { "10,0", "10,20", "50,20" }).Concat(Network.Skip(11)).Concat(new[] { "tsmi_DividiRamoVertici", "10F" }).ToArray());
        Drawing d = Drawing;

        // 100 - 1 * 10/90, 100 - 1 * 30/90, 100 - 1 * 70/90.
        double[] levels = new[] { "J3", "J4", "J5" }.Select(j => Math.Round((double)Element(d, j).GetXData(App).Get(1040), 3)).ToArray();
        // The names follow vertex order from J1, and the levels fall as the length along the link
        // grows.
        Assert.Equal(new[] { 99.889, 99.667, 99.222 }, levels);
    }

    [Fact]
    public void AlignJunctions_KeepsTheLabels()
    {
        // Runs with nothing picked, on every junction of RETE1.
        RunOnNetwork("tsmi_ruotaNodi");

        // J1's, J2's and the link's.
        Assert.Equal(3, Of(Drawing, "MTEXT").Count(t => t.Layer == "CD-NET-RETE1-TEXT"));
    }

    [Fact]
    public void Labels_FollowTheTextSettings_AndAreDeletedAndRedrawn()
    {
        // The height is set first, then every label is deleted in the same run.
        RunOnNetwork("tsmi_ImpostaTesti", "tb_altezza=2", "", "tsmi_CancellaTesti");
        Assert.Empty(Of(Drawing, "MTEXT"));
        // The labels are redrawn in a new run, with the height the type's settings file keeps
        // across runs.
        Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_DisegnaTesti");

        List<Entity> texts = Of(Drawing, "MTEXT");
        Assert.NotEmpty(texts);
        // DXF group 40 of an MTEXT is its text height.
        Assert.All(texts, t => Assert.Equal(2.0, t.Data.Get(40)));
        Assert.Contains("<TXT_HText>2</TXT_HText>", File.ReadAllText(Cd + "GenericNets/ACQUEDOTTO/ACQUEDOTTO.set"));
    }

    [Fact]
    public void ExcelSchedule_ListsJunctionsAndLinks()
    {
        RunOnNetwork("tsmi_excel", "", "");

        using (var doc = SpreadsheetDocument.Open(Path.Combine(dir, "Abaco-RETE1.xlsx"), false))
        {
            var sheets = doc.WorkbookPart.Workbook.Sheets.Elements<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Select(s => s.Name.Value).ToArray();
            Assert.Equal(new[] { "NODI", "RAMI" }, sheets);
            // Joins every cell's text with bars on both ends, so Contains matches whole cells:
            // "|J1|" cannot match J10 or J1 - J2.
            string all = "|" + string.Join("|", doc.WorkbookPart.WorksheetParts.SelectMany(w => w.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>()).Select(c => c.InnerText)) + "|";
            Assert.Contains("|J1|", all);
            Assert.Contains("|J2|", all);
            // The link's slope in percent: bottoms 99 and 98, 50 m apart.
            Assert.Contains("|-2.000|", all);
        }
    }

    [Fact]
    public void Network3D_IsBuiltWithBimData_AndDeleted()
    {
        // The 3D settings are changed before the network is built in the same run; the checkbox is
        // saved as NET3D_ExtendLink.
        RunOnNetwork("tsmi_imposta3D", "ck_RamiAsse=1", "", "tsmi_rete3D");
        List<Entity> solids = Of(Drawing, "3DSOLID");
        // The solid kind is read from the 1070 value of the CD-BIM data; solids with no such data
        // are left out.
        var types = solids.Select(s => s.GetXData("CD-BIM")).Where(x => x.Count > 0).Select(x => Convert.ToInt32(x.Get(1070))).Distinct().OrderBy(t => t).ToArray();
        Assert.Equal(new[] { (int)BIM_OBJ.Type.MANHOLE, (int)BIM_OBJ.Type.PIPE }, types);
        Assert.All(solids, s => Assert.StartsWith("BIM_NET-RETE1-", s.Layer));
        Assert.Contains("<NET3D_ExtendLink>true</NET3D_ExtendLink>", File.ReadAllText(Cd + "GenericNets/ACQUEDOTTO/ACQUEDOTTO.set"));

        // Deleting runs on the saved drawing in a run of its own.
        Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_cancella3D");
        Assert.Empty(Of(Drawing, "3DSOLID"));
    }

    [Fact]
    public void Deleting3D_KeepsTheSolidsOfANetworkWhoseNameStartsWithTheSameName()
    {
        // RETE10 lies 20 m north of RETE1, and its name starts with RETE1.
        RunOnNetwork(@"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_addRete", "tb_nome=RETE10", "",
            @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE10", "b_addLink", "*cancel*", "0,20,100", "*cancel*", "50,20,99", "",
            "cb_blocco_IN=pozzetto", "cb_blocco_OUT=pozzetto", "", "tsmi_rete3D",
            @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_cancella3D");
        List<Entity> solids = Of(Drawing, "3DSOLID");

        Assert.NotEmpty(solids);
        // BIM_NET-RETE10- starts with BIM_NET-RETE1 but not with BIM_NET-RETE1-, and that dash is
        // what keeps the two networks' solids apart.
        Assert.All(solids, s => Assert.StartsWith("BIM_NET-RETE10-", s.Layer));
    }

    [Fact]
    public void NetworkOff_TurnsItsLayersOff()
    {
        RunOnNetwork("cms_Off");

        TableRecord layer = Drawing.GetRecord(Drawing.LayerTable, "CD-NET-RETE1");
        Assert.Equal(1, Convert.ToInt32(layer.Data.Get(10209)));
        Assert.Equal(1, Convert.ToInt32(layer.Data.Get(10208)));
    }

    [Fact]
    public void DeleteNetwork_ErasesItsElements_AndDropsItFromTheDrawingList()
    {
        // The empty line answers the delete command's dialog.
        RunOnNetwork("cms_deleteRete", "");
        Drawing d = Drawing;

        Assert.Empty(Of(d, "INSERT"));
        Assert.Empty(Of(d, "POLYLINE"));
        // The carrier's data can be null once no network is left, hence the empty list.
        Assert.DoesNotContain("RETE1", (Of(d, "CIRCLE").Single().GetXData(App) ?? new List<Item>()).Select(i => i.Value));
    }

    [Fact]
    public void Settings_AreWrittenToTheirFiles_AndTheNodePrefixNamesNewJunctions()
    {
        // The general settings, the type's node prefix and a new junction, in that order and in
        // one run.
        RunOnNetwork("tsb_generalSettings", "nud_numDec=2", "ck_quickEdit=1", "",
            @"tvNet=ELENCO RETI\ACQUEDOTTO", "cms_impostazioni_rete", "tb_prefisso=N", "",
            @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "b_addJunc", "20,30,98", "cb_blocco_IN=pozzetto", "");

        string general = File.ReadAllText(Cd + "GenericNets/GeneralSettings.set");
        Assert.Contains("<NumDec>2</NumDec>", general);
        Assert.Contains("<QuickEdit>1</QuickEdit>", general);
        // Quick edit takes the place of the CAD program's quick properties, which it turns off.
        Assert.Equal(0, Convert.ToInt32(Drawing.GetVar("QPMODE")));
        Assert.Contains("<NodePrefix>N</NodePrefix>", File.ReadAllText(Cd + "GenericNets/ACQUEDOTTO/ACQUEDOTTO.set"));
        // Element throws when there is no N3, so this line is the assertion: the prefix replaces
        // J, while numbering goes on at 3 after J1 and J2.
        Element(Drawing, "N3");
    }

    [Fact]
    public void ErasingAJunction_RemovesItsLinksFromTheDrawing()
    {
        // ERASE of J1 comes after the palette update command, and R1, which ends on J1, must go
        // with it.
        RunOnNetwork("NETSPALETTEUPDATE", "10C", "0", "ERASE");

        Assert.Empty(Of(Drawing, "POLYLINE"));
    }

    /// <summary>Adds a polyline (3D when is3D) to the saved drawing and returns its handle.</summary>
    string AddPolyline(bool is3D, params Point3DMgd[] points)
    {
        Drawing d = Drawing;
        // Added on layer 0 through group 8; Add gives the entity the handle that later scripts
        // pick.
        Entity e = d.Add(new Entity(is3D ? "POLYLINE" : "LWPOLYLINE") { Data = { new Item(8, "0") } });
        // DXF flag 8 in group 70 makes a POLYLINE a 3D polyline.
        if (is3D) e.Data.Add(new Item(70, 8));
        e.Vertices.AddRange(points.Select(p => new Vertex(p)));
        // Saved so that the next Run, which copies Saved, sees the polyline.
        d.Save(Saved);
        return e.Handle;
    }

    [Fact]
    public void LinkFromPolyline_FollowsThePolylineBetweenTheJunctions()
    {
        RunOnNetwork();
        string poly = AddPolyline(false, new Point3DMgd(0, 0, 0), new Point3DMgd(25, 20, 0), new Point3DMgd(50, 0, 0));
        // Picks the start junction, the end junction, then the polyline the link must follow.
        Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_RamoDaPoly", "10C", "10E", poly, "");

        Entity link = Of(Drawing, "POLYLINE").Single(e => e.Handle != "10F");
        Assert.Equal(new[] { "J1", "J2" }, new[] { link.GetXData(App).Get(1000, 1), link.GetXData(App).Get(1000, 2) });
        // The link takes the polyline's middle vertex (25,20) between J1 and J2.
        Assert.Equal(new[] { "0,0", "25,20", "50,0" }, link.Vertices.Select(v => v.Point.x + "," + v.Point.y).ToArray());
    }

    [Fact]
    public void LinkFromPolyline_LeavesOutTheArcsBeforeTheStartAndAfterTheEndJunction()
    {
        RunOnNetwork();
        // Half circles (bulge 1) from (-20,0) to J1 and from J2 to (70,0).
        string poly = AddPolyline(false, new Point3DMgd(-20, 0, 0), new Point3DMgd(0, 0, 0), new Point3DMgd(30, -15, 0), new Point3DMgd(50, 0, 0), new Point3DMgd(70, 0, 0));
        Drawing d = Drawing;
        // A bulge belongs to the segment that starts at its vertex, so 0 and 3 make the first and
        // last segments arcs.
        foreach (int i in new[] { 0, 3 }) d.Entities.Single(e => e.Handle == poly).Vertices[i].Bulge = 1;
        d.Save(Saved);
        Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_RamoDaPoly", "10C", "10E", poly, "");

        Entity link = Of(Drawing, "POLYLINE").Single(e => e.Handle != "10F");
        // Only the part from J1 to J2 is kept, with the straight middle vertex (30,-15).
        Assert.Equal(new[] { "0,0", "30,-15", "50,0" }, link.Vertices.Select(v => v.Point.x + "," + v.Point.y).ToArray());
    }

    [Fact]
    public void TopLevels_AreTakenFromA3DPolyline_AlongItsSlope()
    {
        RunOnNetwork();
        // Runs from x -5 to x 60: 65 m long, with a 3 m drop from 101 to 98.
        string poly = AddPolyline(true, new Point3DMgd(-5, 0, 101), new Point3DMgd(60, 0, 98));
        // Both junctions are picked in one selection, then the 3D polyline.
        string log = Run(true, "STARTNETS", @"tvNet=ELENCO RETI\ACQUEDOTTO\RETE1", "tsmi_RicalcolaQt", "10C 10E", poly, "");
        Drawing d = Drawing;

        Assert.Contains("Quote aggiornate!", log);
        // 101 - 3 * 5/65 at J1 (raised: the depth grows, the bottom stays at 99); 101 - 3 * 55/65 at J2.
        Assert.Equal(100.769, (double)Element(d, "J1").GetXData(App).Get(1040), 3);
        Assert.Equal(1.769, (double)Element(d, "J1").GetXData(App).Get(1040, 1), 3);
        Assert.Equal(98.462, (double)Element(d, "J2").GetXData(App).Get(1040), 3);
    }

    [Fact]
    public void GroupEdit_ChangesTheSelectedJunctionsAndLinks()
    {
        // Junctions and the link are edited one after the other in one run.
        RunOnNetwork("tsmi_multieditJunc", "10C 10E", "tb_desc=NUOVO", "", "tsmi_multieditLink", "10F", "tb_diametro=0.3", "");
        Drawing d = Drawing;

        Assert.All(new[] { "J1", "J2" }, j => Assert.Equal("NUOVO", Element(d, j).GetXData(App).Get(1000, 2)));
        // The link is found by its name J1 - J2, and the diameter is its third real value.
        Assert.Equal(0.3, (double)Element(d, "J1 - J2").GetXData(App).Get(1040, 2), 6);
    }
}
