/*
 * Settings dialog for IFC export that edits an IfcSettings object in place. The constructor copies
 * the settings into the controls, enables dependent controls to match the checkboxes, and passes
 * every control's text through the dictionary translator. Values are written back only when the
 * form closes with OK. An unparseable number cancels the close, so the dialog stays open. The
 * point-pick button hides this form and FormChiamante and re-enables the CAD main window so the
 * user can pick a point. FormChiamante must be set before that button is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CDIFCApp
{
    public partial class FormSettings : Form
    {
        IfcSettings settings;
        IDizionarioMgd diz;

        /// <summary>
        /// Main window of the current process, taken in the constructor. The dialog runs inside the
        /// CAD process, so this is the CAD window that EnableWindow toggles.
        /// </summary>
        nint _CADWindowHandle;    // Window handle (as IntPtr) of the parent CAD application's window
        Point3DMgd pntModel = new Point3DMgd();

        /// <summary>
        /// Fixed culture for coordinates, so they use "." as the decimal separator whatever the
        /// system locale is.
        /// </summary>
        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        public FormMain FormChiamante;

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(nint HWnd, bool Enabled);
        [DllImport("user32.dll")]
        static extern nint SetActiveWindow(nint hwnd);
        [DllImport("user32.dll")]
        static extern nint SetFocus(nint hwnd);

        public FormSettings(IfcSettings _settings, IDizionarioMgd _diz)
        {
            InitializeComponent();

            this.settings = _settings;
            this.diz = _diz;
            _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;

            //Inserisce il tipo di rappresentazione per i solidi e le superfici
            Dictionary<int, string> dict = settings.GetRepresentationStrings();
            // Insert at position index requires each key to be at most the current item count. The
            // keys are therefore expected to run 0, 1, 2 and so on, which makes SelectedIndex
            // equal RepresentationType.
            foreach (int index in dict.Keys)
                cb_representation.Items.Insert(index, dict[index]);
            cb_representation.SelectedIndex = settings.RepresentationType;

            //Opzioni spessore di punti e polilinee
            tb_point.Text = settings.PointThick.ToString();
            tb_poly.Text = settings.PolyThick.ToString();
            ck_polypnt.Checked = settings.IsPolyPntSolid;
            l_poly.Enabled = l_point.Enabled = tb_poly.Enabled = tb_point.Enabled = settings.IsPolyPntSolid;

            //Versione del modello
            l_versione.Text = diz.TrMsg("Versione modello: ") + settings.IfcVer;

            // Enables or disables everything in the translation group except its own checkbox,
            // including the inner group that holds the coordinate boxes and the pick button.
            foreach (Control cntrl in gb_traslation.Controls)
            {
                if (cntrl != ck_traslazione)
                    cntrl.Enabled = settings.IsModelTraslation;
            }

            //Traslazione modello
            pntModel = settings.PntFrom;
            ck_traslazione.Checked = settings.IsModelTraslation;
            // The "0.00" format with en-US gives two decimals and a dot, so 1234.5 shows as
            // "1234.50".
            tb_xo.Text = settings.PntFrom.x.ToString("0.00", ci);
            tb_yo.Text = settings.PntFrom.y.ToString("0.00", ci);
            tb_zo.Text = settings.PntFrom.z.ToString("0.00", ci);
            // The handlers are attached after the initial Checked value is set, so filling the
            // form does not raise them.
            ck_traslazione.CheckedChanged += new EventHandler(ck_traslazione_CheckedChanged);
            b_pntModello.Click += new EventHandler(B_pntModello_Click);

            // Recursively replaces the Text of the form and of every child control with its
            // translation, including the text boxes filled above.
            TraduciForm(this);
        }

        //Metodo ricorsivo che traduce form e tutte le sue componenti
        private void TraduciForm(Control ctrl)
        {
            ctrl.Text = diz.TrMsg(ctrl.Text);

            foreach (Control sub_ctrl in ctrl.Controls)
                TraduciForm(sub_ctrl);
        }

        private void B_pntModello_Click(object sender, EventArgs e)
        {
            // Re-enables the CAD window, activates it and hides both forms so the CAD point prompt
            // can take input. Afterwards the CAD window is disabled again so that only the dialog
            // accepts input.
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            this.Visible = false;
            FormChiamante.Visible = false;
            _SetFocusMainWindow();
            // The text boxes are updated only when GetPoint returns non-zero. Otherwise they keep
            // their previous text, which FormClosing parses again anyway.
            if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("\nSeleziona il punto di riferimento del modello..."), out pntModel) != 0)
            {
                tb_xo.Text = pntModel.x.ToString("0.00", ci);
                tb_yo.Text = pntModel.y.ToString("0.00", ci);
                tb_zo.Text = pntModel.z.ToString("0.00", ci);
            }
            this.Visible = true;
            FormChiamante.Visible = true;
            _EnableMainWindow(false);
        }

        //Controlli in chiusura
        private void FormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                settings.RepresentationType = cb_representation.SelectedIndex;

                //Attribuisco l'opzione del solido per i punti
                double valdbl;
                // Thicknesses are parsed with the current culture, unlike the coordinates. A
                // failed parse cancels the close silently.
                if (!double.TryParse(tb_point.Text, out valdbl))
                {
                    e.Cancel = true;
                    return;
                }
                settings.PointThick = valdbl;

                //Attribuisco l'opzione del solido per le polilinee
                if (!double.TryParse(tb_poly.Text, out valdbl))
                {
                    e.Cancel = true;
                    return;
                }
                // IsPolyPntSolid is assigned only after both thicknesses parse, so a failed parse
                // leaves it unchanged.
                settings.IsPolyPntSolid = ck_polypnt.Checked;
                settings.PolyThick = valdbl;

                //Traslazione modello
                if (ck_traslazione.Checked)
                {
                    double x, y, z;
                    // NumberStyles.Float with en-US rejects a comma, so "1,5" fails. The user then
                    // gets a message and the close is cancelled.
                    bool xx = double.TryParse(tb_xo.Text, System.Globalization.NumberStyles.Float, ci, out x);
                    bool yy = double.TryParse(tb_yo.Text, System.Globalization.NumberStyles.Float, ci, out y);
                    bool zz = double.TryParse(tb_zo.Text, System.Globalization.NumberStyles.Float, ci, out z);

                    if (!xx || !yy || !zz)
                    {
                        MessageBox.Show(null, diz.TrMsg("Selezionare il punto di riferimento del modello!"), "CIVIL Design");
                        e.Cancel = true;
                        return;
                    }

                    pntModel.x = x;
                    pntModel.y = y;
                    pntModel.z = z;

                    settings.IsModelTraslation = true;
                    settings.PntFrom = pntModel;
                }
                else
                    settings.IsModelTraslation = false;
            }
        }

        private void ck_polypnt_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the thickness labels and boxes enabled only while the solid option is checked.
            l_poly.Enabled = l_point.Enabled = tb_poly.Enabled = tb_point.Enabled = ck_polypnt.Checked;
        }

        private void ck_traslazione_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control cntrl in gb_traslation.Controls)
            {
                if (cntrl != ck_traslazione)
                    cntrl.Enabled = ck_traslazione.Checked;
            }
        }

        void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }
        void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }
        void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }
    }
}
