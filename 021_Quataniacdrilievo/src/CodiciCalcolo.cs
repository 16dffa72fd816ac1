using CDTOPOGRAFIA_MGD;

namespace Quatania.cdrilievo
{
    // The calculation-parameter codes the parameter pages use, as the survey engine numbers them (CDTOPOGRAFIA_MGD's enums);
    // the requesters (getCodici's and setDictionaryData's richiedente) are the engine's calculation contexts.

    /// <summary>Results of getCodici.</summary>
    public enum gfaCTC
    {
        INQ_NORMAL = 1,
    }

    /// <summary>The compensation page.</summary>
    public enum xCTC
    {
        MODI_COMPENSAZIONE = CONTESTO.CONTESTO_CALCOLO,
        CALC_COMPENSAZIONE = PARAMETRI_CALCOLO_0500.PC_TIPO_COMPENSAZIONE,
        NUM_ITER = PARAMETRI_CALCOLO_0500.PC_NUMERO_ITERAZIONI,
        INCR_MIN = PARAMETRI_CALCOLO_0500.PC_INCREMENTO_MIN,
    }

    /// <summary>The levelling page: the kind of levelling and its three altimetric tolerances.</summary>
    public enum _codPar
    {
        TIPO_CALCOLO_LIVELLAZIONE = PARAMETRI_CALCOLO_0500.PC_TIPO_LIVELLAZIONE,
        TEM_ML1 = PARAMETRI_CALCOLO_0500.PC_VERIFICA_ALTIMETRICA,
        TEM_ML2 = PARAMETRI_CALCOLO_0500.PC_VERIFICA_ALTIMETRICA2,
        TEM_ML3 = PARAMETRI_CALCOLO_0500.PC_VERIFICA_ALTIMETRICA3,
    }

    /// <summary>Environmental and geodetic data: mean radius, refraction coefficient, reference elevation.</summary>
    public enum _codDatiAmb
    {
        RAGGIO_MEDIO = DATI_AMBIENTALI_GEODETICI.DAG_RAGGIO_CURVATURA,
        RIFRAZIONE = DATI_AMBIENTALI_GEODETICI.DAG_COEF_RIFRAZIONE,
        RIF_REGM = DATI_AMBIENTALI_GEODETICI.DAG_Q0,
    }

    /// <summary>The environmental data shown for the radius calculation.</summary>
    public enum _totDizAmbGeo
    {
        EXCLUDE_DIZ_R = CONTESTO.CONTESTO_CALCOLO_LIVELLAZIONE,
    }

    public enum ICDDataType2
    {
        RaggioEquivalenteNew = CONTESTO.CONTESTO_CALCOLO,
    }

    /// <summary>The calculation-mode page.</summary>
    public static class Defines
    {
        public const int CD_CALCOLO_MOD_CALCOLO_DATO = (int)CONTESTO.CONTESTO_CALCOLO;
        public const int PAR_TIPO_MOD_CALCOLO = (int)PARAMETRI_CALCOLO_0500.PC_TIPO_CALCOLO;
    }
}
