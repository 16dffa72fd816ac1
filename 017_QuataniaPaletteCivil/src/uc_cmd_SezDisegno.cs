/*
 * Drives the section-drawing panel of the palette. Each button click sends a fixed command string,
 * ending in a line break, to the host through LaunchCommandCallBack. The error-report button shows
 * or hides a list read from LastSezAutErrors.txt in the CD path. That list sits in row 2 of
 * tbl_cmd, which is kept at a near-zero weight while hidden; errClose records which state the
 * panel is in, and the two generation buttons delete the old error file and force the list shut.
 * Double-clicking an error line hands the section name found in it to ZoomCartiglioCallBack.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_SezDisegno : UserControl
    {
        public LaunchCommandDelegate LaunchCommandCallBack;
        public ZoomCartiglioDelegate ZoomCartiglioCallBack;
        TranslationManager diz;
        /// <summary>
        /// True while the error list is collapsed; B_sezauterr_Click flips it and the two
        /// generation buttons reset it to true.
        /// </summary>
        private bool errClose = true;
        /// <summary>
        /// Compared with the first line of the error file; it stays empty until SetNomeTracciato is
        /// called, and an empty name is contained in any line, so then every file is accepted.
        /// </summary>
        private string nome_tra = "";
        private string fileSezautErr = "";

        #region New
        public uc_cmd_SezDisegno(TranslationManager _diz)
        {
            InitializeComponent();
            diz = _diz;
            // Row 2 holds lb_err and its style is a percentage, so a weight of 1 against the other
            // rows' 85 leaves it about 1% of the height.
            this.tbl_cmd.RowStyles[2].Height = 1;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            lb_err.Visible = false;

            this.b_aggsezaut.Click += new System.EventHandler(this.B_aggsezaut_Click);
            this.b_cdsezpedit.Click += new System.EventHandler(this.B_cdsezpedit_Click);
            this.b_infosezut.Click += new System.EventHandler(this.B_infosezut_Click);
            this.b_scotico.Click += new System.EventHandler(this.B_scotico_Click);
            this.b_sezaut.Click += new System.EventHandler(this.B_sezaut_Click);
            this.b_selezobj.Click += new System.EventHandler(this.B_selezobj_Click);
            this.b_sezauterr.Click += new System.EventHandler(this.B_sezauterr_Click);

            // this.Controls holds only tbl_cmd here, so this pass translates the panel's own text;
            // the buttons are handled further down.
            foreach (Control c in this.Controls)
            {
                c.Text = diz.TrMsg(c.Text);
            }
            // The four buttons that show an image above their text get a leading line break in
            // their label.
            this.b_sezaut.Text = "\n" + diz.TrMsg(this.b_sezaut.Text);
            this.b_aggsezaut.Text = "\n" + diz.TrMsg(this.b_aggsezaut.Text);
            this.b_cdsezpedit.Text = "\n" + diz.TrMsg(this.b_cdsezpedit.Text);
            this.b_selezobj.Text = "\n" + diz.TrMsg(this.b_selezobj.Text);

            this.lb_err.DoubleClick += new System.EventHandler(this.Lb_err_DoubleClick);

            // The file name is appended directly to the returned path, with no separator added
            // here.
            this.fileSezautErr = Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath() + "LastSezAutErrors.txt";

            // Each button is passed to ButtonHelper.Define, and its current text, including any
            // line break added above, goes through TrMsg once more.
            foreach (Control c in this.tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }
            }
        }
        #endregion

        private void Lb_err_DoubleClick(object sender, EventArgs e)
        {
            if (lb_err.Items.Count == 0)
                return;

            int indexMouse = lb_err.SelectedIndex;

            // Index 0 is the creation-date header added by LoadSezAutErr and -1 means nothing is
            // selected, so neither is read as an error line.
            if (indexMouse <= 0)
                return;
            // Example: "Sezione n. 12: ..." loses the translated prefix and its space to give "12:
            // ...", and the text before the first colon, "12", goes to ZoomCartiglioCallBack; a
            // line with no colon after some text is ignored.
            string cc = lb_err.Items[indexMouse].ToString().Replace(diz.TrMsg("Sezione n.") +" ", "");
            int ll = cc.IndexOf(':');
            if (ll > 0)
            {
                string nome = cc.Substring(0, ll);
                this.ZoomCartiglioCallBack.Invoke(nome);
            }                  
        }

        public void SetNomeTracciato(string _nome_tra)
        {
            this.nome_tra = _nome_tra;
        }

        private void B_sezauterr_Click(object sender, EventArgs e)
        {
            LoadSezAutErr();
            // The file is re-read on every click, so a missing or empty file, or one whose first
            // line lacks nome_tra, collapses the list and reports no errors.
            if (lb_err.Items.Count == 0)
            {
                this.tbl_cmd.RowStyles[2].Height = 1;
                lb_err.Visible = false;
                this.Dock = System.Windows.Forms.DockStyle.Top;
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Nessun errore trovato!"), "CIVIL Design");
            }
            else
            {
                // With errors present each click toggles the list: opening sets row 2's weight to
                // 80 (80 of 165, about 48% of the height) and docks the control Fill so it can
                // grow, while closing restores weight 1 and Top docking.
                if (errClose)
                {
                    this.tbl_cmd.RowStyles[2].Height = 80;
                    lb_err.Visible = true;
                    errClose = false;
                    this.Dock = System.Windows.Forms.DockStyle.Fill; 
                }
                else
                {
                    this.tbl_cmd.RowStyles[2].Height = 1;
                    lb_err.Visible = false;
                    errClose = true;
                    this.Dock = System.Windows.Forms.DockStyle.Top; 
                }
            }                        
        }

        private void B_selezobj_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("selezobj" + "\n");
        }

        private void B_sezaut_Click(object sender, EventArgs e)
        {
            // Deleting the previous error file before the command runs keeps an older report from
            // being shown for this run; the list is then collapsed and errClose reset, so the next
            // report click opens it.
            if (System.IO.File.Exists(fileSezautErr))
                System.IO.File.Delete(fileSezautErr);

            this.tbl_cmd.RowStyles[2].Height = 1;
            lb_err.Visible = false;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            errClose = true;

            this.LaunchCommandCallBack("sezaut" + "\n");
        }

        private void B_scotico_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("scotico" + "\n");
        }

        private void B_infosezut_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("infosezaut" + "\n");
        }

        private void B_cdsezpedit_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("cdsezpedit" + "\n");
        }

        private void B_aggsezaut_Click(object sender, EventArgs e)
        {
            // Same reset as B_sezaut_Click, done before the update command is launched.
            if (System.IO.File.Exists(fileSezautErr))
                System.IO.File.Delete(fileSezautErr);

            this.tbl_cmd.RowStyles[2].Height = 1;
            lb_err.Visible = false;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            errClose = true;

            this.LaunchCommandCallBack("aggsezaut" + "\n");
        }

        /// <summary>
        /// Fills lb_err from the error file. The first line is only checked against nome_tra and,
        /// if it matches, replaced by a translated header with the file's creation date and time;
        /// every later line is added as read.
        /// </summary>
        private void LoadSezAutErr() 
        {
            lb_err.Items.Clear();
            
            if (System.IO.File.Exists(fileSezautErr))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(fileSezautErr);
                int index = 0;
                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        if (index == 0)
                        {
                            index++;
                            if (sr.ReadLine().Contains(nome_tra))
                            {                                
                                string data = diz.TrMsg("Data di creazione: ") + System.IO.File.GetCreationTime(fileSezautErr).ToShortDateString() + " " + System.IO.File.GetCreationTime(fileSezautErr).ToShortTimeString();
                                lb_err.Items.Add(data);
                            }                                
                            else
                            {
                                // A file whose first line lacks nome_tra is left unread and the
                                // list stays empty.
                                sr.Close();
                                return;
                            }
                        }
                        else
                            lb_err.Items.Add(sr.ReadLine());
                    }
                    sr.Close();
                }
            }            
        }

        /// <summary>
        /// Both callbacks are supplied by the host and must be set before the matching buttons or
        /// the list are used.
        /// </summary>
        public delegate void LaunchCommandDelegate(string cmd);
        public delegate void ZoomCartiglioDelegate(string nomeSez);
    }
}
