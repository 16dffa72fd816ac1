/*
 * Shows a dockable palette for the road or rail alignments (tracciati) of the drawing open in
 * Bricscad: it finds the drawing's alignments, lets the user pick one from a combo box, and offers
 * command panels in a tree grouped under Tracciato, Profilo, Sezioni and BIM. Alignments are
 * loaded once per document and cached in tracciatiALL, and `tracciati`, currentTr and currentTrID
 * track the active document's list and the selected entry. Picking an alignment reloads its
 * planimetric sections into the list view and writes its handle, name and prog to a text file.
 * Each tree selection, once the project is initialised, switches the drawing to the plan, section
 * or profile environment through AttivaOggetto. Commands reach the host as command-line strings
 * through SendCommandLine, which every command panel also uses as its callback, while document
 * events rebuild, drop or free the cached lists and Close frees them all.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using Quatania.CDPalette;
using Quatania.CDPlSez;   // per il comando cdplsez1
using System.Collections.Generic;
using System.Globalization;
using Quatania.CDEngineeringMix.Sezione;

namespace Quatania.PaletteCivil
{
    public partial class CDPaletteRoad : UserControl, ICDPaletteSet
    {
        // campi
        private bool isFull = true;
        /// <summary>
        /// Translated label returned by PaletteName; Close passes it to RemovePalette, so it has to
        /// stay the same after construction.
        /// </summary>
        private string nomePalette = "";
        /// <summary>
        /// Document whose alignments are shown; _parent_DwgBecameCurrent replaces it, and it is the
        /// key into tracciatiALL and the target of SendCommandLine.
        /// </summary>
        Bricscad.ApplicationServices.Document dwg;
        // per ogni documento aperto, la lista dei tracciati presenti con relative sezioni 
        Dictionary<Bricscad.ApplicationServices.Document, Dictionary<IEntityIDMgd, ITracciato>> tracciatiALL = new Dictionary<Bricscad.ApplicationServices.Document, Dictionary<IEntityIDMgd, ITracciato>>();
        /// <summary>
        /// Source of every translated label, node text and column header; it is also handed to each
        /// command panel.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// Owning palette set, assigned through PaletteSet; Close and the state handler check it
        /// for null because it may not have been assigned yet.
        /// </summary>
        private Quatania.CDPalette.CDPaletteSet _parent;
        /// <summary>
        /// Chooses rail over road: it sets the palette name, which alignment type LoadTracciati
        /// keeps, and which analysis panel the tree shows.
        /// </summary>
        bool rail;
        // per ogni documento attivo, la lista dei tracciati presenti con relative sezioni 
        private Dictionary<IEntityIDMgd, ITracciato> tracciati;
        // tracciato selezionato su cui applicare comandi 
        ITracciato currentTr = null;
        /// <summary>
        /// Entity id of currentTr; both are read from the same index of `tracciati` in
        /// Tscb_tracciati_SelectedIndexChanged, so they stay in step.
        /// </summary>
        IEntityIDMgd currentTrID = null;
        /// <summary>
        /// Planimetric sections of the current alignment; LoadSezioniPlanimetriche releases the
        /// previous instance with liberaPtr before allocating a new one.
        /// </summary>
        ISezioniMgd currentSez = null;
        /// <summary>
        /// Written by WriteCurTrIdentification and deleted by LiberaTracciati; the constructor sets
        /// the path before InitForm so that the first selection can already write it.
        /// </summary>
        private string CurrentTrFile = "";  // file di testo per memorizzare il nome dell'handle dello tracciato corrente
        /// <summary>
        /// Environment last activated by AttivaOggetto. Because it starts at CD_PX, the first
        /// request for the plan environment returns at once without activating the alignment's WCS.
        /// </summary>
        AMBIENTE currentAmbiente = AMBIENTE.CD_PX;
        /// <summary>
        /// Set by Close; afterwards LoadTracciati neither clears the combo box nor queries the
        /// drawing again.
        /// </summary>
        private bool justClosed = false;
        /// <summary>
        /// Combo index saved by ZoomCurrentTr before UpdatePalletteRoad reloads the list, then
        /// restored so that the same alignment stays selected.
        /// </summary>
        private int indexPreZoom = -1;
        /// <summary>
        /// Guards the single recursive retry in ZoomCurrentTr: if the extents are still all zero on
        /// the retry, it returns instead of reloading again.
        /// </summary>
        private bool zoomRetry = false;
        //
        // nodi per le view dei comandi "PLANIMETRIA", "SEZIONI" e "PROFILO"
        // campi
        TreeNode tn_root_tr, tn_generale, tn_vestizione, tn_analisi, tn_sezpla;
        /// <summary>
        /// Roots and children of the command tree; Tv_commands_AfterSelect compares the selected
        /// node with these references to pick the panel and the environment.
        /// </summary>
        TreeNode tn_root_sez, tn_sez_disegno, tn_sez_vestizione, tn_sez_aree_vol, tn_sez_stampe;
        TreeNode tn_root_prof, tn_prof_generale, tn_prof_vestizione;
        TreeNode tn_root_bim, tn_bim_generale, tn_bim_ifc, tn_bim_utilita;
        //
        Font tv_normalFont;
        /// <summary>
        /// The bold font marks the root of the group whose node is selected; every other root goes
        /// back to tv_normalFont on each selection.
        /// </summary>
        Font tv_boldFont;
        /// <summary>
        /// Command panels are built once in the constructor and added again to sc_commands.Panel2
        /// each time their node is selected; the panel is cleared first, so only one shows at a
        /// time.
        /// </summary>
        uc_cmd_generale uc_generale;
        uc_cmd_vestizione uc_vestizone;
        uc_cmd_analisi uc_analisi;
        uc_cmd_analisiFerr uc_analisiFerr;
        uc_cmd_SezDisegno uc_SezDisegno;
        uc_cmd_SezVestizioni uc_SezVestizione;
        uc_cmd_SezAreeVolumi uc_SezAreeVolumi;
        uc_cmd_SezStampe uc_SezStampe;
        uc_cmd_ProfGenerale uc_ProfGenerale;
        uc_cmd_ProfVestizione uc_ProfVestizione;
        uc_cmd_BimGenerale uc_BimGenerale;
        uc_cmd_BimIfc uc_BimIfc;
        uc_cmd_BimUtilita uc_BimUtilita;
        // costruttore
        public CDPaletteRoad(TranslationManager _diz, Bricscad.ApplicationServices.Document _dwg, bool _isFull, bool _rail)
        {
            // dwg, diz and rail are stored first because the palette name, the panels and InitForm
            // all read them.
            dwg = _dwg;
            diz = _diz;
            isFull = _isFull;
            rail = _rail;
            if (!rail)
            {
                nomePalette = diz.TrMsg("STRADE");
            }
            else
            {
                nomePalette = diz.TrMsg("FERROVIE");
            }
            // Creates the designer controls that the panels, the event bindings and InitForm use
            // below.
            InitializeComponent();
            // Each panel reports its button clicks to SendCommandLine through
            // LaunchCommandCallBack; in addition, uc_generale gets ZoomCurrentTr and uc_SezDisegno
            // gets ZoomCartiglioSezione.
            uc_generale = new uc_cmd_generale(rail, diz);
            uc_generale.Dock = DockStyle.Top;
            uc_generale.LaunchCommandCallBack = new uc_cmd_generale.LaunchCommandDelegate(SendCommandLine);
            uc_generale.ZoomTrCallBack = new uc_cmd_generale.ZoomTrDelegate(ZoomCurrentTr);
            uc_vestizone = new uc_cmd_vestizione(diz);
            uc_vestizone.Dock = DockStyle.Top;
            uc_vestizone.LaunchCommandCallBack = new uc_cmd_vestizione.LaunchCommandDelegate(SendCommandLine);
            uc_analisi = new uc_cmd_analisi(diz);
            uc_analisi.Dock = DockStyle.Top;
            uc_analisi.LaunchCommandCallBack = new uc_cmd_analisi.LaunchCommandDelegate(SendCommandLine);
            uc_analisiFerr = new uc_cmd_analisiFerr(diz);
            uc_analisiFerr.Dock = DockStyle.Top;
            uc_analisiFerr.LaunchCommandCallBack = new uc_cmd_analisiFerr.LaunchCommandDelegate(SendCommandLine);
            uc_SezDisegno = new uc_cmd_SezDisegno(diz);
            uc_SezDisegno.Dock = DockStyle.Top;
            uc_SezDisegno.LaunchCommandCallBack = new uc_cmd_SezDisegno.LaunchCommandDelegate(SendCommandLine);
            uc_SezDisegno.ZoomCartiglioCallBack = new uc_cmd_SezDisegno.ZoomCartiglioDelegate(ZoomCartiglioSezione);
            uc_SezVestizione = new uc_cmd_SezVestizioni(diz);
            uc_SezVestizione.Dock = DockStyle.Top;
            uc_SezVestizione.LaunchCommandCallBack = new uc_cmd_SezVestizioni.LaunchCommandDelegate(SendCommandLine);
            uc_SezAreeVolumi = new uc_cmd_SezAreeVolumi(diz);
            uc_SezAreeVolumi.Dock = DockStyle.Top;
            uc_SezAreeVolumi.LaunchCommandCallBack = new uc_cmd_SezAreeVolumi.LaunchCommandDelegate(SendCommandLine);
            uc_SezStampe = new uc_cmd_SezStampe(diz);
            uc_SezStampe.Dock = DockStyle.Top;
            uc_SezStampe.LaunchCommandCallBack = new uc_cmd_SezStampe.LaunchCommandDelegate(SendCommandLine);
            uc_ProfGenerale = new uc_cmd_ProfGenerale(diz);
            uc_ProfGenerale.Dock = DockStyle.Top;
            uc_ProfGenerale.LaunchCommandCallBack = new uc_cmd_ProfGenerale.LaunchCommandDelegate(SendCommandLine);
            uc_ProfVestizione = new uc_cmd_ProfVestizione(diz);
            uc_ProfVestizione.Dock = DockStyle.Top;
            uc_ProfVestizione.LaunchCommandCallBack = new uc_cmd_ProfVestizione.LaunchCommandDelegate(SendCommandLine);
            uc_BimGenerale = new uc_cmd_BimGenerale(diz);
            uc_BimGenerale.Dock = DockStyle.Top;
            uc_BimGenerale.LaunchCommandCallBack = new uc_cmd_BimGenerale.LaunchCommandDelegate(SendCommandLine);
            uc_BimIfc = new uc_cmd_BimIfc(diz);
            uc_BimIfc.Dock = DockStyle.Top;
            uc_BimIfc.LaunchCommandCallBack = new uc_cmd_BimIfc.LaunchCommandDelegate(SendCommandLine);
            uc_BimUtilita = new uc_cmd_BimUtilita(diz);
            uc_BimUtilita.Dock = DockStyle.Top;
            uc_BimUtilita.LaunchCommandCallBack = new uc_cmd_BimUtilita.LaunchCommandDelegate(SendCommandLine);
            // associazioni
            tsb_cdgestdin.Click += new EventHandler(Tsb_cdgestdin_Click);
            // Handlers are attached before InitForm, so the SelectedIndexChanged and AfterSelect
            // events it triggers already reach them.
            tsb_setvarcd.Click += new EventHandler(Tsb_setvarcd_Click);
            tsb_exit.Click += new EventHandler(Tsb_exit_Click);
            tscb_tracciati.SelectedIndexChanged += new EventHandler(Tscb_tracciati_SelectedIndexChanged);
            tsb_update.Click += new EventHandler(Tsb_update_Click);
            tsb_vistadef.Click += new EventHandler(Tsb_vistadef_Click);
            tv_commands.AfterSelect += new TreeViewEventHandler(Tv_commands_AfterSelect);
            lv_sez.MouseDown += new MouseEventHandler(Lv_sez_MouseDown);
            cmsi_zoom.Click += new EventHandler(Cmsi_zoom_Click);
            cmsi_zoomCartiglio.Click += new EventHandler(Cmsi_zoomCartiglio_Click);
            cmsi_attivaSez.Click += new EventHandler(Cmsi_attivaSez_Click);
            cmsi_cdplsez1.Click += new EventHandler(Cmsi_cdplsez1_Click);
            //
            // identificativo del tracciato corrente
            CurrentTrFile = CDProjectManager.Utils().GetCDPath() + "CDPaletteCivil.trac";
            //
            TraduciStringhe();
            // CurrentTrFile, set above, and these fonts must exist before InitForm: its
            // LoadTracciati may write the file, and its node selection runs
            // Tv_commands_AfterSelect, which assigns the fonts.
            tv_normalFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            tv_boldFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            //
            InitForm();
        }
        //
        private void TraduciStringhe()
        {
            // Translates the designer texts of the child controls, the tool strip and the context
            // menu; the label, the tooltips and the group box title then go through TrMsg one by
            // one.
            TranslateForm.Translate(this.Controls, diz);
            TranslateForm.Translate(ts_up, diz);
            TranslateForm.Translate(cms_lv_sez, diz);
            this.toolStripLabel1.Text = diz.TrMsg(this.toolStripLabel1.Text);
            this.tsb_cdgestdin.ToolTipText = diz.TrMsg(this.tsb_cdgestdin.ToolTipText);
            this.tsb_exit.ToolTipText = diz.TrMsg(this.tsb_exit.ToolTipText);
            this.tsb_setvarcd.ToolTipText = diz.TrMsg(this.tsb_setvarcd.ToolTipText);
            this.tsb_update.ToolTipText = diz.TrMsg(this.tsb_update.ToolTipText);
            this.gb_sezplan.Text = diz.TrMsg(this.gb_sezplan.Text);
        }
        //
        private void ZoomCartiglioSezione(string nomeSez)
        {
            // Switches to the plan environment first, then looks for the title block whose OBJ1
            // and OBJ2 attributes match the alignment in the combo and the given section; if none
            // matches, nothing is zoomed.
            AttivaOggetto(AMBIENTE.CD_PX);
            IEntityIDMgd cartiglioSezId = GetFirstCartiglioSezione(nomeSez);
            if (cartiglioSezId != null)
            {
                ZoomOggetto(cartiglioSezId);
            }
        }
        //
        private void Cmsi_cdplsez1_Click(object sender, EventArgs e)
        {
            // Every context menu action works on the single selected row (MultiSelect is off) and
            // returns when no row is selected.
            if (lv_sez.SelectedItems.Count == 0)
                return;
            // Looks up the plan line from the row's section name and the alignment name in the
            // combo. The result is null when no line matches, and it is stored before the command
            // string is queued.
            CDPlSez1Command.LastSelectedId = FindSezPlanimetrica(lv_sez.SelectedItems[0].Text, tscb_tracciati.Text);
            SendCommandLine("cdplsez1\n");  // lancifcd non prevede variabili "ingresso/uscita" con il modulo CDPlSez1Command
        }
        //
        private void Cmsi_zoomCartiglio_Click(object sender, EventArgs e)
        {
            if (lv_sez.SelectedItems.Count == 0)
                return;
            // The text of the Nome column is the section name.
            string nomeSez = lv_sez.SelectedItems[0].Text;
            ZoomCartiglioSezione(nomeSez);
        }
        //
        private void Cmsi_attivaSez_Click(object sender, EventArgs e)
        {
            if (lv_sez.SelectedItems.Count == 0)
                return;
            string nomeSez = lv_sez.SelectedItems[0].Text;
            // Activating the section environment uses the title block whose OBJ2 attribute equals
            // this section name.
            AttivaOggetto(AMBIENTE.CD_SE, nomeSez);
        }
        //
        private void Tsb_vistadef_Click(object sender, EventArgs e)
        {
            SendCommandLine("vistadef\n");
        }
        //
        private void Cmsi_zoom_Click(object sender, EventArgs e)
        {
            if (lv_sez.SelectedItems.Count == 0)
                return;
            // Activates the plan environment before zooming on the matching section line;
            // ZoomOggetto widens the window by 10% on each side.
            AttivaOggetto(AMBIENTE.CD_PX);
            IEntityIDMgd lineId = FindSezPlanimetrica(lv_sez.SelectedItems[0].Text, tscb_tracciati.Text);
            if (lineId != null)
            {
                ZoomOggetto(lineId);
            }
        }
        //
        private void Lv_sez_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the context menu here.
            if (e.Button == MouseButtons.Right)
            {
                cms_lv_sez.Show(e.Location);
            }
        }
        //
        public void UpdatePalletteRoad()
        {
            // forzo l'aggiornamento dell'elenco dei tracciati
            var d =  tracciatiALL.FirstOrDefault(t => t.Key == dwg).Key;
            // d is null when the document has no cached list, since FirstOrDefault returns a
            // default pair. Removing the entry makes LoadTracciati query the drawing again instead
            // of reusing the cache.
            if (d != null)
            {
                tracciatiALL.Remove(d);
            }
            LoadTracciati();
            // Resets the tree to the alignment root and sets fixed splitter positions: 590 for the
            // tree area and 320 for the tree above the command panels.
            tv_commands.SelectedNode = tn_root_tr;
            sc_main.SplitterDistance = 590;
            sc_commands.SplitterDistance = 320;
        }
        //
        private void Tsb_update_Click(object sender, EventArgs e)
        {
            UpdatePalletteRoad();
        }
        //
        private void Tv_commands_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Until the project is initialised nothing changes, not even the panel layout.
            if (!IsInit()) return;
            // pulisco il pannello secondario
            sc_commands.Panel2.Controls.Clear();
            // Default layout for every node: the group box is hidden, the command panel area is
            // shown and the section list area is collapsed; the sezpla branch overrides this.
            this.gb_sezplan.Visible = false;
            sc_commands.Panel2Collapsed = false;
            sc_main.Panel2Collapsed = true;
            // The splitter height is the smaller of 700 and the control height: a height of 600
            // gives 600, while 900 gives 700.
            int h = 700; // alt. minima Panel1
            if (this.Height < h)
            {
                h = this.Height;
            }
            sc_main.SplitterDistance = h;
            // All roots go back to the normal font; the matching branch below bolds only its own
            // root.
            tn_root_tr.NodeFont = tv_normalFont;
            tn_root_sez.NodeFont = tv_normalFont;
            tn_root_prof.NodeFont = tv_normalFont;
            tn_root_bim.NodeFont = tv_normalFont;

            // Each branch bolds the root of its group, adds its panel and activates that group's
            // environment: plan for the alignment and BIM nodes, section for Sezioni, profile for
            // Profilo.
            if (e.Node == tn_root_tr) // cmd_Planimetria
            {
                tn_root_tr.NodeFont = tv_boldFont;
                tn_root_tr.Text = tn_root_tr.Text;
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_generale) // cmd_generale
            {
                tn_root_tr.NodeFont = tv_boldFont;
                tn_root_tr.Text = tn_root_tr.Text;
                sc_commands.Panel2.Controls.Add(uc_generale);
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_vestizione) // cmd_vestizioni
            {
                tn_root_tr.NodeFont = tv_boldFont;
                tn_root_tr.Text = tn_root_tr.Text;
                sc_commands.Panel2.Controls.Add(uc_vestizone);
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_analisi) // cmd_analisi
            {
                tn_root_tr.NodeFont = tv_boldFont;
                tn_root_tr.Text = tn_root_tr.Text;
                // The road palette shows uc_analisi and the rail palette shows uc_analisiFerr.
                if (!rail)
                {
                    sc_commands.Panel2.Controls.Add(uc_analisi);
                }
                else
                {
                    sc_commands.Panel2.Controls.Add(uc_analisiFerr);
                }
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_sezpla) // cmd_sezioni planimetriche
            {
                tn_root_tr.NodeFont = tv_boldFont;
                tn_root_tr.Text = tn_root_tr.Text;
                // Planimetric sections swap the layout: the list view's group box appears in
                // sc_main.Panel2 while the command panel area collapses.
                this.gb_sezplan.Visible = true;
                sc_commands.Panel2Collapsed = true;
                sc_main.Panel2Collapsed = false;
                sc_main.SplitterDistance = 350;
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_root_sez)
            {
                tn_root_sez.NodeFont = tv_boldFont;
                tn_root_sez.Text = tn_root_sez.Text;
                AttivaOggetto(AMBIENTE.CD_SE);
            }
            else if (e.Node == tn_sez_disegno) // cmd_sezioni disegno
            {
                tn_root_sez.NodeFont = tv_boldFont;
                tn_root_sez.Text = tn_root_sez.Text;
                // The drawing panel receives the alignment name shown in the combo at the moment
                // the node is selected.
                uc_SezDisegno.SetNomeTracciato(tscb_tracciati.Text);
                sc_commands.Panel2.Controls.Add(uc_SezDisegno);
                sc_main.Panel2Collapsed = true;
                AttivaOggetto(AMBIENTE.CD_SE);
            }
            else if (e.Node == tn_sez_vestizione) // cmd_vestizione sezioni
            {
                tn_root_sez.NodeFont = tv_boldFont;
                tn_root_sez.Text = tn_root_sez.Text;
                sc_commands.Panel2.Controls.Add(uc_SezVestizione);
                AttivaOggetto(AMBIENTE.CD_SE);
            }
            else if (e.Node == tn_sez_aree_vol) // cmd_aree/volumi
            {
                tn_root_sez.NodeFont = tv_boldFont;
                tn_root_sez.Text = tn_root_sez.Text;
                sc_commands.Panel2.Controls.Add(uc_SezAreeVolumi);
                AttivaOggetto(AMBIENTE.CD_SE);
            }
            else if (e.Node == tn_sez_stampe) // cmd_stampe
            {
                tn_root_sez.NodeFont = tv_boldFont;
                tn_root_sez.Text = tn_root_sez.Text;
                sc_commands.Panel2.Controls.Add(uc_SezStampe);
                AttivaOggetto(AMBIENTE.CD_SE);
            }
            else if (e.Node == tn_root_prof)
            {
                tn_root_prof.NodeFont = tv_boldFont;
                tn_root_prof.Text = tn_root_prof.Text;
                // Profile environment; AttivaOggetto falls back to plan when the alignment has no
                // profile title block.
                AttivaOggetto(AMBIENTE.CD_RR);
            }
            else if (e.Node == tn_prof_generale) // cmd_generale del profilo
            {
                tn_root_prof.NodeFont = tv_boldFont;
                tn_root_prof.Text = tn_root_prof.Text;
                sc_commands.Panel2.Controls.Add(uc_ProfGenerale);
                AttivaOggetto(AMBIENTE.CD_RR);
            }
            else if (e.Node == tn_prof_vestizione) // cmd_vestizione profilo
            {
                tn_root_prof.NodeFont = tv_boldFont;
                tn_root_prof.Text = tn_root_prof.Text;
                sc_commands.Panel2.Controls.Add(uc_ProfVestizione);
                AttivaOggetto(AMBIENTE.CD_RR);
            }
            else if (e.Node == tn_root_bim)
            {
                tn_root_bim.NodeFont = tv_boldFont;
                tn_root_bim.Text = tn_root_bim.Text;
                // The BIM nodes use the plan environment.
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_bim_generale) // Generale
            {
                tn_root_bim.NodeFont = tv_boldFont;
                tn_root_bim.Text = tn_root_bim.Text;
                sc_commands.Panel2.Controls.Add(uc_BimGenerale);
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_bim_ifc) // IFC 
            {
                tn_root_bim.NodeFont = tv_boldFont;
                tn_root_bim.Text = tn_root_bim.Text;
                sc_commands.Panel2.Controls.Add(uc_BimIfc);
                AttivaOggetto(AMBIENTE.CD_PX);
            }
            else if (e.Node == tn_bim_utilita) // Utilità
            {
                tn_root_bim.NodeFont = tv_boldFont;
                tn_root_bim.Text = tn_root_bim.Text;
                sc_commands.Panel2.Controls.Add(uc_BimUtilita);
                AttivaOggetto(AMBIENTE.CD_PX);
            }
        }
        //
        private void Tscb_tracciati_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index maps to `tracciati` by position, because both the cached path and
            // the fresh load fill the combo by enumerating tracciati.Values.
            int curIndex = tscb_tracciati.SelectedIndex;
            currentTr = tracciati.Values.ElementAt(curIndex);
            currentTrID = tracciati.Keys.ElementAt(curIndex);
            //
            LoadSezioniPlanimetriche();
            // After the sections are reloaded, the handle, name and prog of the new alignment go
            // to CurrentTrFile (full mode only); then the plan environment is activated.
            WriteCurTrIdentification(currentTrID);
            //
            AttivaOggetto(AMBIENTE.CD_PX);
        }
        //
        private void Tsb_exit_Click(object sender, EventArgs e)
        {
            // Closing frees every cached alignment and removes this palette from its set.
            Close();
        }
        /*------------------ bottoni linea ------------------*/
        // -- Variabili di progetto
        private void Tsb_setvarcd_Click(object sender, EventArgs e)
        {
            // Both project commands are sent only after the project is initialised.
            if (!IsInit()) return;
            string cmd = "cdvar\n";
            SendCommandLine(cmd);
        }
        // -- bottone generale
        private void Tsb_cdgestdin_Click(object sender, EventArgs e)
        {
            if (!IsInit()) return;
            string cmd = "cdgestdin\n";
            SendCommandLine(cmd);
        }
        //
        // interfaccia
        public string PaletteName
        {
            get { return this.nomePalette; }
        }
        //
        public Quatania.CDPalette.CDPaletteSet PaletteSet
        {
            get { return this._parent; }
            set
            {
                // Setting the parent subscribes to its document and state events; a null value is
                // not accepted, because the first subscription would throw.
                this._parent = value;
                this._parent.DwgBecameCurrent += new Bricscad.ApplicationServices.DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
                this._parent.DwgDestroyed += new Bricscad.ApplicationServices.DocumentDestroyedEventHandler(_parent_DwgDestroyed);
                this._parent.StateChanged += new Bricscad.Windows.PaletteSetStateEventHandler(_parent_StateChanged);
                this._parent.DwgToBeDestroyed += new Bricscad.ApplicationServices.DocumentCollectionEventHandler(_parent_DwgToBeDestroyed);
            }
        }
        //
        private void _parent_StateChanged(object sender, Bricscad.Windows.PaletteSetStateEventArgs e)
        {
            // Hiding a visible palette set closes this palette, which frees the cached alignments
            // and removes it from the set.
            if (this._parent != null && this._parent.Visible && e.NewState == Bricscad.Windows.StateEventIndex.Hide)
                this.Close();
        }
        //
        // gestione eventi Bricscad
        private void _parent_DwgBecameCurrent(object sender,
            Bricscad.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // Activating the same document again is ignored. Otherwise the new document is stored
            // even when it has no database, so that switching back later is recognised.
            if (dwg == e.Document)
                return;
            dwg = e.Document;
            if (e.Document == null || e.Document.Database == null)
            {
                // Without a document or a database the palette stays disabled until another
                // document becomes current.
                this.Enabled = false;
                return;
            }
            dwg = e.Document;
            // Alignments are loaded only while the palette set is visible; LoadTracciati reuses
            // the cached list when this document was seen before.
            if (this._parent != null && this._parent.Visible)
            {
                this.Enabled = true;
                LoadTracciati();
            }
        }
        //
        private void _parent_DwgToBeDestroyed(object sender, Bricscad.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // se il DB corrente sta per venire distrutto devo liberare tutti i tracciati
            // ad esso associati.
            Bricscad.ApplicationServices.Document dwgFound = null;
            // Only the dictionary entry of the document being closed is removed here; DwgDestroyed
            // then calls LiberaTracciati on `tracciati`.
            foreach (Bricscad.ApplicationServices.Document d in tracciatiALL.Keys)
            {
                if (d == e.Document)
                {
                    dwgFound = d;
                    break;
                }
            }
            if (dwgFound != null)
            {
                tracciatiALL.Remove(dwgFound);
            }
        }
        //
        private void _parent_DwgDestroyed(object sender, Bricscad.ApplicationServices.DocumentDestroyedEventArgs e)
        {
            // potrebbe capitare che il documento sia distrutto senza la conferma di DwgToBeDestroyed.
            // in questo caso MDIActive non è mai null
            if (_parent != null && _parent.GetDwgManager().MdiActiveDocument == null)
            {
                // With no active document left, the palette is disabled.
                this.Enabled = false;
            }
            // Releases the alignments currently in `tracciati`, empties that dictionary and
            // deletes CurrentTrFile.
            LiberaTracciati();
        }
        //
        public void Close()
        {
            // Each cached list is assigned to `tracciati` in turn so that LiberaTracciati releases
            // it. The file is deleted on the first pass, and File.Delete does nothing on later
            // passes once it is gone.
            foreach (Bricscad.ApplicationServices.Document dwg in tracciatiALL.Keys)
            {
                if (tracciatiALL[dwg] != null)
                {
                    tracciati = tracciatiALL[dwg];
                    LiberaTracciati();
                }
            }
            // After this clear, `tracciati` still refers to the last released dictionary, which is
            // now empty.
            tracciatiALL.Clear();
            if (this._parent != null)
            {
                // justClosed stops LoadTracciati from rebuilding the list for this instance.
                justClosed = true;
                _parent.RemovePalette(this.PaletteName);
            }
        }
        //
        #region ------------------ funzioni di utilità ------------------
        //
        private void InitForm()
        {
            // The tree has four roots in the order Tracciato, Profilo, Sezioni, BIM; the image
            // indices pick entries of imgTree, for example 4 for sezpla and disegno, 7 for IFC and
            // 8 for Utilità.
            tscb_tracciati.Width = 110;
            // root comandi tracciati
            tn_root_tr = tv_commands.Nodes.Add("root_tr", diz.TrMsg("Tracciato"), 0, 0);
            //
            tn_generale = tn_root_tr.Nodes.Add("generale", diz.TrMsg("Generale"), 1, 1);
            tn_vestizione = tn_root_tr.Nodes.Add("vestizione", diz.TrMsg("Vestizione"), 2, 2);
            tn_analisi = tn_root_tr.Nodes.Add("analisi", diz.TrMsg("Analisi"), 3, 3);
            tn_sezpla = tn_root_tr.Nodes.Add("sezpla", diz.TrMsg("Sezioni planimetriche"), 4, 4);
            // root comandi profilo
            tn_root_prof = tv_commands.Nodes.Add("root_prof", diz.TrMsg("Profilo"), 0, 0);
            tn_prof_generale = tn_root_prof.Nodes.Add("generale_prof", diz.TrMsg("Generale"), 1, 1);
            tn_prof_vestizione = tn_root_prof.Nodes.Add("vestizione_prof", diz.TrMsg("Vestizione"), 2, 2);
            // nodi root comandi sezioni
            tn_root_sez = tv_commands.Nodes.Add("root_sez", diz.TrMsg("Sezioni"), 0, 0);
            tn_sez_disegno = tn_root_sez.Nodes.Add("disegno", diz.TrMsg("Disegno"), 4, 4);
            tn_sez_vestizione = tn_root_sez.Nodes.Add("sez_vest", diz.TrMsg("Vestizione"), 2, 2);
            tn_sez_aree_vol = tn_root_sez.Nodes.Add("areevol", diz.TrMsg("Aree/Volumi"), 5, 5);
            tn_sez_stampe = tn_root_sez.Nodes.Add("stampe", diz.TrMsg("Stampe"), 6, 6);
            // nodi root comandi BIM
            tn_root_bim = tv_commands.Nodes.Add("root_bim", diz.TrMsg("BIM"), 0, 0);
            tn_bim_generale = tn_root_bim.Nodes.Add("bim_generale", diz.TrMsg("Generale"), 1, 1);
            tn_bim_ifc = tn_root_bim.Nodes.Add("bim_ifc", diz.TrMsg("IFC"), 7, 7);
            tn_bim_utilita = tn_root_bim.Nodes.Add("bim_utilita", diz.TrMsg("Utilità"), 8, 8);
            //
            tv_commands.SelectedNode = tn_root_tr;
            tv_commands.ExpandAll();
            // Initial splitter positions: 600 pixels for the tree area and 320 for the tree above
            // the command panels.
            sc_main.SplitterDistance = 600;
            sc_commands.SplitterDistance = 320;
            //
            LoadTracciati();
            tv_commands.SelectedNode = tn_root_tr;
            // The section group box starts hidden; only the sezpla node shows it.
            this.gb_sezplan.Visible = false;
            // The tree panel keeps its height when the control is resized, while the splitter
            // stays movable.
            sc_commands.FixedPanel = FixedPanel.Panel1;
            sc_commands.IsSplitterFixed = false;
            // Three columns; the third fills the rest of the list width, for example 294 - 200 - 5
            // = 89 pixels with the designer size. LoadSezioniPlanimetriche fills only the name and
            // the prog.
            lv_sez.Columns.Add("nome", diz.TrMsg("Nome"), 100, HorizontalAlignment.Center, 0);
            lv_sez.Columns.Add("prog", diz.TrMsg("Progressiva"), 100, HorizontalAlignment.Center,-1);
            lv_sez.Columns.Add("e_base", diz.TrMsg("Elemento base"), lv_sez.Width - 200 - 5, HorizontalAlignment.Center,-1);
            //
        }
        //
        // carica, se necessario, i tracciati nella combobox e la prima Sezione nel listbox. In questo modo
        // si velocizza la selezione del tracciato o della sezione.
        private void LoadTracciati()
        {
            // Cached path: the document's list is reused, the combo box is refilled from it and
            // the first alignment is selected.
            if (tracciatiALL.ContainsKey(dwg))
            {
                tracciati = tracciatiALL[dwg];
                // After Close the combo box is not cleared, so names are appended to the existing
                // items.
                if (tscb_tracciati != null && !justClosed)
                    tscb_tracciati.Items.Clear();
                foreach (ITracciato tr in tracciati.Values)
                {
                    DatoMgd d = new DatoMgd();
                    // The value read with key 22400 is the alignment name shown in the combo box;
                    // LoadTracciati also sorts by it.
                    tr.getDato(22400, d);
                    tscb_tracciati.Items.Add(d.stringa);
                }
                if (tscb_tracciati.Items.Count > 0)
                {
                    // Setting index 0 can raise SelectedIndexChanged. The direct call below makes
                    // sure the current alignment, its sections and the identification file are
                    // refreshed even when the index was already 0 and no event fires.
                    tscb_tracciati.SelectedIndex = 0;  // seleziono il primo della lista
                    //
                    Tscb_tracciati_SelectedIndexChanged(this, new EventArgs());
                }
                return;
            }
            // No cache entry: after Close the method stops here; otherwise the drawing is queried.
            if (tscb_tracciati != null && !justClosed)
                tscb_tracciati.Items.Clear();
            else
                return;
            //
            IEntityUtilsMgd geb = CADFactory.GetEntityUtils();
            // seleziono i tracciati presenti nel DB corrente
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // The -4 pairs wrap the two conditions in an OR group, so the "_X" selection over the
            // whole drawing picks entities that meet either condition.
            filter.Add(-4, "<or");
            filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
            filter.Add(5020, "CDTRACCIATO");
            filter.Add(-4, "or>");
            CADDatoArrayMgd selectionSet = new CADDatoArrayMgd();
            // A non-zero result counts as a successful selection. With zero, `tracciati` stays as
            // it was and nothing is cached for this document, so the next call queries again.
            int err = geb.SSGetEntity(selectionSet, "_X", null, null, filter, 10000);
            if (err != 0)
            {
                tracciati = new Dictionary<IEntityIDMgd, ITracciato>();
                ITracciatoFactoryMgd trf = ITracciatoFactoryMgd.getFactory(0);
                //
                // caricamento tracciati.....
                WaitWnd.WaitWndFun w1 = new WaitWnd.WaitWndFun(diz.TrMsg("Caricamento tracciati..."),
                        WaitWnd.GIF_TYPE.GIF_PUSH_LOGO, System.Drawing.Color.Azure, System.Drawing.Color.Black);
                // The wait window is shown only when more than three entities are selected, for
                // example four or more; the same test later closes it.
                if (selectionSet.GetCount() > 3)
                    w1.Show();
                // ordino i tracciati per numero
                SortedDictionary<string, ITracciato> sortedDict
                                = new SortedDictionary<string, ITracciato>();
                foreach (var v in selectionSet)
                {
                    // Each entity is loaded into a new alignment object; one that fails to load,
                    // or has the wrong type for this palette, is not added to the sorted list.
                    IEntityIDMgd id = ((CADDatoArrayMgd.CADDato)v).GetEntityID();
                    ITracciato tr = (ITracciato)trf.getTracciato(0);
                    int ret = tr.caricaDaId(id);
                    //
                    // chiave di ordinamento
                    DatoMgd dato = new DatoMgd();
                    tr.getDato(22400, dato);
                    //
                    if (ret != 0)  // _caricaId=0 se errore
                    {
                        // The road palette keeps type 2 and the rail palette keeps type 0; other
                        // types are skipped.
                        int tip = tr.getTipoTracciato();
                        // metto solo i tracciati "stradali" o "ferroviari" visto il tipo di palette visualizzata
                        if ((tip == 2 && !rail)
                            || (tip == 0 && rail))
                        {
                            // SortedDictionary orders the names with the default string comparer;
                            // a second alignment with the same name makes Add throw.
                            sortedDict.Add(dato.stringa, tr);
                        }
                        //
                    }
                }
                // inserisco i tracciati in ordine
                foreach (var item in sortedDict)
                {
                    // Entries are inserted in name order, so enumerating the dictionary gives them
                    // by name, which keeps the combo index and the dictionary position in step.
                    tracciati.Add(item.Value.getEntityID(), item.Value);
                }
                //
                tracciatiALL.Add(dwg, tracciati);  // associo la lista al DB corrente
                if (selectionSet.GetCount() > 3)
                    w1.Close();
                //
                // riempio la listbox coi nomi dei tracciati (hanno già stato ordinati) e filtro quelli di costruzione
                foreach (ITracciato tr in tracciati.Values)
                {
                    DatoMgd temp = new DatoMgd();
                    tr.getDato(22400, temp);
                    tscb_tracciati.Items.Add(temp.stringa);
                }
                //
                if (tscb_tracciati.Items.Count > 0)
                {
                    tscb_tracciati.SelectedIndex = 0;  // seleziono il primo della lista
                    //
                    Tscb_tracciati_SelectedIndexChanged(this, new EventArgs());
                }
                //
                if (!isFull)  // se sono in customizzazione clienti non faccio cambiare il tracciato corrente
                {
                    // In non-full mode only the fresh load disables the combo box, leaving the
                    // first alignment selected.
                    this.tscb_tracciati.Enabled = false;
                }
            }
        }
        //
        // libera la memoria del tracciati temporaneamente caricati
        private void LiberaTracciati()
        {
            // There is nothing to release before the first load.
            if (tracciati == null)
                return;
            foreach (ITracciato tr in tracciati.Values)
            {
                // Each alignment is released through liberaPtr before the dictionary is emptied.
                ICDObjectMgd co = (ICDObjectMgd)tr;
                co.liberaPtr();
            }
            tracciati.Clear();
            //
            // elimino il file col tracc. corrente
            try
            {
                // The identification file is removed together with the released alignments;
                // File.Delete does not fail on a missing file, and any other error is shown in a
                // message box.
                File.Delete(CurrentTrFile);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "CIVIL Design");
            }
        }
        //
        // inizializzazione CIVIL
        private bool IsInit()
        {
            // Guards the tree handler and the two project buttons.
            return CDProjectManager.IsCDInizializzato();
        }
        //
        // invio comando a Bricscad
        private void SendCommandLine(string msg)
        {
            // Commands go to the document stored in dwg, and nothing is sent when there is none;
            // the trailing newline in each string submits the command.
            if (dwg != null)
                dwg.SendStringToExecute(msg, true, false, false);
        }
        //
        private void WriteCurTrIdentification(IEntityIDMgd currId)
        {
            // Only the full palette writes the file.
            if (!isFull)
                return;
            if (currentTr != null)
            {
                string h = "";
                // The file gets three lines: the entity handle, the name (key 22400) and the value
                // read with key 22403.
                currId.GetAsciiHandle(ref h);
                string nome = "";
                string prog = "";
                // A StreamWriter opened on a path overwrites any previous file.
                StreamWriter sw = new StreamWriter(CurrentTrFile);
                if (sw != null)
                {
                    DatoMgd dato = new DatoMgd();
                    currentTr.getDato(22400, dato);
                    nome = dato.stringa;
                    dato = new DatoMgd();
                    currentTr.getDato(22403, dato);
                    prog = dato.stringa;

                    sw.WriteLine(h);
                    sw.WriteLine(nome);
                    sw.WriteLine(prog);
                    sw.Close();
                }
            }
        }
        //
        private void ZoomCurrentTr()
        {
            // Zooms only on a valid entity of the selected alignment.
            if (currentTr != null)
            {
                if (currentTrID != null && currentTrID.IsValid())
                {
                    Point3DMgd bottomLeft = new Point3DMgd();
                    Point3DMgd topRight = new Point3DMgd();
                    currentTrID.GetGeomExtents(out bottomLeft, out topRight);
                    // All-zero extents are taken as an alignment not yet displayed: the list is
                    // reloaded, the previous combo index restored, the Generale node selected and
                    // the zoom retried once.
                    if (bottomLeft.x == 0 && bottomLeft.y == 0 && topRight.x == 0 && topRight.y == 0)
                    {
                        // tracciato non ancora visualizzato: lo visualizzo
                        if (zoomRetry)
                            return;
                        indexPreZoom = tscb_tracciati.SelectedIndex;
                        UpdatePalletteRoad();
                        //
                        tscb_tracciati.SelectedIndex = indexPreZoom;
                        tv_commands.SelectedNode = tn_generale;
                        // zoomRetry stops the nested call from reloading a second time if the
                        // extents are still zero.
                        zoomRetry = true;
                        ZoomCurrentTr();
                        zoomRetry = false;
                        return;
                    }
                    //
                    IGeneralUtilsMgd g = CADFactory.GetGeneralUtils();
                    // The zoom window is typed as command input. InvariantCulture keeps a dot as
                    // the decimal separator because the comma separates x and y: (1234.5, 678)
                    // becomes "1234.5,678".
                    string msg = "_zoom\n_w\n";
                    msg += bottomLeft.x.ToString(CultureInfo.InvariantCulture) + "," + bottomLeft.y.ToString(CultureInfo.InvariantCulture) + "\n";
                    msg += topRight.x.ToString(CultureInfo.InvariantCulture) + "," + topRight.y.ToString(CultureInfo.InvariantCulture) + "\n";
                    g.SendToExecute(msg);
                    // The document is locked only around the selection of the alignment entity;
                    // afterwards the display is refreshed.
                    g.LockCurDoc(true);
                    currentTrID.Select();
                    g.LockCurDoc(false);
                    g.UpdateDisplay();
                }
            }
        }
        //
        private void AttivaOggetto(AMBIENTE ambiente, string nomeSezione = "")
        {
            // Nothing is done when the requested environment equals currentAmbiente.
            if (ambiente == currentAmbiente)
            {
                return; // l'oggetto che devo attivare è già attivo
            }
            // The plan and section branches load an object into this manager and release it with
            // liberaPtr after activating it.
            IGestioneOggettoMgd go = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory(4).getGestioneOggetto(0);
            if (ambiente == AMBIENTE.CD_PX) // PLANIMETRIA
            {
                // Plan: activates the WCS of the current alignment; without a valid id the
                // environment stays unchanged.
                if (currentTrID != null && currentTrID.IsValid())
                {
                    go.caricaDaId(currentTrID);
                    go.AttivaWCS();
                    currentAmbiente = AMBIENTE.CD_PX;
                    go.liberaPtr();
                }
            }
            else if (ambiente == AMBIENTE.CD_SE) // SEZIONI
            {
                // Sections: loads and activates the title block found for the combo's alignment
                // and, when one is given, the section name; with the default empty name, the first
                // matching block is used.
                IEntityIDMgd cartiglioSezId = GetFirstCartiglioSezione(nomeSezione);
                go.caricaDaId(cartiglioSezId);
                go.Attiva();
                currentAmbiente = AMBIENTE.CD_SE;
                go.liberaPtr();
            }
            else if (ambiente == AMBIENTE.CD_RR) // RAPP' (PROFILO)
            {
                if (currentTr != null)
                {
                    // estraggo e attivo il cartiglio della rappresentazione
                    IGestioneOggettoMgd cartRappr = currentTr.getCartiglioProfilo();
                    // Profile: the alignment's profile title block is activated when valid; when
                    // there is none, the state is set back to plan.
                    if (cartRappr != null)
                    {
                        if (cartRappr.isValido())
                        {
                            cartRappr.Attiva();
                        }
                        //
                        currentAmbiente = AMBIENTE.CD_RR;
                        cartRappr.liberaPtr();
                    }
                    else
                    {
                        currentAmbiente = AMBIENTE.CD_PX; // il profilo non c'è
                    }
                }
            }
        }
        //
        // Ritorna il primo dei cartigli delle sezioni inserite nel DB. Il primo sono quelle che identificano le sezioni
        // in base alla loro progressiva. Gli altri cartigli hanno valori dei parametri maggiori di 1 e servono ad
        // identificare le progressive degli allargamenti/condizioni al contorno.
        private IEntityIDMgd GetFirstCartiglioSezione(string nomeSez="")
        {
            IEntityIDMgd ret = null;
            if (currentTr != null)
            {
                // find all the blockRef "CD-SE*"
                string trName = tscb_tracciati.Text;
                IEntityUtilsMgd geb = CADFactory.GetEntityUtils();
                CADDatoArrayMgd filter = new CADDatoArrayMgd();
                // Selects the block references named CD-SE* across the whole drawing inside an AND
                // group.
                filter.Add(-4, "<and");
                filter.Add(5020, "INSERT");
                filter.Add(2, "CD-SE*");
                filter.Add(-4, "and>");
                CADDatoArrayMgd selectionSet = new CADDatoArrayMgd();
                int err = geb.SSGetEntity(selectionSet, "_X", null, null, filter, 10002);
                // A positive result means a selection was made; the loop scans from the last
                // element to the first.
                if (err > 0) // selezione effettuata
                {
                    //
                    for (int i = selectionSet.GetCount() - 1; i >= 0; i--)
                    {
                        ret = selectionSet[i].GetEntityID();
                        IBlockRefIDMgd br = ret as IBlockRefIDMgd;
                        CADDatoArrayMgd att_value = new CADDatoArrayMgd();
                        att_value.Add(1);
                        err = br.GetAttribute("OBJ1", att_value);
                        string nomeTrAttr = att_value[0].GetStringa();
                        // Without a section name, the first block found scanning backwards whose
                        // OBJ1 equals the combo text is returned; with a section name, OBJ2 must
                        // also equal it.
                        if (err > 0 && nomeSez == "")
                        {
                            if (nomeTrAttr == trName)
                            {
                                return ret;
                            }
                        }
                        else if (err > 0 && nomeSez != "")
                        {
                            att_value = new CADDatoArrayMgd();
                            att_value.Add(1);
                            err = br.GetAttribute("OBJ2", att_value);
                            if (err > 0)
                            {
                                string nomeSezAttr = att_value[0].GetStringa();
                                if (nomeTrAttr == trName && nomeSezAttr == nomeSez)
                                {
                                    return ret;
                                }
                            }
                        }
                    }
                }
            }
            // Null when there is no current alignment, no selection or no match.
            return null;
        }
        //
        // zoom su un oggetto
        private void ZoomOggetto(IEntityIDMgd id)
        {
            // Null, null-valued or invalid ids are ignored.
            if (id != null && !id.IsNull() && id.IsValid())
            {
                Point3DMgd bottomLeft = new Point3DMgd();
                Point3DMgd topRight = new Point3DMgd();
                id.GetGeomExtents(out bottomLeft, out topRight);
                // ingrandisco un po' l'area
                double deltaX = Math.Abs(bottomLeft.x - topRight.x);
                double deltaY = Math.Abs(bottomLeft.y - topRight.y);
                bottomLeft.x = bottomLeft.x - 0.10 * deltaX;
                bottomLeft.y = bottomLeft.y - 0.10 * deltaY;
                topRight.x = topRight.x + 0.10 * deltaX;
                topRight.y = topRight.y + 0.10 * deltaY;
                //
                IGeneralUtilsMgd g = CADFactory.GetGeneralUtils();
                string msg = "_zoom\n_w\n";
                msg += bottomLeft.x.ToString(CultureInfo.InvariantCulture) + "," + bottomLeft.y.ToString(CultureInfo.InvariantCulture) + "\n";
                msg += topRight.x.ToString(CultureInfo.InvariantCulture) + "," + topRight.y.ToString(CultureInfo.InvariantCulture) + "\n";
                // Unlike ZoomCurrentTr, nothing is selected here and the display is not refreshed
                // explicitly.
                g.SendToExecute(msg);
            }
        }
        // trova la linea di una sezione planimetrica
        private IEntityIDMgd FindSezPlanimetrica(string _nomeSez, string _nomeTrac)
        {
            IEntityIDMgd ret = null;
            // trovo la sezione planimetrica
            IEntityUtilsMgd geb = CADFactory.GetEntityUtils();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // Candidates are LINE entities that carry xdata under this application name, searched
            // across the whole drawing.
            filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
            filter.Add(5020, "LINE");
            CADDatoArrayMgd selectionSet = new CADDatoArrayMgd();
            int err = geb.SSGetEntity(selectionSet, "_X", null, null, filter, 10000);
            if (err > 0)
            {
                foreach (var v in selectionSet)
                {
                    IEntityIDMgd lineId = ((CADDatoArrayMgd.CADDato)v).GetEntityID();
                    CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                    // Only xdata with more than five items is examined: item 1 must be the integer
                    // 200, item 2 the alignment name and item 4 the section name.
                    if (lineId.GetXData("CD-CIVIL_DESIGN-CD-PD", xdata) > 0 && xdata.GetCount() > 5)
                    {
                        string nomeTr = xdata[2].GetStringa();
                        string nomeSez = xdata[4].GetStringa();
                        if (xdata[1].GetIntero() == 200 && nomeSez == _nomeSez && nomeTr == _nomeTrac)
                        {
                            // The first matching line is returned; null comes back when none
                            // matches or the selection fails.
                            return lineId;
                        }
                    }
                }
            }
            return ret;
        }
        // carica nella listview le sezioni planimetriche del tracciato corrente (nome, progressiva)
        private void LoadSezioniPlanimetriche()
        {
            // The list is cleared first, so it stays empty when no alignment is selected or
            // loading fails.
            lv_sez.Items.Clear();
            if (currentTr == null)
                return;
            // The previous sections object is released before a new one is allocated and
            // initialised.
            if (currentSez != null)
                currentSez.liberaPtr();
            currentSez = (ISezioniMgd)Quatania.CDEngineeringMix.CDEngineeringFactory.allocaICDObject((int)ICDObjectMgd.CdInterfaceTypes.CDINTERFACE_SEZIONITR);
            currentSez.Inizializza((int)Quatania.CDEngineeringMix.CDIdEntita.CDIDENT_SEZIONITR);
            // A zero result leaves the list empty.
            if (currentTr.caricaSezioniPlanimetriche(currentSez) == 0)
                return;
            foreach (var m in currentSez.getSezioniGroup())
            {
                ICDObjectMgd sez = ((Quatania.CDFoundationMix.Group.IGroupMember)m).getContenuto();
                DatoMgd nome = new DatoMgd();
                sez.getDato((int)CDObjectDataKeyMgd.DATA_SECTION_NAME, nome);
                DatoMgd prog = new DatoMgd();
                sez.getDato((int)CDObjectDataKeyMgd.DATA_SECTION_PROG, prog);
                // Each row shows image 0 of imgListView; Nome holds the name and Progressiva the
                // value with three decimals in the current culture, for example 1234.5 as
                // 1,234.500 under en-US.
                ListViewItem item = new ListViewItem(nome.stringa, 0);
                item.SubItems.Add(prog.reale.ToString("N3"));
                lv_sez.Items.Add(item);
            }
        }
        #endregion
    }
}
