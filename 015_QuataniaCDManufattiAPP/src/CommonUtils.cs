/*
 * Provides Windows Forms helpers for the application's screens: collecting the rows a grid
 * selection touches, making grid columns fill the width, moving a grid's current record to a given
 * object, and activating or enabling the process's main window through user32 calls. The helpers
 * keep no state between calls, and the window helpers act on the handle the current process
 * reports as its main window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatania.GenericForms;
using Quatania.CDFoundationMix;


namespace Quatania.CDManufattiAPP
{
    internal static class CommonUtils
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Clears the list, adds the fully selected rows, then adds the owning row of each selected
        /// cell that is not already listed, so a row with several selected cells appears once.
        /// </summary>
        internal static void getSelectedRows(DataGridView dataGridView1, ref List<System.Windows.Forms.DataGridViewRow> SelectedRows) {
            SelectedRows.Clear();

            System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows = dataGridView1.SelectedRows;
            System.Collections.IEnumerator iE;

            if (selectedRows.Count != 0) {
                foreach (System.Windows.Forms.DataGridViewRow dR in selectedRows) {
                    SelectedRows.Add(dR);
                }
            }

            System.Windows.Forms.DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;

            if (selectedCells.Count != 0) {
                iE = selectedCells.GetEnumerator();
                while (iE.MoveNext()) {
                    DataGridViewCell cell = (DataGridViewCell)iE.Current;
                    if (!SelectedRows.Contains(cell.OwningRow)) {
                        SelectedRows.Add(cell.OwningRow);
                    }
                }
            }
        }
        internal static void espandiColonne_CDGridControl(CDGridControl gridControl) {

            for (int i = 0; i < gridControl.DataGridView1.Columns.Count; i++) {
                gridControl.DataGridView1.Columns[i].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            }
        }
        /// <summary>
        /// Scans rows in order, reading the object in the "record" column, and stops at the first
        /// one that isPtrEqual reports equal, making it the grid's current record. If nothing
        /// matches, the last row's object is returned; with no rows, null. Any exception ends the
        /// scan, and the value read so far is returned.
        /// </summary>
        internal static ICDObjectMgd reimpostaObjCorrente(CDGridControl tabella, ICDObjectMgd nuovoObjCorrente) {
            ICDObjectMgd ret = null;
            int riga = 0;
            bool fineCiclo = false;

            try {
                while (riga < tabella.DataGridView1.RowCount && !fineCiclo) {
                    ret = (ICDObjectMgd)tabella.DataGridView1["record", riga].Value;

                    fineCiclo = ret.isPtrEqual(nuovoObjCorrente);
                    if (fineCiclo) {
                        tabella.setCurrentRecord((IDatiRecord)ret);
                    }
                    riga += 1;
                }
            } catch { }

            return ret;
        }
        internal static void _SetActiveMainWindow() {
            IntPtr hWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            SetActiveWindow(hWnd);
        }
        internal static void _EnableMainWindow(Boolean enable) {
            IntPtr hWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            EnableWindow(hWnd, enable);
        }
        /// <summary>
        /// Targets the process main window, the same handle _EnableMainWindow uses.
        /// </summary>
        internal static void _EnableParentWindow(Boolean enable) {
            IntPtr hWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            EnableWindow(hWnd, enable);
        }
    }
    /// <summary>
    /// Carries no data beyond EventArgs.
    /// </summary>
    internal class GenericDataEventArgs : EventArgs {
        internal GenericDataEventArgs(){

        }
    }
}
