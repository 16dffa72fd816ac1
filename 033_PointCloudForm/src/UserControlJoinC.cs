/*
 * Shows pairs of matching points from two point clouds in a grid, one origin and one destination
 * per row, each with a use flag, a weight, residuals and a hidden id. The two calculate buttons
 * send the checked rows through PrepareRotraList to an external RotoTrasla solver, which fills
 * _rotra_matrix. InsertDifferences then writes the per-row residuals and their root mean squares,
 * and the apply button passes the 16 matrix values to CSetter for the origin model. _res carries
 * the result from a calculation to the apply step: apply works only while it is 1, so a successful
 * calculation must come first, and each apply resets it. The save methods clear the point lists of
 * the Registration and rebuild them from the grid before writing it as XML. They read _txtbox,
 * which only the two-argument constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Cell indices used throughout follow the column order in InitializeComponent: 0 row number, 1
    /// use checkbox, 2 weight, 3 origin name, 4–6 origin X/Y/Z, 7 destination name, 8–10
    /// destination X/Y/Z, 11–13 Dx/Dy/Dz residuals, 14 hidden internal_id.
    /// </summary>
    public class UserControlJoinC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Translator for "PointCloudInterface.dll"; its TrMsg is applied to every caption and
        /// message the control shows.
        /// </summary>
        private IDizionarioMgd _diz;
        /// <summary>
        /// Index into _reg.PcDatas of the cloud that supplies the destination columns; the
        /// two-argument constructor sets it and _index_fromOrig to 0 and 1 in some order, and the
        /// parameterless constructor leaves both at 0.
        /// </summary>
        private int _index_todest;
        private int _index_fromOrig;
        /// <summary>
        /// Toolbar text box holding the registration name; the save methods require it to be
        /// non-empty and write the chosen file name back into it.
        /// </summary>
        private ToolStripTextBox _txtbox;
        /// <summary>
        /// Each calculation replaces this list before calling the solver, whether or not that call
        /// succeeds, so a non-null value alone does not mean a usable matrix; _res tells that.
        /// </summary>
        private System.Collections.ArrayList _rotra_matrix;
        /// <summary>
        /// Result code of the last calculation: 1 means success and enables applying. It is set to
        /// 0 when the point list can't be prepared and after each apply.
        /// </summary>
        private int _res;
        private Registration _reg;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView2;
        private Button button_rotra3D;
        private Button button_applyrotra3D;
        private SaveFileDialog saveFileDialog1;
        private Label label_dualpoints;
        private Button button_rotra2D;
        private Button button_viewmat;

        public Registration Reg
        {
            get { return _reg; }
            set { _reg = value; }
        }

        
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewCheckBoxColumn Column3;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn internal_id;
        private Label label_stddevx;
        private Label label_stddevy;
        private Label label_stddevz;
        private TextBox textBox_stddevx;
        private TextBox textBox_stddevy;
        private TextBox textBox_stddevz;
        private Label label_stddev;
        private TextBox textBox_stddev;

        /// <summary>
        /// Next value for the hidden id in column 14; it grows by one each time a row is given an
        /// id, so ids stay unique but need not be contiguous. InsertDifferences matches solver
        /// output to rows by this id, which still works after the user sorts the grid.
        /// </summary>
        private int _internalRowCounter = 1;
   
        //Initializaton in case of new point cloud interface
        public UserControlJoinC()
        {
            this.InitializeComponent();
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();

            // Copying leaves out headers, so a block copied from this grid pastes back through
            // PasteClipboardValue cell for cell, without a header line being pasted as data.
            this.dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            button_applyrotra3D.Enabled = true;
           
        }

        //initialization in case of previous stored poiont clouds
        public UserControlJoinC(Registration reg, ToolStripTextBox txtbox)
        {
            this.InitializeComponent();

            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();

            this.dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

           _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            _reg = reg;
            _txtbox = txtbox;
            
            button_applyrotra3D.Enabled = true;

            // The entry flagged IsDest == 1 fills the destination columns and the other fills the
            // origin columns; any other value on entry 0 makes entry 0 the origin. PcDatas must
            // hold at least two JoinData entries.
            if ((_reg.PcDatas[0] as JoinData).IsDest == 1)
            {
                _index_todest = 0;
                _index_fromOrig = 1;
            }
            else
            {
                _index_todest = 1;
                _index_fromOrig = 0;
            }

            // Only as many rows as the shorter list are shown. For example, with 5 origin and 4
            // destination points the grid gets 4 rows, and the fifth origin point is not written
            // back by the next save, because saving clears and rebuilds both lists from the grid.
            int min = 0;
            if ((_reg.PcDatas[0] as JoinData).Pts.Count <= (_reg.PcDatas[1] as JoinData).Pts.Count)
            {
                min = (_reg.PcDatas[0] as JoinData).Pts.Count;
            }
            else
            {
                min = (_reg.PcDatas[1] as JoinData).Pts.Count;
            }

            int index = 0;

            for (int i = 0; i < min; i++)
            {
                System.Collections.ArrayList pt_orgi =
                  (_reg.PcDatas[_index_fromOrig] as JoinData).Pts; //ptorigin
                System.Collections.ArrayList pt_dest =
                  (_reg.PcDatas[_index_todest] as JoinData).Pts; //ptdest

                // Column 0 shows a 0-based position while column 14 takes the running id starting
                // at 1. Dx/Dy/Dz start at 0 until a calculation fills them, and the coordinates
                // are placed as the point values themselves, to be parsed later by
                // PrepareRotraList.
                this.dataGridView2.Rows.Add(new object[] { index.ToString(), //inserisco solo l'indice
                    (pt_orgi[i] as PointData).Useinrotra, (pt_orgi[i] as PointData).Weight,
                    (pt_orgi[i] as PointData).Name,
                    (pt_orgi[i] as PointData).X,
                    (pt_orgi[i] as PointData).Y,
                    (pt_orgi[i] as PointData).Z,
                    (pt_dest[i] as PointData).Name,
                    (pt_dest[i] as PointData).X,
                    (pt_dest[i] as PointData).Y,
                    (pt_dest[i] as PointData).Z,
                    0, 0, 0, //non li conosco
                    _internalRowCounter //incremental id

                });
                index++;

                _internalRowCounter++;
            }

        }


        /// <summary>
        /// The design-time texts set in InitializeComponent serve as lookup keys, so this must run
        /// after InitializeComponent and before any text is changed.
        /// </summary>
        private void translate()
        {
            button_applyrotra3D.Text = _diz.TrMsg(button_applyrotra3D.Text);
            button_rotra2D.Text = _diz.TrMsg(button_rotra2D.Text);
            button_rotra3D.Text = _diz.TrMsg(button_rotra3D.Text);
            button_viewmat.Text = _diz.TrMsg(button_viewmat.Text);

            Column1.HeaderText = _diz.TrMsg(Column1.HeaderText);
            Column10.HeaderText = _diz.TrMsg(Column10.HeaderText);
            Column11.HeaderText = _diz.TrMsg(Column11.HeaderText);
            Column12.HeaderText = _diz.TrMsg(Column12.HeaderText);
            Column13.HeaderText = _diz.TrMsg(Column13.HeaderText);
            Column14.HeaderText = _diz.TrMsg(Column14.HeaderText);
            Column2.HeaderText = _diz.TrMsg(Column2.HeaderText);
            Column3.HeaderText = _diz.TrMsg(Column3.HeaderText);
            Column4.HeaderText = _diz.TrMsg(Column4.HeaderText);
            Column5.HeaderText = _diz.TrMsg(Column5.HeaderText);
            Column6.HeaderText = _diz.TrMsg(Column6.HeaderText);
            Column7.HeaderText = _diz.TrMsg(Column7.HeaderText);
            Column8.HeaderText = _diz.TrMsg(Column8.HeaderText);
            Column9.HeaderText = _diz.TrMsg(Column9.HeaderText);
            label_stddev.Text = _diz.TrMsg(label_stddev.Text);
            label_stddevx.Text = _diz.TrMsg(label_stddevx.Text);
            label_stddevy.Text = _diz.TrMsg(label_stddevy.Text);
            label_stddevz.Text = _diz.TrMsg(label_stddevz.Text);
            label_dualpoints.Text = _diz.TrMsg(label_dualpoints.Text);
        }

        /// <summary>
        /// Every non-new row, checked or not, must have cells 1, 2, 4–6 and 8–10 set, or nothing is
        /// computed. Name cells may be null. Only checked rows go into pt_list. A checked row whose
        /// coordinate fails to parse (an emptied cell, "12.5.3") also stops it, with the same message.
        /// </summary>
        private bool PrepareRotraList(ref System.Collections.ArrayList pt_list)
        {
            // Every data row is checked for completeness, so an incomplete unchecked row also
            // blocks the calculation.
            for (int i = 0; i < dataGridView2.RowCount; i++)
            {
                if (!this.dataGridView2.Rows[i].IsNewRow)
                {

                    //controlli compatibilità
                    if (this.dataGridView2.Rows[i].Cells[1].Value == null ||
                        this.dataGridView2.Rows[i].Cells[2].Value == null ||
                        this.dataGridView2.Rows[i].Cells[4].Value == null ||
                        this.dataGridView2.Rows[i].Cells[5].Value == null ||
                        this.dataGridView2.Rows[i].Cells[6].Value == null ||
                        this.dataGridView2.Rows[i].Cells[8].Value == null ||
                        this.dataGridView2.Rows[i].Cells[9].Value == null ||
                        this.dataGridView2.Rows[i].Cells[10].Value == null

                        )
                    {
                        System.Windows.Forms.MessageBox.Show(
                            _diz.TrMsg("Dati di calcolo non completi. Matrice non calcolata."), "PointCloud join");

                        return false;


                    }

                    // Only a cell holding the boolean true counts; PasteClipboardValue converts
                    // pasted "True"/"false" text into booleans for this column.
                    if (this.dataGridView2.Rows[i].Cells[1].Value.Equals(true))
                    {
                        PointCloudRotoTransla.JoinPtData jdata =
                            new PointCloudRotoTransla.JoinPtData();

                        // Cell 14 must hold a value, which the constructor, the paste code or
                        // RowEnter gives each row. If it doesn't parse, _id stays 0 and
                        // InsertDifferences finds no row for this point.
                        int.TryParse(this.dataGridView2.Rows[i].Cells[14].Value.ToString(), out jdata._id);


                        double val = 0;
                        // A weight that doesn't parse is left at 0 and so is caught by the check
                        // below. For example, "abc" or "-2" shows the message, and the weight
                        // becomes 1.0 in both the list and the grid; the calculation goes on.
                        Double.TryParse(this.dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        // 010516 no-negative weights
                        if (val <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Peso: valori ammissibili > 0"),
                                "PointCloud join");
                            val = 1.0;
                            this.dataGridView2.Rows[i].Cells[2].Value = 1.0;
                                
                        }

                        jdata._weight = val;


                        // val is reused for each axis, and ok collects all six results, so one
                        // failed parse aborts the whole list. Parsing uses the current culture, so
                        // whether "12,5" or "12.5" is accepted depends on the system settings.
                        bool ok = Double.TryParse(this.dataGridView2.Rows[i].Cells[4].Value.ToString(), out val);
                        jdata._orx = val;
                        ok &= Double.TryParse(this.dataGridView2.Rows[i].Cells[5].Value.ToString(), out val);
                        jdata._ory = val;
                        ok &= Double.TryParse(this.dataGridView2.Rows[i].Cells[6].Value.ToString(), out val);
                        jdata._orz = val;
                        ok &= Double.TryParse(this.dataGridView2.Rows[i].Cells[8].Value.ToString(), out val);
                        jdata._dex = val;
                        ok &= Double.TryParse(this.dataGridView2.Rows[i].Cells[9].Value.ToString(), out val);
                        jdata._dey = val;
                        ok &= Double.TryParse(this.dataGridView2.Rows[i].Cells[10].Value.ToString(), out val);
                        jdata._dez = val;
                        if (!ok)
                        {
                            System.Windows.Forms.MessageBox.Show(
                                _diz.TrMsg("Dati di calcolo non completi. Matrice non calcolata."), "PointCloud join");
                            return false;
                        }


                        // The same object is later read back by InsertDifferences for its
                        // _dix/_diy/_diz after the solver has run.
                        pt_list.Add(jdata);
                    }
                }

            }

             //controlli compatibilità
            if ( (pt_list.Count >= 3)  )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called only after PrepareRotraList succeeded, which guarantees that cell 1 of every data
        /// row is non-null. Checked rows get their residuals by id lookup in pt_list, and unchecked
        /// rows are blanked. Each per-axis value is sqrt(sum of squares / num), and the total is
        /// sqrt((sx+sy+sz)/num). For residuals (3,0,0) and (0,4,0): X = sqrt(9/2) = 2.1213203, Y =
        /// sqrt(16/2) = 2.8284271, Z = 0, total = sqrt(25/2) = 3.5355339. The result is always
        /// true.
        /// </summary>
        private bool InsertDifferences(System.Collections.ArrayList pt_list)
        {
            int num = 0;

            double val2x = 0;
            double val2y = 0;
            double val2z = 0;
        
            for (int i = 0; i < dataGridView2.RowCount; i++)
            {
                if (!this.dataGridView2.Rows[i].IsNewRow)
                {
                    int id = -1;

                    int.TryParse(this.dataGridView2.Rows[i].Cells[14].Value.ToString(), out id);


                    if (this.dataGridView2.Rows[i].Cells[1].Value.Equals(true))
                    {
                        PointCloudRotoTransla.JoinPtData jdata = null;
                        //cerco id giusto in lista punti
                        foreach (PointCloudRotoTransla.JoinPtData ptdata in pt_list)
                        {
                            // Ids are unique per row, so the first match is the only one.
                            if (ptdata._id == id)
                            {
                                jdata = ptdata;
                                break;
                            }
                        }

                        // A checked row with no matching point keeps its previous residual text
                        // and is left out of num.
                        if (jdata != null)
                        {
                            this.dataGridView2.Rows[i].Cells[11].Value = jdata._dix.ToString();
                            this.dataGridView2.Rows[i].Cells[12].Value = jdata._diy.ToString();
                            this.dataGridView2.Rows[i].Cells[13].Value = jdata._diz.ToString();

                            num++;
                            val2x += jdata._dix*jdata._dix;
                            val2y += jdata._diy*jdata._diy;
                            val2z += jdata._diz*jdata._diz;
                        }
                    }
                    else
                    {
                        // Unchecked rows are cleared so that residuals from an earlier run don't
                        // stay next to points that took no part in this one.
                        this.dataGridView2.Rows[i].Cells[11].Value = "";
                        this.dataGridView2.Rows[i].Cells[12].Value = "";
                        this.dataGridView2.Rows[i].Cells[13].Value = "";
                    }

                }

            }

            // With no matched rows the division is skipped and all four boxes are emptied; the N7
            // format gives seven decimals with group separators.
            if (num > 0)
            {
                double val2 = Math.Sqrt((val2x + val2y + val2z)/num);


                val2x = Math.Sqrt( val2x/num);
                textBox_stddevx.Text = String.Format("{0:N7}",val2x);

                val2y = Math.Sqrt(val2y / num);
                textBox_stddevy.Text = String.Format("{0:N7}",val2y);

                val2z = Math.Sqrt(val2z / num);
                textBox_stddevz.Text = String.Format("{0:N7}",val2z);

                textBox_stddev.Text = String.Format("{0:N7}",val2);
            }
            else
            {
                textBox_stddevx.Text = "";
                textBox_stddevy.Text = "";
                textBox_stddevz.Text = "";
                textBox_stddev.Text = "";

            }
            return true;

        }

 
        /// <summary>
        /// Nothing at all happens when the toolbar name is empty. Otherwise the point lists are
        /// rebuilt from the grid before the dialog opens, so cancelling leaves _reg changed in
        /// memory but unsaved, with Register_name set to the toolbar text.
        /// </summary>
        public void SaveAsRegistration()
        {
            if (_txtbox.Text.Length>0)
            {

                //pulisco la registrazione
                for (int j = 0; j < _reg.PcDatas.Count; j++)
                {
                    (_reg.PcDatas[j] as JoinData).Pts.Clear();
                }


                 // Each data row yields one origin point and one destination point at the same
                 // list position, so both lists stay the same length as the grid.
                 for (int i = 0; i < dataGridView2.RowCount; i++)
                {
                    if (!this.dataGridView2.Rows[i].IsNewRow)
                    {

                        PointData pt_dest = new PointData();
                        PointData pt_orgi = new PointData();

                        // Compared as text without regard to case, so both a boolean true and
                        // pasted "true" count; an empty cell gives "" and so false.
                        pt_orgi.Useinrotra = String.Equals(Convert.ToString(dataGridView2.Rows[i].Cells[1].Value), bool.TrueString, StringComparison.OrdinalIgnoreCase);
                        double val = 0;
                        // A weight that doesn't parse is saved as 0; origin and destination share
                        // the same weight and use flag.
                        Double.TryParse(this.dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        pt_orgi.Weight = val;
                        // Names and coordinates are stored as the cell text without parsing, so a
                        // value is saved exactly as typed.
                        pt_orgi.Name = (string) dataGridView2.Rows[i].Cells[3].Value;
                        pt_orgi.X = (string) this.dataGridView2.Rows[i].Cells[4].Value;
                        pt_orgi.Y = (string) this.dataGridView2.Rows[i].Cells[5].Value;
                        pt_orgi.Z = (string) this.dataGridView2.Rows[i].Cells[6].Value;

                        (_reg.PcDatas[_index_fromOrig] as JoinData).Pts.Add(pt_orgi);


                        pt_dest.Useinrotra = pt_orgi.Useinrotra;
                        pt_dest.Weight = val;
                        pt_dest.Name = (string) dataGridView2.Rows[i].Cells[7].Value;
                        pt_dest.X = (string) this.dataGridView2.Rows[i].Cells[8].Value;
                        pt_dest.Y = (string) this.dataGridView2.Rows[i].Cells[9].Value;
                        pt_dest.Z = (string) this.dataGridView2.Rows[i].Cells[10].Value;


                        (_reg.PcDatas[_index_todest] as JoinData).Pts.Add(pt_dest);
                    }

                }

                _reg.Register_name = _txtbox.Text;
                saveFileDialog1.Filter = "XML Files (*.xml)|*.XML";
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.InitialDirectory =  _reg.Register_fullpath; //050315 #343 memorizza la dir
                saveFileDialog1.FileName = _txtbox.Text;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    // The bare name goes to Register_name and the toolbar, while the full path is
                    // kept so that SaveRegistration can later write without asking.
                    string filename =
                         Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                    _reg.Register_name = filename;
                    _reg.Register_fullpath = saveFileDialog1.FileName;
                    _txtbox.Text = filename; //aggiorna la scritta sulla toolbar
                    ObjectXMLSerializer<Registration>.Save(this._reg,
                                                                    saveFileDialog1.FileName); //salva su file tutta la registrazione
                    _reg.IsModified = true;
                }
             }
        }

        /// <summary>
        /// Requires a non-empty toolbar name, or only a message is shown.
        /// </summary>
        public void SaveRegistration()
        {
            if (_txtbox.Text.Length>0)
            {

                // The dialog is used when no file has been chosen yet, or when the toolbar name no
                // longer matches the stored one. For example, renaming "A" to "B" in the toolbar
                // asks for a new file instead of overwriting A's.
                if ((_reg.Register_fullpath == null) || (_txtbox.Text != _reg.Register_name))
                {
                    SaveAsRegistration();
                    return;
                }

               //pulisco la registrazione
                for (int j = 0; j < _reg.PcDatas.Count; j++)
                {
                    (_reg.PcDatas[j] as JoinData).Pts.Clear();
                }


                // Same rebuild as in SaveAsRegistration; the file is then written straight to
                // Register_fullpath.
                for (int i = 0; i < dataGridView2.RowCount; i++)
                {
                    if (!this.dataGridView2.Rows[i].IsNewRow)
                    {

                        PointData pt_dest = new PointData();
                        PointData pt_orgi = new PointData();

                        pt_orgi.Useinrotra = String.Equals(Convert.ToString(dataGridView2.Rows[i].Cells[1].Value), bool.TrueString, StringComparison.OrdinalIgnoreCase);
                        double val = 0;
                        Double.TryParse(this.dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        pt_orgi.Weight = val;
                        pt_orgi.Name = (string) dataGridView2.Rows[i].Cells[3].Value;
                        pt_orgi.X = (string) this.dataGridView2.Rows[i].Cells[4].Value;
                        pt_orgi.Y = (string) this.dataGridView2.Rows[i].Cells[5].Value;
                        pt_orgi.Z = (string) this.dataGridView2.Rows[i].Cells[6].Value;

                        (_reg.PcDatas[_index_fromOrig] as JoinData).Pts.Add(pt_orgi);


                        pt_dest.Useinrotra = pt_orgi.Useinrotra;
                        pt_dest.Weight = val;
                        pt_dest.Name = (string) dataGridView2.Rows[i].Cells[7].Value;
                        pt_dest.X = (string) this.dataGridView2.Rows[i].Cells[8].Value;
                        pt_dest.Y = (string) this.dataGridView2.Rows[i].Cells[9].Value;
                        pt_dest.Z = (string) this.dataGridView2.Rows[i].Cells[10].Value;


                        (_reg.PcDatas[_index_todest] as JoinData).Pts.Add(pt_dest);
                    }

                }

                _reg.IsModified = true;
                ObjectXMLSerializer<Registration>.Save(this._reg,
                                                                _reg.Register_fullpath); //salva su file tutta la registrazione

                

            }
            else
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Inserire il nome della registrazione."));
            }

        }


        /// <summary>
        /// 3D calculation: rigid level 3 is passed to the solver together with the checked points,
        /// and a return value of 1 is taken as success.
        /// </summary>
        private void button_calc_Click(object sender, System.EventArgs e)
        {
          
            System.Collections.ArrayList pt_list = new System.Collections.ArrayList();

            if (PrepareRotraList(ref pt_list))
            {
                _rotra_matrix = new System.Collections.ArrayList();

                PointCloudRotoTransla.RotoTrasla rototrasla =
                    new PointCloudRotoTransla.RotoTrasla();
                int rigid_level = 3;
                bool auto_start = false; //040315
                _res = rototrasla.CalcolaMatriceRotoTraRigidMotion(rigid_level, pt_list, _rotra_matrix, auto_start); //matrice direttamente calcolata nella funzione

                if (_res == 1)
                {
                    
                    InsertDifferences(pt_list);
                    // Re-enables applying, which a previous successful apply turned off.
                    button_applyrotra3D.Enabled = true;
                    
                }
                else
                {
                    // _res keeps the failing code, so the apply button refuses until a calculation
                    // succeeds.
                    System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Errore in calcolo matrice di rototraslazione."));
                }
            }
            else
            {
                _res = 0;
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Numero di punti insufficiente per la trasformazione."));
            }

            
        }


        /// <summary>
        /// The 16 matrix values are read in groups of four in order: entries 0–3 into x, 4–7 into
        /// y, 8–11 into z and 12–15 into c. Each entry must be a boxed double, or the cast throws.
        /// The matrix is applied to the origin cloud's model only.
        /// </summary>
        private void button_rotra_Click(object sender, System.EventArgs e)
        {
            if (_res == 1)
            {
                double[] x = new double[4];
                double[] y = new double[4];
                double[] z = new double[4];
                double[] c = new double[4];

                //leggo la matrice di output
                x[0] = (double) _rotra_matrix[0];
                x[1] = (double) _rotra_matrix[1];
                x[2] = (double) _rotra_matrix[2];
                x[3] = (double) _rotra_matrix[3];
                y[0] = (double) _rotra_matrix[4];
                y[1] = (double) _rotra_matrix[5];
                y[2] = (double) _rotra_matrix[6];
                y[3] = (double) _rotra_matrix[7];
                z[0] = (double) _rotra_matrix[8];
                z[1] = (double) _rotra_matrix[9];
                z[2] = (double) _rotra_matrix[10];
                z[3] = (double) _rotra_matrix[11];
                c[0] = (double) _rotra_matrix[12];
                c[1] = (double) _rotra_matrix[13];
                c[2] = (double) _rotra_matrix[14];
                c[3] = (double) _rotra_matrix[15];

                PointCloudSetter.CSetter PointSetter = new PointCloudSetter.CSetter();

                //rototraduco il fromorigin
                if (PointSetter.SetRotTransMatrix((_reg.PcDatas[_index_fromOrig] as JoinData).ModelName, x, y, z, c) == 0)
                   
                {
                    System.Windows.Forms.MessageBox.Show(
                        _diz.TrMsg("Applicazione della matrice non riuscito: eseguire l'importazione delle nuvole punti."),_diz.TrMsg("Attenzione"));
                }
                else
                {
                    button_applyrotra3D.Text = _diz.TrMsg("Rototraslazione eseguita");
                    button_applyrotra3D.Enabled = false;
                }

               
                // Reset after each attempt, successful or not, so the same matrix can't be applied
                // twice without a new calculation.
                _res = 0;


            }
            else
            {
               System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Trasformazione non applicabile."));
            }
        }

        /// <summary>
        /// 2D variant of button_calc_Click with rigid level 2; unlike the 3D handler, a solver
        /// result other than 1 shows no message here.
        /// </summary>
        private void button_rotra2D_Click(object sender, System.EventArgs e)
        {
            System.Collections.ArrayList pt_list = new System.Collections.ArrayList();

            //completo la lista dei punti di calcolo per il rototraslazione
            if (PrepareRotraList(ref pt_list))
            {
                _rotra_matrix = new System.Collections.ArrayList();


                PointCloudRotoTransla.RotoTrasla rototrasla =
                    new PointCloudRotoTransla.RotoTrasla();
                int rigid_level = 2;
                bool auto_start = false; //040315
                _res = rototrasla.CalcolaMatriceRotoTraRigidMotion(rigid_level, pt_list, _rotra_matrix, auto_start); //matrice direttamente calcolata nella funzione

                if (_res == 1)
                {
                    
                    InsertDifferences(pt_list);
                    button_applyrotra3D.Enabled = true;
                }
            }
            else
            {
                _res = 0;
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Numero di punti insufficiente per la trasformazione."));
            }
        }

        private void button_viewmat_Click(object sender, System.EventArgs e)
        {
            // Null only before the first calculation attempt; after a failed attempt the dialog
            // gets whatever list the solver left.
            if (_rotra_matrix == null)
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Matrice non calcolata."));
                return;
            }

            MatrixForm mf = new MatrixForm(_diz.TrMsg("Matrice di rototraslazione"), _rotra_matrix);
            mf.ShowDialog();
            
        }


        /// <summary>
        /// Attaches the Cut/Copy/Paste menu once any cell is selected; it stays attached
        /// afterwards.
        /// </summary>
        private void dataGridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView2.SelectedCells.Count > 0)
            {
                dataGridView2.ContextMenuStrip = contextMenuStrip1;
            }
        }

        /// <summary>
        /// Cut is a copy followed by writing an empty string into every selected cell, checkbox
        /// cells included.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
                CopyToClipboard();
                   // Clear out cell values.
                    foreach (DataGridViewCell dgvCell in dataGridView2.SelectedCells)
                        dgvCell.Value = string.Empty;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteClipboardValue();
        }


        /// <summary>
        /// Modifiers must be Control alone, so Ctrl+Shift+C or V is ignored. Failures of the
        /// clipboard calls are shown here, while the menu handlers call the same methods without
        /// this catch.
        /// </summary>
        private void dataGridView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            try
            {
                if (e.Modifiers == Keys.Control)
                {
                    if (e.KeyCode == Keys.C)
                    {
                        // Copy Selected Cell values
                        CopyToClipboard();
                    }
                    else if (e.KeyCode == Keys.V)
                    {
                        //  Paste Clipboard content to grid
                        PasteClipboardValue();
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("Copy/paste operation failed. " + ex.Message, "Copy/Paste",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        /// <summary>
        /// GetClipboardContent gives null when nothing is selected, and then the clipboard is left
        /// untouched.
        /// </summary>
        private void CopyToClipboard()
        {
            //Copy to clipboard
            DataObject dataObj = dataGridView2.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }





        /// <summary>
        /// Pastes a tab-separated block with its top-left at the top-left of the selection, adding
        /// rows as needed. Empty clipboard cells keep the existing grid value, and pasted text
        /// beyond the last column is dropped.
        /// </summary>
        private void PasteClipboardValue()
        {
            //Show Error if no cell is selected
            if (dataGridView2.SelectedCells.Count == 0)
            {
                MessageBox.Show("Please select a cell", "Paste",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Get the starting Cell
            DataGridViewCell startCell = GetStartCell(dataGridView2);
            //Get the maximum row index possible
            int maxPossibleIndex = dataGridView2.RowCount - startCell.RowIndex;

            //Get the Clipboard values
            Dictionary<int, Dictionary<int, string>> clipBoardValue =
                ClipBoardValues(Clipboard.GetText());

            int iRow = startCell.RowIndex;

           
            //Add new rows if required
            if (clipBoardValue.Count > maxPossibleIndex)
            {
                int rowstoadd = (clipBoardValue.Count) - (maxPossibleIndex);
                for (int i = 0; i < rowstoadd; i++)
                {
                    int added = this.dataGridView2.Rows.Add();
                    this.dataGridView2.Rows[added].Cells[14].Value = (_internalRowCounter).ToString();
                    _internalRowCounter++;

                }

            }

            foreach (int rowKey in clipBoardValue.Keys)
            {
                int iColumn = startCell.ColumnIndex;


                foreach (int colKey in clipBoardValue[rowKey].Keys)
                {
                    //Check if the Cell to paste is in the Grid
                    if (iColumn <= dataGridView2.Columns.Count - 1
                        && iRow <= dataGridView2.Rows.Count - 1)
                    {
                        //Get Cell from grid
                        DataGridViewCell cellTopaste = dataGridView2[iColumn, iRow];

                        //Paste the Clipboard Value
                        if (clipBoardValue[rowKey][colKey] != string.Empty)
                        {
                            string val = clipBoardValue[rowKey][colKey];
                            // Clipboard text split on '\n' leaves the '\r' of a Windows line end
                            // on the last cell of each line.
                            if (val[val.Length - 1] == '\r')
                            {
                                val = val.Substring(0, val.Length - 1);
                            }
                            bool bval;
                            // Text that parses as a boolean becomes a real bool in checkbox cells,
                            // which is the form PrepareRotraList and InsertDifferences test for.
                            if (cellTopaste is DataGridViewCheckBoxCell && bool.TryParse(val, out bval))
                                cellTopaste.Value = bval;
                            else
                                cellTopaste.Value = val;
                        }
                    }
                    
                    iColumn++;
                }

                DataGridViewRow row = dataGridView2.Rows[iRow];
                // A line that landed on the placeholder row gives that row an id, so the
                // calculation can match it.
                if (row.IsNewRow)
                {
                    row.Cells[14].Value = (_internalRowCounter).ToString(); 
                    _internalRowCounter++;
                
                }

                iRow++;
            }
        }

        /// <summary>
        /// Get the Starting Cell for Paste
        /// </summary>
        /// <param name="dgView"></param>
        /// <returns></returns>
        private DataGridViewCell GetStartCell(DataGridView dgView)
        {
            //get the smallest Row Index
            if (dgView.SelectedCells.Count == 0) return null;
   
        

            // Start at the last row and column and shrink to the smallest row and the smallest
            // column seen, found independently, so for a ragged selection the result can be a cell
            // that isn't selected itself.
            int rowIndex = dgView.Rows.Count - 1;
            int colIndex = dgView.Columns.Count - 1;

            foreach (DataGridViewCell dgvCell in dgView.SelectedCells)
            {
                if (dgvCell.RowIndex < rowIndex)
                    rowIndex = dgvCell.RowIndex;
                if (dgvCell.ColumnIndex < colIndex)
                    colIndex = dgvCell.ColumnIndex;
            }
            return dgView[colIndex, rowIndex];
        }


        /// <summary>
        /// Get the clipboard value in a Dictionary
        /// </summary>
        /// <param name="clipboardValue"></param>
        /// <returns></returns>        
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue)
        {
            // Rows and columns are keyed 0..n in reading order. For example, "1\t2\r\n3\t4\r\n"
            // splits into "1\t2\r", "3\t4\r" and a final "", which is dropped, giving 2 rows whose
            // second cells still end in '\r'.
            Dictionary<int, Dictionary<int, string>> copyValues =
              new Dictionary<int, Dictionary<int, string>>();

            string[] lines = clipboardValue.Split('\n');
            string[] totlines = null;
            if (lines.Length > 0)
            {

                int max = lines.Length;
                // A trailing newline leaves an empty last piece, which would otherwise paste as an
                // extra row; empty clipboard text gives no rows at all.
                if (lines[lines.Length - 1] == "")
                    max = lines.Length - 1;
                totlines = new string[max];

                for (int i = 0; i < max; i++)
                {
                    totlines[i] = lines[i];
                }


            }
            for (int i = 0; i <= totlines.Length - 1; i++)
            {
                if (!copyValues.ContainsKey(i))
                    copyValues[i] = new Dictionary<int, string>();


                string[] lineContent = totlines[i].Split('\t');

                //if empty line
                if (lineContent.Length == 0)
                    copyValues[i][0] = string.Empty;
                else
                {

                    for (int j = 0; j <= lineContent.Length - 1; j++)
                        copyValues[i][j] = lineContent[j];


                }
            }
            return copyValues;

        }

        
        
        
        /// <summary>
        /// Entering the placeholder row gives it a fresh id, so rows typed by hand also carry one.
        /// Entering it again gives another id, which is why ids can skip numbers.
        /// </summary>
        private void dataGridView2_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dataGridView2.Rows[e.RowIndex];
            if (row.IsNewRow)
            {
            row.Cells[14].Value = (_internalRowCounter).ToString(); //incremental internal_id
            _internalRowCounter++;
            }
        }


    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
       if (disposing && (components != null))
       {
         components.Dispose();
       }
       base.Dispose( disposing );
    }


        /// <summary>
        /// The order of the AddRange call below fixes every cell index used in this class; the
        /// grid's click, key and row-enter events and the button and menu click handlers are
        /// connected here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.internal_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_rotra3D = new System.Windows.Forms.Button();
            this.button_applyrotra3D = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label_dualpoints = new System.Windows.Forms.Label();
            this.button_rotra2D = new System.Windows.Forms.Button();
            this.button_viewmat = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_stddevx = new System.Windows.Forms.Label();
            this.label_stddevy = new System.Windows.Forms.Label();
            this.label_stddevz = new System.Windows.Forms.Label();
            this.textBox_stddevx = new System.Windows.Forms.TextBox();
            this.textBox_stddevy = new System.Windows.Forms.TextBox();
            this.textBox_stddevz = new System.Windows.Forms.TextBox();
            this.label_stddev = new System.Windows.Forms.Label();
            this.textBox_stddev = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView2
            // 
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column14,
            this.Column2,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column13,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.internal_id});
            this.dataGridView2.Location = new System.Drawing.Point(16, 31);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidth = 30;
            this.dataGridView2.Size = new System.Drawing.Size(1002, 178);
            this.dataGridView2.TabIndex = 3;
            this.dataGridView2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView2_CellMouseClick);
            this.dataGridView2.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_RowEnter);
            this.dataGridView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView2_KeyDown);
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Num";
            this.Column1.MinimumWidth = 10;
            this.Column1.Name = "Column1";
            this.Column1.Width = 35;
            // 
            // Column3
            // 
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "usa";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 30;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "Peso";
            this.Column14.Name = "Column14";
            this.Column14.Width = 40;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Nome Origine";
            this.Column2.Name = "Column2";
            this.Column2.Width = 80;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "X Origine";
            this.Column4.Name = "Column4";
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Y Origine";
            this.Column5.Name = "Column5";
            this.Column5.Width = 80;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Z Origine";
            this.Column6.Name = "Column6";
            this.Column6.Width = 80;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "Nome Destinazione";
            this.Column13.Name = "Column13";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "X Destinazione";
            this.Column7.Name = "Column7";
            this.Column7.Width = 85;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Y Destinazione";
            this.Column8.Name = "Column8";
            this.Column8.Width = 85;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Z Destinazione";
            this.Column9.Name = "Column9";
            this.Column9.Width = 85;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Dx";
            this.Column10.Name = "Column10";
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Dy";
            this.Column11.Name = "Column11";
            this.Column11.Width = 80;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Dz";
            this.Column12.Name = "Column12";
            this.Column12.Width = 80;
            // 
            // internal_id
            // 
            this.internal_id.HeaderText = "internal_id";
            this.internal_id.Name = "internal_id";
            this.internal_id.Visible = false;
            // 
            // button_rotra3D
            // 
            this.button_rotra3D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_rotra3D.Location = new System.Drawing.Point(17, 223);
            this.button_rotra3D.Name = "button_rotra3D";
            this.button_rotra3D.Size = new System.Drawing.Size(158, 31);
            this.button_rotra3D.TabIndex = 4;
            this.button_rotra3D.Text = "Calcola rototraslazione 3D";
            this.button_rotra3D.UseVisualStyleBackColor = true;
            this.button_rotra3D.Click += new System.EventHandler(this.button_calc_Click);
            // 
            // button_applyrotra3D
            // 
            this.button_applyrotra3D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_applyrotra3D.Location = new System.Drawing.Point(892, 231);
            this.button_applyrotra3D.Name = "button_applyrotra3D";
            this.button_applyrotra3D.Size = new System.Drawing.Size(126, 39);
            this.button_applyrotra3D.TabIndex = 5;
            this.button_applyrotra3D.Text = "Rototrasla su disegno";
            this.button_applyrotra3D.UseVisualStyleBackColor = true;
            this.button_applyrotra3D.Click += new System.EventHandler(this.button_rotra_Click);
            // 
            // label_dualpoints
            // 
            this.label_dualpoints.AutoSize = true;
            this.label_dualpoints.Location = new System.Drawing.Point(26, 7);
            this.label_dualpoints.Name = "label_dualpoints";
            this.label_dualpoints.Size = new System.Drawing.Size(76, 13);
            this.label_dualpoints.TabIndex = 7;
            this.label_dualpoints.Text = "Punti omologhi";
            // 
            // button_rotra2D
            // 
            this.button_rotra2D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_rotra2D.Location = new System.Drawing.Point(17, 260);
            this.button_rotra2D.Name = "button_rotra2D";
            this.button_rotra2D.Size = new System.Drawing.Size(158, 23);
            this.button_rotra2D.TabIndex = 8;
            this.button_rotra2D.Text = "Calcola rototraslazione 2D";
            this.button_rotra2D.UseVisualStyleBackColor = true;
            this.button_rotra2D.Click += new System.EventHandler(this.button_rotra2D_Click);
            // 
            // button_viewmat
            // 
            this.button_viewmat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_viewmat.Location = new System.Drawing.Point(197, 239);
            this.button_viewmat.Name = "button_viewmat";
            this.button_viewmat.Size = new System.Drawing.Size(158, 23);
            this.button_viewmat.TabIndex = 10;
            this.button_viewmat.Text = "Matrice di rototraslazione";
            this.button_viewmat.UseVisualStyleBackColor = true;
            this.button_viewmat.Click += new System.EventHandler(this.button_viewmat_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // label_stddevx
            // 
            this.label_stddevx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevx.AutoSize = true;
            this.label_stddevx.Location = new System.Drawing.Point(448, 226);
            this.label_stddevx.Name = "label_stddevx";
            this.label_stddevx.Size = new System.Drawing.Size(132, 13);
            this.label_stddevx.TabIndex = 11;
            this.label_stddevx.Text = "Scarto quadratico medio X";
            // 
            // label_stddevy
            // 
            this.label_stddevy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevy.AutoSize = true;
            this.label_stddevy.Location = new System.Drawing.Point(448, 247);
            this.label_stddevy.Name = "label_stddevy";
            this.label_stddevy.Size = new System.Drawing.Size(132, 13);
            this.label_stddevy.TabIndex = 12;
            this.label_stddevy.Text = "Scarto quadratico medio Y";
            // 
            // label_stddevz
            // 
            this.label_stddevz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevz.AutoSize = true;
            this.label_stddevz.Location = new System.Drawing.Point(448, 269);
            this.label_stddevz.Name = "label_stddevz";
            this.label_stddevz.Size = new System.Drawing.Size(132, 13);
            this.label_stddevz.TabIndex = 13;
            this.label_stddevz.Text = "Scarto quadratico medio Z";
            // 
            // textBox_stddevx
            // 
            this.textBox_stddevx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevx.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_stddevx.Location = new System.Drawing.Point(585, 221);
            this.textBox_stddevx.Name = "textBox_stddevx";
            this.textBox_stddevx.ReadOnly = true;
            this.textBox_stddevx.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevx.TabIndex = 14;
            // 
            // textBox_stddevy
            // 
            this.textBox_stddevy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevy.Location = new System.Drawing.Point(585, 245);
            this.textBox_stddevy.Name = "textBox_stddevy";
            this.textBox_stddevy.ReadOnly = true;
            this.textBox_stddevy.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevy.TabIndex = 15;
            // 
            // textBox_stddevz
            // 
            this.textBox_stddevz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevz.Location = new System.Drawing.Point(585, 269);
            this.textBox_stddevz.Name = "textBox_stddevz";
            this.textBox_stddevz.ReadOnly = true;
            this.textBox_stddevz.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevz.TabIndex = 16;
            // 
            // label_stddev
            // 
            this.label_stddev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddev.AutoSize = true;
            this.label_stddev.Location = new System.Drawing.Point(704, 232);
            this.label_stddev.Name = "label_stddev";
            this.label_stddev.Size = new System.Drawing.Size(122, 13);
            this.label_stddev.TabIndex = 17;
            this.label_stddev.Text = "Scarto quadratico medio";
            // 
            // textBox_stddev
            // 
            this.textBox_stddev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddev.Location = new System.Drawing.Point(713, 252);
            this.textBox_stddev.Name = "textBox_stddev";
            this.textBox_stddev.ReadOnly = true;
            this.textBox_stddev.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddev.TabIndex = 18;
            // 
            // UserControlJoinC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_stddev);
            this.Controls.Add(this.label_stddev);
            this.Controls.Add(this.textBox_stddevz);
            this.Controls.Add(this.textBox_stddevy);
            this.Controls.Add(this.textBox_stddevx);
            this.Controls.Add(this.label_stddevz);
            this.Controls.Add(this.label_stddevy);
            this.Controls.Add(this.label_stddevx);
            this.Controls.Add(this.button_rotra2D);
            this.Controls.Add(this.button_viewmat);
            this.Controls.Add(this.label_dualpoints);
            this.Controls.Add(this.button_rotra3D);
            this.Controls.Add(this.button_applyrotra3D);
            this.Controls.Add(this.dataGridView2);
            this.Name = "UserControlJoinC";
            this.Size = new System.Drawing.Size(1035, 293);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
