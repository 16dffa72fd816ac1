/*
 * Hosts a WinForms editor for placing 3D point objects along an alignment between a start and an
 * end chainage. Objects come from a tree of blocks, and each becomes a row in dgvElements when
 * dragged there. The selected row's Obj3DData is kept in dgvElData.Tag, and its distribution rows
 * (chainage, rotation, planimetric and altimetric offset) are edited in dgvElData. Edits are
 * written back to Obj3DData.distributionData by DgvElData_Leave, which the paste and subdivision
 * actions also call directly. ReadPointObjects must run before InitControls, because InitControls
 * builds the tree from pObj and loads any objects already held by the Obj3DManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TALVIVIO;
using Quatania.CDTranslatorMgd;

namespace CDProject3D {
    /// <summary>
    /// The constructor only creates the grids and wires events, and InitControls adds the columns
    /// and menus. Every handler indexes columns 0 to 3 of both grids, so that column order must not
    /// change.
    /// </summary>
    public class UC_3DObj : UserControl {
        /// <summary>
        /// Translation source for every user-visible string, including the two reference labels
        /// compared in DgvElements_CellValueChanged.
        /// </summary>
        private IDizionarioMgd diz;
        private TreeView tv_dwg;
        private DataGridView dgvElements;
        private DataGridView dgvElData;
        private ContextMenuStrip cmsElements;
        private ContextMenuStrip cmsElData;
        // la classe contenente gli elementi disponibili per gli oggetti 3D
        private PointObjects pObj;
        // elenco dei layers
        private static List<string> layers;
        // nodi dell'alberatura degli oggetti 3D
        private TreeNode root;
        // gestore degli oggetti 3D per il progetto
        private Obj3DManager o3dMan;
        // valori di progressiva iniziale e finale
        private double progi, progf;
        // formattatore di valori
        private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Number format for every value written into dgvElData. The constructor replaces it with
        /// the manager's mask, and it is always applied with the en-US culture ci, so with N3 a
        /// value of 1234.5 appears as "1,234.500". This is why every parse here allows thousands
        /// separators.
        /// </summary>
        private string decmasc = "N3";
        // definisce la sessione di incollaggio attiva sulla griglia
        private bool pasteSession = false;
        /// <summary>
        /// Shared by both subdivision menus: true appends generated rows to the existing ones,
        /// false clears the grid first. The two combo boxes update this one flag, so changing
        /// either one changes the mode for both.
        /// </summary>
        private bool keeprows_passo_divisioni = true;
        // toolbuttons e components dei context menu
        ToolStripTextBox tb_passo, tb_divisioni, tb_value;
        /// <summary>
        /// rifTracciato and rifPol3D hold the translated combo texts, and the code maps them to
        /// Riferimento 0 and 1. lastCellValue stores a dgvElData cell's text at the start of an
        /// edit, so CellEndEdit can restore it when the cell is left empty.
        /// </summary>
        private string rifTracciato = "", rifPol3D = "", lastCellValue = "";
        private System.ComponentModel.IContainer components;
        private SplitContainer sc1;
        private SplitContainer sc2;
        /// <summary>
        /// Returns the block tree. The constructor does not add tv_dwg to this control's panels, so
        /// the caller decides where it is shown.
        /// </summary>
        public TreeView GetTvDWG() {
            return this.tv_dwg;
        }

        /// <summary>
        /// progi and progf bound every chainage entered, clamped or generated in dgvElData. The
        /// reference labels and the decimal mask are read before any grid exists, because the later
        /// handlers compare and format with them.
        /// </summary>
        public UC_3DObj(IDizionarioMgd _diz, Obj3DManager _o3dman, double _progi, double _progf) {
            InitializeComponent();
            this.diz = _diz;
            o3dMan = _o3dman;
            progi = _progi;
            progf = _progf;
            rifTracciato = diz.TrMsg("Tracciato");
            rifPol3D = diz.TrMsg("Polilinea 3D");
            decmasc = o3dMan.GetDecimalMask();
            this.tv_dwg = new TreeView();
            // Panel1 of sc2 is collapsed, so the elements grid in Panel2 fills the left side on
            // its own.
            this.sc2.Panel1Collapsed = true;
            this.tv_dwg.Dock = DockStyle.Fill;
            ImageList imgL = new ImageList();
            // Image keys "0" and "1" match the image indexes used in InitControls: 0 for the root
            // and folder nodes, 1 for the block nodes.
            imgL.Images.Add("0", Properties.Resources.category);
            imgL.Images.Add("1", Properties.Resources.dwg);
            this.tv_dwg.ImageList = imgL;
            this.dgvElements = new DataGridView();
            this.sc2.Panel2.Controls.Add(this.dgvElements);
            this.dgvElements.Dock = DockStyle.Fill;
            this.dgvElData = new DataGridView();
            this.sc1.Panel2.Controls.Add(this.dgvElData);
            this.dgvElData.Dock = DockStyle.Fill;
            this.tv_dwg.DragEnter += new DragEventHandler(this.Tv_dwg_DragEnter);
            this.tv_dwg.ItemDrag += new ItemDragEventHandler(this.Tv_dwg_ItemDrag);
            this.dgvElements.DragDrop += new DragEventHandler(this.DgvElements_DragDrop);
            this.dgvElements.DragEnter += new DragEventHandler(this.DgvElements_DragEnter);
            this.dgvElements.CellMouseDown += new DataGridViewCellMouseEventHandler(this.DgvElements_CellMouseDown);
            this.dgvElements.CellMouseClick += new DataGridViewCellMouseEventHandler(this.DgvElements_CellMouseClick);
            this.dgvElements.CellValueChanged += new DataGridViewCellEventHandler(this.DgvElements_CellValueChanged);
            // Commits the checkbox edit on mouse up, so CellValueChanged fires at once instead of
            // when the cell loses focus.
            this.dgvElements.CellMouseUp += DgvElements_CellMouseUp;
            // Leave writes the grid back into the shown Obj3DData. It runs when focus moves to
            // another control, for example to dgvElements before a different object is loaded.
            this.dgvElData.Leave += new EventHandler(this.DgvElData_Leave);
            this.dgvElData.MouseDown += new MouseEventHandler(this.DgvElData_MouseDown);
            this.dgvElData.CellEndEdit += new DataGridViewCellEventHandler(this.DgvElData_CellEndEdit);
            this.dgvElData.CellBeginEdit += DgvElData_CellBeginEdit;
        }

        /// <summary>
        /// Saves the cell's text before editing, for DgvElData_CellEndEdit to restore. A value that
        /// is null or not a string leaves the previous lastCellValue in place.
        /// </summary>
        private void DgvElData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (dgvElData[e.ColumnIndex, e.RowIndex].Value != null) {
                lastCellValue = dgvElData[e.ColumnIndex, e.RowIndex].Value as string;
            }
        }

        /// <summary>
        /// Mirrors element-grid edits into the row's Obj3DData. Column 0 holds the read-only block
        /// name and is ignored. While a row is being filled (drag-drop or InitControls), its Tag is
        /// still null, so those programmatic value changes return early here.
        /// </summary>
        private void DgvElements_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex <= 0) {
                return;
            }
            Obj3DData data = (Obj3DData)dgvElements.Rows[e.RowIndex].Tag;
            if (data == null) {
                return;
            }
            // Column 1 is the reference combo. "Tracciato" sets Riferimento 0, locks and greys the
            // point-name cell and clears Nome_punto. "Polilinea 3D" sets Riferimento 1 and unlocks
            // it. The header of dgvElData column 3 is shared by all objects, so it follows the
            // most recent change: elevation for the alignment, altimetric offset for the polyline.
            if (e.ColumnIndex == 1) {
                string val = (string)dgvElements[e.ColumnIndex, e.RowIndex].Value;
                if (val == rifTracciato) {
                    data.Riferimento = 0;
                    dgvElements[2, e.RowIndex].ReadOnly = true;
                    dgvElements[2, e.RowIndex].Style.BackColor = Color.Gray;
                    data.Nome_punto = "";
                    dgvElData.Columns[3].HeaderText = diz.TrMsg("Quota\r\n[m]");
                }
                else if (val == rifPol3D) {
                    data.Riferimento = 1;
                    dgvElements[2, e.RowIndex].ReadOnly = false;
                    dgvElements[2, e.RowIndex].Style.BackColor = dgvElements.DefaultCellStyle.BackColor;
                    dgvElData.Columns[3].HeaderText = diz.TrMsg("Offset altimetrico\r\n[m]");
                }
            }
            if (e.ColumnIndex == 2) {
                data.Nome_punto = (string)dgvElements[e.ColumnIndex, e.RowIndex].Value;
                return;
            }
            // Column 3 is the three-state draw checkbox, read as an int. 0 shows the "Cancella"
            // tooltip, 1 shows "Disegna", and any other value shows "Tralascia", the same mapping
            // InitControls uses when loading.
            if (e.ColumnIndex == 3) {
                data.Draw = (int)dgvElements[e.ColumnIndex, e.RowIndex].Value;
                if (data.Draw == 0) {
                    dgvElements[e.ColumnIndex, e.RowIndex].ToolTipText = diz.TrMsg("Cancella");
                    return;
                }
                if (data.Draw == 1) {
                    dgvElements[e.ColumnIndex, e.RowIndex].ToolTipText = diz.TrMsg("Disegna");
                    return;
                }
                dgvElements[e.ColumnIndex, e.RowIndex].ToolTipText = diz.TrMsg("Tralascia");
            }
        }

        // aggiorna i dati del distribution data degli elementi 3D
        private void DgvElData_Leave(object sender, EventArgs e) {
            // The object whose values are on screen. When no element is selected the Tag is null
            // and nothing is saved.
            Obj3DData data = dgvElData.Tag as Obj3DData;
            if (data == null) {
                return;
            }
            // Rebuilds the list from scratch on each call, so rows deleted from the grid disappear
            // from the data. Rows with an empty chainage cell, such as the new-row placeholder,
            // are skipped.
            data.distributionData.Clear();
            for (int i = 0; i < dgvElData.RowCount; ++i) {
                if (dgvElData[0, i].Value != null) {
                    string iniText = dgvElData[0, i].Value.ToString();
                    double progr = progf;
                    double.TryParse(iniText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out progr);
                    string rotText = dgvElData[1, i].Value != null ? dgvElData[1, i].Value.ToString() : "";
                    double rot = 0;
                    // An empty rotation cell is stored as NaN. The loading code maps NaN back to
                    // an empty cell, so "no rotation" survives a save and reload.
                    if (rotText == "") {
                        rot = double.NaN;
                    }
                    else {
                        rot = Double.NaN;
                        Double.TryParse(rotText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out rot);
                    }
                    double off_xb = 0, off_zb = 0;
                    Double.TryParse(dgvElData[2, i].Value != null ? dgvElData[2, i].Value.ToString() : "", System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out off_xb);
                    Double.TryParse(dgvElData[3, i].Value != null ? dgvElData[3, i].Value.ToString() : "", System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out off_zb);
                    DistributionDataElement ds = new DistributionDataElement(progr, rot, off_xb, off_zb);
                    data.distributionData.Add(ds);
                }
            }
            // Keeps distributionData in ascending chainage order whatever order the grid rows are
            // in. For example, rows 50, 10, 30 are stored as 10, 30, 50.
            data.distributionData.Sort(new Comparison<DistributionDataElement>((x, y) => x.Progressiva.CompareTo(y.Progressiva)));
        }

        // controlla la correttezza del valore della cella nel dgv valori
        private void DgvElData_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Cells set programmatically during a paste are not normalised while this flag is set.
            if (pasteSession) {
                return; // evita la formattazione delle celle in corso di copia incolla
            }
            // A cell left empty gets back the text it had before the edit.
            if (dgvElData[e.ColumnIndex, e.RowIndex].Value == null) {
                dgvElData[e.ColumnIndex, e.RowIndex].Value = lastCellValue;
                return;
            }
            string cellVal = dgvElData[e.ColumnIndex, e.RowIndex].Value.ToString();
            // Chainage is clamped to [progi, progf]. With progi 100 and progf 500, "50" becomes
            // "100.000" and "900" becomes "500.000", and text that does not parse becomes progf. A
            // value inside the range keeps the text as typed.
            if (e.ColumnIndex == 0) {
                double prog = 0;
                if (double.TryParse(cellVal, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out prog)) {
                    if (prog < progi) {
                        // valore limitato all'iniziale
                        dgvElData[e.ColumnIndex, e.RowIndex].Value = progi.ToString(decmasc, ci);
                    }
                    else if (prog > progf) {
                        // valore limitato al finale
                        dgvElData[e.ColumnIndex, e.RowIndex].Value = progf.ToString(decmasc, ci);
                    }
                }
                else {
                    dgvElData[e.ColumnIndex, e.RowIndex].Value = progf.ToString(decmasc, ci);
                }
            }
            else if (e.ColumnIndex == 1) { // rotazione
                                           // la rotazione può essere solo inferiore a 360 ... se superiore si toglie 360
                                           // può anche essere null...
                if (cellVal != "") {
                    double rot = 0;
                    // A rotation that parses is shifted once into range and reformatted, so -30
                    // becomes "330.000" and 400 becomes "40.000". Text that does not parse is
                    // blanked, which later saves as NaN.
                    if (double.TryParse(cellVal, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out rot)) {
                        if (rot < 0) {
                            rot += 360;
                        }
                        if (rot > 360) {
                            rot -= 360;
                        }
                        dgvElData[e.ColumnIndex, e.RowIndex].Value = rot.ToString(decmasc, ci);
                    }
                    else {
                        dgvElData[e.ColumnIndex, e.RowIndex].Value = "";
                    }
                }
            }
            else if (e.ColumnIndex == 2 || e.ColumnIndex == 3) {
                // For planimetric and altimetric offsets, text that does not parse yields 0, so
                // "abc" becomes "0.000".
                double val1 = 0;
                double.TryParse(cellVal, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, ci, out val1);
                dgvElData[e.ColumnIndex, e.RowIndex].Value = val1.ToString(decmasc, ci);
            }
            // Only a chainage change reorders the grid, and the rows are re-sorted with
            // DGVComparer.
            if (e.ColumnIndex == 0) {
                dgvElData.Sort(new DGVComparer());
            }
        }

        // gestisce la visualizzazione degli elementi nella griglia di progressiva dell'oggetto 3D selezionato
        private void DgvElements_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // A click on the header of columns 0 to 2 does nothing. A click on the draw column
            // header toggles all rows, and a click on a data row loads that row's object into
            // dgvElData.
            if (e.RowIndex == -1 && e.ColumnIndex < 3) {
                return;
            }
            if (e.RowIndex == -1 && e.ColumnIndex == 3) {
                // disegna/nascondi elementi in toto
                int nonDraw = 0;
                for (int i = 0; i < dgvElements.Rows.Count; i++) {
                    if ((int)dgvElements[3, i].Value == 1) {
                        ++nonDraw;
                    }
                }
                for (int j = 0; j < dgvElements.Rows.Count; j++) {
                    if (nonDraw < dgvElements.Rows.Count) {
                        dgvElements[3, j].Value = 1;
                    }
                    else if (nonDraw == dgvElements.Rows.Count) {
                        dgvElements[3, j].Value = 0;
                    }
                }
                return;

            }
            Obj3DData data = (Obj3DData)dgvElements.Rows[e.RowIndex].Tag;
            Obj3DData tagObj = (Obj3DData)dgvElData.Tag;
            if (data == null) {
                return;
            }
            // Clicking the object already shown skips the reload, so unsaved grid text is not
            // overwritten with the stored values.
            if (data == tagObj) {
                return;
            }
            dgvElData.Rows.Clear();
            data.distributionData.ForEach(x => {
                int r = dgvElData.Rows.Add();
                dgvElData[0, r].Value = x.Progressiva.ToString(decmasc, ci);
                // Double.CompareTo treats NaN as equal to NaN, so an unset rotation shows as an
                // empty cell.
                dgvElData[1, r].Value = x.Rotazione.CompareTo(double.NaN) == 0 ? "" : x.Rotazione.ToString(decmasc, ci);
                dgvElData[2, r].Value = x.OffsetXY.ToString(decmasc, ci);
                dgvElData[3, r].Value = x.OffsetZ.ToString(decmasc, ci);
            }
            );
            if (data.distributionData.Count > 0) {
                dgvElData.AllowUserToAddRows = true;
            }
            // memorizza l'oggetto 3D
            dgvElData.Tag = data;
        }

        private void DgvElements_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                cmsElements.Show(dgvElements, e.X, e.Y);
            }
        }

        // abilita il cambiamento di stato di disegno nel missing value del checkbox
        private void DgvElements_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0) {
                dgvElements.EndEdit();
            }
        }

        /// <summary>
        /// Removes the selected element after confirmation, both from the manager's Obj3dElements
        /// list and from the grid. Then the first remaining row is selected and loaded.
        /// </summary>
        private void ElementDeleteClick(object sender, EventArgs e) {
            if (MessageBox.Show(this, diz.TrMsg("Rimuovere questo oggetto?"), "CIVIL Design", MessageBoxButtons.YesNo) == DialogResult.No) {
                return;
            }
            if (dgvElements.SelectedCells.Count > 0) {
                Obj3DData data = (Obj3DData)dgvElements.SelectedCells[0].OwningRow.Tag;
                o3dMan.Obj3dElements.Remove(data);
                dgvElData.Rows.Clear();
                // The Tag is cleared so the simulated click below cannot match the old object and
                // skip loading the new first row.
                dgvElData.Tag = null;
                dgvElements.Rows.Remove(dgvElements.SelectedCells[0].OwningRow);
            }
            if (dgvElements.Rows.Count == 0) {
                dgvElData.AllowUserToAddRows = false;
            }
            if (dgvElements.Rows.Count > 0) {
                dgvElements[0, 0].Selected = true;
                // Routes through the click handler with row 0 and column 0 to fill dgvElData with
                // the new first object's values.
                DgvElements_CellMouseClick(dgvElements, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            }
        }

        private void DgvElements_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Copy;
        }

        private void Tv_dwg_ItemDrag(object sender, ItemDragEventArgs e) {
            // Only block nodes can be dragged. These are level 2, below the root (level 0) and the
            // folder nodes (level 1).
            if (((TreeNode)e.Item).Level == 2) {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void Tv_dwg_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Adds a dropped block as a new element row. It starts referenced to the alignment, with
        /// the point-name cell locked and greyed, and with the new object's default draw state.
        /// </summary>
        private void DgvElements_DragDrop(object sender, DragEventArgs e) {
            if (!e.Data.GetDataPresent(typeof(TreeNode))) {
                return;
            }
            TreeNode n = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            string dataname = n.Text;
            int newRow = dgvElements.Rows.Add();
            dgvElements[0, newRow].Value = dataname;
            dgvElData.AllowUserToAddRows = true;
            Obj3DData data = new Obj3DData(dataname);
            // The row's Tag is still unset when these values are written, so CellValueChanged
            // returns early. That is why the locking and colour are applied here directly.
            dgvElements[1, newRow].Value = rifTracciato;
            dgvElements[2, newRow].ReadOnly = true;
            dgvElements[2, newRow].Style.BackColor = Color.Gray;
            dgvElements[3, newRow].Value = data.Draw;
            // memorizza il path del blocco
            data.Path_blocco = ((SinglePointObject)n.Tag).DwgFileName;
            dgvElements.Rows[newRow].Tag = data;
            o3dMan.Obj3dElements.Add(data);
            // When this is the only object, it becomes the target of dgvElData without a click, so
            // values typed next are saved to it.
            if (o3dMan.Obj3dElements.Count == 1) {
                dgvElData.Tag = data;
            }
            dgvElements.AutoResizeRows();
        }
        private void DgvElData_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                cmsElData.Show(dgvElData, e.X, e.Y);
            }
        }
        #region dataGridVeiw valori e conseguenti eventi
        /// <summary>
        /// Deletes every row that has a selected cell, except the new-row placeholder. When several
        /// selected cells share a row, that row's Index becomes -1 after the first removal, so the
        /// check skips it the next time.
        /// </summary>
        private void DgvElData_EliminaRigheClick(object sender, EventArgs e) {
            if (dgvElData.SelectedCells.Count == 0) {
                return;
            }
            foreach (DataGridViewCell c in dgvElData.SelectedCells) {
                DataGridViewRow r = c.OwningRow;
                if (!r.IsNewRow) {
                    if (r.Index >= 0) {
                        dgvElData.Rows.Remove(r);
                    }
                }
            }
            dgvElData.Invalidate();
            if (dgvElements.Rows.Count == 0) {
                dgvElData.AllowUserToAddRows = false;
            }
        }

        private void DgvElData_CopyClick(object sender, EventArgs e) {
            // GetClipboardContent returns null when nothing is selected, and the clipboard is then
            // left unchanged.
            DataObject dataObj = dgvElData.GetClipboardContent();
            if (dataObj != null) {
                Clipboard.SetDataObject(dataObj);
            }
        }

        /// <summary>
        /// Pastes tab-separated clipboard text into dgvElData from the top-left selected cell,
        /// adding rows when the data runs past the end. Afterwards the grid is saved into the shown
        /// object through DgvElData_Leave.
        /// </summary>
        private void DgvElData_PasteClick(object sender, EventArgs e) {
            if (dgvElData.SelectedCells.Count == 0) {
                MessageBox.Show(diz.TrMsg("Selezionare almeno una cella!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            pasteSession = true;
            DataGridViewCell startingCell = GetStartCell(dgvElData);
            Dictionary<int, Dictionary<int, string>> cbValues = ClipBoardValues(Clipboard.GetText());
            int iRow = startingCell.RowIndex;
            // delta2 is the index of the last grid row (the new-row placeholder when adding rows
            // is allowed), so delta2 - iRow is the number of rows available from the start row.
            // For example, 5 rows (4 data plus placeholder), a start at row 2 and 3 clipboard
            // lines give 3 > 2, so one row is added.
            int delta2 = dgvElData.RowCount - 1;
            // aggiunta delle righe necessarie all'incollaggio
            if (cbValues.Keys.Count > delta2 - iRow) {
                // Added rows get zero offsets and chainage and an empty rotation, which the pasted
                // values then overwrite.
                string defaultVal = (0.0).ToString(decmasc, ci);
                for (int n = 0; n < cbValues.Keys.Count - (delta2 - iRow); n++) {
                    dgvElData.Rows.Add(new object[]
                    {
                    defaultVal,
                    "",
                    defaultVal,
                    defaultVal
                    });
                }
            }
            // parte di incollaggio
            foreach (int i in cbValues.Keys) {
                int iCol = startingCell.ColumnIndex;
                foreach (int j in cbValues[i].Keys) {
                    // Values falling right of the last column, or below the last row, are dropped.
                    if (iCol <= dgvElData.Columns.Count - 1 && iRow <= dgvElData.Rows.Count - 1) {
                        dgvElData[iCol, iRow].Value = cbValues[i][j];
                    }
                    iCol++;
                }
                iRow++;
            }
            pasteSession = false;
            // The pasted cells are stored in the data immediately, without waiting for the grid to
            // lose focus.
            DgvElData_Leave(dgvElData, new EventArgs());
            if (dgvElements.SelectedCells.Count > 0) {
                DataGridViewCell cc = dgvElements.SelectedCells[0];
                DgvElements_CellMouseClick(dgvElements, new DataGridViewCellMouseEventArgs(cc.ColumnIndex, cc.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            }
        }

        /// <summary>
        /// returns the DataGridViewCell that contains the top left corner of the selection
        /// </summary>
        /// <returns></returns>
        DataGridViewCell GetStartCell(DataGridView dgView) {
            // The start corner combines the smallest row index and the smallest column index found
            // among the selected cells. For example, a selection spanning rows 3 to 5 and columns
            // 1 to 2 returns the cell at column 1, row 3.
            if (dgView.SelectedCells.Count == 0) {
                return null;
            }
            int rowIndex = dgView.Rows.Count - 1; //set it to the last row
            int colIndex = dgView.Columns.Count - 1; //set it to the last column
            foreach (DataGridViewCell dgvCell in dgView.SelectedCells) {
                if (dgvCell.RowIndex < rowIndex)
                    rowIndex = dgvCell.RowIndex;
                if (dgvCell.ColumnIndex < colIndex)
                    colIndex = dgvCell.ColumnIndex;
            }
            return dgView[colIndex, rowIndex];
        }

        /// <summary>
        /// the function return a dictionary of values from clip-board
        /// such that the key for the value is 1)consecutive numbers,starting from zero
        /// and 2)increment first by row and then by column
        /// </summary>
        /// 
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue) {
            // For example, "1.5\t2\r\n3\t4" gives {0: {0: "1.5", 1: "2"}, 1: {0: "3", 1: "4"}}.
            // Splitting on "\r" and "\n" separately with RemoveEmptyEntries handles both CRLF and
            // LF line endings, and it also drops blank lines.
            Dictionary<int, Dictionary<int, string>> copyValues = new Dictionary<int, Dictionary<int, string>>();
            String[] lines = clipboardValue.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j <= lines.Length - 1; j++) {
                copyValues[j] = new Dictionary<int, string>();
                String[] lineContent = lines[j].Split('\t');
                if (lineContent.Length == 0)
                    copyValues[j][0] = string.Empty;
                else {
                    for (int k = 0; k <= lineContent.Length - 1; k++) {
                        copyValues[j][k] = lineContent[k];
                    }
                }
            }
            return copyValues;
        }

        // evento suddivisione a passo costante
        private void Tsb_PassoOk_Click(object sender, EventArgs e) {
            // The step is parsed with the current culture, not with ci. It must be positive and
            // smaller than the span progf - progi.
            string passo = tb_passo.Text;
            double dPasso = 0;
            if (double.TryParse(passo, out dPasso)) {
                if (dPasso >= (progf - progi) || dPasso <= 0) {
                    MessageBox.Show(null, diz.TrMsg("Valore del passo non valido!"), "CIVIL Design");
                    return;
                }
                // keeprows_passo_divisioni: true --> mantiene righe già presenti, false --> le elimina
                if (!keeprows_passo_divisioni) {
                    dgvElData.Rows.Clear();
                }
                // ciclo su tutti i passo per raggiungere la progf
                double tmp = progi;
                // Adds chainages progi, progi + step, and so on while below progf, then progf
                // itself. With progi 0, progf 10 and step 3, the rows are 0, 3, 6, 9, 10. Rotation
                // is left empty (NaN) and the offset cells stay null, which saves as 0.
                while (tmp < progf) {
                    int r = dgvElData.Rows.Add();
                    dgvElData[0, r].Value = tmp.ToString(decmasc, ci);
                    dgvElData[1, r].Value = "";
                    tmp += dPasso;
                }
                // aggiunge l'ultima progf
                int fr = dgvElData.Rows.Add();
                dgvElData[0, fr].Value = progf.ToString(decmasc, ci);
                dgvElData[1, fr].Value = "";
                // Generated rows are appended unsorted. Saving through Leave stores them in
                // distributionData in chainage order.
                DgvElData_Leave(dgvElData, new EventArgs());
            }
            else {
                MessageBox.Show(null, diz.TrMsg("Valore del passo non valido!"), "CIVIL Design");
            }
        }
        // evento suddivisione in parti uquali
        private void Tsb_DivisioniOk_Click(object sender, EventArgs e) {
            string divisioni = tb_divisioni.Text;
            int idivisioni = 0;
            if (int.TryParse(divisioni, out idivisioni)) {
                if (idivisioni <= 0) {
                    MessageBox.Show(null, diz.TrMsg("Valore di divisioni non valido!"), "CIVIL Design");
                    return;
                }
                // keeprows_passo_divisioni: true --> mantiene righe già presenti, false --> le elimina
                if (!keeprows_passo_divisioni) {
                    dgvElData.Rows.Clear();
                }
                double tmp = progi;
                // Splits [progi, progf] into equal spans. With 0 to 10 and 3 divisions, the rows
                // are 0, 3.333, 6.667 and then 10. The 0.001 tolerance stops rounding in the
                // accumulated sum from adding an extra row almost equal to progf.
                double span = (progf - progi) / idivisioni;
                while ((progf - tmp) > 0.001) {
                    int r = dgvElData.Rows.Add();
                    dgvElData[0, r].Value = tmp.ToString(decmasc, ci);
                    dgvElData[1, r].Value = "";
                    tmp += span;
                }
                // aggiunge l'ultima progf
                int fr = dgvElData.Rows.Add();
                dgvElData[0, fr].Value = progf.ToString(decmasc, ci);
                dgvElData[1, fr].Value = "";
                DgvElData_Leave(dgvElData, new EventArgs());
            }
            else {
                MessageBox.Show(null, diz.TrMsg("Valore di divisioni non valido!"), "CIVIL Design");
            }
        }
        // abilitazione scelta righe di valori dopo una suddivisione
        private void Tsb_KeepRowsSelecedIndexChanged(object sender, EventArgs e) {
            ToolStripComboBox ts = (ToolStripComboBox)sender;
            if (ts == null) {
                return;
            }
            // Index 0 of either combo means keep existing rows, and index 1 means clear them
            // first.
            keeprows_passo_divisioni = ts.SelectedIndex == 0;
        }

        // imposta il valore n-simo della riga selezionata nel DataGrid valori
        private void Tsb_InsertValueOk_Click(object sender, EventArgs e) {
            // Writes one value into every selected cell of columns 1 to 3. An empty text blanks a
            // rotation cell, text that does not parse blanks the cell, and a number is stored
            // formatted with decmasc. Parsing uses the current culture. Chainage cells are
            // skipped, with a single warning for the whole selection.
            string insVal = tb_value.Text;
            bool firstCheck = false;
            foreach (DataGridViewCell dgc in dgvElData.SelectedCells) {
                if (dgc.ColumnIndex > 0) {
                    double num = 0;
                    bool isDouble = double.TryParse(insVal, out num);
                    if (dgc.ColumnIndex == 1 && insVal == "") {
                        dgc.Value = insVal;
                    }
                    else if (dgc.ColumnIndex >= 1 && !isDouble) {
                        dgc.Value = "";
                    }
                    else if (dgc.ColumnIndex >= 1) {
                        if (isDouble) {
                            dgc.Value = num.ToString(decmasc, ci);
                        }
                    }
                }
                else if (!firstCheck) {
                    MessageBox.Show(null, diz.TrMsg("Funzione non utilizzabile per i valori di progressiva!"), "CIVIL Design");
                    firstCheck = true;
                }
            }
        }
        // gestione della pressione del tasto enter nel textbox durante l'inserimento dei valori
        private void TsTextBox_KeyDown(object sender, KeyEventArgs e) {
            // Enter in any of the three menu text boxes runs that box's OK action and then closes
            // the menu.
            if (e.KeyCode == Keys.Enter) {
                if (sender == tb_value) {
                    Tsb_InsertValueOk_Click(sender, new EventArgs());
                }
                else if (sender == tb_passo) {
                    Tsb_PassoOk_Click(sender, new EventArgs());
                }
                else if (sender == tb_divisioni) {
                    Tsb_DivisioniOk_Click(sender, new EventArgs());
                }
                cmsElData.Close();
            }
        }
        #endregion

        // Lettura degli oggetti puntuali disponibili
        public int ReadPointObjects() {
            // Loads the available point objects only once. The first call returns the result of
            // PointObjects.Initialize, and later calls return 1 without reloading. pObj must be
            // set before InitControls runs.
            int res = 0;
            if (pObj == null) {
                pObj = new PointObjects();
                // inizializzazione
                res = pObj.Initialize();
            }
            else {
                res = 1;
            }
            return res;
        }

        // inizializzazione dei componenti grafici
        public void InitControls() {
            // Builds the tree, both grids and the value-grid menu, then loads the objects already
            // in the manager. The constructor must have run first, since the grids and tv_dwg are
            // created there.
            this.sc1.SplitterDistance = this.Width / 2;
            this.tv_dwg.AllowDrop = true;
            this.root = this.tv_dwg.Nodes.Add("root", diz.TrMsg("Oggetti 3D"), 0, 0);
            foreach (string keyfolder in pObj.SubFolders) {
                TreeNode treeNode = this.root.Nodes.Add(keyfolder, keyfolder, 0, 0);
                pObj.GetFolderElements(keyfolder).ForEach(t => {
                    // Each block node keeps its point object in Tag, which DgvElements_DragDrop
                    // reads as a SinglePointObject.
                    treeNode.Nodes.Add(t.Value.BlkName, t.Value.BlkName, 1, 1).Tag = t.Value;
                });
                treeNode.Collapse();
            }
            root.Expand();
            dgvElements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvElements.ColumnHeadersHeight = 50;
            dgvElements.AllowUserToResizeRows = false;
            dgvElements.AllowUserToAddRows = false;
            dgvElements.AllowUserToOrderColumns = false;
            dgvElements.RowHeadersVisible = false;
            DataGridViewComboBoxColumn cmbcol = new DataGridViewComboBoxColumn();
            cmbcol.HeaderText = diz.TrMsg("Riferimento");
            cmbcol.Items.Add(rifTracciato);
            cmbcol.Items.Add(rifPol3D);
            DataGridViewCheckBoxColumn chkcol = new DataGridViewCheckBoxColumn();
            // The three checkbox states carry the draw codes shown in the header: draw, skip, or
            // delete.
            chkcol.ThreeState = true;
            chkcol.HeaderText = diz.TrMsg("☑ Disegna\r\n☒ Tralascia\r\n☐ Cancella");
            dgvElements.Columns.Add("c1", diz.TrMsg("Oggetto 3D"));
            dgvElements.Columns.Add(cmbcol);
            dgvElements.Columns.Add("c3", diz.TrMsg("Nome vertice\r\nsezione tipo\r\n(CD-T)"));
            dgvElements.Columns.Add(chkcol);
            // The three text columns share the width left after 85 pixels are reserved for the
            // 80-pixel checkbox column and a margin.
            dgvElements.Columns[0].Width = (dgvElements.Width - 85) / 3;
            dgvElements.Columns[1].Width = (dgvElements.Width - 85) / 3;
            dgvElements.Columns[2].Width = (dgvElements.Width - 85) / 3;
            dgvElements.Columns[3].Width = 80;
            for (int i = 0; i < 4; i++) {
                dgvElements.Columns[i].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvElements.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgvElements.Columns[0].ReadOnly = true;
            dgvElements.MultiSelect = false;
            dgvElements.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvElements.AllowDrop = true;
            // creazione del context menu
            cmsElements = new ContextMenuStrip();
            cmsElements.ShowImageMargin = false;
            cmsElements.Items.Add(diz.TrMsg("Elimina riga"), null, new EventHandler(ElementDeleteClick));
            dgvElements.ContextMenuStrip = cmsElements;
            //DATA ELEMENT SETUP
            dgvElData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvElData.ColumnHeadersHeight = 50;
            dgvElData.AllowUserToResizeRows = false;
            dgvElData.AllowUserToAddRows = false;
            dgvElData.AllowUserToOrderColumns = false;
            dgvElData.RowHeadersVisible = false;
            dgvElData.Columns.Add("c1", diz.TrMsg("Progressiva\r\n[m]"));
            dgvElData.Columns.Add("c2", diz.TrMsg("Rotazione rispetto\r\nal tracciato [°]"));
            dgvElData.Columns.Add("c3", diz.TrMsg("Offset planimetrico\r\n[m]"));
            dgvElData.Columns.Add("c4", diz.TrMsg("Quota\r\n[m]"));
            for (int i = 0; i < 4; i++) {
                dgvElData.Columns[i].Width = dgvElData.Width / 4 - 5;
            }
            dgvElData.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Only the chainage column can be sorted, and only through DgvElData_CellEndEdit's
            // call to Sort. The ascending glyph is shown permanently.
            dgvElData.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvElData.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            for (int i = 1; i < 4; i++) {
                dgvElData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < 4; ++i) {
                dgvElData.Columns[i].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            // context menu di dgvElData
            cmsElData = new ContextMenuStrip();
            cmsElData.ShowImageMargin = false;
            cmsElData.Items.Add(diz.TrMsg("Copia"), null, new EventHandler(DgvElData_CopyClick));
            cmsElData.Items.Add(diz.TrMsg("Incolla"), null, new EventHandler(DgvElData_PasteClick));
            cmsElData.Items.Add(new ToolStripSeparator());
            cmsElData.Items.Add(diz.TrMsg("Elimina Righe"), null, new EventHandler(DgvElData_EliminaRigheClick));
            cmsElData.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem tsm_insvalue = (ToolStripMenuItem)cmsElData.Items.Add(diz.TrMsg("Imposta valore selezione"));
            tb_value = new ToolStripTextBox();
            tb_value.KeyDown += TsTextBox_KeyDown;
            tb_value.BorderStyle = BorderStyle.FixedSingle;
            tb_value.TextBoxTextAlign = HorizontalAlignment.Center;
            tb_value.AutoSize = false;
            tb_value.Width = 150;
            ToolStripButton tsb_value = new ToolStripButton(diz.TrMsg("OK"), null, Tsb_InsertValueOk_Click);
            tsb_value.TextAlign = ContentAlignment.MiddleCenter;
            tsb_value.AutoSize = false;
            tsb_value.Width = tb_value.Width;
            tsb_value.BackColor = Color.LightGray;
            tsm_insvalue.DropDownItems.Add(tb_value);
            tsm_insvalue.DropDownItems.Add(tsb_value);
            ToolStripMenuItem tsm_passo = (ToolStripMenuItem)cmsElData.Items.Add(diz.TrMsg("Suddividi a passo costante"));
            tb_passo = new ToolStripTextBox();
            tb_passo.KeyDown += TsTextBox_KeyDown;
            tb_passo.BorderStyle = BorderStyle.FixedSingle;
            tb_passo.TextBoxTextAlign = HorizontalAlignment.Center;
            tb_passo.AutoSize = false;
            tb_passo.Width = 150;
            ToolStripComboBox tscmb_passo = new ToolStripComboBox();
            tscmb_passo.DropDownStyle = ComboBoxStyle.DropDownList;
            tscmb_passo.Items.Add(diz.TrMsg("Mantieni righe esistenti"));
            tscmb_passo.Items.Add(diz.TrMsg("Elimina righe esistenti"));
            tscmb_passo.SelectedIndex = 0;
            tscmb_passo.AutoSize = false;
            tscmb_passo.Width = tb_passo.Width;
            tscmb_passo.BackColor = Color.LightGray;
            tscmb_passo.SelectedIndexChanged += Tsb_KeepRowsSelecedIndexChanged;
            ToolStripButton tsb_passo = new ToolStripButton("OK", null, Tsb_PassoOk_Click);
            tsb_passo.TextAlign = ContentAlignment.MiddleCenter;
            tsb_passo.AutoSize = false;
            tsb_passo.Width = tb_passo.Width;
            tsb_passo.BackColor = Color.LightGray;
            tsm_passo.DropDownItems.Add(new ToolStripLabel(diz.TrMsg("Passo [m]:")));
            tsm_passo.DropDownItems.Add(tb_passo);
            tsm_passo.DropDownItems.Add(tscmb_passo);
            tsm_passo.DropDownItems.Add(tsb_passo);
            ToolStripMenuItem tsm_divisioni = (ToolStripMenuItem)cmsElData.Items.Add(diz.TrMsg("Suddividi in parti uguali"));
            tb_divisioni = new ToolStripTextBox();
            tb_divisioni.KeyDown += TsTextBox_KeyDown;
            tb_divisioni.BorderStyle = BorderStyle.FixedSingle;
            tb_divisioni.TextBoxTextAlign = HorizontalAlignment.Center;
            tb_divisioni.AutoSize = false;
            tb_divisioni.Width = 150;
            ToolStripComboBox tscmb_divisioni = new ToolStripComboBox();
            tscmb_divisioni.DropDownStyle = ComboBoxStyle.DropDownList;
            tscmb_divisioni.Items.Add(diz.TrMsg("Mantieni righe esistenti"));
            tscmb_divisioni.Items.Add(diz.TrMsg("Elimina righe esistenti"));
            tscmb_divisioni.SelectedIndex = 0;
            tscmb_divisioni.AutoSize = false;
            tscmb_divisioni.Width = tb_passo.Width;
            tscmb_divisioni.BackColor = Color.LightGray;
            tscmb_divisioni.SelectedIndexChanged += Tsb_KeepRowsSelecedIndexChanged;
            ToolStripButton tsb_divisioni = new ToolStripButton("OK", null, Tsb_DivisioniOk_Click);
            tsb_divisioni.AutoSize = false;
            tsb_divisioni.Width = tb_passo.Width;
            tsb_divisioni.BackColor = Color.LightGray;
            tsm_divisioni.DropDownItems.Add(new ToolStripLabel(diz.TrMsg("N° divisioni:")));
            tsm_divisioni.DropDownItems.Add(tb_divisioni);
            tsm_divisioni.DropDownItems.Add(tscmb_divisioni);
            tsm_divisioni.DropDownItems.Add(tsb_divisioni);
            dgvElData.ContextMenuStrip = cmsElData;
            // Rebuilds rows for objects already in the manager. Each row's Tag is set after its
            // values, so CellValueChanged ignores these assignments, and the reference locking and
            // tooltips are applied here instead.
            if (o3dMan.Obj3dElements.Count > 0) {
                bool first = true;
                foreach (Obj3DData data in o3dMan.Obj3dElements) {
                    int r = dgvElements.Rows.Add();
                    dgvElements[0, r].Value = data.Nome_blocco;
                    dgvElements[1, r].Value = data.Riferimento == 0 ? rifTracciato : rifPol3D;
                    if (data.Riferimento == 0) {
                        dgvElements[2, r].ReadOnly = true;
                        dgvElements[2, r].Style.BackColor = Color.Gray;
                    }
                    else {
                        // When any loaded object uses the 3D polyline, the shared header of value
                        // column 3 switches to altimetric offset.
                        dgvElData.Columns[3].HeaderText = diz.TrMsg("Offset altimetrico\r\n[m]");
                    }
                    dgvElements[2, r].Value = data.Nome_punto;
                    dgvElements[3, r].Value = data.Draw;
                    if (data.Draw == 0) {
                        dgvElements[3, r].ToolTipText = diz.TrMsg("Cancella");
                    }
                    else if (data.Draw == 1) {
                        dgvElements[3, r].ToolTipText = diz.TrMsg("Disegna");
                    }
                    else {
                        dgvElements[3, r].ToolTipText = diz.TrMsg("Tralascia");
                    }
                    dgvElements.Rows[r].Tag = data;
                    // il primo data
                    if (first) {
                        data.distributionData.ForEach(x => {
                            int r2 = dgvElData.Rows.Add();
                            dgvElData[0, r2].Value = x.Progressiva.ToString(decmasc, ci);
                            dgvElData[1, r2].Value = x.Rotazione.CompareTo(double.NaN) <= 0 ? "" : x.Rotazione.ToString(decmasc, ci);
                            dgvElData[2, r2].Value = x.OffsetXY.ToString(decmasc, ci);
                            dgvElData[3, r2].Value = x.OffsetZ.ToString(decmasc, ci);
                        }
                        );
                        dgvElData.Tag = data;
                    }
                    first = false;
                }
                dgvElements[0, 0].Selected = true;
                dgvElData.AllowUserToAddRows = true;
                dgvElements.AutoResizeRows();
            }
            // The right panel holding dgvElData keeps its width when the control is resized, and
            // its splitter cannot be dragged.
            this.sc1.IsSplitterFixed = true;
            this.sc1.FixedPanel = FixedPanel.Panel2;
            this.sc2.FixedPanel = FixedPanel.Panel2;
        }

        /// <summary>
        /// Disposes the designer component container, which the shown code never fills, then the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout: sc1 fills the control and holds sc2 in its Panel1. The
        /// constructor later adds dgvElements to sc2.Panel2 and dgvElData to sc1.Panel2. The sizes
        /// and splitter positions set here are starting values that InitControls partly replaces.
        /// </summary>
        private void InitializeComponent() {
            this.sc1 = new SplitContainer();
            this.sc2 = new SplitContainer();
            ((System.ComponentModel.ISupportInitialize)this.sc1).BeginInit();
            this.sc1.Panel1.SuspendLayout();
            this.sc1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.sc2).BeginInit();
            this.sc2.SuspendLayout();
            this.SuspendLayout();
            // sc1
            this.sc1.Dock = DockStyle.Fill;
            this.sc1.Location = new Point(0, 0);
            this.sc1.Name = "sc1";
            this.sc1.Panel1.Controls.Add(this.sc2);
            this.sc1.Size = new Size(444, 392);
            this.sc1.SplitterDistance = 308;
            this.sc1.TabIndex = 0;
            // sc2
            this.sc2.Dock = DockStyle.Fill;
            this.sc2.Location = new Point(0, 0);
            this.sc2.Name = "sc2";
            this.sc2.Size = new Size(308, 392);
            this.sc2.SplitterDistance = 137;
            this.sc2.TabIndex = 0;
            // UC_3DObj
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sc1);
            this.Name = "UC_3DObj";
            this.Size = new Size(444, 392);
            this.sc1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.sc1).EndInit();
            this.sc1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.sc2).EndInit();
            this.sc2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
