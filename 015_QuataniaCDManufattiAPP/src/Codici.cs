using Quatania.CADInterfaceMgd;
using Quatania.CDManufatti;

namespace Quatania.CDManufattiAPP
{
	/// <summary>The requester code the list of structures passes to its grid: the list's columns.</summary>
	public enum GridCT
	{
		CDGridCT = TABELLA_RICHIEDENTE.LISTA_MANUFATTI
	}

	/// <summary>Entity data asked of the CAD layer.</summary>
	public enum CDCAD
	{
		/// <summary>The text that names an entity in the dialogs: its layer.</summary>
		CAD_STRINGA = CADDATOTYPE.CADDATO_LAYERNAME
	}
}
