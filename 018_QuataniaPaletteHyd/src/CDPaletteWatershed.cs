/*
 * Provides a dockable panel of buttons inside an AutoCAD palette set, where each click becomes a
 * command string sent to the current drawing's command line. The constructor translates the
 * captions, sets tooltips, restyles the buttons and wires every button to one click dispatcher.
 * The dispatcher first checks that the project manager is initialized, then maps the clicked
 * button to its command. The owning palette set is injected through the PaletteSet property, and
 * its document events keep the dwg field on the active drawing and show or hide the set. Close
 * removes this panel from the set and raises a flag so that later document switches leave the set
 * alone.
 */
using Quatania.ProjectManager;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;



namespace Quatania.PaletteHyd
{
    public partial class CDPaletteWatershed : UserControl, Quatania.CDPalette.ICDPaletteSet
    {
        CultureInfo cu = new CultureInfo("en-US");
        /// <summary>
        /// Target of every command sent; replaced by each DwgBecameCurrent event, so commands
        /// follow whichever drawing is active.
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.Document dwg;
        TranslationManager diz;
        private Quatania.CDPalette.CDPaletteSet _parent = null;
        /// <summary>
        /// Set by Close once the panel has been removed from the set; from then on DwgBecameCurrent
        /// returns early and no longer makes the set visible.
        /// </summary>
        private bool paletteRemoved = false;
        /// <summary>
        /// One shared ToolTip serves all buttons; SetTooltip registers each button's text on it.
        /// </summary>
        private ToolTip tt = new ToolTip();

        public CDPaletteWatershed(TranslationManager _diz, Autodesk.AutoCAD.ApplicationServices.Document _dwg)
        {
            InitializeComponent();
            this.diz = _diz;
            this.dwg = _dwg;

            tt.InitialDelay = 500;
            tt.IsBalloon = false;

            // Translation runs before SetTooltip and before the restyling loop, so the captions
            // are already translated when the colors are overridden.
            TranslateForm.Translate(this.Controls, diz);
            TranslateForm.Translate(this.toolStripUp, diz);
            SetTooltip();

            // The panel and each group box share one handler, which tells them apart by the
            // sender's type.
            this.Paint += new PaintEventHandler(Element_Paint);
            this.gb_pluvio.Paint += new PaintEventHandler(Element_Paint);
            this.gb_analisiDEM.Paint += new PaintEventHandler(Element_Paint);
            this.gb_analisiDTM.Paint += new PaintEventHandler(Element_Paint);
            this.gb_HH.Paint += new PaintEventHandler(Element_Paint);
            this.gb_HR.Paint += new PaintEventHandler(Element_Paint);

            this.tsb_close.Click += new EventHandler(Close_Click);

            // Walks only two levels: top-level buttons, and buttons directly inside a top-level
            // group box. The tool strip is neither, so its close button keeps its own Close_Click
            // handler.
            foreach (Control c in this.Controls)
            {
                if (c is Button)
                {
                    (c as Button).Click += LaunchCommand_Click;
                    // These colors replace the ones set by the designer, so changing the designer
                    // values has no effect on top-level buttons.
                    c.BackColor = Color.LightBlue;
                    c.ForeColor = Color.Navy;
                    (c as Button).FlatAppearance.BorderColor = Color.Navy;
                }                
                else if (c is GroupBox)
                {
                    foreach (Control i in c.Controls)
                    {
                        if(i is Button)
                        {
                            (i as Button).Click += LaunchCommand_Click;
                            // Buttons inside group boxes take the shared palette button color and
                            // keep their designer text and border colors.
                            i.BackColor = CDPaletteCommand.BgButtonColor;
                        }
                    }
                }
            }
        }

