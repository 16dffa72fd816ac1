using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The alignment engine's stand-in on the stand-in drawing: an alignment made from a polyline by its command,
/// its chainage geometry, its groups, its profile and sections. One class: the tests share the current drawing.</summary>
public class EngineTests
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>Runs the command CDTRACCIATODAPOLI through CadHost's command processor with the answers given.</summary>
    static List<string> RunCommand(params string[] answers)
    {
        string table = Path.Combine(Path.GetTempPath(), "cdeng-commands.txt");
        File.WriteAllText(table, "CDTRACCIATODAPOLI  Quatania.CDEngineeringMix  Quatania.CDEngineeringMix.Tracciato.Comandi.CreaTracciato\n");
        var host = new CadHost.Host(Bin, table);
        var queue = new Queue<string>(answers);
        host.Input = prompt => queue.Count > 0 ? queue.Dequeue() : null;
        var log = new List<string>();
        Session.Log = log.Add;
        host.Execute("CDTRACCIATODAPOLI");
        Assert.Equal(0, host.Errors);
        return log;
    }

    static ITracciato Load(Entity e)
    {
        var t = ITracciatoFactoryMgd.getFactory(0).getTracciato(0) as ITracciato;
        CADFactoryTests.Id(e, out IEntityIDMgd id);
        Assert.Equal(1, t.caricaDaId(id));
        return t;
    }

    static Entity Alignment() => Drawing.Current.Entities.Single(e => e.Type == "CDTRACCIATO");

    static double Real(ICDObjectMgd o, int code)
    {
        var d = new DatoMgd(code);
        o.getDato(code, d);
        return d.reale;
    }

    /// <summary>An L-shaped axis from (0,0) to (100,0) to (100,100), start chainage 1000.</summary>
    static ITracciato MakeL()
    {
        Drawing.Current = new Drawing();
        RunCommand("0,0", "100,0", "100,100", "", "Asse 1", "", "1000");
        return Load(Alignment());
    }

    [Fact]
    public void Command_turns_points_into_an_alignment_answering_chainage_queries()
    {
        ITracciato t = MakeL();
        var name = new DatoMgd(22400);
        t.getDato(name);
        Assert.Equal("Asse 1", name.stringa);
        Assert.Equal(2, t.getTipoTracciato());
        Assert.Equal(1000, Real(t, 22153), 9);
        Assert.Equal(1200, Real(t, 22154), 9);

        // Point and direction at a chainage (the second leg runs north).
        var p = new Point3DMgd();
        double dir = 0, an = 0;
        Assert.Equal(1, t.getDatiAProg(1150, p, ref dir, (IPoint3DMgd)null, ref an));
        Assert.Equal(100, p.x, 9);
        Assert.Equal(50, p.y, 9);
        Assert.Equal(Math.PI / 2, dir, 9);
        Assert.Equal(0, t.getDatiAProg(1250, p, ref dir, (IPoint3DMgd)null, ref an));

        // Chainage and side offset of a point: right of the first leg is negative y.
        double prog = 0, off = 0, xT = 0, yT = 0;
        var foot = new Point3DMgd();
        Assert.Equal(1, t.getDatiSuPunto(new Point3DMgd(30, -5, 0), ref prog, ref off, foot, ref xT, new Point3DMgd(), ref yT));
        Assert.Equal(1030, prog, 9);
        Assert.Equal(5, off, 9);
        Assert.Equal(30, foot.x, 9);
        Assert.Equal(0, foot.y, 9);
        Assert.Equal(Math.PI / 2, yT - xT, 9);
        // Beside neither end: before the start.
        Assert.Equal(0, t.getDatiSuPunto(new Point3DMgd(-10, 3, 0), ref prog));
    }

    [Fact]
    public void Arc_vertices_are_followed_and_projected()
    {
        Drawing.Current = new Drawing();
        var pl = new Entity("LWPOLYLINE");
        pl.Vertices.Add(new Vertex(new Point3DMgd(0, 0, 0), 1));   // a half circle anticlockwise, centre (10,0)
        pl.Vertices.Add(new Vertex(new Point3DMgd(20, 0, 0)));
        Drawing.Current.Add(pl);
        RunCommand(pl.Handle, "Arco", "0", "");
        ITracciato t = Load(Alignment());
        Assert.Equal(0, t.getTipoTracciato());
        Assert.Equal(10 * Math.PI, Real(t, 22154), 9);
        var p = new Point3DMgd();
        Assert.Equal(1, t.getDatiAProg(5 * Math.PI, p, out double dir, null, out double an));
        Assert.Equal(10, p.x, 9);
        Assert.Equal(-10, p.y, 9);
        Assert.Equal(0, dir, 9);
        double prog = 0;
        double off = 0, x = 0, y = 0;
        Assert.Equal(1, t.getDatiSuPunto(new Point3DMgd(10, -15, 0), ref prog, ref off, null, ref x, null, ref y));
        Assert.Equal(5 * Math.PI, prog, 9);
        Assert.Equal(5, off, 9);
        Assert.Null(Drawing.Current.GetEntity(pl.Handle));
    }

    [Fact]
    public void Groups_round_trip_through_setContainer_getGroup_and_the_saved_drawing()
    {
        ITracciato t = MakeL();
        // A variable group made by the factory, set on the alignment.
        var g = CDEngineeringFactory.allocaICDObject(1400) as IGroup;
        g.setTipo(1521);
        g.setDato(new DatoMgd(22450) { stringa = "VAR_A" });
        var m = (IGroupMember)g.addNew(null);
        m.setDato(new DatoMgd(0) { reale = 1010 });
        m.setDato(new DatoMgd(1) { reale = 2.5 });
        Assert.Equal(1, t.setContainer(g));
        // A live edit of the alignment's own group is kept too.
        IGroup rot = t.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_CONFIGURAZIONI);
        var r = (IGroupMember)rot.addNew(null);
        r.setDato(new DatoMgd(22150) { reale = 1100 });
        r.setDato(new DatoMgd(22004) { reale = -2.5 });

        string file = Path.Combine(Path.GetTempPath(), "cdeng-groups.dwg.txt");
        Drawing.Current.Save(file);
        Drawing.Current = Drawing.Load(file);
        ITracciato back = Load(Alignment());
        IGroup v = back.getGroup(1521);
        Assert.Equal("VAR_A", v.getDescrizioneTipo());
        var first = v.Cast<IGroupMember>().Single();
        Assert.Equal(1010, Real(first, 0), 9);
        Assert.Equal(2.5, Real(first, 1), 9);
        var rotBack = (back.getGroup(1500).getCopia() as IGroup).Cast<IGroupMember>().Single();
        Assert.Equal(-2.5, Real(rotBack, 22004), 9);
        // The rotations group declares its columns for the grids.
        var cols = new System.Collections.ArrayList();
        rotBack.getCodici(cols);
        Assert.Contains(cols.Cast<DatoMgd>(), c => c.intero == 22004);
    }

    [Fact]
    public void Selection_finds_alignments_and_refuses_other_entities()
    {
        MakeL();
        var line = new Entity("LINE");
        Drawing.Current.Add(line);
        var answers = new Queue<string>(new[] { line.Handle, Alignment().Handle });
        Session.Answer = prompt => answers.Count > 0 ? answers.Dequeue() : null;
        ITracciato t = ITracciatoFactoryMgd.getFactory((int)ITracciatoFactoryMgd.ReturnCode.HORIZONTAL).selezionaTracciato("Seleziona tracciato: ", 1, 1);
        Assert.NotNull(t);
        Assert.Null(ITracciatoFactoryMgd.getFactory(0).selezionaTracciato("Seleziona tracciato: ", 1, 1));
        // The drawing's alignment filters of the parts find it (type name, application data).
        Assert.Single(Drawing.Current.Select(new[] { new Item(-4, "<or"), new Item(1001, "CD-CIVIL_DESIGN-CD-PD"), new Item(5020, "CDTRACCIATO"), new Item(-4, "or>") }));
        Assert.Single(Drawing.Current.Select(new[] { new Item(1001, "CD-C-CIVIL_DESIGN-CNORMA_STR") }));
    }

    [Fact]
    public void Profile_title_block_gives_elevations_and_the_3D_axis()
    {
        ITracciato t = MakeL();
        IGestioneOggettoMgd c = Cartiglio.Crea(t, Cartiglio.PROFILO, "Profilo", new Point3DMgd(0, 500, 0), 1, 10, 1000, 1200, 100);
        IProfilo prof = Profilo.Disegna(c, new[] { new Point3DMgd(1000, 100, 0), new Point3DMgd(1200, 120, 0) });
        IGestioneOggettoMgd cp = t.getCartiglioProfilo();
        Assert.True(cp.isValido());
        Assert.Equal(1000, cp.getProgressivaIniziale());
        var assoc = new DatoMgd(22403);
        cp.getTracciatoAssociato().getDato(assoc);
        var own = new DatoMgd(22403);
        t.getDato(own);
        Assert.Equal(own.stringa, assoc.stringa);
        var q = new DatoMgd((int)CDPUNTOPOLI.NUMVERTICI_PL);
        Assert.NotEqual(0, prof.getDato(1100.0, q));
        Assert.Equal(110, q.reale, 9);

        var s3d = CDEngineeringFactory.allocaICDObject(2536) as ISezAut3DMgd;
        Assert.Equal(1, s3d.Inizializza(t, Path.GetTempPath()));
        Assert.Equal(1, s3d.AggiungiStileScriviSAU("S1", 1050, 1150, "", "", "", "", "", ""));
        Assert.Equal(1, s3d.Perform3DSezAut());
        Entity axis3d = Drawing.Current.Entities.Single(e => e.Type == "POLYLINE");
        Vertex at1100 = axis3d.Vertices.Single(v => Math.Abs(v.Point.x - 100) < 1e-9 && Math.Abs(v.Point.y) < 1e-9);
        Assert.Equal(110, at1100.Point.z, 9);
        // The title block activates the profile environment.
        Assert.Equal(1, cp.Attiva());
        Assert.Equal((int)CDAmbienti.CDAMBIENTE_RR, Session.Ambiente);
    }

    [Fact]
    public void Plan_sections_and_their_3D_matrix()
    {
        ITracciato t = MakeL();
        Sezione.CreaSezionePlanimetrica(t, "S10", 1050, 10);
        Sezione.CreaSezionePlanimetrica(t, "S05", 1020, 10);
        var sez = (ISezioniMgd)CDEngineeringFactory.allocaICDObject((int)ICDObjectMgd.CdInterfaceTypes.CDINTERFACE_SEZIONITR);
        sez.Inizializza((int)CDIdEntita.CDIDENT_SEZIONITR);
        Assert.Equal(1, t.caricaSezioniPlanimetriche(sez));
        var list = sez.getSezioniGroup().Cast<IGroupMember>().Select(m => (ISezioneMgd)m.getContenuto()).ToList();
        Assert.Equal(new[] { 1020.0, 1050.0 }, list.Select(s => Real(s, (int)CDObjectDataKeyMgd.DATA_SECTION_PROG)));
        Assert.Equal(1, list[1].GetMatrix3DSezTr(out double[,] m));
        // Offset 2 (to the right), elevation 5 of the section's drawing.
        double x = m[0, 0] * 2 + m[0, 1] * 5 + m[0, 3], y = m[1, 0] * 2 + m[1, 1] * 5 + m[1, 3], z = m[2, 0] * 2 + m[2, 1] * 5 + m[2, 3];
        Assert.Equal(50, x, 9);
        Assert.Equal(-2, y, 9);
        Assert.Equal(5, z, 9);
    }

    [Fact]
    public void Redraw_draws_group_chainages_and_edges_replacing_earlier_ones()
    {
        ITracciato t = MakeL();
        IGroup spazi = t.getGroup((int)CDTRACCIATO.SPAZILONGITUDINALI);
        ((IGroupMember)spazi.addNew(null)).setDato(new DatoMgd(22150) { reale = 1040 });
        Assert.Equal(6, t.aggiornaDisegno());
        Assert.Equal(6, t.aggiornaDisegno());
        Assert.Equal(6, Drawing.Current.Entities.Count(e => e.GetXData(Tracciato.APP_DISEGNO) != null));
        Assert.Equal(0, t.aggiornaDisegnoAltro(130, 32, 7000));
        t.setDato(new DatoMgd((int)Piattaforma.LARGHEZZASX) { reale = 3.5 });
        Assert.Equal(1, t.aggiornaDisegnoAltro(130, 32, 7000));
        Entity edge = Drawing.Current.Entities.Single(e => e.Type == "LWPOLYLINE");
        Assert.Equal(3.5, edge.Vertices[10].Point.y, 9);
    }

    [Fact]
    public void Polyline_object_projects_and_intersects()
    {
        Drawing.Current = new Drawing();
        var pl = new Entity("LWPOLYLINE");
        foreach (var p in new[] { (0.0, 0.0), (10.0, 0.0), (10.0, 10.0) }) pl.Vertices.Add(new Vertex(new Point3DMgd(p.Item1, p.Item2, 0)));
        Drawing.Current.Add(pl);
        CADFactoryTests.Id(pl, out IEntityIDMgd id);
        var pol = (IPolilinea)CDEngineeringFactory.allocaICDObject(id, ICDObjectMgd.CdInterfaceTypes.CdIT_Polilinea);
        ValueType dist = 0.0, prog = 0.0;
        var foot = new Point3DMgd();
        Assert.Equal(1, pol.DistPtPoly(new Point3DMgd(12, 4, 0), ref dist, foot, ref prog, 0));
        Assert.Equal(2, (double)dist, 9);
        Assert.Equal(14, (double)prog, 9);
        var hits = new CADDatoArrayMgd();
        Assert.Equal(2, pol.InterSegPolilinea(hits, new Point3DMgd(5, -1, 0), new Point3DMgd(12, 6, 0)));
        Assert.Equal(6, hits[0].GetPunto().x, 9);
        Assert.Equal(3, pol.getVertexGroup().Cast<IGroupMember>().Count());
        Assert.Null(CDEngineeringFactory.allocaICDObject(null, ICDObjectMgd.CdInterfaceTypes.POLILINEA));
    }
}

/// <summary>Ids of the CAD interface for the drawing's entities, as the parts get them.</summary>
static class CADFactoryTests
{
    public static void Id(Entity e, out IEntityIDMgd id)
    {
        Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCurDb(out IDatabaseMgd db);
        db.GetEntityID(out id, e.Handle);
    }
}
