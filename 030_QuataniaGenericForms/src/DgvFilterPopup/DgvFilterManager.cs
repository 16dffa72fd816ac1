/*
 * Opens a filter popup for a grid column on a right click on its header and keeps the grid's
 * FilterExpressionList in step with it. The column's DatoMgd type, taken from the grid's
 * ArrayCols, picks the operator set. The column's current filter is found by DataPropertyName and
 * becomes the popup's starting state. The popup's result then replaces that filter (OK), removes
 * it (Abort) or leaves it alone (Cancel). Each change also sets the header font and has the grid
 * show its rows again through aggiornaRighe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace DgvFilterPopup
{
	/// <summary>
	/// Column filters of a CDGridControl: a right click on a column header opens the filter popup of
	/// that column; the filter chosen goes into the grid's FilterExpressionList and the rows are
	/// shown again through it. A filtered column's header is shown in bold.
	/// </summary>
	public class DgvFilterManager
	{
		/// <summary>Operators of text columns.</summary>
		public static readonly string[] OperatoriTesto = { "= Ø", "<> Ø", "=", "<>", "..xxx..", "xxx..", "..xxx" };
		/// <summary>Operators of numeric columns.</summary>
		public static readonly string[] OperatoriNumero = { "= Ø", "<> Ø", "=", "<>", ">", "<", ">=", "<=", "[...]" };

		private readonly CDGridControl _grid;
		private readonly bool _autoCreateFilters;

		public DgvFilterManager(Control gridControl, bool autoCreateFilters)
		{
			_grid = (CDGridControl)gridControl;
			_autoCreateFilters = autoCreateFilters;
			// Without autoCreateFilters no header handler is hooked, so filters change only
			// through calls to ImpostaFiltro.
			if (_autoCreateFilters)
				_grid.DataGridView1.ColumnHeaderMouseClick += ColumnHeaderMouseClick;
		}

		private void ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only right clicks on a column that has an ArrayCols entry count; the top-left header
			// cell reports -1, and a column beyond ArrayCols has no DatoMgd to give its type.
			if (e.Button != MouseButtons.Right || e.ColumnIndex < 0 || e.ColumnIndex >= _grid.ArrayCols.Count)
				return;
			DataGridViewColumn column = _grid.DataGridView1.Columns[e.ColumnIndex];
			string[] operatori = Operatori(((DatoMgd)_grid.ArrayCols[e.ColumnIndex]).tipo);
			// Columns whose type has no operators get no popup.
			if (operatori == null)
				return;
			using (FilterPopup popup = new FilterPopup(column.HeaderText, operatori, Filtro(column.DataPropertyName)))
			{
				// Row index -1 gives the header cell's rectangle, so the popup opens just under
				// the clicked header, in screen coordinates.
				Rectangle r = _grid.DataGridView1.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
				popup.Location = _grid.DataGridView1.PointToScreen(new Point(r.Left, r.Bottom));
				DialogResult res = popup.ShowDialog(_grid);
				// Cancel, or closing the popup, leaves the filter as it was.
				if (res == DialogResult.OK)
					ImpostaFiltro(column, popup.Operatore, popup.Valore, popup.Valore1);
				else if (res == DialogResult.Abort)
					ImpostaFiltro(column, null, null, null);
			}
		}

		/// <summary>The operators a column of this DatoTipo can be filtered with; null for none (booleans, images).</summary>
		public static string[] Operatori(int tipo)
		{
			switch (tipo)
			{
				case (int)DatoMgd.DatoTipo.String:
				case (int)DatoMgd.DatoTipo.TIPODATOSTAMPA:
					return OperatoriTesto;
				case (int)DatoMgd.DatoTipo.Integer:
				case (int)DatoMgd.DatoTipo.Double:
				case (int)DatoMgd.DatoTipo.Decimal:
				case (int)DatoMgd.DatoTipo.Combo:
					return OperatoriNumero;
			}
			// Any other type value falls through to null.
			return null;
		}

		private CFilterExpression Filtro(string columnName)
		{
			// Matched by DataPropertyName, the same key ImpostaFiltro stores; null when no list
			// exists yet or the column has no filter.
			return _grid.FilterExpressionList == null ? null : _grid.FilterExpressionList.Find(f => f.ColumnName == columnName);
		}

		/// <summary>Sets (operatore null: removes) the filter of a column and shows the rows again.</summary>
		public void ImpostaFiltro(DataGridViewColumn column, string operatore, string valore, string valore1)
		{
			if (_grid.FilterExpressionList == null)
				_grid.FilterExpressionList = new List<CFilterExpression>();
			// Removing first keeps at most one filter per column, so setting a filter again
			// replaces it; with a null operatore this removal is all that happens.
			_grid.FilterExpressionList.RemoveAll(f => f.ColumnName == column.DataPropertyName);
			if (operatore != null)
				_grid.FilterExpressionList.Add(new CFilterExpression(column.DataPropertyName, operatore, valore ?? "", valore1 ?? ""));
			Font font = _grid.DataGridView1.ColumnHeadersDefaultCellStyle.Font ?? _grid.DataGridView1.Font;
			// Setting the cell style's font to null lets the header fall back to the grid's header
			// font, so clearing the filter removes the bold.
			column.HeaderCell.Style.Font = operatore != null ? new Font(font, FontStyle.Bold) : null;
			_grid.aggiornaRighe(false, -1);
		}

		/// <summary>The popup: operator, value (and upper bound for a range); "Rimuovi" drops the column's filter.</summary>
		private class FilterPopup : Form
		{
			private readonly ComboBox _operatore = new ComboBox();
			private readonly TextBox _valore = new TextBox();
			private readonly TextBox _valore1 = new TextBox();

			public string Operatore { get { return (string)_operatore.SelectedItem; } }
			public string Valore { get { return _valore.Text; } }
			public string Valore1 { get { return _valore1.Text; } }

			public FilterPopup(string colonna, string[] operatori, CFilterExpression attuale)
			{
				IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("genericforms.dll");
				Text = diz.TrMsg("Filtro") + ": " + colonna;
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				StartPosition = FormStartPosition.Manual;
				ShowInTaskbar = false;
				ClientSize = new Size(244, 96);
				_operatore.DropDownStyle = ComboBoxStyle.DropDownList;
				_operatore.Items.AddRange(operatori);
				_operatore.SetBounds(4, 4, 72, 21);
				_valore.SetBounds(80, 4, 160, 20);
				_valore1.SetBounds(80, 30, 160, 20);
				_operatore.SelectedIndexChanged += (s, e) =>
				{
					// Operators containing "Ø" take no value, so the value box is disabled for
					// them; the second box is shown only for the range operator "[...]".
					_valore.Enabled = !Operatore.Contains("Ø");
					_valore1.Visible = Operatore == "[...]";
				};
				// The handler is attached before this line so that setting SelectedIndex fires it
				// and the boxes match the starting operator. A new filter starts at "=" (index 2
				// in both operator lists). A stored operator missing from the list gives -1, which
				// Math.Max turns into the first entry.
				_operatore.SelectedIndex = Math.Max(0, attuale == null ? Array.IndexOf(operatori, "=") : Array.IndexOf(operatori, attuale.ColumnOperation));
				if (attuale != null)
				{
					_valore.Text = attuale.ColumnValue;
					_valore1.Text = attuale.ColumnValue1;
				}
				Button ok = new Button { Text = diz.TrMsg("Filtra"), DialogResult = DialogResult.OK };
				// Rimuovi returns Abort, which the caller turns into removing the column's filter.
				Button rimuovi = new Button { Text = diz.TrMsg("Rimuovi"), DialogResult = DialogResult.Abort };
				Button annulla = new Button { Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel };
				ok.SetBounds(4, 64, 76, 24);
				rimuovi.SetBounds(84, 64, 76, 24);
				annulla.SetBounds(164, 64, 76, 24);
				AcceptButton = ok;
				CancelButton = annulla;
				Controls.AddRange(new Control[] { _operatore, _valore, _valore1, ok, rimuovi, annulla });
			}
		}
	}
}
