using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The sewer, water-supply and watershed palettes run as the CAD program runs them: STARTSEWER/STARTACQ/STARTWATERSHED through
/// Start/commands.txt and CadHost's script mode; a pick reaches the palette through HYDPALETTEUPDATE; the drawing saved is read back.</summary>
public class PaletteHydTests : CadHostTest
{
    string Input => Path.Combine(dir, "net.dwg");
    string Saved => Path.Combine(dir, "out.txt");

    /// <summary>Runs CadHost on the drawing (saved as net.dwg, so .inp/.rpt files go beside it) with the script; saves to out.txt; returns the log.</summary>
    new string Run(Drawing drawing, params string[] script)
    {
        drawing.Save(Input);
        return CadHostRun.Run(Input, Saved, script, ("QUATANIA_CDPATH", Cd));
    }

    static Item S(string v) => new Item(1000, v);
    static Item I(int v) => new Item(1070, v);
    static Item R(double v) => new Item(1040, v);

    /// <summary>A sewer network's settings record: name, simulation 01/01/2024 00:00 - 06:00 by 1 hour, default flag, geometry check off.</summary>
    static void SewerSettings(Drawing d, string net, int isDefault)
    {
        var x = Enumerable.Range(0, 30).Select(i => S("")).ToList();
        x[1] = S(net); x[4] = S("01/01/2024"); x[5] = S("00:00"); x[8] = S("01/01/2024"); x[9] = S("06:00"); x[11] = S("01:00");
        x[22] = I(isDefault); x[23] = I(0); x[26] = I(0); x[27] = I(0);
        d.Add(new Entity("POINT") { Layer = "CD-RISERVATO" }).SetXData("CD-C_SEWER_IMPOSTAZIONI", x);
    }

    /// <summary>A manhole block of network N1: top at z, invert at z - depth, base inflow in l/s.</summary>
    static Entity Manhole(Drawing d, string name, double x, double z, double depth, double inflow)
    {
        Entity e = d.Add(new Entity("INSERT") { Layer = "SEW-N1", Data = { new Item(2, "POZZETTO"), new Item(10, new Point3DMgd(x, 0, z)) } });
        e.AddAttribute("NOME", name);
        e.SetXData("CD-C_SEWER_DATI_NODI", new List<Item> { I(1), new Item(1010, new Point3DMgd(x, 0, z)), R(0), R(depth), R(0), R(0), R(inflow), S(""),
            R(1), R(0), R(0), R(1), R(1), R(0), R(0), S(""), R(0), R(0) });
        return e;
    }

    /// <summary>Network N1: manholes M1 (invert 100) and M2 (invert 99.5), conduit C1 of 50 m, circular 0.3 m, n 0.013, slope 0.01.</summary>
    static Drawing Sewer(out Entity conduit)
    {
        var d = new Drawing();
        SewerSettings(d, "N1", 1);
        Entity m1 = Manhole(d, "M1", 0, 102, 2, 5), m2 = Manhole(d, "M2", 50, 101.5, 2, 0);
        conduit = d.Add(new Entity("POLYLINE") { Layer = "SEW-N1", Data = { new Item(70, 8) } });
        conduit.SetXData("CD-C_SEWER_DATI_RAMI", new List<Item> { S("C1"), S("M1"), S("M2"), S(m1.Handle), S(m2.Handle), R(50), R(0.01), R(0.013), S("CLS"),
            R(0), R(0), R(0), S("CIRCOLARE"), R(0.3), R(0), R(0), R(0), I(1), S(""), R(0.05) });
        return d;
    }

    static List<Item> X(Drawing d, string handle, string app) => d.GetEntity(handle).GetXData(app);

    [Fact]
    public void StartSewer_ListsTheNetworks_AndChoosingOneMakesItTheDefault()
    {
        var d = new Drawing();
        SewerSettings(d, "N1", 1);
        SewerSettings(d, "N2", 0);
        Run(d, "STARTSEWER", "cb_reti=N2");

        var flags = Drawing.Load(Saved).Entities.Select(e => e.GetXData("CD-C_SEWER_IMPOSTAZIONI")).Where(x => x != null).ToDictionary(x => (string)x[1].Value, x => x[22].Value);
        Assert.Equal(0, Convert.ToInt32(flags["N1"]));
        Assert.Equal(1, Convert.ToInt32(flags["N2"]));
    }

