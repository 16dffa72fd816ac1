namespace Quatania.CDManufatti
{
	/// <summary>The generic data of a structure shown in the list: name, chainage range and length.</summary>
	public enum GISGenericType
	{
		CDGIS_CDNOME				= DATO_MANUFATTO.DESCRIZIONE,
		CDGIS_PROGINIZIALE			= DATO_MANUFATTO.PROGRESSIVA_INIZIALE,
		CDGIS_PROGFINALE			= DATO_MANUFATTO.PROGRESSIVA_FINALE,
		CDGIS_LUNGHEZZA				= 416
	};

	/// <summary>The fields of a structure that the structures dialog edits through the CAD (picks, files, components).</summary>
	public enum CAMPIMANUFATTO
	{
		PROFILO						= DATO_MANUFATTO.PROFILO_PROGETTO,
		TERRENO						= DATO_MANUFATTO.PROFILO_TERRENO,
		/// <summary>cdObj: the design / terrain profile polyline (IPolilinea), or null.</summary>
		PROFILO_OBJECT				= 417,
		TERRENO_OBJECT				= 418,
		BLOCCO						= DATO_BLOCCO.PERCORSO_FILE,
		BLOCCO_LAYER				= DATO_BLOCCO.NOME_BLOCCO,
		PUNTO_INSERIMENTO			= DATO_BLOCCO.PUNTO_INSERIMENTO_BLOCCO,
		/// <summary>A picked point; setting it sets the block's insertion point.</summary>
		PUNTO_TMP					= 586,
		/// <summary>stringa: the handle of the block reference drawn.</summary>
		BLOCCO_INSERITO				= 587,
		/// <summary>stringa: the number of components (the field whose button opens them).</summary>
		GRUPPO_COMPONENTI			= DATO_PONTE.NUMERO_PILE,
		/// <summary>cdObj: the group of components.</summary>
		GRUPPO_RIFERIMENTI			= DATO_PONTE.GRUPPO_PILE,
		/// <summary>booleano: the structure is not in the drawing, so removing it from the list erases nothing.</summary>
		CANCELLABILE				= 852
	};
}

namespace Quatania.CCDManufatti
{
	/// <summary>The native structure object behind CDManufatto.getPtr(); the managed CDManufatto holds its data.</summary>
	public struct ICCDManufatto
	{
	}
}
