/*
 * Static helpers for grid forms and CAD data. Selected grid rows are gathered from whole-row and
 * cell selections, without duplicates, and sorted by index. Other helpers find a code by its
 * integer, test flags, check number strings and read a yes/no symbol. They share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;

namespace Quatania.cdrilievo {
	public static class utility {
		/// <summary>
		/// Get selected rows in case of DataGridView
		/// </summary>
		public static void getSelectedRows(DataGridView dataGridView1, ref List<DataGridViewRow> SelectedRows) {
			
			// The caller's list is emptied first.
			SelectedRows.Clear();
			
			// direttamente dalla selezione di intere righe
			DataGridViewSelectedRowCollection selectedrows = dataGridView1.SelectedRows;
			if (selectedrows.Count != 0) {
				foreach (DataGridViewRow dgvr in selectedrows)
					SelectedRows.Add(dgvr);
			}
			
			// dalla selezione di celle, se la riga non è già nella lista
			DataGridViewSelectedCellCollection selectedcells = dataGridView1.SelectedCells;
			if (selectedcells.Count != 0) {
				IEnumerator enumerator = selectedcells.GetEnumerator();
				while (enumerator.MoveNext()) {
					// Rows reached through cells are skipped if already listed or if they are the
					// new-row placeholder.
					if (!SelectedRows.Contains(((DataGridViewCell) enumerator.Current).OwningRow) && !((DataGridViewCell) enumerator.Current).OwningRow.IsNewRow)
						SelectedRows.Add(((DataGridViewCell) enumerator.Current).OwningRow);
				}
			}
			
			// ... e le ordino
			SelectedRows.Sort(DataGridViewRowIndexCompare);
		}
		/// <summary>
		/// to sort by row index - utility for getSelectedRows
		/// </summary>
		private static int DataGridViewRowIndexCompare(DataGridViewRow x, DataGridViewRow y) {
			if (x == null) {
				if (y == null)
					return 0;
				else
					return -1;
			} else {
				if (y == null)
					return 1;
				// For example, indexes 5 and 2 give 1, so row 2 sorts first; null sorts before any
				// row.
				int modelComparison = x.Index.CompareTo(y.Index);
				return modelComparison != 0 ? modelComparison : x.Index.CompareTo(y.Index);
			}
		}
		
		internal static bool getLabel(ArrayList codici, int intero, ref DatoMgd cod) {
			foreach (DatoMgd cod1 in codici) {
				// The first match wins; with no match, cod is left unchanged.
				if (cod1.intero == intero) {
					cod = cod1;
					return true;
				}
			}
			return false;
		}
		
		internal static bool hasBit(int num, DatoMgd.RES bit) {
			// True only when all mask bits are set: num 6 with mask 2 gives true, and with mask 3
			// gives false.
			if ((num & (int) bit) == (int) bit)
				return true;
			else
				return false;
		}
		
		internal static bool isValidAsDouble(string value) {
		        
		        double Value = 0;
		        if (!double.TryParse(value, out Value ))
		        {
		            return false;
		        }
		        return true;
		}

		/// <summary>
		/// Restituisce il valore booleano "codesys='S'".
		/// </summary>
		public static bool booleanCDSymIsTrue(string sym)
		{  
			bool value = false; 
			CADDatoArrayMgd l = new CADDatoArrayMgd();
			 
				ProjectManager.CDProjectManager.Utils().GetSym(sym, l);
				// Exactly one value equal to "S" gives true; any other count or text gives false.
				if (l.GetCount() == 1 && l[0].GetStringa() == "S")
					value = true;
			
			return value;
		}
	}
}
