/*
 * Edits the margins, page size, orientation, fonts and colours of a ReportRtf. The caller sets
 * Report and calls InizializzaDati, which loads the report's values into the text boxes, radio
 * buttons and private font and colour fields. Until OK is clicked, edits stay in the form. The
 * page-size handlers fill the size boxes and the orientation flag, and the font and colour buttons
 * keep each pick in a private field and preview it on the button itself. Only b_OK_Click writes
 * back to the report: it copies the parsed box values, the orientation and every font and colour
 * field.
 */
using System;
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;
using System.Drawing;


namespace Quatania.cdrilievo
{
    public partial class FormReportSettings : Form
    {
        /// <summary>
        /// InizializzaDati does nothing while this is null, but b_OK_Click writes into it directly,
        /// so the caller sets Report before showing the dialog.
        /// </summary>
        private ReportRtf _report;
        /// <summary>
        /// Backing field for IsLandscape. It is never read from the report: it is set by the
        /// page-size handlers or derived from height and width.
        /// </summary>
        private bool _isLandscape;

        /// <summary>
        /// Translation dictionary used by traduciStringhe to replace each design-time caption.
        /// </summary>
        IDizionarioMgd _diz1 = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");

        /// <summary>
        /// Defaults, kept when InizializzaDati is not called or Report is null. Each font and
        /// colour pair is what the matching font button opens the dialog with, and what OK writes
        /// back.
        /// </summary>
        Font _titolo = new Font("Calibri", 18, FontStyle.Bold);
        Color _titolo_color = Color.Red;

        Font _sottotitolo1 = new Font("Calibri", 14, FontStyle.Bold);
        Color _sottotitolo1_color = Color.Blue;

        Font _sottotitolo2 = new Font("Calibri", 12, FontStyle.Bold);
        Color _sottotitolo2_color = Color.Green;

        Font _corpo = new Font("Calibri", 10, FontStyle.Regular);
        Color _corpo_color = Color.Black;

        Font _headerTab = new Font("Calibri", 10, FontStyle.Bold);
        Color _headerTab_color = Color.Red;
        Color _headerTab_bgcolor = Color.LightYellow;

        /// <summary>
        /// The report being edited. The form reads from it in InizializzaDati and writes to it only
        /// in b_OK_Click.
        /// </summary>
        internal ReportRtf Report
        {
            get { return _report; }
            set { _report = value; }
        }

