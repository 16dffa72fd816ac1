/*
 * Gives each member of RILIEVO_FACTORY_ENUM a fixed code from 0x6978 to 0x699A. No code in this
 * range is used by the enums in GEN_RILIEVO_ST.cs, which all lie between 0x61A9 and 0x66B9.
 */
namespace CDTOPOGRAFIA_MGD
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Members are declared in alphabetical order, not by value. The 33 codes are all distinct and
    /// cover 0x6978 to 0x699A except 0x6994 and 0x6995. Enum.GetValues returns them in numeric
    /// order.
    /// </summary>
    public enum RILIEVO_FACTORY_ENUM
    {
        IS_CTO_ALLINEAMENTO_MGD = 0x6978,
        /// <summary>
        /// IS_CTO_ASSERIF_PROFILO_MGD (0x698D) is declared before IS_CTO_ASSERIF_TRACCIATO_MGD
        /// (0x698C), so even adjacent entries are not in numeric order.
        /// </summary>
        IS_CTO_ASSERIF_PROFILO_MGD = 0x698d,
        IS_CTO_ASSERIF_TRACCIATO_MGD = 0x698c,
        IS_CTO_CONTORNO_MGD = 0x6979,
        IS_CTO_DATI_AMBIENTALI_GEODETICI_MGD = 0x697a,
        IS_CTO_DATI_GENERALI_PREGEO_MGD = 0x697b,
        IS_CTO_ELLISSE_MGD = 0x6997,
        IS_CTO_GENLINEE_DA_COD_MGD = 0x6992,
        IS_CTO_IDENTIFICATIVO_VERTICE_MGD = 0x697e,
        IS_CTO_IMPOSTAZIONI_DISEGNO_MGD = 0x6993,
        IS_CTO_IMPOSTAZIONI_GENERALI_MGD = 0x697f,
        IS_CTO_LETTURA_MGD = 0x6980,
        IS_CTO_LETTURAGPS_MGD = 0x6981,
        IS_CTO_LINEA_MGD = 0x6982,
        IS_CTO_LIVELLAZIONE_MGD = 0x6983,
        IS_CTO_NOTA_AGGIUNTIVA_MGD = 0x697c,
        IS_CTO_PARAMETRI_CALCOLO_MGD = 0x6984,
        IS_CTO_POLIGONALE_MGD = 0x6985,
        IS_CTO_PUNTO_MGD = 0x6986,
        IS_CTO_PUNTO_NOTO_MGD = 0x6987,
        IS_CTO_RECORD_CODICI_MGD = 0x6990,
        IS_CTO_RECORD_MD_MGD = 0x6998,
        IS_CTO_RECORD_TAF_MGD = 0x6996,
        IS_CTO_REPORT_MGD = 0x698e,
        IS_CTO_RILIEVI_MGD = 0x699a,
        IS_CTO_RILIEVO_MGD = 0x6988,
        IS_CTO_RISULTATO_CALCOLO_MGD = 0x6999,
        IS_CTO_SQUADRO_MGD = 0x6989,
        IS_CTO_STAZIONE_MGD = 0x698a,
        IS_CTO_STAZIONEGPS_MGD = 0x698b,
        IS_CTO_STRUMENTI_MGD = 0x698f,
        IS_CTO_STRUMENTO_MGD = 0x697d,
        IS_CTO_TABELLE_GLOBALI_MGD = 0x6991
    }
}
