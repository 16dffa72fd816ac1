namespace CDPuntiMGD
{
	/// <summary>Data codes of the CAD interface (DXF group codes, as in 002's CADEnumMgd).</summary>
	public enum eDxfCodes
	{
		OpenOr = -4,
		CloseOr = -4,
		Entity = 0,
		Text = 1,
		Name = 2,
		AttributeTag = 2,
		Layer = 8,
		LayerName = 8,
		LocationPointWcs = 10,
		StartPointWcs = 10,
		ScaleFactorX = 41,
	}

	/// <summary>Symbol tables (002 CADEnumMgd.Table.TableType).</summary>
	public enum eTableType
	{
		LAYER_TABLE_RECORD = 10051,
		BLOCK_TABLE_RECORD = 10053,
	}

	/// <summary>Selection options summed into SSGetEntity's last argument.</summary>
	public enum eSSGetSelectFilterType
	{
		EntIDArray = 1,
		EliminaDuplicati = 2,
		EliminaOggettiEsclusi = 4,
		EliminaPolilineChiuse = 8,
	}

	/// <summary>Graphical types (002 GraphicType).</summary>
	public enum eObjectType
	{
		DbPoint = 10029,
	}

	/// <summary>Kinds of value of a CADDatoArrayMgd entry (TipoFisico): a label of a variable list is text.</summary>
	public enum eDBTypesInfo
	{
		CursorType = 3,
	}
}
