/*
 * Runs the road and rail palettes through CadHost and checks its log, the drawing it saves, and
 * the current-alignment file the palette writes in the Cd folder. The script-only Run starts from
 * a new drawing with the three alignments scripted first. The alignment file is read after each
 * run: a handle, the name, then a second value from the alignment's 1000-code data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The road and rail palettes run as the CAD program runs them: STARTROAD/STARTRAIL through Start/commands.txt
/// and CadHost's script mode, on alignments made with CDTRACCIATODAPOLI; script lines act on the open palette.</summary>
public class PaletteCivilTests : CadHostTest
{
    /// <summary>Road alignments T2 and T10, railway R1.</summary>
    static readonly string[] Alignments =
    {
        "CDTRACCIATODAPOLI", "0,0", "100,0", "200,50", "", "T2", "2", "0",
        "CDTRACCIATODAPOLI", "0,100", "100,100", "", "R1", "0", "0",
        "CDTRACCIATODAPOLI", "0,200", "50,200", "", "T10", "2", "0",
    };

    /// <summary>Runs CadHost with the script (on the drawing given, else a new one) and returns its log.</summary>
    string Run(Drawing drawing, IEnumerable<string> script, string save = null)
    {
        // With no drawing, the input stays null and CadHost starts a new drawing. QUATANIA_CDPATH
        // is set to the Cd folder, where the palette's files are read back.
        string input = drawing != null ? Path.Combine(dir, "in.txt") : null;
        drawing?.Save(input);
        return CadHostRun.RunIn(dir, null, input, save, script, ("QUATANIA_CDPATH", Cd));
    }

    string Run(params string[] script) => Run(null, Alignments.Concat(script));

    string[] CurrentAlignmentFile => File.ReadAllLines(Cd + "CDPaletteCivil.trac");

    [Fact]
    public void StartRoad_ListsTheRoadAlignmentsByName_AndWritesTheFirstAsCurrent()
    {
        // The road list holds only T10 and T2, so selecting R1 is logged as missing and the first
        // listed, T10, stays current.
        string log = Run("STARTROAD", "tscb_tracciati=R1");

        // Names are ordered as strings (T10 before T2); the railway alignment is not listed.
        Assert.Equal("T10", CurrentAlignmentFile[1]);
        Assert.Contains("has no item R1", log);
    }

    [Fact]
    public void ChoosingAnAlignment_WritesItsHandleAndNamesForTheCommands()
    {
        Drawing d;
        string saved = Path.Combine(dir, "out.txt");
        Run(null, Alignments.Concat(new[] { "STARTROAD", "tscb_tracciati=T2" }), saved);
        d = Drawing.Load(saved);

        string[] trac = CurrentAlignmentFile;
        Entity t2 = d.GetEntity(trac[0]);
        Assert.Equal("CDTRACCIATO", t2.Type);
        Assert.Equal("T2", t2.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000));
        // The file holds exactly three lines: the handle, the name, and the second 1000 value of
        // the alignment's data.
        Assert.Equal(new[] { "T2", t2.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000, 1) }, trac.Skip(1).ToArray());
    }

    [Fact]
    public void Zoom_SendsTheAlignmentsExtentsAndSelectsIt()
    {
        // T2's vertices run from (0,0) through (100,0) to (200,50), so the zoom window is 0,0 to
        // 200,50.
        string log = Run("STARTROAD", "tscb_tracciati=T2", @"tv_commands=Tracciato\Generale", "b_zoom");

        Assert.Contains("sent to the CAD program: _zoom\\n_w\\n0,0\\n200,50\\n", log);
        Assert.Contains("selected: CDTRACCIATO " + CurrentAlignmentFile[0], log);
    }

    [Fact]
    public void NodeButtons_SendTheirCommandsThroughTheCommandTable()
    {
        // Most buttons send text to the CAD program. b_calcrot instead runs CALCROT as a command,
        // and tsb_setvarcd sends cdvar.
        string log = Run("STARTROAD", @"tv_commands=Tracciato\Generale", "b_calcsez", "b_calcrot", "*cancel*",
            @"tv_commands=Sezioni\Stampe", "b_plotpdf", "tsb_setvarcd");

        Assert.Contains("sent to the CAD program: calcsez\\n", log);
        Assert.Contains("Command: CALCROT", log);
        Assert.Contains("sent to the CAD program: plotpdf\\n", log);
        Assert.Contains("sent to the CAD program: cdvar\\n", log);
    }

    [Fact]
    public void RailPalette_ListsRailwayAlignments_AndSendsTheRailwayCommands()
    {
        // The rail palette maps the same button names to other commands: b_calcrot to calcelev and
        // b_cdsetroad to cdsetrail.
        string log = Run("STARTRAIL", "tscb_tracciati=T2", @"tv_commands=Tracciato\Generale", "b_calcrot", "b_cdsetroad");

        Assert.Equal("R1", CurrentAlignmentFile[1]);
        Assert.Contains("has no item T2", log);
        Assert.Contains("sent to the CAD program: calcelev\\n", log);
        Assert.Contains("sent to the CAD program: cdsetrail\\n", log);
    }

    [Fact]
    public void PlanSections_AreListed_AndTheirMenuZoomsAndSendsTheEditCommand()
    {
        string saved = Path.Combine(dir, "out.txt");
        // A first run only builds and saves the alignments. The section is then added in this
        // process through the engine, and the drawing goes to a second run.
        Run(null, Alignments, saved);
        Drawing d = Drawing.Load(saved);
        Entity t2 = d.Entities.First(e => e.Type == "CDTRACCIATO" && (string)e.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000) == "T2");
        // A plan section made by the engine at chainage 50, 10 m either side.
        Drawing.Current = d;
        // Setting Drawing.Current makes the engine's database calls act on d, so T2's handle
        // resolves to the id that caricaDaId loads, returning 1 on success.
        Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCurDb(out Quatania.CADInterfaceMgd.IDatabaseMgd db);
        db.GetEntityID(out Quatania.CADInterfaceMgd.IEntityIDMgd id, t2.Handle);
        var t = (Quatania.CDEngineeringMix.Tracciato.ITracciato)Quatania.CDEngineeringMix.Tracciato.ITracciatoFactoryMgd.getFactory(0).getTracciato(0);
        Assert.Equal(1, t.caricaDaId(id));
        // At chainage 50, T2 is at (50,0) on its first straight, so the section spans y -10 to 10.
        // The zoom window asserted below reaches 2 beyond each end.
        Assert.NotNull(Quatania.CDEngineeringMix.Sezione.Sezione.CreaSezionePlanimetrica(t, "S1", 50, 10));

        string log = Run(d, new[] { "STARTROAD", "tscb_tracciati=T2", @"tv_commands=Tracciato\Sezioni planimetriche", "lv_sez=S1", "cmsi_zoom", "cmsi_cdplsez1" });

        Assert.Contains("sent to the CAD program: _zoom\\n_w\\n50,-12\\n50,12\\n", log);
        Assert.Contains("sent to the CAD program: cdplsez1\\n", log);
        Assert.DoesNotContain("palette action failed", log);
    }

    [Fact]
    public void SectionErrorReport_ShowsOnlyTheCurrentAlignmentsErrors_AndAutomaticSectionsClearIt()
    {
        File.WriteAllLines(Cd + "LastSezAutErrors.txt", new[] { "Sezioni automatiche del tracciato T2", "Sezione n. S1: fuori dal terreno" });

        // T10 is current at first, so the first report finds nothing and the empty line follows
        // its message. After T2 is chosen and the tree node is changed and chosen again, T2's
        // report shows. b_sezaut then sends sezaut and the report file is gone.
        string log = Run("STARTROAD", @"tv_commands=Sezioni\Disegno", "b_sezauterr", "",
            "tscb_tracciati=T2", @"tv_commands=Sezioni\Stampe", @"tv_commands=Sezioni\Disegno", "b_sezauterr", "b_sezaut");

        // Only the report of T10 (current at first) finds nothing; T2's report is shown without a message.
        Assert.Single(log.Split('\n'), l => l.Contains("Nessun errore trovato!"));
        Assert.Contains("sent to the CAD program: sezaut\\n", log);
        Assert.False(File.Exists(Cd + "LastSezAutErrors.txt"));
    }

    [Fact]
    public void RoadPaletteUpdate_ListsANewAlignment_AndClosesThePaletteForCommandsThatNeedItClosed()
    {
        var d = new Drawing();
        string line = d.Add(new Entity("LINE") { Layer = "0" }).Handle;
        // The LINE's handle with 0 is the pick ROADPALETTEUPDATE takes, and after that update T7
        // can be chosen. CDROTAT is refused with a message and the palette closes, so the last
        // tscb_tracciati line reaches the CAD program as text.
        string log = Run(d, Alignments.Concat(new[] { "STARTROAD", "CDTRACCIATODAPOLI", "0,300", "80,300", "", "T7", "2", "0",
            "ROADPALETTEUPDATE", line, "0", "CDTRACCIATODAPOLI", "tscb_tracciati=T7", "ROADPALETTEUPDATE", line, "0", "CDROTAT", "", "tscb_tracciati=T2" }));

        Assert.DoesNotContain("has no item T7", log);
        Assert.Contains("Per utilizzare questo comando la TOOLBOX STRADE deve essere chiusa!", log);
        // The palette is closed: the next line is a command for the CAD program, no longer a palette action.
        Assert.Contains("sent to the CAD program: tscb_tracciati=T2", log);
    }

    [Fact]
    public void Close_DeletesTheCurrentAlignmentFile_AndTheStartOpensTheToolboxAgain()
    {
        // tsb_exit closes the palette and STARTROAD opens it again. After the last exit, the
        // alignment file is gone.
        string log = Run("STARTROAD", "tsb_exit", "STARTROAD", "tsb_vistadef", "tsb_exit");

        Assert.Contains("sent to the CAD program: vistadef\\n", log);
        Assert.False(File.Exists(Cd + "CDPaletteCivil.trac"));
    }
}
