using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	public class CDDictionaryControl : UserControl
	{
		private int _richiedente;
		private IDatiDictionary _datiDict;
		private ArrayList _codici;
		private IParametri _parametri;
		private Dictionary<string, Bitmap> _semaforo;
		private bool _daAggiornare;
		private string currentPath;

		private System.ComponentModel.IContainer components;
		private DataGridView _grid;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn ColumnEtichetta;
		private DataGridViewTextBoxColumn ColumnValore;

		public event DatiDictionaryEventHandler CDButtonClick;

		/// <summary>Kinds of dictionary a caller asks for (the richiedente of setDictionaryData).</summary>
		public enum DictionaryType
		{
			DBDataDictionary
		}

		private int _rowsHeight=22;

		public string CurrentPath
		{
			set
			{
				currentPath = value;
			}
		}

		public int RowsHeight
		{
			get { return _rowsHeight; }
			set { _rowsHeight = value; }
		}

		public bool ReadOnly
		{
			get
			{
				return _grid.ReadOnly;
			}
			set
			{
				_grid.ReadOnly = value;
			}
		}

		public CDDictionaryControl()
		{
			InitializeComponent();
			_codici=new ArrayList();
			_rowsHeight = _grid.RowTemplate.Height;
		}

		public IDatiDictionary getCurrentDictionaryData()
		{
			return _datiDict;
		}

		public int setDictionaryData(IDatiDictionary obj, int richiedente)
		{
			_datiDict=obj;
			_richiedente = richiedente;
			int ret = aggiorna();
			if (ret == 0)
			{
				//esegue parziamente resetta per poter impostare il dizionario almeno i dati di accesso
				this.resetta();
				_datiDict = obj;
				ret = aggiorna();
			}
			return ret;
		}

		public void resetta()
		{
			_datiDict=null;
			_grid.Rows.Clear();
			_codici.Clear();
		}

		public int aggiorna()
		{
			if(_datiDict!=null) 
				return (caricaGrid());
			return 0;
		}

		private bool hasBit(int num, DatoMgd.RES bit)
		{
			if ((num & (int)bit) == (int)bit)
				return true;
			return false;
		}

		private int caricaGrid()
		{
			_grid.EndEdit();
			_codici.Clear();
			if(_datiDict.getCodici(_codici, out _parametri, _richiedente)!=1) return 0;

			int i=0;
			foreach(DatoMgd dep in _codici)
			{
				
				//intestazione
				DatoMgd dato=new DatoMgd();
				int proprieta=_datiDict.getDato(dep.intero, dato);


				if (dep.tipo == (int)DatoMgd.tipi.COSTO_COLORE)
				{
					if (_grid.Rows.Count <= i)
					{
						DataGridViewRow r = new DataGridViewRow();
						DataGridViewTextBoxCell t = new DataGridViewTextBoxCell();
						t.ReadOnly = true;
						DataGridViewCell c = null;
						r.Cells.Add(t);
						c = new DataGridViewCDImageButtonCell();
						r.Cells.Add(c);
						_grid.Rows.Add(r);
					}
					else if (!(_grid[1, i] is DataGridViewCDImageButtonCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;

					if(System.IO.File.Exists(currentPath+dato.stringa))
					{
					Bitmap b = new Bitmap(currentPath + dato.stringa);
					if(b!=null)
						_grid[1, i].Value = b; 
					}
				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_COSTO_AUXOUT_RANGE))
				{
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_COSTO_AUXOUT_RANGE));
						
					}
					else if (!(_grid[1, i] is DataGridViewCDSliderCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[1, i].Value = _datiDict.getDescrizioneDato(dep.intero, 5);

				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_COSTO_AUXOUT_BOOL))
				{
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_COSTO_AUXOUT_BOOL));
					}
					else if (!(_grid[1, i] is DataGridViewCheckBoxCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[1, i].Value = dato.booleano;
				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_SEMAFORO))
				{
					if(_semaforo == null)
						creaSemaforo();
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_SEMAFORO));
					}
					else if (!(_grid[1, i] is DataGridViewCDImageButtonCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[1, i].Value = this.getBitmapSemaforo((TIPO_RISULTATO_SEMAFORO)(dato.intero));
				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_COSTO_AUXOUT_LIST) && dep.cdObj !=null)
				{
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_COSTO_AUXOUT_LIST));
					}
					else if (!(_grid[1, i] is DataGridViewCDComboBoxCell))
					{
						return 0;
					}

					DataGridViewCDComboBoxCell cb = (DataGridViewCDComboBoxCell)_grid[1, i];
					cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
					cb.Items.Clear();
					ICombo readOnly=((ICombo)dep.cdObj);
					ArrayList lista=new ArrayList();
					readOnly.getLista(lista);
					DatoMgd tipoCB = new DatoMgd();
					readOnly.getDato(0, tipoCB);

					if (tipoCB.intero == 2)
						cb.DropDownStyle = ComboBoxStyle.DropDown;

					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);

					if (dep.tipo != (int)DatoMgd.tipi.COSTO_COLORE)
					{
						foreach (DatoMgd sd in lista)
							cb.Items.Add(sd.stringa);

						string s = _datiDict.getDescrizioneDato(dep.intero, 5);
						if (!cb.Items.Contains(s))
							cb.Items.Add(s);

						_grid[1, i].Value = _datiDict.getDescrizioneDato(dep.intero, 5);
					}
				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_COSTO_AUXOUT_TEXT))
				{
					
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_COSTO_AUXOUT_TEXT));
					}
					else if (!(_grid[1, i] is DataGridViewCDTextButtonCell))
					{
						return 0;
					}
					DataGridViewCDTextButtonCell cb = _grid[1, i] as DataGridViewCDTextButtonCell;

					if (dep.cdObj != null && dep.cdObj is IText)
					{
						IText iText = dep.cdObj as IText;
						DatoMgd textDato = new DatoMgd();
						if (iText.getDato(IText.TextProp.TEXTREADONLY, textDato) == 1)
						{
							cb.TextBoxEditingReadOnly = textDato.booleano;
						}
					}

					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[1, i].Value = _datiDict.getDescrizioneDato(dep.intero, 5);
				}
				else if (hasBit(proprieta, DatoMgd.RES.TIPO_COSTO_AUXOUT_COLOR))
				{
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(this.newRow(DatoMgd.RES.TIPO_COSTO_AUXOUT_COLOR));
					}
					else if (!(_grid[1, i] is DataGridViewCDColorTextButtonCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[1, i].Value = dato.stringa;
				}
				else
				{
					if (_grid.Rows.Count <= i)
					{
						_grid.Rows.Add(new object[] { "", "" });
					}
					else if (!(_grid[1, i] is DataGridViewTextBoxCell))
					{
						return 0;
					}
					_grid[0, i].Value = dep.stringa;
					_grid[0, i].ToolTipText = _datiDict.getDescrizioneDato(dep.intero, 0);
					_grid[0, i].ReadOnly = true;
					_grid[1, i].Value = _datiDict.getDescrizioneDato(dep.intero, 5);
				}

				_grid[1, i].Style.BackColor = _grid.DefaultCellStyle.BackColor;
				_grid[1, i].Style.ForeColor = _grid.DefaultCellStyle.ForeColor;
				_grid[1, i].Style.Font = _grid.DefaultCellStyle.Font;

				_grid[1, i].ReadOnly = dep.booleano;

				//gestiscce delle proprietà se il dato è un testo
				if (dato.cdObj != null)
				{
					ImpostaProprietaTesto(dato, i);
				}

				_grid.Rows[i].Height= _rowsHeight;

				i++;
			}
			//cancellazione righe non utilizzate 

			int count = _grid.Rows.Count;
			for (int index = count - 1; (index >= i); index--)
			{
				_grid.Rows.RemoveAt(index);
			}

			return (1);
		}

		private void ImpostaProprietaTesto(DatoMgd dato, int rowIndex)
		{
			if (dato.cdObj is IText)
			{
				IText iText = dato.cdObj as IText;

				_grid[1, rowIndex].Style.BackColor = iText.BackColor;
				_grid[1, rowIndex].Style.ForeColor = iText.ForeColor;

				Font idFont = null;
				if (_grid[1, rowIndex].Style.Font != null)
				{
					idFont = _grid[1, rowIndex].Style.Font;
				}
				else
				{
					idFont = _grid.Font;
				}
				
				
				FontStyle newFontStyle = idFont.Style;


				if (iText.IsBold && (idFont.Style & FontStyle.Bold)== 0)
				{
					newFontStyle = newFontStyle | FontStyle.Bold;
				}
				else if (!iText.IsBold && (idFont.Style & FontStyle.Bold) == FontStyle.Bold)
				{
					newFontStyle = newFontStyle & (~ FontStyle.Bold);
				}

				if (iText.IsItalic && (idFont.Style & FontStyle.Italic) == 0)
				{
					newFontStyle = newFontStyle | FontStyle.Italic;
				}
				else if (!iText.IsItalic && (idFont.Style & FontStyle.Italic) == FontStyle.Italic)
				{
					newFontStyle = newFontStyle & (~FontStyle.Italic);
				}

				if (!newFontStyle.Equals(idFont.Style))
				{
					_grid[1, rowIndex].Style.Font = new Font(idFont, newFontStyle);
				}

				if (_grid[1, rowIndex] is DataGridViewCDTextButtonCell)
				{
					(_grid[1, rowIndex] as DataGridViewCDTextButtonCell).TextBoxEditingReadOnly = iText.TextBoxEditingReadOnly;
				}
				

			}
		}


		private void _grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			DatoMgd dato=new DatoMgd();
			int codice=((DatoMgd)_codici[e.RowIndex]).intero;
			int proprieta = _datiDict.getDato(codice, dato);
			
			if (!hasBit(proprieta, DatoMgd.RES.SCRIVIBILE))
				return;

			DataGridViewCell cell = _grid[e.ColumnIndex,e.RowIndex];

			// Conversione cella in slider
			if (hasBit(proprieta, DatoMgd.RES.TIPO_RANGE) && !(dato.cdObj is DataGridViewCDTextButtonCell))
			{
				if (dato.cdObj is IRange && (cell is DataGridViewCDSliderCell))
				{
					DataGridViewCDSliderCell sliderCell = cell as DataGridViewCDSliderCell;
					IRange range = (IRange)dato.cdObj;

					DatoMgd d=new DatoMgd();
					range.getDato(IRange.RangeProp.P_MIN, d);
					DatoMgd d1=new DatoMgd();
					range.getDato(IRange.RangeProp.P_MAX, d1);
					DatoMgd d2=new DatoMgd();
					range.getDato(IRange.RangeProp.P_STEP, d2);

					sliderCell.Min = d.reale;
					sliderCell.Max = d1.reale;
					sliderCell.NStep = d2.intero;
				}
			}
		}

		private void _grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			DatoMgd dato = new DatoMgd();
			int codice = ((DatoMgd)_codici[e.RowIndex]).intero;
			int proprieta = _datiDict.getDato(codice, dato);

			if (!hasBit(proprieta, DatoMgd.RES.SCRIVIBILE))
				return;

			DataGridViewCell cell = _grid[e.ColumnIndex, e.RowIndex];

			// Conversione cella in slider
			if (hasBit(proprieta, DatoMgd.RES.TIPO_RANGE) && !(dato.cdObj is DataGridViewCDTextButtonCell))
			{
				if (dato.cdObj is IRange && (cell is DataGridViewCDSliderCell))
				{
					DataGridViewCDSliderCell sliderCell = cell as DataGridViewCDSliderCell;
					IRange range = (IRange)dato.cdObj;

					DatoMgd d = new DatoMgd(IRange.RangeProp.P_MIN);
					d.reale = sliderCell.Min;
					range.setDato(d);
					DatoMgd d1 = new DatoMgd(IRange.RangeProp.P_MAX);
					d1.reale = sliderCell.Max;
					range.setDato(d1);
					DatoMgd d2 = new DatoMgd(IRange.RangeProp.P_STEP);
					d2.intero = sliderCell.NStep;
					range.setDato(d2);
				}
			}

			if (_daAggiornare)
			{
				aggiorna();
				_daAggiornare = false;
			}
		}

		private DataGridViewRow newRow(DatoMgd.RES tipoDato)
		{
			DataGridViewRow row = new DataGridViewRow();
			DataGridViewTextBoxCell textBoxCell = new DataGridViewTextBoxCell();
			textBoxCell.ReadOnly = true;
			DataGridViewCell cell = null;
			row.Cells.Add(textBoxCell);
			switch (tipoDato)
			{
				case DatoMgd.RES.TIPO_COSTO_AUXOUT_BOOL:

					cell = new DataGridViewCheckBoxCell();
					row.Cells.Add(cell);
					return row;

				case DatoMgd.RES.TIPO_COSTO_AUXOUT_RANGE:

					cell = new DataGridViewCDSliderCell();
					row.Cells.Add(cell);

					return row;

				case DatoMgd.RES.TIPO_SEMAFORO:

					cell = new DataGridViewCDImageButtonCell();
					row.Cells.Add(cell);

					return row;

				case DatoMgd.RES.TIPO_COSTO_AUXOUT_LIST:

					cell = new DataGridViewCDComboBoxCell();
					row.Cells.Add(cell);

					return row;

				case DatoMgd.RES.TIPO_COSTO_AUXOUT_TEXT:

					cell = new DataGridViewCDTextButtonCell();
					row.Cells.Add(cell);

					return row;

				case DatoMgd.RES.TIPO_COSTO_AUXOUT_COLOR:

					cell = new DataGridViewCDColorTextButtonCell();
					row.Cells.Add(cell);

					return row;

			}

			return null;

		}


		private void _grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is CDSliderEditingControl)
			{
				((CDSliderEditingControl)e.Control).CDSliderEditingControlTextChanged -= new CDSliderEditingControl.DataGridViewCDSliderEditingControlEventHandler(sliderCtrl_CDSliderEditingControlTextChanged);
				((CDSliderEditingControl)e.Control).CDSliderEditingControlTextChanged += new CDSliderEditingControl.DataGridViewCDSliderEditingControlEventHandler(sliderCtrl_CDSliderEditingControlTextChanged);
			}
			else if (e.Control.GetType() == typeof(DataGridViewCDComboBoxEditingControl))
			{
				DataGridViewCDComboBoxEditingControl dean = (DataGridViewCDComboBoxEditingControl)(e.Control);
				if (!dean.IsSelectionChangeCommittedHandled())
				{
					dean.SelectionChangeCommitted  += new DataGridViewCDComboBoxEditingControl.DataGridViewCDComboBoxCellEventHandler(comboBoxCtrl_SelectionChangeCommitted);
				}
			}
			else if (e.Control is DataGridViewCDTextButtonEditingControl)
			{
				DataGridViewCDTextButtonEditingControl tbec = e.Control as DataGridViewCDTextButtonEditingControl;
				if (!tbec.IsButtonClickHandled())
				{
					tbec.ButtonClick += new DataGridViewCDTextButtonEditingControl.DataGridViewCDTextButtonCellEventHandler(CDTextButtonEditCtrl_ButtonClick);
				}
			}
			else if (e.Control is DataGridViewCDColorTextButtonEditingControl)
			{
				DataGridViewCDColorTextButtonEditingControl cdtbec = e.Control as DataGridViewCDColorTextButtonEditingControl;
				if (!cdtbec.IsButtonClickHandled())
				{
					cdtbec.ButtonClick += new DataGridViewCDColorTextButtonEditingControl.DataGridViewCDColorTextButtonCellEventHandler(CDColorTextButtonEditCtrl_ButtonClick);
				}
			}
			else if (e.Control is DataGridViewCDImageButtonEditingControl)
			{
				DataGridViewCDImageButtonEditingControl cdibec = e.Control as DataGridViewCDImageButtonEditingControl;
				if (!cdibec.IsButtonClickHandled())
				{
					cdibec.ButtonClick += new DataGridViewCDImageButtonEditingControl.DataGridViewCDImageButtonCellEventHandler(CDImageButtonEditCtrl_ButtonClick);
				}
			}
		}

		private void OnCDButtonClick(object sender, DatiDictionaryEventArgs args)
		{
			if (CDButtonClick == null)
				return;

			CDButtonClick(sender, args);

			if (args.ForceUpdate)
			{
				_daAggiornare = true;
			}
		}


		private void comboBoxCtrl_SelectionChangeCommitted(object sender, DataGridViewCDComboBoxCellEventArgs e)
		{
			if (CDButtonClick != null)
			{
				DatoMgd tmp = _codici[e.RowIndex] as DatoMgd;
				int oldTipo = tmp.tipo;
				int sCodice = tmp.intero;
				ICombo obj = (ICombo)tmp.cdObj;
				ArrayList lista = new ArrayList();
				obj.getLista(lista);
				
				int tipoSelezionato = -1;
				foreach (DatoMgd dato in lista)
				{
					if(dato.stringa == e.InputValue)
					{
						tipoSelezionato = dato.tipo;
						break;
					}
				}

				DatoMgd out1 = new DatoMgd(sCodice);
				out1.stringa= e.InputValue;
				e.InputValue = null;

				DatiDictionaryEventArgs args = new DatiDictionaryEventArgs(out1);
				args.SubType = tipoSelezionato;
				this.OnCDButtonClick(sender, args);

				if (args.Cancel)
				{
					return;
				}

				switch (oldTipo)
				{
					case (int)DatoMgd.tipi.REALE:
						e.InputValue = out1.reale.ToString();
						break;
					case (int)DatoMgd.tipi.STRINGA:
						e.InputValue = out1.stringa;
						break;
					default:
						e.InputValue = out1.stringa;
						break;
				}
			}
		}
		private void CDImageButtonEditCtrl_ButtonClick(object sender, DataGridViewCDImageButtonCellEventArgs e)
		{
			int oldTipo = (_codici[e.RowIndex] as DatoMgd).tipo;

			DatoMgd out1 = new DatoMgd((_codici[e.RowIndex] as DatoMgd).intero);
			Rectangle cellCoord = _grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			Point p = new Point(cellCoord.X, cellCoord.Y);
			p = _grid.PointToScreen(p);

			out1.punto.x = p.X;
			out1.punto.y = p.Y;
			DatiDictionaryEventArgs args = new DatiDictionaryEventArgs(out1);

			this.OnCDButtonClick(sender, args);

			if (args.Cancel)
			{
				return;
			}

			if (oldTipo == (int)DatoMgd.tipi.COSTO_COLORE)
			{
				Bitmap b = new Bitmap(currentPath+out1.stringa);
				if(b!=null)
				{
					e.InputValue=b;
					_datiDict.setDato (out1);
				}
			}
		}


		private void CDTextButtonEditCtrl_ButtonClick(object sender, DataGridViewCDTextButtonCellEventArgs e)
		{
			int oldTipo = (_codici[e.RowIndex] as DatoMgd).tipo;

			DatoMgd out1 = new DatoMgd((_codici[e.RowIndex] as DatoMgd).intero);
			switch(oldTipo)
			{
				case (int)DatoMgd.tipi.REALE:
					double.TryParse(_grid[e.ColumnIndex, e.RowIndex].Value.ToString(), out out1.reale);
					break;
				case (int)DatoMgd.tipi.STRINGA:
					out1.stringa = _grid[e.ColumnIndex, e.RowIndex].Value.ToString();
					break;
				default:
					out1.stringa = _grid[e.ColumnIndex, e.RowIndex].Value.ToString();
					break;
			}
			Rectangle cellCoord = _grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			Point p = new Point(cellCoord.X, cellCoord.Y);
			p = _grid.PointToScreen(p);
			
			out1.punto.x = p.X;
			out1.punto.y = p.Y;
			DatiDictionaryEventArgs args = new DatiDictionaryEventArgs(out1);

			this.OnCDButtonClick(sender, args);

			if (args.Cancel)
			{
				return;
			}

			switch(oldTipo)
			{
				case (int)DatoMgd.tipi.REALE:
					e.InputValue= out1.reale.ToString();
					break;
				case (int)DatoMgd.tipi.STRINGA:
					e.InputValue = out1.stringa;
					break;
				default:
					e.InputValue = out1.stringa;
					break;
			}
		}

		private void CDColorTextButtonEditCtrl_ButtonClick(object sender, DataGridViewCDColorTextButtonCellEventArgs e)
		{
			int oldTipo = (_codici[e.RowIndex] as DatoMgd).tipo;
			DatoMgd out1 = new DatoMgd((_codici[e.RowIndex] as DatoMgd).intero);
			if (oldTipo == (int)DatoMgd.tipi.STRINGA)
			{
				out1.stringa = ((DataGridViewCDColorTextButtonEditingControl)sender).Value.ToString();
			}
			
			DatiDictionaryEventArgs args = new DatiDictionaryEventArgs(out1);
			this.OnCDButtonClick(sender, args);
			if (args.Cancel)
			{
				return;
			}

			if (oldTipo == (int)DatoMgd.tipi.STRINGA)
			{
				string[] s = out1.stringa.Split(',');
				if (s.Length == 4)
				{
					e.InputValue = out1.stringa;

					e.InputIndex = Byte.Parse(s[0].Trim('(').Trim(')'));
				}
			}
		}

		private void sliderCtrl_CDSliderEditingControlTextChanged(object sender, DataGridViewCDSliderEditingControlEventArgs e)
		{
#if _NUOVODIZ //(NET Framework 4.8
			DatoMgd dato = new DatoMgd
			{
				tipo = (_codici[e.RowIndex] as DatoMgd).intero
			};
#else
			DatoMgd dato = new DatoMgd();
			dato.tipo = (_codici[e.RowIndex] as DatoMgd).intero;
#endif

			if (double.TryParse(e.Text, out dato.reale))
			{
				_datiDict.setDato(dato);
			}
		}
		
		private void _grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Impostazione del dato se ha superato la validazione
			// ( ad esempio Min e Max del valore sono rispettati)
			DataGridViewCell cell = _grid[e.ColumnIndex, e.RowIndex];
			if (!cell.IsInEditMode)
				return;

			string sStart = "";
			if (cell.Value != null)
				sStart = cell.Value.ToString();
			string sEnd = e.FormattedValue.ToString();

			if (sStart == sEnd)
				return;

