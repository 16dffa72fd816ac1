using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>
	/// The grid inside CDGridControl. Its AutoSizeColumnsMode is applied by the grid itself after rows
	/// are added and values change: Mono's DataGridView, sizing its columns on its own, fails when a
	/// column is added while the new-row placeholder is there.
	/// </summary>
	public class CDDataGridView : DataGridView
	{
		private DataGridViewAutoSizeColumnsMode _autoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

		public new DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
		{
			get { return _autoSizeColumnsMode; }
			set
			{
				_autoSizeColumnsMode = value;
				if (value == DataGridViewAutoSizeColumnsMode.Fill)
					base.AutoSizeColumnsMode = value;
				else
					Ridimensiona();
			}
		}

		protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
		{
			base.OnRowsAdded(e);
			Ridimensiona();
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			Ridimensiona();
		}

		private void Ridimensiona()
		{
			if (_autoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None || _autoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
				return;
			foreach (DataGridViewColumn c in Columns)
				if (c.Visible && c.AutoSizeMode == DataGridViewAutoSizeColumnMode.NotSet)
					AutoResizeColumn(c.Index, (DataGridViewAutoSizeColumnMode)_autoSizeColumnsMode);
		}
	}
}
