/*
 * A combo box column whose editing control lets a SelectionChangeCommitted subscriber replace the
 * committed value. On commit, the control raises its own event with the current cell's column, row
 * and selected item text. A non-null InputValue from the handler selects an existing equal item,
 * or else is written into the reserved NewItemIndex slot or appended. A null InputValue cancels
 * the edit. When no handler is attached, the override does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
  /// <summary>
  /// Cells of this column come from the template set here, so they edit through the custom combo
  /// box control.
  /// </summary>
  public class DataGridViewCDComboBoxColumn : DataGridViewComboBoxColumn
  {
    public DataGridViewCDComboBoxColumn() : base()
    {
      this.CellTemplate = new DataGridViewCDComboBoxCell();
    }
  }

  [ToolboxItem(false)]
  public class DataGridViewCDComboBoxEditingControl : DataGridViewComboBoxEditingControl
  {
    public delegate void DataGridViewCDComboBoxCellEventHandler(object sender, DataGridViewCDComboBoxCellEventArgs e);
    public event DataGridViewCDComboBoxCellEventHandler SelectionChangeCommitted;

    public bool IsSelectionChangeCommittedHandled()
    {
      if (SelectionChangeCommitted == null)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Lets the caller reserve a list slot that new handler-supplied values overwrite, instead of
    /// appending them.
    /// </summary>
    public int NewItemIndex
    {
      get
      {
        return _newItemIndex;
      }
      set
      {
        _newItemIndex = value;
      }
    }

    protected override void OnSelectionChangeCommitted(EventArgs args)
    {
      // If we don't change the current cell's value, and don't raise our CellValueChanged event,
      // then we won't see any updated values.
      if (SelectionChangeCommitted != null)
      {
        DataGridViewCDComboBoxCellEventArgs myArgs = new DataGridViewCDComboBoxCellEventArgs(this.EditingControlDataGridView.CurrentCell.ColumnIndex,
          this.EditingControlDataGridView.CurrentCell.RowIndex, this.SelectedItem.ToString());
        SelectionChangeCommitted(this, myArgs);
        if (myArgs.InputValue != null)
        {
          // IndexOf matches by equality, so a value already in the list is reused rather than
          // added again.
          int i = this.Items.IndexOf(myArgs.InputValue);
          if (i < 0)
          {
            // Add a new item value to the list.
            if ((_newItemIndex >= 0) && (_newItemIndex < this.Items.Count))
            {
              this.Items[_newItemIndex] = myArgs.InputValue;
            }
            else
            {
              _newItemIndex = this.Items.Add(myArgs.InputValue);
              this.RefreshItems();
            }
            this.SelectedIndex = _newItemIndex;
          }
          else
          {
            // Use existing item value
            this.SelectedIndex = i;
          }
        }
        else
        {
          // A null InputValue from the handler discards the edit and restores the cell's previous
          // value.
          this.EditingControlDataGridView.CancelEdit();
        }
      }
      return;
    }
    /// <summary>
    /// As in the color button control, arrow and page keys go to the grid for cell navigation.
    /// </summary>
    public override bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
      switch (key & Keys.KeyCode)
      {
        case Keys.Left:
        case Keys.Up:
        case Keys.Right:
        case Keys.Down:
        case Keys.PageUp:
        case Keys.PageDown:
          {
            return false;
          }
        default:
          {
            break;
          }
      }
      return true;
    }
    /// <summary>
    /// The empty override means the base preparation step does not run when editing starts.
    /// </summary>
    public override void PrepareEditingControlForEdit(bool selectAll)
    {
    }
    public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return base.GetEditingControlFormattedValue(context);
    }
    /// <summary>
    /// -1 means no slot is reserved yet.
    /// </summary>
    private int _newItemIndex = -1;

  }
}
