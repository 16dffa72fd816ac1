namespace CDTOPOGRAFIA_MGD
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using CDTOP = CDTOPOGRAFIA;
	using Group = Quatania.CDFoundationMix.Group;
	using Quatania.CDFoundationMix;
	using Quatania.GenericForms;
	
	#region Definizioni tipi gestiti
	/// <summary>
	/// tipo squadro
	/// </summary>
	public enum ALLINEAMENTO_03 : int
	{
	    /// <summary>
	    /// Alignment attribute codes run without gaps from 25050 (name) to 25059 (Y), so a new code
	    /// placed inside this range would shift nothing but must not reuse one of these values.
	    /// </summary>
	    SA_NOME                 =25050,                                         /* Squadro: nome allineamento */
	    SA_NOME_ORIENTAMENTO    =25051,                                         /* Squadro: nome orientamento */
	    SA_NOTE                 =25052,                                         /* Squadro: note*/
	    SA_CODICE               =25053,                                         /* Squadro: valore cutt-off codice*/
	    SA_ANGOLO_ORIENTAMENTO  =25054,                                         /* Squadro: angolo di orientamento (tra p1 e p2 dello squadro)*/
	    SA_NOME_STRUMENTO       =25055,                                         /* Squadro: nome del tipo di strumento selezionato*/
	    SA_SIMBOLO              =25056,                                         /* Squadro: simbolo del tipo di stazione*/
	    SA_COD_ORIENTAMENTO     =25057,                                         /* Squadro: codice dell'orientamento punto 2 [per buildoffset]*/
	    SA_X                    =25058,                                         /* Squadro: x */
	    SA_Y                    =25059,                                         /* Squadro: y */
                                                                                /* General:   reference point*/
	    SA_COORDINATE           =26003,                                         /* Squadro: x z y separati da ',' */
	    SA_GRUPPO_SQUADRI       =26029,                                         /* Squadro: gruppo squadri*/
	    SA_STRUMENTO            =26048,                                         /* Squadro: attributo strumento*/
	    SA_STRUMENTI            =26060,                                         /* Squadro: elenco strumenti*/
                                                                                // SOLO FILTRI (serve solo per lettura vecchio rilievo) //
	    SA_NOMEOLD              =26207,                                         /* Squadro: vecchio attributo nome */
	    /// <summary>
	    /// Also read-only legacy: 26208, one above the old name code.
	    /// </summary>
	    SA_NOME_ORIENTAMENTOOLD =26208                                          /* Squadro: vecchio attributo nome orientamento */
	}
	/// <summary>
	/// tipo assiprofilo
	/// </summary>
	public enum ASSERIF_PROFILO_040 : int
	{
	    /// <summary>
	    /// Gaps are deliberate: layer is 25401, the initial chainage jumps to 25404, and the next
	    /// three codes take 25405, 25406 and 25407 implicitly.
	    /// </summary>
	    AP_LAYER_ASSERIF            =25401,
	    AP_PROGRESSIVA_INIZIALE     =25404,
	    /// <summary>
	    /// Implicit value 25405, one past AP_PROGRESSIVA_INIZIALE; inserting a member above it
	    /// would renumber it and the two members that follow.
	    /// </summary>
	    AP_QUOTA_RIFERIMENTO,
	    AP_X_INS_CARTIGLIO,
	    AP_Y_INS_CARTIGLIO,
	    /// <summary>
	    /// Explicit 25410 starts the geometric data group and leaves 25408 and 25409 unused.
	    /// </summary>
	    AP_DATI_GEOMETRICI          =25410,                                     /* Group*/
	}
	/// <summary>
	/// tipo assiprofilo
	/// </summary>
	public enum ASSERIF_TRACCIATO_030 : int
	{
	    /// <summary>
	    /// Codes run in sequence from 25300: layer 25301, the two handles 25302 and 25303, initial
	    /// chainage 25304, length 25305.
	    /// </summary>
	    AT_NOME_TRACCIATO           =25300,
	    AT_LAYER_ASSERIF,
	    AT_HANDLR_TRACCIATO,
	    AT_HANDLE_PROFILO,
	    AT_PROGRESSIVA_INIZIALE,
	    AT_LUNGHEZZA,
	    /// <summary>
	    /// Explicit 25410 would clash with the profile group, so this group uses 25310 instead.
	    /// </summary>
	    AT_DATI_GEOMETRICI          =25310,                                     /* Group*/
	}
	/// <summary>
	/// tipo calcolo livellazione
	/// </summary>
	public enum CONTESTO : int
	{
	    /// <summary>
	    /// Context codes: calculation is 26080, and the levelling calculation follows implicitly as
	    /// 26081.
	    /// </summary>
	    CONTESTO_CALCOLO                =26080,                                 /* oggetto calcolo*/
	    CONTESTO_CALCOLO_LIVELLAZIONE,                                          /* oggetto calcolo livellazione*/
	    CONTESTO_ELENCO_PUNTI_PLC       =26098,                                 /* contesto  ELENCO PUNTI del PLC                 */
	    CONTESTO_GEN_AUTO_CONTORNI      =26118,                                 /* contesto  GENERAZIONE AUTOMATICA CONTORNI      */
	    /// <summary>
	    /// Implicit 26119, right after the automatic outline generation context at 26118.
	    /// </summary>
	    CONTESTO_GEN_AUTO_LINEE,                                                /* contesto  GENERAZIONE AUTOMATICA LINEE         */
	    CONTESTO_ELENCO_CODICI          =26120,                                 /* contesto  ELENCO CODICI                        */
	    /// <summary>
	    /// 26122 is also IMPOSTAZIONI_DISEGNO.ID_PUNTI, so context and drawing setting codes must
	    /// be kept apart by type.
	    /// </summary>
	    CONTESTO_ELENCO_STGPS           =26122,                                 /* contesto  ELENCO STAZIONI GPS                  */
	    CONTESTO_TABELLA_CODICI         =26151,                                 /* contesto  TABELLA CODICI SIMBOLI NOTE          */
	    CONTESTO_TABELLA_TAF            =26152,                                 /* contesto  TABELLA TAF                          */
	    CONTESTO_RICALCOLO_PNT          =26164,                                 /* contesto  RICALCOLO COORDINATE DA ORIENTAMENTO */
	    /// <summary>
	    /// The transformation and calculation sub-contexts that follow count up from here:
	    /// projection 26174, mode 26175, type 26176, compensation 26177, options 26178, error check
	    /// 26179.
	    /// </summary>
	    CONTESTO_TRASFORMAZIONI_ROT_PNT =26173,                                 /* contesto  TRASFORMAZIONI ROT-TRANS             */
	    CONTESTO_TRASFORMAZIONI_PROIEZ_PNT,                                     /* contesto  TRASFORMAZIONI PROIEZIONE CARTOGRAF/PNT*/
	    CONTESTO_CALCOLO_MODALITA,                                              /* contesto  CALCOLO - MODALITA*/
	    CONTESTO_CALCOLO_TIPO,                                                  /* contesto  CALCOLO - TIPO*/
	    CONTESTO_CALCOLO_COMPENSAZIONE,                                         /* contesto  CALCOLO - COMPENSAZIONE*/
	    CONTESTO_CALCOLO_OPZIONI,                                               /* contesto  CALCOLO - OPZIONI*/
	    CONTESTO_CALCOLO_CONT_ERRORI,                                           /* contesto  CALCOLO - CONTROLLO ERRORI*/
	    /// <summary>
	    /// Set explicitly to 26186, leaving 26180 to 26185 unused in this enum.
	    /// </summary>
	    CONTESTO_CALCOLO_SFERA_LOCALE=26186,                                    /* contesto  CALCOLO - ELLISSOIDE LOCALE*/
	    CONTESTO_ARCHIVIO_GPS=26282,                                            /* contesto  archivioGPS*/
	    CONTESTO_LETTURA_DA_ARCHIVIO_GPS=26283,                                 /* contesto  archivioGPS*/
	    /// <summary>
	    /// Last context; no code follows it, so the next free value is not implied by this member.
	    /// </summary>
	    CONTESTO_LETTURA_DA_LATLON_GPS=26292
	}
	/// <summary>
	/// tipo contorno
	/// </summary>
	public enum CONTORNO_09 : int
	{
	    CO_DESCRIZIONE          =25940,                                         /* Contorno: descrizione*/
	    /// <summary>
	    /// Implicit 25941. The name is used together with layer and description to detect duplicate
	    /// outlines.
	    /// </summary>
	    CO_NOME,                                                                /* Contorno: nome del contorno, utilizzato per il disegno in autocad,
                                                                                             si utilizza con layer e descrizione per vedere se ci sono duplicati */
	    CO_MADRE,                                                               /* Contorno: Top/Child/Single, se vuoto, lo metto vendendo dal suo padre oppure no*/
	    /// <summary>
	    /// Implicit 25943; when empty, the first vertex becomes the reference.
	    /// </summary>
	    CO_VERTICE,                                                             /* Contorno: nome del vertice di riferimento... se ce n'è uno... se vuoto lo metto come primo*/
	    CO_COLORE_TIPOLINEA,                                                    /*autocad draw*/
	    CO_AREA,                                                                /* Contorno autocad area*/
	    /// <summary>
	    /// Explicit code outside the 25940 run, so the implicit members above are not affected by
	    /// it.
	    /// </summary>
	    CO_COLORE_PREGEO=26057,
	    /// <summary>
	    /// 26009 sits between LINEA_08.LI_GRUPPO_VERTICI (26008) and
	    /// POLIGONALE_010.PO_GRUPPO_VERTICI (26010); the vertex groups share one numeric series.
	    /// </summary>
	    CO_GRUPPO_VERTICI =26009                                                /* Layer: elenco vertici*/
	}
	/// <summary>
	/// tipo dati ambientali
	/// </summary>
	public enum DATI_AMBIENTALI_GEODETICI : int
	{
	    /// <summary>
	    /// Environmental and geodetic codes 25120 to 25126; 25126 (Q0) sits just below
	    /// DG_PREGEO_TIPORIGA9 at 25127.
	    /// </summary>
	    DAG_COEF_RIFRAZIONE     =25120,                                         /* parametri geometrici e del datum: coefficiente di rifrazione*/
	    DAG_RAGGIO_CURVATURA,                                                   /* parametri geometrici e del datum: raggi di curvatura*/
	    DAG_TEMPERATURA,                                                        /* parametri ambientali: temperatura media*/
	    DAG_PRESSIONE,                                                          /* parametri ambientali: pressione media*/
	    DAG_LATITUDINE,                                                         /* latitudine */
	    DAG_FUSO,
	    DAG_Q0,                                                                 /* Q medio delle coordinate */

	    /// <summary>
	    /// Restarts at 25180, the same value as LIVELLAZIONE_011.LV_VERTICE_INDIETRO; the two
	    /// series overlap up to 25185.
	    /// </summary>
	    DAG_ELLISSE_NOME        =25180,                                         /* parametri geometrici e del datum: nome del datum*/
	    DAG_ELLISSE_A,                                                          /* parametri geometrici e del datum: semiasse maggiore*/
	    DAG_ELLISSE_B,                                                          /* parametri geometrici e del datum: semiasse minore*/
	    DAG_ELLISSI,                                                            /* parametri geometrici e del datum: lista dei datum*/
	    DAG_R0,                                                                 /* parametro R0 usato per il calcolo distanze da coordinate */
	    /// <summary>
	    /// Implicit 25185, the end of the datum block.
	    /// </summary>
	    DAG_NN,
	}
	/// <summary>
	/// tipo dati generali pregeo
	/// </summary>
	public enum DATI_GENERALI_PREGEO : int
	{
	    /// <summary>
	    /// Pregeo general data runs from 25100; the attachment code is moved out to 26018, so the
	    /// mappale code states 25104 explicitly to keep the numbers after it in place.
	    /// </summary>
	    DG_PREGEO_DATA          =25100,                                         /* pregeo: data misurazione del rilievo*/
	    DG_PREGEO_PROTOCOLLO,                                                   /* pregeo: numero di protocollo*/
	    DG_PREGEO_CODICE,                                                       /* pregeo: codice identificativo del comune*/
	    DG_PREGEO_FOGLIO,                                                       /* pregeo: numero del foglio*/
	    /// <summary>
	    /// Out of sequence on purpose: without the explicit 25104 on the next line, mappale would
	    /// become 26019 and collide with DG_PREGEO_GRUPPO_NOTE_AGGIUNTIVE.
	    /// </summary>
	    DG_PREGEO_ALLEGATO      =26018,
	    /// <summary>
	    /// Resumes the run: tecnico 25105, titolo 25106, provincia 25107 and so on up to note
	    /// 25113.
	    /// </summary>
	    DG_PREGEO_MAPPALE       =25104,                                         /* pregeo: numero di mappale*/
	    DG_PREGEO_TECNICO,                                                      /* pregeo: codice del tecnico*/
	    /// <summary>
	    /// The title is limited to 60 characters.
	    /// </summary>
	    DG_PREGEO_TITOLO,                                                       /* pregeo: titolo misurazione (max 60 caratteri)*/
	    DG_PREGEO_PROVINCIA,                                                    /* pregeo: sigla della provincia*/
	    DG_PREGEO_QUOTA_MEDIA,                                                  /* pregeo: quota media*/
	    DG_PREGEO_PREC_LINEARE,                                                 /* pregeo: precisione lineare (da CALCOLO)*/
	    DG_PREGEO_PREC_ANGOLARE,                                                /* pregeo: precisione angolare (da CALCOLO)*/
	    DG_PREGEO_EST_MEDIA,                                                    /* pregeo: <Est> Media*/
	    DG_PREGEO_VERSIONE,                                                     /* pregeo: versione pregeo del file*/
	    DG_PREGEO_NOTE,                                                         /* pregeo: note del rilievo*/
	    /// <summary>
	    /// 25119 follows IMPOSTAZIONI_GENERALI.IG_IS_ELABORATO (25118); codes 25114 to 25118 belong
	    /// to that enum.
	    /// </summary>
	    DG_PREGEO_NOTE_AGGIUNTIVE=25119,                                        /* pregeo: note aggiuntive del rilievo*/
	    DG_PREGEO_TIPORIGA9     =25127,                                         /* pregeo: switch sulla riga 9 - ordine punti*/
	    DG_PREGEO_NOME_EMP      =25128,                                         /* nomi files - per identificarli e rimuoverli*/
	    /// <summary>
	    /// Implicit 25129; the next code, 25130, is PUNTO_07.PT_NOME.
	    /// </summary>
	    DG_PREGEO_NOME_PNG,
	    DG_PREGEO_NOME_DIS      =26236,                                         /* nomi files - per identificarli e rimuoverli*/
	    DG_PREGEO_NOME_REL      =26239,                                         /* nomi files - per identificarli e rimuoverli*/
	    DG_PREGEO_NOME_CEN      =26240,                                         /* nomi files - per identificarli e rimuoverli*/
	    DG_PREGEO_NOME_LLE      =26241,                                         /* nomi files - per identificarli e rimuoverli*/
	    /// <summary>
	    /// Implicit 26242, one past the LLE file name.
	    /// </summary>
	    DG_PREGEO_NOME_LLG,
	    DG_PREGEO_GRUPPO_NOTE_AGGIUNTIVE=26019
	}
	/// <summary>
	/// tipo generazione automatica linee da codici
	/// </summary>
	public enum GENERAZIONE_AUTO_LINEE_DA_COD : int
	{
	    /// <summary>
	    /// Generation codes run from 26100 to 26109 in declaration order; reordering members
	    /// changes their stored values.
	    /// </summary>
	    GC_DESCRIZIONE          =26100,                                         /* Contorni: descrizione*/
	    GC_LAYER,                                                               /* Contorni: layer */
	    GC_INIZIO_COD,                                                          /* Contorno: inizio */
	    GC_FINE_COD,                                                            /* Contorno: fine */
	    /// <summary>
	    /// The prefix code is combined with the start code, i.e. start plus prefix.
	    /// </summary>
	    GC_PRE_INIZIO_COD,                                                      /* Contorno: prefisso inizio (=>inizio+prefisso)*/
	    GC_PRE_FINE_COD,                                                        /* Contorno: prefisso fine */
	    GC_ELENCO_CODICI_SCELTI,                                                /* Contorni: codici scelti*/
	    GC_TIPO_DESCRIZIONE,                                                    /* Contorni: descrizione */
	    GC_TIPO_LAYER,                                                          /* Contorni: layer */
	    GC_TIPO_GENERAZIONE
	}
	/// <summary>
	/// tipo impostazioni disegno
	/// </summary>
	public enum IMPOSTAZIONI_DISEGNO : int
	{
	    /// <summary>
	    /// 26122 is shared with CONTESTO.CONTESTO_ELENCO_STGPS. Points are taken from the drawing
	    /// through the file named after the drawing with the LLE extension.
	    /// </summary>
	    ID_PUNTI        =26122,                                                 /* da disegno -> da file DWG_FILENAME.LLE*/
	    ID_ELLISSI      =26123,
	    ID_ELLISSI_FS   =26124,
	    ID_LINEE        =26125,
	    ID_CONTORNI     =26126,
	    ID_POLIGONALI   =26127,
	    ID_LETTURE      =26128,
	    ID_LETTURE_POL_AF=26129,
	    /// <summary>
	    /// Read only; never written back.
	    /// </summary>
	    ID_TRFIDUCIALI_SCHEMA=26130,                                            /* SOLO LETTURA**********/
	    /// <summary>
	    /// Codes from 26270 are for older files and share values with IMPOSTAZIONI_GENERALI: 26270
	    /// and 26271 are also IG_NOME_LL6 and IG_NOME_LL7.
	    /// </summary>
	    ID_AGG_PUNTI    =26270,                                                 /* vecchi files */
	    ID_AGG_CONTORNI,
	    /// <summary>
	    /// Explicit 26273 skips 26272, which is IMPOSTAZIONI_GENERALI.IG_NOME_LL0; the implicit
	    /// member after it takes 26274.
	    /// </summary>
	    ID_AGG_QUOTE=26273,
	    ID_AGG_AUTOST
	}
	/// <summary>
	/// tipo impostazioni generali
	/// </summary>
	public enum IMPOSTAZIONI_GENERALI : int
	{
	    /// <summary>
	    /// Save and calculation date and time occupy 25114 to 25117, and the processed flag 25118.
	    /// </summary>
	    IG_DATA_SALVATAGGIO     =25114,                                         /* data di salvataggio*/
	    IG_ORA_SALVATAGGIO,                                                     /* ora di salvataggio*/
	    IG_DATA_CALCOLO,                                                        /* data di calcolo*/
	    IG_ORA_CALCOLO,                                                         /* ora di calcolo*/
	    /// <summary>
	    /// Only 0 (not processed) and 1 (processed) are used.
	    /// </summary>
	    IG_IS_ELABORATO,                                                        /* 0 -> non_elaborato 1-> elaborato*/
	    /// <summary>
	    /// Decimal places for angles, distances and coordinates take 26031, 26032 and 26033; the
	    /// draw flag takes 26034.
	    /// </summary>
	    IG_NUM_DEC_ANGOLI       =26031,
	    IG_NUM_DEC_DISTANZE,
	    IG_NUM_DEC_COORDINATE,
	    IG_IS_TODRAW,
	    IG_IS_CALCOLO_SIMPLE    =26237,
	    /// <summary>
	    /// 26270 to 26272 overlap the legacy drawing codes in IMPOSTAZIONI_DISEGNO.
	    /// </summary>
	    IG_NOME_LL6             =26270,
	    IG_NOME_LL7,
	    IG_NOME_LL0,
	    IG_NOME_LLL             =26276,
	    /// <summary>
	    /// Explicit 25917, far from the other general settings, so it cannot be moved without
	    /// changing stored files.
	    /// </summary>
	    IG_DATA_RIL             =25917
	}
	/// <summary>
	/// tipo lettura stazione gps
	/// </summary>
	public enum LETTURAGPS_022 : int
	{
	    /// <summary>
	    /// GPS readings: name 25240, code 25241, antenna height 25242; 25243 is skipped because the
	    /// symbol is pinned to 25244.
	    /// </summary>
	    LG_NOME                 =25240,                                         /* Stazione Gps: codice di identificazione della stazione sul terreno*/
	    LG_CODICE,                                                              /* Stazione Gps: codice di identificazione del tipo di stazione del terreno*/
	    LG_ALTEZZA_ANTENNA,                                                     /* Stazione Gps: distanza verticale dal punto di stazione al centro di fase del GPS ricevitore*/
	    LG_SIMBOLO              =25244,                                         /* Stazione Gps: codice di identificazione del tipo di stazione del terreno*/
	    LG_ESCLUDI,                                                             /* Stazione Gps: attributo per l'esclusione dal calcolo e dal disegno */
	    /// <summary>
	    /// The delta components 25250 to 25252 are the rear station relative to the front one.
	    /// </summary>
	    LG_DELTA_X              =25250,                                         /* Stazione Gps: variazione di coordinata X della stazione posteriore su quella anteriore*/
	    LG_DELTA_Y,                                                             /* Stazione Gps: variazione di coordinata Y della stazione posteriore su quella anteriore*/
	    LG_DELTA_Z,                                                             /* Stazione Gps: variazione di coordinata Z della stazione posteriore su quella anteriore*/
	    LG_NOTE                 =25258,                                         /* Stazione Gps: note sulla stazione */
	    /// <summary>
	    /// Written as LG_NOTE + 1, i.e. 25259, so the variance and DOP codes follow it: XX 25260 up
	    /// to MDOP 25268.
	    /// </summary>
	    LG_RMS                  =(LG_NOTE+1),                                   /* Stazione Gps: errore rms sulla distanza*/
	    /// <summary>
	    /// Variance terms in the order XX, XY, XZ, YY, YZ, ZZ (25260 to 25265); the comma-joined
	    /// forms below use a different order.
	    /// </summary>
	    LG_XX,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [XX]*/
	    LG_XY,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [XY]*/
	    LG_XZ,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [XZ]*/
	    LG_YY,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [YY]*/
	    LG_YZ,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [YZ]*/
	    LG_ZZ,                                                                  /* Stazione Gps: matrice errori varianze e covarianze [ZZ]*/
	    LG_GDOP,                                                                /* Stazione Gps: GDOP (precisione geometrica delle coordinate)*/
	    LG_PDOP,                                                                /* Stazione Gps: PDOP (precisione geometrica delle coordinate)*/
	    LG_MDOP,                                                                /* Stazione Gps: MDOP (precisione geometrica delle coordinate)*/
	    /// <summary>
	    /// Final WGS84 coordinates 25270 to 25272, then geocentric 25273 to 25275.
	    /// </summary>
	    LG_X_WGS84              =25270,                                         /* Stazione Gps: coordinata finale della stazione X*/
	    LG_Y_WGS84,                                                             /* Stazione Gps: coordinata finale della stazione Y*/
	    LG_Z_WGS84,                                                             /* Stazione Gps: coordinata finale della stazione Z*/
	    LG_X_GEOCENTRICA,                                                       /* Stazione Gps: coordinata geocentrica della stazione X*/
	    LG_Y_GEOCENTRICA,
	    LG_Z_GEOCENTRICA,
                                                                                /* General:   reference point*/
	    LG_DELTA=26013,                                                         /* Stazione Gps: errori su delta X, Y, Z: x, y, z terna di valori separati da ','*/
	    LG_XXYYZZ,                                                              /* Stazione Gps: errori su matrice varianze: xx, yy, zz terna di valori separati da ','*/
	    LG_XYXZYZ,                                                              /* Stazione Gps: errori su matrice varianze: xy, xz, yz terna di valori separati da ','*/
	    /// <summary>
	    /// Order inside the string is x, z, y.
	    /// </summary>
	    LG_COORDINATE_GEOC,                                                     /* Stazione Gps: x, z, y terna di valori separati da ','  (gauss-boaga)*/
	    LG_COORDINATE_WGS84,                                                    /* Stazione Gps: x, z, y terna di valori separati da ','*/
                                                                                // SOLO FILTRI*
	    LG_NOMEOLD              =26211,                                         /* Stazione Gps: vecchio attributo nome */
	    LG_DOP                  =26286,                                         /* Stazione Gps: DOP */
	    /// <summary>
	    /// Same quantity as LG_X_WGS84 but in sexagesimal form.
	    /// </summary>
	    LG_X_WGS84_SESSAGESIMALI=26296,                                         /* Stazione Gps: coordinata finale della stazione X */
	    LG_Y_WGS84_SESSAGESIMALI=26297                                          /* Stazione Gps: coordinata finale della stazione Y */
	}
	/// <summary>
	/// tipo lettura stazione
	/// </summary>
	public enum LETTURA_02 : int
	{
	    /// <summary>
	    /// Reading codes run from 25020 in order: the angles, distances and staff readings take
	    /// 25023 to 25031 and the optional pregeo code 25032.
	    /// </summary>
	    LT_NOME                 =25020,                                         /* Lettura: codice di identificazione del punto sul terreno*/
	    LT_CODICE,                                                              /* Lettura: codice di identificazione del punto sul terreno*/
	    LT_ALTEZZA_PRISMA,                                                      /* Lettura: distanza verticale dal punto stazione al centro del prisma*/
	    LT_AZIMUTH_DIRITTO,                                                     /* Lettura: angolo azimutale in posizione diretta, differenza dalla direzione di riferimento*/
	    LT_AZIMUTH_ROVESCIO,                                                    /* Lettura: angolo azimutale in posizione inversa,  differenza dalla direzione di riferimento*/
	    LT_DISTANZA_INCLINATA,                                                  /* Lettura: distanza inclinata dal punto stazione al centro del prisma*/
	    LT_DISTANZA_RIDOTTA,                                                    /* Lettura: distanza ridotta al piano dal punto stazione al centro del prisma*/
	    LT_DISLIVELLO,                                                          /* Lettura: dislivello tra il piano di stazione e il  centro del prisma*/
	    LT_ZENITH_DIRITTO,                                                      /* Lettura: angolo zenitale in posizione diretta*/
	    LT_ZENITH_ROVESCIO,                                                     /* Lettura: angolo zenitale in posizione inversa*/
	    LT_STADIA1,                                                             /* Lettura: lunghezza stadia in metri e decimi*/
	    /// <summary>
	    /// Staff reading in millimetres, read to tenths of a millimetre.
	    /// </summary>
	    LT_STADIA2,                                                             /* Lettura: lunghezza stadia in millimetri (lettura decimi millimetri)*/
	    LT_COD2_PREGEO,                                                         /*-- Lettura: codice 2 (facoltativo) pregeo*/
	    /// <summary>
	    /// Written as LT_COD2_PREGEO + 2, i.e. 25034, leaving 25033 unused; X, Y, Z, notes and
	    /// exclude then take 25035 to 25039.
	    /// </summary>
	    LT_SIMBOLO              =(LT_COD2_PREGEO+2),                            /* Lettura: simbolo di identificazione del tipo di punto sul terreno*/
	    LT_X,                                                                   /* Lettura: coordinata calcolata sull'asse orizzontale X*/
	    LT_Y,                                                                   /* Lettura: coordinata calcolata sull'asse orizzontale Y*/
	    LT_Z,                                                                   /* Lettura: coordinata calcolata sull'asse verticale Z*/
	    LT_NOTE,                                                                /* Lettura: attributo note descrittivo del punto sul terreno*/
	    LT_ESCLUDI,                                                             /* Lettura: attributo per l'esclusione dal calcolo e dal disegno */
                                                                                /* General:   reference point*/
	    LT_COORDINATE           =26002,                                         /* Lettura: 	x z y separati da ',' (no GPS)*/
	    LT_BIT                  =26055,
	    /// <summary>
	    /// Mean and difference codes 26154 to 26158: mean azimuth, mean zenith, the two differences
	    /// and the error code.
	    /// </summary>
	    LT_AZIMUTH_MEDIO        =26154,                                         /* Lettura: angolo azimutale medio*/
	    LT_ZENITH_MEDIO,                                                        /* Lettura: angolo zenitale medio*/
	    /// <summary>
	    /// Difference between direct and reverse readings.
	    /// </summary>
	    LT_DIF_AZIMUTH,                                                         /* Lettura: differenza D - I*/
	    LT_DIF_ZENITH,                                                          /* Lettura: differenza D - S*/
	    LT_ERRORI                                                               /* Lettura: errori */
	}
	/// <summary>
	/// tipo linea
	/// </summary>
	public enum LINEA_08 : int
	{
	    /// <summary>
	    /// Line codes: description 25840, layer written as description + 2 = 25842, with 25841 left
	    /// free; vertex, linetype and area follow at 25843 to 25845.
	    /// </summary>
	    LI_DESCRIZIONE          =25840,                                         /* Linea: descrizione*/
	    LI_LAYER               =(LI_DESCRIZIONE+2),                             /* Linea: layer */
	    /// <summary>
	    /// When empty, the first vertex is used as the reference.
	    /// </summary>
	    LI_VERTICE,                                                             /* Linea: nome del vertice di riferimento ... se ce n'e' uno... se vuoto lo metto come primo*/
	    LI_COLORE_TIPOLINEA,                                                    /* Linea: tipolinea*/
	    LI_AREA,                                                                /* Linea: autocad area*/
	    /// <summary>
	    /// Part of the shared vertex-group series 26008 to 26010.
	    /// </summary>
	    LI_GRUPPO_VERTICI       =26008                                          /* Layer: elenco vertici*/
	}
	/// <summary>
	/// tipo livellazione
	/// </summary>
	public enum LIVELLAZIONE_011 : int
	{
	    /// <summary>
	    /// Levelling codes from 25180, the same starting value as DAG_ELLISSE_NOME. Back and
	    /// forward vertex and readings take 25180 to 25185, exclude 25186, line name 25187, code
	    /// 25188.
	    /// </summary>
	    LV_VERTICE_INDIETRO     =25180,                                         /* Livellazione: punto sul terreno di battuta al  quale appoggiare la stadia*/
	    LV_LETTURA1_INDIETRO,                                                   /* Livellazione: prima lettura di stadia, posizione diretta*/
	    LV_LETTURA2_INDIETRO,                                                   /* Livellazione: seconda lettura di stadia, posizione inversa*/
	    LV_VERTICE_AVANTI,                                                      /* Livellazione: punto sul terreno di arrivo*/
	    LV_LETTURA1_AVANTI,                                                     /* Livellazione: prima lettura di stadia, posizione diretta*/
	    LV_LETTURA2_AVANTI,                                                     /* Livellazione: seconda lettura di stadia, posizione inversa*/
	    LV_ESCLUDI,                                                             /* Livellazione: attributo per l'esclusione dal calcolo e dal disegno */
	    LV_NOME_LINEA,                                                          /* Livellazione: nome della linea di livelllazione*/
	    /// <summary>
	    /// A means outward run, R means return run.
	    /// </summary>
	    LV_COD_AND_RIT,                                                         /* Livellazione: codice della battuta: A = andata; R = ritorno*/
	    /// <summary>
	    /// Written as LV_COD_AND_RIT + 2, i.e. 25190, skipping 25189; the distances, times and
	    /// heights that follow run to 25199.
	    /// </summary>
	    LV_NOTE                =(LV_COD_AND_RIT+2),                             /*Livellazione: note sulla battuta */
	    LV_DIST_INDIETRO,                                                       /* Livellazione: distanza orizzontale punto indietro*/
	    LV_DIST_AVANTI,                                                         /* Livellazione: distanza orizzontale punto avanti*/
	    LV_DATA,                                                                /* Livellazione: data*/
	    LV_TIME_INDIETRO,                                                       /* Livellazione: ora lettura punto indietro*/
	    LV_TIME_AVANTI,                                                         /* Livellazione: ora lettura punto avanti*/
	    LV_QUOTA_INDIETRO,                                                      /* Livellazione: quota calcolata del punto indietro*/
	    LV_QUOTA_AVANTI,                                                        /* Livellazione: quota calcolata del punto avanti*/
	    LV_QUOTA_ASSEGNATA,                                                     /* Livellazione: quota assegnata*/
	    /// <summary>
	    /// Implicit 25199; a value of 0 marks a setup shot.
	    /// </summary>
	    LV_IS_SETUP,                                                            /* Livellazione: battuta con setup (0 setup)*/
                                                                                /* Livellazione: reference point*/
	    LV_DISLIVELLO          =26058,                                          /* Livellazione: dislivello (dedotto)*/
	    /// <summary>
	    /// The two vertical distance codes 26077 and 26079 are not consecutive; 26078 is unused
	    /// here.
	    /// </summary>
	    LV_VER_DIST_INDIETRO   =26077,
	    LV_VER_DIST_AVANTI     =26079
	}
	/// <summary>
	/// tipo parametri calcolo
	/// </summary>
	public enum PARAMETRI_CALCOLO_0500 : int
	{
	    /// <summary>
	    /// Calculation parameters count up from 25501 with no explicit value until 25532, so the
	    /// position of each member fixes its stored code.
	    /// </summary>
	    PC_TIPO_CALCOLO         =25501,                                         /* parametri calcolo: tipo di calcolo Geometrico/Gauss/ODR*/
	    PC_TIPO_COMPENSAZIONE,                                                  /* parametri calcolo: tipo di compensazione empirica/sperimentale*/
	    PC_TIPO_ERRORE,                                                         /* parametri calcolo: tipo di errore (da campione/da valore fisso)*/
	    PC_TIPO_CALCOLO_QUOTE,                                                  /* parametri calcolo: tipo di quotatura collegamento/libera*/
	    PC_TIPO_RIDUZIONE_2D,                                                   /* parametri calcolo: tipo di riduzione al mare per la planimetria*/
	    PC_TIPO_RIDUZIONE_3D,                                                   /* parametri calcolo: riduzione dei dati misurati per il tipo di elissoide scelto*/
	    PC_TIPO_RIDUZIONE_CART,                                                 /* parametri calcolo: scelta della cartografia (solo fuso)*/
	    PC_TIPO_LIVELLAZIONE,                                                   /* parametri calcolo: tipo di verifica della livellazione
                                                                                             quadrata, rettangolare,triangolare, a stella*/
	    PC_TRASFORMAZIONE_PNOTI,                                                /* parametri calcolo: trasformazione di coordinate terreno/cartografia per punti noti*/
	    PC_TRASFORMAZIONE_COORD,                                                /* parametri calcolo: trasformazione di coordinate per quelle del calcolo */
	    PC_OPZIONI_CALC,
	    PC_SOLO_STAZIONI,                                                       /* parametri calcolo: verifica di chiusura del poligornale toccando solo alcuni punti*/
	    PC_NUMERO_ITERAZIONI,                                                   /* parametri calcolo: numero di iterazioni per il calcolo dell'OFFSET*/
	    PC_INCREMENTO_MIN,                                                      /* parametri calcolo: incremento minimo per il calcolo dell'OFFSET*/
	    /// <summary>
	    /// Character-valued flag that the drawing switches on, so only layer heights are computed.
	    /// </summary>
	    PC_CALCOLO_STRATI,                                                      /* CHAR parametri calcolo: viene attivato dal disegno, calcolo solo quote strati */
	    /// <summary>
	    /// Character-valued flag set when the first drawing of points is not surely the first
	    /// layer.
	    /// </summary>
	    PC_RICERCA_STRATO,                                                      /* CHAR parametri calcolo: viene attivato dal disegno, quando il primo disegno di punti NON e' certamente il primo strato*/
	    PC_CODICE_STRATI,                                                       /* parametri calcolo: codice del primo STRATO*/
	    PC_TIPO_VERIFICA,                                                       /* parametri calcolo: tipo di verifica collegamento*/
	    PC_TIPO_VERIFICA1,                                                      /* parametri calcolo: tipo di verifica poligonale*/
	    PC_ERR_MAX_ANGOLARE,                                                    /* parametri calcolo: valore massimo per l'errore angolare*/
	    PC_ERR_MAX_LINEARE,                                                     /* parametri calcolo: valore massimo per l'errore lineare*/
	    PC_ERR_MAX_DISLIVELLI,                                                  /* parametri calcolo: valore massimo per l'errore dislivelli*/
	    /// <summary>
	    /// Computed results, not limits: angular 25523, linear 25524 to 25528, altimetric 25529,
	    /// 25531 and 25532.
	    /// </summary>
	    PC_VERIFICA_ANGOLARE,                                                   /* parametri calcolo: errore angolare calcolato*/
	    PC_VERIFICA_LINEARE,                                                    /* parametri calcolo: errore lineare calcolato*/
	    PC_VERIFICA_LINEARE2,                                                   /* parametri calcolo: errore lineare calcolato*/
	    PC_VERIFICA_LINEARE3,                                                   /* parametri calcolo: errore lineare calcolato*/
	    PC_VERIFICA_LINEARE4,                                                   /* parametri calcolo: errore lineare calcolato*/
	    PC_VERIFICA_LINEARE5,                                                   /* parametri calcolo: errore lineare calcolato*/
	    PC_VERIFICA_ALTIMETRICA,                                                /* parametri calcolo: errore altimetrico calcolato*/
	    /// <summary>
	    /// Implicit 25530, placed between the first and second altimetric results, so these entries
	    /// are not grouped by meaning.
	    /// </summary>
	    PC_TIPO_LUNGHEZZA,                                                      /* parametri calcolo: tipo lunghezza poligonale*/
	    PC_VERIFICA_ALTIMETRICA2,                                               /* parametri calcolo: errore altimetrico calcolato*/
	    PC_VERIFICA_ALTIMETRICA3,                                               /* parametri calcolo: errore altimetrico calcolato*/
                                                                                /* parametri di compensazione errori sperimentali*/
	    PC_TIPO_VERIFICA1_POL_ANG=26187,                                        /* ANGOLARE       **** TAGLIA HANDLE PER POLIGONALE ***/
	    PC_TIPO_VERIFICA1_POL_LIN,                                              /* LINEARE        **** TAGLIA HANDLE PER POLIGONALE ***/
	    PC_TIPO_VERIFICA1_POL_ALT,                                              /* ALTIMETRICA    **** TAGLIA HANDLE PER POLIGONALE ***/
                                                                                /* flags di supporto*/
	    PC_OPZIONI_CALC_GPS     =26061,
	    PC_OPZIONI_CALC_ST_LIBERA,
	    PC_OPZIONI_CALC_ST_LIBERA_ITER,
	    PC_OPZIONI_CALC_AP_CHIUS_ST,
	    PC_OPZIONI_CALC_INT_INDIETRO,
                                                                                /* parametri di compensazione errori sperimentali*/
	    PC_TIPO_ERRORE_EM_ANG,
	    PC_TIPO_ERRORE_EM_LIN,
	    PC_TIPO_ERRORE_EM_DISL,
	    PC_TIPO_ERRORE_DIFF_PUNTI,
	    PC_TIPO_ERRORE_DIST_PUNTI,
	    PC_TIPO_ERRORE_OR_NOCOMP,
	    PC_TIPO_ERRORE_OR_COMP,
	    PC_TIPO_ERRORE_RIBAT_NOCOMP,
	    PC_TIPO_ERRORE_RIBAT_COMP,
	    PC_TIPO_ERRORE_MUTUEDIST,
	    /// <summary>
	    /// Implicit 26076, the last value of the run that begins at 26061.
	    /// </summary>
	    PC_PATH_MUTUE_DIST,
	    /// <summary>
	    /// Explicit 26238, next to IMPOSTAZIONI_GENERALI.IG_IS_CALCOLO_SIMPLE at 26237.
	    /// </summary>
	    PC_TIPO_CALCOLO_SIMPLE  =26238
	}
	/// <summary>
	/// tipo poligonale
	/// </summary>
	public enum POLIGONALE_010 : int
	{
	    PO_NOTE                 =25090,                                         /* Poligonale: note */
	    /// <summary>
	    /// When empty, the reference is placed at the centre.
	    /// </summary>
	    PO_VERTICE,                                                             /* Poligonale: nome del vertice di riferimento... se ce n'è uno... se vuoto lo metto al centro*/
	    /// <summary>
	    /// Vertex groups of lines, outlines and polygonals use 26008, 26009 and 26010.
	    /// </summary>
	    PO_GRUPPO_VERTICI       =26010                                          /* Layer: elenco vertici stazione*/
	}
	/// <summary>
	/// tipo punto
	/// </summary>
	public enum PUNTO_07 : int
	{
	    /// <summary>
	    /// Point codes from 25130: attributes 25131 to 25136, then the variance terms in the order
	    /// XX, YY, ZZ, XY, XZ, YZ (25137 to 25142).
	    /// </summary>
	    PT_NOME                 =25130,
	    PT_CODICE,                                                              /* Punto: codice*/
	    PT_NOTE,                                                                /* Punto: note descrittive del punto*/
	    PT_X,                                                                   /* Punto: coordinata X*/
	    PT_Y,                                                                   /* Punto: coordinata Y*/
	    PT_Z,                                                                   /* Punto: coordinata Z*/
	    PT_SIMBOLO,                                                             /* Punto: simbolo*/
	    /// <summary>
	    /// The order differs from LETTURAGPS_022, which lists XX, XY, XZ, YY, YZ, ZZ.
	    /// </summary>
	    PT_ERXX,                                                                /* Punto: matrice delle varianze e covarianze [XX]*/
	    PT_ERYY,                                                                /* Punto: matrice delle varianze e covarianze [YY]*/
	    PT_ERZZ,                                                                /* Punto: matrice delle varianze e covarianze [ZZ]*/
	    PT_ERXY,                                                                /* Punto: matrice delle varianze e covarianze [XY]*/
	    PT_ERXZ,                                                                /* Punto: matrice delle varianze e covarianze [XZ]*/
	    PT_ERYZ,                                                                /* Punto: matrice delle varianze e covarianze [YZ]*/
                                                                                /* General:   reference point*/
	    PT_COORDINATE           =26005,                                         /* Punto: x z y separati da ',' */
	    PT_ER_XXYYZZ            =26006,                                         /* errori su matrice varianze: xx, yy, zz separati da ','*/
	    PT_ER_XYXZYZ,                                                           /* errori su matrice varianze: xy, xz, yz separati da ','*/
	    /// <summary>
	    /// E and N are 26193 and 26194; the height used for sphere calculations is pinned to 26195.
	    /// </summary>
	    PT_E                    =26193,                                         /* Punto: coordinata E (x)*/
	    PT_N,                                                                   /* Punto: coordinata N (y)*/
	    PT_Q                    =26195,                                         /* per calcoli su sfera*/
	    PT_EREE                 =26199,                                         /* Punto: matrice delle varianze e covarianze [EE]*/
	    PT_ERNN                 =26200,                                         /* Punto: matrice delle varianze e covarianze [NN]*/
	    PT_ERQQ                 =26201,                                         /* Punto: matrice delle varianze e covarianze [QQ]*/
	    PT_EREN                 =26202,                                         /* Punto: matrice delle varianze e covarianze [EN]*/
	    PT_EREQ                 =26203,                                         /* Punto: matrice delle varianze e covarianze [EQ]*/
	    PT_ERNQ                 =26204,                                         /* Punto: matrice delle varianze e covarianze [NQ]*/
	    PT_A                    =26205,                                         /* Punto:semiasse errori su ellisse*/
	    PT_B                    =26206,                                         /* Punto:semiasse errori su ellisse*/
	    /// <summary>
	    /// 26207 is also ALLINEAMENTO_03.SA_NOMEOLD.
	    /// </summary>
	    PT_THETA                =26207                                          /* Punto:angolo di inclinazione*/
	}
	/// <summary>
	/// tipo punto noto
	/// </summary>
	public enum PUNTO_NOTO_05 : int
	{
	    /// <summary>
	    /// Known points: name 25070, weight 25071, then notes, X, Y, Z and symbol at 25072 to
	    /// 25076.
	    /// </summary>
	    PN_NOME                 =25070,
	    PN_PESO                 =25071,                                         /* Punto Noto: peso coordinate*/
	    PN_NOTE,                                                                /* Punto Noto: note descrittive del punto*/
	    PN_X,                                                                   /* Punto Noto: coordinata X*/
	    PN_Y,                                                                   /* Punto Noto: coordinata Y*/
	    PN_Z,                                                                   /* Punto Noto: coordinata Z*/
	    PN_SIMBOLO,                                                             /* Punto Noto: simbolo*/
	    /// <summary>
	    /// Stated explicitly, though the count would already give 25077; exclude and height notes
	    /// follow at 25078 and 25079.
	    /// </summary>
	    PN_PESO_QUOTA           =25077,                                         /* Punto Noto: peso quota*/
	    PN_ESCLUDI,                                                             /* Punto Noto*/
	    PN_NOTE_QUOTA,                                                          /* Punto Noto: note descrittive dellaquota*/
	    /// <summary>
	    /// x, z, y joined with commas.
	    /// </summary>
	    PN_COORDINATE           =26004,                                         /* Punto Noto: x z y separati da ','*/
	    /// <summary>
	    /// E, N and the sphere height take 26190 to 26192, just below the point values at 26193 to
	    /// 26195.
	    /// </summary>
	    PN_E                    =26190,                                         /* Punto Noto: coordinata E (x)*/
	    PN_N,                                                                   /* Punto Noto: coordinata N (y)*/
	    PN_Q                    =26192                                          /* per calcoli su sfera*/
	}
	/// <summary>
	/// tipo record codici
	/// </summary>
	public enum RECORD_CODICI : int
	{
	    /// <summary>
	    /// Code table entries take 26093 to 26095.
	    /// </summary>
	    TC_CODICE               =26093,
	    TC_SIMBOLO,                                                             /* Tabelle Codici: simbolo */
	    TC_NOTE                                                                 /* Tabelle Codici: note */
	}
	/// <summary>
	/// tipo datamodel
	/// </summary>
	public enum RECORD_MD : int
	{
	    /// <summary>
	    /// DIS datamodel fields run from 26212 to 26223 in declaration order.
	    /// </summary>
	    MD_DIS_NOME1            =26212,                                         /* [da DATAMODEL(DIS)]: nome primo vertice da disegnare*/
	    MD_DIS_NOME2,                                                           /* [da DATAMODEL(DIS)]: nome secondo vertice da disegnare*/
	    MD_DIS_COM1,                                                            /* [da DATAMODEL(DIS)]: commento 1*/
	    MD_DIS_COM2,                                                            /* [da DATAMODEL(DIS)]: commento 2*/
	    MD_DIS_SEZ1,                                                            /* [da DATAMODEL(DIS)]: azimuth*/
	    MD_DIS_SEZ2,                                                            /* [da DATAMODEL(DIS)]: zenit*/
	    MD_DIS_FO1,                                                             /* [da DATAMODEL(DIS)]: altro*/
	    MD_DIS_FO2,                                                             /* [da DATAMODEL(DIS)]: altro*/
	    MD_DIS_ALL1,                                                            /* [da DATAMODEL(DIS)]: h primo vertice*/
	    MD_DIS_ALL2,                                                            /* [da DATAMODEL(DIS)]: h secondo vertice*/
	    MD_DIS_FID1,                                                            /* [da DATAMODEL(DIS)]: distanza inclinata*/
	    MD_DIS_FID2,                                                            /* [da DATAMODEL(DIS)]: distanza ridotta al mare*/

	    /// <summary>
	    /// Explicit 26224, though the count would already give it; distance and slope follow at
	    /// 26225 and 26226.
	    /// </summary>
	    MD_DIS_PROT=26224,                                                      /* [da DATAMODEL(DIS)]: protocollo*/
	    MD_DIS_DIST=26225,                                                      /* [da DATAMODEL(DIS)]: distanza tra punti da quote*/
	    MD_DIS_SQM,                                                             /* [da DATAMODEL(DIS)]: pendenza  tra punti da quote*/
	    /// <summary>
	    /// CAL datamodel fields take 26227 to 26235; DG_PREGEO_NOME_DIS follows at 26236.
	    /// </summary>
	    MD_NOME1                =26227,                                         /* [da DATAMODEL(CAL)]: nome  primo vertice  */
	    MD_NOME2,                                                               /* [da DATAMODEL(CAL)]: nome  secondo vertice  */
	    MD_DISTCAL,                                                             /* [da DATAMODEL(CAL)]: distanza calcolata dalle coordinate  */
	    MD_DISTNOTA,                                                            /* [da DATAMODEL(CAL)]: distanza rilevata  */
	    MD_DISTMUTUE,                                                           /* [da DATAMODEL(CAL)]: distanza mutua selezionata  */
	    MD_DISLCAL,                                                             /* [da DATAMODEL(CAL)]: dislivello calcolato dalle quote  */
	    MD_DISLNOTA,                                                            /* [da DATAMODEL(CAL)]: dislivello rilevato  */
	    MD_DISLMUTUE,                                                           /* [da DATAMODEL(CAL)]: dislivello mutuo selezionato  */
	    /// <summary>
	    /// Difference computed as surveyed minus calculated.
	    /// </summary>
	    MD_DISTDIFF                                                             /* [da DATAMODEL(CAL)]: (rilevato - calcolato)*/
	}
	#endregion

	#region il.CDTOPOGRAFIA MGD wrapper
	
	// ---- nota su ITO_ ----
	// ci sono 4 insiemi di package a seconda del tipo di ancestor, quindi NON unire questi 4 insiemi !
	// per esigenze di javadoc si e' generata la labeld list = LIBRERIA RILIEVO 
	// ----------------------

		/// <summary>
		/// <h3>  LIBRERIA RILIEVO  </h3>
		/// </summary>
		public interface ITO_Allineamento  :  ICDObjectMgd
	{
		/// <summary>
		/// The four ITO_ groups differ by ancestor type and are kept separate.
		/// </summary>
		Group.IGroup getSquadri();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Contorno  :  ICDObjectMgd
	{
		Group.IGroup getVertici_contorno();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Dati_Ambientali_Geodetici  :  ICDObjectMgd
	{
		Group.IGroup getEllissi();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Lettura  :  ICDObjectMgd
	{
		/// <summary>
		/// Switches between azimuth and zenith difference by an int flag, not a bool.
		/// </summary>
		void Diff_AzimuthZenit( int isAzimuth );

		void ActivateFalgDR();

		/// <summary>
		/// The error kind is passed as an int.
		/// </summary>
		double GetErrore( int tipo );

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Linea  :  ICDObjectMgd
	{
		Group.IGroup getVertici_linea();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Parametri_Calcolo  :  ICDObjectMgd
	{
		/// <summary>
		/// The simplified calculation type is passed as an int.
		/// </summary>
		void setParametriCalcoloSemplificato( int tipo );

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Poligonale  :  ICDObjectMgd
	{
		Group.IGroup getVertici_poligonale();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Punto  :  ICDObjectMgd
	{
		double getX();

		double getY();

		double getZ();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Rilievi  :  ICDObjectMgd
	{
		Group.IGroup getRilievi();

		/// <summary>
		/// Returns an int status; the file name is given without extension.
		/// </summary>
		int SalvaDizionarioRilievi(
			string  dwgFileNameWithoutExt_Mgd);

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Rilievo  :  ICDObjectMgd
	{
		/// <summary>
		/// Needs the instrument set before use.
		/// </summary>
		void Inizializza(
			ITO_Strumenti  strumenti);


		/// <summary>
		/// Reads an LLL file; the instrument set is passed together with the path.
		/// </summary>
		void LeggiFileRilievo(
			string  pathFileLLL_Mgd
			, ITO_Strumenti  strumenti);


		/// <summary>
		/// backup is an int flag.
		/// </summary>
		void ScriviFileRilievoLLL(
			string  pathFileLLLMgd
			, int  backup);


		/// <summary>
		/// Unlike the LLL writer, this one returns an int result.
		/// </summary>
		int ScriviFileRilievoXML(
			string  fullFileNameMgd
			, int  backup);


		/// <summary>
		/// tipo is an int code; member is the record to update.
		/// </summary>
		void AggiornaPTR(
			int  tipo
			, IDatiRecord  member);


		void AggiornaPTR_All();


		void RinominaCatastale();

		/// <summary>
		/// Each sort option is passed as a separate int.
		/// </summary>
		void OrdinaLibretto(
			 int  ordpnoti
			, int  ordcoord
			, int  ordstaz
			, int ordlet
			, int  ordstazGps
			, int  ordletGps
			, int sttesta
			, int pftesta);

		void PNT_AggiornaPunto(
			 int  daDisegno
			, IDatiRecord  member);


		/// <summary>
		/// Station, GPS station and alignment are passed together; isSt and isStGps are int flags
		/// choosing which one applies.
		/// </summary>
		void PNT_AggiungiPunto(
			ITO_Punto  newPnt
			, Group.IGroupMember  st
			, Group.IGroupMember  stGps
			, Group.IGroupMember  all
			, double  hp
			, double  ha
			, double  hs
			, int  isSt
			, int  isStGps
			, double  lat
			, double  lon
			, double  elev
			, int  daDisegno);


		void PNT_EliminaPunto(
			int  daDisegno
			, Group.IGroupMember  Pnt);


		void PNT_LoadVistoDa_CambiaStAll(
			string  nomePntMgd);


		/// <summary>
		/// isPuntoSingolo chooses between the single name and the group of points.
		/// </summary>
		void PNT_CambiaStAll(
			  int  isPuntoSingolo
			, string  nomepuntoMgd
			, Group.IGroup  puntiMgd
			, Group.IGroupMember  VistoDaMgd
			, double  ha
			, double  hp);


		/// <summary>
		/// The bool is marshalled as one byte (U1), so the native side must read it as a single
		/// byte and not as a 4-byte BOOL.
		/// </summary>
		void PNT_GeneraLibretto(
			Group.IGroup  _stazioniMgd
			, double  hp
			, [MarshalAs(UnmanagedType.U1)] bool
			 isCreaStazionePuntoGPS);

		void PNT_Trasformazioni_Rototralsazione();


		void PNT_Trasformazioni_ProiezDal();



		void PNT_Trasformazioni_ProiezNel();

		/// <summary>
		/// Returns an int result for the given direction.
		/// </summary>
		int PNT_controlloTrasformazioni(
			 int  dal);

		void LV_AggiornaLivellazioneLocale(

			  int  tipo
			, IDatiRecord  member);


		/// <summary>
		/// Returns an int; dettaglio is an int level.
		/// </summary>
		int LV_CalcolaQuoteDaAssegnate(
			 int  dettaglio);


		void PLC_LoadElencoPunti();


		void PLC_LoadElencoStazioni(
			string  ultimo);


		void LoadElencoCodici();

		int LoadMutueDistanze();

		/// <summary>
		/// Each code-based joining method takes a context code, such as the CONTESTO values.
		/// </summary>
		void GC_UnisciPuntiConsecutivi_CodUgualeA(
			 int  contesto);

		void GC_UnisciPunti_CodUgualeA(
			 int  contesto);

		void GC_UnisciPunti_CodUguale(
			 int  contesto);

		void GC_UnisciPuntiCod_IF(
			 int  contesto);


		void GC_UnisciPuntiPreCod_IF(
			 int contesto
			, ITO_Strumenti  strumenti);


		void GC_UnisciPuntiSufCod_IF(
			 int contesto
			, ITO_Strumenti  strumenti);


		/// <summary>
		/// Search and update choices are int flags; the code table supplies the codes.
		/// </summary>
		void AssociaCodNotaSim(
			int bitAggiornamento
			, int ricerca
			,int aggiorna
			, ITO_TabelleGlobali  tabellaCodici);


		void GPS_ScambiaVerticeStazione(
			ITO_StazioneGps  stgps
			, ITO_LetturaGps  lgps);


		void GPS_AggiungiPunto_Ad_ArchivioGPS(
			ITO_StazioneGps stgps
			,	ITO_LetturaGps    lgps  
			,	ITO_TabelleGlobali   archivioGPS  );


		void GPS_GeneraLettureDaArchivioGPS(
			ITO_StazioneGps stgps
			, ITO_TabelleGlobali archivioGPS 
			);


		void GPS_GeneraLettureDaPuntiLATLON(
			ITO_StazioneGps stgps
			, ITO_TabelleGlobali latlon
			);


		/// <summary>
		/// Moves the selected baselines from one GPS station to the arrival station.
		/// </summary>
		void GPS_SpostaBaseline(
			ITO_StazioneGps stgps
			,	Group.IGroup lgps_sel
			,	ITO_StazioneGps stgps_arrivo  
		);

		void GPS_EliminaStGpsVuote();

		void GPS_UnisciStGpsUguali();

		void GPS_Gps_StLett(
			ITO_StazioneGps  stgps
			, ITO_Strumenti   strumenti);


		void C_CalcolaQuotaMedia();

		void C_CalcolaEstMedia();

		/// <summary>
		/// Returns an int result; the instrument set is required.
		/// </summary>
		int C_CALCOLA_RILIEVO(
			ITO_Strumenti  strumenti);

		/// <summary>
		/// accetto is an int flag.
		/// </summary>
		void C_ACCETTA_CALCOLO(
			int accetto);

		void C_CompEmpiricaPerReport();


		void DisegnaRilievo();


		/// <summary>
		/// nuoviPunti is an int flag; the method returns an int.
		/// </summary>
		int AggiornaLibrettoDaDisegno(
			int  nuoviPunti);


		void ConvToPregeoInternal(
			string  pathDat);

		// ------------------- getters -----------------

		ITO_Dati_Ambientali_Geodetici  getDati_Ambientali_Geodetici();

		ITO_Dati_Generali_Pregeo  getDati_Generali_Pregeo();

		ITO_Impostazioni_Generali  getImpostazioni_Generali();

		ITO_Impostazioni_Disegno  getImpostazioni_Disegno();

		ITO_Parametri_Calcolo  getParametri_Calcolo();

		ITO_GenAutoLineeContorni_daCodici  getGenAutoDaCodici();


		/// <summary>
		/// The getters below expose the survey's internal groups.
		/// </summary>
		Group.IGroup		getStazioni();

		Group.IGroup		getAllineamenti();

		Group.IGroup		getStazioniGps();

		Group.IGroup		getMisureLivellazione();

		Group.IGroup		getPunti();

		Group.IGroup		getPuntiDis();

		Group.IGroup		getRisultatiCalcolo();

		Group.IGroup		getPuntiNoti();

		Group.IGroup		getPoligonali();

		Group.IGroup		getLinee();

		Group.IGroup		getContorni();

		Group.IGroup		getMessaggi();

		Group.IGroup		getMutueDistanze();

		Group.IGroup		getElencoPunti_PLC();

		Group.IGroup		getElencoCodici();

		Group.IGroup		getPNT_cambioStAll_VistoDa();
	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Stazione  :  ICDObjectMgd
	{
		Group.IGroup getLetture();

		void OrientaLetture(
			 double  incremento);

		void AccorpaDR();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_StazioneGps  :  ICDObjectMgd
	{
		Group.IGroup getLettureGps();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_Strumenti  :  ICDObjectMgd
	{
		Group.IGroup getStrumenti();

		/// <summary>
		/// Returns an int result.
		/// </summary>
		int ScriviStrumenti();

		void LeggiStrumentiOld();

	}
	/// <summary>
	/// <h3>  LIBRERIA RILIEVO  </h3>
	/// </summary>
	public interface ITO_TabelleGlobali  :  ICDObjectMgd
	{
		Group.IGroup getListaCodici();

		Group.IGroup getListaTAF();

		Group.IGroup getListaGPS();

		Group.IGroup getListaGPS_latlon();

		int ScriviListaCodici(
			string  pathFile_Mgd);


		void LeggiListaCodici(
			string  pathFile_Mgd);


		/// <summary>
		/// Returns an int result, while LeggiListaCodici returns nothing.
		/// </summary>
		int LeggiFileTAF(
			string  pathFile_Mgd);


		int ScriviListaGPS();

		void LeggiListaGPS();
	}
	#endregion
}
