/*
 * Provides small dialogs built in code on one layout helper. SimpleDialog stacks each added
 * control below the last, optionally with a translated label on its left. AddButtons then places
 * OK, and optionally Cancel, under the stack and sizes the window to fit, so it must come after
 * every Add. Derived dialogs expose their choices through properties read after ShowDialog and can
 * refuse OK by overriding OkClicked. The contour dialog writes its choices back to the user
 * settings, and the progress window is listed in CRunningFormReference while it is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    /// <summary>A small dialog laid out top-down (label, control) with OK/Cancel at the bottom.</summary>
    public class SimpleDialog : Form
    {
        /// <summary>
        /// Each dialog gets its own translator, and TrMsg turns each text key into the shown text.
        /// </summary>
        protected readonly IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        /// <summary>
        /// Top of the next control. Each Add moves it down by the control's height plus a 7-pixel
        /// gap.
        /// </summary>
        int _y = 10;

        protected SimpleDialog(string title, string name)
        {
            Text = _diz.TrMsg(title);
            Name = name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
        }

        /// <summary>
        /// With a label, the label sits at x 10, 3 pixels lower, and the control is 140 wide at x
        /// 170. Without one the control is 300 wide at x 10. Example: from 10, two default adds
        /// place controls at 10 and 40 and leave _y at 70.
        /// </summary>
        protected T Add<T>(T c, string label = null, int height = 23) where T : Control
        {
            if (label != null) Controls.Add(new Label { Text = _diz.TrMsg(label), Location = new Point(10, _y + 3), AutoSize = true });
            c.Location = new Point(label != null ? 170 : 10, _y);
            c.Size = new Size(label != null ? 140 : 300, height);
            Controls.Add(c);
            _y += height + 7;
            return c;
        }

        /// <summary>OK closes with OK when OkClicked allows it; Cancel closes.</summary>
        protected void AddButtons(bool cancel = true)
        {
            var ok = new Button { Name = "button_Ok", Text = "OK", Location = new Point(150, _y + 5) };
            // OK has no DialogResult of its own, so the dialog stays open when OkClicked returns
            // false.
            ok.Click += (s, e) => { if (OkClicked()) { DialogResult = DialogResult.OK; Close(); } };
            Controls.Add(ok);
            AcceptButton = ok;
            if (cancel)
            {
                var c = new Button { Name = "button_Cancel", Text = _diz.TrMsg("Annulla"), Location = new Point(235, _y + 5), DialogResult = DialogResult.Cancel };
                Controls.Add(c);
                CancelButton = c;
            }
            // Height leaves 40 pixels below the stack for the button row.
            ClientSize = new Size(320, _y + 40);
        }

        protected virtual bool OkClicked() => true;

        /// <summary>
        /// Parses with the user's culture, so the decimal separator follows the system settings.
        /// Text that is not a number throws.
        /// </summary>
        protected static double Num(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture);
    }

    namespace Loader_pc
    {
        /// <summary>PLY export choices: binary or ascii, common or Pixy, decimals of the ascii coordinates.</summary>
        public class PlyExportMessageBox : SimpleDialog
        {
            readonly CheckBox _binary, _pixy;
            readonly NumericUpDown _precision;

            public bool IsBinary => _binary.Checked;
            public bool IsPixyCompliant => _pixy.Checked;
            public int CoordinatePrecision => (int)_precision.Value;

            public PlyExportMessageBox() : base("Esportazione PLY", "PlyExportMessageBox")
            {
                _binary = Add(new CheckBox { Name = "checkBox_binary" }, "Binario");
                _pixy = Add(new CheckBox { Name = "checkBox_pixy" }, "Compatibile Pixy");
                // Up to 10 decimals, 4 by default.
                _precision = Add(new NumericUpDown { Name = "numeric_precision", Minimum = 0, Maximum = 10, Value = 4 }, "Decimali coordinate");
                AddButtons();
            }
        }
    }

    /// <summary>The contouring progress window: shown while the curves are drawn, closed with the result.</summary>
    public class CIsoThreadForm : SimpleDialog
    {
        public string ModelName { get; set; }

        public CIsoThreadForm() : base("Curve di livello in corso...", "CIsoThreadForm")
        {
            Add(new Label { Text = _diz.TrMsg("Curve di livello in corso...") });
            ClientSize = new Size(320, 50);
            // While loaded the window can be reached through CRunningFormReference. The reference
            // is cleared on Closed so it never points to a closed form.
            Load += (s, e) => CRunningFormReference.isocurveThreadForm = this;
            Closed += (s, e) => CRunningFormReference.isocurveThreadForm = null;
        }

        /// <summary>
        /// Warns first when ok is false, then closes either way.
        /// </summary>
        public void CloseDialog(bool ok)
        {
            if (!ok) MessageBox.Show(_diz.TrMsg("Curve di livello non create."), _diz.TrMsg("Attenzione"));
            Close();
        }
    }

    /// <summary>The major contours: draw A every passo A levels, B every passo B levels.</summary>
    public class PointCloud_CurvesForm : SimpleDialog
    {
        readonly CheckBox _a, _b;
        readonly NumericUpDown _pa, _pb;

        public PointCloud_CurvesForm(double minelev, double dist) : base("Curve principali", "PointCloud_CurvesForm")
        {
            var st = Properties.Settings.Default;
            Add(new Label { Text = _diz.TrMsg("Equidistanza") + ": " + dist.ToString(CultureInfo.CurrentCulture) + "  " + _diz.TrMsg("Quota minima") + ": " + minelev.ToString(CultureInfo.CurrentCulture) });
            // The setting stores 0 or 1, and only 1 checks the box.
            _a = Add(new CheckBox { Name = "checkBox_curveA", Checked = st.draw_curveA == 1 }, "Curve A");
            // Math.Max keeps a stored value below 1 from going under Minimum, which NumericUpDown
            // rejects with an exception.
            _pa = Add(new NumericUpDown { Name = "numeric_passoA", Minimum = 1, Maximum = 1000, Value = Math.Max(1, st.passo_curveA) }, "Ogni n curve (A)");
            _b = Add(new CheckBox { Name = "checkBox_curveB", Checked = st.draw_curveB == 1 }, "Curve B");
            _pb = Add(new NumericUpDown { Name = "numeric_passoB", Minimum = 1, Maximum = 1000, Value = Math.Max(1, st.passo_curveB) }, "Ogni n curve (B)");
            AddButtons();
        }

        /// <summary>
        /// Writes the four choices back to the settings and saves them, always allowing OK.
        /// </summary>
        protected override bool OkClicked()
        {
            var st = Properties.Settings.Default;
            st.draw_curveA = _a.Checked ? 1 : 0;
            st.draw_curveB = _b.Checked ? 1 : 0;
            st.passo_curveA = (int)_pa.Value;
            st.passo_curveB = (int)_pb.Value;
            st.Save();
            return true;
        }
    }

    /// <summary>Picks one of the drawing's layers.</summary>
    public class PointCloud_LayerForm : SimpleDialog
    {
        readonly ListBox _list;
        public string Selected_layer => _list.SelectedItem as string;

        public PointCloud_LayerForm() : base("Layer", "PointCloud_LayerForm")
        {
            _list = Add(new ListBox { Name = "listBox_layer" }, null, 150);
            CADDatoArrayMgd layers = new CADDatoArrayMgd();
            CADFactory.GetTableUtils().FindTableRecordsByNamePrefix(layers, 10051, "", null);
            for (int i = 0; i < layers.GetCount(); i++) _list.Items.Add(layers[i].GetStringa());
            AddButtons();
        }

        /// <summary>
        /// OK is refused until a layer is picked, so Selected_layer is not null after OK.
        /// </summary>
        protected override bool OkClicked() => Selected_layer != null;
    }

    /// <summary>The colour of each elevation range, from min to max every dist (a ramp from blue to red).</summary>
    public class PointCloud_ColorForm : SimpleDialog
    {
        readonly DataGridView _grid;
        public List<ColorData> Colors { get; private set; } = new List<ColorData>();

        public PointCloud_ColorForm(double min, double max, double dist, string selection, bool same) : base("Colori per quota", "PointCloud_ColorForm")
        {
            // The range count is (max - min) / dist rounded up, at least 1. The 1e-9 keeps an
            // exact multiple from gaining a range through rounding error. Example: min 0, max 10
            // and dist 2.5 give 4 ranges. A dist of 0 or less gives one range.
            int n = dist > 0 ? Math.Max(1, (int)Math.Ceiling((max - min) / dist - 1e-9)) : 1;
            for (int i = 0; i < n; i++)
            {
                // Red rises as blue falls. With 4 ranges r is 0, 85, 170 and 255, so the first
                // range is pure blue and the last pure red.
                int r = n == 1 ? 0 : 255 * i / (n - 1);
                // The last range is clipped at max.
                Colors.Add(new ColorData { _from = min + i * dist, _to = Math.Min(max, min + (i + 1) * dist), _col = Color.FromArgb(r, 0, 255 - r) });
            }
            _grid = Add(new DataGridView { Name = "dataGridView_colors", AllowUserToAddRows = false, RowHeadersVisible = false }, null, 150);
            _grid.Columns.Add("from", _diz.TrMsg("Da"));
            _grid.Columns.Add("to", _diz.TrMsg("A"));
            _grid.Columns.Add("color", _diz.TrMsg("Colore"));
            foreach (ColorData c in Colors)
            {
                int row = _grid.Rows.Add(c._from.ToString("F2"), c._to.ToString("F2"), "");
                _grid.Rows[row].Cells[2].Style.BackColor = c._col;
            }
            _grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                // The row index is also the Colors index, since rows were added in that order and
                // the user cannot add rows.
                var dlg = new ColorDialog { Color = Colors[e.RowIndex]._col };
                if (dlg.ShowDialog() == DialogResult.OK) { Colors[e.RowIndex]._col = dlg.Color; _grid.Rows[e.RowIndex].Cells[2].Style.BackColor = dlg.Color; }
            };
            AddButtons();
        }
    }

    /// <summary>Shows a 4x4 matrix (16 values by rows).</summary>
    public class MatrixForm : SimpleDialog
    {
        public MatrixForm(string title, ArrayList matrix) : base(title, "MatrixForm")
        {
            var grid = Add(new DataGridView { Name = "dataGridView_matrix", AllowUserToAddRows = false, RowHeadersVisible = false, ReadOnly = true }, null, 120);
            for (int c = 0; c < 4; c++) grid.Columns.Add("c" + c, "");
            // Rows are filled only when the list holds at least 16 values, otherwise the grid
            // stays empty. Each entry must be a boxed double for the casts to succeed.
            for (int r = 0; r < 4 && matrix != null && matrix.Count >= 16; r++)
                grid.Rows.Add(((double)matrix[r * 4]).ToString("F6"), ((double)matrix[r * 4 + 1]).ToString("F6"), ((double)matrix[r * 4 + 2]).ToString("F6"), ((double)matrix[r * 4 + 3]).ToString("F6"));
            // Only an OK button, since the window just shows values.
            AddButtons(false);
        }
    }

    /// <summary>Edits one cloud of a registration.</summary>
    public class JoinDataForm : SimpleDialog
    {
        public JoinDataForm(JoinData data) : base("Dati nuvola", "JoinDataForm")
        {
            // The property grid edits data in place, so changes hold without any OK step.
            Add(new PropertyGrid { Name = "propertyGrid", SelectedObject = data }, null, 200);
            AddButtons(false);
        }
    }

    /// <summary>The registration of a FARO scan computed from the georeferencing targets, with its matrix applied by the join page.</summary>
    public class PointCloud_SVDForm : SimpleDialog
    {
        public PointCloud_SVDForm(Registration registration) : base("Registrazione", "PointCloud_SVDForm")
        {
            var page = new UserControlJoinC();
            page.Reg = registration;
            Add(page, null, 300);
            Width = page.Width + 30;
            AddButtons(false);
        }
    }
}
