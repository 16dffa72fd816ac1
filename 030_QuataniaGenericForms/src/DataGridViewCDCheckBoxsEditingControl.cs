/*
 * On a button click, opens a modal form holding a CDCheckedListBox built from the current row's
 * record and a column description. When the form closes, it writes the resulting flag sum back
 * into the text box. A non-null column-level description wins over the cell-level one. The cell
 * text, parsed as an integer, decides which items start checked.
 */
using System.Drawing;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	public class DataGridViewCDCheckBoxsEditingControl : DataGridViewCDTextButtonEditingControl
	{
		protected override void OnButtonClick()
		{
			// A new form and list box are created on every click. The value starts at 0, so text
			// that does not parse leaves every item unchecked.
			CellDetailsForm cellDetailForm = new CellDetailsForm();
			CDCheckedListBox cdCheckedListBox = new CDCheckedListBox();
			cdCheckedListBox.CDCheckListBoxValue = 0;
			int value;
			DataGridViewRow dataGridViewRow = EditingControlDataGridView.CurrentRow;

			// A direct cast, so it throws if the current cell is not a
			// DataGridViewCDCheckBoxsCell.
			DataGridViewCDCheckBoxsCell dataGridViewCDCheckBoxsCell = (DataGridViewCDCheckBoxsCell)EditingControlDataGridView.CurrentCell;
			DatoMgd colonna = dataGridViewCDCheckBoxsCell.CDCheckBoxsValues;
			if (dataGridViewCDCheckBoxsCell.OwningColumn != null && dataGridViewCDCheckBoxsCell.OwningColumn is DataGridViewCDCheckBoxsColumn)
			{
				DataGridViewCDCheckBoxsColumn dataGridViewCDCheckBoxsColumn = dataGridViewCDCheckBoxsCell.OwningColumn as DataGridViewCDCheckBoxsColumn;
				if (dataGridViewCDCheckBoxsColumn.CDCheckBoxsValues != null)
					colonna = dataGridViewCDCheckBoxsColumn.CDCheckBoxsValues;
			}

			if (colonna != null)
			{
				if (int.TryParse(textBox1.Text, out value))
				{
					cdCheckedListBox.CDCheckListBoxValue = value;
				}

				// The row must have a cell named "record" holding an IDatiRecord. A null value
				// there makes setBits return false, and no form is shown.
				if (cdCheckedListBox.setBits((IDatiRecord)dataGridViewRow.Cells["record"].Value, colonna))
				{
					// A read-only column still shows the list, but disabled, so the checks cannot
					// change and the same value is written back.
					if (EditingControlDataGridView.Columns[dataGridViewCDCheckBoxsCell.ColumnIndex].ReadOnly)
					{
						cdCheckedListBox.Enabled = false;
					}
					cellDetailForm.Controls.Add(cdCheckedListBox);

					Rectangle rec = EditingControlDataGridView.GetCellDisplayRectangle(dataGridViewCDCheckBoxsCell.ColumnIndex, dataGridViewCDCheckBoxsCell.RowIndex, false);
					Point pt = new Point(rec.X, rec.Y);

					// The form opens at the cell's top-left corner in screen coordinates and is
					// sized to the list plus the form's button.
					cellDetailForm.Location = EditingControlDataGridView.PointToScreen(pt);

					cellDetailForm.Width = cdCheckedListBox.Width;
					cellDetailForm.Height = cdCheckedListBox.Height + cellDetailForm.Button1.Height;
                    cellDetailForm.ShowDialog();
					// Runs after the modal dialog has closed, however it was closed.
					textBox1.Text = cdCheckedListBox.CDCheckListBoxValue.ToString();
				}
			}
		}
	}
}
