/*
 * Defines named integer codes, one enum per kind of record or group, and gives every member an
 * explicit hexadecimal value, so a member's number stays the same however the members are ordered.
 * The codes fall between 0x61A9 and 0x66B9. The ranges of different enums interleave, and a few
 * values appear in more than one enum, so a bare integer does not show which enum it came from.
 */
namespace CDTOPOGRAFIA_MGD
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// TT_NOME through TT_PF_ORIG_ALLEGATO take the consecutive codes 0x6615 to 0x6626. The
    /// remaining members start at 0x66A6 and skip values, and 0x66AD to 0x66B0 are already used by
    /// other enums, so a new member cannot simply take the next free number here.
    /// </summary>
    public enum RECORD_TAF
    {
        TT_NOME = 0x6615,
        TT_PF_NUMERO = 0x6616,
        TT_FOGLIO = 0x6617,
        TT_ALLEGATO = 0x6618,
        TT_PARTICELLA = 0x6619,
        TT_COMUNE = 0x661a,
        TT_DESC_PLAN = 0x661b,
        TT_NORD = 0x661c,
        TT_EST = 0x661d,
        TT_QUOTA = 0x661e,
        TT_ATTEND = 0x661f,
        TT_ATTEND_Z = 0x6620,
        TT_DESC_ALT = 0x6621,
        TT_CAUSA_AGG = 0x6622,
        TT_DATA_AGG = 0x6623,
        TT_PF_ORIG_NUM = 0x6624,
        TT_PF_ORIG_FOGLIO = 0x6625,
        TT_PF_ORIG_ALLEGATO = 0x6626,
        /// <summary>
        /// The second block starts at 0x66A6, one above TABELLE_GLOBALI.GRUPPO_RECORD_GPS (0x66A5).
        /// </summary>
        TT_PROVINCIA_GPS = 0x66a6,
        TT_X_GEO_GPS = 0x66a7,
        TT_Y_GEO_GPS = 0x66a8,
        TT_Z_GEO_GPS = 0x66a9,
        TT_GENERA_LETT_GPS = 0x66ac,
        TT_LON_GPS = 0x66b1,
        TT_LAT_GPS = 0x66b2,
        TT_ELEV_GPS = 0x66b3,
        TT_HA_GPS = 0x66b5,
        /// <summary>
        /// TT_CODICE and TT_DESCRIZIONE (0x66B6, 0x66B7) have the same values as
        /// STAZIONEGPS_021.SG_X_WGS84_SESSAGESIMALI and SG_Y_WGS84_SESSAGESIMALI; the enum types
        /// keep them apart, but after a cast to int they cannot be told apart.
        /// </summary>
        TT_CODICE = 0x66b6,
        TT_DESCRIZIONE = 0x66b7,
        TT_GDOP = 0x66b8,
        TT_RMS = 0x66b9
    }

    /// <summary>
    /// The two codes, 0x65C6 and 0x6635, are far apart and do not form a block.
    /// </summary>
    public enum REPORT
    {
        RE_REPORT_STR = 0x65c6,
        RE_DESCRIZIONE = 0x6635
    }

    /// <summary>
    /// RILIEVI has a single member, 0x66A3.
    /// </summary>
    public enum RILIEVI
    {
        GRUPPO_RILIEVI = 0x66a3
    }

    /// <summary>
    /// Declaration order is not numeric order: R_GRUPPO_MESSAGGI (0x65C5) is declared after
    /// R_IMPOSTAZIONI_DISEGNO (0x6613). Enum.GetValues returns members sorted by value, so a list
    /// built that way differs from the order written here.
    /// </summary>
    public enum RILIEVO
    {
        R_NOME = 0x65b4,
        R_GRUPPO_STAZIONI = 0x65b5,
        R_GRUPPO_STAZIONIGPS = 0x65b6,
        R_GRUPPO_ALLINEAMENTI = 0x65b7,
        R_GRUPPO_MISURE_LIVELLAZIONE = 0x65b8,
        R_GRUPPO_PUNTI = 0x65b9,
        R_GRUPPO_PUNTI_NOTI = 0x65ba,
        R_GRUPPO_POLIGONALI = 0x65bb,
        R_GRUPPO_LINEE = 0x65bc,
        R_GRUPPO_CONTORNI = 0x65bd,
        R_DATI_AMBIENTALI_GEODETICI = 0x65c1,
        R_IMPOSTAZIONI_GENERALI = 0x65c2,
        R_DATI_GENERALI_PREGEO = 0x65c3,
        R_PARAMETRI_CALCOLO = 0x65c4,
        R_GEN_AUTO_CODICI = 0x6604,
        R_IMPOSTAZIONI_DISEGNO = 0x6613,
        R_GRUPPO_MESSAGGI = 0x65c5,
        R_GRUPPO_ELENCO_PUNTI_LC = 0x65f1,
        R_GRUPPO_ELENCO_CODICI = 0x6609,
        R_PATH_RILIEVO = 0x65de,
        R_TIPO_CALC_LIV = 0x65e2,
        R_TIPO_CALC_PLAN = 0x65e3,
        R_TIPO_COMP_LIV = 0x65e4,
        R_TIPO_COMP_PLAN = 0x65e5,
        R_TIPO_CALC = 0x65e6,
        R_TIPO_PROIEZ_SFERA = 0x65e7,
        R_TIPO_CART = 0x65e8,
        R_TIPO_LIV = 0x65e9,
        /// <summary>
        /// Each X, Y, Z triple here and below takes three consecutive codes in X, Y, Z order, for
        /// example 0x65EA, 0x65EB, 0x65EC.
        /// </summary>
        R_P_TANG_SFERA_X = 0x65ea,
        R_P_TANG_SFERA_Y = 0x65eb,
        R_P_TANG_SFERA_Z = 0x65ec,
        R_PNT_TOLRICAL_X = 0x6630,
        R_PNT_TOLRICAL_Y = 0x6631,
        R_PNT_TOLRICAL_Z = 0x6632,
        R_PNT_TIPO_RICAL = 0x6633,
        /// <summary>
        /// The codes skip 0x6634 and 0x6635; 0x6635 is REPORT.RE_DESCRIZIONE.
        /// </summary>
        R_PNT_TR_X = 0x6636,
        R_PNT_TR_Y = 0x6637,
        R_PNT_TR_Z = 0x6638,
        R_PNT_ANG = 0x6639,
        R_PNT_TG_X = 0x663a,
        R_PNT_TG_Y = 0x663b,
        R_PNT_TG_Z = 0x663c
    }

    /// <summary>
    /// RC_NOME through RC_Q_C run consecutively from 0x6683 to 0x669D. RC_A, RC_B and RC_THETA then
    /// jump to 0x66AD to 0x66AF, past codes used by RILIEVI, TABELLE_GLOBALI and RECORD_TAF.
    /// </summary>
    public enum RISULTATO_CALCOLO
    {
        RC_NOME = 0x6683,
        RC_X_A = 0x6684,
        RC_Y_A = 0x6685,
        RC_Z_A = 0x6686,
        RC_ERXX = 0x6687,
        RC_ERYY = 0x6688,
        RC_ERZZ = 0x6689,
        RC_ERXY = 0x668a,
        RC_ERXZ = 0x668b,
        RC_ERYZ = 0x668c,
        RC_ER_XXYYZZ = 0x668d,
        RC_ER_XYXZYZ = 0x668e,
        RC_E_A = 0x668f,
        RC_N_A = 0x6690,
        RC_Q_A = 0x6691,
        RC_EREE = 0x6692,
        RC_ERNN = 0x6693,
        RC_ERQQ = 0x6694,
        RC_EREN = 0x6695,
        RC_EREQ = 0x6696,
        RC_ERNQ = 0x6697,
        RC_X_C = 0x6698,
        RC_Y_C = 0x6699,
        RC_Z_C = 0x669a,
        RC_E_C = 0x669b,
        RC_N_C = 0x669c,
        RC_Q_C = 0x669d,
        /// <summary>
        /// RC_A has the value 0x66AD, the same as STAZIONEGPS_021.SG_DOP.
        /// </summary>
        RC_A = 0x66ad,
        RC_B = 0x66ae,
        RC_THETA = 0x66af
    }

    /// <summary>
    /// The first seven members are consecutive from 0x61E4. LA_NOMEOLD sits far higher at 0x6661,
    /// near ST_NOMEOLD (0x665D) and SG_NOMEOLD (0x6662).
    /// </summary>
    public enum SQUADRO_04
    {
        LA_NOME = 0x61e4,
        LA_PROGRESSIVA = 0x61e5,
        LA_SQUADRO = 0x61e6,
        LA_NOTE = 0x61e7,
        LA_CODICE = 0x61e8,
        LA_SIMBOLO = 0x61e9,
        LA_ESCLUDI = 0x61ea,
        LA_NOMEOLD = 0x6661
    }

    /// <summary>
    /// The codes start at 0x6271 with holes at 0x6275, 0x6278, 0x6279, 0x627F and 0x6283, then jump
    /// into the 0x659B to 0x66B7 range for the later members.
    /// </summary>
    public enum STAZIONEGPS_021
    {
        SG_NOME = 0x6271,
        SG_ALTEZZA_ANTENNA = 0x6272,
        SG_CODICE = 0x6273,
        SG_SIMBOLO = 0x6274,
        SG_NOTE = 0x6276,
        SG_TIPO_RICEVITORE = 0x6277,
        SG_DATA_INIZIO = 0x627a,
        SG_ORA_INIZIO = 0x627b,
        SG_DATA_FINE = 0x627c,
        SG_ORA_FINE = 0x627d,
        SG_MODO_RILIEVO = 0x627e,
        SG_GDOP = 0x6280,
        SG_PDOP = 0x6281,
        SG_MDOP = 0x6282,
        SG_X_GEOCENTRICA = 0x6284,
        SG_Y_GEOCENTRICA = 0x6285,
        SG_Z_GEOCENTRICA = 0x6286,
        SG_X_WGS84 = 0x6287,
        SG_Y_WGS84 = 0x6288,
        SG_Z_WGS84 = 0x6289,
        SG_ANGOLO_ORIENTAMENTO = 0x628a,
        SG_CODICE_ORIENTAMENTO = 0x628b,
        SG_COORDINATE_GEOC = 0x659b,
        SG_COORDINATE_WGS84 = 0x659c,
        SG_GRUPPO_LETTURE_GPS = 0x65ae,
        SG_NOMEOLD = 0x6662,
        /// <summary>
        /// SG_DOP and the two SESSAGESIMALI members below repeat values found in RISULTATO_CALCOLO
        /// and RECORD_TAF.
        /// </summary>
        SG_DOP = 0x66ad,
        SG_X_WGS84_SESSAGESIMALI = 0x66b6,
        SG_Y_WGS84_SESSAGESIMALI = 0x66b7
    }

    /// <summary>
    /// 0x61A9 to 0x61B3 skip only 0x61AD. The later members are scattered, and ST_ORIENTAMENTO
    /// (0x65C8) is declared after ST_STRUMENTI (0x65CB), out of numeric order.
    /// </summary>
    public enum STAZIONE_01
    {
        ST_NOME = 0x61a9,
        ST_ALTEZZA_STRUMENTO = 0x61aa,
        ST_CODICE = 0x61ab,
        ST_SIMBOLO = 0x61ac,
        ST_NOTE = 0x61ae,
        ST_X = 0x61af,
        ST_Y = 0x61b0,
        ST_Z = 0x61b1,
        ST_COD_ORIENTAMENTO = 0x61b2,
        ST_NOME_STRUMENTO = 0x61b3,
        ST_COORDINATE = 0x6591,
        ST_GRUPPO_LETTURE = 0x65ac,
        ST_STRUMENTO = 0x65bf,
        ST_STRUMENTI = 0x65cb,
        ST_ORIENTAMENTO = 0x65c8,
        /// <summary>
        /// ST_E, ST_N and ST_Q take three consecutive codes, 0x6654 to 0x6656.
        /// </summary>
        ST_E = 0x6654,
        ST_N = 0x6655,
        ST_Q = 0x6656,
        ST_NOMEOLD = 0x665d
    }

    public enum STRUMENTI
    {
        GRUPPO_STRUMENTI = 0x65be
    }

    /// <summary>
    /// STR_NOME_STRUMENTO to STR_ERR_STADIA are consecutive from 0x65A4 to 0x65AB; STR_K skips to
    /// 0x65B3.
    /// </summary>
    public enum STRUMENTO
    {
        STR_NOME_STRUMENTO = 0x65a4,
        STR_ERR_AZIMUTH = 0x65a5,
        STR_ERR_AZIMUTH2 = 0x65a6,
        STR_ERR_ZENITH = 0x65a7,
        STR_ERR_ZENITH2 = 0x65a8,
        STR_ERR_DISTANZA = 0x65a9,
        STR_ERR_DISTANZA2 = 0x65aa,
        STR_ERR_STADIA = 0x65ab,
        STR_K = 0x65b3
    }

    /// <summary>
    /// GRUPPO_RECORD_TAF (0x6614) is one below RECORD_TAF.TT_NOME, and GRUPPO_RECORD_GPS_LATLON
    /// (0x66B0) falls in the gap just before RECORD_TAF.TT_LON_GPS (0x66B1).
    /// </summary>
    public enum TABELLE_GLOBALI
    {
        GRUPPO_RECORD_CODICI = 0x65f0,
        GRUPPO_RECORD_TAF = 0x6614,
        PATH_TAF = 0x6629,
        GRUPPO_RECORD_GPS = 0x66a5,
        GRUPPO_RECORD_GPS_LATLON = 0x66b0
    }

    /// <summary>
    /// The single value 0x65F3 is not used by any other enum in this file.
    /// </summary>
    public enum VX_ID_VERTICE
    {
        VX_VERTICE = 0x65f3
    }
}
