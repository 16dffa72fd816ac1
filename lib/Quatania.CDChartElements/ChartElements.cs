using System.Collections.Generic;
using System.Drawing;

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

namespace Quatania.CDChartElements
{
	/// <summary>How a procedure is drawn in a chart.</summary>
	public enum CDChartType
	{
		/// <summary>A band: one row of the chart along the chainage.</summary>
		CD_BAND_TYPE,
	}

	/// <summary>Which text style a band's labels use.</summary>
	public enum ChartTextStyle
	{
		/// <summary>The chart's own font and text colour.</summary>
		CUSTOM_TEXT_STYLE,
	}

	/// <summary>A procedure that a chart draws: how it is drawn (band), whether its description is written, its height
	/// (the bands share the chart's height in proportion to it) and text style, the chainages it covers and its series.</summary>
	public interface IChartProcedure
	{
		CDChartType ChartType { get; set; }
		bool ShowDescription { get; set; }
		int Height { get; set; }
		ChartTextStyle TextStyle { get; set; }
		double IniProg { get; }
		double EndProg { get; }
		IList<ChartSerie> Series { get; }
	}

	/// <summary>A series of a procedure: its description, its colour and its values along the chainage (Key the
	/// chainage, Value the value), in chainage order.</summary>
	public class ChartSerie
	{
		public ChartSerie(string description, Color color)
		{
			Description = description;
			Color = color;
		}

		public string Description { get; }
		public Color Color { get; }
		public List<KeyValuePair<double, double>> Points { get; } = new List<KeyValuePair<double, double>>();
	}
}
