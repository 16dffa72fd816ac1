/*
 * Edits the properties of one network element in a borderless, two-column grid of label and value
 * cells; the element is a junction (manhole or fitting) or a link. The constructor builds the rows
 * for whichever element is non-null, with material choices read from the scenario folder.
 * CellValueChanged checks each edit as it happens and puts the element's stored value back when
 * the input is not accepted; link sizes are shown as metres multiplied by the factor fs. Fields
 * change only when the OK button in the last row is clicked, but the fitting type and the user
 * section are stored as soon as their sub-dialogs return OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using System.Drawing;
using System.IO;
using Quatania.CDBIM_Materials;

namespace Quatania.PaletteNets
{
    public class FormElementProperties : Form
    {
        /// <summary>
        /// Labels the cells and also translates the words that combo values are compared against,
        /// so shape, link-type and material checks all work on translated text.
        /// </summary>
        private TranslationManager diz = null; // gestione traduzione stringhe
        /// <summary>
        /// Junction being edited; if both it and the link are non-null, the junction layout wins
        /// and the link is ignored.
        /// </summary>
        private readonly CdJunction junc;
        /// <summary>
        /// Link being edited; its sizes are stored in metres and shown multiplied by fs.
        /// </summary>
        private readonly CdLink link;
        /// <summary>
        /// Background and text colours given to all three cell styles below.
        /// </summary>
        private Color bg;
        private Color fg;
        /// <summary>
        /// Left-aligned style for the read-only label cells in column 0.
        /// </summary>
        DataGridViewCellStyle s_campo = new DataGridViewCellStyle();
        /// <summary>
        /// Right-aligned style for the editable value cells and combo boxes in column 1.
        /// </summary>
        DataGridViewCellStyle s_valore = new DataGridViewCellStyle();
        /// <summary>
        /// Centred style for the OK/Annulla buttons and for the buttons that open sub-dialogs.
        /// </summary>
        DataGridViewCellStyle s_button = new DataGridViewCellStyle();
        /// <summary>
        /// Source of the material names offered in every material combo; it is loaded in the
        /// constructor before any row is built.
        /// </summary>
        Quatania.CDBIM_Materials.CDMaterialManager cdmat = null;
        /// <summary>
        /// All grid numbers are formatted and parsed with this fixed culture, so '.' is always the
        /// decimal separator whatever the system locale is, and grid text reads back the same way.
        /// </summary>
        CultureInfo ci = new CultureInfo("en-US");
        /// <summary>
        /// Built from the NumDec setting, e.g. NumDec 2 gives "N2" and 1.5 shows as "1.50"; the N
        /// format also adds group separators, which is why parsing allows thousands.
        /// </summary>
        string decMask = "";
        /// <summary>
        /// Supplies the number-of-decimals setting, the fittings for each network type, and the
        /// data passed to the section dialog.
        /// </summary>
        CdNetManager nman;
        /// <summary>
        /// Key used to pick this network type's fittings from NetFittings.
        /// </summary>
        string tiporete = "";
        /// <summary>
        /// Its only effect is to open the fitting dialog with its click flag off; the colours are
        /// the same either way.
        /// </summary>
        private bool isForDefault = false;
        /// <summary>
        /// Metres-to-display factor for link sizes: 1000 shows millimetres and 100 shows
        /// centimetres, e.g. a 0.25 m diameter shows as 250.0 at 1000 and as 25.0 at 100.
        /// </summary>
        double fs = 1000;
        /// <summary>
        /// Unit suffix added to the link size labels when InitLINK builds them.
        /// </summary>
        string udm_link = "[mm]";

        /// <summary>
        /// Takes the translator, exactly one element to edit, the net manager, the network type and
        /// the default-mode flag.
        /// </summary>
        public FormElementProperties(TranslationManager _diz, CdJunction _junc, CdLink _link, CdNetManager _nman, string _tiporete, bool _isForDefault = false)
        {
            // Must run first so that dgv exists before it is styled and filled.
            InitializeComponent();

            diz = _diz;
            junc = _junc;
            link = _link;
            nman = _nman;
            this.tiporete = _tiporete;
            this.isForDefault = _isForDefault;

            decMask = "N" + nman.Settings.NumDec.ToString();

            // With no border and manual start position, the form appears wherever the caller sets
            // Location.
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            // Translates the designer-created controls; the grid cells are translated one by one
            // as they are built.
            TranslateForm.Translate(this.Controls, diz);// traduco il form

            if (!isForDefault)
            {
                bg = CDPaletteCommand.BgColor3;
                fg = Color.Black;
            }
            else
            {
                bg = CDPaletteCommand.BgColor3;
                fg = Color.Black;
            }

            s_campo.Alignment = DataGridViewContentAlignment.MiddleLeft;
            s_campo.BackColor = bg;
            s_campo.ForeColor = fg;

            s_valore.Alignment = DataGridViewContentAlignment.MiddleRight;
            s_valore.BackColor = bg;
            s_valore.ForeColor = fg;

            s_button.Alignment = DataGridViewContentAlignment.MiddleCenter;
            s_button.BackColor = bg;
            s_button.ForeColor = fg;

            // The Init methods size the form from this row height.
            dgv.RowTemplate.Height = 25;

            // The materials must be loaded before InitJUNC or InitLINK, because their material
            // combos read cdmat.Materials.
            cdmat = new Quatania.CDBIM_Materials.CDMaterialManager(CDPaletteCommand.GetScenarioFolder());
            cdmat.LoadMaterials();

            // If both elements are null, the grid stays empty.
            if (junc != null)
            {
                InitJUNC();
            }
            else if (link != null)
            {
                InitLINK();
            }

            // The handlers are attached only after the rows are filled, so setting the initial
            // values does not start the validation in CellValueChanged.
            this.dgv.KeyDown += Dgv_KeyDown;
            dgv.CellContentClick += Dgv_CellContentClick;
            dgv.CellValueChanged += Dgv_CellValueChanged;

        }

        /// <summary>
        /// Works only on column 1. For manholes it switches the dimension rows when the shape
        /// changes and checks the size rows; for links it relabels row 7, rescales sizes when the
        /// material changes and checks rows 3 to 6. Every value it writes back raises this event
        /// again for that cell.
        /// </summary>
        private void Dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && junc != null && junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
            {
                if (e.RowIndex == 0)
                {
                    // Rectangular: row 4 becomes editable and shows DimY, or DimX when DimY is
                    // NaN, e.g. a circular manhole with diameter 1.2 switched to rectangular
                    // starts as 1.2 × 1.2.
                    if ((string)dgv[1, 0].Value == diz.TrMsg("Rettangolare"))
                    {
                        dgv[0, 3].Value = diz.TrMsg("Dim. interna X [m]");
                        dgv[0, 4].Value = diz.TrMsg("Dim. interna Y [m]");
                        dgv[1, 4].ReadOnly = false;
                        if (!junc.DimY.Equals(double.NaN))
                        {
                            dgv[1, 4].Value = junc.DimY.ToString(decMask, ci);
                        }
                        else
                        {
                            dgv[1, 4].Value = junc.DimX.ToString(decMask, ci);
                        }
                    }
                    else
                    {
                        // Circular: row 4 is locked and shows the text "NaN", which OK then stores
                        // into DimY, since the fixed culture parses that text back to NaN.
                        dgv[0, 3].Value = diz.TrMsg("Diametro interno [m]");
                        dgv[0, 4].Value = diz.TrMsg("-");
                        dgv[1, 4].ReadOnly = true;
                        dgv[1, 4].Value = double.NaN.ToString(ci);
                    }
                }
                else if (e.RowIndex > 2)
                {
                    double val = 0;
                    if (!double.TryParse((string)dgv[e.ColumnIndex, e.RowIndex].Value, NumberStyles.Float | NumberStyles.AllowThousands, ci, out val) || val <= 0)
                    {
                        if (e.RowIndex == 3)
                        {
                            dgv[e.ColumnIndex, e.RowIndex].Value = junc.DimX.ToString(decMask, ci);
                        }
                        else if (e.RowIndex == 4)
                        {
                            dgv[e.ColumnIndex, e.RowIndex].Value = junc.DimY.ToString(decMask, ci);
                        }
                        else if (e.RowIndex == 5)
                        {
                            dgv[e.ColumnIndex, e.RowIndex].Value = junc.WallThick.ToString(decMask, ci);
                        }
                        else
                        {
                            // Row 6 is the base thickness.
                            dgv[e.ColumnIndex, e.RowIndex].Value = junc.BaseThick.ToString(decMask, ci);
                        }
                    }
                }
            }
            else if (e.ColumnIndex == 1 && link != null)
            {
                // Row 7 is labelled as a description for pipes and as equipment for the other link
                // type.
                if (e.RowIndex == 0)
                {
                    string valore = (string)dgv[1, 0].Value;
                    if (valore == diz.TrMsg("Tubazione"))
                    {
                        dgv[0, 7].Value = diz.TrMsg("Descrizione");
                    }
                    else
                    {
                        dgv[0, 7].Value = diz.TrMsg("Equipaggiamento");
                    }
                }
                else if (e.RowIndex == 1)
                {
                    // The lowercased material is compared with the translated words, so it matches
                    // only when those translations are lowercase.
                    string mat = ((string)dgv[1, 1].Value);
                    double fsPrec = fs;
                    if (mat.ToLower() == diz.TrMsg("calcestruzzo") || mat.ToLower() == diz.TrMsg("cemento"))
                    {
                        // Concrete and cement sizes are handled in centimetres, everything else in
                        // millimetres. The numbers already in the cells are rescaled to the new
                        // factor below.
                        fs = 100;
                        udm_link = "[cm]";
                    }
                    else
                    {
                        fs = 1000;
                        udm_link = "[mm]";
                    }
                    // Rows 3 to 5 are rescaled only when the unit really changes, e.g. 250.0 in mm
                    // with fsPrec 1000 and fs 100 becomes 250 × 100 / 1000 = 25.0 in cm; text that
                    // does not parse is left as it is.
                    if (fs != fsPrec)
                    {
                        for (int r = 3; r < 6; r++)
                        {
                            double v = 0;
                            if (double.TryParse((string)dgv[1, r].Value, NumberStyles.Float | NumberStyles.AllowThousands, ci, out v))
                            {
                                dgv[1, r].Value = (v * fs / fsPrec).ToString("N1", ci);
                            }
                        }
                    }
                }
                else if (e.RowIndex == 3)
                {
                    // Diameter or base must be above zero; otherwise it goes back to the link's
                    // stored value in the current unit.
                    double val = 0;
                    if (!double.TryParse((string)dgv[1, 3].Value, NumberStyles.Float | NumberStyles.AllowThousands, ci, out val) || val <= 0)
                    {
                        dgv[1, 3].Value = (link.Diameter * fs).ToString(decMask, ci);
                    }
                }
                else if (e.RowIndex == 4)
                {
                    // Height may be zero; only negative or non-numeric input is reverted.
                    double val = 0;
                    if (!double.TryParse((string)dgv[1, 4].Value, NumberStyles.Float | NumberStyles.AllowThousands, ci, out val) || val < 0)
                    {
                        dgv[1, 4].Value = (link.Altezza * fs).ToString(decMask, ci);
                    }
                }
                else if (e.RowIndex == 5)
                {
                    // Thickness must be above zero, as the diameter must.
                    double val = 0;
                    if (!double.TryParse((string)dgv[1, 5].Value, NumberStyles.Float | NumberStyles.AllowThousands, ci, out val) || val <= 0)
                    {
                        dgv[1, 5].Value = (link.Thickness * fs).ToString(decMask, ci);
                    }
                }
                else if (e.RowIndex == 6)
                {
                    // The parallel count must be a positive whole number; otherwise it goes back
                    // to the link's count.
                    int val = 0;
                    if (!int.TryParse((string)dgv[1, 6].Value, out val) || val <= 0)
                    {
                        dgv[1, 6].Value = link.NumParallelPipes.ToString();
                    }
                }
            }
        }

        private void Dgv_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape anywhere in the grid closes the form without saving.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Clicks in the last row are the OK and Annulla buttons. For fittings, row 0 column 1
        /// opens the fitting chooser; for links, row 2 column 1 opens the user-section chooser.
        /// Each branch returns, so a click is handled only once.
        /// </summary>
        private void Dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == dgv.RowCount - 1 && junc != null)
            {
                if (e.ColumnIndex == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                    {
                        // Any shape text other than the translated rectangular word is saved as
                        // circular.
                        junc.Shape = (((string)dgv[1, 0].Value == diz.TrMsg("Rettangolare")) ? CdJunction.JUNCTION_SHAPE.RECTANGULAR : CdJunction.JUNCTION_SHAPE.CIRCULAR);
                        junc.Material = (string)dgv[1, 1].Value;
                        junc.Descrizione = (string)dgv[1, 2].Value;

                        // These conversions rely on CellValueChanged having left parsable numbers
                        // in rows 3 to 6.
                        junc.DimX = Convert.ToDouble(dgv[1, 3].Value, ci);
                        junc.DimY = Convert.ToDouble(dgv[1, 4].Value, ci);
                        junc.WallThick = Convert.ToDouble(dgv[1, 5].Value, ci);
                        junc.BaseThick = Convert.ToDouble(dgv[1, 6].Value, ci);
                    }
                    else // il tipo è FITTING
                    {
                        junc.Material = (string)dgv[1, 1].Value;
                        junc.Descrizione = (string)dgv[1, 2].Value;
                    }
                    this.Close();
                }
                else if (e.ColumnIndex == 1)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                // Stops a junction click from reaching the link and chooser checks below.
                return;
            }
            if (e.RowIndex == dgv.RowCount - 1 && link != null)
            {
                if (e.ColumnIndex == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    link.LinkType = (((string)dgv[1, 0].Value == diz.TrMsg("Tubazione")) ? CdLink.LINK_TYPE.PIPE : CdLink.LINK_TYPE.CARRIER);
                    link.Material = (string)dgv[1, 1].Value;
                    // Display values are divided by fs to get metres, e.g. 25.0 at fs 100 saves
                    // 0.25.
                    link.Diameter = Convert.ToDouble(dgv[1, 3].Value, ci) / fs;
                    link.Altezza = Convert.ToDouble(dgv[1, 4].Value, ci) / fs;
                    link.Thickness = Convert.ToDouble(dgv[1, 5].Value, ci) / fs;
                    link.NumParallelPipes = Convert.ToInt32(dgv[1, 6].Value);
                    link.Equipment = (string)dgv[1, 7].Value;
                }
                else
                {
                    // Any last-row column other than 0 counts as Annulla.
                    this.DialogResult = DialogResult.Cancel;
                }
                this.Close();
                return;
            }
            // In default mode the chooser gets false for its click flag.
            if ((e.RowIndex == 0) && e.ColumnIndex == 1 && junc != null && junc.Tipo == CdJunction.JUNCTION_TYPE.FITTING)
            {
                bool isCLick = true;
                if (isForDefault)
                {
                    isCLick = false;
                }
                // The chooser lists the fittings of this network type and opens with the current
                // selection.
                FormFitting ff = new FormFitting(diz, nman.NetFittings[tiporete], isCLick, junc.FittingType);
                Point pt = new Point();
                // The cell rectangle is relative to the grid, which fills the form from (0,0), so
                // converting from the form's client area gives the cell's screen position.
                pt = this.PointToScreen(dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
                ff.Location = pt;
                if (ff.ShowDialog() == DialogResult.OK)
                {
                    // Saved at once, not on OK; the button shows the file name without its
                    // extension.
                    junc.FittingType = ff.SelectedPath;
                    dgv[1, 0].Value = Path.GetFileNameWithoutExtension(junc.FittingType);
                }
                return;
            }
            if ((e.RowIndex == 2) && e.ColumnIndex == 1 && link != null)
            {
                // The section chooser opens with the link's current user section.
                FormLinkSections fls = new FormLinkSections(diz, nman, link.SezioneUtente);
                Point pt = new Point();
                pt = this.PointToScreen(dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
                fls.Location = pt;
                if (fls.ShowDialog() == DialogResult.OK)
                {
                    // Saved at once, not on OK. An empty section clears the choice, and the button
                    // goes back to "...".
                    link.SezioneUtente = fls.SezUtente;
                    if (link.SezioneUtente == "")
                    {
                        dgv[e.ColumnIndex, e.RowIndex].Value = "...";
                    }
                    else
                    {
                        dgv[e.ColumnIndex, e.RowIndex].Value = fls.Section.Nome + " - " + fls.SectionElement.Nome;
                        // The material is set before the sizes. Any rescaling that the material
                        // change starts in CellValueChanged works on the old sizes, which the next
                        // lines then overwrite with the section's own values.
                        dgv[1, 1].Value = fls.Section.Materiale;
                        dgv[1, 3].Value = fls.SectionElement.D_B.ToString("N1", ci);
                        dgv[1, 4].Value = fls.SectionElement.H.ToString("N1", ci);
                        dgv[1, 5].Value = fls.SectionElement.Th.ToString("N1", ci);
                        // fs is set last from the section's unit: "[mm]" gives 1000 and any other
                        // unit gives 100, so OK divides the section sizes by the right factor.
                        if (fls.Section.Udm == "[mm]")
                        {
                            fs = 1000;
                        }
                        else
                        {
                            fs = 100;
                        }
                        udm_link = fls.Section.Udm;
                        this.dgv.Update();
                    }
                }
            }

        }

        /// <summary>
        /// The form layout depends on the junction type; a type other than manhole gets the fitting
        /// layout.
        /// </summary>
        private void InitJUNC()
        {
            if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
            {
                this.InitJUNC_Manhole();
            }
            else
            {
                this.InitJUNC_Fitting();
            }
        }

        /// <summary>
        /// Four rows: fitting type button, material, description, then OK/Annulla. The buttons must
        /// be in the last row, because the click handler finds them by RowCount - 1.
        /// </summary>
        private void InitJUNC_Fitting()
        {
            dgv.ColumnCount = 2;
            dgv.RowCount = 4;

            dgv[0, 0] = new DataGridViewTextBoxCell();
            dgv[0, 0].Value = diz.TrMsg("Tipo raccordo");
            dgv[0, 0].ReadOnly = true;
            dgv[0, 0].Style = s_campo;
            DataGridViewButtonCell b00 = new DataGridViewButtonCell();
            // An empty fitting type shows "..." as a prompt to choose one.
            if (junc.FittingType == "")
            {
                b00.Value = "...";
            }
            else
            {
                string fc = Path.GetFileNameWithoutExtension(junc.FittingType);
                b00.Value = fc;
            }
            b00.FlatStyle = FlatStyle.Flat;
            dgv[1, 0] = b00;
            dgv[1, 0].Style = s_button;

            dgv[0, 1] = new DataGridViewTextBoxCell();
            dgv[0, 1].Value = diz.TrMsg("Materiale");
            dgv[0, 1].ReadOnly = true;
            dgv[0, 1].Style = s_campo;
            DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
            cb.FlatStyle = FlatStyle.Flat;
            cb.Style = s_valore;
            // Only materials in the networks category are offered; an empty list gets a
            // placeholder, so the combo always has a value and lms[0] exists.
            List<string> lms = cdmat.Materials.Where(t => t.Category == cdmat.GetCDRetiTecnologicheCategory()).Select(u => u.Name).ToList();
            if (lms.Count == 0)
            {
                lms.Add(diz.TrMsg("Nessun Materiale"));
            }
            cb.Items.AddRange(lms.ToArray());

            dgv[1, 1] = cb;
            // A material not in the list is replaced by the first entry, and OK then saves that
            // entry.
            if (lms.Contains(junc.Material))
            {
                dgv[1, 1].Value = junc.Material;
            }
            else
            {
                dgv[1, 1].Value = lms[0];
            }

            dgv[0, 2] = new DataGridViewTextBoxCell();
            dgv[0, 2].Value = diz.TrMsg("Descrizione");
            dgv[0, 2].ReadOnly = true;
            dgv[0, 2].Style = s_campo;
            dgv[1, 2] = new DataGridViewTextBoxCell();
            dgv[1, 2].Value = junc.Descrizione;
            dgv[1, 2].Style = s_valore;

            DataGridViewButtonCell b0 = new DataGridViewButtonCell();
            b0.Value = diz.TrMsg("OK");
            b0.FlatStyle = FlatStyle.Flat;
            dgv[0, 3] = b0;
            dgv[0, 3].Style = s_button;

            DataGridViewButtonCell b1 = new DataGridViewButtonCell();
            b1.Value = diz.TrMsg("Annulla");
            b1.FlatStyle = FlatStyle.Flat;
            dgv[1, 3] = b1;
            dgv[1, 3].Style = s_button;

            // The form is sized to its rows, e.g. 4 rows give 4 × 25 + 5 = 105 pixels.
            this.Height = (dgv.RowCount * dgv.RowTemplate.Height) + 5;
        }
        /// <summary>
        /// Eight rows in a fixed order: shape, material, description, X or diameter, Y, wall
        /// thickness, base thickness, buttons. The change and click handlers read these rows by
        /// index.
        /// </summary>
        private void InitJUNC_Manhole()
        {
            dgv.ColumnCount = 2;
            dgv.RowCount = 8;

            dgv[0, 0] = new DataGridViewTextBoxCell();
            dgv[0, 0].Value = diz.TrMsg("Forma pozzetto");
            dgv[0, 0].ReadOnly = true;
            dgv[0, 0].Style = s_campo;
            // Inside this method, bg is the shape combo, not the background colour field.
            DataGridViewComboBoxCell bg = new DataGridViewComboBoxCell();
            bg.Items.AddRange(new string[] { diz.TrMsg("Rettangolare"), diz.TrMsg("Circolare") });
            if (junc.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
            {
                bg.Value = diz.TrMsg("Rettangolare");
            }
            else
            {
                bg.Value = diz.TrMsg("Circolare");
            }
            bg.FlatStyle = FlatStyle.Flat;
            dgv[1, 0] = bg;
            dgv[1, 0].Style = s_valore;

            dgv[0, 1] = new DataGridViewTextBoxCell();
            dgv[0, 1].Value = diz.TrMsg("Materiale");
            dgv[0, 1].ReadOnly = true;
            dgv[0, 1].Style = s_campo;
            DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
            cb.FlatStyle = FlatStyle.Flat;
            cb.Style = s_valore;
            List<string> lms = cdmat.Materials.Where(t => t.Category == cdmat.GetCDRetiTecnologicheCategory()).Select(u => u.Name).ToList();
            if (lms.Count == 0)
            {
                lms.Add(diz.TrMsg("Nessun Materiale"));
            }
            cb.Items.AddRange(lms.ToArray());

            dgv[1, 1] = cb;
            if (lms.Contains(junc.Material))
            {
                dgv[1, 1].Value = junc.Material;
            }
            else
            {
                dgv[1, 1].Value = lms[0];
            }

            // Rows 2 to 6 become editable text cells with read-only labels; the labels are filled
            // below.
            for (int r = 2; r < 7; r++)
            {
                dgv[0, r] = new DataGridViewTextBoxCell();
                dgv[0, r].ReadOnly = true;
                dgv[0, r].Style = s_campo;
                dgv[1, r] = new DataGridViewTextBoxCell();
                dgv[1, r].Style = s_valore;
            }

            dgv[0, 2].Value = diz.TrMsg("Descrizione");
            dgv[1, 2].Value = junc.Descrizione;

            // The rows are filled in order from row 3, and riga ends on the button row, 7.
            int riga = 3;
            if (junc.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
            {
                dgv[0, riga].Value = diz.TrMsg("Dimensione X [m]");
                dgv[1, riga].Value = junc.DimX.ToString(decMask, ci);
                riga++;

                dgv[0, riga].Value = diz.TrMsg("Dimensione Y [m]");
                dgv[1, riga].Value = junc.DimY.ToString(decMask, ci);
                riga++;
            }
            else
            {
                // Circular manholes use DimX as the diameter, and row 4 is locked showing NaN.
                dgv[0, riga].Value = diz.TrMsg("Diametro [m]");
                dgv[1, riga].Value = junc.DimX.ToString(decMask, ci);
                riga++;

                dgv[0, riga].Value = diz.TrMsg("-");
                dgv[1, riga].Value = double.NaN.ToString(ci);
                dgv[1, riga].ReadOnly = true;
                riga++;
            }
            dgv[0, riga].Value = diz.TrMsg("Spessore pareti [m]");
            dgv[1, riga].Value = junc.WallThick.ToString(decMask, ci);
            riga++;

            dgv[0, riga].Value = diz.TrMsg("Spessore fondo [m]");
            dgv[1, riga].Value = junc.BaseThick.ToString(decMask, ci);
            riga++;

            DataGridViewButtonCell b0 = new DataGridViewButtonCell();
            b0.Value = diz.TrMsg("OK");
            b0.FlatStyle = FlatStyle.Flat;
            dgv[0, riga] = b0;
            dgv[0, riga].Style = s_button;

            DataGridViewButtonCell b1 = new DataGridViewButtonCell();
            b1.Value = diz.TrMsg("Annulla");
            b1.FlatStyle = FlatStyle.Flat;
            dgv[1, riga] = b1;
            dgv[1, riga].Style = s_button;

            this.Height = (dgv.RowCount * dgv.RowTemplate.Height) + 5;
        }
        /// <summary>
        /// Nine rows: type, material, user section, diameter/base, height, thickness, parallel
        /// count, description or equipment, buttons. Sizes use one decimal, not decMask. fs is
        /// still 1000 when this runs, so the sizes open in millimetres whatever the material is.
        /// </summary>
        private void InitLINK()
        {
            dgv.ColumnCount = 2;
            dgv.RowCount = 9;
            int riga = 0;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Tipo");
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
            cb.FlatStyle = FlatStyle.Flat;
            cb.Style = s_valore;
            // OK saves the translated pipe word as a pipe and anything else as a carrier.
            cb.Items.AddRange(new string[] { diz.TrMsg("Tubazione"), diz.TrMsg("Infrastruttura") });
            dgv[1, riga] = cb;
            if (link.LinkType == CdLink.LINK_TYPE.PIPE)
            {
                dgv[1, riga].Value = diz.TrMsg("Tubazione");
            }
            else
            {
                dgv[1, riga].Value = diz.TrMsg("Infrastruttura");
            }
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Materiale");
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;

            DataGridViewComboBoxCell cb2 = new DataGridViewComboBoxCell();
            cb2.FlatStyle = FlatStyle.Flat;
            cb2.Style = s_valore;
            List<string> lms = cdmat.Materials.Where(t => t.Category == cdmat.GetCDRetiTecnologicheCategory()).Select(u => u.Name).ToList();
            if (lms.Count == 0)
            {
                lms.Add(diz.TrMsg("Nessun Materiale"));
            }
            cb2.Items.AddRange(lms.ToArray());

            dgv[1, riga] = cb2;
            if (lms.Contains(link.Material))
            {
                dgv[1, riga].Value = link.Material;
            }
            else
            {
                dgv[1, riga].Value = lms[0];
            }
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Sezioni utente");
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            DataGridViewButtonCell b00 = new DataGridViewButtonCell();
            if (link.SezioneUtente == "")
            {
                b00.Value = "...";
            }
            else
            {
                // An existing user section is shown by its description from the link.
                string sezDescr = link.DescrizioneSezUtente();
                b00.Value = sezDescr;
            }
            b00.FlatStyle = FlatStyle.Flat;
            dgv[1, riga] = b00;
            dgv[1, riga].Style = s_button;
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Diametro/Base ") + udm_link;
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            dgv[1, riga] = new DataGridViewTextBoxCell();
            dgv[1, riga].Value = (link.Diameter * fs).ToString("N1", ci);
            dgv[1, riga].Style = s_valore;
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Altezza ") + udm_link;
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            dgv[1, riga] = new DataGridViewTextBoxCell();
            dgv[1, riga].Value = (link.Altezza * fs).ToString("N1", ci);
            dgv[1, riga].Style = s_valore;
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            dgv[0, riga].Value = diz.TrMsg("Spessore ") + udm_link;
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            dgv[1, riga] = new DataGridViewTextBoxCell();
            dgv[1, riga].Value = (link.Thickness * fs).ToString("N1", ci);
            dgv[1, riga].Style = s_valore;
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            // The count label follows the link type the form opened with; a later type change
            // relabels only row 7.
            if (link.LinkType == CdLink.LINK_TYPE.PIPE)
            {
                dgv[0, riga].Value = diz.TrMsg("N° tubazioni parallele");
            }
            else
            {
                dgv[0, riga].Value = diz.TrMsg("N° cavidotti paralleli");
            }
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            dgv[1, riga] = new DataGridViewTextBoxCell();
            dgv[1, riga].Value = link.NumParallelPipes.ToString();
            dgv[1, riga].Style = s_valore;
            riga++;

            dgv[0, riga] = new DataGridViewTextBoxCell();
            if (link.LinkType == CdLink.LINK_TYPE.PIPE)
            {
                dgv[0, riga].Value = diz.TrMsg("Descrizione");
            }
            else
            {
                dgv[0, riga].Value = diz.TrMsg("Equipaggiamento");
            }
            dgv[0, riga].ReadOnly = true;
            dgv[0, riga].Style = s_campo;
            dgv[1, riga] = new DataGridViewTextBoxCell();
            dgv[1, riga].Value = link.Equipment;
            dgv[1, riga].Style = s_valore;
            riga++;

            DataGridViewButtonCell b0 = new DataGridViewButtonCell();
            b0.Value = diz.TrMsg("OK");
            b0.FlatStyle = FlatStyle.Flat;
            dgv[0, riga] = b0;
            dgv[0, riga].Style = s_button;

            DataGridViewButtonCell b1 = new DataGridViewButtonCell();
            b1.Value = diz.TrMsg("Annulla");
            b1.FlatStyle = FlatStyle.Flat;
            dgv[1, riga] = b1;
            dgv[1, riga].Style = s_button;

            this.Height = (dgv.RowCount * dgv.RowTemplate.Height) + 5;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null in the designer code shown, so this only passes the call on to
            // the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(0, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.Size = new System.Drawing.Size(286, 195);
            this.dgv.TabIndex = 1;
            // 
            // FormElementProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 195);
            this.Controls.Add(this.dgv);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormElementProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Proprietà Nodo";
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fills the form with no headers; all of its rows and cells are built at runtime by the
        /// Init methods.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv;
    }
}
