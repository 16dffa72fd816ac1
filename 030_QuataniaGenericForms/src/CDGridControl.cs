/*
 * Shows and edits the records of an IDatiTable in a DataGridView. creaColonne turns the column
 * descriptors into typed grid columns plus a hidden record column, and aggiornaRighe rebuilds
 * every row from the table, leaving out records rejected by FilterExpressionList. Cell edits,
 * paste, Varia changes and content clearing write to records through verificaDato. Paste, Varia,
 * clearing and row deletion are wrapped in CDGridControlInitChange and CDGridControlEndChange, and
 * usually end in a full row reload, sometimes deferred with BeginInvoke. Fields such as
 * gridReload, newRowAdding and newCellValue carry state between grid event handlers. The control
 * also copies, moves records by dragging row headers, prints and exports to xlsx.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using DgvFilterPopup;
using SpreadsheetLight;

namespace Quatania.GenericForms
{
	[ToolboxBitmapAttribute(typeof(CDGridControl))]
	public partial class CDGridControl : UserControl
	{
		/// <summary>
		/// Passed to dataTable.getCodiciRecord on every column rebuild, so a new value only takes
		/// effect at the next aggiorna or setDatiTable.
		/// </summary>
		private int _command=0;
		/// <summary>
		/// Grid row index where a row-header drag started, or -1 when no drag is under way.
		/// dataGridView1_CellMouseDown sets it, and dataGridView1_CellMouseUp reads and resets it.
		/// </summary>
		private int BeginingRowIndex=-1;
		/// <summary>
		/// Filter conditions that isRecordValid checks while rows are rebuilt. When it is null or
		/// empty, every record is shown. When it is still null at table setup, a DgvFilterManager
		/// is created instead.
		/// </summary>
		private List<CFilterExpression> filterExpressionList;
		/// <summary>
		/// Column list filled by parametri.getCodici or, failing that, by getAllCodici. It feeds
		/// the column settings dialog and is kept in step with user column drags.
		/// </summary>
		private ArrayList colonneVisual=new ArrayList();
		/// <summary>
		/// Every record of the table in enumeration order, filtered ones included, refilled by each
		/// aggiornaRighe. aggiungiRecord appends to it. Its count is compared with the grid row
		/// count to tell a real row from the new-row line.
		/// </summary>
		private ArrayList arrayRows=new ArrayList();//array di record
		/// <summary>
		/// Column descriptors from getCodiciRecord. Entry i describes grid column i: tipo is its
		/// data type, intero the code passed to getDato and setDato, stringa its header and name,
		/// and booleano makes it read-only. Grid column arrayCols.Count is the hidden record
		/// column.
		/// </summary>
		private ArrayList arrayCols=new ArrayList();//array di colonne
		private int currentColumn=-1;
		/// <summary>
		/// Display text returned by the last verificaDato call. dataGridView1_CellValidated writes
		/// it into the cell, so the cell shows the record's normalized value rather than the raw
		/// typed text.
		/// </summary>
		private string newCellValue;
		/// <summary>
		/// True between a CellValidating that handled an editable cell and the CellValidated that
		/// follows it, which tells the latter to write newCellValue back into the cell.
		/// </summary>
		private bool cellValidating=false;
		/// <summary>
		/// Set when the column list came from getAllCodici. It switches the column settings dialog
		/// to CHECK mode and lets column drags update colonneVisual and parametri.
		/// </summary>
		private bool allCodici=false;
		/// <summary>
		/// Grid-wide read-only state taken from parametri.isAllowed(5). It is kept apart from the
		/// DataGridView's own ReadOnly property, is applied column by column in creaColonne, and
		/// makes pasteFromClipboard refuse.
		/// </summary>
		private bool dataGridView1ReadOnly=false;
		/// <summary>
		/// Turns on reordering of records by dragging row headers; creaColonne switches the grid to
		/// cell selection whenever it sets this.
		/// </summary>
		private bool moveRecords=false;
		/// <summary>
		/// Prefix put before an Image datum's stringa to build the path of the picture file that is
		/// loaded, passed to handlers or exported.
		/// </summary>
		private string currentPath;
		private bool rowNumbers=false;
	    private IDatiRecord currentRecord;
		private IDatiTable dataTable;
		private DatiTableEventArgs dataGridEvent;
		private IParametri parametri;
		/// <summary>
		/// Set when a write to a record succeeded, meaning the grid rows must be rebuilt from the
		/// table. aggiornaRighe clears it, and so does each handler just before it queues a
		/// deferred reload.
		/// </summary>
		private bool gridReload=false;
		/// <summary>
		/// Record captured in dataGridView1_UserDeletingRow and removed from the table in
		/// dataGridView1_UserDeletedRow.
		/// </summary>
		private IDatiRecord rowToDelete;
		/// <summary>
		/// True from aggiungiRecord until the user enters another row, where dataGridView1_RowEnter
		/// raises the CDGridControlEndChange that closes the addition.
		/// </summary>
		private bool newRowAdding=false;
		/// <summary>
		/// rowDeleting, varying and deletingContent are raised while a delete, a Varia change or a
		/// content clearing runs. They are exposed so that handlers of CDGridControlInitChange and
		/// CDGridControlEndChange can tell which operation is under way.
		/// </summary>
		private bool rowDeleting=false;
		private bool varying=false;
		private bool deletingContent=false;
		private IDizionarioMgd _diz;
        private DgvFilterManager dgvFilterManager;
		public event DatiTableEventHandler CDGridControlCurrentRowChanged;
		/// <summary>
		/// CDGridControlInitChange and CDGridControlEndChange wrap each batch of table changes:
		/// paste, row deletion, Varia changes, content clearing and new records.
		/// </summary>
		public event DatiTableEventHandler CDGridControlInitChange;
		public event DatiTableEventHandler CDGridControlEndChange;
		/// <summary>
		/// Raised for combo selections and for button clicks inside cells. The DatiTableEventArgs
		/// carry the current record and a DatoMgd whose content is read back into the cell once the
		/// handlers return.
		/// </summary>
		public event DatiTableEventHandler CDButtonClick;
		public event DatiTableEventHandler CDGridControlUserAddedRow;
        public event EventHandler CDGridControlRowDeleted;
		public event EventHandler CDGridControlCustomizedAdd;
		public event EventHandler CDGridControlCustomizedInsert;
		public event DatiTableEventHandler CDGridControlEndEdit;
        public event DatiTableEventHandler CDGridControlColumnChange;
        /// <summary>
        /// A handler vetoes the deletion of a record by setting args.Dato.booleano to true.
        /// </summary>
        public event DatiTableEventHandler CDGridControlUserDeletingRow;
        public List<CFilterExpression> FilterExpressionList
        {
            get { return filterExpressionList; }  
            set { filterExpressionList = value; }
        }
        public ArrayList ColonneVisual
		{
			get { return colonneVisual; }
		}
		public IDatiRecord CurrentRecord
		{
			get { return currentRecord; }
		}
		public IDatiTable DataTable
		{
			get { return dataTable; }
		}
        public ArrayList ArrayRows
        {
            get { return arrayRows; }
        }
        public ArrayList ArrayCols
        {
            get { return arrayCols; }
        }
		public string CurrentPath
		{
			set { currentPath=value; }
		}
		public bool RowNumbers
		{
			set { rowNumbers=value; }
		}

		public bool NewRowAdding
		{
			get { return newRowAdding; }
		}
        public bool DeletingRow
		{
			get { return rowDeleting; }
		}
		public bool Varying
		{
			get { return varying; }
		}
        public bool DeletingContent
		{
			get { return deletingContent; }
		}
		/// <summary>
		/// The setter keeps the value only when it is a CDDataGridView; any other DataGridView
		/// leaves the field null.
		/// </summary>
		public DataGridView DataGridView1
		{
			get { return dataGridView1; }
			set { dataGridView1 = value as CDDataGridView; }
		}
        /// <summary>
        /// CellBeginEdit is hooked here rather than in InitializeComponent. The dictionary must be
        /// loaded before TraduciStringhe runs, because that method translates the designer's menu
        /// texts.
        /// </summary>
        public CDGridControl()
		{
            InitializeComponent();
            dataGridView1.CellBeginEdit += dataGridView1_CellBeginEdit;
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("genericforms.dll");
            TraduciStringhe();
		}

        /// <summary>
        /// Binds the table the same way setDatiTable does but never calls aggiorna. The caller must
        /// call aggiorna before the grid shows anything, as CDImageButtonEditCtrl_ButtonClick does.
        /// </summary>
        public CDGridControl(IDatiTable table,int command)
        {
            InitializeComponent();
            dataGridView1.CellBeginEdit += dataGridView1_CellBeginEdit;
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("genericforms.dll");
            TraduciStringhe();
            dataGridView1.Rows.Clear();
        
            dataGridView1.Columns.Clear();
            dataTable = table;
            if (dataTable != null)
            {
                currentRecord = null;
                int tipotable = dataTable.getTipo();
                dataGridEvent =new DatiTableEventArgs(tipotable, null, null);
                _command = command;
                if (filterExpressionList == null && dgvFilterManager == null)
                    {
                    dgvFilterManager = new DgvFilterManager(this, true);
                    }
                colonneVisual.Clear();
            }
        }
        /// <summary>
        /// Empties the grid, binds the table, then rebuilds columns and rows. With a null table the
        /// grid is only left empty. Returns true in every case.
        /// </summary>
        public bool setDatiTable(IDatiTable table, int command = 0)
		{
			dataGridView1.Rows.Clear();
		
			dataGridView1.Columns.Clear();
			dataTable=table;
			if(dataTable!=null)
			{
			    currentRecord = null;
				int tipotable=dataTable.getTipo();
				dataGridEvent=new DatiTableEventArgs(tipotable,null,null);
				_command=command;
                // The filter manager is created at most once, and only when no
                // FilterExpressionList was supplied beforehand.
                if (filterExpressionList == null && dgvFilterManager == null)
                    {
                    dgvFilterManager = new DgvFilterManager(this, true);
                    }
                colonneVisual.Clear();
				aggiorna();
			}
			return true;
		}
   		/// <summary>
   		/// Rebuilds the columns, reloads the rows with row 0 as current, sizes the grid to its
   		/// preferred width and selects the first row. Does nothing without a table.
   		/// </summary>
   		public bool aggiorna()
		{
            
			if(dataTable!=null)
			{
				creaColonne();
				aggiornaRighe(false, 0);
				dataGridView1.Width=dataGridView1.PreferredSize.Width;
				if(dataGridView1.Rows.Count>0)
				{
					dataGridView1.Rows[0].Selected=true;
				}
			}
			return true;
		}
		/// <summary>
		/// Fetches the column descriptors and parametri for _command, and sets the grid's
		/// permissions from parametri (or grants all of them when there is none). It then adds one
		/// typed column per descriptor and the hidden record column last.
		/// </summary>
		private bool creaColonne()
		{
			dataGridView1.Columns.Clear();
			arrayCols.Clear();
			parametri=null;
			DatoMgd dato=new DatoMgd();
			dataTable.getCodiciRecord(arrayCols, out parametri, _command);
			if(parametri!=null)
			{
        		// Each isAllowed code toggles one feature. 0 controls the Insert entry, 7 controls
        		// row dragging together with cell selection, 3 controls adding rows, 4 controls
        		// row and content deletion, and 5 controls editing.
        		if(parametri.isAllowed(0)==0)
				{
					DataGridView1MenuInserisci.Enabled=false;
				}
				else
				{
					DataGridView1MenuInserisci.Enabled=true;
				}
				if(parametri.isAllowed(7)==1)
				{
					moveRecords=true;
					dataGridView1.SelectionMode=DataGridViewSelectionMode.CellSelect;
				}
				else
				{
					moveRecords=false;
					dataGridView1.SelectionMode=DataGridViewSelectionMode.RowHeaderSelect;
				}
				if(parametri.isAllowed(3)==0)
				{
					dataGridView1.AllowUserToAddRows=false;
					DataGridView1MenuNuovo.Enabled=false;
				}
				else
				{
					dataGridView1.AllowUserToAddRows=true;
					DataGridView1MenuNuovo.Enabled=true;
				}
				if(parametri.isAllowed(4)==0)
				{
					cancellaRigaToolStripMenuItem.Enabled=false;
					cancellaContenutiToolStripMenuItem.Enabled=false;
					dataGridView1.AllowUserToDeleteRows=false;
				}
				else
				{
					cancellaRigaToolStripMenuItem.Enabled=true;
					cancellaContenutiToolStripMenuItem.Enabled=true;
					dataGridView1.AllowUserToDeleteRows=true;
				}
				if(parametri.isAllowed(5)==0)
				{
					dataGridView1ReadOnly=true;
				}
				else
				{
					dataGridView1ReadOnly=false;
				}
				// The wider header leaves room for the row numbers drawn by
				// dataGridView1_RowPostPaint.
				if(rowNumbers)
				{
					dataGridView1.RowHeadersWidth=35;
					dataGridView1.RowPostPaint +=new DataGridViewRowPostPaintEventHandler(dataGridView1_RowPostPaint);
				}
				IParametri appPar=null;
				// When getCodici returns 0, getAllCodici is tried. That fallback counts as success
				// only when it put entries into colonneVisual, and then allCodici is set. Any
				// success enables the column settings entry and lets the user reorder columns.
				int res=parametri.getCodici(colonneVisual,ref appPar);
				if(res==0)
				{
					
					res=parametri.getAllCodici(colonneVisual, ref appPar);
					if(colonneVisual.Count != 0)
					{
						allCodici=true;
						res=1;
					}
					else
					{
						res=0;
					}
				}
				if(res != 0)
				{
					impostazioneColonneToolStripMenuItem.Enabled=true;
					dataGridView1.AllowUserToOrderColumns=true;
				}
			}
			else
			{
				// With no parametri, every permission is granted and the grid is editable.
				DataGridView1MenuInserisci.Enabled=true;
				moveRecords=true;
				dataGridView1.SelectionMode=DataGridViewSelectionMode.CellSelect;
				dataGridView1.AllowUserToAddRows=true;
				DataGridView1MenuNuovo.Enabled=true;
				cancellaRigaToolStripMenuItem.Enabled=true;
				cancellaContenutiToolStripMenuItem.Enabled=true;
				dataGridView1.AllowUserToDeleteRows=true;
				dataGridView1ReadOnly = false;
				impostazioneColonneToolStripMenuItem.Enabled=true;
				dataGridView1.AllowUserToOrderColumns=true;
			}
			// Column type follows the descriptor's tipo. For custom columns the companion object
			// in cdObj decides: a getDato(0, dato) result with bit 1 set, together with
			// dato.booleano true, selects the button or checkbox-list variant.
			foreach(DatoMgd col in arrayCols)
			{
				DataGridViewColumn newColumn =null;
				switch(col.tipo)
				{
					case (int)DatoMgd.DatoTipo.Boolean://bool
						newColumn =new DataGridViewCheckBoxColumn();
						((System.Windows.Forms.DataGridViewCheckBoxColumn)newColumn).ThreeState = false;
						newColumn.CellTemplate = new DataGridViewCheckBoxCell();
						newColumn.CellTemplate.ValueType = typeof(bool);
						break;
                    case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA://Tipo usato per i report
						// Report columns hold Int32 values at a fixed width. Only an IText
						// companion with its flag set turns one into a checkbox-list column.
						if(col.cdObj != null)
						{
							if((col.cdObj) is IText)
							{
								if((((IText)col.cdObj).getDato(0,dato) & 1) == 1)
								{
									if(dato.booleano==true)
									{
										newColumn =new DataGridViewCDCheckBoxsColumn();
										((DataGridViewCDCheckBoxsColumn)newColumn).CDCheckBoxsValues = col;
										((DataGridViewCDCheckBoxsColumn)newColumn).TextBoxEditingReadOnly =true;
									}
									else
									{
										newColumn =new DataGridViewTextBoxColumn();
									}
								}
								else
								{
									newColumn =new DataGridViewTextBoxColumn();
								}
							}
							else
							{
								newColumn =new DataGridViewTextBoxColumn();
							}
							newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
							newColumn.CellTemplate.ValueType = typeof(Int32);
						}
						else 
						{
							newColumn =new DataGridViewTextBoxColumn();
							newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
							newColumn.CellTemplate.ValueType = typeof(Int32);
						}
						break;
                    case (int)DatoMgd.DatoTipo.Verifica://Verifica
                    case (int)DatoMgd.DatoTipo.Image://image
						// Verifica and Image columns share one mapping: an image button column
						// when the IImage flag is on, a plain image column otherwise, both
						// left-aligned.
						if(col.cdObj != null)
						{
							if((col.cdObj) is IImage)
							{
								if((((IImage)col.cdObj).getDato(0,dato) & 1) == 1)
								{
									if(dato.booleano==true)
									{
										newColumn =new DataGridViewCDImageButtonColumn();
									}
									else
									{
										newColumn =new System.Windows.Forms.DataGridViewImageColumn();
									}
								}
								else
								{
									newColumn =new System.Windows.Forms.DataGridViewImageColumn();
								}
							}
							else
							{
								newColumn =new System.Windows.Forms.DataGridViewImageColumn();
							}
						}
						else
						{
							newColumn =new System.Windows.Forms.DataGridViewImageColumn();
						}
						newColumn.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleLeft;
						break;
					case (int)DatoMgd.DatoTipo.String://string
                    case (int)DatoMgd.DatoTipo.Integer://int
					case (int)DatoMgd.DatoTipo.Double://double
					case (int)DatoMgd.DatoTipo.Decimal://decimal
					default:
						if(col.cdObj != null)
						{
							// Combo columns take their items from ICombo.getLista and draw no
							// drop-down button. The DropDown style set on the cell template is
							// copied to the editing control in
							// dataGridView1_EditingControlShowing.
							if((col.cdObj) is ICombo)
							{
								DataGridViewCDComboBoxColumn appCDComboBoxColumn = new DataGridViewCDComboBoxColumn();
								appCDComboBoxColumn.DisplayStyle=DataGridViewComboBoxDisplayStyle.Nothing;
							    newColumn = appCDComboBoxColumn;
								appCDComboBoxColumn.Items.Clear();
								ICombo cdOb=(ICombo)col.cdObj;
								ArrayList values = new ArrayList();
								cdOb.getLista(values);
								foreach(DatoMgd value in values)
								{
									appCDComboBoxColumn.Items.Add(value.stringa);
								}
								DatoMgd dOb =new DatoMgd();
								cdOb.getDato(0, dOb);
								if(dOb.intero==2)//se il combo è editabile
								{
									((DataGridViewCDComboBoxCell)appCDComboBoxColumn.CellTemplate).DropDownStyle=ComboBoxStyle.DropDown;
								}
							}
							else if((col.cdObj) is IText)
							{
								IText appText = (IText)col.cdObj;
								if((appText.getDato(0,dato) & 1) == 1)
								{
									if(dato.booleano==true)
									{
										// For a text-button column, the booleano read through
										// getDato(1) decides whether its text box can be typed
										// into.
										DataGridViewCDTextButtonColumn appButton = new DataGridViewCDTextButtonColumn();
										DatoMgd datoOb = new DatoMgd();
										appText.getDato(1,datoOb);
										appButton.TextBoxEditingReadOnly=datoOb.booleano;
										newColumn = appButton;
										newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
									}
									else
									{
										newColumn =new DataGridViewTextBoxColumn();
										newColumn.CellTemplate = new DataGridViewTextBoxCell();
										newColumn.CellTemplate.ValueType = typeof(string);
									}
								}
								else 
								{
									newColumn =new DataGridViewTextBoxColumn();
									newColumn.CellTemplate = new DataGridViewTextBoxCell();
									newColumn.CellTemplate.ValueType = typeof(string);
								}
							}
						}
						else 
						{
							newColumn =new DataGridViewTextBoxColumn();
							newColumn.CellTemplate = new DataGridViewTextBoxCell();
							newColumn.CellTemplate.ValueType = typeof(string);
						}
						break;
				}
				// Verifica columns are never made read-only here, even on a read-only grid or a
				// read-only descriptor.
				if(dataGridView1ReadOnly || col.booleano)
				{
					if(col.tipo != (int)DatoMgd.DatoTipo.Verifica)
					{
						newColumn.ReadOnly=true;
					}
				}
				newColumn.HeaderText = col.stringa;
				// Name and DataPropertyName both equal the descriptor text. Filters match columns
				// on DataPropertyName, and column drags look columns up by Name.
				newColumn.Name = col.stringa;
				newColumn.DataPropertyName=col.stringa;
				// Columns cannot be sorted, so rows keep the order in which the table enumerates
				// them. Code that maps grid rows to arrayRows by index, such as aggiungiRecord,
				// depends on that order.
				newColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns.Add(newColumn);
			}
			// Hidden last column holding each row's IDatiRecord, read by the name "record" or by
			// index arrayCols.Count. Example: three descriptors give data columns 0 to 2 and the
			// record column 3.
			DataGridViewTextBoxColumn appColumn = new DataGridViewTextBoxColumn();
			appColumn.Visible=false;
			appColumn.HeaderText = "record";
			appColumn.Name = "record";
			appColumn.DataPropertyName="record";
			dataGridView1.Columns.Add(appColumn);
			foreach (var c  in dataGridView1.Columns)
			{
			    ((DataGridViewColumn)c).HeaderCell.SortGlyphDirection = SortOrder.None;
            }
			return true;
		}
  		/// <summary>
  		/// Linear search for a filter on the given column. On success the out index points at that
  		/// filter; otherwise the result is false and the index must not be used.
  		/// </summary>
  		private bool colonnaIsInFiltro(string columnName, out int iFilterExpressionList)
		{
			bool res=false;
			iFilterExpressionList = 0;
			if(filterExpressionList != null)
			{
				while(iFilterExpressionList < filterExpressionList.Count && !res)
				{
					if(filterExpressionList[iFilterExpressionList].ColumnName == columnName)
					{
						res=true;
					}
					else
					{
						iFilterExpressionList++;
					}
				}
			}
			return res;
		}
		/// <summary>
		/// Returns false only when the value fails a recognised operation. Unknown operations,
		/// Boolean columns and other types always pass. String tests compare lower-cased text.
		/// Numeric tests parse both sides as double and let the row through when either parse
		/// fails. Example: a "[...]" filter with bounds 10 and 20 keeps "15", drops "25" and keeps
		/// "abc".
		/// </summary>
		private bool valoreInFiltro(CFilterExpression filterExpression, string value, int tipo)
		{
			bool res=true;
			switch(tipo)
			{
				case (int)DatoMgd.DatoTipo.String:
                case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA:
					switch(filterExpression.ColumnOperation)
					{
						case "= Ø":
							if(value.ToString().ToLower() != "")
							{
								res=false;
							}
							break;
						case "<> Ø":
							if(value.ToString().ToLower() == "")
							{
								res=false;
							}
							break;
						case "=":
							if(!(value.ToString().ToLower().Equals(filterExpression.ColumnValue.ToLower())))
							{
								res=false;
							}
							break;
						case "<>":
							if(value.ToString().ToLower() == filterExpression.ColumnValue.ToLower())
							{
								res=false;
							}
							break;
						case "..xxx..":
							if(!value.ToString().ToLower().Contains(filterExpression.ColumnValue.ToLower()))
							{
								res=false;
							}
							break;
						case "xxx..":
							if(!value.ToString().ToLower().StartsWith(filterExpression.ColumnValue.ToLower()))
							{
								res=false;
							}
							break;
						case "..xxx":
							if(!value.ToString().ToLower().EndsWith(filterExpression.ColumnValue.ToLower()))
							{
								res=false;
							}
							break;
						default:
							break;
					}
					break;
				case (int)DatoMgd.DatoTipo.Integer:
				case (int)DatoMgd.DatoTipo.Double:
				case (int)DatoMgd.DatoTipo.Decimal:
                case (int)DatoMgd.DatoTipo.Combo:
					double valueNumerico;
					double filterValue;
					switch(filterExpression.ColumnOperation)
					{
  						case "[...]":
							double filterValue1;
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue) &&  double.TryParse(filterExpression.ColumnValue1.ToString(), out filterValue1))
							{
								if(valueNumerico < filterValue || valueNumerico > filterValue1)
								{
									res=false;
								}
							}
							break;
						case "=":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico != filterValue)
								{
									res=false;
								}
							}
							break;
						case "<>":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico == filterValue)
								{
									res=false;
								}
							}
							break;
						case ">":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico <= filterValue)
								{
									res=false;
								}
							}
							break;
						case "<":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico >= filterValue)
								{
									res=false;
								}
							}
							break;
						case "<=":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico > filterValue)
								{
									res=false;
								}
							}
							break;
						case ">=":
							if(double.TryParse(value.ToString(), out valueNumerico) && double.TryParse(filterExpression.ColumnValue.ToString(), out filterValue))
							{
								if(valueNumerico < filterValue)
								{
									res=false;
								}
							}
							break;
						// For numeric columns the empty and non-empty tests compare the raw text,
						// without lower-casing.
						case "= Ø":
							if(value.ToString() != "")
							{
								res=false;
							}
							break;
						case "<> Ø":
							if(value.ToString() == "")
							{
								res=false;
							}
							break;
						default:
							break;
					}
					break;
  				case (int)DatoMgd.DatoTipo.Boolean:
  				default:
					break;
			}
			return res;
		}
         /// <summary>
         /// Rebuilds the rows and then restores the scroll position so the view does not jump after
         /// a drag move. aggiornaRighe returns true on every path, so the scroll position is always
         /// restored.
         /// </summary>
         public bool aggiornaRigheAfterMove(bool update,int currentRow, int FirstDisplayedScrollingRowIndex)
		{
			if(aggiornaRighe(update, currentRow))
			{
				dataGridView1.FirstDisplayedScrollingRowIndex = FirstDisplayedScrollingRowIndex;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Reloads arrayRows from the table and rebuilds every grid row in a single AddRange,
		/// leaving out records that the filters reject. Clears gridReload and returns true.
		/// </summary>
		public bool aggiornaRighe(bool update = false, int currentRow = -1)
		{
			if(dataTable!=null)
			{
				arrayRows.Clear();
				foreach(IDatiRecord currentRecord in dataTable)  
				{
				    arrayRows.Add(currentRecord);
				}
				if(dataGridView1.Columns.Count > 0)
				{
					// Column tooltips come from a record's descriptions. With an empty table, a
					// temporary record is made with addNew(null) and handed to Remove right after
					// the tooltips are read.
					if(dataGridView1.Columns[0].ToolTipText == "")//se i tooltips delle colonne non sono ancora stati creati, lo faccio adesso...
					{
						IDatiRecord appRecord = null;
						if(arrayRows.Count == 0)
						{
							appRecord = dataTable.addNew(null);
						}
						else
						{
							appRecord = ((IDatiRecord)arrayRows[0]);
						}
						if(appRecord != null)
						{
							int i = 0;
							foreach(DatoMgd col in arrayCols)
							{
								dataGridView1.Columns[i].ToolTipText = appRecord.getDescrizioneDato(col.intero, 0);
								i++;
							}
							if(arrayRows.Count == 0)
							{
								dataTable.Remove(appRecord);
							}
						}
					}
				}
				// Validation is unhooked while the rows are cleared, so clearing does not run
				// dataGridView1_CellValidating against rows that are being discarded.
				dataGridView1.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
				dataGridView1.Rows.Clear();
				dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
				List<DataGridViewRow> DataGridViewRows = new List<DataGridViewRow>();
				foreach (IDatiRecord record in arrayRows)
				{
					if(isRecordValid(record))
					{
						DataGridViewRow row = new DataGridViewRow();
						row.CreateCells(dataGridView1);
						aggiornaRiga(ref row, record);
						DataGridViewRows.Add(row);
					}
				}
				dataGridView1.Rows.AddRange(DataGridViewRows.ToArray());
				// currentRow -1 leaves the current cell alone. More than one column is required
				// because the last column is always the hidden record column. The new-row line is not
				// made current: Mono takes landing on it as the user adding a record.
				if((currentRow < dataGridView1.Rows.Count) && (currentRow != -1) && dataGridView1.Columns.Count > 1 && !dataGridView1.Rows[currentRow].IsNewRow)
				{
					dataGridView1.CurrentCell = dataGridView1[0, currentRow];
					dataGridView1.Refresh();
				}
			}
			gridReload=false;
			return true;
		}
		/// <summary>
		/// Works like aggiornaRighe, but returns the current cell to the saved column as well as
		/// the saved row. The deferred reload after an edit uses it.
		/// </summary>
		private bool aggiornaRigheDaInvoke(bool update,int currentRow, int currentColumn)
		{
			aggiornaRighe(update, currentRow);
			if((currentRow < dataGridView1.Rows.Count) && (currentRow != -1) && dataGridView1.Columns.Count > currentColumn)
			{
				dataGridView1.CurrentCell = dataGridView1[currentColumn, currentRow];
				dataGridView1.Refresh();
			}
			return true;
		}
		/// <summary>
		/// A record passes when the display text of every filtered column satisfies its filter. The
		/// loop stops at the first failure. Without filters, every record passes.
		/// </summary>
		private bool isRecordValid(IDatiRecord record)
		{
			bool res=true;
			if(this.FilterExpressionList != null && this.FilterExpressionList.Count > 0)
			{
				for(int i=0;i<arrayCols.Count && res;i++)
				{
					DatoMgd col =(DatoMgd) arrayCols[i];
					string filterValue = record.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
					bool isInFiltro=false;
					int indexFilterExpressionList;
					if(colonnaIsInFiltro(dataGridView1.Columns[i].DataPropertyName, out indexFilterExpressionList))
					{
						isInFiltro=true;
					}
					if(isInFiltro)
					{
						res = valoreInFiltro(this.FilterExpressionList[indexFilterExpressionList], filterValue, col.tipo);
					}
				}
			}
            return res;
			}
        /// <summary>
        /// Fills one row from a record. Cell i takes arrayCols[i] in DISPLAY form, Verifica and
        /// Image columns get bitmaps instead, and the hidden cell then receives the record itself.
        /// </summary>
        private DataGridViewRow aggiornaRiga(ref DataGridViewRow row,IDatiRecord record)
		{
			string value;
			DatoMgd dato;
			for(int i=0;i<arrayCols.Count;i++)
			{
				DatoMgd col =(DatoMgd) arrayCols[i];
				switch(col.tipo)
				{
                    case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA://Tipo usato per i report
						row.Cells[i].Value=record.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
						break;
                    case (int)DatoMgd.DatoTipo.Verifica://verifica
						{
							DatoMgd datoImg = new DatoMgd();
							// When bit 1 of getDato's result is clear, the cell stays empty.
							// Otherwise the Verifica value picks an embedded bitmap: 0 red, 1
							// green, 2 and 3 yellow, 5 lime, anything else grey.
							int res=record.getDato(col.intero, datoImg );
							if((res & 1) == 1)
							{
								Stream stream = null;
								switch(datoImg.intero)
								{
									case 2://contatore vuoto
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp");
										break;
									case 0:
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.red.bmp");
										break;
									case 1:
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.green.bmp");
										break;
									case 3:
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp");
										break;
									case 5:
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.lime.bmp");
										break;
									default:
										stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.grey.bmp");
										break;
								}
								if(stream != null)
								{ 
									row.Cells[i].Value = new System.Drawing.Bitmap(stream);
								} 
							}
						}
						break;
					case (int)DatoMgd.DatoTipo.Image://image
						{
							DatoMgd datoImg = new DatoMgd();
							int res=record.getDato(col.intero, datoImg );
							if((res & 1) == 1)
							{
								// The image is loaded from currentPath plus the datum's text, and
								// only when that file exists. A taller picture raises the row
								// height to the picture height plus 2 pixels.
								if(System.IO.File.Exists(currentPath+datoImg.stringa))
								{
									System.Drawing.Bitmap bm =new System.Drawing.Bitmap(currentPath+datoImg.stringa);
									if(bm != null)
									{
										row.Cells[i].Value = bm;
										if(bm.Height>row.Height)
										{
											row.Height = bm.Height+2;
										}
									}
								}
							}
						}
						break;
                    case (int)DatoMgd.DatoTipo.Integer://int
					case (int)DatoMgd.DatoTipo.Double://double
					case (int)DatoMgd.DatoTipo.Decimal://decimal
                    case (int)DatoMgd.DatoTipo.Combo://combo
						value=record.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
						// A display value not yet among a combo column's items is added to them
						// before being set. Checkbox columns accept only "0" and "1"; any other
						// text leaves the cell empty.
						if(dataGridView1.Columns[i].GetType()==typeof(DataGridViewCDComboBoxColumn))
						{
							DataGridViewCDComboBoxColumn combo = ((DataGridViewCDComboBoxColumn)dataGridView1.Columns[i]);
							if(combo.Items.Contains(value) == false)
							{
								combo.Items.Add(value);
							}
							row.Cells[i].Value=value;
						}
						else if(dataGridView1.Columns[i].GetType()==typeof(DataGridViewCheckBoxColumn))
						{
							if(value=="0")
							{
								row.Cells[i].Value=false;
							}
							else if(value=="1")
							{
								row.Cells[i].Value=true;
							}
						}
						else
						{
							row.Cells[i].Value=value;
						}
						dato = new DatoMgd();
						record.getDato(col.intero, dato);
						// The cell colours are set to the grid defaults first;
						// ImpostaProprietaTesto then applies IText colours and font when the datum
						// carries a companion object.
						row.Cells[i].Style.BackColor = dataGridView1.DefaultCellStyle.BackColor;
						row.Cells[i].Style.ForeColor = dataGridView1.DefaultCellStyle.ForeColor;
						if(dato.cdObj != null)
						{
							ImpostaProprietaTesto(dato, ref row, i);
						}
						break;
					case (int)DatoMgd.DatoTipo.Boolean://bool
					case (int)DatoMgd.DatoTipo.String://string
					default:
						value=record.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
						if(dataGridView1.Columns[i].GetType()==typeof(DataGridViewCDComboBoxColumn))
						{
							DataGridViewCDComboBoxColumn combo = ((DataGridViewCDComboBoxColumn)dataGridView1.Columns[i]);
							if(combo.Items.Contains(value) == false)
							{
								combo.Items.Add(value);
							}
							row.Cells[i].Value=value;
						}
						else if(dataGridView1.Columns[i].GetType()==typeof(DataGridViewCheckBoxColumn))
						{
							if(value=="0")
							{
								row.Cells[i].Value=false;
							}
							else if(value=="1")
							{
								row.Cells[i].Value=true;
							}
						}
						else
						{
							row.Cells[i].Value=value;
						}
						dato = new DatoMgd();
						record.getDato(col.intero, dato);
						row.Cells[i].Style.BackColor = dataGridView1.DefaultCellStyle.BackColor;
						row.Cells[i].Style.ForeColor = dataGridView1.DefaultCellStyle.ForeColor;
						if(dato.cdObj != null)
						{
							ImpostaProprietaTesto(dato, ref row, i);
						}
						break;
				}
			}
			row.Cells[arrayCols.Count].Value =record;
			return row;
		}
		/// <summary>
		/// Pastes tab-separated text so that its top-left lands on the top-left of the selection
		/// (lowest selected row and column). Example: "1\t2\r\n3\t4" with the selection starting at
		/// row 5, column 2 fills rows 5 and 6, columns 2 and 3. Empty lines are dropped, but empty
		/// fields are kept.
		/// </summary>
		private void pasteFromClipboard()
		{
			if(dataGridView1.ReadOnly || dataGridView1ReadOnly)
			{
				return;
			}
			string clipBoardString = Clipboard.GetText();
			String[] righeStringSeparatori = {"\r\n", "\n"};
			String[] colonneStringSeparatore = {"\t"};
			if(clipBoardString == "")
			{
				return;
			}
			string[] righe = clipBoardString.Split(righeStringSeparatori,StringSplitOptions.RemoveEmptyEntries);
			int righeNumero = righe.Length; 
			string[] colonne = righe[0].Split(colonneStringSeparatore,StringSplitOptions.None);
			int colNumero = colonne.Length; 
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			if(selectedCells.Count == 0)
			{
				return;
			}
			int minColumnIndex = Int32.MaxValue;
			int minRowIndex = Int32.MaxValue;
			IEnumerator enumerator = selectedCells.GetEnumerator();
			while(enumerator.MoveNext())
			{
				DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
				if(cell.ColumnIndex < minColumnIndex)
				{
					minColumnIndex = cell.ColumnIndex;
				}
				if(cell.RowIndex < minRowIndex)
				{
					minRowIndex = cell.RowIndex;
				}
			}
			if(this.CDGridControlInitChange != null)
			{
				this.CDGridControlInitChange(this, this.dataGridEvent);
			}
			for(int i=0; i<righeNumero;i++)
			{
				colonne = righe[i].Split(colonneStringSeparatore,StringSplitOptions.None);
				// Pasted lines beyond the end of arrayRows become new records when adding is
				// allowed; otherwise they are skipped.
				if((i + minRowIndex) > (arrayRows.Count - 1))//devo aggiungere dei nuovi record
				{
					if(dataGridView1.AllowUserToAddRows)
					{
						IDatiRecord datiRecord=dataTable.addNew(null);
						// Pasted columns are cut off at the last data column, so nothing is
						// written into the hidden record column.
						if((colNumero + minColumnIndex) > (arrayCols.Count - 1))
						{
							colNumero = arrayCols.Count - minColumnIndex;
						}
						for(int j=0; j<colNumero && j<colonne.Length;j++)
						{
							string valueAsString = colonne[j];
							if(verificaDato((DatoMgd)arrayCols[j+minColumnIndex], datiRecord, valueAsString, out newCellValue))
							{
								this.gridReload=true;
							}
						}
					}
				}
				else
				{
					if((colNumero + minColumnIndex) > (arrayCols.Count - 1))
					{
						colNumero = arrayCols.Count - minColumnIndex;
					}
					for(int j=0; j<colNumero && j<colonne.Length;j++)
					{
						string valueAsString = colonne[j];
						if(verificaDato((DatoMgd)arrayCols[j + minColumnIndex], (IDatiRecord)dataGridView1["record", i + minRowIndex].Value, valueAsString, out newCellValue))
						{
							this.gridReload=true;
						}
					}
				}
			}
			dataGridView1.ClearSelection();
			if(this.CDGridControlEndChange != null)
			{
				this.CDGridControlEndChange(this,this.dataGridEvent);
			}
			// Rebuilds the rows once after the whole batch, keeping the current row.
			if(gridReload)
			{
				aggiornaRighe(false, dataGridView1.CurrentCell.RowIndex);
			}
		}
		private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			// Mono raises this when its new grid takes the current cell, with no row for the record yet.
			if (dataGridView1.Rows.Count <= arrayRows.Count) return;
			// It raises it also whenever the new-row line becomes current (switching pages), and then takes the
			// line as being edited: while no cell is, no record is added and the grid is told so (else the next
			// refresh of the rows loses the new-row line).
			if (!dataGridView1.IsCurrentCellInEditMode)
			{
				dataGridView1.CancelEdit();
				return;
			}
			aggiungiRecord();
		}
		/// <summary>
		/// Mono makes the new-row line a row of its own when an edit of it ends, a value typed or not: the record of a
		/// row left so without one is added when one of its cells is next edited.
		/// </summary>
		private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= arrayRows.Count && !dataGridView1.Rows[e.RowIndex].IsNewRow) aggiungiRecord();
		}
		/// <summary>
		/// Raises CDGridControlUserAddedRow before the record exists, creates it with addNew(null),
		/// makes it current and stores it in the hidden cell of grid row arrayRows.Count-1, which
		/// requires grid rows and arrayRows to line up. The InitChange raised here stays open until
		/// dataGridView1_RowEnter closes it.
		/// </summary>
		private void aggiungiRecord()
		{
			if(this.CDGridControlUserAddedRow != null)
			{
				this.CDGridControlUserAddedRow(this,this.dataGridEvent);
			}
			arrayRows.Add(dataTable.addNew(null));
			currentRecord = ((IDatiRecord)arrayRows[arrayRows.Count-1]);
			dataGridView1["record",arrayRows.Count-1].Value = currentRecord;
			newRowAdding=true;
			if(this.CDGridControlInitChange != null)
			{
				this.CDGridControlInitChange(this, this.dataGridEvent);
			}
		}
		/// <summary>
		/// Second half of a grid delete. Removes the record captured in
		/// dataGridView1_UserDeletingRow between an InitChange and an EndChange, raises
		/// CDGridControlRowDeleted and rebuilds the rows.
		/// </summary>
		private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			if(rowToDelete != null)
			{
				this.rowDeleting=true;
				if(this.CDGridControlInitChange != null)
				{
					this.CDGridControlInitChange(this, this.dataGridEvent);
				}
				dataTable.Remove(rowToDelete);
				rowToDelete = null;
				if(this.CDGridControlEndChange != null)
				{
					this.CDGridControlEndChange(this,this.dataGridEvent);
				}
				if(this.CDGridControlRowDeleted != null)
				{
                    this.CDGridControlRowDeleted(this, new EventArgs());
				}
				this.rowDeleting=false;
				aggiornaRighe(false, -1);
			}
		}
		/// <summary>
		/// First half of a grid delete. For a real row, CDGridControlUserDeletingRow is raised, and
		/// the deletion is cancelled if a handler sets Dato.booleano. Otherwise the row's record is
		/// kept in rowToDelete; for the new-row line, the record of the current cell's row is taken
		/// instead.
		/// </summary>
		private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			IDatiRecord datiRecord=null;
			if(CDGridControlUserDeletingRow != null)
			{
				DatoMgd dato = new DatoMgd();
				DatiTableEventArgs args=null;
				if(e.Row.IsNewRow)
				{
					datiRecord =(IDatiRecord)this.dataGridView1["record", dataGridView1.CurrentCell.RowIndex].Value;
					args = new DatiTableEventArgs(dataTable.getTipo(), datiRecord, dato);
				}
				else
				{
					datiRecord = (IDatiRecord)this.dataGridView1["record", e.Row.Index].Value;
					args = new DatiTableEventArgs(dataTable.getTipo(), datiRecord, dato);
					CDGridControlUserDeletingRow(this, args);
				}
				if(args.Dato.booleano == true)
				{
					e.Cancel=true;
				}
			}
			if(!e.Cancel)
			{
				if(e.Row.IsNewRow)
				{
					rowToDelete=(IDatiRecord)this.dataGridView1["record", dataGridView1.CurrentCell.RowIndex].Value;
				}
				else
				{
					rowToDelete=(IDatiRecord)this.dataGridView1["record", e.Row.Index].Value;
				}
			}
		}
		/// <summary>
		/// Parses text into the DatoMgd field that matches the column type, reading numbers in the
		/// current culture. String goes to stringa; Integer, TIPODATOSTAMPA and Verifica go to
		/// intero; Double, Decimal and Combo go to reale; Boolean goes to booleano. Unknown types
		/// and failed parses return false.
		/// </summary>
		private bool verificaTipo(DatoMgd colonna, string value, ref DatoMgd dato)
		{
			switch(colonna.tipo)
			{
				case (int)DatoMgd.DatoTipo.String://string
					dato.stringa=value;
					break;
				case (int)DatoMgd.DatoTipo.Integer://int
					if(!(int.TryParse(value, out dato.intero)))
					{
						return false;
					}
					break;
				case (int)DatoMgd.DatoTipo.Double://double
					if(!(double.TryParse(value, out dato.reale)))
					{
						return false;
					}
					break;
				case (int)DatoMgd.DatoTipo.Decimal://decimal
					if(!(double.TryParse(value, out dato.reale)))
					{
						return false;
					}
					break;
				case (int)DatoMgd.DatoTipo.Combo://combo
					if(!(double.TryParse(value, out dato.reale)))
					{
						return false;
					}
					break;
				case (int)DatoMgd.DatoTipo.Boolean://bool
					if(!(bool.TryParse(value, out dato.booleano)))
					{
						return false;
					}
					break;
				case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA://datostampa sost image
					if(!(int.TryParse(value, out dato.intero)))
					{
						return false;
					}
					break;
                case (int)DatoMgd.DatoTipo.Verifica://sost image
					if(!(int.TryParse(value, out dato.intero)))
					{
						return false;
					}
					break;
				default:
					return false;
			}
			return true;
		}
		/// <summary>
		/// Writes text into a record's field for one column and reports the record's resulting
		/// display text in valueOut. dato.tipo carries the column code, not the data type. Returns
		/// true only when setDato answers Correct. A null record returns false and echoes the
		/// input.
		/// </summary>
		private bool verificaDato(DatoMgd colonna,IDatiRecord riga, string valueIn, out string valueOut)
		{
			if(riga != null)
			{
				DatoMgd dato = new DatoMgd();
				dato.tipo=colonna.intero;
				// Empty input on a freshly added record leaves non-string fields untouched, so a
				// blank cell in the new row does not overwrite the record's own values.
				if(valueIn == "" && newRowAdding)
				{
					if(colonna.tipo != (int)DatoMgd.DatoTipo.String)
					{
                        valueOut = riga.getDescrizioneDato(colonna.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
                        return true;
                    }
                }
				else if(valueIn == "" && newRowAdding == false)
				{
					switch(colonna.tipo)
					{
						case (int)DatoMgd.DatoTipo.Verifica://sost image
							valueIn = ((int)DatoMgd.TipoVerificaValue.GREY).ToString();
							break;
						case (int)DatoMgd.DatoTipo.Double://double
						case (int)DatoMgd.DatoTipo.Decimal://double
						case (int)DatoMgd.DatoTipo.Combo:
							valueIn = "0.00";
							break;
						case (int)DatoMgd.DatoTipo.Integer://int
							valueIn = "0";
							break;
						default:
							break;
					}
				}
				if(!verificaTipo(colonna, valueIn, ref dato))
				{
					valueOut = riga.getDescrizioneDato(colonna.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
					return false; 
				}
				int setResult = riga.setDato(dato);
				switch(setResult)
				{
					case (int)IDatiRecord.SetDato.Correct:
						valueOut = riga.getDescrizioneDato(colonna.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
						return true;
					default:
						valueOut = riga.getDescrizioneDato(colonna.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
						return false;
				}
			}
			valueOut=valueIn;
			return false;
		}
		/// <summary>
		/// Second half of validation. Puts the record's normalized text into the cell, turning "0"
		/// and "1" into false and true for checkbox columns.
		/// </summary>
		private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			if(cellValidating)
			{
				if(dataGridView1.Columns[e.ColumnIndex].GetType()==typeof(DataGridViewCheckBoxColumn))
				{
					if(newCellValue=="0")
					{
						dataGridView1[e.ColumnIndex, e.RowIndex].Value=false;
					}
					else if(newCellValue=="1")
					{
						dataGridView1[e.ColumnIndex, e.RowIndex].Value=true;
					}
				}
				else
				{
					dataGridView1[e.ColumnIndex, e.RowIndex].Value=newCellValue;
				}
				cellValidating = false;
			}
		}
		/// <summary>
		/// Validates an edited cell by writing its value straight into the record. An unchanged
		/// value returns early. A rejected value cancels the validation, keeping the user in the
		/// cell. A successful write sets gridReload so the rows are rebuilt later.
		/// </summary>
		private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			dataGridView1.Rows[e.RowIndex].ErrorText = "";
			// The new-row placeholder has no record yet, so there is nothing to validate against. Mono keeps the line
			// the placeholder (its cells read as empty) until its first edit ends: a value typed into it adds the record now.
			bool nuovaRiga = dataGridView1.Rows[e.RowIndex].IsNewRow;
			if(nuovaRiga)
			{
				if(!dataGridView1.IsCurrentCellInEditMode || e.FormattedValue.ToString() == dataGridView1[e.ColumnIndex,e.RowIndex].FormattedValue.ToString()) return;
				aggiungiRecord();
			}
			if(!dataGridView1.Columns[e.ColumnIndex].ReadOnly)
			{
				string valueOut = e.FormattedValue.ToString();
				if(dataGridView1[e.ColumnIndex,e.RowIndex].Value != null)
                {
                    if(valueOut==dataGridView1[e.ColumnIndex,e.RowIndex].Value.ToString())
					{
						return;
					}
				}
				// On the new-row line, the target is currentRecord, which aggiungiRecord has just
				// set.
				if(verificaDato((DatoMgd)arrayCols[e.ColumnIndex], nuovaRiga ? currentRecord : (IDatiRecord)dataGridView1["record", e.RowIndex].Value, valueOut, out newCellValue))
				{
					gridReload=true;
				}
				else
				{
					e.Cancel=true;
				}
				cellValidating = true;
			}
            else
            {
				cellValidating = false;
            }
		}
		 /// <summary>
		 /// Copies the selection as tab-separated lines covering its bounding rectangle. Hidden
		 /// columns and the new-row line are deselected first, and unselected cells inside the
		 /// rectangle come out empty. Example: cell (2,1) holding a and cell (3,3) holding b give
		 /// "a\t\t" and "\t\tb" joined by CRLF.
		 /// </summary>
		 private void copyToClipboard()
		{
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			if(selectedCells.Count > 0)
			{
				IEnumerator enumerator = selectedCells.GetEnumerator();
				while(enumerator.MoveNext())
				{
					DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
					if(!dataGridView1.Columns[cell.ColumnIndex].Visible || dataGridView1.Rows[cell.RowIndex].IsNewRow)
					{
						cell.Selected=false;
					}
				}
				int maxColumnIndex = Int32.MinValue;
				int minColumnIndex = Int32.MaxValue;
				int minRowIndex = Int32.MaxValue;
				int maxRowIndex = Int32.MinValue;
				string localClipBoardString = "";
				selectedCells = dataGridView1.SelectedCells;
				enumerator = selectedCells.GetEnumerator();
				while(enumerator.MoveNext())
				{
					DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
					if(cell.ColumnIndex > maxColumnIndex)
					{
						maxColumnIndex = cell.ColumnIndex;
					}
					if(cell.ColumnIndex < minColumnIndex)
					{
						minColumnIndex = cell.ColumnIndex;
					}
					if(cell.RowIndex > maxRowIndex)
					{
						maxRowIndex = cell.RowIndex;
					}
					if(cell.RowIndex < minRowIndex)
					{
						minRowIndex = cell.RowIndex;
					}
				}
				string[,] clipBoardString = new string[(maxRowIndex + 1 - minRowIndex), (maxColumnIndex + 1 - minColumnIndex)];
				enumerator = selectedCells.GetEnumerator();
				while(enumerator.MoveNext())
				{
					DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
					DataGridViewRow row = dataGridView1.Rows[cell.RowIndex];
					// Values come from the record, not from the displayed text. Reals and integers
					// are copied raw, report columns as display text, and booleans as True or
					// False, which bool.TryParse reads back on paste. Other types, such as images,
					// copy as empty text.
					if(cell.ColumnIndex >= arrayCols.Count)
					{
						continue;
					}
					DatoMgd col = (DatoMgd)arrayCols[cell.ColumnIndex];
					DatoMgd dato = new DatoMgd();
					IDatiRecord riga =(IDatiRecord)dataGridView1["record", cell.RowIndex].Value;
					riga.getDato(col.intero, dato);
					switch(col.tipo)
					{
						case (int)DatoMgd.DatoTipo.Decimal://decimal
						case (int)DatoMgd.DatoTipo.Double://double
						case (int)DatoMgd.DatoTipo.Combo://combo
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] =dato.reale.ToString();
							break;
						case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA://datostampa
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] =riga.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
							break;
						case (int)DatoMgd.DatoTipo.Integer://
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] =dato.intero.ToString();
							break;
						case (int)DatoMgd.DatoTipo.String://
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] =dato.stringa;
							break;
						case (int)DatoMgd.DatoTipo.Boolean://
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] =dato.booleano.ToString();
							break;
						default:
							clipBoardString[cell.RowIndex-minRowIndex,cell.ColumnIndex-minColumnIndex] ="";
							break;
					}
				}
				for (int i = 0; i < (maxRowIndex + 1 - minRowIndex); i++)
				{
					for (int j = 0; j < (maxColumnIndex + 1 - minColumnIndex); j++)
					{
						localClipBoardString += clipBoardString[i, j];
						if (j < (maxColumnIndex + 1 - minColumnIndex - 1))
						{
							localClipBoardString += "\t";
						}
					}
					if (i < (maxRowIndex + 1 - minRowIndex - 1))
					{
						localClipBoardString += "\r\n";
					}
				}
				Clipboard.SetText(localClipBoardString);
			}
		}
		/// <summary>
		/// Ctrl+C or Ctrl+Insert copies. Ctrl+V or Shift+Insert pastes, but only when parametri
		/// exists and isAllowed(5) is not 0.
		/// </summary>
		private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
			{
				copyToClipboard();
				e.Handled=true;
			}
			else if((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
			{
				if(parametri != null && (parametri.isAllowed(5) != 0))
				{
					pasteFromClipboard();
				}
				e.Handled=true;
			}
			if((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
			{
				copyToClipboard();
			    e.Handled = true;
            }
        }
		public void DataGridView1Copia(object sender, EventArgs e)
		{
			copyToClipboard();
		}
		/// <summary>
		/// The menu paste does not look at parametri; pasteFromClipboard still refuses on a
		/// read-only grid.
		/// </summary>
		public void DataGridView1Incolla(object sender, EventArgs e)
		{
			pasteFromClipboard();
		}
		/// <summary>
		/// Deletes every record that has a selected row or a selected cell, skipping the new-row
		/// line and taking each index only once. A CDGridControlUserDeletingRow handler can spare a
		/// record by setting Dato.booleano to true. Afterwards the rows are rebuilt around the last
		/// collected index.
		/// </summary>
		private void DataGridView1CancellaRiga(object sender, EventArgs e)
		{
			this.rowDeleting=true;
			ArrayList selectedRowsIndex=new ArrayList();
			if(this.CDGridControlInitChange != null)
			{
				this.CDGridControlInitChange(this, this.dataGridEvent);
			}
			DataGridViewSelectedRowCollection selectedRows = dataGridView1.SelectedRows;
			if(selectedRows.Count > 0)
			{
				IEnumerator enumerator1 = selectedRows.GetEnumerator();
				while(enumerator1.MoveNext())
				{
					DataGridViewRow row = (DataGridViewRow)enumerator1.Current;
					if(!selectedRowsIndex.Contains(row.Index) && !row.IsNewRow)
					{
						selectedRowsIndex.Add(row.Index);
					}
				}
			}
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			if(selectedCells.Count > 0)
			{
				IEnumerator enumerator2 = selectedCells.GetEnumerator();
				while(enumerator2.MoveNext())
				{
					DataGridViewCell cell = (DataGridViewCell)enumerator2.Current;
					if(!selectedRowsIndex.Contains(cell.RowIndex)  && !cell.OwningRow.IsNewRow)
					{
						selectedRowsIndex.Add(cell.RowIndex);
					}
				}
			}
			if(selectedRowsIndex.Count > 0)
			{
				for(int i=0; i<selectedRowsIndex.Count;i++)
				{
			        if (CDGridControlUserDeletingRow != null)
			        {
			            DatoMgd dato = new DatoMgd();
			            IDatiRecord datiRecord = (IDatiRecord)this.dataGridView1["record", (int)selectedRowsIndex[i]].Value;
			            DatiTableEventArgs args = new DatiTableEventArgs(dataTable.getTipo(), datiRecord, dato);
			            this.CDGridControlUserDeletingRow(this, args);
			            if (args.Dato.booleano == false)
			            {
			               dataTable.Remove((IDatiRecord)this.dataGridView1["record", (int)selectedRowsIndex[i]].Value);
			            }
			        }
                    else
				    {
				        dataTable.Remove((IDatiRecord)this.dataGridView1["record", (int)selectedRowsIndex[i]].Value);
				    }

				}
				if(this.CDGridControlEndChange != null)
				{
					this.CDGridControlEndChange(this, this.dataGridEvent);
				}
				dataGridView1.ClearSelection();
				aggiornaRighe(false, (int)selectedRowsIndex[selectedRowsIndex.Count-1]);
				if(this.CDGridControlRowDeleted != null)
				{
                    this.CDGridControlRowDeleted(this, new EventArgs());
				}
				this.rowDeleting=false;
			} 
		}
		/// <summary>
		/// Computes the value that the Varia dialog sets in one cell. Integer and real columns are
		/// assigned, incremented or scaled: with a cell of 10 and a dialog value of 3 the results
		/// are 3, 13 and 30. Verifica and Boolean take the chosen radio button, and combo columns
		/// take the chosen item. Returning false leaves the cell alone.
		/// </summary>
		private bool aggiornaValore(DatoMgd colonna, string valueIn, ref string valueOut, Varia variaDlg)
		{
			DatoMgd current = new DatoMgd();
			DatoMgd dato = new DatoMgd();
			bool esito = true;
			switch(colonna.tipo)
			{
                case (int)DatoMgd.DatoTipo.Verifica://verifica
				    if (variaDlg.RadioButtonVNo)
				    {
				        valueOut = ((int)DatoMgd.TipoVerificaValue.NO).ToString();
				    }
				    else if (variaDlg.RadioButtonVOk)
				    {
				        valueOut = ((int)DatoMgd.TipoVerificaValue.OK).ToString();
				    }
				    else if (variaDlg.RadioButtonVLimite)
				    {
				        valueOut = ((int)DatoMgd.TipoVerificaValue.LIMITE).ToString();
				    }
				    else if (variaDlg.RadioButtonVGrey)
				    {
				        valueOut = ((int)DatoMgd.TipoVerificaValue.GREY).ToString();
				    }
				    break;
				case (int)DatoMgd.DatoTipo.Boolean://bool
					// Produces "True" or "False", the form that bool.TryParse reads in
					// verificaTipo.
					valueOut=variaDlg.RadioButtonSi.ToString();
					break;
				case (int)DatoMgd.DatoTipo.Integer://int
					if(!int.TryParse(valueIn, out current.intero))
					{
						esito=false;
					} 
					if(!int.TryParse(variaDlg.Valore,out dato.intero))
					{
						esito=false;
					}
					if(esito)
					{
						if(variaDlg.Assegna)
						{
							current.intero = dato.intero;
						}
						else if(variaDlg.Incrementa)
						{
							current.intero = current.intero + dato.intero;
						}
						else if(variaDlg.Incrementascala)
						{
							current.intero = current.intero * dato.intero;
						}
						valueOut=current.intero.ToString();
					}
					break;
				case (int)DatoMgd.DatoTipo.Double://double
				case (int)DatoMgd.DatoTipo.Decimal://double
				case (int)DatoMgd.DatoTipo.String://string
				case (int)DatoMgd.DatoTipo.Combo://combo
					// Text columns with a button or a read-only text box are left unchanged. Other
					// text columns change only when both the cell and the dialog value parse as
					// numbers.
					if (colonna.cdObj == null || colonna.cdObj is IText)
					{
						if (colonna.cdObj is IText)
						{
						    if (((IText) colonna.cdObj).HasButton)
						    {
						        esito = false;
						        break;
						    }
						    if (((IText) colonna.cdObj).TextBoxEditingReadOnly)
						    {
						        esito = false;
						        break;
						    }
						}
						if (!double.TryParse(valueIn, out current.reale))
						{
						    esito = false;
						}
						if (!double.TryParse(variaDlg.Valore, out dato.reale))
						{
						    esito = false;
						}
						if (esito)
						{
						    if (variaDlg.Assegna)
						    {
						        current.reale = dato.reale;
						    }
						    else if (variaDlg.Incrementa)
						    {
						        current.reale = current.reale + dato.reale;
						    }
						    else if (variaDlg.Incrementascala)
						    {
						        current.reale = current.reale*dato.reale;
						    }
						    valueOut = current.reale.ToString();
						}
					}
					else if(colonna.cdObj is ICombo)
					{
						valueOut=variaDlg.Scelta;
					}
					else
					{
						esito=false;
					}
					break;
			}
			return esito;
		}
		/// <summary>
		/// Clears each selected data cell by passing empty text to verificaDato, which writes the
		/// type defaults: 0 for numbers, grey for Verifica, empty text for strings.
		/// </summary>
		private void cancellaContenutiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			if(selectedCells.Count > 0)
			{
				deletingContent=true;
				if(this.CDGridControlInitChange != null)
				{
					this.CDGridControlInitChange(this, this.dataGridEvent);
				}
				IEnumerator enumerator = selectedCells.GetEnumerator();
				while(enumerator.MoveNext())
				{
					string value="";
					DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
					if(cell.ColumnIndex < arrayCols.Count)
					{
						if(verificaDato((DatoMgd)arrayCols[cell.ColumnIndex], (IDatiRecord)dataGridView1["record",cell.RowIndex].Value, value, out newCellValue))
						{
							this.gridReload=true;
						}
					}
				}
				if(this.CDGridControlEndChange != null)
				{
					this.CDGridControlEndChange(this, this.dataGridEvent);
				}
				deletingContent=false;
				if(gridReload)
				{
					aggiornaRighe(false, dataGridView1.CurrentCell.RowIndex);
				} 
			}
		}
		public void DataGridView1ImpostaPagina(object sender, EventArgs e) 
		{
			PrintDGV.Page_Setup_DataGridView();
		} 
		/// <summary>
		/// Printing and print preview go through PrintDGV, with the table description as the title.
		/// </summary>
		public void DataGridView1AnteprimaDiStampa(object sender, EventArgs e) 
		{
			PrintDGV.Print_Preview_DataGridView(this.dataGridView1, dataTable.getDescrizioneTable());
		} 
		public void DataGridView1Stampa(object sender, EventArgs e) 
		{
			PrintDGV.Print_DataGridView(this.dataGridView1, dataTable.getDescrizioneTable());
		} 
		/// <summary>
		/// Size of the grid's content in pixels: the row header width plus every visible column,
		/// and the column header height plus every row. It is used to size the window that hosts a
		/// nested grid.
		/// </summary>
		public Point getDataGridViewSize()
		{
			Point size = new Point(0, 0);
			size.X = dataGridView1.RowHeadersWidth;
			for(int i=0; i <dataGridView1.Columns.Count ; i++)
			{
				if(dataGridView1.Columns[i].Visible)
				{
					size.X = size.X + dataGridView1.Columns[i].Width;
				}
			}
			size.Y = dataGridView1.ColumnHeadersHeight;
			for(int i=0; i <dataGridView1.Rows.Count ; i++)
			{
				size.Y = size.Y + dataGridView1.Rows[i].Height;
			}
			return size;
		} 
		/// <summary>
		/// Opens the column settings dialog on colonneVisual. If the user presses OK and the new
		/// parameters are accepted, the grid is rebuilt.
		/// </summary>
		public void DataGridView1ImpostazioneColonne(object sender, EventArgs e)
		{
			if(colonneVisual.Count > 0)
			{
				ImpostazioneColonne.TIPO tipo=ImpostazioneColonne.TIPO.DATA;
				if(allCodici)
				{
					tipo=ImpostazioneColonne.TIPO.CHECK;
				}
				ImpostazioneColonne elenco = new ImpostazioneColonne(colonneVisual, parametri, tipo);
				elenco.ShowDialog();
				if(elenco.ButtonOkPressed)
				{
		    		if(elenco.setNewParameters(colonneVisual, parametri, tipo))
					{
						aggiorna();
					}
				}
			}
		}
		/// <summary>
		/// When the column list came from getAllCodici, a dragged column swaps its colonneVisual
		/// entry, found by header text, with the entry at its new display index, in parametri as
		/// well. Example: moving the column at entry 1 to display index 3 swaps entries 1 and 3.
		/// The rebuild is queued with BeginInvoke.
		/// </summary>
		private void dataGridView1_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if(!(allCodici))
			{
				return;
			}
			int i=0;
			bool found = false;
			while(!found && i < colonneVisual.Count)
			{
				if(((DatoMgd) colonneVisual[i]).stringa == dataGridView1.Columns[e.Column.Name].HeaderText)
				{
					found=true;
				}
				else
				{
					i++;
				}
			}
			if(found)
			{
				DatoMgd oldValue =new DatoMgd();
				oldValue = (DatoMgd)colonneVisual[i];
				DatoMgd newValue =new DatoMgd();
				newValue = (DatoMgd)colonneVisual[e.Column.DisplayIndex];
				if(parametri != null)
				{
					parametri.setDatoAt(e.Column.DisplayIndex, oldValue);
					parametri.setDatoAt(i, newValue);
				}
				colonneVisual[i]=newValue;
				colonneVisual[e.Column.DisplayIndex]=oldValue;
			}
			this.BeginInvoke(new MethodInvoker(InvokeAggiorna));
		}
		/// <summary>
		/// Searches the hidden record cells, stopping before the last grid row, and sets the given
		/// column of the first matching row.
		/// </summary>
		public void setValueAt(double newValue, IDatiRecord record, int column)
		{
			int i=0;
			bool found=false;
			while(i < (dataGridView1.RowCount-1) && !found)
			{
				if(record == (IDatiRecord)dataGridView1["record", i].Value)
				{
					dataGridView1[column, i].Value = newValue; 
					found=true;
				}
				else
				{
					i++;
				}
			}
		}
		/// <summary>
		/// Makes the row of a record current: moves the current cell to its first column and raises
		/// CDGridControlCurrentRowChanged, unless that record is already current. Nothing happens
		/// when the record is not shown.
		/// </summary>
		public void setCurrentRecord(IDatiRecord newCurrentRecord)
		{
			int i = 0;
			bool found=false;
			while(i < dataGridView1.RowCount && !found)
			{
				if((IDatiRecord)dataGridView1["record", i].Value == newCurrentRecord)
				{
					found=true;
					if(currentRecord != (IDatiRecord)dataGridView1["record", i].Value)
					{
						dataGridView1.CurrentCell=dataGridView1[0, i];
						dataGridView1.Refresh();
			            currentRecord = (IDatiRecord)dataGridView1["record", i].Value;
						if(this.CDGridControlCurrentRowChanged != null)
						{
							DatiTableEventArgs appdataGridEvent=new DatiTableEventArgs(dataTable.getTipo(),currentRecord, null);
							this.CDGridControlCurrentRowChanged(this,appdataGridEvent);
						}
					}
				}
				if(!found)
				{
					i++;
				}
			}
		}
		/// <summary>
		/// Rewrites the cells of the current grid row from currentRecord without a full reload,
		/// using the same bitmap choices as aggiornaRiga. Cell colours and fonts are not reapplied.
		/// </summary>
		public bool updateCurrentRecord()
		{
			int iRow=dataGridView1.CurrentCell.RowIndex;
			int i=0;
			foreach(DatoMgd col in arrayCols)
			{
				if(col.tipo == (int)DatoMgd.DatoTipo.String || col.tipo == (int)DatoMgd.DatoTipo.Double || col.tipo == (int)DatoMgd.DatoTipo.Integer || col.tipo == (int)DatoMgd.DatoTipo.Combo || col.tipo == (int)DatoMgd.DatoTipo.Decimal)
				{
					dataGridView1[i,iRow].Value = currentRecord.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
				}
				else if(col.tipo == (int)DatoMgd.DatoTipo.Boolean)
				{
					dataGridView1[i,iRow].Value = currentRecord.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
				}
				else if(col.tipo == (int)DatoMgd.DatoTipo.TIPODATOSTAMPA)
				{
					dataGridView1[i,iRow].Value = currentRecord.getDescrizioneDato(col.intero, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
				}
				else if(col.tipo == (int)DatoMgd.DatoTipo.Verifica)//sost image
				{
					Stream stream=null;
					System.Windows.Forms.DataGridViewImageCell imageCell = new System.Windows.Forms.DataGridViewImageCell();
					DatoMgd datoImg = new DatoMgd();
					int res=currentRecord.getDato(col.intero, datoImg );
					if((res & 1) == 1)
					{
						switch(datoImg.intero)
						{
							case 2:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp");
								break;
							case 0:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.red.bmp");
								break;
							case 1:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.green.bmp");
								break;
							case 3:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp");
								break;
							case 5:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.lime.bmp");
								break;
							default:
								stream=	this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.grey.bmp");
								break;
						}
						if(stream != null)
						{
							dataGridView1[i,iRow].Value = new System.Drawing.Bitmap(stream);
						}
					}
				}
				else if(col.tipo == (int)DatoMgd.DatoTipo.Image)//sost image
				{
					System.Windows.Forms.DataGridViewImageCell imageCell = new System.Windows.Forms.DataGridViewImageCell();
					DatoMgd datoImg = new DatoMgd();
					int res=currentRecord.getDato(col.intero, datoImg );
					if((res & 1) == 1 && System.IO.File.Exists(currentPath+datoImg.stringa))
					{
						System.Drawing.Bitmap bm =new System.Drawing.Bitmap(currentPath+datoImg.stringa);
						if(bm != null)
						{
							dataGridView1[i,iRow].Value = bm;
						}
					}
				}
				i++;
			}
			return true;
		}
		/// <summary>
		/// DataGridView reuses its editing controls, so the handler subscriptions are guarded to
		/// happen only once, and KeyDown is removed before it is added. Combo editors take the
		/// drop-down style of their column's template.
		/// </summary>
		private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if(e.Control is DataGridViewCDComboBoxEditingControl)
			{
				DataGridViewCDComboBoxEditingControl comboBoxCtrl = (DataGridViewCDComboBoxEditingControl)e.Control;
				comboBoxCtrl.DropDownStyle = ((DataGridViewCDComboBoxCell) (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].CellTemplate)).DropDownStyle;
				if(!comboBoxCtrl.IsSelectionChangeCommittedHandled())
				{
					comboBoxCtrl.SelectionChangeCommitted += new DataGridViewCDComboBoxEditingControl.DataGridViewCDComboBoxCellEventHandler(comboBoxCtrl_SelectionChangeCommitted);
				}
			}
			else if(e.Control is DataGridViewCDTextButtonEditingControl)
			{
				DataGridViewCDTextButtonEditingControl CDTextButtonEditCtrl = e.Control as DataGridViewCDTextButtonEditingControl;
				if(!CDTextButtonEditCtrl.IsButtonClickHandled())
				{
					CDTextButtonEditCtrl.ButtonClick += new DataGridViewCDTextButtonEditingControl.DataGridViewCDTextButtonCellEventHandler(CDTextButtonEditCtrl_ButtonClick);
				}
			}
			else if(e.Control is DataGridViewCDImageButtonEditingControl)
			{
				DataGridViewCDImageButtonEditingControl CDImageButtonEditCtrl = e.Control as DataGridViewCDImageButtonEditingControl;
				if(!CDImageButtonEditCtrl.IsButtonClickHandled())
				{
					CDImageButtonEditCtrl.ButtonClick += new DataGridViewCDImageButtonEditingControl.DataGridViewCDImageButtonCellEventHandler(CDImageButtonEditCtrl_ButtonClick);
				}
			}
			dataGridView1.EditingControl.KeyDown -=new KeyEventHandler(EditingControl_KeyDown);
			dataGridView1.EditingControl.KeyDown +=new KeyEventHandler(EditingControl_KeyDown);
		}
		/// <summary>
		/// Return moves to the next cell instead of the next row. From the last data column
		/// (Count-2, since the last column is hidden) it wraps to column 0 of the next row. On the
		/// new-row line the key is only swallowed.
		/// </summary>
		private void EditingControl_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyData == Keys.Return)
			{
				int currentColumn = dataGridView1.CurrentCell.ColumnIndex;
				int currentRow = dataGridView1.CurrentCell.RowIndex;
				if(currentRow != dataGridView1.NewRowIndex)
				{
					if(currentColumn == dataGridView1.Columns.Count-2)
					{
						currentColumn=-1;
						currentRow++;
					}
                    dataGridView1.CurrentCell = dataGridView1[currentColumn+1, currentRow];

				}
				e.Handled=true;
			}
		}
		private void OnCDButtonClick(object sender, DatiTableEventArgs args)
		{
			if(CDButtonClick==null)
			{
				return;
			}
			CDButtonClick(sender,args);
		}
		/// <summary>
		/// Runs only when CDButtonClick has subscribers. Builds a DatoMgd with the column code and
		/// the chosen text, and sets SubType to the tipo of the matching combo list entry, or -1
		/// when none matches. It then clears the input, raises the event, and sets the input from
		/// dato: reale for Double columns, stringa otherwise.
		/// </summary>
		private void comboBoxCtrl_SelectionChangeCommitted(object sender, DataGridViewCDComboBoxCellEventArgs e)
		{
			if(CDButtonClick != null)
			{
				DatoMgd dato = new DatoMgd();
				DatoMgd colonna = (DatoMgd)arrayCols[e.ColumnIndex];
			    dato.tipo=colonna.intero;
				dato.stringa = e.InputValue;
				DatiTableEventArgs args = new DatiTableEventArgs(dataTable.getTipo(), currentRecord, dato);
				if (colonna.cdObj is ICombo)
				{
					ICombo appCombo=(ICombo)colonna.cdObj;
					ArrayList values = new ArrayList();
					appCombo.getLista(values);
					int subType = -1;
					foreach (DatoMgd value in values)
					{
						if (value.stringa == e.InputValue)
						{
							subType = value.tipo;
							break;
						}
					}
					args.SubType = subType;
				}
                e.InputValue=null;
				OnCDButtonClick(sender,args);
				switch(colonna.tipo)
				{
                    case (int)DatoMgd.DatoTipo.Double://double
						e.InputValue=dato.reale.ToString();
						break;
  					default:
                        e.InputValue = dato.stringa;
						break;
				}
			}
		}
		/// <summary>
		/// Ignored on the new-row line. For Verifica, it acts only when getDato's result has bit
		/// 0x400 set: a datum carrying an IDatiTable opens a modal window with a nested grid at the
		/// cell; otherwise the cell's screen position is sent in dato.punto through CDButtonClick.
		/// For Image, the event gets the full picture path when getDato answers Correct.
		/// </summary>
		private void CDImageButtonEditCtrl_ButtonClick(object sender, DataGridViewCDImageButtonCellEventArgs e)
		{
			if(dataGridView1.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}
			DatoMgd colonna = (DatoMgd)arrayCols[e.ColumnIndex];
			if(colonna.cdObj != null)
			{
				switch(colonna.tipo)
				{
                    case (int)DatoMgd.DatoTipo.Verifica:
						{
							IDatiRecord appRow =(IDatiRecord)this.dataGridView1["record", e.RowIndex].Value;
							DatoMgd dato = new DatoMgd();
							if((appRow.getDato(((DatoMgd)arrayCols[e.ColumnIndex]).intero, dato) & 0x400) == 0x400)
							{
                                if (dato.cdObj != null && dato.cdObj is IDatiTable)
                                {
                                    CellDetailsForm f = new CellDetailsForm();
                                    CDGridControl appGrid = new CDGridControl((IDatiTable)dato.cdObj, _command);
                                    appGrid.Height = 100;
                                    f.Controls.Add(appGrid);
                                    Rectangle appRect = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                                    Point p = new Point(appRect.X + 0, appRect.Y + 0);
                                    appGrid.aggiorna();
                                    int width = appGrid.getDataGridViewSize().X;
                                    int height = appGrid.getDataGridViewSize().Y;
                                    // The nested grid is its content size plus fixed margins, 90
                                    // pixels wider and 80 taller. The window adds the button
                                    // height plus 2 pixels.
                                    appGrid.Width = width + 10 + 80; //offset dimensioni
                                    appGrid.Height = height + 80;
                                    f.Width = appGrid.Width;
                                    f.Height = appGrid.Height + f.Button1.Height + 2;
                                    f.Location = dataGridView1.PointToScreen(p);
                                    f.ShowDialog();
                                }
                                else
                                {
                                    Rectangle appRect = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                                    Point location = new Point(appRect.X, appRect.Y);
                                    location = dataGridView1.PointToScreen(location);
                                    dato.punto.x = location.X;
                                    dato.punto.y = location.Y;
                                    DatiTableEventArgs appargs = new DatiTableEventArgs(dataTable.getTipo(), currentRecord, dato);
                                    OnCDButtonClick(sender, appargs);
                                }
                            }
                            break;
                        }
					case (int)DatoMgd.DatoTipo.Image:
                        {
							DatoMgd args = new DatoMgd();
							args.tipo = colonna.intero;
							IDatiRecord appRow =(IDatiRecord)this.dataGridView1["record", e.RowIndex].Value;
							DatoMgd dato = new DatoMgd();
							if(appRow.getDato(((DatoMgd)arrayCols[e.ColumnIndex]).intero,dato) == (int)IDatiRecord.SetDato.Correct)
							{
								args.stringa = currentPath+ dato.stringa;
							}
							DatiTableEventArgs appargs = new DatiTableEventArgs(dataTable.getTipo(),currentRecord, args);
							e.InputValue=null;
							OnCDButtonClick(sender,appargs);
							break;
						}
				}
			}
		}
		/// <summary>
		/// Hands the cell's current text, parsed to reale for Double columns, to the CDButtonClick
		/// handlers, then puts dato's content back as the input value.
		/// </summary>
		private void CDTextButtonEditCtrl_ButtonClick(object sender, DataGridViewCDTextButtonCellEventArgs e)
		{
			DatoMgd colonna = (DatoMgd)arrayCols[e.ColumnIndex];
			DatoMgd dato = new DatoMgd();
			dato.tipo=colonna.intero;
			if(dataGridView1[e.ColumnIndex, e.RowIndex].Value != null)
			{
				switch(colonna.tipo)
                {
                    case (int)DatoMgd.DatoTipo.Double://double
						double.TryParse(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString(), out dato.reale);
						break;
  					default:
						dato.stringa=dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();					
						break;
				}
			}
			DatiTableEventArgs args = new DatiTableEventArgs(dataTable.getTipo(), currentRecord, dato);
			OnCDButtonClick(sender,args);
			switch(colonna.tipo)
			{
                    case (int)DatoMgd.DatoTipo.Double://double
					e.InputValue=dato.reale.ToString();
					break;
				default:
					e.InputValue=dato.stringa;
					break;
			}
		}

		/// <summary>
		/// Deferred reload that keeps both the current row and the current column. It reads
		/// CurrentCell at the moment it runs, not when it was queued.
		/// </summary>
		private void InvokeAggiornaRighe()
		{
			aggiornaRigheDaInvoke(false, dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.ColumnIndex);
		}
		private void InvokeAggiorna()
		{
			aggiorna();
		}
		/// <summary>
		/// Reloads only when a write succeeded and no new row is being added. The reload is queued
		/// with BeginInvoke, so it runs after this handler returns.
		/// </summary>
		private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if(!this.newRowAdding && gridReload)
			{
				this.gridReload=false;
				this.BeginInvoke(new MethodInvoker(InvokeAggiornaRighe));
			}
		}
		/// <summary>
		/// Without a custom handler, the last grid row becomes current; when adding is enabled,
		/// that is the new-row line.
		/// </summary>
		private void DataGridView1MenuNuovo_Click(object sender, EventArgs e)
		{
			if(CDGridControlCustomizedAdd == null)
			{
			    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.RowCount - 1];

			    return;
			}
			CDGridControlCustomizedAdd(sender, new EventArgs());
		}
		/// <summary>
		/// Without a custom handler, it calls addNew(currentRecord), reloads the rows, and makes
		/// current the record now found at the index the current row had.
		/// </summary>
		private void DataGridView1MenuInserisci_Click(object sender, EventArgs e)
		{
			if(CDGridControlCustomizedInsert == null)
			{
				int index=0;
				if(dataGridView1.CurrentRow != null)
				{
					index = dataGridView1.CurrentRow.Index;
				}
				dataTable.addNew(currentRecord);
				aggiornaRighe(false, dataGridView1.CurrentCell.RowIndex);
				if(dataGridView1.CurrentRow != null)
				{
					setCurrentRecord((IDatiRecord)arrayRows[index]);
				}
				return;
			}
			CDGridControlCustomizedInsert(sender, new EventArgs());
		}

		/// <summary>
		/// Acts only when a different record is entered. A pending new record is closed with
		/// CDGridControlEndChange. Then, if writes are pending, a reload is queued and
		/// currentRecord is left as it is; otherwise the row's record becomes current and
		/// CDGridControlCurrentRowChanged is raised.
		/// </summary>
		private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			if(arrayRows.Count != 0 && currentRecord !=(IDatiRecord)dataGridView1["record",e.RowIndex].Value)
			{
				if(newRowAdding)
				{
					if(this.CDGridControlEndChange != null)
					{
						this.CDGridControlEndChange(this, this.dataGridEvent);
					}
					newRowAdding=false;
				}
				if(gridReload)
				{
					gridReload=false;
					this.BeginInvoke(new MethodInvoker(InvokeAggiornaRighe));
				}
				else
				{
					currentRecord =(IDatiRecord)dataGridView1["record",e.RowIndex].Value;
					if(this.CDGridControlCurrentRowChanged != null)
					{
						DatiTableEventArgs appdataGridEvent=new DatiTableEventArgs(dataTable.getTipo(),currentRecord, null);
						this.CDGridControlCurrentRowChanged(sender,appdataGridEvent);
					}
				}
			}
		}
		/// <summary>
		/// Applies an IText's colours, toggles bold and italic against the cell's font (or the
		/// grid's font), and creates a new Font only when the style changed. Example: a regular
		/// font with IsBold set and IsItalic clear yields a bold Font. It also copies the read-only
		/// flag onto text-button cells.
		/// </summary>
		private void ImpostaProprietaTesto(DatoMgd dato, ref DataGridViewRow row, int j)
		{
			if(dato.cdObj is IText)
			{
				IText appCell = dato.cdObj as IText;
				row.Cells[j].Style.BackColor = appCell.BackColor;
				row.Cells[j].Style.ForeColor = appCell.ForeColor;
				Font appFont=null;
				if(row.Cells[j].Style.Font != null)
				{
					appFont = row.Cells[j].Style.Font;
				}
				else
				{
					appFont = dataGridView1.Font;
				}
				FontStyle fontStyle = appFont.Style;
				if(appCell.IsBold && (appFont.Style & FontStyle.Bold) == 0)
				{
					fontStyle=fontStyle | FontStyle.Bold;
				}
				else if(!appCell.IsBold && (appFont.Style & FontStyle.Bold) == FontStyle.Bold)
				{
					fontStyle=fontStyle & ~FontStyle.Bold;
				}
				if(appCell.IsItalic && (appFont.Style & FontStyle.Italic) == 0)
				{
					fontStyle=fontStyle | FontStyle.Italic;
				}
				else if(!appCell.IsItalic && (appFont.Style & FontStyle.Italic) == FontStyle.Italic)
				{
					fontStyle=fontStyle & ~FontStyle.Italic;
				}
				if(!(fontStyle.Equals(appFont.Style)))
				{
					row.Cells[j].Style.Font = new Font(appFont, fontStyle);
				}
				if(row.Cells[j] is DataGridViewCDTextButtonCell)
				{
					((row.Cells[j] as DataGridViewCDTextButtonCell)).TextBoxEditingReadOnly=appCell.TextBoxEditingReadOnly;
				}
			}
		}
		/// <summary>
		/// Removes the top-level menu entries whose names begin with commandMenu, walking backwards
		/// so each removal does not shift entries still to be checked.
		/// </summary>
		public void rimuoviMenuItems()
		{
			for(int i=DataGridView1MenuStrip.Items.Count-1; i>=0; i--)
			{
				if(DataGridView1MenuStrip.Items[i].Name.StartsWith("commandMenu"))
				{
					DataGridView1MenuStrip.Items.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Appends a command entry named commandMenuItem plus name, placed after a separator. With
		/// a subName, the entry goes into the top-level item with that text; that item is created,
		/// after a separator, when it is missing. Returns the entry so the caller can wire it up.
		/// </summary>
		public ToolStripMenuItem aggiungiMenuItem(string name, string text, string subName)
		{
			ToolStripMenuItem returnMenuItem =null;
			if(subName == "")
			{
    			ToolStripSeparator separator = new ToolStripSeparator();
          		separator.Name = "commandMenuSeparator"+name;
         		separator.Size = new Size(200, 6);
         		DataGridView1MenuStrip.Items.Add(separator);
				returnMenuItem =new ToolStripMenuItem();
				returnMenuItem.Name = "commandMenuItem"+name;
				returnMenuItem.Size = new Size(203, 22);
				returnMenuItem.Text = text;
				DataGridView1MenuStrip.Items.Add(returnMenuItem);
			}
			else
			{
				bool found=false;
				ToolStripMenuItem appMenuItem=null;
				foreach(ToolStripItem menuItem in DataGridView1MenuStrip.Items)
				{
					if(menuItem.Text == subName)
					{
						found=true;
						appMenuItem = (ToolStripMenuItem)menuItem;
					}
				}
				if(found==false)
				{
					ToolStripSeparator separator = new ToolStripSeparator();
					separator.Name = "commandMenuSeparator"+name;
					separator.Size = new Size(200, 6);
					DataGridView1MenuStrip.Items.Add(separator);
					appMenuItem = new ToolStripMenuItem(subName);
					DataGridView1MenuStrip.Items.Add(appMenuItem);
				}
				returnMenuItem =new ToolStripMenuItem();
				returnMenuItem.Name = "commandMenuItem"+name;
				returnMenuItem.Size = new Size(203, 22);
				returnMenuItem.Text = text;
				appMenuItem.DropDownItems.Add(returnMenuItem);
			}
			return returnMenuItem;
		}
		/// <summary>
		/// True when every selected cell lies in a data column whose companion is an ICombo. Each
		/// such list is appended to values as it is met, even if a later cell makes the result
		/// false.
		/// </summary>
		private bool selezioneIsDataGridViewCDComboBox(DataGridViewSelectedCellCollection selectedCells, ref ArrayList values)
		{
			bool res = true;
			IEnumerator enumerator = selectedCells.GetEnumerator();
			while(enumerator.MoveNext())
			{
				DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
				if(cell.ColumnIndex < arrayCols.Count)
				{
					DatoMgd dato = (DatoMgd)arrayCols[cell.ColumnIndex];
					if (dato.cdObj != null)
					{
						if ((dato.cdObj) is ICombo)
						{
							((ICombo)dato.cdObj).getLista(values);
						}
						else
						{
							res=false;
						}
					}
					else
					{
						res=false;
					}
				}
				else
				{
					res=false;
				}
			}
			return res;
		}
		/// <summary>
		/// True when every selected cell lies in a Boolean data column.
		/// </summary>
		private bool selezioneIsDataGridViewCDCheckBoxs(DataGridViewSelectedCellCollection selectedCells)
		{
			bool res = true;
			IEnumerator enumerator = selectedCells.GetEnumerator();
			while(enumerator.MoveNext())
			{
				DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
				if(cell.ColumnIndex < arrayCols.Count)
				{
					DatoMgd dato = (DatoMgd)arrayCols[cell.ColumnIndex];
					if (dato.tipo != (int)DatoMgd.DatoTipo.Boolean)
					{
					    res = false;
					}
				}
				else
				{
					res=false;
				}
			}
			return res;
		}
		private bool selezioneIsDataGridViewVerifica(DataGridViewSelectedCellCollection selectedCells)
		{
			bool res = true;
			IEnumerator enumerator = selectedCells.GetEnumerator();
			while(enumerator.MoveNext())
			{
				DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
				if(cell.ColumnIndex < arrayCols.Count)
				{
					DatoMgd dato = (DatoMgd)arrayCols[cell.ColumnIndex];
					if (dato.tipo != (int)DatoMgd.DatoTipo.Verifica)
					{
					    res = false;
					}
				}
				else
				{
					res=false;
				}
			}
			return res;
		}
		/// <summary>
		/// Chooses the Varia dialog mode from the selection: all combo, all Boolean, all Verifica,
		/// or else text. On OK it runs aggiornaValore and then verificaDato on each selected data
		/// cell that has a value, between an InitChange and an EndChange, and reloads once if
		/// anything was written.
		/// </summary>
		private void variaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			if(selectedCells.Count > 0)
			{
				Varia dlg = new Varia();
				ArrayList values = new ArrayList();
				if(selezioneIsDataGridViewCDComboBox(selectedCells, ref values))
				{
					dlg.setDataGridViewCDComboBox(values);
				}
				else if(selezioneIsDataGridViewCDCheckBoxs(selectedCells))
				{
					dlg.setDataGridViewCDCheckBoxs();
				}
				else if(selezioneIsDataGridViewVerifica(selectedCells))
				{
					dlg.setDataGridViewVerifica();
				}
				else
				{
					dlg.setDataGridViewTextCell();
				}
				if(dlg.ShowDialog() == DialogResult.OK)
				{
            		varying=true;
					if(this.CDGridControlInitChange != null)
					{
						this.CDGridControlInitChange(this, this.dataGridEvent);
					}
					IEnumerator enumerator = selectedCells.GetEnumerator();
					while(enumerator.MoveNext())
					{
						DataGridViewCell cell = (DataGridViewCell)enumerator.Current;
				        if(cell.Value != null)
						{
							if(cell.ColumnIndex < arrayCols.Count)
							{
								string value = cell.Value.ToString();
								if(aggiornaValore((DatoMgd)arrayCols[cell.ColumnIndex], value, ref value, dlg) && cell.ColumnIndex != dataGridView1.Columns.Count-1)
								{
									if(verificaDato((DatoMgd)arrayCols[cell.ColumnIndex], (IDatiRecord)dataGridView1["record",cell.RowIndex].Value, value, out newCellValue))
									{
										this.gridReload=true;
									}
								}
							}
						}
					}
					if(this.CDGridControlEndChange != null)
					{
						this.CDGridControlEndChange(this, this.dataGridEvent);
					}
					varying=false;
					if(gridReload)
					{
						aggiornaRighe(false, dataGridView1.CurrentCell.RowIndex);
					} 
				}
			}
		}

		/// <summary>
		/// A left press on a row header starts a drag: the start row is saved, the whole row is
		/// selected and the cursor changes. A press on a cell cancels any drag.
		/// </summary>
		private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(!moveRecords)
			{
				return;
			}
			if(e.RowIndex < 0)
			{
				return;
			}
			if(dataGridView1.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}
			if((e.ColumnIndex == -1))
			{
				if((e.Button != MouseButtons.Left) || (e.RowIndex < 0))
					return;
				BeginingRowIndex = e.RowIndex;
				dataGridView1.Cursor = Cursors.NoMoveVert;
				dataGridView1.ClearSelection();
				foreach(DataGridViewCell x in dataGridView1.Rows[e.RowIndex].Cells)
					x.Selected = true;
			}
			else
				BeginingRowIndex = -1;
		}

		/// <summary>
		/// While dragging, scrolls one row up when at the first displayed row, and one row down
		/// when just past the last fully displayed row, so any drop row can be reached.
		/// </summary>
		private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(!moveRecords)
			{
				return;
			}
			if((BeginingRowIndex != -1) && moveRecords) 
			{
				if((e.RowIndex == dataGridView1.FirstDisplayedScrollingRowIndex) && (dataGridView1.FirstDisplayedScrollingRowIndex > 0))
				{
					dataGridView1.FirstDisplayedScrollingRowIndex--;
				}
				else
				{
					if((e.RowIndex == (dataGridView1.FirstDisplayedScrollingRowIndex + dataGridView1.DisplayedRowCount(false))) && ((dataGridView1.FirstDisplayedScrollingRowIndex + dataGridView1.DisplayedRowCount(false)) < (dataGridView1.Rows.Count))) 
					{
						dataGridView1.FirstDisplayedScrollingRowIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Dropping on the header of another real row moves the record. Moving down places it after
		/// the target; moving up places it after the row above the target, or first for row 0.
		/// Example: dragging row 5 to row 2 moves it after row 1's record. The first column's value
		/// is then written back with setDato, and the rows are rebuilt keeping the scroll position.
		/// </summary>
		private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(!moveRecords)
			{
				return;
			}
			dataGridView1.Cursor = Cursors.Arrow;
			if(BeginingRowIndex == -1)
				return;
			if(e.RowIndex < 0)
			{
				BeginingRowIndex = -1;
				return;
			}
			if(dataGridView1.Rows[e.RowIndex].IsNewRow)
			{
				BeginingRowIndex = -1;
				return;
			}
			if(e.ColumnIndex != -1)
			{
				BeginingRowIndex = -1;
				return;
			}
			if(BeginingRowIndex == e.RowIndex)
			{
				BeginingRowIndex = -1;
				return;
			}
			IDatiRecord mov = (IDatiRecord)dataGridView1["record", BeginingRowIndex].Value;
			IDatiRecord dest = null;
			if(e.RowIndex > BeginingRowIndex)
			{
				dest = (IDatiRecord)dataGridView1["record", e.RowIndex].Value;
			}
			else
			{
				if(e.RowIndex == 0)
				{
					dest = null;
				}
				else
				{
					dest = (IDatiRecord)dataGridView1["record", e.RowIndex-1].Value;
				}
			}
			mov.moveAfter(dest);
			DatoMgd colonna = (DatoMgd) arrayCols[0];
			DatoMgd dato = new DatoMgd();
			mov.getDato(colonna.intero, dato);
            mov.setDato(dato);
            BeginingRowIndex = -1;
			aggiornaRigheAfterMove(false, e.RowIndex, dataGridView1.FirstDisplayedScrollingRowIndex);
		}

		/// <summary>
		/// Draws the 1-based row number right-aligned in the row header, 5 pixels from its right
		/// edge.
		/// </summary>
		private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DataGridView grid = sender as DataGridView;
			//to add autoincremented row number to the row header , we need rectangle bounds of each row
			string number = (e.RowIndex+1).ToString();
			StringFormat format = new StringFormat()
			{
			    Alignment=StringAlignment.Far,
				LineAlignment = StringAlignment.Center
			};
			Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,grid.RowHeadersWidth - 5, e.RowBounds.Height);
			e.Graphics.DrawString(number, this.Font, SystemBrushes.ControlText, rectangle, format);
		}

		/// <summary>
		/// A left click on a column header selects the whole column. A right click on a row opens
		/// the context menu at the mouse position.
		/// </summary>
		private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				if(e.RowIndex==-1 && e.ColumnIndex>-1)//left click on column header 
				{
					dataGridView1.ClearSelection();
					for(int i=0;i<dataGridView1.Rows.Count;i++)
					{
						dataGridView1[e.ColumnIndex, i].Selected=true;
					}
				}
			}
			if(e.Button==MouseButtons.Right && e.RowIndex>-1)
			{
				DataGridView1MenuStrip.Show(Cursor.Position);
			}
		}
		/// <summary>
		/// Writes the grid, without the hidden record column, to an xlsx file in the temp folder
		/// and opens it through the shell. Row 1 holds the headers; grid row j goes to sheet row
		/// j+2 and column i to column i+1. Values are read from each record, not from the cells.
		/// </summary>
		public void DataGridView1EsportaInExcel(object sender, EventArgs e)
		{
			if ( this.dataGridView1.RowCount == 0 ) return;
			Cursor.Current = Cursors.WaitCursor;
			String path = System.IO.Path.GetTempPath();
			String strFile= path + "\\CdGenericExport.xlsx";
			SLDocument excel = new SLDocument();
			SLStyle styleColumnNumber = excel.CreateStyle();
			styleColumnNumber.Border.TopBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			styleColumnNumber.Border.RightBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			styleColumnNumber.Border.BottomBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			styleColumnNumber.Border.LeftBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			styleColumnNumber.Fill.SetPatternType(DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid);
			styleColumnNumber.Fill.SetPatternForegroundColor(Color.Transparent);
            styleColumnNumber.FormatCode = "0.000";
			SLStyle styleColumnInteger = styleColumnNumber.Clone();
            styleColumnInteger.FormatCode = "0";
			SLStyle titleStyle = styleColumnNumber.Clone();
            titleStyle.Fill.SetPatternForegroundColor(Color.Yellow);
            titleStyle.Font.Bold = true;
			SLStyle yellowStyle = styleColumnNumber.Clone();
            yellowStyle.Fill.SetPatternForegroundColor(Color.Yellow);
			SLStyle redStyle = styleColumnNumber.Clone();
            redStyle.Fill.SetPatternForegroundColor(Color.Red);
 			SLStyle greenStyle = styleColumnNumber.Clone();
            greenStyle.Fill.SetPatternForegroundColor(Color.FromArgb(0,255,0));
			SLStyle greyStyle = styleColumnNumber.Clone();
            greyStyle.Fill.SetPatternForegroundColor(Color.LightGray);
			SLStyle limeStyle = styleColumnNumber.Clone();
            limeStyle.Fill.SetPatternForegroundColor(Color.FromArgb(255,223,255,127));
		 	//headers
		 	for (int i = 0; i < this.dataGridView1.ColumnCount-1; i++)
			{
				//columns Name
				string headerText = this.dataGridView1.Columns[i].HeaderText;
				excel.SetCellStyle(1, i+1, titleStyle);
				excel.SetCellValue(1, i+1, headerText);
 			}
 			//all table values
			for (int i = 0; i < this.dataGridView1.ColumnCount-1; i++)
			{
				for (int j = 0; j < this.dataGridView1.RowCount; j++)
				{
					IDatiRecord riga =(IDatiRecord)dataGridView1[this.dataGridView1.ColumnCount-1, j].Value;	// recupero il riferimento al record
					if (riga == null) continue;
					DatoMgd col = (DatoMgd)arrayCols[i];//colonna
					DatoMgd dato = new DatoMgd();
					riga.getDato(col.intero, dato);
					switch(col.tipo)
					{
						// Verifica values become labels with fill colours: LIMITE gives LI in
						// yellow, NO red, OK green, OKLIMITE *OK* in lime, NOLIMITE ! in yellow,
						// and anything else - in grey.
						case (int) DatoMgd.DatoTipo.Verifica:
							if (dato.intero==(int)DatoMgd.TipoVerificaValue.LIMITE)
							{
								excel.SetCellStyle(j+2, i+1, yellowStyle);
								excel.SetCellValue(j+2, i+1, "LI");
							}
							else if (dato.intero==(int)DatoMgd.TipoVerificaValue.NO)
							{
								excel.SetCellStyle(j+2, i+1, redStyle);
								excel.SetCellValue(j+2, i+1, "NO");
							}
							else if (dato.intero==(int)DatoMgd.TipoVerificaValue.OK)
							{
								excel.SetCellStyle(j+2, i+1, greenStyle);
								excel.SetCellValue(j+2, i+1, "OK");
							}
							else if (dato.intero==(int)DatoMgd.TipoVerificaValue.OKLIMITE)
							{
								excel.SetCellStyle(j+2, i+1, limeStyle);
								excel.SetCellValue(j+2, i+1, "*OK*");
							}
							else if (dato.intero==(int)DatoMgd.TipoVerificaValue.NOLIMITE)
							{
								excel.SetCellStyle(j+2, i+1, yellowStyle);
								excel.SetCellValue(j+2, i+1, "!");
							}
							else
							{
								excel.SetCellStyle(j+2, i+1, greyStyle);
								excel.SetCellValue(j+2, i+1, "-");
							}
							break;
						case (int) DatoMgd.DatoTipo.Boolean:
						case (int) DatoMgd.DatoTipo.Integer:
						case (int) DatoMgd.DatoTipo.String:
						case (int) DatoMgd.DatoTipo.Decimal:
						case (int) DatoMgd.DatoTipo.Double:
						case (int) DatoMgd.DatoTipo.Combo:
							// A cell with a non-white grid background gets a copy of its style
							// filled with that colour. Integer columns use the format 0 and other
							// types 0.000. Strings and booleans are written as displayed text,
							// numbers as numeric values.
							Color background=this.dataGridView1[i,j].Style.BackColor;
							if (background == Color.White || background == Color.FromArgb(255,255,255,255))
							{
							    if (col.tipo == (int) DatoMgd.DatoTipo.Integer)
							    {
							        excel.SetCellStyle(j + 2, i + 1, styleColumnInteger);
							    }
							    else
							    {
							        excel.SetCellStyle(j + 2, i + 1, styleColumnNumber);
							    }
							}
							else
							{
							    SLStyle forUse=null;
							    if (col.tipo == (int) DatoMgd.DatoTipo.Integer)
							    {
							        forUse = styleColumnInteger;
							    }
							    else
							    {
							        forUse = styleColumnNumber;
							    }
							    SLStyle sfumatura = forUse.Clone();
							    sfumatura.Fill.SetPatternForegroundColor(background);
							    excel.SetCellStyle(j + 2, i + 1, sfumatura);
							}
							if(col.tipo == (int) DatoMgd.DatoTipo.String || col.tipo == (int) DatoMgd.DatoTipo.Boolean)
							{
								excel.SetCellValue(j+2, i+1, this.dataGridView1[i,j].FormattedValue.ToString());
							}
							else if(col.tipo == (int) DatoMgd.DatoTipo.Integer)
							{
								excel.SetCellValueNumeric(j+2, i+1, dato.intero.ToString());
							}
							else
							{
								excel.SetCellValueNumeric(j+2, i+1, dato.reale.ToString());
							}
							break;
						case (int) DatoMgd.DatoTipo.Image:
                            excel.SetCellStyle(j + 2, i + 1, styleColumnNumber);
							// Pictures are copied into the temp folder and inserted at 50 by 50
							// pixels. If the copy fails, the cell gets the file name without its
							// extension.
							String imageFile =currentPath+ dato.stringa;
							String imageFile1 = path + System.IO.Path.GetFileName(imageFile);
							try
							{
								System.IO.File.Copy(imageFile, imageFile1, true);
								if ( System.IO.File.Exists(imageFile1))
								{
									SpreadsheetLight.Drawing.SLPicture excelImage = new SpreadsheetLight.Drawing.SLPicture(imageFile1);
									excelImage.ResizeInPixels(50, 50);
									excelImage.SetPosition(j + 1 + 0.1, i + 0.1);
									excel.InsertPicture(excelImage);
								}
							}
		            		catch
		            		{
				        		excel.SetCellValue(j+2, i+1, System.IO.Path.GetFileNameWithoutExtension(imageFile));
		            		}
				            break;
						default:
							excel.SetCellStyle(j + 2, i + 1, styleColumnNumber);
							break;
					}
				}
			}
			excel.AutoFitColumn(0, this.dataGridView1.ColumnCount); 
			// A failed save or launch is reported in a message box; in both cases the wait cursor
			// is reset afterwards.
			try 
			{
                excel.SaveAs(strFile);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(strFile) { UseShellExecute = true });

			}
			catch(System.Exception ex)
			{
				MessageBox.Show(null,(ex.Message),"CIVIL Design");
			}
			Cursor.Current	= Cursors.Default;
		}
        /// <summary>
        /// Translates the designer's menu texts through the dictionary, using each current text as
        /// the key. Both constructors call it once.
        /// </summary>
        public void TraduciStringhe()
        {
            //menu componente
            DataGridView1MenuNuovo.Text = _diz.TrMsg(DataGridView1MenuNuovo.Text);
            DataGridView1MenuInserisci.Text = _diz.TrMsg(DataGridView1MenuInserisci.Text); 
            DataGridView1MenuCopia.Text = _diz.TrMsg(DataGridView1MenuCopia.Text);
            DataGridView1MenuIncolla.Text = _diz.TrMsg(DataGridView1MenuIncolla.Text);
            cancellaRigaToolStripMenuItem.Text = _diz.TrMsg(cancellaRigaToolStripMenuItem.Text);
            cancellaContenutiToolStripMenuItem.Text = _diz.TrMsg(cancellaContenutiToolStripMenuItem.Text);
            variaToolStripMenuItem.Text = _diz.TrMsg(variaToolStripMenuItem.Text);
            ImpostaPaginaToolStripMenuItem.Text = _diz.TrMsg(ImpostaPaginaToolStripMenuItem.Text);
            AnteprimaDiStampaToolStripMenuItem.Text = _diz.TrMsg(AnteprimaDiStampaToolStripMenuItem.Text);
            StampaToolStripMenuItem.Text = _diz.TrMsg(StampaToolStripMenuItem.Text);
            impostazioneColonneToolStripMenuItem.Text = _diz.TrMsg(impostazioneColonneToolStripMenuItem.Text);
        }

    }
}
