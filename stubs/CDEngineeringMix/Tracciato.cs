// Stands in for the suite's native alignment engine (Quatania.CDEngineeringMix): so far only the members 008 calls.
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Tracciato
{
    /// <summary>An alignment: its data by code (22400 name, 22403 internal code, 22153/22154 start/end chainage),
    /// its kind and its data groups.</summary>
    public interface ITracciato : ICDObjectMgd
    {
        int getDato(DatoMgd dato);
        int getTipoTracciato();
        IGroup getGroup(int group);
    }

    /// <summary>The alignment's kinds (getTipoTracciato).</summary>
    public enum TracType
    {
        LEV
    }

    /// <summary>The alignment's data groups (getGroup).</summary>
    public enum SubGroupsTrac
    {
        SpaceGr
    }

    /// <summary>Data codes of a member of the alignment's groups.</summary>
    public enum GroupMemberData
    {
        ProgIndex,
        Nominativo,
        SpaceType,
        SpaceInterfereRelating,
        InterferenceType
    }
}
