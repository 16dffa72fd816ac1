/*
 * A DataGridView column whose cells are edited through a hosted CDColorTextButtonCtrl, with the
 * cell value held as its ColorSchema string. The column installs the cell template. The cell names
 * the editing control type, loads its own value into the control, and starts editing as soon as it
 * is entered. When the control's button is clicked and a ButtonClick handler is attached, the
 * control raises the event with the current cell's column and row. If the handler leaves a
 * non-null InputValue, the control marks the cell dirty and takes the new schema and index; with
 * no handler, the base control handles the click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
  /// <summary>
  /// Cells added to this column are created from the template set in the constructor, so they edit
  /// through the color button control.
  /// </summary>
  public class DataGridViewCDColorTextButton : DataGridViewTextBoxColumn
  {
    public DataGridViewCDColorTextButton()
    {
      this.CellTemplate = new DataGridViewCDColorTextButtonCell();
    }
  }

  /// <summary>
  /// Hidden from the designer toolbox; the grid creates this control itself from the cell's
  /// EditType.
  /// </summary>
  [ToolboxItem(false)]
  public class DataGridViewCDColorTextButtonEditingControl : CDColorTextButtonCtrl, IDataGridViewEditingControl
  {
    public delegate void DataGridViewCDColorTextButtonCellEventHandler(object sender, DataGridViewCDColorTextButtonCellEventArgs e);
    public event DataGridViewCDColorTextButtonCellEventHandler ButtonClick;
    

    /// <summary>
    /// OnButtonClick uses the same null test to choose between raising ButtonClick and the base
    /// click behavior.
    /// </summary>
    public bool IsButtonClickHandled()
    {
      if (ButtonClick == null)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Stays -1 until the grid assigns the row being edited.
    /// </summary>
    private int _rowIndex = -1;
    private DataGridView _dataGridView;
    /// <summary>
    /// Within this class, only OnButtonClick sets this to true, and only when a handler supplies a
    /// value.
    /// </summary>
    private bool _valueChanged = false;

    public DataGridViewCDColorTextButtonEditingControl()
    {
    }


    #region IDataGridViewEditingControl Members

    /// <summary>
    /// Both Value and EditingControlFormattedValue read and write ColorSchema, so the cell and the
    /// control exchange the schema string.
    /// </summary>
    public string Value
    {
      get
      {
        return this.ColorSchema;
      }
      set
      {
        this.ColorSchema = value;
      }
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
    }

    public object EditingControlFormattedValue
    {
      get
      {
        return this.ColorSchema;
      }
      set
      {
        // A non-string value throws InvalidCastException here, while null passes the cast.
        this.ColorSchema = (String)value;
      }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return this.EditingControlFormattedValue;
    }
    public int EditingControlRowIndex
    {
      get
      {
        return this._rowIndex;
      }
      set
      {
        this._rowIndex = value;
      }
    }

    /// <summary>
    /// Arrow and page keys return false so the grid uses them to move between cells, and every
    /// other key stays with the control; for example, Shift+Down masks to Keys.Down and returns
    /// false.
    /// </summary>
    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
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
            return true;
          }
      }
    }
    /// <summary>
    /// Hooks the inner button's key preview and moves focus to it, so keystrokes during editing
    /// reach the button.
    /// </summary>
    public void PrepareEditingControlForEdit(bool selectAll)
    {
      this.buttonColor.PreviewKeyDown += new PreviewKeyDownEventHandler(button1_PreviewKeyDown);
      this.buttonColor.Focus();
    }
    /// <summary>
    /// Marking arrow and page keys as input keys makes the button receive them as ordinary key
    /// input instead of dialog navigation.
    /// </summary>
    private void button1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Left:
        case Keys.Up:
        case Keys.Right:
        case Keys.Down:
        case Keys.PageUp:
        case Keys.PageDown:
          {
            e.IsInputKey = true;
            break;
          }
        default:
          {
            break;
          }
      }
    }
    public bool RepositionEditingControlOnValueChange
    {
      get
      {
        return false;
      }
    }

    public DataGridView EditingControlDataGridView
    {
      get
      {
        return _dataGridView;
      }
      set
      {
        _dataGridView = value;
      }
    }

    public bool EditingControlValueChanged
    {
      get
      {
        return _valueChanged;
      }
      set
      {
        _valueChanged = value;
      }
    }

    public Cursor EditingPanelCursor
    {
      get
      {
        return base.Cursor;
      }
    }

    protected override void OnButtonClick()
    {
      if (ButtonClick != null)
      {
        // Relies on the grid having set EditingControlDataGridView and having a current cell,
        // which holds while the control is hosted for editing.
        DataGridViewCDColorTextButtonCellEventArgs args = new DataGridViewCDColorTextButtonCellEventArgs(this._dataGridView.CurrentCell.ColumnIndex,
          this._dataGridView.CurrentCell.RowIndex);
        ButtonClick(this, args);
        // The event args start as "0,0,0" with index 0, so a handler that only inspects them still
        // applies that default; setting InputValue to null leaves the cell unchanged.
        if (args.InputValue != null)
        {
          this._valueChanged = true;
          // Telling the grid the cell is dirty makes it commit the new ColorSchema when editing
          // ends.
          this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
          ColorSchema = args.InputValue;
          ColorIndex = args.InputIndex;
        }
        return;
      }
      else
      {
        base.OnButtonClick();
      }
    }

    #endregion
  }


  //
  //   Define a cell for hosting a CDColorTextButton.Control.
  //
  //

  public class DataGridViewCDColorTextButtonCell : DataGridViewTextBoxCell
  {
    public DataGridViewCDColorTextButtonCell()
      : base()
    {

    }

    /// <summary>
    /// The base InitializeEditingControl is passed to TextCellEditing.Initialize as a delegate. The
    /// cell's value is then loaded into the control through ToString; a null value leaves the
    /// control's existing schema as it is.
    /// </summary>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
    {
      TextCellEditing.Initialize(this, rowIndex, initialFormattedValue, dataGridViewCellStyle, base.InitializeEditingControl);

      DataGridViewCDColorTextButtonEditingControl ctl = this.DataGridView.EditingControl as DataGridViewCDColorTextButtonEditingControl;
      if (this.Value != null)
      {
        ctl.Value = this.Value.ToString();
      }
    }
    /// <summary>
    /// Editing starts as soon as the cell is entered, so the color button appears without an extra
    /// click or key press.
    /// </summary>
    protected override void OnEnter(int rowIndex, bool throughMouseClick)
    {
      base.OnEnter(rowIndex, throughMouseClick);

      this.DataGridView.BeginEdit(false);
    }

    public override void DetachEditingControl()
    {
      base.DetachEditingControl();

    }

    /// <summary>
    /// The grid creates or reuses an instance of this type when editing begins.
    /// </summary>
    public override Type EditType
    {
      get
      {
        return typeof(DataGridViewCDColorTextButtonEditingControl);
      }
    }

  }
  //
  //   Provide arguments for ButtonClick event 
  //
  //   Row and Column indexes are provided for easier event handling, 
  //   InputValue and InputIndex can be changed in event handler
  public class DataGridViewCDColorTextButtonCellEventArgs : EventArgs
  {
    private int _rowIndex = -1;
    private int _columnIndex = -1;
    private string _inputValue;
    /// <summary>
    /// A byte, so the index handed back by a handler is limited to 0 through 255.
    /// </summary>
    private byte _inputIndex;

    public int RowIndex
    {
      get
      {
        return _rowIndex;
      }
    }
    public int ColumnIndex
    {
      get
      {
        return _columnIndex;
      }
    }

    public string InputValue
    {
      get
      {
        return _inputValue;
      }
      set
      {
        _inputValue = value;
      }
    }

    public byte InputIndex
    {
      get
      {
        return _inputIndex;
      }
      set
      {
        _inputIndex = value;
      }
    }

    /// <summary>
    /// Takes the column before the row, matching the order OnButtonClick passes them in.
    /// </summary>
    public DataGridViewCDColorTextButtonCellEventArgs(int columnIndex, int rowIndex)
    {
      _rowIndex = rowIndex;
      _columnIndex = columnIndex;
      _inputValue = "0,0,0";
      _inputIndex = 0;
    }

  }
}
