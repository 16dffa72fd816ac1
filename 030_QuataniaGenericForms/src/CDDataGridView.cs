using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>The grid inside CDGridControl.</summary>
	public class CDDataGridView : DataGridView
	{
	}
}