    [Fact]
    public void PanelButtons_SendTheirCommands()
    {
        string log = Run(new Drawing(), "STARTSEWER", "b_Add", "b_junc", "b_Calc", "b_cdcs", "b_Manage", "b_cdsetsew", "tsb_cdmodsew",
            "STARTWATERSHED", "b_gumbel", "b_cdwgat", "b_cancel", "b_starhler", "b_cancel");

        foreach (string c in new[] { "cdsjunc", "cdcs", "cdsetsew", "cdmodsew", "gumb" })
            Assert.Contains("sent to the CAD program: " + c + "\\n", log);
        // The basin and Strahler buttons run 040's commands, which open its watershed dialog.
        foreach (string c in new[] { "CDBACWGAT", "CDSTRAHLERWGAT" })
            Assert.Contains("Command: " + c + "\ndialog WatershedForm", log.Replace("\r", ""));
    }

    [Fact]
    public void EditingAConduitsSlope_MovesItsOutletOffset_AndAnOutletBelowItsNodeIsRefused()
    {
        Drawing d = Sewer(out Entity c);
        string[] pick = { "HYDPALETTEUPDATE", c.Handle, "802", "SELECT" };
        Run(d, new[] { "STARTSEWER", "b_Edit" }.Concat(pick).Concat(new[] { "pGrid=Pendenza,0.005" }).ToArray());

        // The upstream invert stays (100): 100 - 50 * 0.005 - 99.5 = 0.25 m above the downstream invert.
        List<Item> x = X(Drawing.Load(Saved), c.Handle, "CD-C_SEWER_DATI_RAMI");
        Assert.Equal(0.25, Convert.ToDouble(x[10].Value), 6);
        Assert.Equal(0.005, Convert.ToDouble(x[6].Value), 6);

        // 0.02 would put the outlet 0.5 m below M2's invert: the edit is refused and nothing is written.
        Run(Sewer(out c), new[] { "STARTSEWER", "b_Edit" }.Concat(new[] { "HYDPALETTEUPDATE", c.Handle, "802", "SELECT" }).Concat(new[] { "pGrid=Pendenza,0.02" }).ToArray());
        x = X(Drawing.Load(Saved), c.Handle, "CD-C_SEWER_DATI_RAMI");
        Assert.Equal(0.0, Convert.ToDouble(x[10].Value), 6);
        Assert.Equal(0.01, Convert.ToDouble(x[6].Value), 6);
    }

    [Fact]
    public void EditingAManhole_KeepsItsRotationInRadians()
    {
        Drawing d = Sewer(out Entity c);
        Entity m1 = d.GetEntity((string)c.GetXData("CD-C_SEWER_DATI_RAMI")[3].Value);
        List<Item> x = m1.GetXData("CD-C_SEWER_DATI_NODI");
        x[13] = R(0.5);
        m1.SetXData("CD-C_SEWER_DATI_NODI", x);
        Run(d, "STARTSEWER", "b_Edit", "HYDPALETTEUPDATE", m1.Handle, "800", "SELECT", "pGrid=Portata di base [l/s],7");

        x = X(Drawing.Load(Saved), m1.Handle, "CD-C_SEWER_DATI_NODI");
        Assert.Equal(7.0, Convert.ToDouble(x[6].Value), 6);
        Assert.Equal(0.5, Convert.ToDouble(x[13].Value), 6);
    }

    [Fact]
    public void SwmmRun_WritesTheInputOfItsNetworkFromTheDrawing_RunsIt_AndImportsTheResults()
    {
        Drawing d = Sewer(out Entity c);
        // A conduit of network N12, whose name holds N1's: not N1's.
        d.Add(new Entity("POLYLINE") { Layer = "SEW-N12", Data = { new Item(70, 8) } }).SetXData("CD-C_SEWER_DATI_RAMI", new List<Item> { S("C2"), S("M3"), S("M4") });
        string log = Run(d, "STARTSEWER", "tsmi_run");

        string inp = File.ReadAllText(Path.Combine(dir, "net.inp"));
        Assert.Contains("[CONDUITS]", inp);
        Assert.DoesNotContain("C2", inp);
        Assert.True(File.Exists(Path.Combine(dir, "net.rpt")), log);
        // M1's 5 l/s flow through C1; Manning full flow of a 0.3 m circle at n 0.013, S 0.01: 96.7 l/s, so 5.2 % full,
        // at 15.5 % of the depth: 5 l/s over the 69.4 cm² wetted there, 0.72 m/s.
        List<Item> r = X(Drawing.Load(Saved), c.Handle, "CD-C_SEWER_RISULTATI_RAMI");
        Assert.Equal(5.0, Convert.ToDouble(r[0].Value), 3);
        Assert.Equal(0.720, Convert.ToDouble(r[1].Value), 3);
        Assert.Equal(0.052, Convert.ToDouble(r[2].Value), 3);
    }

