using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace CDProject3D
{
	/// <summary>Orders grid rows by the number in their first cell (the chainage); rows without a number come first.</summary>
	public class DGVComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return Valore((DataGridViewRow)x).CompareTo(Valore((DataGridViewRow)y));
		}

		private static double Valore(DataGridViewRow r)
		{
			object v = r.Cells[0].Value;
			if (v is double d) return d;
			return v != null && double.TryParse(v.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.GetCultureInfo("en-US"), out d) ? d : double.MinValue;
		}
	}
}
