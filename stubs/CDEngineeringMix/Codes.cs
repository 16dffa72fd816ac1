// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): the codes its callers name.
namespace Quatania.CDEngineeringMix
{
    /// <summary>Alignment codes: its kind (getTipoTracciato), data codes (getDato) and group codes (getGroup).</summary>
    public enum CDTRACCIATO
    {
        /// <summary>A road alignment's horizontal axis (getTipoTracciato of a road alignment).</summary>
        ASSEORIZZONTALE = 2,
        /// <summary>Data code: the step of the zoom along the alignment.</summary>
        INTERASSEZOOM = 22402,
        NOMEINTERNO = 22403,
        /// <summary>Group code: the longitudinal spaces along the alignment.</summary>
        SPAZILONGITUDINALI = 1403,
    }

    /// <summary>Data codes of a member of the longitudinal spaces group.</summary>
    public enum SPAZILONGI
    {
        ID_SPAZIO = 22466,
        INTERFERE_RELATING = 22468,
        INTERFERENCE_TYPE = 22469,
    }

    /// <summary>Factory codes by the layer family of the object.</summary>
    public enum CDLAYER
    {
        CDLVAG_TRACCIATO = 1,
        /// <summary>Longitudinal profile (the code the profile title block's factory takes).</summary>
        CDTYPE_PROFILOLONG = 3102,
    }

    /// <summary>The profile asked of a profile factory (getProfilo).</summary>
    public enum CDPROFILO
    {
        PROFILO_ASSE = 0,
        PROFILO_ASSECARREGGIABILE = 1,
    }

    /// <summary>Attribute codes of sections, polylines and their vertices.</summary>
    public enum CDAttributo
    {
        NOME_OGGETTO = 22471,
        POLILINEA_LAYER = 22461,
        POLILINEA_TIPO = 22472,
        VERTICE_POSIZIONE = 22167,
    }

    /// <summary>Constants of the engine.</summary>
    public static class CdCostanti
    {
        /// <summary>Attribute codes; an alignment describes itself by its internal name.</summary>
        public enum CDAttributo
        {
            DESCRIZIONE = 22403,
        }
    }

    /// <summary>Kinds of object group the engine initialises (ISezioniMgd.Inizializza).</summary>
    public enum CDIdEntita
    {
        CDIDENT_SEZIONITR = 2535,
    }

    /// <summary>Data codes of a polyline.</summary>
    public enum CDPOLILINEA
    {
        /// <summary>The length of the polyline.</summary>
        COMPRISO = 22155,
    }

    /// <summary>Data codes of a profile polyline.</summary>
    public enum CDPUNTOPOLI
    {
        /// <summary>Asked with a chainage (IProfilo.getDato(prog, ..)): the profile's elevation there; intero the vertex count.</summary>
        NUMVERTICI_PL = 22186,
    }

    /// <summary>Data codes of a polyline vertex.</summary>
    public enum CDPUNTOPOLII
    {
        /// <summary>stringa: the polyline's handle; reale: the vertex's start width.</summary>
        NOMEPOLIINT = 22470,
        PROG = 22150,
        VERTICE_2D = 22167,
    }

    /// <summary>Object kinds the project manager's Cd_isA answers for alignments.</summary>
    public enum CDTipoOBJ
    {
        CLOTO = 1300,
        CLOSTESO = 1301,
        CLOPLN = 1302,
    }

    /// <summary>Alignment data codes.</summary>
    public enum DatiCD
    {
        NOME = 22400,
        NIINTER = 22403,
    }

    /// <summary>Alignment factory kinds.</summary>
    public enum TipoIndTracciatoMgd
    {
        IND_BASIC = 0,
    }

    /// <summary>Alignment object kinds (getTracciato).</summary>
    public enum TipoTracCD
    {
        TRACCIA = 0,
    }
}
