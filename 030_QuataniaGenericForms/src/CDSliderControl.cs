using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>
	/// A value between Min and Max in NStep steps: a text box over a track bar. Moving the bar writes
	/// the value in the text, and the text's changes raise TextChanged.
	/// </summary>
	public class CDSliderControl : UserControl
	{
		protected TextBox textBox1;
		private TrackBar trackBar1;
		private bool _moving;

		public double Min { get; set; }
		public double Max { get; set; } = 1;
		public int NStep { get; set; } = 10;

		public CDSliderControl()
		{
			textBox1 = new TextBox();
			trackBar1 = new TrackBar();
			SuspendLayout();
			textBox1.Dock = DockStyle.Top;
			textBox1.TextChanged += (s, e) => { if (!_moving) PlaceBar(); if (Attached) OnTextChanged(e); };
			trackBar1.Dock = DockStyle.Fill;
			trackBar1.TickStyle = TickStyle.BottomRight;
			trackBar1.Scroll += trackBar1_Scroll;
			Controls.Add(trackBar1);
			Controls.Add(textBox1);
			Size = new Size(120, 48);
			ResumeLayout(false);
		}

		/// <summary>
		/// Mono hands an editing control its grid only after the cell has put its value in: until then
		/// text changes are not handed on (the editing controls built on this one tell the grid).
		/// </summary>
		private bool Attached
		{
			get { IDataGridViewEditingControl ec = this as IDataGridViewEditingControl; return ec == null || ec.EditingControlDataGridView != null; }
		}

		/// <summary>Sets the bar to Min..Max in NStep steps and places it at the text's value.</summary>
		public void UpdateRange()
		{
			trackBar1.Minimum = 0;
			trackBar1.Maximum = Math.Max(1, NStep);
			trackBar1.SmallChange = 1;
			trackBar1.LargeChange = Math.Max(1, NStep / 10);
			PlaceBar();
		}

		private void PlaceBar()
		{
			double v;
			if (Max == Min || !double.TryParse(textBox1.Text, out v))
				return;
			int step = (int)Math.Round((v - Min) / (Max - Min) * trackBar1.Maximum);
			trackBar1.Value = Math.Max(trackBar1.Minimum, Math.Min(trackBar1.Maximum, step));
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
			_moving = true;
			textBox1.Text = (Min + (Max - Min) * trackBar1.Value / trackBar1.Maximum).ToString(CultureInfo.CurrentCulture);
			_moving = false;
		}
	}
}
