// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): the alignment and its factory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDChartElements;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Tracciato
{
    /// <summary>An alignment: its axis (a polyline of the drawing), its data by code (22400 name, 22403 internal name,
    /// 22404 kind, 22153/22154 start/end chainage, 22155 length), its data groups, and the chainage geometry of its axis.</summary>
    public interface ITracciato : ICDObjectMgd
    {
        int caricaDaId(IEntityIDMgd id);
        IEntityIDMgd getEntityID();
        int getDato(DatoMgd dato);
        int getTipoTracciato();
        IGroup getGroup(int tipo);
        IGroup getGroup(ITracciatoFactoryMgd.TypeGroup tipo);
        int setContainer(IGroup gruppo);
        int getIProcedures(ITracciatoFactoryMgd.TypeGroup tipo, ArrayList procedure, int flag, StringBuilder errori);
        int gestisciEvento(int richiedente, int evento, EventArgs args);
        int CalcolaContainer(int tipo, object arg);
        int aggiornaDisegno();
        int aggiornaDisegnoAltro(int a, int b, int richiedente);
        int getDatiSuPunto(IPoint3DMgd punto, ref double prog);
        int getDatiSuPunto(IPoint3DMgd punto, ref double prog, ref double offset, Point3DMgd piede, ref double direzione, Point3DMgd normale, ref double angoloNormale);
        int getDatiAProg(double prog, Point3DMgd punto, ref double direzione, IPoint3DMgd normale, ref double angoloNormale);
        int getDatiAProg(double prog, Point3DMgd punto, out double direzione, Point3DMgd normale, out double angoloNormale);
        IGestioneOggettoMgd getCartiglioProfilo();
        int caricaSezioniPlanimetriche(ISezioniMgd sezioni);

        /// <summary>Kinds of alignment (getTipoTracciato).</summary>
        public enum TipoTracciato
        {
            TRACCIATO_FERROVIARIO = 0,
            TRACCIATO_STRADALE = 2,
        }
    }

    /// <summary>Factory kinds (033).</summary>
    public enum ITracciatoTipo
    {
        asseBase = 0,
    }

    /// <summary>Factory and object kinds (011).</summary>
    public enum CDDATOMGD_TIPETRAC
    {
        CDDATOMGD_TIPETRAC_CURSTDPRJ = 0,
        CDDATOMGD_TIPETRAC_TRACCIATO = 1,
    }

    /// <summary>How selezionaTracciato picks (011).</summary>
    public enum CDDATOMGD_SELTRAC
    {
        CDDATOMGD_SELTRAC_SELEZIONAPUNTO = 1,
    }

    /// <summary>Alignment data codes (011).</summary>
    public enum CDDATOMGD_TIPE
    {
        CDDATOMGD_INIZIO_TRATTO = 22153,
        CDDATOMGD_FINE_TRATTO = 22154,
        CDDATOMGD_NOME_TRACCIATO_INPUT = 22400,
        CDDATOMGD_NOMEINTERNO_TRACCIATO = 22403,
    }

    /// <summary>The alignment's kinds (008: a road's horizontal axis).</summary>
    public enum TracType
    {
        LEV = 2,
    }

    /// <summary>The alignment's data groups (008).</summary>
    public enum SubGroupsTrac
    {
        SpaceGr = CDTRACCIATO.SPAZILONGITUDINALI,
    }

    /// <summary>Data codes of a member of the longitudinal spaces group (008).</summary>
    public enum GroupMemberData
    {
        ProgIndex = 22150,
        Nominativo = SPAZILONGI.ID_SPAZIO,
        SpaceType = 22467,
        SpaceInterfereRelating = SPAZILONGI.INTERFERE_RELATING,
        InterferenceType = SPAZILONGI.INTERFERENCE_TYPE,
    }

    /// <summary>Makes alignments: new ones to load from an entity, or one the user picks in the drawing.</summary>
    public class ITracciatoFactoryMgd
    {
        /// <summary>Factory kinds (004).</summary>
        public enum ReturnCode
        {
            HORIZONTAL = 2,
        }

        /// <summary>The alignment's groups by kind (their container codes).</summary>
        public enum TypeGroup
        {
            CALCROT_CONFIGURAZIONI = 1500,
            CALCROT_ADEGUAMENTI = 1502,
            CALCROT_BANCHINE = 1506,
            CALCROT_ATTRAVORSAMENTI = 1541,
            CALCROT_CONTRAPENDENZE = 1542,
            RENDERING_BORDER = 1543,
            RENDERING_DRAINAGE = 1544,
            RENDERING_FINALSLOPE = 1545,
            RENDERING_DITCH = 1546,
            RENDERING_DITCHHORIZ = 1547,
            PREGIUDICATI_SVILUPPO_PRINCIPALE = 1548,
            PREGIUDICATI_MARGINI = 1549,
        }

        private readonly int _tipo;

        private ITracciatoFactoryMgd(int tipo)
        {
            _tipo = tipo;
        }

        public static ITracciatoFactoryMgd getFactory(int tipo) => new ITracciatoFactoryMgd(tipo);

        public static ITracciatoFactoryMgd getFactory(CDDATOMGD_TIPETRAC tipo) => new ITracciatoFactoryMgd((int)tipo);

        public static ITracciatoFactoryMgd getFactory(ITracciatoTipo tipo) => new ITracciatoFactoryMgd((int)tipo);

        /// <summary>A new alignment object, to be loaded with caricaDaId.</summary>
        public object getTracciato() => new Tracciato();

        public object getTracciato(int tipo) => new Tracciato();

        public object getTracciato(CDDATOMGD_TIPETRAC tipo) => new Tracciato();

        public ITracciato selezionaTracciato(string prompt, int filtro, CDDATOMGD_SELTRAC modo) => selezionaTracciato(prompt, filtro, (int)modo);

        /// <summary>Asks the user to pick an alignment in the drawing; null when the pick is cancelled or ends empty.</summary>
        public ITracciato selezionaTracciato(string prompt, int filtro, int modo)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            while (true)
            {
                if (eu.SelEntity(string.IsNullOrEmpty(prompt) ? "Seleziona tracciato: " : prompt, out IEntityIDMgd id, out Point3DMgd p) <= 0 || id == null)
                    return null;
                var t = new Tracciato();
                if (t.caricaDaId(id) > 0) return t;
                Session.Log("L'entita' selezionata non e' un tracciato.");
            }
        }
    }

    /// <summary>The alignment object of the stand-in engine. The alignment is an entity of type CDTRACCIATO (or a polyline
    /// holding the CD-CIVIL_DESIGN-CD-PD application data) whose vertices are the axis; its data and groups are kept in
    /// the entity's extension dictionary (CD-TRACCIATO, CD-GRUPPO-code), its name and kind in its xdata, so that the
    /// drawing's selection filters find it and it is saved with the drawing.</summary>
    public class Tracciato : OggettoCD, ITracciato
    {
        public const string TIPO_ENTITA = "CDTRACCIATO";
        public const string APP = "CD-CIVIL_DESIGN-CD-PD";
        public const string APP_STRADA = "CD-C-CIVIL_DESIGN-CNORMA_STR";
        public const string APP_FERROVIA = "CD-C-CIVIL_DESIGN-CNORMA_FERR";
        public const string APP_DISEGNO = "CD-C_TRACCIATO_DIS";
        internal const string DIZ_DATI = "CD-TRACCIATO";
        internal const string DIZ_GRUPPO = "CD-GRUPPO-";

        private Entity _ent;
        private Asse _asse;
        private readonly Dictionary<int, IGroup> _gruppi = new Dictionary<int, IGroup>();
        private bool _caricamento;

        public Tracciato()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICTRACCIATO, (int)ICDObjectMgd.CdIstanceTypes.IS_CTRACCIATO, "Tracciato")
        {
        }

        internal Entity Entita => _ent;

        /// <summary>Turns a polyline of the drawing into an alignment: a CDTRACCIATO entity with the polyline's vertices and
        /// layer replaces it. tipo: 2 road, 0 railway. Returns the loaded alignment, or null when the id is no polyline.</summary>
        public static ITracciato CreaDaPolilinea(IEntityIDMgd polilinea, string nome, int tipo, double progIniziale)
        {
            Entity pl = Archivio.Entita(polilinea);
            if (pl == null || !(pl.Type == "LWPOLYLINE" || pl.Type == "POLYLINE") || pl.Vertices.Count < 2) return null;
            Drawing db = pl.Drawing;
            var e = new Entity(TIPO_ENTITA) { Data = Item.Copy(pl.Data.Where(i => i.Code == 8 || i.Code == 62 || i.Code == 6 || i.Code == 70)) };
            e.Vertices = pl.Vertices.Select(v => new Vertex(Archivio.Copia(v.Point), v.Bulge)).ToList();
            db.Add(e);
            db.Erase(pl);
            var t = new Tracciato { _ent = e, _asse = new Asse(e.Vertices, Chiusa(e)) };
            t._caricamento = true;
            t.setDato(new DatoMgd((int)DatiTracciato.NOMETRACCIATO) { stringa = nome ?? "" });
            t.setDato(new DatoMgd((int)DatiTracciato.NOMETRACCIATOINTERNO) { stringa = "TR" + e.Handle });
            t.setDato(new DatoMgd((int)DatiTracciato.DATO_TIPO_TRACCIATO) { intero = tipo });
            t.setDato(new DatoMgd((int)Geometria.PROGRESSIVA_INIZIALE) { reale = progIniziale });
            t._caricamento = false;
            t.Salva();
            return t;
        }

        private static bool Chiusa(Entity e) => e.Data.Get(70) is object f && (Convert.ToInt32(f) & 1) != 0;

        public static bool IsTracciato(Entity e) =>
            e != null && (e.Type == TIPO_ENTITA || ((e.Type == "LWPOLYLINE" || e.Type == "POLYLINE") && e.GetXData(APP) != null));

        /// <summary>Loads the alignment of the entity; 0 when the entity is no alignment.</summary>
        public int caricaDaId(IEntityIDMgd id) => Carica(Archivio.Entita(id));

        internal int Carica(Entity e)
        {
            if (!IsTracciato(e)) return 0;
            _ent = e;
            _asse = new Asse(e.Vertices, Chiusa(e));
            _gruppi.Clear();
            _caricamento = true;
            try
            {
                if (e.Dictionaries.TryGetValue(DIZ_DATI, out List<Item> dati)) Archivio.Leggi(this, dati);
                else
                {
                    // A polyline marked as an alignment by its application data only: name, internal name, kind.
                    List<Item> x = e.GetXData(APP) ?? new List<Item>();
                    setDato(new DatoMgd((int)DatiTracciato.NOMETRACCIATO) { stringa = x.Get(1000) as string ?? e.Handle });
                    setDato(new DatoMgd((int)DatiTracciato.NOMETRACCIATOINTERNO) { stringa = x.Get(1000, 1) as string ?? "TR" + e.Handle });
                    setDato(new DatoMgd((int)DatiTracciato.DATO_TIPO_TRACCIATO) { intero = x.Get(1070) is object k ? Convert.ToInt32(k) : 2 });
                }
                foreach (var kv in e.Dictionaries.Where(d => d.Key.StartsWith(DIZ_GRUPPO, StringComparison.OrdinalIgnoreCase)))
                {
                    if (int.TryParse(kv.Key.Substring(DIZ_GRUPPO.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out int code))
                        Aggancia(code, Archivio.LeggiGruppo(kv.Value, code));
                }
            }
            finally { _caricamento = false; }
            return 1;
        }

        public override bool isValido() => _ent != null && !_ent.Erased;

        public IEntityIDMgd getEntityID() => Archivio.Id(_ent);

        // ---- data ----

        private double ProgIniziale
        {
            get
            {
                var d = new DatoMgd();
                return base.getDato((int)Geometria.PROGRESSIVA_INIZIALE, d) != 0 ? d.reale : 0;
            }
        }

        private double Lunghezza => _asse?.Lunghezza ?? 0;

        public int getDato(DatoMgd dato) => getDato(dato.tipo, dato);

        /// <summary>The stored values, and from the axis: 22154 end chainage, 22155 length, 22159/22160 start/end point.</summary>
        public override int getDato(int tipo_dato, DatoMgd datoMgd)
        {
            if (_asse == null) return base.getDato(tipo_dato, datoMgd);
            switch (tipo_dato)
            {
                case (int)Geometria.PROGRESSIVA_INIZIALE: datoMgd.reale = ProgIniziale; break;
                case (int)Geometria.PROGRESSIVA_FINALE: datoMgd.reale = ProgIniziale + Lunghezza; break;
                case (int)Geometria.LUNGHEZZA: datoMgd.reale = Lunghezza; break;
                case (int)Geometria.PUNTO_INIZIO: datoMgd.punto = _asse.PuntoA(0, out _); break;
                case (int)Geometria.PUNTO_FINE: datoMgd.punto = _asse.PuntoA(Lunghezza, out _); break;
                default: return base.getDato(tipo_dato, datoMgd);
            }
            datoMgd.tipo = tipo_dato;
            return (int)DatoMgd.RES.VALIDAZIONE_OK;
        }

        public override int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            int r = base.setDato(dato, ricalcola_tutto);
            Salva();
            return r;
        }

        public int getTipoTracciato()
        {
            var d = new DatoMgd();
            return base.getDato((int)DatiTracciato.DATO_TIPO_TRACCIATO, d) != 0 ? d.intero : (int)ITracciato.TipoTracciato.TRACCIATO_STRADALE;
        }

        private string Stringa(int code)
        {
            var d = new DatoMgd();
            return base.getDato(code, d) != 0 ? d.stringa ?? "" : "";
        }

        internal string NomeInterno => Stringa((int)DatiTracciato.NOMETRACCIATOINTERNO);

        internal string Nome => Stringa((int)DatiTracciato.NOMETRACCIATO);

        /// <summary>Writes the data and the groups back to the entity (extension dictionary and xdata).</summary>
        internal void Salva()
        {
            if (_ent == null || _caricamento) return;
            _ent.Dictionaries[DIZ_DATI] = Archivio.Scrivi(this, CodiciImpostati);
            foreach (var kv in _gruppi) _ent.Dictionaries[DIZ_GRUPPO + kv.Key.ToString(CultureInfo.InvariantCulture)] = Archivio.ScriviGruppo(kv.Value);
            int tipo = getTipoTracciato();
            _ent.SetXData(APP, new List<Item> { new Item(1000, Nome), new Item(1000, NomeInterno), new Item(1070, tipo) });
            _ent.SetXData(tipo == 0 ? APP_FERROVIA : APP_STRADA, new List<Item> { new Item(1000, NomeInterno) });
            _ent.SetXData(tipo == 0 ? APP_STRADA : APP_FERROVIA, null);
        }

        // ---- groups ----

        public IGroup getGroup(ITracciatoFactoryMgd.TypeGroup tipo) => getGroup((int)tipo);

        /// <summary>The alignment's group of this kind (an empty one when it has none yet); changes to it are kept.</summary>
        public IGroup getGroup(int tipo)
        {
            if (!_gruppi.TryGetValue(tipo, out IGroup g))
            {
                g = new GruppoCD(DescrizioneGruppo(tipo), tipo);
                Aggancia(tipo, g);
            }
            return g;
        }

        /// <summary>Sets the group of the kind g.getTipo() to a copy of g.</summary>
        public int setContainer(IGroup gruppo)
        {
            if (gruppo == null) return 0;
            int tipo = gruppo.getTipo();
            if (_gruppi.TryGetValue(tipo, out IGroup vecchio)) Sgancia(vecchio);
            IGroup g = gruppo.getCopia() as IGroup;
            if (g == null) return 0;
            if (g.CDObjectFactory == null) g.CDObjectFactory = new CDEngineeringFactory();
            Aggancia(tipo, g);
            Salva();
            return 1;
        }

        private void Aggancia(int tipo, IGroup g)
        {
            _gruppi[tipo] = g;
            g.RecordAdded += GruppoCambiato;
            g.RecordChanged += GruppoCambiato;
            g.RecordRemoved += GruppoCambiato;
        }

        private void Sgancia(IGroup g)
        {
            g.RecordAdded -= GruppoCambiato;
            g.RecordChanged -= GruppoCambiato;
            g.RecordRemoved -= GruppoCambiato;
        }

        private void GruppoCambiato(object sender, Quatania.GenericForms.DatiTableEventArgs e) => Salva();

        private static string DescrizioneGruppo(int tipo)
        {
            foreach (var n in Enum.GetValues(typeof(ITracciatoFactoryMgd.TypeGroup)))
                if ((int)n == tipo) return n.ToString();
            if (tipo == (int)CDTRACCIATO.SPAZILONGITUDINALI) return "SPAZILONGITUDINALI";
            return Enum.IsDefined(typeof(ICDObjectMgd.CdIstanceTypes), tipo) ? ((ICDObjectMgd.CdIstanceTypes)tipo).ToString() : "";
        }

        /// <summary>The chart procedure of a group: the superelevation (1500) for the main development (1548), the widenings
        /// (1502) for the margins (1549), else the group itself; one series per value column of its members along the
        /// chainage. Returns 0 (none added) while the group has no members.</summary>
        public int getIProcedures(ITracciatoFactoryMgd.TypeGroup tipo, ArrayList procedure, int flag, StringBuilder errori)
        {
            int codice = tipo == ITracciatoFactoryMgd.TypeGroup.PREGIUDICATI_SVILUPPO_PRINCIPALE ? (int)ITracciatoFactoryMgd.TypeGroup.CALCROT_CONFIGURAZIONI
                : tipo == ITracciatoFactoryMgd.TypeGroup.PREGIUDICATI_MARGINI ? (int)ITracciatoFactoryMgd.TypeGroup.CALCROT_ADEGUAMENTI : (int)tipo;
            if (!_gruppi.TryGetValue(codice, out IGroup g) || !g.Cast<IGroupMember>().Any()) return 0;
            var p = new Procedura(g.getDescrizioneTipo());
            var colori = new[] { Color.Blue, Color.Red, Color.Green, Color.Magenta };
            foreach (var (col, descrizione, valore) in CDEngineeringFactory.Colonne(codice).Where(c => c.Item1 != (int)Geometria.PROGRESSIVA && c.Item3 == DatoMgd.tipi.REALE))
            {
                var serie = new ChartSerie(descrizione, colori[p.Series.Count % colori.Length]);
                foreach (IGroupMember m in g)
                {
                    DatoMgd pr = new DatoMgd(), v = new DatoMgd();
                    if (m.getDato((int)Geometria.PROGRESSIVA, pr) != 0 && m.getDato(col, v) != 0) serie.Points.Add(new KeyValuePair<double, double>(pr.reale, v.reale));
                }
                p.Aggiungi(serie);
            }
            procedure.Add(p);
            return 1;
        }

        /// <summary>An edit made on one of the alignment's groups (grid events, standard changes): the groups are written back.</summary>
        public int gestisciEvento(int richiedente, int evento, EventArgs args)
        {
            Salva();
            return 1;
        }

        /// <summary>Rebuilds a group from the axis: members (22150 chainage; on an arc 22152 radius and 22151 turn, +1 left,
        /// -1 right) where its values change along the axis, and one at the start of every other axis element and at the end.
        /// The superelevation (1500) gives the crossfalls 22004/22005 (% falling outwards): on straights the alignment's
        /// (22004/22005); on an arc q*Rmin/R between those and q (22008/22009 the greatest crossfall, 22152 the least radius
        /// of the standard), turned to the inside of the curve. The widenings (1502) give 22043/22040 = 45/R on arcs, 0 on
        /// straights (D.M. 5/11/2001). Between a straight and an arc the values run linearly along the straight, ending
        /// (starting) at the arc, over dq*V/18 m (dq the greatest change of crossfall in %, V the standard's least speed
        /// 22302 in km/h: an edge B m from the axis rises at most 18*B/V % against it), at most half the straight; between
        /// two arcs half on each. Members already at a chainage are kept, with the values computed.</summary>
        public int CalcolaContainer(int tipo, object arg)
        {
            if (_asse == null) return 0;
            IGroup g = getGroup(tipo);
            var vecchi = new List<KeyValuePair<double, ICDObjectMgd>>();
            foreach (IGroupMember m in g)
            {
                var d = new DatoMgd();
                m.getDato((int)Geometria.PROGRESSIVA, d);
                vecchi.Add(new KeyValuePair<double, ICDObjectMgd>(Math.Round(d.reale, 6), m.getContenuto().getCopia()));
            }
            foreach (IGroupMember m in g.Cast<IGroupMember>().ToList()) g.Remove(m);
            var codici = tipo == (int)ITracciatoFactoryMgd.TypeGroup.CALCROT_CONFIGURAZIONI ? new[] { (int)Piattaforma.PENDENZATRASVERSALESX, (int)Piattaforma.PENDENZATRASVERSALEDX }
                : tipo == (int)ITracciatoFactoryMgd.TypeGroup.CALCROT_ADEGUAMENTI ? new[] { (int)Piattaforma.ALLARGAMENTO_TOTALE_SX_E, (int)Piattaforma.ALLARGAMENTO_TOTALE_DX_E } : new int[0];
            // The axis elements: start, end, radius, turn, the group's values and the crossfalls (for the runs).
            var el = new List<(double I, double F, double R, int Verso, double[] Val, double[] Q)>();
            for (int i = 0; i < _asse.Segmenti; i++)
            {
                double r = _asse.Raggio(i, out int verso);
                double[] q = Pendenze(r, verso);
                if (_asse.InizioVertice(i + 1) - _asse.InizioVertice(i) > 1e-9)
                    el.Add((_asse.InizioVertice(i), _asse.InizioVertice(i + 1), r, verso, codici.Length == 0 ? new double[0] : tipo == (int)ITracciatoFactoryMgd.TypeGroup.CALCROT_CONFIGURAZIONI ? q : new[] { r > 0 ? 45 / r : 0, r > 0 ? 45 / r : 0 }, q));
            }
            // The run at the end of each element (on it, b) and at the start of the next (a).
            var a = new double[el.Count + 1];
            var b = new double[el.Count];
            double v = Reale((int)Dinamica.VELOCITAMINIMA);
            for (int i = 0; i + 1 < el.Count; i++)
            {
                if (el[i].Val.SequenceEqual(el[i + 1].Val)) continue;
                double l = Math.Max(Math.Abs(el[i].Q[0] - el[i + 1].Q[0]), Math.Abs(el[i].Q[1] - el[i + 1].Q[1])) * v / 18;
                double li = el[i].F - el[i].I, lj = el[i + 1].F - el[i + 1].I;
                if (el[i].R == 0 && el[i + 1].R > 0) b[i] = Math.Min(l, li / 2);
                else if (el[i].R > 0 && el[i + 1].R == 0) a[i + 1] = Math.Min(l, lj / 2);
                else { b[i] = Math.Min(l / 2, li / 2); a[i + 1] = Math.Min(l / 2, lj / 2); }
            }
            for (int i = 0; i < el.Count; i++)
            {
                Riga(g, vecchi, tipo, el[i].I + a[i], el[i].R, el[i].Verso, codici, el[i].Val);
                if (i + 1 == el.Count || b[i] > 0 || a[i + 1] > 0 || !el[i].Val.SequenceEqual(el[i + 1].Val))
                    Riga(g, vecchi, tipo, el[i].F - b[i], el[i].R, el[i].Verso, codici, el[i].Val);
            }
            Salva();
            return 1;
        }

        /// <summary>The crossfalls (left, right) of an element of radius r (0 a straight) and turn.</summary>
        private double[] Pendenze(double r, int verso)
        {
            double sx = Reale((int)Piattaforma.PENDENZATRASVERSALESX), dx = Reale((int)Piattaforma.PENDENZATRASVERSALEDX);
            if (r == 0) return new[] { sx, dx };
            double rmin = Reale((int)Geometria.RAGGIO);
            double qsx = Reale((int)Piattaforma.SOPRAELEVAZIONESX), qdx = Reale((int)Piattaforma.SOPRAELEVAZIONEDX);
            double isx = Math.Max(sx, Math.Min(qsx, qsx * rmin / r)), idx = Math.Max(dx, Math.Min(qdx, qdx * rmin / r));
            // A left turn falls to the left: the left side outwards, the right side towards the axis.
            return verso > 0 ? new[] { isx, -idx } : new[] { -isx, idx };
        }

        /// <summary>Adds a member at a chainage (from the start of the axis): one of the old members there, else a new one.</summary>
        private void Riga(IGroup g, List<KeyValuePair<double, ICDObjectMgd>> vecchi, int tipo, double s, double r, int verso, int[] codici, double[] valori)
        {
            double prog = ProgIniziale + s;
            int k = vecchi.FindIndex(x => x.Key == Math.Round(prog, 6));
            ICDObjectMgd c = k >= 0 ? vecchi[k].Value : CDEngineeringFactory.allocaICDObject(tipo);
            if (k >= 0) vecchi.RemoveAt(k);
            c.setDato(new DatoMgd((int)Geometria.PROGRESSIVA) { reale = prog });
            if (r > 0)
            {
                c.setDato(new DatoMgd((int)Geometria.RAGGIO) { reale = r });
                c.setDato(new DatoMgd((int)Geometria.VERSOCURVA) { intero = verso });
            }
            for (int i = 0; i < codici.Length; i++) c.setDato(new DatoMgd(codici[i]) { reale = valori[i] });
            g.addRiferimento(c, null);
        }

        // ---- chainage geometry ----

        /// <summary>The chainage of the point's projection on the axis; 0 when the point is beside neither end of it.</summary>
        public int getDatiSuPunto(IPoint3DMgd punto, ref double prog)
        {
            double o = 0, dir = 0, an = 0;
            return getDatiSuPunto(punto, ref prog, ref o, null, ref dir, null, ref an);
        }

        /// <summary>The projection of the point on the axis: its chainage, the side offset (positive to the right), the foot,
        /// the direction of the axis there (the local x axis, radians), the unit left normal and its direction (local y).
        /// Returns 0 when the point lies beyond an end of the axis (the values are those of that end).</summary>
        public int getDatiSuPunto(IPoint3DMgd punto, ref double prog, ref double offset, Point3DMgd piede, ref double direzione, Point3DMgd normale, ref double angoloNormale)
        {
            Point3DMgd p = Archivio.Punto(punto);
            if (_asse == null || p == null || !_asse.Proietta(p, false, out double s, out Point3DMgd f, out double dist, out double off)) return 0;
            _asse.PuntoA(s, out double dir);
            prog = ProgIniziale + s;
            offset = off;
            direzione = dir;
            angoloNormale = dir + Math.PI / 2;
            if (piede != null) { piede.x = f.x; piede.y = f.y; piede.z = f.z; }
            if (normale != null) { normale.x = Math.Cos(angoloNormale); normale.y = Math.Sin(angoloNormale); normale.z = 0; }
            // Beyond an end: the point is not square to the axis there.
            double ex = p.x - f.x, ey = p.y - f.y;
            bool fuori = (s <= 1e-9 || s >= Lunghezza - 1e-9) && Math.Abs(ex * Math.Cos(dir) + ey * Math.Sin(dir)) > 1e-6;
            return fuori ? 0 : 1;
        }

        /// <summary>The point of the axis at a chainage, the direction there (radians, anticlockwise from X), the unit left
        /// normal (when asked) and its direction. Returns 0 outside the chainage range (the values are those of the nearer end).</summary>
        public int getDatiAProg(double prog, Point3DMgd punto, ref double direzione, IPoint3DMgd normale, ref double angoloNormale)
        {
            int r = getDatiAProg(prog, punto, out double dir, Archivio.Punto(normale), out double an);
            direzione = dir;
            angoloNormale = an;
            return r;
        }

        public int getDatiAProg(double prog, Point3DMgd punto, out double direzione, Point3DMgd normale, out double angoloNormale)
        {
            direzione = 0;
            angoloNormale = 0;
            if (_asse == null) return 0;
            double s = prog - ProgIniziale;
            Point3DMgd p = _asse.PuntoA(s, out direzione);
            angoloNormale = direzione + Math.PI / 2;
            if (punto != null) { punto.x = p.x; punto.y = p.y; punto.z = p.z; }
            if (normale != null) { normale.x = Math.Cos(angoloNormale); normale.y = Math.Sin(angoloNormale); normale.z = 0; }
            return s < -1e-9 || s > Lunghezza + 1e-9 ? 0 : 1;
        }

        // ---- drawing ----

        /// <summary>Redraws what the alignment shows besides its axis, in plain entities on layer CD-PX-TRACCIATO tagged with
        /// the CD-C_TRACCIATO_DIS application data: the start and end chainage labels, and a tick across the axis with a label
        /// at the chainage (22150) of every member of its groups. Returns the number of entities drawn.</summary>
        public int aggiornaDisegno()
        {
            if (!isValido()) return 0;
            Salva();
            Cancella("ASSE");
            int n = 0;
            n += Etichetta(ProgIniziale, Nome + " " + ProgIniziale.ToString("F3", CultureInfo.InvariantCulture), "ASSE");
            n += Etichetta(ProgIniziale + Lunghezza, (ProgIniziale + Lunghezza).ToString("F3", CultureInfo.InvariantCulture), "ASSE");
            foreach (var kv in _gruppi)
            {
                foreach (IGroupMember m in kv.Value)
                {
                    var d = new DatoMgd();
                    if (m.getDato((int)Geometria.PROGRESSIVA, d) == 0) continue;
                    n += Etichetta(d.reale, kv.Value.getDescrizioneTipo() + " " + d.reale.ToString("F3", CultureInfo.InvariantCulture), "ASSE");
                }
            }
            return n;
        }

        /// <summary>Redraws the carriageway edges: polylines left and right of the axis at the widths of the alignment
        /// (22010 LARGHEZZASX / 22011 LARGHEZZADX) plus the widenings of group 1502 (22043 ALLARGAMENTO_TOTALE_SX_E /
        /// 22040 ALLARGAMENTO_TOTALE_DX_E, linear between chainages). Sides with no width are not drawn.</summary>
        public int aggiornaDisegnoAltro(int a, int b, int richiedente)
        {
            if (!isValido()) return 0;
            Cancella("CIGLI");
            int n = 0;
            foreach (int lato in new[] { -1, 1 })
            {
                double base_ = Reale(lato < 0 ? (int)Piattaforma.LARGHEZZASX : (int)Piattaforma.LARGHEZZADX);
                int codAll = lato < 0 ? (int)Piattaforma.ALLARGAMENTO_TOTALE_SX_E : (int)Piattaforma.ALLARGAMENTO_TOTALE_DX_E;
                var allargamenti = new List<KeyValuePair<double, double>>();
                if (_gruppi.TryGetValue((int)ITracciatoFactoryMgd.TypeGroup.CALCROT_ADEGUAMENTI, out IGroup g))
                {
                    foreach (IGroupMember m in g)
                    {
                        DatoMgd p = new DatoMgd(), v = new DatoMgd();
                        if (m.getDato((int)Geometria.PROGRESSIVA, p) != 0 && m.getDato(codAll, v) != 0) allargamenti.Add(new KeyValuePair<double, double>(p.reale, v.reale));
                    }
                }
                allargamenti = allargamenti.OrderBy(x => x.Key).ToList();
                var vertici = new List<Vertex>();
                bool qualcosa = false;
                int passi = Math.Max(1, (int)Math.Ceiling(Lunghezza / 1.0));
                for (int i = 0; i <= passi; i++)
                {
                    double s = Lunghezza * i / passi;
                    double w = base_ + Interpola(allargamenti, ProgIniziale + s);
                    if (Math.Abs(w) > 1e-9) qualcosa = true;
                    Point3DMgd p = _asse.PuntoA(s, out double dir);
                    // Right side (lato 1) is at dir - 90 degrees.
                    double an = dir - lato * Math.PI / 2;
                    vertici.Add(new Vertex(new Point3DMgd(p.x + w * Math.Cos(an), p.y + w * Math.Sin(an), p.z)));
                }
                if (!qualcosa) continue;
                var e = new Entity("LWPOLYLINE") { Vertices = vertici };
                e.Layer = "CD-PX-CIGLI";
                _ent.Drawing.Add(e);
                e.SetXData(APP_DISEGNO, new List<Item> { new Item(1000, NomeInterno), new Item(1000, "CIGLI"), new Item(1070, lato) });
                n++;
            }
            return n;
        }

        private double Reale(int code)
        {
            var d = new DatoMgd();
            return base.getDato(code, d) != 0 ? d.reale : 0;
        }

        /// <summary>The value at x, linear between the points (in chainage order; two at one chainage: a step there).</summary>
        private static double Interpola(List<KeyValuePair<double, double>> punti, double x)
        {
            if (punti.Count == 0) return 0;
            if (x <= punti[0].Key) return punti[0].Value;
            for (int i = 1; i < punti.Count; i++)
            {
                if (x <= punti[i].Key && punti[i].Key > punti[i - 1].Key)
                    return punti[i - 1].Value + (punti[i].Value - punti[i - 1].Value) * (x - punti[i - 1].Key) / (punti[i].Key - punti[i - 1].Key);
            }
            return punti[punti.Count - 1].Value;
        }

        private void Cancella(string cosa)
        {
            Drawing db = _ent.Drawing;
            foreach (Entity e in db.Entities.ToList())
            {
                List<Item> x = e.GetXData(APP_DISEGNO);
                if (x != null && (x.Get(1000) as string) == NomeInterno && (x.Get(1000, 1) as string) == cosa) db.Erase(e);
            }
        }

        private int Etichetta(double prog, string testo, string cosa)
        {
            Point3DMgd p = _asse.PuntoA(prog - ProgIniziale, out double dir);
            double an = dir - Math.PI / 2;
            Drawing db = _ent.Drawing;
            var tick = new Entity("LINE");
            tick.Data.Set(10, new Point3DMgd(p.x - Math.Cos(an), p.y - Math.Sin(an), p.z));
            tick.Data.Set(11, new Point3DMgd(p.x + Math.Cos(an), p.y + Math.Sin(an), p.z));
            tick.Layer = "CD-PX-TRACCIATO";
            db.Add(tick);
            var t = new Entity("TEXT");
            t.Data.Set(10, new Point3DMgd(p.x + 1.5 * Math.Cos(an), p.y + 1.5 * Math.Sin(an), p.z));
            t.Data.Set(40, 1.0);
            t.Data.Set(1, testo);
            t.Data.Set(50, an * 180 / Math.PI);
            t.Layer = "CD-PX-TRACCIATO";
            db.Add(t);
            foreach (Entity e in new[] { tick, t })
                e.SetXData(APP_DISEGNO, new List<Item> { new Item(1000, NomeInterno), new Item(1000, cosa), new Item(1040, prog) });
            return 2;
        }

        // ---- title blocks and sections ----

        /// <summary>The title block of the alignment's longitudinal profile; one that is not valid (isValido false) when the
        /// drawing holds none.</summary>
        public IGestioneOggettoMgd getCartiglioProfilo()
        {
            var c = new Cartiglio();
            Entity e = Cartiglio.Trova(_ent?.Drawing ?? Drawing.Current, Cartiglio.PROFILO, NomeInterno, null);
            if (e != null) c.Carica(e);
            return c;
        }

        /// <summary>Fills the sections object with the alignment's plan sections (lines across the axis tagged CD-C_SEZIONEPLAN).</summary>
        public int caricaSezioniPlanimetriche(ISezioniMgd sezioni)
        {
            if (!(sezioni is Sezioni s) || !isValido()) return 0;
            s.Carica(this);
            return 1;
        }
    }
}
