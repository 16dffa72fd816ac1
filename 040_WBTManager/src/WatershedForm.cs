/*
 * Collects one or more DEM raster files, an optional outlet point X,Y and a stream threshold in
 * cells, then runs the calculation through the WBTmanager, which writes its log into the rich text
 * box. View and Draw appear only after a calculation returns 1. Draw closes the dialog with OK,
 * and the caller then reads the three import checkboxes through the Import properties. The
 * checkboxes start from the manager's Calc mode and from WBT's import flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace WBTManager
{
    /// <summary>
    /// Watershed and stream network (with Strahler orders for WBT_CALC.STRAHLER) from one or more DEM
    /// files. "Disegna" closes with OK; the caller then imports the layers chosen here.
    /// </summary>
    public class WatershedForm : Form
    {
        protected WBTmanager wm;
        protected IDizionarioMgd diz;
        protected string helpTopic = "Comando_Bacini_idrografici_.htm";
        protected ListBox lb_dem;
        protected Button b_dem, b_calc, b_view, b_draw, b_cancel;
        protected TextBox tb_x, tb_y, tb_threshold;
        protected Label label1, label2, label3, l_result;
        protected CheckBox cb_strahler, cb_basins, cb_streams, cb_subbasins;
        protected RichTextBox rtb;

        public bool ImportBasins => cb_basins.Checked;
        public bool ImportStreams => cb_streams.Checked;
        public bool ImportSubbasins => cb_subbasins.Checked;

        public WatershedForm(WBTmanager _wm, IDizionarioMgd _diz)
        {
            InitializeComponent();
            wm = _wm;
            diz = _diz;
            // The Strahler box starts checked only when the manager's mode is STRAHLER.
            cb_strahler.Checked = wm.Calc == WBT_CALC.STRAHLER;
            cb_basins.Checked = WBT.ImportBasins;
            cb_streams.Checked = WBT.ImportStreams;
            cb_subbasins.Checked = WBT.ImportSubbasins;
            b_view.Visible = b_draw.Visible = false;
            l_result.Text = "";
            Text = diz.TrMsg(Text);
            // This runs after InitializeComponent, so every control added to the form already
            // exists and its caption goes through the dictionary.
            foreach (Control c in Controls) c.Text = diz.TrMsg(c.Text);
        }

        void b_dem_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Multiselect = true, RestoreDirectory = true, Filter = "Raster file(*.tif; *.asc)|*.tif;*.asc" };
            // New picks are appended to the list, so repeated picks accumulate, duplicates
            // included.
            if (ofd.ShowDialog(this) == DialogResult.OK) lb_dem.Items.AddRange(ofd.FileNames);
        }

        void b_calc_Click(object sender, EventArgs e)
        {
            int threshold;
            string outlet = "";
            // The outlet is optional, but if either coordinate is filled both must parse. For
            // example, X "12.5" and Y "40" become "12.5,40", written with invariant culture.
            if (tb_x.Text != "" || tb_y.Text != "")
            {
                double x, y;
                if (!double.TryParse(tb_x.Text, out x) || !double.TryParse(tb_y.Text, out y)) { MessageBox.Show(this, diz.TrMsg("Parametri non corretti!"), Text); return; }
                outlet = x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + y.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // The input is rejected when there is no DEM, when the threshold is not an integer, or
            // when a subclass requires an outlet and none was given.
            if (lb_dem.Items.Count == 0 || !int.TryParse(tb_threshold.Text, out threshold) || (RequiresOutlet && outlet == ""))
            {
                MessageBox.Show(this, diz.TrMsg("Parametri non corretti!"), Text);
                return;
            }
            rtb.Clear();
            Cursor.Current = Cursors.WaitCursor;
            int done = wm.StartWBT(lb_dem.Items.Cast<string>().ToList(), outlet, threshold, cb_strahler.Checked, rtb);
            Cursor.Current = Cursors.Default;
            // Any result other than 1 is shown as the name of the ERRORS value it casts to.
            l_result.Text = done == 1 ? diz.TrMsg("Calcolo completato") : diz.TrMsg("Errore nel calcolo") + " (" + (ERRORS)done + ")";
            b_view.Visible = b_draw.Visible = done == 1;
        }

        /// <summary>
        /// A subclass overrides this to make the outlet mandatory.
        /// </summary>
        protected virtual bool RequiresOutlet => false;

        protected virtual void b_view_Click(object sender, EventArgs e)
        {
            // Strahler comes first; otherwise the watersheds are shown when the manager holds a
            // non-empty value for them, else the streams.
            wm.ViewResult(cb_strahler.Checked ? RESULT_TYPE.STRAHLER : wm.Watersheds != "" ? RESULT_TYPE.WATERSHEDS : RESULT_TYPE.STREAMS);
        }

        void Form_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The quoted argument joins the CD path and the help topic with '|'. Any failure to
            // start the help viewer is swallowed.
            string Comando = "\"" + CDProjectManager.Utils().GetCDPath() + "|" + helpTopic + "\"";
            try
            {
                Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", Comando);
            }
            catch { }
        }

        void InitializeComponent()
        {
            lb_dem = new ListBox(); b_dem = new Button(); b_calc = new Button(); b_view = new Button(); b_draw = new Button(); b_cancel = new Button();
            tb_x = new TextBox(); tb_y = new TextBox(); tb_threshold = new TextBox();
            label1 = new Label(); label2 = new Label(); label3 = new Label(); l_result = new Label();
            cb_strahler = new CheckBox(); cb_basins = new CheckBox(); cb_streams = new CheckBox(); cb_subbasins = new CheckBox();
            rtb = new RichTextBox();
            SuspendLayout();
            label1.Location = new Point(9, 9); label1.Size = new Size(80, 16); label1.Text = "File DEM";
            lb_dem.Location = new Point(9, 28); lb_dem.Name = "lb_dem"; lb_dem.Size = new Size(380, 56);
            b_dem.Location = new Point(395, 28); b_dem.Name = "b_dem"; b_dem.Size = new Size(46, 23); b_dem.Text = "...";
            label2.Location = new Point(9, 94); label2.Size = new Size(130, 16); label2.Text = "Sezione di chiusura X,Y";
            tb_x.Location = new Point(145, 92); tb_x.Name = "tb_x"; tb_x.Size = new Size(90, 20);
            tb_y.Location = new Point(240, 92); tb_y.Name = "tb_y"; tb_y.Size = new Size(90, 20);
            label3.Location = new Point(9, 120); label3.Size = new Size(130, 16); label3.Text = "Soglia reticolo (celle)";
            tb_threshold.Location = new Point(145, 118); tb_threshold.Name = "tb_threshold"; tb_threshold.Size = new Size(90, 20); tb_threshold.Text = "100";
            cb_strahler.Location = new Point(245, 118); cb_strahler.Name = "cb_strahler"; cb_strahler.Size = new Size(150, 20); cb_strahler.Text = "Ordini di Strahler";
            cb_basins.Location = new Point(9, 146); cb_basins.Name = "cb_basins"; cb_basins.Size = new Size(120, 20); cb_basins.Text = "Importa bacino";
            cb_streams.Location = new Point(135, 146); cb_streams.Name = "cb_streams"; cb_streams.Size = new Size(120, 20); cb_streams.Text = "Importa reticolo";
            cb_subbasins.Location = new Point(261, 146); cb_subbasins.Name = "cb_subbasins"; cb_subbasins.Size = new Size(130, 20); cb_subbasins.Text = "Importa sottobacini";
            b_calc.Location = new Point(366, 144); b_calc.Name = "b_calc"; b_calc.Size = new Size(75, 23); b_calc.Text = "Calcola";
            rtb.Location = new Point(9, 174); rtb.Name = "rtb"; rtb.Size = new Size(432, 200);
            l_result.Location = new Point(9, 382); l_result.Name = "l_result"; l_result.Size = new Size(200, 16);
            b_view.Location = new Point(210, 380); b_view.Name = "b_view"; b_view.Size = new Size(75, 23); b_view.Text = "Visualizza";
            b_draw.Location = new Point(288, 380); b_draw.Name = "b_draw"; b_draw.Size = new Size(75, 23); b_draw.Text = "Disegna"; b_draw.DialogResult = DialogResult.OK;
            b_cancel.Location = new Point(366, 380); b_cancel.Name = "b_cancel"; b_cancel.Size = new Size(75, 23); b_cancel.Text = "Annulla"; b_cancel.DialogResult = DialogResult.Cancel;
            b_dem.Click += b_dem_Click;
            b_calc.Click += b_calc_Click;
            b_view.Click += b_view_Click;
            ClientSize = new Size(450, 412);
            Controls.AddRange(new Control[] { label1, lb_dem, b_dem, label2, tb_x, tb_y, label3, tb_threshold, cb_strahler, cb_basins, cb_streams, cb_subbasins, b_calc, rtb, l_result, b_view, b_draw, b_cancel });
            CancelButton = b_cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WatershedForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bacini idrografici da DEM";
            HelpButtonClicked += Form_HelpButtonClicked;
            ResumeLayout(false);
        }
    }
}
