/*
 * Shows a dialog that moves a point cloud model's roto-translation matrix, four rows of four
 * numbers, between the model, a text file and an editable grid. The constructor that takes a model
 * name asks _entitySetter for the model's current matrix and reports through pcfound whether the
 * model was found; in export mode it also shows that matrix in the grid. In import mode the file
 * button reads a text file into the grid with ReadMatrixFile. In export mode the file button picks
 * a target path, and OK writes the grid to it with WriteMatrix2File. In either mode the apply
 * button parses the grid with GetDataGridView and hands the values back to _entitySetter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    public partial class PointCloud_IOmat : Form
    {
        /// <summary>
        /// Every caption, tooltip and message shown by this form is passed through diz.TrMsg before
        /// display.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// Leaves _modelName empty and the form in import mode, so OK and apply both stop at their
        /// no-point-cloud message, and no tooltips are set.
        /// </summary>
        public PointCloud_IOmat()
        {
            InitializeComponent();
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        }

        /// <summary>
        /// Each form creates its own setter and uses it both to read the model's matrix in the
        /// constructor and to write it back in button_apply_mat_Click.
        /// </summary>
        private PointCloudSetter.CSetter _entitySetter = new PointCloudSetter.CSetter();
        /// <summary>
        /// Used only as scratch space in buttonselfile_Click, where the chosen path is cut down to
        /// its folder before that folder is saved.
        /// </summary>
        private string _lastOpenFilePath = "";
        /// <summary>
        /// Exposes the same backing field that the save dialog fills and that WriteMatrix2File
        /// writes to.
        /// </summary>
        public string Export_filename
        {
            get { return _export_filename; }
            set { _export_filename = value; }
        }

        /// <summary>
        /// The model key for GetRotTransMatrix and SetRotTransMatrix, and the default file name
        /// offered by both file dialogs; null or empty makes OK and apply refuse to run.
        /// </summary>
        public string _modelName = "";
        /// <summary>
        /// Chooses between the import and export behaviour of the file button, the OK button and
        /// the tooltips.
        /// </summary>
        private bool _isImport = true;

        /// <summary>
        /// Stays empty until the save dialog returns OK or the property setter is used, and
        /// WriteMatrix2File refuses an empty name.
        /// </summary>
        private string _export_filename = "";
        /// <summary>
        /// The caller learns through pcfound whether the model has a matrix; the form is still
        /// fully built when pcfound is false, with an empty grid.
        /// </summary>
        public PointCloud_IOmat(string caption, string modelName, bool isImport, ref bool pcfound)
        {
            InitializeComponent();
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            this.Text = caption;
            button_apply_mat.Text = diz.TrMsg(button_apply_mat.Text);

            ////Localizzazione dei controlli
            label_selfile.Text = diz.TrMsg(label_selfile.Text);

            _modelName = modelName;
            _isImport = isImport;

            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            // A return of 0 means the model was not found; the four arrays are passed in and, on
            // success in export mode, shown in the grid.
            if (_entitySetter.GetRotTransMatrix(_modelName, row1, row2, row3, row4) == 0)
            {
                pcfound = false;
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Nuvola punti non trovata: seleziona un modello di nuvola punti disegnato"), diz.TrMsg("Attenzione"));
            }
            else
            {
                pcfound = true;
                // Import mode leaves the grid empty so that its values come from a file, whereas
                // export mode starts from the model's current matrix.
                if (!_isImport)
                {
                    SetDataGridView(row1, row2, row3, row4);
                }
            }

            ////Tooltip
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(dataGridViewmat, diz.TrMsg("Matrice di rototraslazione"));

            // Index 1 is toolStripCancel and index 0 is toolStripOk, following the AddRange order
            // in InitializeComponent.
            toolStrip1.Items[1].ToolTipText = diz.TrMsg("Annulla l'operazione");

            if (_isImport)
            {
                toolStrip1.Items[0].ToolTipText = diz.TrMsg("Importa matrice di rototraslazione");
                toolTip1.SetToolTip(buttonselfile, diz.TrMsg("File da cui importare la matrice di rototraslazione"));
                toolTip1.SetToolTip(textBoxptfile, diz.TrMsg("File da cui importare la matrice di rototraslazione"));
            }
            else
            {
                toolStrip1.Items[0].ToolTipText = diz.TrMsg("Esporta matrice di rototraslazione");
                toolTip1.SetToolTip(buttonselfile, diz.TrMsg("File in cui esportare la matrice di rototraslazione"));
                toolTip1.SetToolTip(textBoxptfile, diz.TrMsg("File in cui esportare la matrice di rototraslazione"));
            }
        }

        /// <summary>
        /// Adds rows without clearing the grid, so it is meant for the empty grid of a new form.
        /// Column 0 gets the labels r1 to r4 and columns 1 to 4 get the values, matching the cells
        /// that GetDataGridView reads.
        /// </summary>
        private void SetDataGridView(double[] row1, double[] row2, double[] row3, double[] row4)
        {
            dataGridViewmat.Rows.Add("r1", row1[0], row1[1], row1[2], row1[3]);
            dataGridViewmat.Rows.Add("r2", row2[0], row2[1], row2[2], row2[3]);
            dataGridViewmat.Rows.Add("r3", row3[0], row3[1], row3[2], row3[3]);
            dataGridViewmat.Rows.Add("r4", row4[0], row4[1], row4[2], row4[3]);
        }

        /// <summary>
        /// Each mode gets its own dialog; both pre-fill the model name and start in the folder
        /// saved by the previous selection.
        /// </summary>
        private void buttonselfile_Click(object sender, System.EventArgs e)
        {
            if (_isImport)
            {
                openFileDialog1.Filter = "Txt Files (*.txt)|*.TXT|All files (*.*)|*.*";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;

                openFileDialog1.FileName = _modelName;

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _lastOpenFilePath = openFileDialog1.FileName;
                    // salvo l'ultima posizione del file
                    string pointCloudName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                    pointCloudName = pointCloudName.Remove(0, 1);
                    // The folder is what remains once the last backslash and the name after it are
                    // removed: for C:\data\m.txt, pointCloudName is m.txt and C:\data is saved as
                    // last_folder.
                    _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), pointCloudName.Length + 1);
                    PointCloudForm.Properties.Settings.Default.last_folder = _lastOpenFilePath;
                    PointCloudForm.Properties.Settings.Default.Save();
                    textBoxptfile.Text = openFileDialog1.FileName;

                    // Entries start as null, so if the file has fewer than four non-blank lines,
                    // the rows left unfilled get empty cells, which GetDataGridView reads as 0.
                    string[] row1 = new string[4];
                    string[] row2 = new string[4];
                    string[] row3 = new string[4];
                    string[] row4 = new string[4];

                    // The grid is cleared first, so a second file replaces the first.
                    // GetDataGridView reads only the first four rows.
                    if (ReadMatrixFile(openFileDialog1.FileName, ref row1, ref row2, ref row3, ref row4))
                    {
                        // The file's numbers have a decimal point (a comma separates fields): the grid
                        // shows them in the current culture, in which GetDataGridView reads it.
                        foreach (string[] r in new[] { row1, row2, row3, row4 })
                            for (int i = 0; i < r.Length; i++)
                                if (double.TryParse(r[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) r[i] = v.ToString("R");
                        dataGridViewmat.Rows.Clear();
                        dataGridViewmat.Rows.Add("r1", row1[0], row1[1], row1[2], row1[3]);
                        dataGridViewmat.Rows.Add("r2", row2[0], row2[1], row2[2], row2[3]);
                        dataGridViewmat.Rows.Add("r3", row3[0], row3[1], row3[2], row3[3]);
                        dataGridViewmat.Rows.Add("r4", row4[0], row4[1], row4[2], row4[3]);
                    }
                }
            }
            else
            {
                saveFileDialog1.Filter = "Txt Files (*.txt)|*.TXT|All files (*.*)|*.*";
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;
                saveFileDialog1.FileName = _modelName;

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _lastOpenFilePath = saveFileDialog1.FileName;
                    // salvo l'ultima posizione del file
                    string pointCloudName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                    pointCloudName = pointCloudName.Remove(0, 1);
                    _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), pointCloudName.Length + 1);
                    PointCloudForm.Properties.Settings.Default.last_folder = _lastOpenFilePath;
                    PointCloudForm.Properties.Settings.Default.Save();
                    textBoxptfile.Text = saveFileDialog1.FileName;

                    // Only this dialog or the Export_filename setter sets the export path; text
                    // typed into textBoxptfile by hand is not read back.
                    _export_filename = saveFileDialog1.FileName;
                }
            }
        }

        // legge il file selezionato: ogni riga non vuota viene divisa nei valori separati dai delimitatori presenti nell'array divisor
        private bool ReadMatrixFile(string fullPath, ref string[] row1, ref string[] row2, ref string[] row3, ref string[] row4)
        {
            // Check file existance
            if (!System.IO.File.Exists(fullPath))
            {
                // The caller then leaves the grid as it was, because it clears and refills the
                // grid only when this method returns true.
                System.Console.WriteLine("{0} does not exist.", fullPath);
                return false;
            }

            // Read matrix from .txt file
            using (System.IO.StreamReader sr = System.IO.File.OpenText(fullPath))
            {
                // Counts only non-blank lines. Lines after the fourth are still split, and can
                // still make the method return false, but their values are stored nowhere.
                int row = 1;
                string s;
                // Space and comma are both delimiters, so a decimal comma such as 1,5 splits into
                // two fields.
                char[] divisor = { '\t', ';', ',', '*', '|', ' ' };
                while ((s = sr.ReadLine()) != null)
                {
                    // Blank lines, including lines of only white space, are skipped.
                    if (s.Trim().Length == 0)
                    {
                        continue;
                    }

                    // Each field ends at the next character from divisor. For "1;0,0 5" the fields
                    // are "1", "0", "0" and "5". Two delimiters in a row give an empty field. The
                    // first two fields must each be followed by a delimiter, or the file is rejected.
                    int start = 0;
                    start = s.IndexOfAny(divisor, start);
                    // A non-blank line without any delimiter rejects the whole file, including any
                    // rows already stored.
                    if (start == -1) return false;
                    int end = start;
                    // A line that starts with a delimiter, for example an indented one, gets an
                    // empty first field, and every later field moves one place to the right.
                    string ss1 = s.Substring(0, end);
                    switch (row)
                    {
                        case 1: row1[0] = ss1; break;
                        case 2: row2[0] = ss1; break;
                        case 3: row3[0] = ss1; break;
                        case 4: row4[0] = ss1; break;
                    }

                    end = start;
                    start = s.IndexOfAny(divisor, start + 1);
                    if (start == -1) return false;
                    // In "1;0,0 5" the first delimiter is at 1 and the second at 3, so this takes
                    // s.Substring(2, 1), which is "0".
                    string ss2 = s.Substring(end + 1, start - (end + 1));
                    switch (row)
                    {
                        case 1: row1[1] = ss2; break;
                        case 2: row2[1] = ss2; break;
                        case 3: row3[1] = ss2; break;
                        case 4: row4[1] = ss2; break;
                    }

                    end = start;
                    start = s.IndexOfAny(divisor, start + 1);
                    string ss3 = "";
                    if (start == -1)
                    {
                        // With no third delimiter the third field runs to the end of the line, so
                        // for "1 2 3" it is "3".
                        ss3 = s.Substring(end + 1, s.Length - (end + 1));
                    }
                    else
                    {
                        ss3 = s.Substring(end + 1, start - (end + 1));
                    }
                    switch (row)
                    {
                        case 1: row1[2] = ss3; break;
                        case 2: row2[2] = ss3; break;
                        case 3: row3[2] = ss3; break;
                        case 4: row4[2] = ss3; break;
                    }

                    end = start;
                    // When a fourth delimiter exists, the fourth field stops there and the rest of
                    // the line is ignored: "1 0 0 5\t9" gives "5".
                    start = s.IndexOfAny(divisor, start + 1);
                    string ss4 = "";
                    if (start == -1)
                    {
                        ss4 = s.Substring(end + 1, s.Length - (end + 1));
                    }
                    else
                    {
                        ss4 = s.Substring(end + 1, start - (end + 1));
                    }

                    switch (row)
                    {
                        case 1: row1[3] = ss4; break;
                        case 2: row2[3] = ss4; break;
                        case 3: row3[3] = ss4; break;
                        case 4: row4[3] = ss4; break;
                    }

                    row++;
                }
            }
            // Returns true even for a file with no non-blank lines, leaving every entry of the
            // caller's arrays null.
            return true;
        }

        /// <summary>
        /// Returns false only for an empty grid, and a non-empty grid must have at least four rows.
        /// A null cell leaves 0 in the array. Text that TryParse rejects also gives 0, because
        /// TryParse sets d to 0 on failure. Parsing uses the current culture, in which the grid
        /// shows its values (a matrix file's too, see buttonselfile_Click).
        /// </summary>
        private bool GetDataGridView(ref double[] row1, ref double[] row2, ref double[] row3, ref double[] row4)
        {
            // The grid is empty in import mode before a file has been read, and in export mode
            // when the model was not found.
            if (dataGridViewmat.RowCount == 0)
            {
                return false;
            }

            // Cells 1 to 4 of grid rows 0 to 3 fill indexes 0 to 3 of row1 to row4; cell 0 holds
            // the read-only label.
            double d;
            //riga 1
            if (dataGridViewmat.Rows[0].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[1].Value.ToString(), out d);
                row1[0] = d;
            }
            if (dataGridViewmat.Rows[0].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[2].Value.ToString(), out d);
                row1[1] = d;
            }
            if (dataGridViewmat.Rows[0].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[3].Value.ToString(), out d);
                row1[2] = d;
            }
            if (dataGridViewmat.Rows[0].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[4].Value.ToString(), out d);
                row1[3] = d;
            }

            //riga 2
            if (dataGridViewmat.Rows[1].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[1].Value.ToString(), out d);
                row2[0] = d;
            }
            if (dataGridViewmat.Rows[1].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[2].Value.ToString(), out d);
                row2[1] = d;
            }
            if (dataGridViewmat.Rows[1].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[3].Value.ToString(), out d);
                row2[2] = d;
            }
            if (dataGridViewmat.Rows[1].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[4].Value.ToString(), out d);
                row2[3] = d;
            }

            //riga 3
            if (dataGridViewmat.Rows[2].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[1].Value.ToString(), out d);
                row3[0] = d;
            }
            if (dataGridViewmat.Rows[2].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[2].Value.ToString(), out d);
                row3[1] = d;
            }
            if (dataGridViewmat.Rows[2].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[3].Value.ToString(), out d);
                row3[2] = d;
            }
            if (dataGridViewmat.Rows[2].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[4].Value.ToString(), out d);
                row3[3] = d;
            }

            //riga 4
            if (dataGridViewmat.Rows[3].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[1].Value.ToString(), out d);
                row4[0] = d;
            }
            if (dataGridViewmat.Rows[3].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[2].Value.ToString(), out d);
                row4[1] = d;
            }
            if (dataGridViewmat.Rows[3].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[3].Value.ToString(), out d);
                row4[2] = d;
            }
            if (dataGridViewmat.Rows[3].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[4].Value.ToString(), out d);
                row4[3] = d;
            }

            return true;
        }

        //premuto "OK"
        private void toolStripOk_Click(object sender, System.EventArgs e)
        {
            // With no model there is nothing to import or export; setting DialogResult to Cancel
            // closes a form shown with ShowDialog once this handler returns.
            if (_modelName == null || _modelName == "") // guard clause
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Nessuna nuvola punti selezionata!"), diz.TrMsg("Attenzione"));
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            // Set before the grid is read, so the dialog closes with OK even when the empty-grid
            // message below is shown.
            DialogResult = System.Windows.Forms.DialogResult.OK;


            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            // In import mode the parsed values are not used here; only button_apply_mat_Click
            // sends a matrix to the model.
            if (GetDataGridView(ref row1, ref row2, ref row3, ref row4))
            {
                if (!_isImport) //istruzioni in caso di export
                {
                    // The result is ignored; WriteMatrix2File shows its own message when no export
                    // file name has been chosen.
                    WriteMatrix2File(row1, row2, row3, row4);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Selezionare un file con la matrice da importare"), diz.TrMsg("Attenzione"));
            }
        }

        // scrive il file della matrice
        private bool WriteMatrix2File(double[] row1, double[] row2, double[] row3, double[] row4)
        {
            try
            {
                // Without a path from the save dialog or the Export_filename setter, no file is
                // written.
                if (_export_filename.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show(diz.TrMsg("Inserire il nome del file destinazione."), diz.TrMsg("Attenzione"));
                    return false;
                }
                // This StreamWriter constructor creates the file, or replaces all of its contents
                // if it already exists.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(_export_filename))
                {
                    // One row per line, values separated by a single space, which is one of the
                    // delimiters ReadMatrixFile accepts, with a decimal point (a comma is one too).
                    CultureInfo ic = CultureInfo.InvariantCulture;
                    // For example, row1 = {1, 0, 0, 2.5} is written as "1 0 0 2.5", which
                    // ReadMatrixFile splits back into the same four fields.
                    file.WriteLine(row1[0].ToString(ic) + " " + row1[1].ToString(ic) + " " + row1[2].ToString(ic) + " " + row1[3].ToString(ic));
                    file.WriteLine(row2[0].ToString(ic) + " " + row2[1].ToString(ic) + " " + row2[2].ToString(ic) + " " + row2[3].ToString(ic));
                    file.WriteLine(row3[0].ToString(ic) + " " + row3[1].ToString(ic) + " " + row3[2].ToString(ic) + " " + row3[3].ToString(ic));
                    file.WriteLine(row4[0].ToString(ic) + " " + row4[1].ToString(ic) + " " + row4[2].ToString(ic) + " " + row4[3].ToString(ic));
                }
            }
            catch (System.Exception)
            {

                // An exception from opening or writing the file is dropped without a message, so
                // the return value is false only for an empty file name.
                return true;
            }


            return true;
        }

        //premuto "Cancel"
        private void toolStripCancel_Click(object sender, System.EventArgs e)
        {
            // Closes a modal form without reading or writing anything.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        //premuto "Applica"
        private void button_apply_mat_Click(object sender, System.EventArgs e)
        {
            // The same model check as in toolStripOk_Click; without a model, SetRotTransMatrix has
            // nothing to act on.
            if (_modelName == null || _modelName == "") // guard clause
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Nessuna nuvola punti selezionata!"), diz.TrMsg("Attenzione"));
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            // Set first, so the dialog closes with OK after this handler even when applying fails
            // or the grid is empty.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            // Applies the grid as shown, in either mode, so values edited in the grid or read from
            // a file both reach the model.
            if (GetDataGridView(ref row1, ref row2, ref row3, ref row4))
            {
                //Imposta la matrice
                if (_entitySetter.SetRotTransMatrix(_modelName, row1, row2, row3, row4) == 0)
                {
                    // A return of 0 from SetRotTransMatrix means the matrix was not applied, and
                    // this message is the only signal of that.
                    System.Windows.Forms.MessageBox.Show(diz.TrMsg("Applicazione della matrice non riuscito: selezionare un modello di nuvola punti disegnato"), diz.TrMsg("Attenzione"));
                    return;
                }
            }
            else
            {
                // Reached only when the grid has no rows, which in import mode means no matrix
                // file has been read yet.
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Inserire la matrice da applicare"), diz.TrMsg("Attenzione"));
            }
        }
    }
}
