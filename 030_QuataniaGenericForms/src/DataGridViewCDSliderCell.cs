/*
 * A text cell edited through the slider control, holding the slider's min, max and step count
 * (defaults 0, 1 and 10). On edit start it copies the text value and range into the editor, grows
 * the row to the editor's height and hooks CellEndEdit. The end-edit handler unhooks itself,
 * restores the template row height and clears the selection. When the editor detaches, its min,
 * max and step count are read back into the cell, so range changes made in the editor persist.
 */
using System;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
    public class DataGridViewCDSliderCell : DataGridViewTextBoxCell
    {
        private double _min = 0;
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        private double _max = 1;
        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        private int _nStep = 10;
        public int NStep
        {
            get { return _nStep; }
            set { _nStep = value; }
        }

        public DataGridViewCDSliderCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            TextCellEditing.Initialize(this, rowIndex, initialFormattedValue, dataGridViewCellStyle, base.InitializeEditingControl);
            CDSliderEditingControl ctl = DataGridView.EditingControl as CDSliderEditingControl;
            // A cast, not ToString, so a cell Value that is neither a string nor null throws here.
            ctl.Value = ((string)this.Value);
            ctl.Min = _min;
            ctl.Max = _max;
            ctl.NStep = _nStep;
            // Subscribed on each edit start and removed when that edit ends.
            this.DataGridView.CellEndEdit -= new DataGridViewCellEventHandler(DataGridView_CellEndEdit);
            this.DataGridView.CellEndEdit += new DataGridViewCellEventHandler(DataGridView_CellEndEdit);
            // The row takes the editor's height for as long as the edit lasts.
            this.DataGridView.Rows[rowIndex].Height = ctl.Height;
        }

        /// <summary>
        /// Attached to the grid, so it runs on the grid's next end-edit for whichever cell, and
        /// then detaches.
        /// </summary>
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ((DataGridView)sender).CellEndEdit -= new DataGridViewCellEventHandler(DataGridView_CellEndEdit);
            // Uses this cell's row, not the one in the event.
            this.DataGridView.Rows[this.RowIndex].Height = this.DataGridView.RowTemplate.Height;
            this.DataGridView.ClearSelection();
        }

        public override void DetachEditingControl()
        {
            // This is where Min, Max and NStep changed in the slider are saved to the cell. The
            // cast assumes the grid's editing control is a CDSliderEditingControl.
            CDSliderEditingControl ctl = DataGridView.EditingControl as CDSliderEditingControl;
            _min = ctl.Min;
            _max = ctl.Max;
            _nStep = ctl.NStep;
            base.DetachEditingControl();
        }

        public override Type EditType
        {
            get
            {
                return typeof(CDSliderEditingControl);
            }
        }
    }
}
