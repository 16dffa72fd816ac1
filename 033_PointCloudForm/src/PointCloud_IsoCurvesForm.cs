/*
 * Dialog that collects an elevation range, a contour interval, a contour layer and colour-band
 * options, and restores and saves those choices through application settings. The parameterised
 * constructor seeds the fields from the caller's values and from saved settings. The OK handler
 * parses the text boxes, checks them and fills the public properties the caller reads once
 * DialogResult is OK. The colour list comes either from the colour button or, if it is still empty
 * at OK, from a PointCloud_ColorForm built but never shown. Settings.Save runs only after every
 * check in the OK handler passes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    public partial class PointCloud_IsoCurvesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shown read-only and handed to PointCloud_ColorForm; the parameterless constructor leaves
        /// it as the empty string.
        /// </summary>
        private string _selectionName = "";
        private string _modelName;
        /// <summary>
        /// Translator used for every caption and message box; StringTraduction needs it assigned
        /// first.
        /// </summary>
        private IDizionarioMgd _diz;
        /// <summary>
        /// Until OK succeeds, these keep the constructor values, and the colour code compares
        /// against them to compute its same flag.
        /// </summary>
        double _maxelev;
        double _minelev;
        double _equidist;
        string _layer = "";
        /// <summary>
        /// Starts empty; a non-empty list at OK time skips the automatic colour build.
        /// </summary>
        List<ColorData> _colors=new List<ColorData>();
        public double Maxelev
        {
            get { return _maxelev; }
            set { _maxelev = value; }
        }
        public double Minelev
        {
            get { return _minelev; }
            set { _minelev = value; }
        }
        public double Equidist
        {
            get { return _equidist; }
            set { _equidist = value; }
        }
        public string Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        public List<ColorData> Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        /// <summary>
        /// Written only by the OK handler, for the caller to read afterwards.
        /// </summary>
        bool _draw_curve = false;
        bool _draw_rangecolor = false;


        public Boolean Drawcurve
        {
            get { return _draw_curve; }
            set { _draw_curve = value; }
        }

        public bool Draw_rangecolor
        {
            get { return _draw_rangecolor; }
            set { _draw_rangecolor = value; }
        }
        /// <summary>
        /// Restores only the layer and principal-curve state; the elevation and interval boxes stay
        /// blank.
        /// </summary>
        public PointCloud_IsoCurvesForm()
        {
            InitializeComponent();
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            StringTraduction();

            // Chained assignment fills both the text box and _layer from the saved layer name.
            textBox_layer.Text = _layer = Properties.Settings.Default.isocurve_layer;
            // A value of 1 means principal curves were on; the OK handler stores 1, 2 or 0.
            if (Properties.Settings.Default.isocurve_princ == 1)
                checkBox_prin_curv.CheckState = CheckState.Checked;
            else
                checkBox_prin_curv.CheckState = CheckState.Unchecked;
        }

        public PointCloud_IsoCurvesForm(string modelName, string selectionName, double maxelev, double minelev, double equidist)
        {
            InitializeComponent();
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            StringTraduction();

            _modelName = modelName;

            _maxelev = maxelev;
            // The "0.###" format keeps at most three decimals, e.g. 12.34567 shows as "12.346" and
            // 100 as "100".
            textBox_maxelev.Text = _maxelev.ToString("0.###");

            _minelev = minelev;
            textBox_minelev.Text = _minelev.ToString("0.###");

            // The interval is taken from the last saved setting, so the box and _equidist start
            // equal.
            _equidist = Properties.Settings.Default.equidist;
            textBox_equidist.Text = _equidist.ToString();

            _selectionName = selectionName;
            textBox_selname.Text = _selectionName;

            textBox_layer.Text = _layer = Properties.Settings.Default.isocurve_layer;

            if (Properties.Settings.Default.isocurve_princ == 1)
            {
                checkBox_prin_curv.CheckState = CheckState.Checked;
            }
            else
            {
                checkBox_prin_curv.CheckState = CheckState.Unchecked;
            }

            // Enabled is set explicitly because setting an already-unchecked box raises no
            // CheckedChanged, and the designer leaves button_color enabled.
            if (Properties.Settings.Default.isocolor_pts == 1)
            {
                button_color.Enabled = true;
                checkBox_rangecolor.CheckState = CheckState.Checked;
            }
            else
            {
                button_color.Enabled = false;
                checkBox_rangecolor.CheckState = CheckState.Unchecked;
            }


            // Ticking this box raises checkBox_curve_CheckedChanged, which enables the group as
            // well.
            checkBox_curve.CheckState = CheckState.Checked;
            groupBox_curve.Enabled = true;

        }

        /// <summary>
        /// Each control's own designer text is the lookup key for TrMsg, so this must run after
        /// InitializeComponent.
        /// </summary>
        private void StringTraduction()
        {
            label_maxelev .Text   = _diz.TrMsg(label_maxelev.Text);
            label_minelev .Text   = _diz.TrMsg(label_minelev.Text);
            label_equidist.Text   = _diz.TrMsg(label_equidist.Text);
            this.Text             = _diz.TrMsg("Analisi altimetrica");
            button_cancel.Text    = _diz.TrMsg(button_cancel.Text);

            label_selname.Text          = _diz.TrMsg(label_selname.Text);
            label_layer.Text            = _diz.TrMsg(label_layer.Text);
            checkBox_prin_curv.Text     = _diz.TrMsg(checkBox_prin_curv.Text);
            button_prin_curv.Text       = _diz.TrMsg(button_prin_curv.Text);
            button_layer.Text           = _diz.TrMsg(button_layer.Text);
            checkBox_rangecolor.Text    = _diz.TrMsg(checkBox_rangecolor.Text);
            button_color.Text           = _diz.TrMsg(button_color.Text);
            checkBox_curve.Text         = _diz.TrMsg(checkBox_curve.Text);
            button_cancel.Text          = _diz.TrMsg(button_cancel.Text);
            groupBox_range.Text         = _diz.TrMsg(groupBox_range.Text);

        }


        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// closes the dialog too.
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            double parsedMaxelev;
            double parsedMinelev;
            // A failed TryParse yields 0; e.g. max "abc" with min "5" gives 5 > 0 and the message,
            // while two blank boxes give 0 and 0 and pass.
            Double.TryParse(textBox_maxelev.Text.ToString(), out parsedMaxelev);
            Double.TryParse(textBox_minelev.Text.ToString(), out parsedMinelev);
            if (parsedMinelev > parsedMaxelev)
            {
                MessageBox.Show(_diz.TrMsg("Le quote inserite non sono corrette."));
                return;
            }

            // isocurve_princ encodes 1 for curves with principals, 2 for curves without principals
            // and 0 for no curves; the constructors treat only 1 as ticked.
            if (checkBox_curve.CheckState == CheckState.Checked)
            {
                Drawcurve = true;
                Properties.Settings.Default.isocurve_layer = textBox_layer.Text;
                _layer = textBox_layer.Text;
                if (checkBox_prin_curv.CheckState == CheckState.Checked)
                {
                    Properties.Settings.Default.isocurve_princ = 1;
                }
                else
                {
                    Properties.Settings.Default.isocurve_princ = 2;
                }

            }
            else
            {
                Drawcurve = false;
                Properties.Settings.Default.isocurve_princ = 0;
            }



            if (checkBox_rangecolor.CheckState == CheckState.Checked)
            {
                Draw_rangecolor = true;
                // With no colours chosen yet, default bands are produced by constructing the
                // colour form without showing it.
                if (Colors.Count == 0)
                {
                    // The elevations reuse the values parsed above.
                    double minelev = parsedMinelev;

                    double dist;
                    // The interval must be checked before it is handed to the colour form.
                    if (!Double.TryParse(textBox_equidist.Text, out dist) || dist <= 0)
                    {
                        MessageBox.Show(_diz.TrMsg("La distanza tra isoipse deve essere > 0"));
                        return;
                    }

                    double maxelev = parsedMaxelev;
                    // Here _minelev, _maxelev and _equidist still hold their previous values. So
                    // same turns false when the range or interval text differs, or when an
                    // elevation box did not parse and fell back to 0 above.
                    bool same = true;
                    if (minelev != _minelev || maxelev != _maxelev || dist != _equidist)
                        same = false;

                    PointCloud_ColorForm ColorWnd = new PointCloud_ColorForm(minelev, maxelev, dist, _selectionName,same);
                    Colors = ColorWnd.Colors;
                }
                Properties.Settings.Default.isocolor_pts = 1;
            }
            else
            {
                Draw_rangecolor = false;
                Properties.Settings.Default.isocolor_pts = 0;
            }


            // Reparsed here because the colour branch may have been skipped; a parse failure
            // leaves 0 and is caught by the check below.
            Double.TryParse(textBox_equidist.Text.ToString(), out _equidist);
            if (_equidist <= 0)
            {
                MessageBox.Show(_diz.TrMsg("La distanza tra isoipse deve essere > 0"));
                return;
            }

            // The fields are committed only after every validation has passed, so a failed OK
            // keeps the previous values for later comparisons.
            _maxelev = parsedMaxelev;
            _minelev = parsedMinelev;
            // TryParse succeeded on the same text above, so this Parse gives the same value.
            Properties.Settings.Default.equidist = double.Parse(textBox_equidist.Text);
            Properties.Settings.Default.Save();
            // The OK button has no designer DialogResult, so the dialog closes only through this
            // assignment.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

        }


        /// <summary>
        /// Only the text box changes here; _layer and the setting are updated when OK is pressed.
        /// </summary>
        private void button_layer_Click(object sender, EventArgs e)
        {
            PointCloud_LayerForm layerForm = new PointCloud_LayerForm();

            // ParentForm is null unless this form is hosted inside another form.
            layerForm.Owner = this.ParentForm;

            if (layerForm.ShowDialog() == DialogResult.OK)
            {
                textBox_layer.Text = layerForm.Selected_layer;
            }

        }

        private void checkBox_prin_curv_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_prin_curv.CheckState == CheckState.Checked)
            {
                button_prin_curv.Enabled = true; ;
            }
            else
            {
                button_prin_curv.Enabled = false;
            }
        }


        /// <summary>
        /// Opens the principal-curve setup from the current minimum elevation and interval; nothing
        /// is read back from it here.
        /// </summary>
        private void button_prin_curv_Click(object sender, EventArgs e)
        {
            double minelev;
            if (!double.TryParse(textBox_minelev.Text, out minelev))
            {
                MessageBox.Show(_diz.TrMsg("Le quote inserite non sono corrette."));
                return;
            }

            double dist;
            if (!double.TryParse(textBox_equidist.Text, out dist))
            {
                MessageBox.Show(_diz.TrMsg("La distanza tra isoipse deve essere > 0"));
                return;
            }

             // Only parsing is checked here, so a zero or negative interval is not rejected at
             // this step.
             PointCloud_CurvesForm curveForm = new PointCloud_CurvesForm(minelev, dist);

            curveForm.Owner = this.ParentForm;
            curveForm.ShowDialog();

        }

        private void checkBox_color_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_rangecolor.CheckState == CheckState.Checked)
            {
                button_color.Enabled = true;
            }
            else
            {
                button_color.Enabled = false;
            }
        }

        /// <summary>
        /// Same as the automatic build in OK, but the form is shown, and Colors is replaced only
        /// when the user confirms.
        /// </summary>
        private void button_color_Click(object sender, EventArgs e)
        {
            double minelev;
            double maxelev;
            if (!double.TryParse(textBox_minelev.Text, out minelev) || !double.TryParse(textBox_maxelev.Text, out maxelev))
            {
                MessageBox.Show(_diz.TrMsg("Le quote inserite non sono corrette."));
                return;
            }

            double dist;
            if (!double.TryParse(textBox_equidist.Text, out dist))
            {
                MessageBox.Show(_diz.TrMsg("La distanza tra isoipse deve essere > 0"));
                return;
            }

            bool same = true;
            // The flag is false once the range or the interval in the boxes differs from the
            // values held since construction or the last successful OK.
            if (minelev != _minelev || maxelev != _maxelev || dist != _equidist)
                same = false;

            PointCloud_ColorForm ColorWnd = new PointCloud_ColorForm(minelev, maxelev, dist, _selectionName,same);
            if (ColorWnd.ShowDialog() == DialogResult.OK)
            {
                Colors = ColorWnd.Colors;
            }
        }

        /// <summary>
        /// Enabling the group follows the checkbox, so the layer and principal-curve controls are
        /// usable only while curves are requested.
        /// </summary>
        private void checkBox_curve_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_curve.Checked)
                groupBox_curve.Enabled = true;
            else
                groupBox_curve.Enabled = false;
        }
    }
}
