// Stands in for the native survey engine (CDTOPOGRAFIA "RilievoDll") behind CDTOPOGRAFIA_MGD: the survey objects as data dictionaries,
// a plain-text field book, a polar calculation of the readings from their stations, the drawing of the computed points, and
// the instruments and GPS archive kept as text files in the install folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CDTopografia;
using Quatania.CADFactoryMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace CDTOPOGRAFIA_MGD
{
    /// <summary>Makes the survey objects by their RILIEVO_FACTORY_ENUM number.</summary>
    public class CDRilievoFactory : ICDFactory
    {
        public ICDObjectMgd AllocaICDObject(int tipo)
        {
            switch ((RILIEVO_FACTORY_ENUM)tipo)
            {
                case RILIEVO_FACTORY_ENUM.IS_CTO_RILIEVO_MGD: return new CtoRilievo(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_PARAMETRI_CALCOLO_MGD: return new CtoParametriCalcolo();
                case RILIEVO_FACTORY_ENUM.IS_CTO_STRUMENTI_MGD: return new CtoStrumenti(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_STRUMENTO_MGD: return new CtoStrumento();
                case RILIEVO_FACTORY_ENUM.IS_CTO_TABELLE_GLOBALI_MGD: return new CtoTabelleGlobali(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONE_MGD: return new CtoStazione(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONEGPS_MGD: return new CtoStazioneGps(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_ALLINEAMENTO_MGD: return new CtoAllineamento(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_LINEA_MGD: return new CtoLinea(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_POLIGONALE_MGD: return new CtoPoligonale(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_CONTORNO_MGD: return new CtoContorno(this);
                case RILIEVO_FACTORY_ENUM.IS_CTO_LETTURA_MGD: return new CtoLettura();
                case RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD: return new CtoPunto();
                case RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_NOTO_MGD: return new CtoPuntoNoto();
                case RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_TAF_MGD: return new CtoRecordTAF();
                case RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_CODICI_MGD: return new CtoDati(tipo, "Codice", typeof(RECORD_CODICI));
                case RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_MD_MGD: return new CtoRecordMD();
                case RILIEVO_FACTORY_ENUM.IS_CTO_LETTURAGPS_MGD: return new CtoLetturaGps();
                case RILIEVO_FACTORY_ENUM.IS_CTO_LIVELLAZIONE_MGD: return new CtoLivellazione();
                case RILIEVO_FACTORY_ENUM.IS_CTO_SQUADRO_MGD: return new CtoSquadro();
                case RILIEVO_FACTORY_ENUM.IS_CTO_IDENTIFICATIVO_VERTICE_MGD: return new CtoVertice();
                default: return new CtoDati(tipo, ((RILIEVO_FACTORY_ENUM)tipo).ToString(), null);
            }
        }
    }
}

namespace CDTopografia
{
    using CDTOPOGRAFIA_MGD;

    /// <summary>A survey object: a data dictionary whose codes come from one of CDTOPOGRAFIA_MGD's code enums.</summary>
    public class CtoDati : CDObjectMgd
    {
        public CtoDati(int tipo, string descrizione, Type codici, DatoMgd.tipi valori = DatoMgd.tipi.STRINGA)
            : base(tipo, tipo, descrizione)
        {
            if (codici == null) return;
            foreach (object v in Enum.GetValues(codici))
                addCodice(Convert.ToInt32(v), Didascalia(Enum.GetName(codici, v)), valori);
        }

        /// <summary>A code's caption from its name: "STR_ERR_ZENITH" gives "Err zenith".</summary>
        protected static string Didascalia(string nome)
        {
            int us = nome.IndexOf('_');
            string caption = (us >= 0 ? nome.Substring(us + 1) : nome).Replace('_', ' ').ToLowerInvariant();
            return char.ToUpperInvariant(caption[0]) + caption.Substring(1);
        }

        /// <summary>A file of the install folder.</summary>
        internal static string FileCD(string nome) => CADFactory.GetGeneralUtils().GetCDPath() + nome;

        /// <summary>Mode 5 (DISPLAY) gives the value as text; the other modes the code's caption.</summary>
        public override string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
        {
            return base.getDescrizioneDato(tipo_dato, tipo_descrizione == (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY ? 5 : 0, decimali);
        }

        public string Testo(int code)
        {
            DatoMgd d = new DatoMgd();
            getDato(code, d);
            return d.stringa ?? "";
        }

        public double Reale(int code)
        {
            DatoMgd d = new DatoMgd();
            getDato(code, d);
            return d.reale;
        }

        public void Imposta(int code, string valore)
        {
            setDato(new DatoMgd(code) { stringa = valore });
        }

        public void Imposta(int code, double valore)
        {
            setDato(new DatoMgd(code) { reale = valore, stringa = valore.ToString("0.000", CultureInfo.InvariantCulture) });
        }

        /// <summary>A number given as text only (as the window's grids give every value) is kept as that number as well.</summary>
        public override int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            if (dato.stringa != null && dato.stringa != dato.reale.ToString("0.000", CultureInfo.InvariantCulture)
                && double.TryParse(dato.stringa, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                dato = new DatoMgd(dato.tipo) { stringa = dato.stringa, reale = v, intero = dato.intero, booleano = dato.booleano, punto = dato.punto, cdObj = dato.cdObj };
            return base.setDato(dato, ricalcola_tutto);
        }

        internal static CDGroup Gruppo(string nome, RILIEVO_FACTORY_ENUM contenuto, ICDFactory factory)
        {
            return new CDGroup(nome, (int)contenuto) { CDObjectFactory = factory };
        }
    }

    public class CtoLettura : CtoDati, ITO_Lettura
    {
        public CtoLettura() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_LETTURA_MGD, "Lettura", typeof(LETTURA_02)) { }
        public void Diff_AzimuthZenit(int isAzimuth) { }
        public void ActivateFalgDR() { }
        public double GetErrore(int tipo) => 0;
    }

    public class CtoPunto : CtoDati, ITO_Punto
    {
        public CtoPunto() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD, "Punto", typeof(PUNTO_07)) { }
        public double getX() => Reale((int)PUNTO_07.PT_X);
        public double getY() => Reale((int)PUNTO_07.PT_Y);
        public double getZ() => Reale((int)PUNTO_07.PT_Z);
    }

    public class CtoPuntoNoto : CtoDati, ITO_Punto_Noto
    {
        public CtoPuntoNoto() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_NOTO_MGD, "Punto noto", typeof(PUNTO_NOTO_05)) { }
    }

    public class CtoRecordTAF : CtoDati, ITO_RecordTAF
    {
        public CtoRecordTAF() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_TAF_MGD, "TAF", typeof(RECORD_TAF)) { }
    }

    /// <summary>A mutual distance of two known points: the RECORD_MD codes of the calculation (from MD_NOME1 on; the ones
    /// before are the drawing's).</summary>
    public class CtoRecordMD : CtoDati
    {
        public CtoRecordMD() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_MD_MGD, "Mutua distanza", null)
        {
            foreach (RECORD_MD c in Enum.GetValues(typeof(RECORD_MD)))
                if (c >= RECORD_MD.MD_NOME1) addCodice((int)c, Didascalia(c.ToString()), DatoMgd.tipi.STRINGA);
        }
    }

    public class CtoLetturaGps : CtoDati, ITO_LetturaGps
    {
        public CtoLetturaGps() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_LETTURAGPS_MGD, "Lettura GPS", typeof(LETTURAGPS_022)) { }
    }

    public class CtoLivellazione : CtoDati, ITO_Livellazione
    {
        public CtoLivellazione() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_LIVELLAZIONE_MGD, "Livellazione", typeof(LIVELLAZIONE_011)) { }
    }

    public class CtoSquadro : CtoDati, ITO_Squadro
    {
        public CtoSquadro() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_SQUADRO_MGD, "Squadro", typeof(SQUADRO_04)) { }
    }

    /// <summary>A vertex: the name the engine lists it by (VX_VERTICE) and the station the traverse editor writes (PO_VERTICE).</summary>
    public class CtoVertice : CtoDati, ITO_Identificativo_Vertice
    {
        public CtoVertice() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_IDENTIFICATIVO_VERTICE_MGD, "Vertice", typeof(VX_ID_VERTICE))
        {
            addCodice((int)POLIGONALE_010.PO_VERTICE, Didascalia(POLIGONALE_010.PO_VERTICE.ToString()), DatoMgd.tipi.STRINGA);
        }
    }

    public class CtoStazione : CtoDati, ITO_Stazione
    {
        readonly CDGroup letture;
        public CtoStazione(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONE_MGD, "Stazione", typeof(STAZIONE_01))
        {
            letture = Gruppo("Letture", RILIEVO_FACTORY_ENUM.IS_CTO_LETTURA_MGD, f);
        }
        public IGroup getLetture() => letture;
        /// <summary>Adds incremento to the horizontal direction of every reading.</summary>
        public void OrientaLetture(double incremento)
        {
            foreach (IGroupMember m in letture)
            {
                CtoLettura l = (CtoLettura)m.getContenuto();
                l.Imposta((int)LETTURA_02.LT_AZIMUTH_DIRITTO, l.Reale((int)LETTURA_02.LT_AZIMUTH_DIRITTO) + incremento);
            }
        }
        public void AccorpaDR() { }
    }

    public class CtoStazioneGps : CtoDati, ITO_StazioneGps
    {
        readonly CDGroup letture;
        public CtoStazioneGps(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_STAZIONEGPS_MGD, "Stazione GPS", typeof(STAZIONEGPS_021))
        {
            letture = Gruppo("Letture GPS", RILIEVO_FACTORY_ENUM.IS_CTO_LETTURAGPS_MGD, f);
        }
        public IGroup getLettureGps() => letture;
    }

    public class CtoAllineamento : CtoDati, ITO_Allineamento
    {
        readonly CDGroup squadri;
        public CtoAllineamento(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_ALLINEAMENTO_MGD, "Allineamento", typeof(ALLINEAMENTO_03))
        {
            squadri = Gruppo("Squadri", RILIEVO_FACTORY_ENUM.IS_CTO_SQUADRO_MGD, f);
        }
        public IGroup getSquadri() => squadri;
    }

    public class CtoLinea : CtoDati, ITO_Linea
    {
        readonly CDGroup vertici;
        public CtoLinea(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_LINEA_MGD, "Linea", typeof(LINEA_08))
        {
            vertici = Gruppo("Vertici", RILIEVO_FACTORY_ENUM.IS_CTO_IDENTIFICATIVO_VERTICE_MGD, f);
        }
        public IGroup getVertici_linea() => vertici;
    }

    public class CtoPoligonale : CtoDati, ITO_Poligonale
    {
        readonly CDGroup vertici;
        public CtoPoligonale(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_POLIGONALE_MGD, "Poligonale", typeof(POLIGONALE_010))
        {
            vertici = Gruppo("Vertici", RILIEVO_FACTORY_ENUM.IS_CTO_IDENTIFICATIVO_VERTICE_MGD, f);
        }
        public IGroup getVertici_poligonale() => vertici;
    }

    public class CtoContorno : CtoDati, ITO_Contorno
    {
        readonly CDGroup vertici;
        public CtoContorno(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_CONTORNO_MGD, "Contorno", typeof(CONTORNO_09))
        {
            vertici = Gruppo("Vertici", RILIEVO_FACTORY_ENUM.IS_CTO_IDENTIFICATIVO_VERTICE_MGD, f);
        }
        public IGroup getVertici_contorno() => vertici;
    }

    public class CtoDatiAmbientali : CtoDati, ITO_Dati_Ambientali_Geodetici
    {
        readonly CDGroup ellissi;
        public CtoDatiAmbientali(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_DATI_AMBIENTALI_GEODETICI_MGD, "Dati ambientali e geodetici", typeof(DATI_AMBIENTALI_GEODETICI), DatoMgd.tipi.REALE)
        {
            ellissi = Gruppo("Ellissi", RILIEVO_FACTORY_ENUM.IS_CTO_ELLISSE_MGD, f);
            Imposta((int)DATI_AMBIENTALI_GEODETICI.DAG_COEF_RIFRAZIONE, 0.14);
            Imposta((int)DATI_AMBIENTALI_GEODETICI.DAG_RAGGIO_CURVATURA, 6377000.0);
        }
        public IGroup getEllissi() => ellissi;
    }

    /// <summary>The calculation parameters. A code with a list of choices (named as the engine's comments name them; the two
    /// reductions as the pages show them) carries the list in getCodici and answers getDato with the bits the pages test.</summary>
    public class CtoParametriCalcolo : CtoDati, ITO_Parametri_Calcolo
    {
        static readonly Dictionary<int, CtoScelte> Scelte = new Dictionary<int, CtoScelte>
        {
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_CALCOLO, new CtoScelte("Geometrico", "Gauss", "ODR") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_COMPENSAZIONE, new CtoScelte("Empirica", "Sperimentale") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_ERRORE, new CtoScelte("Da campione", "Da valore fisso") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_CALCOLO_QUOTE, new CtoScelte("Collegamento", "Libera") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_RIDUZIONE_2D, new CtoScelte("Nessuna", "Al mare", "Al mare con rifrazione") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_RIDUZIONE_3D, new CtoScelte("Nessuna", "Ellissoide locale", "Ellissoide locale con rifrazione") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TIPO_LIVELLAZIONE, new CtoScelte("Quadrata", "Rettangolare", "Triangolare", "A stella") },
            { (int)PARAMETRI_CALCOLO_0500.PC_TRASFORMAZIONE_PNOTI, new CtoScelte("Terreno", "Cartografia") },
        };
        const DatoMgd.RES BitScelte = DatoMgd.RES.VALIDAZIONE_OK | DatoMgd.RES.SCRIVIBILE | DatoMgd.RES.READONLY | DatoMgd.RES.COMBO
            | DatoMgd.RES.DDICT | DatoMgd.RES.DBG_OBJECTREF | DatoMgd.RES.DBG_CONTROLREF | DatoMgd.RES.INFOBIT1;

        public CtoParametriCalcolo() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_PARAMETRI_CALCOLO_MGD, "Parametri di calcolo", typeof(PARAMETRI_CALCOLO_0500)) { }

        public override int getCodici(ArrayList arrayCodici)
        {
            int primo = arrayCodici.Count, esito = base.getCodici(arrayCodici);
            for (int i = primo; i < arrayCodici.Count; i++)
                if (Scelte.TryGetValue(((DatoMgd)arrayCodici[i]).intero, out CtoScelte s)) ((DatoMgd)arrayCodici[i]).cdObj = s;
            return esito;
        }

        /// <summary>A code with choices and no value yet gives an empty text.</summary>
        public override int getDato(int tipo_dato, DatoMgd datoMgd)
        {
            int esito = base.getDato(tipo_dato, datoMgd);
            if (!Scelte.ContainsKey(tipo_dato)) return esito;
            if (esito == 0) datoMgd.stringa = "";
            return (int)BitScelte;
        }
        public void setParametriCalcoloSemplificato(int tipo)
        {
            setDato(new DatoMgd((int)PARAMETRI_CALCOLO_0500.PC_TIPO_CALCOLO_SIMPLE) { intero = tipo });
        }
    }

    public class CtoImpostazioniGenerali : CtoDati, ITO_Impostazioni_Generali
    {
        public CtoImpostazioniGenerali() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_IMPOSTAZIONI_GENERALI_MGD, "Impostazioni generali", typeof(IMPOSTAZIONI_GENERALI)) { }
    }

    public class CtoImpostazioniDisegno : CtoDati, ITO_Impostazioni_Disegno
    {
        public CtoImpostazioniDisegno() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_IMPOSTAZIONI_DISEGNO_MGD, "Impostazioni di disegno", typeof(IMPOSTAZIONI_DISEGNO)) { }
    }

    /// <summary>The general Pregeo data: text, but the mean elevation (a number, as the 2D page reads it).</summary>
    public class CtoDatiPregeo : CtoDati, ITO_Dati_Generali_Pregeo
    {
        public CtoDatiPregeo() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_DATI_GENERALI_PREGEO_MGD, "Dati generali Pregeo", null)
        {
            foreach (DATI_GENERALI_PREGEO c in Enum.GetValues(typeof(DATI_GENERALI_PREGEO)))
                addCodice((int)c, Didascalia(c.ToString()), c == DATI_GENERALI_PREGEO.DG_PREGEO_QUOTA_MEDIA ? DatoMgd.tipi.REALE : DatoMgd.tipi.STRINGA);
        }
    }

    /// <summary>A list of choices (ICombo): each a DatoMgd with its position in intero and its text in stringa; not editable.</summary>
    public class CtoScelte : ICombo
    {
        readonly string[] voci;
        public CtoScelte(params string[] voci) { this.voci = voci; }
        public int getLista(ArrayList lista)
        {
            for (int i = 0; i < voci.Length; i++) lista.Add(new DatoMgd { intero = i, stringa = voci[i] });
            return voci.Length;
        }
        public int getDato(int tipo_dato, DatoMgd datoMgd)
        {
            datoMgd.intero = 0;
            return 1;
        }
    }

    public class CtoGenAuto : CtoDati, ITO_GenAutoLineeContorni_daCodici
    {
        public CtoGenAuto() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_GENLINEE_DA_COD_MGD, "Generazione da codici", typeof(GENERAZIONE_AUTO_LINEE_DA_COD)) { }
    }

    public class CtoStrumenti : CtoDati, ITO_Strumenti
    {
        readonly CDGroup strumenti;
        public CtoStrumenti(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_STRUMENTI_MGD, "Strumenti", typeof(STRUMENTI))
        {
            strumenti = Gruppo("Strumenti", RILIEVO_FACTORY_ENUM.IS_CTO_STRUMENTO_MGD, f);
        }
        public IGroup getStrumenti() => strumenti;

        /// <summary>The instruments to &lt;CDPath&gt;Strumenti.set, one a line: name;err azimuth;...;K (the STRUMENTO codes in order).</summary>
        public int ScriviStrumenti()
        {
            var righe = new List<string>();
            foreach (IGroupMember m in strumenti)
            {
                CtoDati s = (CtoDati)m.getContenuto();
                righe.Add(string.Join(";", CtoStrumento.Codici.Select(c => c == STRUMENTO.STR_NOME_STRUMENTO ? s.Testo((int)c) : s.Reale((int)c).ToString("R", CultureInfo.InvariantCulture))));
            }
            File.WriteAllLines(FileCD("Strumenti.set"), righe);
            return 1;
        }

        public void LeggiStrumentiOld()
        {
            if (!File.Exists(FileCD("Strumenti.set"))) return;
            foreach (IGroupMember m in strumenti) strumenti.Remove(m);
            foreach (string riga in File.ReadAllLines(FileCD("Strumenti.set")))
            {
                string[] v = riga.Split(';');
                CtoDati s = (CtoDati)((IGroupMember)strumenti.addNew(null)).getContenuto();
                for (int i = 0; i < v.Length && i < CtoStrumento.Codici.Length; i++)
                    if (i == 0) s.Imposta((int)CtoStrumento.Codici[i], v[i]);
                    else s.Imposta((int)CtoStrumento.Codici[i], double.Parse(v[i], CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>An instrument: its name, its error terms and its constant K.</summary>
    public class CtoStrumento : CtoDati
    {
        internal static readonly STRUMENTO[] Codici = (STRUMENTO[])Enum.GetValues(typeof(STRUMENTO));
        public CtoStrumento() : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_STRUMENTO_MGD, "Strumento", null)
        {
            foreach (STRUMENTO c in Codici)
                addCodice((int)c, Didascalia(c.ToString()), c == STRUMENTO.STR_NOME_STRUMENTO ? DatoMgd.tipi.STRINGA : DatoMgd.tipi.REALE);
        }
    }

    /// <summary>The code list ("code;symbol;note" lines) and the GPS archives.</summary>
    public class CtoTabelleGlobali : CtoDati, ITO_TabelleGlobali
    {
        readonly CDGroup codici, taf, gps, gpsLatLon;
        public CtoTabelleGlobali(ICDFactory f) : base((int)RILIEVO_FACTORY_ENUM.IS_CTO_TABELLE_GLOBALI_MGD, "Tabelle globali", typeof(TABELLE_GLOBALI))
        {
            codici = Gruppo("Codici", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_CODICI_MGD, f);
            taf = Gruppo("TAF", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_TAF_MGD, f);
            gps = Gruppo("GPS", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_TAF_MGD, f);
            gpsLatLon = Gruppo("GPS lat lon", RILIEVO_FACTORY_ENUM.IS_CTO_RECORD_TAF_MGD, f);
        }
        public IGroup getListaCodici() => codici;
        public IGroup getListaTAF() => taf;
        public IGroup getListaGPS() => gps;
        public IGroup getListaGPS_latlon() => gpsLatLon;

        public int ScriviListaCodici(string path)
        {
            var righe = new List<string>();
            foreach (IGroupMember m in codici)
            {
                CtoDati c = (CtoDati)m.getContenuto();
                righe.Add(c.Testo((int)RECORD_CODICI.TC_CODICE) + ";" + c.Testo((int)RECORD_CODICI.TC_SIMBOLO) + ";" + c.Testo((int)RECORD_CODICI.TC_NOTE));
            }
            File.WriteAllLines(path, righe);
            return 1;
        }

        /// <summary>An empty path keeps the list as it is.</summary>
        public void LeggiListaCodici(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            foreach (IGroupMember m in codici) codici.Remove(m);
            foreach (string riga in File.ReadAllLines(path))
            {
                string[] c = riga.Split(';');
                if (c[0].Trim().Length == 0) continue;
                CtoDati r = (CtoDati)((IGroupMember)codici.addNew(null)).getContenuto();
                r.Imposta((int)RECORD_CODICI.TC_CODICE, c[0]);
                r.Imposta((int)RECORD_CODICI.TC_SIMBOLO, c.Length > 1 ? c[1] : "");
                r.Imposta((int)RECORD_CODICI.TC_NOTE, c.Length > 2 ? c[2] : "");
            }
        }

        /// <summary>The fiducial points of a TAF file into the TAF list, one point a line of '|'-separated fields:
        /// comune|foglio|allegato|PF|particella|descrizione|Nord|Est|attendibilità|foglio PF origine|PF origine|data|causale|
        /// descrizione altimetrica|attendibilità altimetrica|quota; each named PF&lt;PF&gt;/&lt;foglio&gt;&lt;allegato&gt;/&lt;comune&gt;.
        /// 0 when there is no such file.</summary>
        public int LeggiFileTAF(string path)
        {
            if (!File.Exists(path)) return 0;
            RECORD_TAF[] campi = { RECORD_TAF.TT_COMUNE, RECORD_TAF.TT_FOGLIO, RECORD_TAF.TT_ALLEGATO, RECORD_TAF.TT_PF_NUMERO, RECORD_TAF.TT_PARTICELLA,
                RECORD_TAF.TT_DESC_PLAN, RECORD_TAF.TT_NORD, RECORD_TAF.TT_EST, RECORD_TAF.TT_ATTEND, RECORD_TAF.TT_PF_ORIG_FOGLIO, RECORD_TAF.TT_PF_ORIG_NUM,
                RECORD_TAF.TT_DATA_AGG, RECORD_TAF.TT_CAUSA_AGG, RECORD_TAF.TT_DESC_ALT, RECORD_TAF.TT_ATTEND_Z, RECORD_TAF.TT_QUOTA };
            foreach (IGroupMember m in taf) taf.Remove(m);
            foreach (string riga in File.ReadAllLines(path))
            {
                string[] v = riga.Split('|');
                if (v.Length < 8) continue;
                CtoDati r = (CtoDati)((IGroupMember)taf.addNew(null)).getContenuto();
                for (int i = 0; i < v.Length && i < campi.Length; i++)
                    if (campi[i] == RECORD_TAF.TT_NORD || campi[i] == RECORD_TAF.TT_EST || campi[i] == RECORD_TAF.TT_QUOTA)
                        r.Imposta((int)campi[i], double.TryParse(v[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0);
                    else r.Imposta((int)campi[i], v[i].Trim());
                r.Imposta((int)RECORD_TAF.TT_NOME, "PF" + v[3].Trim() + "/" + v[1].Trim() + v[2].Trim() + "/" + v[0].Trim());
            }
            return 1;
        }

        // The GPS archive (longitude, latitude, elevation: getListaGPS_latlon) in <CDPath>ArchivioGPS.set, one point a line:
        // name;longitude;latitude;elevation;antenna height;code;description;GDOP;RMS.
        static readonly RECORD_TAF[] CampiGPS = { RECORD_TAF.TT_NOME, RECORD_TAF.TT_LON_GPS, RECORD_TAF.TT_LAT_GPS, RECORD_TAF.TT_ELEV_GPS,
            RECORD_TAF.TT_HA_GPS, RECORD_TAF.TT_CODICE, RECORD_TAF.TT_DESCRIZIONE, RECORD_TAF.TT_GDOP, RECORD_TAF.TT_RMS };
        static bool Numero(int i) => i >= 1 && i <= 4;

        public int ScriviListaGPS()
        {
            var righe = new List<string>();
            foreach (IGroupMember m in gpsLatLon)
            {
                CtoDati r = (CtoDati)m.getContenuto();
                righe.Add(string.Join(";", CampiGPS.Select((c, i) => Numero(i) ? r.Reale((int)c).ToString("R", CultureInfo.InvariantCulture) : r.Testo((int)c))));
            }
            File.WriteAllLines(FileCD("ArchivioGPS.set"), righe);
            return 1;
        }

        public void LeggiListaGPS()
        {
            if (!File.Exists(FileCD("ArchivioGPS.set"))) return;
            foreach (IGroupMember m in gpsLatLon) gpsLatLon.Remove(m);
            foreach (string riga in File.ReadAllLines(FileCD("ArchivioGPS.set")))
            {
                string[] v = riga.Split(';');
                CtoDati r = (CtoDati)((IGroupMember)gpsLatLon.addNew(null)).getContenuto();
                for (int i = 0; i < v.Length && i < CampiGPS.Length; i++)
                    if (Numero(i)) r.Imposta((int)CampiGPS[i], double.Parse(v[i], CultureInfo.InvariantCulture));
                    else r.Imposta((int)CampiGPS[i], v[i]);
            }
        }
    }
}
