/*
 * A text-button cell whose editor is the checkbox-list editing control. On edit start it copies
 * the cell value as text into that control and passes on the read-only setting. The editing
 * control reads CDCheckBoxsValues when its button opens the list, unless the column supplies its
 * own.
 */
using System;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	public class DataGridViewCDCheckBoxsCell : DataGridViewCDTextButtonCell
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

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			DataGridViewCDCheckBoxsEditingControl ctl = DataGridView.EditingControl as DataGridViewCDCheckBoxsEditingControl;
			// A null Value becomes an empty string, so the editor's text box never receives null;
			// any other value goes through ToString.
			if (this.Value != null)
			{
				ctl.Value = this.Value.ToString();
			}
			else
			{
				ctl.Value = "";
			}
			ctl.TextBoxReadOnly = this.TextBoxEditingReadOnly;
		}

		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewCDCheckBoxsEditingControl);
			}
		}
	}
}
