// Stands in for the native survey engine's field book (CTO_Rilievo): reads and writes the book, computes and draws the points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CDTOPOGRAFIA_MGD;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace CDTopografia
{
    /// <summary>
    /// The field book, kept as text lines "PN;name;E;N;Q" (known point), "ST;name;station height;code;note" (station) and
    /// "LE;name;code;prism height;horizontal direction;zenith angle;slope distance;note" (reading of the last station);
    /// angles in gon. Any other value a record holds follows as "code=real/integer/flag/text"; the other groups are lines
    /// of such fields after their tag (PT points, AL alignments, SG GPS stations, LV levelling, LN lines, PL traverses,
    /// CO contours; SQ squares, LG GPS readings and VX vertices belong to the record above them; PC calculation
    /// parameters, DP Pregeo general data). The calculation places each station on a known or computed point of its name, orients it on the
    /// first reading of a point already known, and computes its readings by polar coordinates.
    /// </summary>
    public class CtoRilievo : CtoDati, ITO_Rilievo
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly ICDFactory f;
        readonly CDGroup stazioni, allineamenti, stazioniGps, livellazioni, punti, puntiDis, risultati, puntiNoti, poligonali,
            linee, contorni, messaggi, mutueDistanze, elencoPuntiPlc, elencoCodici, vistoDa;
        readonly CtoDatiAmbientali datiAmb;
        readonly CtoDatiPregeo pregeo = new CtoDatiPregeo();
        readonly CtoImpostazioniGenerali impGen = new CtoImpostazioniGenerali();
        readonly CtoImpostazioniDisegno impDis = new CtoImpostazioniDisegno();
        readonly CtoParametriCalcolo parCalc = new CtoParametriCalcolo();
        readonly CtoGenAuto genAuto = new CtoGenAuto();
        string file = "";

        public CtoRilievo(ICDFactory factory) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_RILIEVO_MGD, "Rilievo", typeof(RILIEVO))
        {
            f = factory;
            stazioni = Gruppo("Stazioni", RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONE_MGD, f);
            allineamenti = Gruppo("Allineamenti", RILIEVO_FACTORY_ENUM.IS_CTO_ALLINEAMENTO_MGD, f);
            stazioniGps = Gruppo("Stazioni GPS", RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONEGPS_MGD, f);
            livellazioni = Gruppo("Livellazione", RILIEVO_FACTORY_ENUM.IS_CTO_LIVELLAZIONE_MGD, f);
            punti = Gruppo("Coordinate", RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD, f);
            puntiDis = Gruppo("Punti disegno", RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD, f);
            risultati = Gruppo("Risultati", RILIEVO_FACTORY_ENUM.IS_CTO_RISULTATO_CALCOLO_MGD, f);
            puntiNoti = Gruppo("Punti noti", RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_NOTO_MGD, f);
            poligonali = Gruppo("Poligonali", RILIEVO_FACTORY_ENUM.IS_CTO_POLIGONALE_MGD, f);
            linee = Gruppo("Linee", RILIEVO_FACTORY_ENUM.IS_CTO_LINEA_MGD, f);
            contorni = Gruppo("Contorni", RILIEVO_FACTORY_ENUM.IS_CTO_CONTORNO_MGD, f);
            messaggi = Gruppo("Messaggi", RILIEVO_FACTORY_ENUM.IS_CTO_REPORT_MGD, f);
            mutueDistanze = Gruppo("Mutue distanze", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_MD_MGD, f);
            elencoPuntiPlc = Gruppo("Elenco punti", RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD, f);
            elencoCodici = Gruppo("Elenco codici", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_CODICI_MGD, f);
            vistoDa = Gruppo("Visto da", RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONE_MGD, f);
            datiAmb = new CtoDatiAmbientali(f);
        }

        static double D(string s) => string.IsNullOrWhiteSpace(s) ? 0 : double.Parse(s, Inv);
        static string S(double v) => v.ToString("0.0000", Inv);
        static CtoDati Nuovo(CDGroup g) => (CtoDati)((IGroupMember)g.addNew(null)).getContenuto();

        void Svuota()
        {
            foreach (CDGroup g in new[] { stazioni, puntiNoti, punti, messaggi }.Concat(Gruppi().Select(t => t.g)))
                foreach (IDatiRecord r in g) g.Remove(r);
        }

        (string tag, CDGroup g)[] Gruppi() => new[] { ("PT", punti), ("AL", allineamenti), ("SG", stazioniGps), ("LV", livellazioni), ("LN", linee), ("PL", poligonali), ("CO", contorni) };

        /// <summary>The records a record holds (readings, squares, GPS readings, vertices) and their tag.</summary>
        static (string tag, CDGroup g) Figli(object d) =>
            d is CtoStazione s ? ("LE", (CDGroup)s.getLetture()) : d is CtoAllineamento a ? ("SQ", (CDGroup)a.getSquadri())
            : d is CtoStazioneGps g ? ("LG", (CDGroup)g.getLettureGps()) : d is CtoLinea l ? ("VX", (CDGroup)l.getVertici_linea())
            : d is CtoPoligonale p ? ("VX", (CDGroup)p.getVertici_poligonale()) : d is CtoContorno c ? ("VX", (CDGroup)c.getVertici_contorno()) : (null, null);

        /// <summary>The values held as "code=real/integer/flag/text", less the codes written in place.</summary>
        static IEnumerable<string> Campi(CtoDati d, params int[] fissi)
        {
            var codici = new System.Collections.ArrayList();
            d.getCodici(codici);
            foreach (DatoMgd c in codici)
            {
                DatoMgd v = new DatoMgd();
                if (!fissi.Contains(c.intero) && d.getDato(c.intero, v) != 0)
                    yield return c.intero + "=" + v.reale.ToString("R", Inv) + "/" + v.intero + "/" + (v.booleano ? 1 : 0) + "/" + v.stringa;
            }
        }

        static void Leggi(CtoDati d, IEnumerable<string> campi)
        {
            foreach (string c in campi)
            {
                string[] v = c.Split(new[] { '=' }, 2);
                string[] x = v.Length == 2 ? v[1].Split(new[] { '/' }, 4) : new string[0];
                if (x.Length == 4 && int.TryParse(v[0], out int codice))
                    d.setDato(new DatoMgd(codice) { reale = D(x[0]), intero = int.Parse(x[1], Inv), booleano = x[2] == "1", stringa = x[3] });
            }
        }

        public void Inizializza(ITO_Strumenti strumenti) => Svuota();

        public void LeggiFileRilievo(string path, ITO_Strumenti strumenti)
        {
            Svuota();
            file = path;
            CtoStazione st = null;
            CtoDati padre = null;
            foreach (string riga in File.ReadAllLines(path))
            {
                string[] c = riga.Split(';');
                string v(int i) => i < c.Length ? c[i].Trim() : "";
                var gruppo = Gruppi().FirstOrDefault(t => t.tag == v(0)).g;
                if (gruppo != null || v(0) == "SQ" || v(0) == "LG" || v(0) == "VX")
                {
                    CDGroup g = gruppo ?? Figli(padre).g;
                    if (g == null) throw new InvalidDataException(path + ": no record above " + riga);
                    CtoDati r = Nuovo(g);
                    Leggi(r, c.Skip(1));
                    if (gruppo != null) padre = r;
                    continue;
                }
                switch (v(0))
                {
                    case "PC":
                        Leggi(parCalc, c.Skip(1));
                        break;
                    case "DP":
                        Leggi(pregeo, c.Skip(1));
                        break;
                    case "PN":
                        CtoDati pn = Nuovo(puntiNoti);
                        pn.Imposta((int)PUNTO_NOTO_05.PN_NOME, v(1));
                        pn.Imposta((int)PUNTO_NOTO_05.PN_X, D(v(2)));
                        pn.Imposta((int)PUNTO_NOTO_05.PN_Y, D(v(3)));
                        pn.Imposta((int)PUNTO_NOTO_05.PN_Z, D(v(4)));
                        Leggi(pn, c.Skip(5));
                        break;
                    case "ST":
                        st = (CtoStazione)Nuovo(stazioni);
                        st.Imposta((int)STAZIONE_01.ST_NOME, v(1));
                        st.Imposta((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO, D(v(2)));
                        st.Imposta((int)STAZIONE_01.ST_CODICE, v(3));
                        st.Imposta((int)STAZIONE_01.ST_NOTE, v(4));
                        Leggi(st, c.Skip(5));
                        break;
                    case "LE":
                        if (st == null) throw new InvalidDataException(path + ": reading before any station: " + riga);
                        CtoDati l = Nuovo((CDGroup)st.getLetture());
                        l.Imposta((int)LETTURA_02.LT_NOME, v(1));
                        l.Imposta((int)LETTURA_02.LT_CODICE, v(2));
                        l.Imposta((int)LETTURA_02.LT_ALTEZZA_PRISMA, D(v(3)));
                        l.Imposta((int)LETTURA_02.LT_AZIMUTH_DIRITTO, D(v(4)));
                        l.Imposta((int)LETTURA_02.LT_ZENITH_DIRITTO, D(v(5)));
                        l.Imposta((int)LETTURA_02.LT_DISTANZA_INCLINATA, D(v(6)));
                        l.Imposta((int)LETTURA_02.LT_NOTE, v(7));
                        Leggi(l, c.Skip(8));
                        break;
                }
            }
        }

        public void ScriviFileRilievoLLL(string path, int backup)
        {
            if (backup != 0 && File.Exists(path)) File.Copy(path, Path.ChangeExtension(path, ".bak"), true);
            var righe = new List<string>();
            foreach (IGroupMember m in puntiNoti)
            {
                CtoDati p = (CtoDati)m.getContenuto();
                righe.Add(string.Join(";", new[] { "PN", p.Testo((int)PUNTO_NOTO_05.PN_NOME), S(p.Reale((int)PUNTO_NOTO_05.PN_X)), S(p.Reale((int)PUNTO_NOTO_05.PN_Y)), S(p.Reale((int)PUNTO_NOTO_05.PN_Z)) }
                    .Concat(Campi(p, (int)PUNTO_NOTO_05.PN_NOME, (int)PUNTO_NOTO_05.PN_X, (int)PUNTO_NOTO_05.PN_Y, (int)PUNTO_NOTO_05.PN_Z))));
            }
            foreach (IGroupMember m in stazioni)
            {
                CtoStazione s = (CtoStazione)m.getContenuto();
                righe.Add(string.Join(";", new[] { "ST", s.Testo((int)STAZIONE_01.ST_NOME), S(s.Reale((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO)), s.Testo((int)STAZIONE_01.ST_CODICE), s.Testo((int)STAZIONE_01.ST_NOTE) }
                    .Concat(Campi(s, (int)STAZIONE_01.ST_NOME, (int)STAZIONE_01.ST_ALTEZZA_STRUMENTO, (int)STAZIONE_01.ST_CODICE, (int)STAZIONE_01.ST_NOTE))));
                foreach (IGroupMember ml in s.getLetture())
                {
                    CtoDati l = (CtoDati)ml.getContenuto();
                    righe.Add(string.Join(";", new[] { "LE", l.Testo((int)LETTURA_02.LT_NOME), l.Testo((int)LETTURA_02.LT_CODICE), S(l.Reale((int)LETTURA_02.LT_ALTEZZA_PRISMA)),
                        S(l.Reale((int)LETTURA_02.LT_AZIMUTH_DIRITTO)), S(l.Reale((int)LETTURA_02.LT_ZENITH_DIRITTO)), S(l.Reale((int)LETTURA_02.LT_DISTANZA_INCLINATA)), l.Testo((int)LETTURA_02.LT_NOTE) }
                        .Concat(Campi(l, (int)LETTURA_02.LT_NOME, (int)LETTURA_02.LT_CODICE, (int)LETTURA_02.LT_ALTEZZA_PRISMA, (int)LETTURA_02.LT_AZIMUTH_DIRITTO,
                            (int)LETTURA_02.LT_ZENITH_DIRITTO, (int)LETTURA_02.LT_DISTANZA_INCLINATA, (int)LETTURA_02.LT_NOTE))));
                }
            }
            foreach (var (tag, g) in Gruppi())
                foreach (IGroupMember m in g)
                {
                    righe.Add(string.Join(";", new[] { tag }.Concat(Campi((CtoDati)m.getContenuto()))));
                    var figli = Figli(m.getContenuto());
                    if (figli.g != null)
                        foreach (IGroupMember mf in figli.g)
                            righe.Add(string.Join(";", new[] { figli.tag }.Concat(Campi((CtoDati)mf.getContenuto()))));
                }
            righe.Add(string.Join(";", new[] { "PC" }.Concat(Campi(parCalc))));
            righe.Add(string.Join(";", new[] { "DP" }.Concat(Campi(pregeo))));
            File.WriteAllLines(path, righe);
            file = path;
            impGen.Imposta((int)IMPOSTAZIONI_GENERALI.IG_DATA_SALVATAGGIO, DateTime.Now.ToString("dd/MM/yyyy", Inv));
            impGen.Imposta((int)IMPOSTAZIONI_GENERALI.IG_ORA_SALVATAGGIO, DateTime.Now.ToString("HH:mm", Inv));
        }

        public int ScriviFileRilievoXML(string path, int backup)
        {
            ScriviFileRilievoLLL(path, backup);
            return 1;
        }

        /// <summary>The known and computed coordinates by point name.</summary>
        Dictionary<string, double[]> Noti()
        {
            var noti = new Dictionary<string, double[]>();
            foreach (IGroupMember m in puntiNoti)
            {
                CtoDati p = (CtoDati)m.getContenuto();
                noti[p.Testo((int)PUNTO_NOTO_05.PN_NOME)] = new[] { p.Reale((int)PUNTO_NOTO_05.PN_X), p.Reale((int)PUNTO_NOTO_05.PN_Y), p.Reale((int)PUNTO_NOTO_05.PN_Z) };
            }
            return noti;
        }

        void Messaggio(string testo) => Nuovo(messaggi).Imposta((int)REPORT.RE_DESCRIZIONE, testo);

        /// <summary>1 when every station could be placed and computed; else 0, with the reason in the messages.</summary>
        public int C_CALCOLA_RILIEVO(ITO_Strumenti strumenti)
        {
            // The points the readings give are computed again; a point no reading gives (added with its coordinates) is kept.
            var letti = new HashSet<string>(Letture().Select(x => x.l.Testo((int)LETTURA_02.LT_NOME)));
            foreach (IGroupMember r in punti) if (letti.Contains(((CtoDati)r.getContenuto()).Testo((int)PUNTO_07.PT_NOME))) punti.Remove(r);
            foreach (IDatiRecord r in messaggi) messaggi.Remove(r);
            Dictionary<string, double[]> coord = Noti();
            foreach (IGroupMember r in punti)
            {
                CtoPunto pt = (CtoPunto)r.getContenuto();
                if (!coord.ContainsKey(pt.Testo((int)PUNTO_07.PT_NOME))) coord[pt.Testo((int)PUNTO_07.PT_NOME)] = new[] { pt.getX(), pt.getY(), pt.getZ() };
            }
            var log = new List<string>();
            int esito = 1;
            foreach (IGroupMember ms in stazioni)
            {
                CtoStazione st = (CtoStazione)ms.getContenuto();
                string nome = st.Testo((int)STAZIONE_01.ST_NOME);
                double[] s;
                if (!coord.TryGetValue(nome, out s))
                {
                    Messaggio("Stazione " + nome + ": coordinate non note");
                    esito = 0;
                    continue;
                }
                double hs = st.Reale((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO);
                var letture = st.getLetture().Cast<IGroupMember>().Select(m => (CtoDati)m.getContenuto()).ToList();
                // Orientation: bearing to the first reading of a point already known, less its direction.
                double orient = 0;
                CtoDati rif = letture.FirstOrDefault(l => l.Testo((int)LETTURA_02.LT_NOME) != nome && coord.ContainsKey(l.Testo((int)LETTURA_02.LT_NOME)));
                if (rif != null)
                {
                    double[] t = coord[rif.Testo((int)LETTURA_02.LT_NOME)];
                    double az = Math.Atan2(t[0] - s[0], t[1] - s[1]) * 200 / Math.PI;
                    orient = az - rif.Reale((int)LETTURA_02.LT_AZIMUTH_DIRITTO);
                }
                st.Imposta((int)STAZIONE_01.ST_X, s[0]);
                st.Imposta((int)STAZIONE_01.ST_Y, s[1]);
                st.Imposta((int)STAZIONE_01.ST_Z, s[2]);
                st.Imposta((int)STAZIONE_01.ST_ORIENTAMENTO, orient);
                log.Add("STAZIONE " + nome + "  E " + S(s[0]) + "  N " + S(s[1]) + "  Q " + S(s[2]) + "  ORIENTAMENTO " + S(orient));
                foreach (CtoDati l in letture)
                {
                    string p = l.Testo((int)LETTURA_02.LT_NOME);
                    double dir = (l.Reale((int)LETTURA_02.LT_AZIMUTH_DIRITTO) + orient) * Math.PI / 200;
                    double zen = l.Reale((int)LETTURA_02.LT_ZENITH_DIRITTO) * Math.PI / 200;
                    double di = l.Reale((int)LETTURA_02.LT_DISTANZA_INCLINATA);
                    double dr = di * Math.Sin(zen), dz = di * Math.Cos(zen) + hs - l.Reale((int)LETTURA_02.LT_ALTEZZA_PRISMA);
                    double[] c = { s[0] + dr * Math.Sin(dir), s[1] + dr * Math.Cos(dir), s[2] + dz };
                    l.Imposta((int)LETTURA_02.LT_DISTANZA_RIDOTTA, dr);
                    l.Imposta((int)LETTURA_02.LT_DISLIVELLO, dz);
                    l.Imposta((int)LETTURA_02.LT_X, c[0]);
                    l.Imposta((int)LETTURA_02.LT_Y, c[1]);
                    l.Imposta((int)LETTURA_02.LT_Z, c[2]);
                    if (!coord.ContainsKey(p)) coord[p] = c;
                    if (punti.Cast<IGroupMember>().Any(m => ((CtoDati)m.getContenuto()).Testo((int)PUNTO_07.PT_NOME) == p)) continue;
                    CtoDati pt = Nuovo(punti);
                    pt.Imposta((int)PUNTO_07.PT_NOME, p);
                    pt.Imposta((int)PUNTO_07.PT_CODICE, l.Testo((int)LETTURA_02.LT_CODICE));
                    pt.Imposta((int)PUNTO_07.PT_NOTE, l.Testo((int)LETTURA_02.LT_NOTE));
                    pt.Imposta((int)PUNTO_07.PT_SIMBOLO, l.Testo((int)LETTURA_02.LT_SIMBOLO));
                    pt.Imposta((int)PUNTO_07.PT_X, coord[p][0]);
                    pt.Imposta((int)PUNTO_07.PT_Y, coord[p][1]);
                    pt.Imposta((int)PUNTO_07.PT_Z, coord[p][2]);
                    log.Add("  PUNTO " + p + "  E " + S(coord[p][0]) + "  N " + S(coord[p][1]) + "  Q " + S(coord[p][2]));
                }
            }
            impGen.Imposta((int)IMPOSTAZIONI_GENERALI.IG_IS_ELABORATO, esito == 1 ? "OK" : "");
            impGen.Imposta((int)IMPOSTAZIONI_GENERALI.IG_DATA_CALCOLO, DateTime.Now.ToString("dd/MM/yyyy", Inv));
            impGen.Imposta((int)IMPOSTAZIONI_GENERALI.IG_ORA_CALCOLO, DateTime.Now.ToString("HH:mm", Inv));
            if (file.Length > 0)
                File.WriteAllLines(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFileNameWithoutExtension(file) + ".LL6"), log);
            return esito;
        }

        public void C_ACCETTA_CALCOLO(int accetto) { }
        /// <summary>The mean elevation of the computed points into the Pregeo data (none computed: left as it is).</summary>
        public void C_CalcolaQuotaMedia() => Media(PUNTO_07.PT_Z, DATI_GENERALI_PREGEO.DG_PREGEO_QUOTA_MEDIA);

        /// <summary>The mean East of the computed points into the Pregeo data.</summary>
        public void C_CalcolaEstMedia() => Media(PUNTO_07.PT_X, DATI_GENERALI_PREGEO.DG_PREGEO_EST_MEDIA);

        void Media(PUNTO_07 coordinata, DATI_GENERALI_PREGEO media)
        {
            var valori = punti.Cast<IGroupMember>().Select(m => ((CtoDati)m.getContenuto()).Reale((int)coordinata)).ToList();
            if (valori.Count > 0) pregeo.Imposta((int)media, valori.Average());
        }
        public void C_CompEmpiricaPerReport() { }

        static readonly string[] Attributi = { "PUNTO0", "PUNTO1", "PUNTO4", "PUNTO5", "PUNTO6" };
        static readonly PUNTO_07[] CodiciAttributi = { PUNTO_07.PT_SIMBOLO, PUNTO_07.PT_NOME, PUNTO_07.PT_Z, PUNTO_07.PT_CODICE, PUNTO_07.PT_NOTE };

        /// <summary>Each computed point as 020's survey point, a CD-PX-PUNTO block (defined in the drawing), on layer CD-RIL-PUNTI,
        /// with its attributes PUNTO0 symbol, PUNTO1 name, PUNTO4 elevation, PUNTO5 code and PUNTO6 note.</summary>
        public void DisegnaRilievo()
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            ITableRecordIDMgd blocco;
            CADFactory.GetTableUtils().FindTableRecord(out blocco, (int)CADEnumMgd.Table.TableType.BLOCK, "CD-PX-PUNTO", null);
            foreach (IGroupMember m in punti)
            {
                CtoPunto p = (CtoPunto)m.getContenuto();
                IBlockRefIDMgd id;
                var blk = new CADDatoArrayMgd();
                blk.Add(10, new Point3DMgd(p.getX(), p.getY(), p.getZ()));
                blk.Add(8, "CD-RIL-PUNTI");
                if (eu.DrawBlockRef(out id, blocco, blk, null) != 1)
                {
                    CADFactory.GetGeneralUtils().Prompt("\nBlocco CD-PX-PUNTO non definito nel disegno.");
                    return;
                }
                var att = new CADDatoArrayMgd();
                att.Add(2);
                att.Add(1);
                id.GetAttributes(att);
                CADDatoArrayMgd tag = att.GetArray(2), val = att.GetArray(1);
                for (int i = 0; i < tag.GetCount(); i++)
                {
                    int a = Array.IndexOf(Attributi, tag[i].GetStringa());
                    if (a >= 0) val[i].Set(p.Testo((int)CodiciAttributi[a]));
                }
                id.SetAttributes(att);
            }
        }

        public void AggiornaPTR(int tipo, IDatiRecord member) { }
        public void AggiornaPTR_All() { }
        public void RinominaCatastale() { }
        /// <summary>Each group asked for kept in name order from now on: known points, points, stations, each station's readings,
        /// GPS stations, each GPS station's readings. sttesta and pftesta are not read.</summary>
        public void OrdinaLibretto(int ordpnoti, int ordcoord, int ordstaz, int ordlet, int ordstazGps, int ordletGps, int sttesta, int pftesta)
        {
            void Ordina(int chiedi, IGroup g, int nome) { if (chiedi != 0) g.setOrdinato(nome, ORDINAMENTO.CRESCENTE); }
            Ordina(ordpnoti, puntiNoti, (int)PUNTO_NOTO_05.PN_NOME);
            Ordina(ordcoord, punti, (int)PUNTO_07.PT_NOME);
            Ordina(ordstaz, stazioni, (int)STAZIONE_01.ST_NOME);
            Ordina(ordstazGps, stazioniGps, (int)STAZIONEGPS_021.SG_NOME);
            foreach (IGroupMember m in stazioni) Ordina(ordlet, ((CtoStazione)m.getContenuto()).getLetture(), (int)LETTURA_02.LT_NOME);
            foreach (IGroupMember m in stazioniGps) Ordina(ordletGps, ((CtoStazioneGps)m.getContenuto()).getLettureGps(), (int)LETTURAGPS_022.LG_NOME);
        }
        /// <summary>A point's code, symbol and note, as changed on its record, passed on to its readings (the calculation
        /// gives the point those of its reading); a known point or a point of no reading keeps them on its own record.</summary>
        public void PNT_AggiornaPunto(int daDisegno, IDatiRecord member)
        {
            CtoPunto p = (member as IGroupMember)?.getContenuto() as CtoPunto ?? member as CtoPunto;
            if (p == null) return;
            foreach (var (_, l) in Letture(p.Testo((int)PUNTO_07.PT_NOME)))
            {
                l.Imposta((int)LETTURA_02.LT_CODICE, p.Testo((int)PUNTO_07.PT_CODICE));
                l.Imposta((int)LETTURA_02.LT_SIMBOLO, p.Testo((int)PUNTO_07.PT_SIMBOLO));
                l.Imposta((int)LETTURA_02.LT_NOTE, p.Testo((int)PUNTO_07.PT_NOTE));
            }
        }

        /// <summary>Every station's readings, each with its station.</summary>
        List<(CtoStazione st, CtoDati l)> Letture() => stazioni.Cast<IGroupMember>().Select(m => (CtoStazione)m.getContenuto())
            .SelectMany(st => st.getLetture().Cast<IGroupMember>().Select(m => (st, (CtoDati)m.getContenuto()))).ToList();

        /// <summary>The readings of the point named nome, each with its station.</summary>
        IEnumerable<(CtoStazione st, CtoDati l)> Letture(string nome) => Letture().Where(x => x.l.Testo((int)LETTURA_02.LT_NOME) == nome);

        /// <summary>Makes l the reading of station s that gives the point c (E, N, Q) with prism height hp: computed back from
        /// the station's coordinates and the orientation the calculation found for it.</summary>
        static void Lettura(CtoStazione s, CtoDati l, double[] c, double hp)
        {
            double de = c[0] - s.Reale((int)STAZIONE_01.ST_X), dn = c[1] - s.Reale((int)STAZIONE_01.ST_Y);
            double dz = c[2] - s.Reale((int)STAZIONE_01.ST_Z) - s.Reale((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO) + hp;
            double dr = Math.Sqrt(de * de + dn * dn);
            double dir = Math.Atan2(de, dn) * 200 / Math.PI - s.Reale((int)STAZIONE_01.ST_ORIENTAMENTO);
            l.Imposta((int)LETTURA_02.LT_ALTEZZA_PRISMA, hp);
            l.Imposta((int)LETTURA_02.LT_AZIMUTH_DIRITTO, (dir % 400 + 400) % 400);
            l.Imposta((int)LETTURA_02.LT_ZENITH_DIRITTO, Math.Atan2(dr, dz) * 200 / Math.PI);
            l.Imposta((int)LETTURA_02.LT_DISTANZA_INCLINATA, Math.Sqrt(dr * dr + dz * dz));
        }

        /// <summary>A new point: with a station st, a reading of it computed back from the point's coordinates (prism height hp;
        /// with no elevation, on the line of sight), the point also made a station (instrument height hs) when isSt; with no
        /// station, a point with its coordinates that the calculation keeps.</summary>
        public void PNT_AggiungiPunto(ITO_Punto newPnt, IGroupMember st, IGroupMember stGps, IGroupMember all, double hp, double ha, double hs, int isSt, int isStGps, double lat, double lon, double elev, int daDisegno)
        {
            CtoPunto p = (CtoPunto)newPnt;
            CtoStazione s = st?.getContenuto() as CtoStazione;
            if (s != null)
            {
                CtoDati l = Nuovo((CDGroup)s.getLetture());
                foreach (var c in new[] { (LETTURA_02.LT_NOME, PUNTO_07.PT_NOME), (LETTURA_02.LT_CODICE, PUNTO_07.PT_CODICE), (LETTURA_02.LT_SIMBOLO, PUNTO_07.PT_SIMBOLO), (LETTURA_02.LT_NOTE, PUNTO_07.PT_NOTE) })
                    l.Imposta((int)c.Item1, p.Testo((int)c.Item2));
                bool quota = p.getDato((int)PUNTO_07.PT_Z, new DatoMgd()) != 0;
                Lettura(s, l, new[] { p.getX(), p.getY(), quota ? p.getZ() : s.Reale((int)STAZIONE_01.ST_Z) + s.Reale((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO) - hp }, hp);
                if (isSt != 0)
                {
                    CtoDati ns = Nuovo(stazioni);
                    ns.Imposta((int)STAZIONE_01.ST_NOME, p.Testo((int)PUNTO_07.PT_NOME));
                    ns.Imposta((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO, hs);
                }
            }
            punti.addNew(newPnt, null);
        }
        public void PNT_EliminaPunto(int daDisegno, IGroupMember Pnt) => punti.Remove(Pnt);

        /// <summary>The stations that read the point nomePnt, into getPNT_cambioStAll_VistoDa.</summary>
        public void PNT_LoadVistoDa_CambiaStAll(string nomePnt)
        {
            foreach (IDatiRecord r in vistoDa) vistoDa.Remove(r);
            foreach (CtoStazione st in Letture(nomePnt).Select(x => x.st).Distinct())
                vistoDa.addRiferimento(st, null);
        }

        /// <summary>Moves the reading of one point (isPuntoSingolo) or of the points given to the station VistoDa: the reading is
        /// computed from that station's coordinates and orientation with prism height hp, so the point keeps its coordinates.</summary>
        public void PNT_CambiaStAll(int isPuntoSingolo, string nomepunto, IGroup puntiMgd, IGroupMember VistoDa, double ha, double hp)
        {
            CtoStazione dest = VistoDa?.getContenuto() as CtoStazione;
            if (dest == null) return;
            var nomi = new HashSet<string>();
            if (isPuntoSingolo != 0) nomi.Add(nomepunto);
            else foreach (IGroupMember m in puntiMgd) nomi.Add(((CtoDati)m.getContenuto()).Testo((int)PUNTO_07.PT_NOME));
            // The points' coordinates as the last calculation gave them.
            var coord = punti.Cast<IGroupMember>().Select(m => (CtoPunto)m.getContenuto()).Where(p => nomi.Contains(p.Testo((int)PUNTO_07.PT_NOME)))
                .GroupBy(p => p.Testo((int)PUNTO_07.PT_NOME)).ToDictionary(g => g.Key, g => new[] { g.First().getX(), g.First().getY(), g.First().getZ() });
            foreach (IGroupMember ms in stazioni)
            {
                CtoStazione st = (CtoStazione)ms.getContenuto();
                if (st == dest) continue;
                foreach (IGroupMember ml in st.getLetture())
                {
                    CtoDati l = (CtoDati)ml.getContenuto();
                    if (!nomi.Contains(l.Testo((int)LETTURA_02.LT_NOME))) continue;
                    st.getLetture().Remove(ml);
                    string nome = l.Testo((int)LETTURA_02.LT_NOME);
                    Lettura(dest, l, coord.ContainsKey(nome) ? coord[nome] : new[] { l.Reale((int)LETTURA_02.LT_X), l.Reale((int)LETTURA_02.LT_Y), l.Reale((int)LETTURA_02.LT_Z) }, hp);
                    ((CDGroup)dest.getLetture()).addRiferimento(l, null);
                }
            }
        }

        public void PNT_GeneraLibretto(IGroup _stazioniMgd, double hp, bool isCreaStazionePuntoGPS) { }
        public void PNT_Trasformazioni_Rototralsazione() { }
        public void PNT_Trasformazioni_ProiezDal() { }
        public void PNT_Trasformazioni_ProiezNel() { }
        public int PNT_controlloTrasformazioni(int dal) => 0;
        public void LV_AggiornaLivellazioneLocale(int tipo, IDatiRecord member) { }
        public int LV_CalcolaQuoteDaAssegnate(int dettaglio) => 0;
        public void PLC_LoadElencoPunti() { }

        /// <summary>The station list for the traverse editor, every station except ultimo, each a vertex of its name (VX_VERTICE).</summary>
        public void PLC_LoadElencoStazioni(string ultimo)
        {
            foreach (IDatiRecord r in elencoPuntiPlc) elencoPuntiPlc.Remove(r);
            foreach (IGroupMember m in stazioni)
            {
                string nome = ((CtoDati)m.getContenuto()).Testo((int)STAZIONE_01.ST_NOME);
                if (nome == ultimo) continue;
                CtoVertice v = new CtoVertice();
                v.Imposta((int)VX_ID_VERTICE.VX_VERTICE, nome);
                elencoPuntiPlc.addRiferimento(v, null);
            }
        }

        public void LoadElencoCodici() { }
        /// <summary>For each pair of known points that were also read from a station (the book computed): the distance on the
        /// level from their known coordinates, the one from their surveyed coordinates (the first reading of each) and the
        /// difference, surveyed less known. The number of pairs.</summary>
        public int LoadMutueDistanze()
        {
            foreach (IDatiRecord r in mutueDistanze) mutueDistanze.Remove(r);
            Dictionary<string, double[]> noti = Noti();
            var rilevati = new Dictionary<string, double[]>();
            foreach (var (_, l) in Letture())
            {
                string n = l.Testo((int)LETTURA_02.LT_NOME);
                if (noti.ContainsKey(n) && !rilevati.ContainsKey(n)) rilevati[n] = new[] { l.Reale((int)LETTURA_02.LT_X), l.Reale((int)LETTURA_02.LT_Y) };
            }
            double Distanza(double[] a, double[] b) => Math.Sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]));
            List<string> nomi = rilevati.Keys.ToList();
            for (int i = 0; i < nomi.Count; i++)
                for (int j = i + 1; j < nomi.Count; j++)
                {
                    double cal = Distanza(noti[nomi[i]], noti[nomi[j]]), nota = Distanza(rilevati[nomi[i]], rilevati[nomi[j]]);
                    CtoDati md = Nuovo(mutueDistanze);
                    md.Imposta((int)RECORD_MD.MD_NOME1, nomi[i]);
                    md.Imposta((int)RECORD_MD.MD_NOME2, nomi[j]);
                    md.Imposta((int)RECORD_MD.MD_DISTCAL, cal);
                    md.Imposta((int)RECORD_MD.MD_DISTNOTA, nota);
                    md.Imposta((int)RECORD_MD.MD_DISTDIFF, nota - cal);
                }
            return nomi.Count * (nomi.Count - 1) / 2;
        }
        public void GC_UnisciPuntiConsecutivi_CodUgualeA(int contesto) { }
        public void GC_UnisciPunti_CodUgualeA(int contesto) { }
        public void GC_UnisciPunti_CodUguale(int contesto) { }
        public void GC_UnisciPuntiCod_IF(int contesto) { }
        public void GC_UnisciPuntiPreCod_IF(int contesto, ITO_Strumenti strumenti) { }
        public void GC_UnisciPuntiSufCod_IF(int contesto, ITO_Strumenti strumenti) { }
        /// <summary>Each point's, reading's and GPS reading's code looked up in the code list: its symbol and note from there.
        /// The flags are not read.</summary>
        public void AssociaCodNotaSim(int bitAggiornamento, int ricerca, int aggiorna, ITO_TabelleGlobali tabellaCodici)
        {
            var codici = new Dictionary<string, CtoDati>();
            foreach (IGroupMember m in tabellaCodici.getListaCodici())
            {
                CtoDati c = (CtoDati)m.getContenuto();
                if (!codici.ContainsKey(c.Testo((int)RECORD_CODICI.TC_CODICE))) codici[c.Testo((int)RECORD_CODICI.TC_CODICE)] = c;
            }
            void Associa(IGroup g, int codice, int simbolo, int note)
            {
                foreach (IGroupMember m in g)
                {
                    CtoDati r = (CtoDati)m.getContenuto(), c;
                    if (!codici.TryGetValue(r.Testo(codice), out c)) continue;
                    r.Imposta(simbolo, c.Testo((int)RECORD_CODICI.TC_SIMBOLO));
                    r.Imposta(note, c.Testo((int)RECORD_CODICI.TC_NOTE));
                }
            }
            Associa(punti, (int)PUNTO_07.PT_CODICE, (int)PUNTO_07.PT_SIMBOLO, (int)PUNTO_07.PT_NOTE);
            foreach (IGroupMember m in stazioni)
                Associa(((CtoStazione)m.getContenuto()).getLetture(), (int)LETTURA_02.LT_CODICE, (int)LETTURA_02.LT_SIMBOLO, (int)LETTURA_02.LT_NOTE);
            foreach (IGroupMember m in stazioniGps)
                Associa(((CtoStazioneGps)m.getContenuto()).getLettureGps(), (int)LETTURAGPS_022.LG_CODICE, (int)LETTURAGPS_022.LG_SIMBOLO, (int)LETTURAGPS_022.LG_NOTE);
        }
        public void GPS_ScambiaVerticeStazione(ITO_StazioneGps stgps, ITO_LetturaGps lgps) { }
        /// <summary>The GPS reading into the GPS archive (its WGS84 longitude, latitude and elevation), then the archive written.</summary>
        public void GPS_AggiungiPunto_Ad_ArchivioGPS(ITO_StazioneGps stgps, ITO_LetturaGps lgps, ITO_TabelleGlobali archivioGPS)
        {
            CtoDati l = (CtoDati)lgps, r = Nuovo((CDGroup)archivioGPS.getListaGPS_latlon());
            r.Imposta((int)RECORD_TAF.TT_NOME, l.Testo((int)LETTURAGPS_022.LG_NOME));
            r.Imposta((int)RECORD_TAF.TT_LON_GPS, l.Reale((int)LETTURAGPS_022.LG_X_WGS84));
            r.Imposta((int)RECORD_TAF.TT_LAT_GPS, l.Reale((int)LETTURAGPS_022.LG_Y_WGS84));
            r.Imposta((int)RECORD_TAF.TT_ELEV_GPS, l.Reale((int)LETTURAGPS_022.LG_Z_WGS84));
            r.Imposta((int)RECORD_TAF.TT_HA_GPS, l.Reale((int)LETTURAGPS_022.LG_ALTEZZA_ANTENNA));
            r.Imposta((int)RECORD_TAF.TT_CODICE, l.Testo((int)LETTURAGPS_022.LG_CODICE));
            r.Imposta((int)RECORD_TAF.TT_DESCRIZIONE, l.Testo((int)LETTURAGPS_022.LG_NOTE));
            r.Imposta((int)RECORD_TAF.TT_GDOP, l.Testo((int)LETTURAGPS_022.LG_GDOP));
            r.Imposta((int)RECORD_TAF.TT_RMS, l.Testo((int)LETTURAGPS_022.LG_RMS));
            archivioGPS.ScriviListaGPS();
        }
        public void GPS_GeneraLettureDaArchivioGPS(ITO_StazioneGps stgps, ITO_TabelleGlobali archivioGPS) { }
        public void GPS_GeneraLettureDaPuntiLATLON(ITO_StazioneGps stgps, ITO_TabelleGlobali latlon) { }
        public void GPS_SpostaBaseline(ITO_StazioneGps stgps, IGroup lgps_sel, ITO_StazioneGps stgps_arrivo) { }
        public void GPS_EliminaStGpsVuote() { }
        public void GPS_UnisciStGpsUguali() { }
        /// <summary>The GPS station as a station of its name, code, note and antenna height; each baseline as a reading of the
        /// point (its name, code, note, antenna height as prism height): the geocentric differences LG_DELTA_X/Y/Z turned into
        /// the east-north-up frame of the station (longitude SG_X_WGS84, latitude SG_Y_WGS84, degrees) give the direction from
        /// north and the zenith angle (gon) and the slope distance.</summary>
        public void GPS_Gps_StLett(ITO_StazioneGps stgps, ITO_Strumenti strumenti)
        {
            CtoDati sg = (CtoDati)stgps;
            double lon = sg.Reale((int)STAZIONEGPS_021.SG_X_WGS84) * Math.PI / 180, lat = sg.Reale((int)STAZIONEGPS_021.SG_Y_WGS84) * Math.PI / 180;
            CtoStazione st = (CtoStazione)Nuovo(stazioni);
            st.Imposta((int)STAZIONE_01.ST_NOME, sg.Testo((int)STAZIONEGPS_021.SG_NOME));
            st.Imposta((int)STAZIONE_01.ST_ALTEZZA_STRUMENTO, sg.Reale((int)STAZIONEGPS_021.SG_ALTEZZA_ANTENNA));
            st.Imposta((int)STAZIONE_01.ST_CODICE, sg.Testo((int)STAZIONEGPS_021.SG_CODICE));
            st.Imposta((int)STAZIONE_01.ST_NOTE, sg.Testo((int)STAZIONEGPS_021.SG_NOTE));
            foreach (IGroupMember m in stgps.getLettureGps())
            {
                CtoDati lg = (CtoDati)m.getContenuto();
                double dx = lg.Reale((int)LETTURAGPS_022.LG_DELTA_X), dy = lg.Reale((int)LETTURAGPS_022.LG_DELTA_Y), dz = lg.Reale((int)LETTURAGPS_022.LG_DELTA_Z);
                double e = -Math.Sin(lon) * dx + Math.Cos(lon) * dy;
                double n = -Math.Sin(lat) * Math.Cos(lon) * dx - Math.Sin(lat) * Math.Sin(lon) * dy + Math.Cos(lat) * dz;
                double u = Math.Cos(lat) * Math.Cos(lon) * dx + Math.Cos(lat) * Math.Sin(lon) * dy + Math.Sin(lat) * dz;
                CtoDati l = Nuovo((CDGroup)st.getLetture());
                l.Imposta((int)LETTURA_02.LT_NOME, lg.Testo((int)LETTURAGPS_022.LG_NOME));
                l.Imposta((int)LETTURA_02.LT_CODICE, lg.Testo((int)LETTURAGPS_022.LG_CODICE));
                l.Imposta((int)LETTURA_02.LT_NOTE, lg.Testo((int)LETTURAGPS_022.LG_NOTE));
                l.Imposta((int)LETTURA_02.LT_ALTEZZA_PRISMA, lg.Reale((int)LETTURAGPS_022.LG_ALTEZZA_ANTENNA));
                l.Imposta((int)LETTURA_02.LT_AZIMUTH_DIRITTO, (Math.Atan2(e, n) * 200 / Math.PI + 400) % 400);
                l.Imposta((int)LETTURA_02.LT_ZENITH_DIRITTO, Math.Atan2(Math.Sqrt(e * e + n * n), u) * 200 / Math.PI);
                l.Imposta((int)LETTURA_02.LT_DISTANZA_INCLINATA, Math.Sqrt(dx * dx + dy * dy + dz * dz));
            }
        }
        /// <summary>The drawing's points (getPuntiDis, the survey points the window read from the drawing) into the book: a point
        /// of the same name takes their position, and its readings the values that give it, when it differs (a block moved; an elevation within half a thousandth of the
        /// point's is its PUNTO4 text, not a move); the others become new points when nuoviPunti. The number of points updated or added.</summary>
        public int AggiornaLibrettoDaDisegno(int nuoviPunti)
        {
            int n = 0;
            PUNTO_07[] xyz = { PUNTO_07.PT_X, PUNTO_07.PT_Y, PUNTO_07.PT_Z };
            foreach (IGroupMember md in puntiDis)
            {
                CtoDati d = (CtoDati)md.getContenuto();
                CtoDati p = punti.Cast<IGroupMember>().Select(m => (CtoDati)m.getContenuto()).FirstOrDefault(x => x.Testo((int)PUNTO_07.PT_NOME) == d.Testo((int)PUNTO_07.PT_NOME));
                if (p != null && xyz.Any(c => Math.Abs(p.Reale((int)c) - d.Reale((int)c)) > (c == PUNTO_07.PT_Z ? 0.0005 : 1e-6)))
                {
                    foreach (PUNTO_07 c in xyz) p.Imposta((int)c, d.Reale((int)c));
                    // Its readings computed back from where it now is, so that the next calculation keeps it there.
                    foreach (var (st, l) in Letture(p.Testo((int)PUNTO_07.PT_NOME)))
                        Lettura(st, l, xyz.Select(c => d.Reale((int)c)).ToArray(), l.Reale((int)LETTURA_02.LT_ALTEZZA_PRISMA));
                }
                else if (p == null && nuoviPunti != 0) punti.addNew(d, null);
                else continue;
                n++;
            }
            return n;
        }
        public void ConvToPregeoInternal(string pathDat) { }

        public ITO_Dati_Ambientali_Geodetici getDati_Ambientali_Geodetici() => datiAmb;
        public ITO_Dati_Generali_Pregeo getDati_Generali_Pregeo() => pregeo;
        public ITO_Impostazioni_Generali getImpostazioni_Generali() => impGen;
        public ITO_Impostazioni_Disegno getImpostazioni_Disegno() => impDis;
        public ITO_Parametri_Calcolo getParametri_Calcolo() => parCalc;
        public ITO_GenAutoLineeContorni_daCodici getGenAutoDaCodici() => genAuto;
        public IGroup getStazioni() => stazioni;
        public IGroup getAllineamenti() => allineamenti;
        public IGroup getStazioniGps() => stazioniGps;
        public IGroup getMisureLivellazione() => livellazioni;
        public IGroup getPunti() => punti;
        public IGroup getPuntiDis() => puntiDis;
        public IGroup getRisultatiCalcolo() => risultati;
        public IGroup getPuntiNoti() => puntiNoti;
        public IGroup getPoligonali() => poligonali;
        public IGroup getLinee() => linee;
        public IGroup getContorni() => contorni;
        public IGroup getMessaggi() => messaggi;
        public IGroup getMutueDistanze() => mutueDistanze;
        public IGroup getElencoPunti_PLC() => elencoPuntiPlc;
        public IGroup getElencoCodici() => elencoCodici;
        public IGroup getPNT_cambioStAll_VistoDa() => vistoDa;
    }
}