    [Fact]
    public void AFailedSwmmRun_OpensItsReportInTheTextEditor()
    {
        Drawing d = Sewer(out Entity c);
        // C1 ends at M9, which is no manhole: the run fails and its report lists the error.
        List<Item> x = c.GetXData("CD-C_SEWER_DATI_RAMI");
        x[2] = S("M9");
        c.SetXData("CD-C_SEWER_DATI_RAMI", x);
        d.Save(Input);
        CadHostRun.RunIn(dir, null, Input, Saved, new[] { "STARTSEWER", "tsmi_run" }, ("QUATANIA_CDPATH", Cd));

        // The text editor (stand-in) writes the text it shows to its output, CadHost's log.txt.
        string rpt = Path.Combine(dir, "net.rpt");
        string text = WindowsProgramsRun.LogUntil(Path.Combine(dir, "log.txt"), "ERROR 203", "WindowsPrograms.exe notepad " + rpt);
        Assert.Contains("Simulazione non riuscita!", text);
        Assert.Contains(File.ReadAllText(rpt), text);
    }

    static Drawing Water(out Entity j1)
    {
        var d = new Drawing();
        d.AddRecord(Drawing.BlockTable, "Resv");
        d.AddRecord(Drawing.BlockTable, "Junc");
        d.Add(new Entity("POINT") { Layer = "CD-RISERVATO" }).SetXData("CD-C_EPA_IMPOSTAZIONI", new List<Item> { S("W1"), S(""), S("H-W") });
        Entity r1 = d.Add(new Entity("INSERT") { Layer = "RESV-W1", Data = { new Item(2, "Resv"), new Item(10, new Point3DMgd(0, 0, 0)) } });
        r1.AddAttribute("ID", "R1"); r1.AddAttribute("TH", "50");
        j1 = d.Add(new Entity("INSERT") { Layer = "JUNC-W1", Data = { new Item(2, "Junc"), new Item(10, new Point3DMgd(1000, 0, 0)) } });
        j1.AddAttribute("ID", "J1"); j1.AddAttribute("EL", "10"); j1.AddAttribute("BD", "2");
        d.Add(new Entity("POLYLINE") { Layer = "PIPE-W1", Data = { new Item(70, 8) } })
            .SetXData("CD-C_EPACDIMPORT", new List<Item> { S("P1"), R(1000), R(100), R(130), R(0), S("Open"), S("R1"), S("J1") });
        j1.SetXData("CD-C_EPACDIMPORT", new List<Item> { S("J1"), R(0), S("") });
        return d;
    }

    [Fact]
    public void AcqCalc_WritesTheEpanetInput_RunsIt_AndImportsThePressures()
    {
        Drawing d = Water(out Entity j1);
        string log = Run(d, "STARTACQ", "b_calc", "b_calc", "b_close");

        Assert.Contains("[PIPES]", File.ReadAllText(Path.Combine(dir, "W1.inp")));
        // Hazen-Williams: 2 l/s over 1000 m of DN100, C 130, lose 0.97 m: 50 - 0.97 - 10 = 39.03 m of pressure at J1.
        List<Item> res = X(Drawing.Load(Saved), j1.Handle, "CD-C_NODE_RESULT");
        Assert.True(res != null, log);
        Assert.Equal(39.03, Convert.ToDouble(res[2].Value), 2);
    }

    [Fact]
    public void AcqEdit_APickedJunctionsElevationIsWrittenToItsBlock()
    {
        Drawing d = Water(out Entity j1);
        Run(d, "STARTACQ", "HYDPALETTEUPDATE", j1.Handle, "0", "SELECT", "pGrid=Quota [m],12.5");

        Assert.Equal("12.5", Drawing.Load(Saved).GetEntity(j1.Handle).GetAttribute("EL").Data.Get(1));
    }

    [Fact]
    public void AcqEdit_AJunctionOfANetworkWhoseNameStartsWithTheCurrentOnesIsRefused()
    {
        Drawing d = Water(out _);
        Entity j2 = d.Add(new Entity("INSERT") { Layer = "JUNC-W10", Data = { new Item(2, "Junc"), new Item(10, new Point3DMgd(0, 500, 0)) } });
        j2.AddAttribute("ID", "J2"); j2.AddAttribute("EL", "20"); j2.AddAttribute("BD", "2");
        j2.SetXData("CD-C_EPACDIMPORT", new List<Item> { S("J2"), R(0), S("") });
        string log = Run(d, "STARTACQ", "HYDPALETTEUPDATE", j2.Handle, "0", "SELECT", "", "pGrid=Quota [m],12.5");

        Assert.Contains("L'oggetto non appartiene alla rete selezionata!", log);
        Assert.Equal("20", Drawing.Load(Saved).GetEntity(j2.Handle).GetAttribute("EL").Data.Get(1));
    }
}
