/*
 * Column whose cells are checkbox-list cells. When its CDCheckBoxsValues is not null, it takes
 * precedence over the cell's own when the editor builds the list.
 */
using System.Windows.Forms;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	public class DataGridViewCDCheckBoxsColumn : DataGridViewCDTextButtonColumn
	{
		private DatoMgd cdCheckBoxsValues;
		
		public DatoMgd CDCheckBoxsValues
		{
			get
			{
				return cdCheckBoxsValues;
			}
			set
			{
				cdCheckBoxsValues = value;
			}
		}

		public DataGridViewCDCheckBoxsColumn()
		{
			this.CellTemplate = new DataGridViewCDCheckBoxsCell();
		}
	}
}
