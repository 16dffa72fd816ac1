/*
 * Edits one culvert through two property grids, one for the culvert and one for the downstream
 * channel and road, bound to a CulvertHY8 model passed in with a dictionary and an alignment.
 * Initialize_DGV_* builds each grid's fixed rows and cell types. Set_DGV_* rewrites the value
 * column from the model and locks cells that do not apply. The CellValidating and combo handlers
 * write each edit straight back into hy8. When hy8.IsHY8Custom is set, most cells are read-only
 * and the Set_* passes are skipped. Saving writes an HY-8 file through HY8_IO unless the model is
 * custom, draws the culvert block on the alignment at hy8.Progressiva and closes the form; the
 * HY-8 button writes, launches and reads back the file, then rebuilds both grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;

using System.IO;

using System.Globalization;

namespace QuavaLio
{
    public partial class FormMain : Form
    {
        //Api
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] static extern IntPtr SetActiveWindow(IntPtr hwnd);
        /// <summary>
        /// Win32 EnableWindow switches mouse and keyboard input to a window on or off;
        /// _EnableMainWindow uses it on the process main window around the point pick in the site
        /// grid.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern bool EnableWindow(IntPtr HWnd, [MarshalAsAttribute(UnmanagedType.Bool)] bool Enabled);

        //
        private CultureInfo ci = new CultureInfo("en-US");
        //
        string mainfolder = CADFactory.GetGeneralUtils().GetCDPath() + "\\QuavaLio";
        /// <summary>
        /// The settings file sits beside the QuavaLio folder, not inside it.
        /// </summary>
        string settingsFile = CADFactory.GetGeneralUtils().GetCDPath() + "\\QuavaLio_Settings.xml";
        //
        private CulvertHY8 hy8;
        /// <summary>
        /// Messages, dialog titles and some value texts go through diz.TrMsg, while the grid labels
        /// are assigned as literal text.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// The alignment is queried both ways: getDatiSuPunto turns a picked point into a
        /// progressiva for the site grid, and getDatiAProg turns hy8.Progressiva back into an
        /// insertion point and angle for drawing.
        /// </summary>
        private ITracciato trac;
        /// <summary>
        /// Loaded once in the constructor and handed by reference to FormSettings. Its Hy8_exe_path
        /// goes to HY8_IO, it is passed to the block drawing, and FormMain_FormClosing writes it
        /// back to settingsFile.
        /// </summary>
        private Settings settings;
        /// <summary>
        /// Set after a point pick fills the progressiva cell. The next validation of that cell sees
        /// the flag, skips parsing once and clears it, so hy8.Progressiva keeps the picked value.
        /// </summary>
        private bool dbclickprog = false;
        //
        public FormMain()
        {
            // Builds only the designer layout; diz, trac, hy8 and settings stay null with this
            // constructor.
            InitializeComponent();
        }
        public FormMain(IDizionarioMgd _diz, ITracciato _trac, CulvertHY8 _hy8)
        {
            // The designer controls must exist before anything below sets their text or fills the
            // grids.
            InitializeComponent();
            //
            diz = _diz;
            trac = _trac;
            hy8 = _hy8;
            //Read settings
            if (File.Exists(settingsFile))
            {
                // An existing settings file is deserialized; otherwise a default Settings is used,
                // and the close handler writes it to settingsFile.
                settings = SettingsSerializer.ReadXML(settingsFile);
            }
            else
            {
                //Use "default" parameters
                settings = new Settings();
            }
            //Check main folder
            if (!Directory.Exists(mainfolder))
            {
                // mainfolder is passed to the block drawing when saving, so its absence is
                // reported here at start-up.
                MessageBox.Show(this, "Cartella \"QuavaLio\" mancante. Reinstallare il software!", "CIVIL Design",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
            //Tracciato
            if (hy8.IsHY8Custom)
                b_LaunchHY8.Text = diz.TrMsg("Edita in HY-8");
            else
                b_LaunchHY8.Text = "HY-8";
            // The label in the bottom bar shows the alignment summary text supplied by the model.
            l_Tracciato.Text = hy8.getStringaDatiTracciato();
            //FolderHY8 - EXE
            toolStripLabelPath.Text = hy8.FolderHY8;
            //
            Initialize_DGV_Site();
            // Both Initialize_* methods decide cell types from IsHY8Custom, and both must run
            // before any Set_* call, because the Set_* methods only assign values into cells these
            // methods create.
            Initialize_DGV_Culvert();
            //
            if (!hy8.IsHY8Custom)
            {
                // The Set_* passes run only for editable models. They lock or unlock cells by
                // shape, section type and road profile, and Set_DGV_Culvert casts the inlet cell
                // to a combo cell, which exists only when IsHY8Custom is false.
                this.Set_DGV_Site(SITE_CHANGED_FROM.NONE);
                // COMBOBOX_FORMA makes Set_DGV_Culvert build the material, configuration and inlet
                // lists for the current shape, exactly as after a shape change.
                this.Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_FORMA);
            }
        }
        //
        #region DGV_Culvert
        private void Initialize_DGV_Culvert()
        {
            //CLEAR
            DGV_Culvert.Rows.Clear();
            // Clearing first lets this method run again after HY-8 reads a file back, replacing
            // every row and every cell type.
            DGV_Culvert.Refresh();
            //
            DGV_Culvert.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // With a single selected cell, CurrentCell identifies the one row that the row-indexed
            // handlers below act on.
            DGV_Culvert.MultiSelect = false;
            DGV_Culvert.RowHeadersVisible = false;
            DGV_Culvert.ColumnHeadersVisible = false;
            // Rows are fixed because every handler addresses them by position; user-added or
            // deleted rows would shift those indices.
            DGV_Culvert.AllowUserToAddRows = false;
            DGV_Culvert.AllowUserToDeleteRows = false;
            DGV_Culvert.AllowUserToResizeRows = false;
            //  
            DataGridViewTextBoxCell cell = null;
            DataGridViewComboBoxCell cell_combo = null;
            //
            DGV_Culvert.ColumnCount = 2;
            // Row layout used by index throughout this class: 0 name, 1 flow, 2 shape, 3 material,
            // 4 diameter/height, 5 width, 6 thickness, 7 Manning, 8 configuration, 9 inlet, 10
            // inlet invert, 11 outlet invert, 12 length, 13 slope, 14 barrels. Moving a row means
            // changing Set_DGV_Culvert, the validating branches and the combo handler together.
            DGV_Culvert.RowCount = 15;

            // Column 0 holds labels only; in custom mode the whole value column is locked as well.
            DGV_Culvert.Columns[0].ReadOnly = true;
            if (hy8.IsHY8Custom) DGV_Culvert.Columns[1].ReadOnly = true;

            DGV_Culvert.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            DGV_Culvert.Columns[0].Width = 160;
            DGV_Culvert.Columns[1].Width = DGV_Site.Width - 160;
            //
            int row = 0;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            // The label mentions double-click editing only for a non-custom model;
            // DGV_Culvert_CellDoubleClick itself does not test the flag.
            if (!hy8.IsHY8Custom)
                DGV_Culvert[0, row].Value = "Nome (Doppio click per editare)";
            else
                DGV_Culvert[0, row].Value = "Nome";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            DGV_Culvert[1, row].Value = hy8.Nome;
            // The name cell is locked against typing; its only editor is the double-click dialog,
            // which rejects duplicate names.
            DGV_Culvert[1, row].ReadOnly = true;
            DGV_Culvert[1, row].Style.BackColor = Color.LightGray;
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Portata di progetto [mc/s]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // Numbers are formatted with ci, so a flow of 1234.5 shows as "1,234.500".
            // CellValidating parses with the same culture and AllowThousands, so this text parses
            // back to the same number.
            DGV_Culvert[1, row].Value = hy8.Portata.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Forma";
            //
            if (!hy8.IsHY8Custom)
            {
                //Shape
                cell_combo = new DataGridViewComboBoxCell();
                // The shape combo lists the model's shape strings. The combo handler maps selected
                // index i to Forma i + 1, so the list order follows the model's 1-based shape
                // numbers.
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_SHAPES());
                DGV_Culvert[1, row] = cell_combo;
                DGV_Culvert[1, row].Value = hy8.GetForma();
            }
            else
            {
                // In custom mode the shape is shown as plain text, so no combo editor opens for
                // this row.
                cell = new DataGridViewTextBoxCell();
                DGV_Culvert[1, row] = cell;
                DGV_Culvert[1, row].Value = hy8.GetForma();
            }
            row++;

            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Materiale";
            //
            if (!hy8.IsHY8Custom)
            {
                //Material
                cell_combo = new DataGridViewComboBoxCell();
                // The material list depends on the shape, so it is built from the current Forma;
                // Set_DGV_Culvert replaces this cell after a shape change.
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_MATERIALS((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                DGV_Culvert[1, row] = cell_combo;
                DGV_Culvert[1, row].Value = hy8.GetMateriale(true);
            }
            else
            {
                cell = new DataGridViewTextBoxCell();
                DGV_Culvert[1, row] = cell;
                // Custom models show a translated note to refer to HY-8 instead of a material
                // list.
                DGV_Culvert[1, row].Value = diz.TrMsg("Fare riferimento ad HY-8");
            }
            row++;
            //
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Diametro/Altezza [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            DGV_Culvert[1, row].Value = hy8.D_H.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Larghezza [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // The width starts as a number here; Set_DGV_Culvert later replaces it with a locked
            // "-" for circular barrels.
            DGV_Culvert[1, row].Value = hy8.W.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Spessore [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            DGV_Culvert[1, row].Value = hy8.Sp.ToString("N3", ci); ;
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Manning";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // Manning gets four decimals, so 0.013 shows as "0.0130".
            DGV_Culvert[1, row].Value = hy8.Manning.ToString("N4", ci);
            row++;

            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Configurazione Tombino";
            //
            if (!hy8.IsHY8Custom)
            {
                //Type
                cell_combo = new DataGridViewComboBoxCell();
                // Type is 1-based into the shape's configuration list, so Type 1 selects Items[0];
                // a Type of 0, or one above the list count, throws here.
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_TYPE((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                DGV_Culvert[1, row] = cell_combo;
                DGV_Culvert[1, row].Value = cell_combo.Items[hy8.Type - 1];
            }
            else
            {
                cell = new DataGridViewTextBoxCell();
                DGV_Culvert[1, row] = cell;
                DGV_Culvert[1, row].Value = diz.TrMsg("Fare riferimento ad HY-8");
            }
            row++;

            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Tipo di imbocco";
            //
            if (!hy8.IsHY8Custom)
            {
                //Type
                cell_combo = new DataGridViewComboBoxCell();
                // InletType is 1-based in the same way, so InletType 3 shows the third inlet entry
                // for the current shape.
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_INLET_TYPE((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                DGV_Culvert[1, row] = cell_combo;
                DGV_Culvert[1, row].Value = cell_combo.Items[hy8.InletType - 1];
            }
            else
            {
                cell = new DataGridViewTextBoxCell();
                DGV_Culvert[1, row] = cell;
                DGV_Culvert[1, row].Value = diz.TrMsg("Fare riferimento ad HY-8");
            }
            row++;
            //
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Quota fondo Ingresso [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // The inverts and the length feed the slope shown in row 13; their validation re-reads
            // hy8.Pendenza into that row.
            DGV_Culvert[1, row].Value = hy8.Quota_in.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Quota fondo Uscita [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            DGV_Culvert[1, row].Value = hy8.Quota_out.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Lunghezza [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            DGV_Culvert[1, row].Value = hy8.Lunghezza.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Pendenza";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // The slope shows six decimals and is locked. It is only ever read from hy8.Pendenza
            // and is never typed.
            DGV_Culvert[1, row].Value = hy8.Pendenza.ToString("N6", ci);
            DGV_Culvert[1, row].ReadOnly = true;
            DGV_Culvert[1, row].Style.BackColor = Color.LightGray;
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[0, row] = cell;
            DGV_Culvert[0, row].Value = "Numero canne";
            cell = new DataGridViewTextBoxCell();
            DGV_Culvert[1, row] = cell;
            // Barrels use plain ToString, with no grouping and no decimals, matching the
            // int.TryParse used when the cell is validated.
            DGV_Culvert[1, row].Value = hy8.Barrels.ToString();
            //
            for (int i = 0; i < DGV_Culvert.RowCount; i++)
            {
                // Every label cell is greyed; in custom mode each value cell is too, matching its
                // read-only state.
                DGV_Culvert[0, i].Style.BackColor = Color.LightGray;
                if (hy8.IsHY8Custom)
                    DGV_Culvert[1, i].Style.BackColor = Color.LightGray;
            }
            // The first value cell starts selected, so the selection begins in the value column.
            DGV_Culvert[1, 0].Selected = true;
        }
        private void Set_DGV_Culvert(CULVERT_CHANGED_FROM changedFrom)
        {
            // Rewrites column 1 from hy8 in the fixed row order, using cells built by
            // Initialize_DGV_Culvert. changedFrom decides which combo cells get fresh item lists
            // and how the material text is read.
            int row = 0;

            DGV_Culvert[1, row].Value = hy8.Nome;
            row++;
            DGV_Culvert[1, row].Value = hy8.Portata.ToString("N3", ci);
            row++;

            // The shape combo keeps its items; only its displayed value is refreshed.
            DGV_Culvert[1, row].Value = hy8.GetForma();
            row++;
            //
            if (changedFrom == CULVERT_CHANGED_FROM.COMBOBOX_FORMA)
            {
                DataGridViewComboBoxCell cell_combo = new DataGridViewComboBoxCell();
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_MATERIALS((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                // A new combo cell replaces the old one, so the previous shape's materials are
                // gone before the value for the new shape is assigned.
                DGV_Culvert[1, row] = cell_combo;
                DGV_Culvert[1, row].Value = hy8.GetMateriale(true);
            }
            else if (changedFrom == CULVERT_CHANGED_FROM.COMBOBOX_MATERIALE)
            {
                // GetMateriale is called with true after a shape or material change, and with
                // false for every other changedFrom value.
                DGV_Culvert[1, row].Value = hy8.GetMateriale(true);
            }
            else
            {
                DGV_Culvert[1, row].Value = hy8.GetMateriale(false);
            }
            row++;
            //
            DGV_Culvert[1, row].Value = hy8.D_H.ToString("N3", ci);
            row++;
            //
            if (hy8.Forma == (int)CulvertHY8.CULVERT_SHAPE.CIRCULAR)
            {
                // A circular barrel takes no separate width, so the cell shows "-" and is locked.
                // DGV_Culvert_CellValidating handles row 5 only while it is editable, so the "-"
                // is never parsed.
                DGV_Culvert[1, row].Value = "-";
                DGV_Culvert[1, row].ReadOnly = true;
                DGV_Culvert[1, row].Style.BackColor = Color.LightGray;
            }
            else
            {
                DGV_Culvert[1, row].Value = hy8.W.ToString("N3", ci);
                // Any other shape reopens the cell and restores the normal background, undoing an
                // earlier circular lock.
                DGV_Culvert[1, row].ReadOnly = false;
                DGV_Culvert[1, row].Style.BackColor = SystemColors.Window;
            }
            row++;
            // Thickness and Manning are plain values for every shape.
            DGV_Culvert[1, row].Value = hy8.Sp.ToString("N3", ci);
            row++;
            DGV_Culvert[1, row].Value = hy8.Manning.ToString("N4", ci);
            row++;
            //
            if (changedFrom == CULVERT_CHANGED_FROM.COMBOBOX_FORMA)
            {
                DataGridViewComboBoxCell cell_combo = new DataGridViewComboBoxCell();
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_TYPE((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                // The configuration combo gets the new shape's list only on a shape change;
                // otherwise the existing items stay and GetCulvertType supplies the text.
                DGV_Culvert[1, row] = cell_combo;
            }
            DGV_Culvert[1, row].Value = hy8.GetCulvertType();
            row++;
            //
            if (changedFrom == CULVERT_CHANGED_FROM.COMBOBOX_FORMA || changedFrom == CULVERT_CHANGED_FROM.COMBOBOX_TIPO)
            {
                DataGridViewComboBoxCell cell_combo = new DataGridViewComboBoxCell();
                cell_combo.Items.AddRange(hy8.GetStrings_CULVERT_INLET_TYPE((CulvertHY8.CULVERT_SHAPE)hy8.Forma));
                // The inlet list is rebuilt after a shape or configuration change; in both cases
                // the list itself comes from the current shape.
                DGV_Culvert[1, row] = cell_combo;
            }
            // The value is picked by position, so InletType 2 selects Items[1]. The cast requires
            // row 9 to be a combo cell, which holds only for non-custom models.
            DGV_Culvert[1, row].Value = ((DataGridViewComboBoxCell)DGV_Culvert[1, row]).Items[hy8.InletType - 1];
            row++;
            //
            DGV_Culvert[1, row].Value = hy8.Quota_in.ToString("N3", ci);
            row++;
            DGV_Culvert[1, row].Value = hy8.Quota_out.ToString("N3", ci);
            row++;
            DGV_Culvert[1, row].Value = hy8.Lunghezza.ToString("N3", ci);
            row++;
            // The slope is rewritten as well, so after any refresh it matches hy8.Pendenza.
            DGV_Culvert[1, row].Value = hy8.Pendenza.ToString("N6", ci);
            row++;
            DGV_Culvert[1, row].Value = hy8.Barrels.ToString();
            //
        }
        private void DGV_Culvert_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            int col = e.Cell.ColumnIndex;
            int row = e.Cell.RowIndex;

            // A state change on a label cell moves the selection to the value cell of the same
            // row, so clicking a label selects the value beside it.
            if (e.Cell.ColumnIndex == 0)
            {
                DGV_Culvert[col + 1, row].Selected = true;
            }
        }
        private void DGV_Culvert_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int col = DGV_Culvert.CurrentCell.ColumnIndex;
            int row = DGV_Culvert.CurrentCell.RowIndex;
            if (col == 1)
            {
                // The selection handler is attached only when the shape, material, configuration
                // or inlet cell (rows 2, 3, 8, 9) opens its editor.
                if (row == 2 || row == 3 || row == 8 || row == 9)
                {
                    if (e.Control is ComboBox)
                    {
                        ComboBox cb = e.Control as ComboBox;
                        // The grid reuses one editing ComboBox across combo cells, so the handler
                        // is removed before it is added, keeping a single subscription however
                        // often an editor opens.
                        cb.SelectedIndexChanged -= ComboBox_SelectedIndexChanged_Culvert;
                        cb.SelectedIndexChanged += ComboBox_SelectedIndexChanged_Culvert;
                    }
                }
            }
        }
        private void DGV_Culvert_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the name value cell reacts. It is read-only, so this dialog is its only way to
            // change.
            if (e.ColumnIndex == 1 && e.RowIndex == 0)
            {
                FormAskValue f = new FormAskValue(DGV_Culvert[e.ColumnIndex, e.RowIndex].Value.ToString());
                f.Text = diz.TrMsg("Nome del tombino");
                if (f.ShowDialog() == DialogResult.OK)
                {
                    //CONTROLLO SE ESISTE GIA' UN TOMBINO CON QUESTO NOME
                    foreach (string name in hy8.ExistingCulverts)
                    {
                        // Names are compared after ToUpper, so "T1" clashes with an existing "t1".
                        // A clash shows a message and discards the typed name.
                        if (name.ToUpper() == f.Value.ToUpper())
                        {
                            //MESSAGGIO
                            MessageBox.Show(diz.TrMsg("Esiste già un tombino con questo nome sul traciato!"), "CIVIL Design");
                            return;
                        }
                    }
                    // The grid and hy8.Nome are updated together, and only after the duplicate
                    // check passes.
                    DGV_Culvert[e.ColumnIndex, e.RowIndex].Value = f.Value;
                    hy8.Nome = f.Value;
                }
            }
        }

        private void ComboBox_Enter(object sender, EventArgs e)
        {
            
        }
        private void ComboBox_SelectedIndexChanged_Culvert(object sender, EventArgs e)
        {
            // One handler serves all four combos, so the current cell's row tells which one fired.
            // Selected index i becomes the 1-based model value i + 1, so picking the third shape
            // sets Forma 3.
            if (DGV_Culvert.CurrentCell.RowIndex == 2) //FORMA_CELL
            {
                int index = ((ComboBox)sender).SelectedIndex;

                // An unchanged choice returns before any rebuild, which also skips the Invalidate
                // at the end.
                if (hy8.Forma == index + 1)
                    return; //NO CHANGE

                hy8.Forma = index + 1;
                // Material, configuration and inlet lists depend on the shape. The old 1-based
                // indices may not exist in the new lists, so all three reset to the first entry
                // before the grid is rebuilt.
                hy8.Materiale= 1;
                hy8.Type= 1;
                hy8.InletType = 1;

                // The shape change needs the full rebuild of the material, configuration and inlet
                // lists.
                Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_FORMA);
            }
            else if (DGV_Culvert.CurrentCell.RowIndex == 3) //MATERIALE_CELL
            {
                int index = ((ComboBox)sender).SelectedIndex;

                if (hy8.Materiale == index + 1)
                    return; //NO CHANGE

                hy8.Materiale = index + 1;

                // Changing the material rewrites values only; no other list depends on it.
                Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_MATERIALE);
            }
            else if (DGV_Culvert.CurrentCell.RowIndex == 8) //TIPO_CELL
            {
                int index = ((ComboBox)sender).SelectedIndex;

                if (hy8.Type == index + 1)
                    return; //NO CHANGE

                hy8.Type = index + 1;

                // Changing the configuration rebuilds the inlet list before any dialog opens.
                Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_TIPO);

                // Broken-back configurations are followed by a modal FormBrokenBackData working on
                // the same hy8, after the grid has been refreshed.
                if (hy8.isSingleBB() || hy8.isDoubleBB())
                {
                    FormBrokenBackData f = new FormBrokenBackData(hy8, diz);
                    f.ShowDialog();
                }
            }
            else if (DGV_Culvert.CurrentCell.RowIndex == 9) //TIPO_IMBOCCO
            {
                int index = ((ComboBox)sender).SelectedIndex;

                if (hy8.InletType == index + 1)
                    return; //NO CHANGE

                // Changing the inlet type only rewrites the values.
                hy8.InletType = index + 1;

                Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_IMBOCCO);
            }
            //ELSE NO CHANGE
            DGV_Culvert.Invalidate();
        }
        private void DGV_Culvert_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Runs whenever a cell is left, edited or not, and writes each parsed value straight
            // into hy8. A failed parse sets Cancel, which keeps focus in the cell until its text
            // parses. Rows without a branch (name, combo rows, slope) pass through untouched.
            double val = 0;

            int col = e.ColumnIndex;
            int row = e.RowIndex;
            if (sender is ComboBox) return; //GESTISCO SOLO TEXT CELL CHANGED
            //
            if (col == 1)
            {
                if (row == 1) //PORTATA
                {
                    // Parsing uses ci with Float and AllowThousands, so "1,234.5" gives 1234.5 and
                    // "1,5" gives 15, not 1.5.
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Portata = val;
                    }
                    else
                    {
                        // Cancel leaves the model unchanged and the invalid text in the cell for
                        // the user to correct.
                        e.Cancel = true;
                    }
                }
                else if (row == 4) //DIAMETRO - ALTEZZA
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.D_H = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 5 && DGV_Culvert[col, row].ReadOnly == false) //LARGHEZZA
                {
                    // This branch runs only while row 5 is editable; the "-" shown for a circular
                    // barrel would fail to parse, and Cancel would then hold focus in the cell.
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.W = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 6) //SPESSORE
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Sp = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 7) //MANNING
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Manning = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 10) //QUOTA IN
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Quota_in = val;
                        // A new inlet invert is followed by reading hy8.Pendenza back into the
                        // locked slope cell, row 13, so the displayed slope follows the model.
                        DGV_Culvert[1, 13].Value = hy8.Pendenza.ToString("N6", ci);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 11) //QUOTA OUT
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Quota_out = val;
                        // The outlet invert refreshes the slope row in the same way.
                        DGV_Culvert[1, 13].Value = hy8.Pendenza.ToString("N6", ci);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 12) //LUNGHEZZA
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Lunghezza = val;
                        // The length also refreshes the slope row.
                        DGV_Culvert[1, 13].Value = hy8.Pendenza.ToString("N6", ci);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 14) //CANNE
                {
                    int val_int = 0;
                    // Barrels are parsed by int.TryParse with the current culture and integer
                    // style, so "2" is accepted and "2.0" is rejected.
                    if (int.TryParse(e.FormattedValue.ToString(), out val_int))
                    {
                        hy8.Barrels = val_int;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion
        //
        #region DGV_Site
        private void Initialize_DGV_Site()
        {
            //CLEAR
            DGV_Site.Rows.Clear();
            // The same clear-and-rebuild as the culvert grid, so a second call after an HY-8 read
            // starts from empty rows.
            DGV_Site.Refresh();
            //
            DGV_Site.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DGV_Site.MultiSelect = false;
            DGV_Site.RowHeadersVisible = false;
            DGV_Site.ColumnHeadersVisible = false;
            DGV_Site.AllowUserToAddRows = false;
            DGV_Site.AllowUserToDeleteRows = false;
            DGV_Site.AllowUserToResizeRows = false;
            //
            DataGridViewTextBoxCell cell = null;
            DataGridViewComboBoxCell cell_combo = null;

            DGV_Site.ColumnCount = 2;
            // Row layout: 0 header, 1 section type, 2 base width, 3 side slope, 4 channel slope, 5
            // Manning, 6 invert elevation, 7 header, 8 progressiva, 9 angle, 10 road elevation, 11
            // road width, 12 crest length, 13 surface. Set_DGV_Site, the validating branches and
            // the combo handler all address rows by these numbers.
            DGV_Site.RowCount = 14;

            DGV_Site.Columns[0].ReadOnly = true;

            DGV_Site.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            DGV_Site.Columns[0].Width = 175;
            DGV_Site.Columns[1].Width = DGV_Site.Width - 175;
            //
            int row = 0;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            // Header rows 0 and 7 have an empty label and a read-only title in column 1;
            // DGV_Site_CellStateChanged moves the selection past them.
            DGV_Site[0, row].Value = "";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = "SEZIONE DI VALLE";
            DGV_Site[1, row].ReadOnly = true;
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Tipo Sezione";
            //
            if (!hy8.IsHY8Custom)
            {
                //Tipo sezione
                cell_combo = new DataGridViewComboBoxCell();
                // Section type combo: the handler maps selected index i to TWsectionType i + 1.
                cell_combo.Items.AddRange(hy8.GetStrings_TAILW_SHAPES()); //Types
                DGV_Site[1, row] = cell_combo;
                DGV_Site[1, row].Value = hy8.GetChannelType(); //Value
            }
            else
            {
                cell = new DataGridViewTextBoxCell();
                DGV_Site[1, row] = cell;
                DGV_Site[1, row].Value = hy8.GetChannelType(); //Value
                // Custom models show the section type as locked text, so no combo editor opens
                // here.
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Larghezza di base [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            // The base width is editable here; Set_DGV_Site locks it for triangular and irregular
            // sections.
            DGV_Site[1, row].Value = hy8.TW_W.ToString("N3", ci);
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Pendenza scarpate [H:V]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.TW_m.ToString("N3", ci);

            // The side slope starts locked in every mode; Set_DGV_Site unlocks it unless the
            // section is rectangular or the culvert is a concrete box.
            DGV_Site[1, row].ReadOnly = true;
            DGV_Site[1, row].Style.BackColor = Color.LightGray;

            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Pendenza Canale[m/m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            // The channel slope uses six decimals, like the culvert slope.
            DGV_Site[1, row].Value = hy8.TW_slope.ToString("N6", ci);
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Manning";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.TW_Manning.ToString("N4", ci);
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Quota di fondo [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.TW_invert_elev.ToString("N3", ci);
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = "STRADA";
            DGV_Site[1, row].ReadOnly = true;
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Prog. [m] (Doppio click per editare)";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            // Progressiva (row 8) and angle (row 9) are not locked even in custom mode; row 8 can
            // also be filled by double-clicking it and picking a point.
            DGV_Site[1, row].Value = hy8.Progressiva.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Angolo [°]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.Angolo.ToString("N3", ci);
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Quota strada [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            // Road elevation and crest length are re-locked by Set_DGV_Site when the road profile
            // is not constant.
            DGV_Site[1, row].Value = hy8.RW_quota.ToString("N3", ci);
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Larghezza strada [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.RW_W.ToString("N3", ci); ;
            //
            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Lunghezza di cresta [m]";
            cell = new DataGridViewTextBoxCell();
            DGV_Site[1, row] = cell;
            DGV_Site[1, row].Value = hy8.RW_L.ToString("N3", ci);

            //Set interdette
            if (hy8.IsHY8Custom)
            {
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            cell = new DataGridViewTextBoxCell();
            DGV_Site[0, row] = cell;
            DGV_Site[0, row].Value = "Tipo Superficie";
            //
            if (!hy8.IsHY8Custom)
            {
                //Superficie
                cell_combo = new DataGridViewComboBoxCell();
                // Road surface combo: the handler maps index i to RW_Surface i + 1.
                cell_combo.Items.AddRange(hy8.GetStrings_ROAD_SURFACE()); //Materials
                DGV_Site[1, row] = cell_combo;
                DGV_Site[1, row].Value = hy8.GetRoadSurface(); //Value
            }
            else
            {
                cell = new DataGridViewTextBoxCell();
                DGV_Site[1, row] = cell;
                // In custom mode the surface cell holds a translated note instead of a list.
                DGV_Site[1, row].Value = diz.TrMsg("Fare riferimento ad HY-8");//Value
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            //
            for (int i = 0; i < DGV_Site.RowCount; i++)
            {
                // Header rows get grey on both cells and a centred title; every other row greys
                // only its label.
                if (i == 0 || i == 7)
                {
                    DGV_Site[0, i].Style.BackColor = Color.LightGray;
                    DGV_Site[1, i].Style.BackColor = Color.LightGray;
                    DGV_Site[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                    DGV_Site[0, i].Style.BackColor = Color.LightGray;
            }
            // The initial selection lands on the base width value, row 2.
            DGV_Site[1, 2].Selected = true;
        }
        private void Set_DGV_Site(SITE_CHANGED_FROM changedFrom)
        {
            // Rewrites column 1 from hy8 and locks the cells that do not apply to the current
            // section type, culvert shape or road profile. Locked cells show "-", and
            // DGV_Site_CellValidating skips rows 2, 3, 5, 10 and 12 while they are read-only.
            int row = 0; //[0]: 2 STRINGHE VUOTE

            row++; //1 - TIPO SEZIONE
            DGV_Site[1, row].Value = hy8.GetChannelType();

            row++;
            // Triangular and irregular sections have no single base width, so the cell is locked with "-".
            if (hy8.TWsectionType == (int)CulvertHY8.CHANNEL_TYPE.TRIANG || hy8.TWsectionType == (int)CulvertHY8.CHANNEL_TYPE.IRREG)
            {
                // Triangular and irregular sections take no base width, so "-" is shown and the
                // cell is locked.
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            else
            {
                DGV_Site[1, row].Value = hy8.TW_W.ToString("N3", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }

            row++;
            // The side slope is locked for a rectangular section or a concrete box culvert. Forma
            // is read here, so this lock is decided again each time Set_DGV_Site runs.
            if (hy8.TWsectionType == (int)CulvertHY8.CHANNEL_TYPE.RECT || hy8.Forma == (int)CulvertHY8.CULVERT_SHAPE.CONCRETE_BOX)
            {
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            else
            {
                DGV_Site[1, row].Value = hy8.TW_m.ToString("N3", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }

            row++;
            // The channel slope stays editable for every section type.
            DGV_Site[1, row].Value = hy8.TW_slope.ToString("N6", ci);

            row++;
            // Manning and invert are locked for an irregular section (its points carry them).
            if (hy8.TWsectionType == (int)CulvertHY8.CHANNEL_TYPE.IRREG)
            {
                // An irregular section shows "-" for Manning and for the invert elevation.
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            else
            {
                DGV_Site[1, row].Value = hy8.TW_Manning.ToString("N4", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }

            row++;
            if (hy8.TWsectionType == (int)CulvertHY8.CHANNEL_TYPE.IRREG)
            {
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            else
            {
                DGV_Site[1, row].Value = hy8.TW_invert_elev.ToString("N3", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }
            //
            row++; //"STRADA"
            row++;
            // Row 8, the progressiva, is rewritten from hy8 whether it was typed or picked.
            DGV_Site[1, row].Value = hy8.Progressiva.ToString("N3", ci);
            row++;
            DGV_Site[1, row].Value = hy8.Angolo.ToString("N3", ci);
            row++;
            // Road elevation and crest length are editable only for a constant road profile.
            if (hy8.RW_profilo == (int)CulvertHY8.ROADWAY_PROFILE.CONSTANT)
            {
                // A constant road profile makes road elevation and crest length editable; any
                // other profile locks both with "-".
                DGV_Site[1, row].Value = hy8.RW_quota.ToString("N3", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }
            else
            {
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            // The road width stays editable for every profile.
            DGV_Site[1, row].Value = hy8.RW_W.ToString("N3", ci);
            row++;
            if (hy8.RW_profilo == (int)CulvertHY8.ROADWAY_PROFILE.CONSTANT)
            {
                DGV_Site[1, row].Value = hy8.RW_L.ToString("N3", ci);
                DGV_Site[1, row].ReadOnly = false;
                DGV_Site[1, row].Style.BackColor = SystemColors.Window;
            }
            else
            {
                DGV_Site[1, row].Value = "-";
                DGV_Site[1, row].ReadOnly = true;
                DGV_Site[1, row].Style.BackColor = Color.LightGray;
            }
            row++;
            DGV_Site[1, row].Value = hy8.GetRoadSurface();
            //
        }
        private void DGV_Site_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Aggancio l'evento SelectedIndexChanged
            int col = DGV_Site.CurrentCell.ColumnIndex;
            int row = DGV_Site.CurrentCell.RowIndex;
            if (col == 1)
            {
                // Only section type (row 1) and surface (row 13) are combos in this grid.
                if (row == 1 || row == 13)
                {
                    if (e.Control is ComboBox)
                    {
                        ComboBox cb = e.Control as ComboBox;
                        // Removing before adding keeps a single subscription on the reused combo
                        // editor.
                        cb.SelectedIndexChanged -= ComboBox_SelectedIndexChanged_Site;
                        cb.SelectedIndexChanged += ComboBox_SelectedIndexChanged_Site;
                    }
                }
            }
        }
        private void ComboBox_SelectedIndexChanged_Site(object sender, EventArgs e)
        {
            // A section type change stores index + 1 and reruns Set_DGV_Site, which re-locks the
            // dependent rows. Picking an irregular section, for example, turns rows 2, 5 and 6
            // into locked "-" cells.
            if (DGV_Site.CurrentCell.RowIndex == 1)
            {
                int index = ((ComboBox)sender).SelectedIndex;

                if (hy8.TWsectionType == index + 1)
                    return; //NO CHANGE

                // The new type is stored before Set_DGV_Site runs, because that method reads
                // TWsectionType to decide the locks.
                hy8.TWsectionType = index + 1;

                Set_DGV_Site(SITE_CHANGED_FROM.COMBOBOX_FORMA);
            }
            else if (DGV_Site.CurrentCell.RowIndex == 13)
            {
                int index = ((ComboBox)sender).SelectedIndex;

                if (hy8.RW_Surface == index + 1)
                    return; //NO CHANGE

                hy8.RW_Surface = index + 1;

                // A surface change only rewrites the values.
                Set_DGV_Site(SITE_CHANGED_FROM.COMBO_SUPERFICIE);
            }
            //ELSE NO CHANGE
            DGV_Site.Invalidate();
        }
        private void DGV_Site_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Follows the same pattern as the culvert grid: each text row writes its parsed value
            // into hy8, and a failed parse sets Cancel.
            double val = 0;

            int col = e.ColumnIndex;
            int row = e.RowIndex;
            //
            if (sender is ComboBox) return; //────────────GESTISCO SOLO TEXT CELL CHANGED────────
            //

            if (col == 1)
            {
                if (row == 2 && DGV_Site[col, row].ReadOnly == false) //LARGHEZZA DI BASE
                {
                    // Parsing uses ci, so "2,500.75" reads as 2500.75 whatever the user's locale.
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.TW_W = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 3 && DGV_Site[col, row].ReadOnly == false) //PENDENZA SCARPATE
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.TW_m = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 4) //PENDENZA CANALE
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.TW_slope = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 5 && DGV_Site[col, row].ReadOnly == false) //MANNING
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.TW_Manning = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 6) //QUOTA FONDO
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.TW_invert_elev = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 8) //PROGRESSIVA
                {
                    // Right after a point pick the flag is set, so this one validation keeps the
                    // picked value rather than re-parsing the cell text, then clears the flag.
                    // Later validations parse normally.
                    if (!dbclickprog)
                    {
                        if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                        {
                            hy8.Progressiva = val;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        dbclickprog = false;
                    }
                }
                else if (row == 9) //ANGOLO
                {
                    // The angle is parsed as a plain number; no range is enforced here.
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.Angolo = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 10 && DGV_Site[col, row].ReadOnly == false) //QUOTA STRADA
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.RW_quota = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 11) //LARGHEZZA STRADA
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.RW_W = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (row == 12 && DGV_Site[col, row].ReadOnly == false) //LARGHEZZA CRESTA
                {
                    if (double.TryParse(e.FormattedValue.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, ci, out val))
                    {
                        hy8.RW_L = val;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

        }
        private void DGV_Site_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the progressiva value starts a point pick in the drawing. The main
            // window is enabled and activated and this form is hidden while the pick runs; then
            // the form returns and the main window is disabled again.
            if (e.ColumnIndex == 1 && e.RowIndex == 8) //PROGRESSIVA
            {
                _EnableMainWindow(true);
                _SetActiveMainWindow();
                // The form is hidden, not closed, so the grids and hy8 keep their state during the
                // pick.
                this.Visible = false;
                Point3DMgd p_mouse = null;
                // Only a GetPoint result above zero counts as a picked point; otherwise nothing
                // changes and the form simply reappears.
                if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("Seleziona punto: "), out p_mouse) > 0)
                {
                    double progr_punto = 0;
                    // The alignment converts the picked point into its progressiva, which is
                    // written to both the cell and hy8.
                    trac.getDatiSuPunto(p_mouse, ref progr_punto);

                    DGV_Site[e.ColumnIndex, e.RowIndex].Value = progr_punto.ToString("N3", ci);
                    hy8.Progressiva = progr_punto;
                    dbclickprog = true;
                }
                // Showing the form again and disabling the main window restores the state from
                // before the pick.
                this.Visible = true;
                _EnableMainWindow(false);
                DGV_Site[1, 9].Selected = true;
            }
        }
        private void DGV_Site_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // A label cell hands the selection to the value beside it.
            if (e.Cell.ColumnIndex == 0)
                DGV_Site[e.Cell.ColumnIndex + 1, e.Cell.RowIndex].Selected = true;
            else if (e.Cell.ColumnIndex == 1)
            {
                // A header title in row 0 or 7 hands the selection to the row below; clicking the
                // road header, for example, selects the progressiva in row 8.
                if (e.Cell.RowIndex == 0 || e.Cell.RowIndex == 7)
                    DGV_Site[e.Cell.ColumnIndex, e.Cell.RowIndex + 1].Selected = true;
            }
        }
        #endregion
        //
        #region EVENTI
        private void DGV_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a combo cell sends F2, which begins editing at once. The combo editor is
            // then shown, and EditingControlShowing attaches the SelectedIndexChanged handler.
            if (((DataGridView)sender).CurrentCell.EditType == typeof(DataGridViewComboBoxEditingControl))
            {
                SendKeys.Send("{F2}");

            }
        }
        //
        private void FormMain_FormClosing(object sender, EventArgs e)
        {
            //Write settings
            SettingsSerializer.WriteXML(settings, settingsFile);
        }
        //
        private void toolStripButtonFolder_Click(object sender, EventArgs e)
        {
            // The HY-8 working folder is held in hy8.FolderHY8, not in settings.
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.Description = "Modifica cartella di lavoro...";
            //
            if (hy8.FolderHY8 != "")
                f.SelectedPath = hy8.FolderHY8;
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The folder changes only when the dialog returns OK.
                hy8.FolderHY8 = f.SelectedPath;
            }
            // The label is refreshed even on cancel, so it always shows the current hy8.FolderHY8.
            toolStripLabelPath.Text = hy8.FolderHY8;
        }
        private void b_save_Click(object sender, EventArgs e)
        {
            //Nome
            if ((String)DGV_Culvert[1, 0].Value == String.Empty)
            {
                // An empty name cell blocks the save. The check reads the grid cell, which the
                // double-click editor keeps equal to hy8.Nome.
                MessageBox.Show(null, "Definire un nome per il tombino!", "CIVIL Design");
                return;
            }
            //Progressiva
            //Controllo se PROG è un valore valido sul traciato
            if (!hy8.IsValidProg())
            {
                // IsValidProg is the model's check of the progressiva; an invalid value stops the
                // save before any file is written.
                MessageBox.Show(null, "Definire una progressiva valida per il tombino!", "CIVIL Design");
                return;
            }
            //
            if (!hy8.IsHY8Custom)
            {
                //Genero file hy8
                HY8_IO hy8_io = new HY8_IO(settings.Hy8_exe_path, hy8);

                // A WriteHy8 result of 0 counts as failure: the translated Error is shown, and the
                // form stays open with nothing drawn. Custom models skip the write and go straight
                // to drawing.
                if (hy8_io.WriteHy8() == 0)
                {
                    MessageBox.Show(diz.TrMsg(hy8_io.Error), diz.TrMsg("Errore"));
                    return;
                }
            }
            //Riproduco blocco
            this.DisegnaCulvert();

            // Closing raises FormMain_FormClosing, which writes the settings file.
            this.Close();
        }
        private void b_settings_Click(object sender, EventArgs e)
        {
            // FormSettings receives the same Settings instance that HY8_IO, the drawing and the
            // close handler use.
            FormSettings f = new FormSettings(settings, diz);
            f.ShowDialog();
        }
        private void b_LaunchHY8_Click(object sender, EventArgs e)
        {
            //Nome
            if ((String)DGV_Culvert[1, 0].Value == String.Empty)
            {
                // The name check matches the save button, because the HY-8 file is written from
                // the same model.
                MessageBox.Show(null, "Definire un nome per il tombino!", "CIVIL Design");
                return;
            }
            //
            HY8_IO hy8_io = new HY8_IO(settings.Hy8_exe_path, hy8);
            //
            if (!hy8.IsHY8Custom)
            {
                //Generiamo file (in cartella Hy8 dell utente)
                if (hy8_io.WriteHy8() == 0)
                {
                    MessageBox.Show(diz.TrMsg(hy8_io.Error), diz.TrMsg("Errore"));
                    return;
                }
            }
            //Lancio
            FormLaunchHy8 f = new FormLaunchHy8(hy8_io, diz);
            // The steps run in order: write the file (non-custom models only), launch HY-8, then
            // wait on the modal FormLaunchHy8. Any step returning 0 shows the translated Error and
            // stops.
            if (hy8_io.LaunchHY8() == 0)
            {
                MessageBox.Show(diz.TrMsg(hy8_io.Error), diz.TrMsg("Errore"));
                return;
            }
            // Only an OK from the wait dialog leads to reading the file back.
            if (f.ShowDialog() == DialogResult.OK)
            {
                // A failed read leaves the grids as they were.
                if (hy8_io.ReadHy8() == 0)
                {
                    MessageBox.Show(diz.TrMsg(hy8_io.Error), diz.TrMsg("Errore"));
                    return;
                }
                // Both grids are rebuilt from scratch so they reflect hy8 after the read.
                // Initialize_* also re-decides cell types and locks from IsHY8Custom as it stands
                // now.
                Initialize_DGV_Culvert();
                Initialize_DGV_Site();
                //
                if (!hy8.IsHY8Custom)
                {
                    // As in the constructor, the Set_* passes run only for non-custom models.
                    this.Set_DGV_Site(SITE_CHANGED_FROM.NONE);
                    this.Set_DGV_Culvert(CULVERT_CHANGED_FROM.COMBOBOX_FORMA);
                }
            }
        }
        #endregion
        //
        #region HY8
        private void DisegnaCulvert()
        {
            // Turns hy8.Progressiva back into a position on the alignment and draws the culvert
            // block there, using the QuavaLio folder and the settings.
            if (hy8 != null)
            {
                Point3DMgd p_ins = new Point3DMgd();
                IPoint3DMgd p_aux = null;
                double angolo = 0;
                double dato_aux = 0;
                // getDatiAProg receives p_ins for the insertion point and angolo by reference for
                // the direction at that progressiva.
                trac.getDatiAProg(hy8.Progressiva, p_ins, ref angolo, p_aux, ref dato_aux);
                // The block is drawn at p_ins with rotation angolo.
                hy8.DisegnaBloccoCulvert(mainfolder, settings, p_ins, angolo);
            }
        }
        /// <summary>
        /// Callers pass the site combo that changed, or NONE from the constructor and after an HY-8
        /// read.
        /// </summary>
        public enum SITE_CHANGED_FROM
        {
            COMBOBOX_FORMA = 0,
            COMBO_SUPERFICIE = 1,
            NONE = 2
        }
        /// <summary>
        /// COMBOBOX_FORMA rebuilds the material, configuration and inlet lists; COMBOBOX_TIPO
        /// rebuilds the inlet list; COMBOBOX_FORMA and COMBOBOX_MATERIALE read the material with
        /// GetMateriale(true). The other values only rewrite values.
        /// </summary>
        public enum CULVERT_CHANGED_FROM
        {
            COMBOBOX_FORMA = 0,
            COMBOBOX_MATERIALE = 1,
            COMBOBOX_TIPO = 2,
            COMBOBOX_IMBOCCO = 3,
            NONE = 4
        }
        #endregion
        //
        private void _SetActiveMainWindow()
        {
            // Activates the current process's main window, found through MainWindowHandle, before
            // the point pick.
            IntPtr MainhWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            SetActiveWindow(MainhWnd);
        }
        private void _EnableMainWindow(bool enable)
        {
            // Enables or disables input to the same main window; the pick enables it first and
            // disables it again afterwards.
            IntPtr MainhWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            EnableWindow(MainhWnd, enable);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Both grids share DGV_CellEnter, attached here at load rather than in
            // InitializeComponent.
            DGV_Site.CellEnter += new DataGridViewCellEventHandler(DGV_CellEnter);
            DGV_Culvert.CellEnter += new DataGridViewCellEventHandler(DGV_CellEnter);
        }
    }
}
