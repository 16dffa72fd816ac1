/*
 * An image cell that starts editing as soon as it is entered, so its image-button editor is shown
 * whenever the cell is current. On edit start, the cell value is put into the editor's picture
 * box. New rows get a 1 by 1 bitmap as their default value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Quatania.GenericForms
{
	public class DataGridViewCDImageButtonCell : DataGridViewImageCell
	{
		public DataGridViewCDImageButtonCell()
		{
		}

		/// <summary>
		/// Creates a new Bitmap on every call instead of returning a shared instance.
		/// </summary>
		public override object DefaultNewRowValue
		{
			get
			{
				Bitmap bmp = new Bitmap(1, 1);
				return bmp;
			}
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			DataGridViewCDImageButtonEditingControl ctl = DataGridView.EditingControl as DataGridViewCDImageButtonEditingControl;
			// A value that is not an Image reaches the editor as null through the as-cast. A null
			// value leaves the editor's picture box as it was.
			if (this.Value != null)
			{
				ctl.Value = this.Value as Image;
			}
		}

		/// <summary>
		/// BeginEdit(false) runs on every entry, whether by keyboard or by mouse.
		/// </summary>
		protected override void OnEnter(int rowIndex, bool throughMouseClick)
		{
			base.OnEnter(rowIndex, throughMouseClick);
			DataGridView.BeginEdit(false);
		}

		public override void DetachEditingControl()
		{
			base.DetachEditingControl();
		}

		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewCDImageButtonEditingControl);
			}
		}
	}
}