        public float MarginLeft
        {
            set
            {
                // Written with the current culture's number format, the same one the getter reads.
                tb_marginL.Text = Convert.ToString(value);
            }
            get
            {
                // Text is read with the current culture's number format. Empty or non-numeric text
                // reads as 0.
                float parsed;
                if (float.TryParse(tb_marginL.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same parse rules as MarginLeft: empty or non-numeric text reads as 0, and that 0 is what
        /// OK stores.
        /// </summary>
        public float MarginRight
        {
            set
            {
                tb_marginR.Text = Convert.ToString(value);
            }
            get
            {
                float parsed;
                if (float.TryParse(tb_marginR.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }
        
        public float MarginTop
        {
            set
            {
                tb_marginT.Text = Convert.ToString(value);
            }
            get
            {
                float parsed;
                if (float.TryParse(tb_marginT.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }

        public float MarginBottom
        {
            set
            {
                tb_marginB.Text = Convert.ToString(value);
            }
            get
            {
                float parsed;
                if (float.TryParse(tb_marginB.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The size boxes are disabled and filled by the preset handlers, so the user can type
        /// sizes only while Altro is checked.
        /// </summary>
        public float PaperHeight
        {
            set
            {
                tb_H.Text = Convert.ToString(value);
            }
            get
            {
                float parsed;
                if (float.TryParse(tb_H.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }
        
        public float PaperWidth
        {
            set
            {
                tb_W.Text = Convert.ToString(value);
            }
            get
            {
                float parsed;
                if (float.TryParse(tb_W.Text, out parsed))
                {
                    return parsed;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Set by the page-size handlers and InizializzaDati. For a custom size, OK derives it
        /// again from the height and width boxes.
        /// </summary>
        public bool IsLandscape
        {
            set
            {
                _isLandscape = value;
            }
            get
            {
                return _isLandscape;
            }
        }
        
        /// <summary>
        /// The radio buttons start unchecked, so checking rb_A4 here fires rb_A4_CheckedChanged,
        /// which fills height 297 and width 210 and sets portrait before any report is loaded.
        /// </summary>
        public FormReportSettings()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it assigns text to controls created there.
            traduciStringhe();

            rb_A4.Checked = true;
            tb_H.Enabled = false;
            tb_W.Enabled = false;
        }

        /// <summary>
        /// Each control's design-time caption is passed to TrMsg as the key, and the result
        /// replaces that caption.
        /// </summary>
        private void traduciStringhe()
        {
            b_Annulla.Text = _diz1.TrMsg("Annulla");
            b_font_st1.Text = _diz1.TrMsg("AaBbYyZz...");
            b_font_st2.Text = _diz1.TrMsg("AaBbYyZz");
            b_font_t.Text = _diz1.TrMsg("AaBbYyZz");
            b_font_tab.Text = _diz1.TrMsg("AaBbYyZz");
            b_font_text.Text = _diz1.TrMsg("AaBbYyZz");
            groupBox1.Text = _diz1.TrMsg("Margini (Millimetri)");
            groupBox2.Text = _diz1.TrMsg("Dimensione Pagina (Millimetri)");
            groupBox3.Text = _diz1.TrMsg("Font e Colori");
            label1.Text = _diz1.TrMsg("Margine Alto");
            label10.Text = _diz1.TrMsg("Corpo del testo");
            label11.Text = _diz1.TrMsg("Intestazione Tabelle");
            label12.Text = _diz1.TrMsg("Colore sfondo intestazione tabelle");
            label2.Text = _diz1.TrMsg("Margine Sinistro");
            label3.Text = _diz1.TrMsg("Margine Destro");
            label4.Text = _diz1.TrMsg("Margine Basso");
            label5.Text = _diz1.TrMsg("Altezza");
            label6.Text = _diz1.TrMsg("Larghezza");
            label7.Text = _diz1.TrMsg("Titolo");
            label8.Text = _diz1.TrMsg("Sottotitolo 1");
            label9.Text = _diz1.TrMsg("Sottotitolo 2");
            rb_A3.Text = _diz1.TrMsg("A3 Verticale");
            rb_A3land.Text = _diz1.TrMsg("A3 Orizzontale");
            rb_A4.Text = _diz1.TrMsg("A4 Verticale");
            rb_A4land.Text = _diz1.TrMsg("A4 Orizzontale");
            rb_Altro.Text = _diz1.TrMsg("Altro");
            this.Text = _diz1.TrMsg("Impostazioni Report");
        }

        /// <summary>
        /// Call after setting Report. A null report leaves the constructor's A4 portrait defaults
        /// and the default fonts untouched.
        /// </summary>
        public void InizializzaDati()
        {
            if (_report != null)
            {
                MarginLeft = _report.MarginLeft;
                MarginRight = _report.MarginRight;
                MarginTop = _report.MarginTop;
                MarginBottom = _report.MarginBottom;

                // Sizes must match a preset exactly, in width-by-height order. For example, width
                // 297 and height 210 selects A4 landscape, while 210.5 by 297 falls through to
                // Altro. IsLandscape is set explicitly in each branch: if the button is already
                // checked (A4 after the constructor), setting Checked again raises no
                // CheckedChanged, so its handler does not run.
                if (_report.PageWidth == 210 && _report.PageHeight == 297)
                {
                    rb_A4.Checked = true;
                    IsLandscape = false;
                }
                else if (_report.PageWidth == 297 && _report.PageHeight == 210)
                {
                    rb_A4land.Checked = true;
                    IsLandscape = true;
                }
                else if (_report.PageWidth == 297 && _report.PageHeight == 420)
                {
                    rb_A3.Checked = true;
                    IsLandscape = false;
                }
                else if (_report.PageWidth == 420 && _report.PageHeight == 297)
                {
                    rb_A3land.Checked = true;
                    IsLandscape = true;
                }
                else
                {
                    // Checking Altro runs rb_Altro_CheckedChanged, which derives orientation from
                    // the boxes' previous values. The test below derives it again from the
                    // report's own sizes. For example, height 150 and width 200 gives landscape.
                    rb_Altro.Checked = true;
                    tb_H.Enabled = true;
                    tb_W.Enabled = true;
                    if (_report.PageHeight < _report.PageWidth)
                        IsLandscape = true;
                    else
                        IsLandscape = false;
                }

                // Written after the radio buttons, because a fired handler overwrites the boxes
                // with preset numbers. For a preset these are the same values. For Altro this is
                // what puts the report's real size in the boxes.
                PaperHeight = _report.PageHeight;
                PaperWidth = _report.PageWidth;

                // FONT E COLORI

                _titolo = _report.Titolo;
                // Each font and colour goes both to the field that OK writes back and to its
                // button, which previews the font and uses the colour as its text colour.
                b_font_t.Font = _report.Titolo;
                _titolo_color = _report.Titolo_color;
                b_font_t.ForeColor = _report.Titolo_color;

                _sottotitolo1 = _report.Sottotitolo1;
                b_font_st1.Font = _report.Sottotitolo1;
                _sottotitolo1_color = _report.Sottotitolo1_color;
                b_font_st1.ForeColor = _report.Sottotitolo1_color;

                _sottotitolo2 = _report.Sottotitolo2;
                b_font_st2.Font = _report.Sottotitolo2;
                _sottotitolo2_color = _report.Sottotitolo2_color;
                b_font_st2.ForeColor = _report.Sottotitolo2_color;

                _corpo = _report.Corpo;
                b_font_text.Font = _report.Corpo;
                _corpo_color = _report.Corpo_color;
                b_font_text.ForeColor = _report.Corpo_color;

                _headerTab = _report.HeaderTab;
                b_font_tab.Font = _report.HeaderTab;
                _headerTab_color = _report.HeaderTab_color;
                b_font_tab.ForeColor = _report.HeaderTab_color;

                _headerTab_bgcolor = _report.HeaderTab_bgcolor;
                // The background colour has no text to preview, so the colour button shows it as
                // its BackColor.
                b_font_color_tab.BackColor = _report.HeaderTab_bgcolor;
            }
        }

        /// <summary>
        /// b_OK has DialogResult OK, so the form closes after this handler returns. Sizes and
        /// margins come from the box properties, so unparsable text is stored as 0. Every font and
        /// colour field is written back, whether or not it was changed.
        /// </summary>
        private void b_OK_Click(object sender, EventArgs e)
        {
            _report.MarginBottom = MarginBottom;
            _report.MarginLeft = MarginLeft;
            _report.MarginRight = MarginRight;
            _report.MarginTop = MarginTop;

            _report.PageHeight = PaperHeight;
            _report.PageWidth = PaperWidth;
            // Preset orientation was fixed by the radio handler. With Altro the user may have
            // edited the boxes since selecting it, so orientation is recomputed. For example,
            // height 210 and width 297 gives landscape, and equal sides give portrait.
            if (rb_Altro.Checked)
                IsLandscape = PaperHeight < PaperWidth;
            _report.IsLandscape = IsLandscape;

            // FONT E COLORI

            _report.Titolo = _titolo;
            _report.Titolo_color = _titolo_color;

            _report.Sottotitolo1 = _sottotitolo1;
            _report.Sottotitolo1_color = _sottotitolo1_color;

            _report.Sottotitolo2 = _sottotitolo2;
            _report.Sottotitolo2_color = _sottotitolo2_color;

            _report.Corpo = _corpo;
            _report.Corpo_color = _corpo_color;

            _report.HeaderTab = _headerTab;
            _report.HeaderTab_color = _headerTab_color;
            _report.HeaderTab_bgcolor = _headerTab_bgcolor;
        }

        /// <summary>
        /// CheckedChanged fires for the button losing its check as well as for the one gaining it.
        /// The guard lets only the newly checked preset lock the boxes and write its portrait size:
        /// 297 high by 210 wide.
        /// </summary>
        private void rb_A4_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_A4.Checked)
            {
                tb_H.Enabled = false;
                tb_W.Enabled = false;
                PaperHeight = 297;
                PaperWidth = 210;
                IsLandscape = false;
            }
        }

        /// <summary>
        /// A4 turned sideways: height and width swap to 210 by 297, and the page counts as
        /// landscape.
        /// </summary>
        private void rb_A4land_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_A4land.Checked)
            {
                tb_H.Enabled = false;
                tb_W.Enabled = false;
                PaperHeight = 210;
                PaperWidth = 297;
                IsLandscape = true;
            }
        }

        /// <summary>
        /// A3 portrait: 420 high by 297 wide.
        /// </summary>
        private void rb_A3_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_A3.Checked)
            {
                tb_H.Enabled = false;
                tb_W.Enabled = false;
                PaperHeight = 420;
                PaperWidth = 297;
                IsLandscape = false;
            }
        }

        /// <summary>
        /// A3 landscape: 297 high by 420 wide.
        /// </summary>
        private void rb_A3land_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_A3land.Checked)
            {
                tb_H.Enabled = false;
                tb_W.Enabled = false;
                PaperHeight = 297;
                PaperWidth = 420;
                IsLandscape = true;
            }
        }

        /// <summary>
        /// Enabling the boxes keeps whatever size the last preset left in them, so a custom size
        /// starts from that preset.
        /// </summary>
        private void rb_Altro_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Altro.Checked)
            {
                tb_H.Enabled = true;
                tb_W.Enabled = true;
                // Orientation is derived once, from the sizes in the boxes at the moment Altro is
                // chosen. For example, height 300 and width 400 gives landscape. OK derives it
                // again from the boxes after any later edits.
                if (PaperHeight < PaperWidth)
                    IsLandscape = true;
                else
                    IsLandscape = false;
            }
        }

        /// <summary>
        /// The dialog opens on the current title font and colour, and ShowColor lets the colour be
        /// picked there too. Any result other than Cancel is accepted and updates both the button
        /// preview and the stored pair. Nothing reaches the report until OK.
        /// </summary>
        private void b_font_titolo_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowColor = true;
            fontDialog1.Font = _titolo;
            fontDialog1.Color = _titolo_color;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_t.Font = fontDialog1.Font;
                b_font_t.ForeColor = fontDialog1.Color;

                _titolo = fontDialog1.Font;
                _titolo_color = fontDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern as the title button, for subtitle 1.
        /// </summary>
        private void b_font_st1_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowColor = true;
            fontDialog1.Font = _sottotitolo1;
            fontDialog1.Color = _sottotitolo1_color;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_st1.Font = fontDialog1.Font;
                b_font_st1.ForeColor = fontDialog1.Color;

                _sottotitolo1 = fontDialog1.Font;
                _sottotitolo1_color = fontDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern, for subtitle 2.
        /// </summary>
        private void b_font_st2_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowColor = true;
            fontDialog1.Font = _sottotitolo2;
            fontDialog1.Color = _sottotitolo2_color;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_st2.Font = fontDialog1.Font;
                b_font_st2.ForeColor = fontDialog1.Color;

                _sottotitolo2 = fontDialog1.Font;
                _sottotitolo2_color = fontDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern, for body text.
        /// </summary>
        private void b_font_text_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowColor = true;
            fontDialog1.Font = _corpo;
            fontDialog1.Color = _corpo_color;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_text.Font = fontDialog1.Font;
                b_font_text.ForeColor = fontDialog1.Color;

                _corpo = fontDialog1.Font;
                _corpo_color = fontDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern, for the table header's font and text colour. Its background colour is
        /// chosen separately.
        /// </summary>
        private void b_font_tab_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowColor = true;
            fontDialog1.Font = _headerTab;
            fontDialog1.Color = _headerTab_color;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_tab.Font = fontDialog1.Font;
                b_font_tab.ForeColor = fontDialog1.Color;

                _headerTab = fontDialog1.Font;
                _headerTab_color = fontDialog1.Color;
            }
        }

        /// <summary>
        /// Opens the colour dialog on the current table-header background. An accepted colour
        /// becomes the button's BackColor and the stored value that OK copies to HeaderTab_bgcolor.
        /// </summary>
        private void b_font_color_tab_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = _headerTab_bgcolor;

            if (colorDialog1.ShowDialog() != DialogResult.Cancel)
            {
                b_font_color_tab.BackColor = colorDialog1.Color;
                _headerTab_bgcolor = colorDialog1.Color;
            }
        }
    }
}
