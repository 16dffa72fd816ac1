namespace Quatania.CDChartElements
{
	/// <summary>Where a chart point's description is written.</summary>
	public enum ChartTextAlignment
	{
	}

	/// <summary>State of a chart point.</summary>
	public enum ChartPointState
	{
	}

	/// <summary>Kind of design element a chart point belongs to.</summary>
	public enum ElementType
	{
	}

	/// <summary>Marker drawn at a chart point.</summary>
	public enum CDPointMarker
	{
	}
}
