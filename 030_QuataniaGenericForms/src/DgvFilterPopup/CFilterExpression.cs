namespace DgvFilterPopup
{
	/// <summary>One column filter of a CDGridControl: the column (its DataPropertyName), the operator and one or two values.</summary>
	public class CFilterExpression
	{
		public string ColumnName;
		public string ColumnOperation;
		public string ColumnValue;
		public string ColumnValue1;

		public CFilterExpression(string columnName, string columnOperation, string columnValue, string columnValue1)
		{
			ColumnName = columnName;
			ColumnOperation = columnOperation;
			ColumnValue = columnValue;
			ColumnValue1 = columnValue1;
		}
	}
}
