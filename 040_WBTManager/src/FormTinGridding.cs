/*
 * Builds a gridded DEM from points through the WBT manager's TinGridding step. The user picks an
 * output .tif path and a grid resolution (default 10). b_creadem_click stores both on the manager
 * and calls StartWBT. It then reports success or failure, which also decides whether the view
 * button is shown. The help button starts an external help viewer on a fixed topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace WBTManager
{
    public class FormTinGridding : Form
    {
        private IDizionarioMgd diz;
        private WBTmanager wm;
        private IContainer components = null;
        private TextBox tb_dem;
        private Button b_dem;
        private Button b_creadem;
        private Button b_cancel;
        private Label label2;
        private TextBox tb_resolution;
        private RichTextBox rtb;
        private Label l_result;
        private Button b_view;
        public FormTinGridding(WBTmanager _wm, IDizionarioMgd _diz)
        {
            InitializeComponent();
            wm = _wm;
            diz = _diz;
            tb_resolution.Text = "10";
            l_result.Text = "";
            b_view.Visible = false;
            this.Text = diz.TrMsg(this.Text);
            foreach (Control c in this.Controls)
            {
                c.Text = diz.TrMsg(c.Text);
            }
        }

        /// <summary>
        /// Wired to b_dem in InitializeComponent; the user picks the file to write, not one to
        /// read, and cancelling leaves the previous path.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "File TIF (*.tif)|*.tif";
            sf.Title = diz.TrMsg("Seleziona file da esportare");
            if (sf.ShowDialog() == DialogResult.OK)
                tb_dem.Text = sf.FileName;
                
        }

        private void b_creadem_click(object sender, EventArgs e)
        {
            string file_dem = "";
            if (tb_dem.Text == "")
            {
                MessageBox.Show(this, diz.TrMsg("Selezionare un file per l'esportazione"), "CIVIL Design");
                return;
            }
            else file_dem = tb_dem.Text;
            double risoluzione = 0;
            // TryParse uses the current culture; only text that is not a number stops the run
            // here, and any parsed value is passed on.
            if (!double.TryParse(tb_resolution.Text, out risoluzione))
            {
                MessageBox.Show(this, diz.TrMsg("Valore della risoluzione non valido!"), "CIVIL Design");
                return;
            }
            //due parametri globali che verranno letti nella sessione di esportazione verso l'applicazione TinGridding
            wm.TinGriddingDem = file_dem;
            wm.TinGriddingResolution = risoluzione;
            
            // Any positive return counts as success; zero or negative hides the view button again,
            // so a failed rerun cannot show a stale result.
            int done = wm.StartWBT(null, "",0,false,rtb);
            if (done > 0)
            {
                l_result.Text = diz.TrMsg("File esportato correttamente!");
                b_view.Visible = true;
            }
            else
            {
                l_result.Text = diz.TrMsg("Problemi durante l'esportazione del file");
                b_view.Visible = false;
            }
            // Renamed after every attempt, whatever the outcome; the button still closes with
            // DialogResult.Cancel.
            b_cancel.Text = diz.TrMsg("Esci");
        }

        private void b_view_Click(object sender, EventArgs e)
        {
            wm.ViewResult(RESULT_TYPE.TINGRIDDING); 
        }

        private void FormTinGridding_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The argument is a quoted string of the CD path, a pipe, and the help page name; the
            // executable is taken from the same path.
            string Comando = "\"" + CDProjectManager.Utils().GetCDPath() + "|Comando_Punti_gt_DEM_Pntdem_.htm" + "\"";
            try
            {
                Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", Comando);
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tb_dem = new TextBox();
            this.b_dem = new Button();
            this.b_creadem = new Button();
            this.b_cancel = new Button();
            this.label2 = new Label();
            this.tb_resolution = new TextBox();
            this.rtb = new RichTextBox();
            this.l_result = new Label();
            this.b_view = new Button();
            this.SuspendLayout();
            // 
            // tb_dem
            // 
            this.tb_dem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tb_dem.Location = new Point(107, 6);
            this.tb_dem.Name = "tb_dem";
            this.tb_dem.ReadOnly = true;
            this.tb_dem.Size = new Size(336, 20);
            this.tb_dem.TabIndex = 1;
            // 
            // b_dem
            // 
            this.b_dem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.b_dem.Location = new Point(9, 4);
            this.b_dem.Name = "b_dem";
            this.b_dem.Size = new Size(92, 23);
            this.b_dem.TabIndex = 2;
            this.b_dem.Text = "File DEM...";
            this.b_dem.UseVisualStyleBackColor = true;
            this.b_dem.Click += new EventHandler(this.button1_Click);
            // 
            // b_creadem
            // 
            this.b_creadem.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_creadem.Location = new Point(368, 38);
            this.b_creadem.Name = "b_creadem";
            this.b_creadem.Size = new Size(75, 23);
            this.b_creadem.TabIndex = 2;
            this.b_creadem.Text = "Crea DEM";
            this.b_creadem.UseVisualStyleBackColor = true;
            this.b_creadem.Click += new EventHandler(this.b_creadem_click);
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_cancel.DialogResult = DialogResult.Cancel;
            this.b_cancel.Location = new Point(368, 246);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new Size(74, 23);
            this.b_cancel.TabIndex = 2;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(116, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Risoluzione della griglia";
            // 
            // tb_resolution
            // 
            this.tb_resolution.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tb_resolution.Location = new Point(144, 41);
            this.tb_resolution.Name = "tb_resolution";
            this.tb_resolution.Size = new Size(85, 20);
            this.tb_resolution.TabIndex = 3;
            // 
            // rtb
            // 
            this.rtb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb.Location = new Point(9, 71);
            this.rtb.Name = "rtb";
            this.rtb.Size = new Size(434, 167);
            this.rtb.TabIndex = 4;
            this.rtb.Text = "";
            // 
            // l_result
            // 
            this.l_result.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.l_result.AutoSize = true;
            this.l_result.Location = new Point(12, 251);
            this.l_result.Name = "l_result";
            this.l_result.Size = new Size(32, 13);
            this.l_result.TabIndex = 0;
            this.l_result.Text = "result";
            // 
            // b_view
            // 
            this.b_view.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_view.Location = new Point(287, 246);
            this.b_view.Name = "b_view";
            this.b_view.Size = new Size(75, 23);
            this.b_view.TabIndex = 2;
            this.b_view.Text = "Visualizza";
            this.b_view.UseVisualStyleBackColor = true;
            this.b_view.Click += new EventHandler(this.b_view_Click);
            // 
            // FormTinGridding
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(451, 279);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.tb_resolution);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.b_view);
            this.Controls.Add(this.b_creadem);
            this.Controls.Add(this.b_dem);
            this.Controls.Add(this.tb_dem);
            this.Controls.Add(this.l_result);
            this.Controls.Add(this.label2);
            this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTinGridding";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Punti -> DEM";
            this.HelpButtonClicked += new CancelEventHandler(this.FormTinGridding_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
