/*
 * Image column that uses the image-button cell as its template, so its cells edit through the
 * image-button control.
 */
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDImageButtonColumn : DataGridViewImageColumn
	{
		public DataGridViewCDImageButtonColumn()
		{
			this.CellTemplate = new DataGridViewCDImageButtonCell();
		}
	}
}
