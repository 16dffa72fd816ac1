using System;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>
	/// Start of an edit in a text cell that is edited with a control of its own (button, slider,
	/// colour). Mono's DataGridViewTextBoxCell.InitializeEditingControl puts its own text box in place
	/// of the grid's editing control; there such a cell only checks that the grid has its control.
	/// </summary>
	internal static class TextCellEditing
	{
		private static readonly bool _mono = Type.GetType("Mono.Runtime") != null;

		internal static void Initialize(DataGridViewTextBoxCell cell, int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle, Action<int, object, DataGridViewCellStyle> baseInitialize)
		{
			if (!_mono || cell.DataGridView == null || cell.DataGridView.EditingControl is TextBox)
			{
				baseInitialize(rowIndex, initialFormattedValue, dataGridViewCellStyle);
				return;
			}
			if (cell.DataGridView.EditingControl == null)
				throw new InvalidOperationException("No editing control defined");
		}
	}
}