        private void LaunchCommand_Click(object sender, EventArgs e)
        {
            // When the project manager is not initialized, the click does nothing at all, and the
            // cursor is not moved either.
            if (!IsInit()) return;
            // Shifts the mouse pointer right by the panel width; for example, with the pointer at
            // x=100 and a width of 250, it ends at x=350, while y is unchanged.
            System.Windows.Forms.Cursor.Position = new Point(System.Windows.Forms.Cursor.Position.X + this.Width, System.Windows.Forms.Cursor.Position.Y);

            // The sender is compared by reference against each button field. The trailing newline
            // acts as Enter to run the command, and a sender that matches no button sends nothing.
            if (sender == b_creasez)
            {
                this.SendCommandLine("creasez\n");
            }
            else if (sender == b_editsez)
            {
                this.SendCommandLine("editsez\n");
            }
            else if (sender == b_gumbel)
            {
                this.SendCommandLine("gumb\n");
            }
            else if(sender == b_lognorm)
            {
                this.SendCommandLine("lognorm\n");
            }
            else if (sender == b_cdwgat)
            {
                this.SendCommandLine("cdbacwgat\n");
            }
            else if (sender == b_starhler)
            {
                this.SendCommandLine("cdstrahlerwgat\n");
            }
            else if (sender == b_indbac)
            {
                this.SendCommandLine("indbac\n");
            }
            else if (sender == b_anbac)
            {
                this.SendCommandLine("anbac\n");
            }
            else if (sender == b_horton)
            {
                this.SendCommandLine("cdhorton\n");
            }
            else if (sender == b_runoff)
            {
                this.SendCommandLine("cdrunoff\n");
            }
            else if (sender == b_defasta)
            {
                this.SendCommandLine("defasta\n");
            }
            else if(sender == b_vhrsez)
            {
                this.SendCommandLine("vhrsez\n");
            }
            else if (sender == b_esphr)
            {
                this.SendCommandLine("esphr\n");
            }
            else if (sender == b_imphr)
            {
                this.SendCommandLine("imphr\n");
            }
            else if (sender == b_copyws)
            {
                this.SendCommandLine("copyws\n");
            }
            else if (sender == b_cdhmslink)
            {
                this.SendCommandLine("cdhmslink\n");
            }
            else if (sender == b_cdhmsedit)
            {
                this.SendCommandLine("cdhmsedit\n");
            }
            else if (sender == b_cdhmsexp)
            {
                this.SendCommandLine("cdhmsexp\n");
            }
            else if (sender == b_cdvsmu)
            {
                this.SendCommandLine("cdvsmu\n");
            }
            else if (sender == b_cdlamina)
            {
                this.SendCommandLine("cdlamina\n");
            }
            else if (sender == b_ipso)
            {
                this.SendCommandLine("ipso\n");
            }
        }

        #region DesignPalette

