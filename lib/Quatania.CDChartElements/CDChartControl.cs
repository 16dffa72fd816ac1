using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Quatania.CDChartElements;

namespace Quatania.CDChartControl
{
	/// <summary>The chainage of a click on the chart.</summary>
	public class CDChartEventArgs : EventArgs
	{
		public CDChartEventArgs(double position)
		{
			Position = position;
		}

		public double Position { get; }
	}

	/// <summary>
	/// A chart along the chainage: a title, a legend column, one band per procedure added (its series drawn as lines),
	/// a chainage grid and the current chainage as a vertical line. The view shows from IniVisibleProg at ChartScale
	/// pixels per metre (with ResizeChart the scale fits IniProg..EndProg to the width). A click raises MouseProgChanged
	/// with its chainage.
	/// </summary>
	public class CDChartControl : UserControl
	{
		public delegate void MouseProgDelegate(object sender, CDChartEventArgs e);

		public event MouseProgDelegate MouseProgChanged;

		private readonly List<IChartProcedure> _bands = new List<IChartProcedure>();
		private readonly ToolTip _tip = new ToolTip();

		public Color ChartColor { get; set; } = SystemColors.ButtonFace;
		public Color CurrentProgColor { get; set; } = Color.Red;
		public Color GridColor { get; set; } = Color.Gray;
		public Color TextColor { get; set; } = Color.Black;
		public Color TitleColor { get; set; } = Color.Gray;
		public Font ChartFont { get; set; } = new Font("Verdana", 6F);
		public Font TitleFont { get; set; } = new Font("Verdana", 10F);
		public double ChartScale { get; set; } = 1;
		public double CurrentProg { get; set; }
		public double IniProg { get; set; }
		public double EndProg { get; set; }
		public double IniVisibleProg { get; set; }
		public bool Legend { get; set; }
		public bool ResizeChart { get; set; }
		public bool ToolTip { get; set; }
		public int LegendWidth { get; set; } = 150;
		public string Title { get; set; } = "";

		public CDChartControl()
		{
			DoubleBuffered = true;
		}

		private int PlotLeft => Legend ? LegendWidth : 0;

		private int TitleHeight => string.IsNullOrEmpty(Title) ? 0 : TitleFont.Height + 2;

		public void Clear()
		{
			_bands.Clear();
			Invalidate();
		}

		public void AddChartBand(IChartProcedure procedure)
		{
			if (procedure != null)
				_bands.Add(procedure);
		}

		/// <summary>The chainage range of the bands (unchanged when there are none); the view starts at its beginning.</summary>
		public void CalculateIniEndProg()
		{
			if (_bands.Count > 0)
			{
				IniProg = double.MaxValue;
				EndProg = double.MinValue;
				foreach (IChartProcedure b in _bands)
				{
					IniProg = Math.Min(IniProg, b.IniProg);
					EndProg = Math.Max(EndProg, b.EndProg);
				}
			}
			IniVisibleProg = IniProg;
			FitScale();
		}

		private void FitScale()
		{
			if (ResizeChart && EndProg > IniProg && Width > PlotLeft)
				ChartScale = (Width - PlotLeft) / (EndProg - IniProg);
		}

		/// <summary>The chainage at the right edge of the view.</summary>
		public double GetEndVisibileProg()
		{
			return IniVisibleProg + Math.Max(0, Width - PlotLeft) / (ChartScale > 0 ? ChartScale : 1);
		}

		public void UpdateChart()
		{
			Invalidate();
		}

		private double ProgAt(int x)
		{
			return IniVisibleProg + (x - PlotLeft) / (ChartScale > 0 ? ChartScale : 1);
		}

		private float XAt(double prog)
		{
			return (float)(PlotLeft + (prog - IniVisibleProg) * ChartScale);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			FitScale();
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.X >= PlotLeft)
				MouseProgChanged?.Invoke(this, new CDChartEventArgs(ProgAt(e.X)));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (ToolTip && e.X >= PlotLeft)
				_tip.SetToolTip(this, ProgAt(e.X).ToString("F2", CultureInfo.CurrentCulture));
		}

		/// <summary>The band's series as lines, between the least and the greatest value of the band (0 included, drawn
		/// as a line).</summary>
		private void DrawSeries(Graphics g, Pen grid, IChartProcedure band, int y, int h)
		{
			double min = 0, max = 0;
			foreach (ChartSerie s in band.Series)
				foreach (KeyValuePair<double, double> p in s.Points)
				{
					min = Math.Min(min, p.Value);
					max = Math.Max(max, p.Value);
				}
			if (max - min < 1e-12)
				max = min + 1;
			Func<double, float> yAt = v => (float)(y + h - (v - min) / (max - min) * h);
			g.DrawLine(grid, XAt(band.IniProg), yAt(0), XAt(band.EndProg), yAt(0));
			foreach (ChartSerie s in band.Series)
			{
				if (s.Points.Count < 2)
					continue;
				var points = new PointF[s.Points.Count];
				for (int i = 0; i < points.Length; i++)
					points[i] = new PointF(XAt(s.Points[i].Key), yAt(s.Points[i].Value));
				using (var pen = new Pen(s.Color))
					g.DrawLines(pen, points);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(ChartColor);
			using (var text = new SolidBrush(TextColor))
			using (var grid = new Pen(GridColor))
			{
				if (TitleHeight > 0)
					using (var title = new SolidBrush(TitleColor))
						g.DrawString(Title, TitleFont, title, PlotLeft + 2, 1);
				// Chainage grid: a line and label about every 80 pixels, on round chainages.
				double step = Math.Pow(10, Math.Ceiling(Math.Log10(80 / (ChartScale > 0 ? ChartScale : 1))));
				double end = GetEndVisibileProg();
				for (double p = Math.Ceiling(IniVisibleProg / step) * step; p <= end; p += step)
				{
					float x = XAt(p);
					g.DrawLine(grid, x, TitleHeight, x, Height);
					g.DrawString(p.ToString("F0", CultureInfo.CurrentCulture), ChartFont, text, x + 1, Height - ChartFont.Height - 1);
				}
				// The bands share the height above the chainage labels in proportion to their Height.
				int y = TitleHeight, total = 0;
				foreach (IChartProcedure b in _bands)
					total += Math.Max(1, b.Height);
				for (int i = 0; i < _bands.Count; i++)
				{
					IChartProcedure b = _bands[i];
					int h = Math.Max(ChartFont.Height + 2, (Height - ChartFont.Height - 2 - TitleHeight) * Math.Max(1, b.Height) / total - 2);
					g.DrawRectangle(grid, XAt(b.IniProg), y, (float)((b.EndProg - b.IniProg) * ChartScale), h);
					DrawSeries(g, grid, b, y, h);
					if (Legend)
					{
						g.DrawString((i + 1).ToString(CultureInfo.CurrentCulture) + (b.ShowDescription ? " " + b : ""), ChartFont, text, 2, y + 1);
						for (int k = 0; k < b.Series.Count; k++)
							using (var brush = new SolidBrush(b.Series[k].Color))
								g.DrawString(b.Series[k].Description, ChartFont, brush, 14, y + 1 + k * ChartFont.Height);
					}
					y += h + 2;
				}
				using (var cur = new Pen(CurrentProgColor))
				{
					float x = XAt(CurrentProg);
					g.DrawLine(cur, x, TitleHeight, x, Height);
				}
			}
			base.OnPaint(e);
		}
	}
}
