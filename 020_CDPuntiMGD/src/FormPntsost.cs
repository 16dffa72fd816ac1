/*
 * Collects the settings for replacing points or blocks in the drawing, in one of two modes: blocks
 * with attributes, whose tags are mapped onto name, code, elevation and description, or points and
 * blocks without attributes, whose numbering, prefix, suffix, code and description are typed in.
 * The caller sets DrawUtils and then calls InizializzaDati before showing the dialog. The
 * block-selection button hides the dialog while DrawUtils picks a block, then fills the attribute
 * lists from its tags. When the dialog closes with OK, FormClosing checks the input and writes it
 * into drawUtils.CDP and drawUtils.PNTsost, or cancels the close so the user can correct it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace CDPuntiMGD
{
    /// <summary>
    /// Description of FormPntsost.
    /// </summary>
    public partial class FormPntsost : Form
    {
        /// <summary>
        /// Set when the field is initialized, so it is ready before the constructor's
        /// TraduciStringhe and for every later TrMsg call.
        /// </summary>
        IDizionarioMgd _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
        /// <summary>
        /// Zero until FormPntsost_Load stores the process main window handle; the three user32
        /// helpers below act on this handle.
        /// </summary>
        private IntPtr _CADWindowHandle;
        /// <summary>
        /// Must be set through DrawUtils before InizializzaDati or any handler runs, because they
        /// all read drawUtils.CDP or drawUtils.PNTsost.
        /// </summary>
        private DrawUtlity drawUtils = null;
        /// <summary>
        /// Enables gb_blk in AbilitaFormBlk and is required by FormClosing before an OK close in
        /// block mode is accepted.
        /// </summary>
        private bool isBlkSelected;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        public DrawUtlity DrawUtils
        {
            get { return drawUtils; }
            set { drawUtils = value; }
        }
        public bool IsBlkSelected
        {
            get { return isBlkSelected; }
            set { isBlkSelected = value; }
        }

        /// <summary>
        /// Translation must follow InitializeComponent, because TraduciStringhe uses the designer
        /// texts as lookup keys.
        /// </summary>
        public FormPntsost()
        {
            InitializeComponent();
            TraduciStringhe();
        }

        /// <summary>
        /// Each control's current Text is passed as the key and replaced by the result. Calling
        /// this a second time would look up the already translated texts.
        /// </summary>
        private void TraduciStringhe()
        {
            this.Text = _diz.TrMsg("Sostituisci Punti");
            this.b_blkselect.Text = _diz.TrMsg(this.b_blkselect.Text);
            
            this.b_help.Text = _diz.TrMsg(this.b_help.Text);
            this.b_OK.Text = _diz.TrMsg(this.b_OK.Text);
            this.c_cancel.Text = _diz.TrMsg(this.c_cancel.Text);

            this.gb_blk.Text = _diz.TrMsg(this.gb_blk.Text);
            
            this.gb_pnt.Text = _diz.TrMsg(this.gb_pnt.Text);
            this.labelPianoQuotato.Text = _diz.TrMsg(this.labelPianoQuotato.Text);
            
            this.lb_codice.Text = _diz.TrMsg(this.lb_codice.Text);
            this.lb_desc.Text = _diz.TrMsg(this.lb_desc.Text);
            this.lb_nome.Text = _diz.TrMsg(this.lb_nome.Text);
            this.lb_numini.Text = _diz.TrMsg(this.lb_numini.Text);
            this.lb_pref.Text = _diz.TrMsg(this.lb_pref.Text);
            this.lb_quota.Text = _diz.TrMsg(this.lb_quota.Text);
            this.lb_suff.Text = _diz.TrMsg(this.lb_suff.Text);

            this.lp_codice.Text = _diz.TrMsg(this.lp_codice.Text);
            this.lp_desc.Text = _diz.TrMsg(this.lp_desc.Text);
            this.lp_numini.Text = _diz.TrMsg(this.lp_numini.Text);
            this.lp_pref.Text = _diz.TrMsg(this.lp_pref.Text);
            this.lp_suff.Text = _diz.TrMsg(this.lp_suff.Text);

            this.rb_blk.Text = _diz.TrMsg(this.rb_blk.Text);
            this.rb_pnt.Text = _diz.TrMsg(this.rb_pnt.Text);
        }

        /// <summary>
        /// Checking rb_blk runs its CheckedChanged handler as well as the explicit AbilitaFormBlk
        /// call. Selecting index 0 of cb_piani enables tb_nomepiano, and it needs
        /// ElencoPianiQuotati to hold at least one entry. Both symbol buttons start from symbol
        /// "A".
        /// </summary>
        public void InizializzaDati()
        {
            rb_blk.Checked = true;
            AbilitaFormBlk();
            bb_simbolo.Image = FormSimboli.GetImageDaSimbolo("A");
            bp_simbolo.Image = FormSimboli.GetImageDaSimbolo("A");
            drawUtils.CDP.Simbolo = "A";
            tbb_numini.Text = "1";
            tbp_numini.Text = "1";

            foreach (string elp in drawUtils.ElencoPianiQuotati)
                cb_piani.Items.Add(elp);
            cb_piani.SelectedIndex = 0;
        }

        /// <summary>
        /// The block group stays disabled until a block with attribute tags has been picked, but
        /// the select button is always available.
        /// </summary>
        private void AbilitaFormBlk()
        {
            /* Seleziona Blocchi */
            gb_blk.Enabled = isBlkSelected;
            b_blkselect.Enabled = true;
            /* Attributi Punti */
            gb_pnt.Enabled = false;
        }

        private void AbilitaFormPnt()
        {
            /* Attributi Punti */
            gb_pnt.Enabled = true;
            /* Seleziona Blocchi */
            gb_blk.Enabled = false;
            /* Seleziona Blocco da Sostituire*/
            b_blkselect.Enabled = true;
        }

        /// <summary>
        /// Both symbol buttons read and write the same drawUtils.CDP.Simbolo, yet only this
        /// button's image is refreshed. Cancelling the picker leaves the symbol unchanged.
        /// </summary>
        private void bb_simbolo_Click(object sender, EventArgs e)
        {
            FormSimboli f_simbolo = new FormSimboli();
            f_simbolo.setCellFromSimbolo(drawUtils.CDP.Simbolo);
            DialogResult d_Result = f_simbolo.ShowDialog();
            if (d_Result == DialogResult.OK)
            {
                drawUtils.CDP.Simbolo = f_simbolo.TextSimbolo;
                bb_simbolo.Image = f_simbolo.GetImageSimbolo();
            }
            
        }

        private void bp_simbolo_Click(object sender, EventArgs e)
        {
            FormSimboli f_simbolo = new FormSimboli();
            f_simbolo.setCellFromSimbolo(drawUtils.CDP.Simbolo);
            DialogResult d_Result = f_simbolo.ShowDialog();
            if (d_Result == DialogResult.OK)
            {
                drawUtils.CDP.Simbolo = f_simbolo.TextSimbolo;
                bp_simbolo.Image = f_simbolo.GetImageSimbolo();
            }
        }

        /// <summary>
        /// Toggling the radio pair fires this handler and rb_pnt_CheckedChanged, and both end in
        /// the same layout.
        /// </summary>
        private void rb_blk_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_blk.Checked)
                AbilitaFormBlk();
            else
                AbilitaFormPnt();
        }

        private void rb_pnt_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_pnt.Checked)
                AbilitaFormPnt();
            else
                AbilitaFormBlk();
        }

        #region Procedura di acquisizione del blocco da sostituire
        /// <summary>
        /// Enables and activates the main window and hides this dialog so the user can pick in the
        /// drawing. The dialog is restored and the main window disabled again once
        /// ScegliBloccoDaSostituire returns. The title shows the block name whatever the result.
        /// </summary>
        private void b_blkselect_Click(object sender, EventArgs e)
        {
            _EnableMainWindow(true);
            _SetActiveMainWindow(); ;
            this.Visible = false; 
            int resBlk = drawUtils.ScegliBloccoDaSostituire(this.rb_blk.Checked);
            this.Text = _diz.TrMsg("Sostituisci Punti") + " - " + _diz.TrMsg("Blocco selezionato:") + " " + drawUtils.PNTsost.NomeBlocco;
            // The lists are rebuilt only after a successful pick in block mode. Otherwise
            // isBlkSelected keeps its previous value.
            if (resBlk > 0 && rb_blk.Checked)
            {
                // True only when the block's attribute tags fill the mapping lists below; it then
                // keeps gb_blk enabled.
                isBlkSelected = drawUtils.PNTsost.AttTag != null;
                AbilitaFormBlk();
                cbb_nome.Items.Clear();
                cbb_codice.Items.Clear();
                cbb_descrizione.Items.Clear();
                cbb_quota.Items.Clear();
                if (drawUtils.PNTsost.AttTag != null)
                {
                    // Index 0 of each list is the "no match" entry, so tag i sits at index i + 1.
                    // For example, tags NOME and Q give [Nessuna Corrispondenza, NOME, Q].
                    cbb_nome.Items.Add(_diz.TrMsg("Nessuna Corrispondenza"));
                    cbb_codice.Items.Add(_diz.TrMsg("Nessuna Corrispondenza"));
                    cbb_descrizione.Items.Add(_diz.TrMsg("Nessuna Corrispondenza"));
                    cbb_quota.Items.Add(_diz.TrMsg("Nessuna Corrispondenza"));
                    for (int i = 0; i < drawUtils.PNTsost.AttTag.GetCount(); ++i)
                    {
                        cbb_nome.Items.Add(drawUtils.PNTsost.AttTag[i].GetStringa());
                        cbb_codice.Items.Add(drawUtils.PNTsost.AttTag[i].GetStringa());
                        cbb_quota.Items.Add(drawUtils.PNTsost.AttTag[i].GetStringa());
                        cbb_descrizione.Items.Add(drawUtils.PNTsost.AttTag[i].GetStringa());
                    }
                    // Setting index 0 on cbb_nome fires its handler, which re-enables the
                    // numbering fields.
                    cbb_nome.SelectedIndex = 0;
                    cbb_codice.SelectedIndex = 0;
                    cbb_descrizione.SelectedIndex = 0;
                    cbb_quota.SelectedIndex = 0;
                }
            }
            this.Visible = true;
            _EnableMainWindow(false);
        }

        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }
        
        private void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }
        #endregion

        private void FormPntsost_Load(object sender, EventArgs e)
        {
            // This handle is the one whose input the block-selection procedure enables and
            // disables.
            _CADWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }

        /// <summary>
        /// Only a close with DialogResult OK is checked, so Annulla or the window's close button
        /// exit without writing anything. Setting e.Cancel keeps the dialog open. The plan name is
        /// checked first, then the fields of the chosen mode.
        /// </summary>
        private void FormPntsost_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            // Index 0 means a new plan name typed into tb_nomepiano. Empty names and names
            // containing "-" are rejected. Any other index reuses the listed name.
            if (cb_piani.SelectedIndex == 0)
            {
                if (tb_nomepiano.Text == "")
                {
                    MessageBox.Show(_diz.TrMsg("Inserire un nome per il piano quotato"), _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                    return;
                }
                if (tb_nomepiano.Text.Contains("-"))
                {
                    MessageBox.Show(_diz.TrMsg("Il carattere \"-\" non è consentito per il nome del piano quotato!"),
                                    _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                    return;
                }
                drawUtils.CDP.NomePianoQuotato = tb_nomepiano.Text;
            }
            else
                drawUtils.CDP.NomePianoQuotato = cb_piani.SelectedItem.ToString();

            if (rb_blk.Checked)
            {
                if (!isBlkSelected)
                {
                    MessageBox.Show(_diz.TrMsg("Selezionare un blocco da sostituire!"), _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                    return;
                }
                #region Corrispondenza degli attributi
                // Only when no tag supplies the name are the start number, prefix and suffix taken
                // from the text boxes. TryParse fails on empty or non-integer text such as "1a".
                if (cbb_nome.SelectedIndex == 0)    //nessuna corrispondenza
                {
                    int numIni = 1;
                    if (!Int32.TryParse(tbb_numini.Text, out numIni))
                    {
                        MessageBox.Show(_diz.TrMsg("Inserire un numero iniziale valido!"), _diz.TrMsg("Attenzione!"));
                        e.Cancel = true;
                        return;
                    }
                    drawUtils.PNTsost.BlkNumini = numIni;
                    drawUtils.CDP.Prefisso = tbb_pref.Text;
                    drawUtils.CDP.Suffiso = tbb_suff.Text;
                }
                #endregion
                #region Selezione dei dati
                // Keys 0 to 3 stand for name, code, elevation and description, in that order. The
                // displayed text is stored, so an unmapped field holds the translated "Nessuna
                // Corrispondenza" string. The lists are non-empty here because isBlkSelected is
                // only true after they were filled.
                drawUtils.PNTsost.AttTagAssociation.Add(0, cbb_nome.SelectedItem.ToString());
                drawUtils.PNTsost.AttTagAssociation.Add(1, cbb_codice.SelectedItem.ToString());
                drawUtils.PNTsost.AttTagAssociation.Add(2, cbb_quota.SelectedItem.ToString());
                drawUtils.PNTsost.AttTagAssociation.Add(3, cbb_descrizione.SelectedItem.ToString());
                // SoloPunti records which mode was confirmed, false for attribute blocks and true
                // for plain points below.
                drawUtils.PNTsost.SoloPunti = false;
                #endregion
            }
            else if (rb_pnt.Checked)
            {
                int pntNumIni = 1;
                // The same start-number check as in block mode, applied to the point group's own
                // text box.
                if (!Int32.TryParse(tbp_numini.Text, out pntNumIni))
                {
                    MessageBox.Show(_diz.TrMsg("Inserire un numero iniziale valido!"), _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                    return;
                }
                drawUtils.PNTsost.PntNumini = pntNumIni;
                drawUtils.CDP.Prefisso = tbp_pref.Text;
                drawUtils.CDP.Suffiso = tbp_suff.Text;
                drawUtils.CDP.Codice = tbp_codice.Text;
                drawUtils.CDP.Descrizione = tbp_descrizione.Text;
                drawUtils.PNTsost.SoloPunti = true;
            }
        }

        /// <summary>
        /// The numbering, prefix and suffix fields and their labels are enabled only while no
        /// attribute is mapped to the name.
        /// </summary>
        private void cbb_nome_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbb_nome.SelectedIndex == 0)
            {
                tbb_numini.Enabled = true;
                tbb_pref.Enabled = true;
                tbb_suff.Enabled = true;
                lb_numini.Enabled = true;
                lb_pref.Enabled = true;
                lb_suff.Enabled = true;
            }
            else
            {
                tbb_numini.Enabled = false;
                tbb_pref.Enabled = false;
                tbb_suff.Enabled = false;
                lb_numini.Enabled = false;
                lb_pref.Enabled = false;
                lb_suff.Enabled = false;
            }
        }

        /// <summary>
        /// The free-text name box is usable only for index 0, matching the rule in FormClosing.
        /// </summary>
        private void cb_piani_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_piani.SelectedIndex == 0)
                tb_nomepiano.Enabled = true;
            else
                tb_nomepiano.Enabled = false;
        }

        private void b_help_Click(object sender, EventArgs e)
        {
            // GetCDPath is joined directly to "Help\CDHelp.chm", so it must end with a path
            // separator. The topic name is itself passed through the dictionary.
            String str1 = CDProjectManager.Utils().GetCDPath() + @"Help\CDHelp.chm";
            Help.ShowHelp(this, str1, _diz.TrMsg("Comando_Sostituisci_Punti_Pntsost2_.htm"));
        }
    }
}
