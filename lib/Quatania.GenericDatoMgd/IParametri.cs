using System.Collections;

namespace Quatania.GenericDatoMgd
{
    /// <summary>
    /// Parameters of a table or dictionary: which editing operations it allows and which codes it
    /// shows. The grid asks isAllowed with 0 (insert), 3 (new row), 4 (delete), 5 (edit), 7 (move).
    /// </summary>
    public interface IParametri
    {
        int isAllowed(int enumallowed);
        int getCodici(ArrayList arrayCodici, ref IParametri parametri);
        int getAllCodici(ArrayList arrayCodiciMgd, ref IParametri parametri);
        int setDatoAt(int index, DatoMgd datoMgd);
    }

    /// <summary>Ways parameters are kept, asked through IParametri.isAllowed.</summary>
    public enum EnumGestioneParametri
    {
        AutoSave = 1,
        PersistentSave = 2,
        NotOfficiallyDefinedYet = 6,
        ReadOnly = 8,
    }
}