        private void Element_Paint(object sender, PaintEventArgs e)
        {
            // The panel's background is reassigned from the shared palette color on every paint.
            if (sender is UserControl) (sender as UserControl).BackColor = CDPaletteCommand.BgColor;
            else if (sender is GroupBox)
            {
                GroupBox b = (sender as GroupBox);
                // The same foreground color is used for both the caption and the border.
                DrawGroupBox(b, e.Graphics, CDPaletteCommand.FgColor, CDPaletteCommand.FgColor);
            }
        }
        /// <summary>
        /// Paints the group box frame by hand. The box area is cleared with the panel's background,
        /// the caption is drawn at Padding.Left, and four lines form the border, with a gap in the
        /// top edge where the caption sits. The rectangle starts half the caption height down: for
        /// a 15-pixel caption (7 after truncation) on a 244x51 box, it is (0, 7, 243, 43).
        /// Subtracting 1 keeps the right and bottom lines inside the client area.
        /// </summary>
        private void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor)
        {
            if (box != null)
            {
                Brush textBrush = new SolidBrush(textColor);
                Brush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush);
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                Rectangle rect = new Rectangle(box.ClientRectangle.X,
                                               box.ClientRectangle.Y + (int)(strSize.Height / 2),
                                               box.ClientRectangle.Width - 1,
                                               box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                // Clear text and border
                g.Clear(this.BackColor);

                // Draw text
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);

                // Drawing BORDER
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height)); // Left
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height)); // Right
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height)); // Bottom
                // The top edge is drawn in two pieces. The gap between them runs from Padding.Left
                // to Padding.Left plus the measured caption width, so the line does not cross the
                // text.
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y)); // Top start
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)strSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y)); // Top end
            }
        }

        #endregion

        #region Form

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region ICDPaletteSet Members

        public string PaletteName
        {
            get
            {
                // The translated title also serves as the key that Close passes to RemovePalette,
                // so it must match the name the palette was added under.
                return diz.TrMsg("BACINI IDROGRAFICI");
            }
        }

        public Quatania.CDPalette.CDPaletteSet PaletteSet
        {
            get
            {
                return this._parent;
            }
            set
            {
                // Each assignment adds the document handlers to the assigned set; a null value
                // fails on the subscription line.
                this._parent = value;
                _parent.DwgBecameCurrent += _parent_DwgBecameCurrent;
                _parent.DwgDestroyed += _parent_DwgDestroyed;
            }
        }

        private void _parent_StateChanged(object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
        {
            if (this._parent != null && _parent.Visible)
            {
                if (e.NewState == Autodesk.AutoCAD.Windows.StateEventIndex.Hide)
                {
                    this.Close();
                }
            }
        }

        private void _parent_DwgBecameCurrent(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // Once removed, the panel stops reacting even though its handlers remain attached to
            // the set.
            if (this.paletteRemoved) return;

            this.dwg = e.Document;
            // Shows the set only when the new active document and its database are both present;
            // otherwise the set is left as it is, although dwg still takes the new value.
            if (this.dwg == null || this.dwg.Database == null) return;

            if (this._parent != null) this._parent.Visible = true;
        }

        private void _parent_DwgDestroyed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventArgs e)
        {
            // Hides the set only when closing a drawing leaves no active document in the document
            // manager.
            if (this._parent != null && this._parent.GetDwgManager().MdiActiveDocument == null)
            {
                this._parent.Visible = false;
            }
        }

        public void Close()
        {
            // Without a parent set there is nothing to remove, so paletteRemoved stays false.
            if(this._parent != null)
            {
                this._parent.RemovePalette(this.PaletteName);
                this.paletteRemoved = true;
            }
        }
        #endregion

        #region My Function
        private bool IsInit()
        {
            // Every button click is gated by this check; see LaunchCommand_Click.
            return CDProjectManager.IsCDInizializzato();
        }

        private void SendCommandLine(String msg)
        {
            if(this.dwg != null)
            {
                // The flags, in order, are activate, wrapUpInactiveDoc and echoCommand: the
                // document is activated first and the command text is not echoed. When no drawing
                // is tracked, the command is dropped without notice.
                this.dwg.SendStringToExecute(msg, true, false, false);
            }
        }

        private void SetTooltip()
        {
            // Tooltip texts are looked up in the translation dictionary using the Italian phrases
            // as keys, one per button.
            tt.SetToolTip(b_creasez, diz.TrMsg("Crea sezione di chiusura del bacino"));
            tt.SetToolTip(b_editsez, diz.TrMsg("Edita sezione di chiusura del bacino"));
            tt.SetToolTip(b_gumbel, diz.TrMsg("Calcolo curve di precipitazione con la distribuzione di Gumbel"));
            tt.SetToolTip(b_lognorm, diz.TrMsg("Calcolo curve di precipitazione con la distribuzione Log-Normale"));
            tt.SetToolTip(b_cdwgat, diz.TrMsg("Perimetrazione e analisi di bacino su modello DEM"));
            tt.SetToolTip(b_starhler, diz.TrMsg("Calcolo automatico del reticolo di Strahler su modello DEM"));
            tt.SetToolTip(b_indbac, diz.TrMsg("Perimetrazione bacino su modello DTM"));
            tt.SetToolTip(b_anbac, diz.TrMsg("Analisi bacino su modello DTM"));
            tt.SetToolTip(b_horton, diz.TrMsg("Calcolo dei parametri di Horton"));
            tt.SetToolTip(b_runoff, diz.TrMsg("Analisi idrogrammi di piena con vari metodi Afflussi-Deflussi"));
            tt.SetToolTip(b_defasta, diz.TrMsg("Definizione dell'asta idrografica"));
            tt.SetToolTip(b_vhrsez, diz.TrMsg("Definizione dei punti caratteristici delle sezioni in cartiglio"));
            tt.SetToolTip(b_esphr, diz.TrMsg("Esporta file GEO per Hec-Ras"));
            tt.SetToolTip(b_imphr, diz.TrMsg("Importa file SDF di Hec-Ras"));
            tt.SetToolTip(b_copyws, diz.TrMsg("Trasponi i livelli idrografici nei cartigli sezione"));
            tt.SetToolTip(b_cdhmslink, diz.TrMsg("Definizione dei collegamenti Hec-Hms"));
            tt.SetToolTip(b_cdhmsedit, diz.TrMsg("Editazione dei colegamenti GìHec-Hms"));
            tt.SetToolTip(b_cdhmsexp, diz.TrMsg("Esporta rete topologica per Hec-Hms"));
            tt.SetToolTip(b_cdvsmu, diz.TrMsg("Verifica idraulica delle sezioni a moto uniforme"));
            tt.SetToolTip(b_cdlamina, diz.TrMsg("Calcolo degli invasi di laminazione"));
            tt.SetToolTip(b_ipso, diz.TrMsg("Calcolo della curva ipsografica"));
        }
        #endregion
    }
}