#if _NUOVODIZ //(NET Framework 4.8
			DatoMgd dato = new DatoMgd
			{
				tipo = (_codici[e.RowIndex] as DatoMgd).intero
			};
#else
			DatoMgd dato=new DatoMgd();
			dato.tipo = (_codici[e.RowIndex] as DatoMgd).intero;
#endif

			switch((_codici[e.RowIndex] as DatoMgd).tipo)
			{
				case (int)DatoMgd.tipi.REALE:
					if (!Double.TryParse((string)e.FormattedValue, out dato.reale))
					{
						_grid.CancelEdit();
						return;
					}
					break;
				case (int)DatoMgd.tipi.INTERO:
				case (int)DatoMgd.tipi.COSTO_INTERO:
					if (!Int32.TryParse((string)e.FormattedValue, out dato.intero))
					{
						_grid.CancelEdit();
						return;
					}
					break;
				case (int)DatoMgd.tipi.STRINGA:
					dato.stringa = (string)e.FormattedValue;
					break;
			}

			int ras=_datiDict.setDato(dato);

			if (!hasBit(ras, DatoMgd.RES.VALIDAZIONE_OK))
			{
				_grid.CancelEdit();
				return;
			}

			//forza l'aggiornamento della colonna in editing aggiornando peraltro anche le altre
			_daAggiornare = true;
			
		}

		private void _grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if(e.RowIndex<0) return;
			
			if(_grid.ReadOnly)
				return;

			DataGridViewCell cell = this._grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

			
			if (cell is DataGridViewCheckBoxCell)
			{
#if _NUOVODIZ //(NET Framework 4.8
				DatoMgd dato = new DatoMgd
				{
					tipo = (_codici[e.RowIndex] as DatoMgd).intero
				};
#else
				DatoMgd dato = new DatoMgd();
				dato.tipo = (_codici[e.RowIndex] as DatoMgd).intero;
#endif
				_grid.EndEdit();
		
				dato.booleano = (bool)cell.Value;


				int ras = _datiDict.setDato(dato);
	
				if (!hasBit(ras, DatoMgd.RES.VALIDAZIONE_OK))
				{
					cell.Value = !dato.booleano;
				}
				else
					this.aggiorna();
				


				if (this.CDButtonClick != null)
				{
					DatiDictionaryEventArgs args = new DatiDictionaryEventArgs(dato);
					this.OnCDButtonClick(sender, args);
				}
			}
		}


		#region Semaforo

		private void creaSemaforo()
		{
			_semaforo = new Dictionary<string, Bitmap>();

			System.IO.Stream s = null;

			s= this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp");
			_semaforo.Add("yellow", new Bitmap(s));

			s=this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.red.bmp");
			_semaforo.Add("red", new Bitmap(s));

			s = this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.green.bmp");
			_semaforo.Add("green", new Bitmap(s));

			s = this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.grey.bmp");
			_semaforo.Add("grey", new Bitmap(s));

			s = this.GetType().Assembly.GetManifestResourceStream("Quatania.GenericForms.lime.bmp");
			_semaforo.Add("lime", new Bitmap(s));
		}

		private Bitmap getBitmapSemaforo(TIPO_RISULTATO_SEMAFORO res)
		{
			switch (res)
			{
				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_NESSUNO_STATO:
					return (Bitmap)_semaforo["grey"];
				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_VALORE_ERRATO:
					return (Bitmap)_semaforo["red"];
				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_VALORE_GIUSTO:
					return (Bitmap)_semaforo["green"];

				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_VALORE_MONITORATO:
				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_VALORE_NESSUN_DICO:
					return (Bitmap)_semaforo["yellow"];
				case TIPO_RISULTATO_SEMAFORO.SEMAFORO_VALORE_NON_VALIDO:
					return (Bitmap)(_semaforo["lime"]);
			}
			return null;
		}
		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._grid = new DataGridView();
			this.ColumnEtichetta = new DataGridViewTextBoxColumn();
			this.ColumnValore = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			this.SuspendLayout();
			// 
			// _grid
			// 
			this._grid.AllowUserToAddRows = false;
			this._grid.AllowUserToResizeRows = false;
			this._grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this._grid.BackgroundColor = Color.White;
			this._grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._grid.ColumnHeadersVisible = false;
			this._grid.Columns.AddRange(new DataGridViewColumn[] {
			this.ColumnEtichetta,
			this.ColumnValore});
			this._grid.Dock = DockStyle.Fill;
			this._grid.Location = new Point(0, 0);
			this._grid.Name = "_grid";
			this._grid.RowHeadersVisible = false;
			this._grid.Size = new Size(181, 241);
			this._grid.TabIndex = 0;
			this._grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._grid_CellBeginEdit);
			this._grid.CellValidating += new DataGridViewCellValidatingEventHandler(this._grid_CellValidating);
			this._grid.CellEndEdit += new DataGridViewCellEventHandler(this._grid_CellEndEdit);
			this._grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this._grid_EditingControlShowing);
			this._grid.CellContentClick += new DataGridViewCellEventHandler(this._grid_CellContentClick);
			// 
			// ColumnEtichetta
			// 
			this.ColumnEtichetta.HeaderText = "Etichetta";
			this.ColumnEtichetta.Name = "ColumnEtichetta";
			this.ColumnEtichetta.Width = 5;
			// 
			// ColumnValore
			// 
			this.ColumnValore.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnValore.HeaderText = "Valore";
			this.ColumnValore.Name = "ColumnValore";
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Etichetta";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Width = 89;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.HeaderText = "Valore";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Width = 89;
			// 
			// CDDictionaryControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._grid);
			this.Name = "CDDictionaryControl";
			this.Size = new Size(181, 241);
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }

}
