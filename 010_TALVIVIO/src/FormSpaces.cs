/*
 * Presents a road/rail project's spatial breakdown in one tree (tvTrac) and lets the user assign
 * the drawing's 3D objects to its spaces. The spaces are the longitudinal spaces of each
 * alignment, the lateral and vertical secondary spaces, and the bridge and marine-facility spaces
 * with their parts. Objects assigned to none of these are listed under the site node. Selecting a
 * node fills the lower panel (list view or text box) or opens the lateral/vertical editor, and
 * most handlers act on tr_current, the selected node. Context menus and drag-and-drop reassign
 * objects by changing fields on the shared Obj3D entries and writing them back to their CAD
 * entities while the document is locked. Editor changes are committed in BeforeSelect, and an OK
 * close writes the secondary spaces and interference data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Quatania.CDBIM_Objects;
using Quatania.CDTranslatorMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDFoundationMix;

namespace TALVIVIO
{
    /// <summary>
    /// Form per la gestione spaziale degli oggetti aventi una traccia guida (Spazi longitudinali)
    /// Gestione spaziale degli oggetti secondari (spazi laterali e verticali)
    /// </summary>
    public class FormSpaces : Form
    {
        /// <summary>
        /// Culture used to format the start and end progressive values with "N3" in the list view.
        /// </summary>
        CultureInfo             ci = CultureInfo.CurrentCulture;
        /// <summary>
        /// Starts as "ITA". FormSpaces_Load switches it to "ENG", which picks the English help
        /// texts and hides the Italian-only type descriptions.
        /// </summary>
        string                  lingua = "ITA";
        /// <summary>
        /// Translation dictionary. TrMsg is used as the key lookup for every visible string,
        /// including the designer texts.
        /// </summary>
        IDizionarioMgd          diz;
        /// <summary>
        /// Alignments passed in. InitTree builds one CDFacility per entry, and FormSpaces_Closing
        /// calls liberaPtr on each, so they must not be used after the form has closed.
        /// </summary>
        List<ITracciato>        tracciati;
        /// <summary>
        /// BIM layer names listed in the layer tree every time a lateral or vertical space is
        /// opened.
        /// </summary>
        List<string>            bimLays;
        /// <summary>
        /// Shared 3D object collection. Handlers change its entries in place, and some CadUtility
        /// calls receive it by ref and may change the list itself.
        /// </summary>
        Objects3D               objs;
        /// <summary>
        /// Secondary spaces. The lateral/vertical type nodes are tagged with its entries, so editor
        /// changes land here directly and are written out on an OK close.
        /// </summary>
        CDSecondarySpaces       cdss;

        /// <summary>
        /// Fixed group nodes are created by InitTree; the rail nodes stay null when isFull is
        /// false. Levels that the handlers rely on: tr_assi 0; longitudinal/lateral/vertical 1;
        /// road/rail groups 2; alignments and lateral/vertical types 3; longitudinal spaces 4.
        /// Bridge and marine roots are 0, their spaces 1 and parts 2, and site objects 1.
        /// </summary>
        TreeNode                tr_assi, tr_longitudinal, tr_lateral, tr_vertical, 
                                tr_road_long, tr_rail_long, 
                                tr_road_lat, tr_road_vert,
                                tr_rail_lat, tr_rail_vert, 
                                tr_current, tr_bridge, tr_marine, tr_site, rootLayers;

        /// <summary>
        /// Object picker shown in the left half of the lateral/vertical editor. Its checked ids are
        /// copied into cdse_current in TvTrac_BeforeSelect.
        /// </summary>
        UC_TreeObj              uc_obj;
        /// <summary>
        /// Secondary element whose objects and layers are currently shown in the editor.
        /// </summary>
        CDSecondaryElement      cdse_current;
        /// <summary>
        /// Read-only info box. It shares the sp2.Panel2 slot with lvlong, and AfterSelect clears
        /// that slot before adding one of the two.
        /// </summary>
        RichTextBox             rtb = new RichTextBox();
        /// <summary>
        /// Holds a single documentation entry. It is attached to rtb only while a bridge or marine
        /// part node is selected, and AfterSelect detaches it otherwise.
        /// </summary>
        ContextMenuStrip        cmsRtb = new ContextMenuStrip();

        /// <summary>
        /// Italian help texts shown for group nodes. The _E strings below are used instead whenever
        /// lingua is not "ITA".
        /// </summary>
        string  infoLong = " - Per aggiungere o eliminare gli spazi longitudinali va utilizzato il comando \"Assi tracciati -> Planimetria di progetto controllata\\Modello 3D\".\n\n" +
                             "- Per accedere alle funzioni disponibili usare il tasto destro del mouse.\n\n" +
                             "- Per spostare gli oggetti da uno spazio longitudinale ad un altro utilizzare il Drag&Drop.\n\n" +
                             "- Sui nodi STRADE e FERROVIE -> CRTL + Click chiude i nodi, SHIFT + Click li espande.";
        string  infoOtherSpaces = "Per aggiungere, rinominare o eliminare uno spazio usare il tasto destro del mouse.\n\n" +
                                  "- Per aggiugere oggetti 3D allo spazio usare il tasto destro sul tipo di spazio desiderato.\n\n" +
                                  "- Se allo spazio non vengono aggiunti oggetti, esso sarà automaticamente eliminato all'uscita del comando.";
        string  infoLatVert = "- Gli spazi laterali o verticali vengono definiti in base al tipo di oggetto e ai layer.\n\n" +
                              "Essi vengono definiti come sottoinsiemi degli spazi longitudinali";
        string infoSite = "Qui vengono riportati gli oggetti 3D che non appartengono ad uno spazio specifico.\n\n" +
                                  "- Per accedere alle funzioni disponibili per il singolo oggetto usare tasto destro mouse sull'desiderato.\n\n" +
                                  "- Per spostare un oggetto all'interno di un spazio longitudinale utilizzare il Drag&Drop.";

        string  infoLong_E = " - To add or delete longitudinal spaces you have to use the command \"Alignments -> Planimetria di progetto controllata\\Modello 3D\".\n\n" +
                             "- To access functions use mouse right button.\n\n" +
                             "- To move objects from a space to another use Drag&Drop.\n\n" +
                             "- On ROADS and RAILWAYS nodes -> CRTL + Click closes nodes, SHIFT + Click expands nodes.";
        string  infoOtherSpaces_E = "To add, raname or delete a space use the mouse right button.\n\n" +
                                  "- To add 3D objects to the space use the mouse right butto on the desired space\n\n" +
                                  "- A space without 3D objects will be deleted on command closing.";
        string  infoLatVert_E = "- Laterral or verttical spaces are defined based on the kind of object ad layer.\n\n" +
                              "They are defined as subsets of the longitudinal spaces";
        string infoSite_E = "Here are shown the 3D objects that do not belong to a specific space.\n\n" +
                                  "- To access object function use mouse right butto on deisred object.\n\n" +
                                  "- To move an object into a longitudinal space use Drag&Drop.";

        /// <summary>
        /// One facility per alignment, in tracciati order, including alignments that have no
        /// longitudinal spaces and therefore no tree node. Read by the interference dialogs and by
        /// the write on closing.
        /// </summary>
        List<CDFacility>        Facilities = new List<CDFacility>();

        //Valori booleani
        public bool Reload;

        /// <summary>
        /// Full file name of the document, captured on load and reset to empty in
        /// FormSpaces_Closing.
        /// </summary>
        private string curDoc = "";
        public string GetCurDoc() { return curDoc; }

        /// <summary>
        /// Temporary entity returned by ZoomLongitudinalSpace to outline a range. It is erased on
        /// the next mouse press in the tree, or on closing.
        /// </summary>
        IEntityIDMgd tempZoomId;

        /// <summary>
        /// Site nodes picked in multiselect mode and painted yellow. A drop onto a space moves all
        /// of them together with the dragged node.
        /// </summary>
        List<TreeNode>  SiteSelectedNodes = new List<TreeNode>();

        /// <summary>
        /// Documentation pages opened by rtbInfo_Click for bridge and marine part nodes.
        /// </summary>
        string infoLinkBridgePart = "https://ifc43-docs.standards.buildingsmart.org/IFC/RELEASE/IFC4x3/HTML/lexical/IfcBridgePartTypeEnum.htm";
        string infoLinkMarinePart = "https://ifc43-docs.standards.buildingsmart.org/IFC/RELEASE/IFC4x3/HTML/lexical/IfcMarinePartTypeEnum.htm";

        // Layer BIM off
        List<string> layBIM_Off = new List<string>();
        /// <summary>
        /// Fore color that marks a node whose objects are hidden. Tsmi_OnOff_Click compares against
        /// it to choose the direction, so it must stay distinct from the Black and Red used for
        /// visible nodes.
        /// </summary>
        Color colorOff = Color.LightGray;

        /// <summary>
        /// When false, only roads are shown and none of the rail group nodes are created.
        /// </summary>
        bool    isFull;
        #region Costruttori
        /// <summary>
        /// Wires all handlers after InitTree has run, so the selection InitTree makes does not
        /// reach TvTrac_AfterSelect.
        /// </summary>
        public FormSpaces(IDizionarioMgd _diz, List<ITracciato> _tracciati, List<string> _bimLays, Objects3D _objs, CDSecondarySpaces _cdss, bool full)
        {
            // Must run first, because every designer control used below is null until it does.
            InitializeComponent();
            diz = _diz;
            tracciati = _tracciati;
            bimLays = _bimLays;
            objs = _objs;
            cdss = _cdss;
            isFull = full;

            // Designer texts are used as dictionary keys, so translation must happen once, before
            // any handler sets its own texts.
            TraduciStringhe();
            this.Height = 650;

            // Imposto lview
            
            lvlong.Columns.Add(diz.TrMsg("Dato"), 100, HorizontalAlignment.Left);
            // The value column takes the list width minus 105, leaving the 100-pixel label column
            // plus a margin. FormSpaces_SizeChanged reapplies the same formula.
            lvlong.Columns.Add(diz.TrMsg("Valore"), lvlong.Width - 105, HorizontalAlignment.Right);
            lvlong.HeaderStyle = ColumnHeaderStyle.None;
            lvlong.FullRowSelect = true;
            lvlong.HideSelection = true;
            // Standard activation by default. Lvlong_ItemMouseHover switches to one-click only
            // while the pointer is over the interference row.
            lvlong.Activation = ItemActivation.Standard;

            // Imposto rtb
            rtb.ForeColor = Color.Blue;
            rtb.Dock = DockStyle.Fill;
            rtb.ReadOnly = true;
            rtb.Text = "";
            cmsRtb.ShowImageMargin = false;
            // The Click handler is attached to the item returned by Items.Add.
            cmsRtb.Items.Add(diz.TrMsg("Documentazione")).Click += new EventHandler(rtbInfo_Click);

            // Imposto uc Ogetti e spazio secondario
            gbLatVert.Text = "";

            // Imposto tvLay
            tvLay.CheckBoxes = true;
            // The layer root is created once here; InitSecondarySpace only replaces its children.
            rootLayers = tvLay.Nodes.Add("layers", "LAYERS", -1, -1);

            // Builds every node and selects the first alignment. Because AfterSelect is not wired
            // yet, InitTree sets tr_current itself.
            InitTree();

            // Recupera layer BIM_OFF
            CadUtility.GetLayersBIM_Off(ref layBIM_Off);

            // Imposto uso controllo treeview SelObj
            uc_obj = new UC_TreeObj("", true, true, true);
            // The picker fills the left panel of spLatVert; tvLay sits in the right one.
            uc_obj.Dock = DockStyle.Fill;
            uc_obj.NodeClickCallBack = new UC_TreeObj.NodeClickDelegate(UC_tvObj_Click);
            uc_obj.KeyDownCallBack = new UC_TreeObj.KeyDownDelegate(UC_tvObj_KeyDown);
            spLatVert.Panel1.Controls.Add(uc_obj);

            //Click funzioni

            Load += new EventHandler(FormSpaces_Load);
            // Closing does the saving and cleanup; Closed handles the reload restart that follows.
            FormClosing += new FormClosingEventHandler(FormSpaces_Closing);
            FormClosed += new FormClosedEventHandler(FormSpaces_FormClosed);
            this.SizeChanged += new EventHandler(FormSpaces_SizeChanged);
            HelpButtonClicked += new CancelEventHandler(b_help_click);

            // treeView
            tvTrac.AfterSelect += new TreeViewEventHandler(TvTrac_AfterSelect);
            tvTrac.BeforeSelect += new TreeViewCancelEventHandler(TvTrac_BeforeSelect);
            tvTrac.MouseDown += new MouseEventHandler(TvTrac_MouseDown);
            tvTrac.NodeMouseClick += new TreeNodeMouseClickEventHandler(TvTrac_NodeMouseClick);
            tvTrac.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(TvTrac_NodeMouseDbClick);
            tvTrac.ItemDrag += new ItemDragEventHandler(TvTrac_ItemDrag);
            tvTrac.DragEnter += new DragEventHandler(TvTrac_DragEnter);
            tvTrac.DragDrop += new DragEventHandler(TvTrac_DragDrop);

            // tsmi tvTrac
            tsmi_addObjs3D.Click += new EventHandler(Tsmi_AddObjs3D_Click);
            tsmi_removeObj3D.Click += new EventHandler(Tsmi_RemoveObjs3D_Click);
            tsmi_rename.Click += new EventHandler(Tsmi_RanameLongitudinalSpace_Click);
            tsmi_zoom3Dobjs.Click += new EventHandler(Tsmi_Zoom_Click);
            tsmi_zoom_longSpace.Click += new EventHandler(Tsmi_Zoom_Click);
            tsmi_JoinObj3D.Click += new EventHandler(Tsmi_JoinObj3DByLsName_Click);
            tsmi_OnOff.Click += new EventHandler(Tsmi_OnOff_Click);

            //btns
            b_close.Click += new EventHandler(B_close_Click);

            //tvLay
            tvLay.NodeMouseClick += new TreeNodeMouseClickEventHandler(TvLay_TreeNodeMouseClick);
            tvLay.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(TvLay_TreeNodeMouseClick);

            // tsmi lay
            tsmi_AddLayer.Click += new EventHandler(Tsmi_AddLayer_Click);

            // tsmi others
            tsmi_other_add.Click += new EventHandler(Tsmi_other_add_click);
            tsmi_other_rinomina.Click += new EventHandler(Tsmi_other_rinomina_click);
            tsmi_other_elimina.Click += new EventHandler(Tsmi_other_elimina_click);
            tsmi_other_zoom.Click += new EventHandler(Tsmi_other_zoom_click);

            // tsmi_site
            tsmi_site_zoom.Click += new EventHandler(Tsmi_site_zoom_clik);
            tsmi_site_multiselect.CheckedChanged += new EventHandler(Tsmi_site_multiselect_checked);
            tsmi_site_selectAll.Click += new EventHandler(Tsmi_site_SelectAll_Click);

            // Reload closes with OK, so changes are saved before the command restarts.
            b_Reload.Click += new EventHandler(reload_click);
            b_Reload.Visible = true;

            // Together these two handlers make the sixth list row behave like a link that opens
            // the interference dialog.
            lvlong.ItemMouseHover += Lvlong_ItemMouseHover;
            lvlong.ItemActivate += Lvlong_ItemActivate;
        }
        #endregion
        #region Funzioni generiche FormSpaces
        /// <summary>
        /// Traduzione stringhe statiche del form
        /// </summary>
        void TraduciStringhe()
        {
            // Each text is replaced by its translation, including the menu items of all four
            // context menus.
            Text = diz.TrMsg(Text);
            b_Reload.Text = diz.TrMsg(b_Reload.Text);
            b_close.Text = diz.TrMsg(b_close.Text);
            foreach (ToolStripItem tsmi in cms_lay.Items) tsmi.Text = diz.TrMsg(tsmi.Text);
            foreach (ToolStripItem tsmi in cms_other.Items) tsmi.Text = diz.TrMsg(tsmi.Text);
            foreach (ToolStripItem tsmi in cms_site.Items) tsmi.Text = diz.TrMsg(tsmi.Text);
            foreach (ToolStripItem tsmi in cms_trac.Items) tsmi.Text = diz.TrMsg(tsmi.Text);
        }

        /// <summary>
        /// Quando chiudo il form, se è stato richiesto il ricaricamento, riavvio il comando.
        /// </summary>
        private void FormSpaces_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reload is set only by reload_click, so a normal close or ForceClose ends the
            // command.
            if (Reload)
            {
                Hide();
                Program.ReStartCDSpace();
            }
        }

        // Logica di attiviazione celle del tvLongitudinal
        private void Lvlong_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Row 5 is the "Interferenza" row, the sixth item added by AfterSelect for a
            // longitudinal space. Only that row opens on a single click.
            if (e.Item.Index == 5)
            {
                lvlong.Activation = ItemActivation.OneClick;
                return;
            }
            lvlong.Activation = ItemActivation.Standard;
        }
        private void Lvlong_ItemActivate(object sender, EventArgs e)
        {
            // Any other activated row is ignored.
            if (lvlong.SelectedItems[0].Index != 5)
                return;

            // The interference row exists only for level-4 nodes, so the parent is the alignment
            // and the tag is the space.
            CDFacility tr = (CDFacility)tr_current.Parent.Tag;
            CDLongitudinalSpace ls = (CDLongitudinalSpace)tr_current.Tag;
            // The dialog is placed just right of the row: the row's top-left in screen coordinates
            // plus its width. For example, a row at (0,80) that is 200 wide gives X+200.
            Point p = lvlong.SelectedItems[0].Position;
            int w = lvlong.SelectedItems[0].Bounds.Width;
            Point fp = lvlong.PointToScreen(p);
            fp.X += w;

            // Intersections and roundabouts interfere with other alignments. The list holds the
            // names of every facility except this space's own.
            if (ls.Spacetype == "INTERSECTION" || ls.Spacetype == "ROUNDABOUT")
            {
                // Recupero trac incrociati
                List<string> facName = Facilities.Where(t => t != tr).Select(u => u.NomeTrac).ToList();
                // Internal names are kept in the same order as the display names, so the dialog
                // can pair them by index.
                List<string> facIntName = Facilities.Where(t => t != tr).Select(u => u.NomeInternoTrac).ToList();
                // A blank first entry gives the dialog an empty choice.
                facName.Insert(0, "");
                facIntName.Insert(0, "");
                FormSpacesInterfere frmSp = new FormSpacesInterfere(diz, facName, facIntName, ls);
                frmSp.StartPosition = FormStartPosition.Manual;
                frmSp.Location = fp;
                frmSp.ShowDialog();
            }
            else if( ls.Spacetype == "ROADSEGMENT" || ls.Spacetype == "PLAINTRACKSUPERSTRUCTURE")
            {
                // Road and track segments interfere with bridges. The names come from the bridge
                // space nodes currently in the tree.
                List<string> bridges = new List<string>();
                bridges.Add("");
                foreach (TreeNode t in tr_bridge.Nodes) bridges.Add(t.Text);
                FormSpacesInterfere frmSp = new FormSpacesInterfere(diz, bridges, null, ls);
                frmSp.StartPosition = FormStartPosition.Manual;
                frmSp.Location = fp;
                frmSp.ShowDialog();
            }
            else if (ls.Spacetype == "RAILWAYCROSSING")
            {
                // Recupero tracce di strade con level crossing
                List<List<CDLongitudinalSpace>> lcs = Facilities.Where(t => t != tr).Select(u => u.LongitudinalSpaces.Where(v => v.Spacetype == "LEVELCROSSING").ToList()).ToList();
                // Railway crossings pair with the level-crossing spaces of other facilities. All
                // such space names are flattened into one list after a blank entry.
                List<string> levelCrossing = new List<string>();
                levelCrossing.Add("");
                lcs.ForEach(t => t.ForEach(u => levelCrossing.Add(u.Name)));
                FormSpacesInterfere frmSp = new FormSpacesInterfere(diz, levelCrossing, null, ls);
                frmSp.StartPosition = FormStartPosition.Manual;
                frmSp.Location = fp;
                frmSp.ShowDialog();
            }

        }

        /// <summary>
        /// Pulsante chiudi
        /// </summary>
        void B_close_Click(object sender, EventArgs e)
        {
            // OK makes FormSpaces_Closing save the data.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Quando carico il form prendo il documento attuale
        /// </summary>
        void FormSpaces_Load(object sender, EventArgs e)
        {
            // Restore node fonts
            foreach (TreeNode tn in tvTrac.Nodes) tn.Text = tn.Text;

            // Reads the CAD document name and the language setting.
            curDoc = CDProjectManager.Utils().GetCurDocFullFileName();
            // Only the start of Language.set is checked: anything not beginning with "ENG" keeps
            // Italian.
            string pf = File.ReadAllText(CDProjectManager.Utils().GetCDPath() + "Language.set");
            if (pf.StartsWith("ENG")) lingua = "ENG";
        }

        /// <summary>
        /// Prima della chiusura, salvare tutte le modifiche e pulire le memorie
        /// </summary>
        void FormSpaces_Closing(object sender, FormClosingEventArgs e)
        {
            // Saving happens only on OK; ForceClose's Cancel skips it but still runs the cleanup
            // below. Selecting tr_lateral first fires TvTrac_BeforeSelect, which commits any
            // pending lateral/vertical edit into cdss before the write.
            if (DialogResult == DialogResult.OK)
            {
                // Carico in spazi laterali dovuti al change index
                tvTrac.SelectedNode = tr_lateral;

                // Write data
                CdSpacesManager.WriteSecondarySpaces(cdss);

                // Scrivo I dati ad intersezioni ed attraversamenti
                foreach (ITracciato tract in tracciati)
                {
                    // Each alignment is matched to its facility by comparing the string read with
                    // getDato(22403) to NomeInternoTrac. The first match is written and the search
                    // stops.
                    DatoMgd nomeInternoTrac = new DatoMgd();
                    tract.getDato(22403, nomeInternoTrac);
                    foreach (CDFacility t in Facilities)
                    {
                        if (nomeInternoTrac.stringa == t.NomeInternoTrac)
                        {
                            CadUtility.UpdateInterferenceData(tract, t);
                            break;
                        }
                    }
                }
            }

            // Chiudo flyover
            if (tempZoomId != null && tempZoomId.IsValid())
            {
                // The temporary outline is erased while the document is locked, then the display
                // is refreshed.
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                CADFactory.GetEntityUtils().EraseEntity(tempZoomId);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                CADFactory.GetGeneralUtils().UpdateDisplay();
            }

            // Shows every 3D object again, undoing any hiding done through the On/Off menu.
            CadUtility.SetVisibility(objs.Objs3D, true);
            
            // Ripristino colori na via o ferrovia
            foreach (TreeNode arte in tr_road_long.Nodes)
            {
                // Resets the node colors to the visible state: alignments black, spaces red.
                arte.ForeColor = Color.Black;
                foreach (TreeNode spazio in arte.Nodes) spazio.ForeColor = Color.Red;
            }
            // The rail group exists only when isFull is true.
            if( tr_rail_long != null && tr_rail_long.Nodes != null )
            {
                foreach (TreeNode arte in tr_rail_long.Nodes)
                {
                    arte.ForeColor = Color.Black;
                    foreach (TreeNode spazio in arte.Nodes) spazio.ForeColor = Color.Red;
                }
            }

            // Liberra puntatori memoria
            tracciati.ForEach(t => t.liberaPtr());
            // GetCurDoc returns an empty string from here on.
            curDoc = "";
        }

        /// <summary>
        /// Quando ridimensiono il form, dinamicizzo la ListView
        /// </summary>
        void FormSpaces_SizeChanged(object sender, EventArgs e)
        {
            // Same width formula as in the constructor.
            lvlong.Columns[1].Width = lvlong.Width - 105;
        }
        #endregion
        #region Funzioni treeview tvTrac
        /// <summary>
        /// Quando seleziono un nodo visualizzo le info a seconda del tipo di oggetto
        /// </summary>
        void TvTrac_AfterSelect(object sender, EventArgs e)
        {
            // Each selection starts from an empty panel and no rtb menu; the branches below refill
            // them.
            tr_current = tvTrac.SelectedNode;
            lvlong.Items.Clear();
            sp2.Panel2.Controls.Clear();
            rtb.Text = "";
            rtb.ContextMenuStrip = null;

            // A lateral or vertical type node, at level 3 under tr_lateral or tr_vertical. The
            // form widens to 830 to show the editor, and ft is 0 for the road group and 1 for the
            // rail group.
            if (tr_current.Level == 3 && (tr_current.Parent.Parent == tr_lateral || tr_current.Parent.Parent == tr_vertical))
            {
                Width = 830;
                sp1.Panel2Collapsed = false;
                FacilityType ft = 0;
                if (tr_current.Parent == tr_rail_lat || tr_current.Parent == tr_rail_vert) ft = (FacilityType)1;
                string lav = tr_current.Parent.Parent == tr_lateral ? "LATERAL" : "VERTICAL";

                // Type descriptions are shown only in Italian. Otherwise the lower panel is
                // collapsed.
                if (lingua == "ITA")
                {
                    string ps, po;
                    ps = po = "";
                    CDSpaceDescriptor.GetTypeDescription(ft, lav, tr_current.Text, ref ps, ref po);
                    rtb.Text = ps + "\n\n" + po;
                    sp2.Panel2.Controls.Add(rtb);
                }
                else sp2.Panel2Collapsed = true;
                // Loads the element's objects and layers into the editor.
                InitSecondarySpace();
            }
            else if (tr_current.Parent != tr_site)
            {
                // Any other node, except a site object, narrows the form to 340 and hides the
                // editor. Site objects keep the current layout.
                Width = 340;
                sp1.Panel2Collapsed = true;
                sp2.Panel2Collapsed = false;
                lvlong.Columns[1].Width = Width - 125;
            }

            // The branches are tested in order and the first match wins. For example, a level-3
            // node under tr_longitudinal is an alignment.
            if (tr_current == tr_assi)
            {
                sp2.Panel2Collapsed = true;
            }
            else if (tr_current.Level == 3 && tr_current.Parent.Parent == tr_longitudinal)
            {
                sp2.Panel2.Controls.Add(lvlong);
                CDFacility cdf = (CDFacility)tr_current.Tag;
                lvlong.Items.Add(diz.TrMsg("Nome tracciato")).SubItems.Add(cdf.NomeTrac);
                lvlong.Items.Add(diz.TrMsg("Prog. iniziale [m]")).SubItems.Add(cdf.ProgI.ToString("N3", ci));
                lvlong.Items.Add(diz.TrMsg("Prog. finale [m]")).SubItems.Add(cdf.ProgF.ToString("N3", ci));
                // Counts the objects whose internal alignment name matches this facility.
                lvlong.Items.Add(diz.TrMsg("N° oggetti 3D")).SubItems.Add(GetAligmentObjectsCount(cdf.NomeInternoTrac).ToString());
            }
            else if (tr_current.Level == 4)
            {
                sp2.Panel2.Controls.Add(lvlong);
                CDFacility cdf = (CDFacility)tr_current.Parent.Tag;
                CDLongitudinalSpace cdls = (CDLongitudinalSpace)tr_current.Tag;
                lvlong.Items.Add(diz.TrMsg("Nome spazio")).SubItems.Add(cdls.Name);
                lvlong.Items.Add(diz.TrMsg("Tipo spazio")).SubItems.Add(cdls.Spacetype);
                lvlong.Items.Add(diz.TrMsg("Prog. iniziale [m]")).SubItems.Add(cdls.ProgI.ToString("N3", ci));
                lvlong.Items.Add(diz.TrMsg("Prog. finale [m]")).SubItems.Add(cdls.ProgF.ToString("N3", ci));
                ListViewItem count = lvlong.Items.Add(diz.TrMsg("N° oggetti 3D"));
                // Counts only the objects with this space name on this alignment; a same-named
                // space on another alignment is not counted.
                int c = GetLongitudinalSpaceObjectsCount(cdls, cdf.NomeInternoTrac);
                count.SubItems.Add(c.ToString());
                // The interference value is drawn blue on light gray. UseItemStyleForSubItems is
                // set to false so that these subitem colors are actually used.
                ListViewItem inter = lvlong.Items.Add(diz.TrMsg("Interferenza")); inter.SubItems.Add("...", Color.Blue, Color.LightGray, lvlong.Font); inter.UseItemStyleForSubItems = false;
            }
            else if (tr_current == tr_longitudinal || tr_current.Parent == tr_longitudinal)
            {
                // Group nodes show only help text, chosen by language.
                rtb.Text = lingua == "ITA" ? infoLong : infoLong_E;
                sp2.Panel2.Controls.Add(rtb);
            }
            else if (tr_current == tr_lateral || tr_current == tr_vertical || tr_current.Parent == tr_lateral || tr_current.Parent == tr_vertical)
            {
                rtb.Text = lingua == "ITA" ? infoLatVert : infoLatVert_E;
                sp2.Panel2.Controls.Add(rtb);
            }
            else if (tr_current == tr_bridge || tr_current == tr_marine)
            {
                rtb.Text = lingua == "ITA" ? infoOtherSpaces : infoOtherSpaces_E;
                sp2.Panel2.Controls.Add(rtb);
            }
            else if (tr_current == tr_site)
            {
                rtb.Text = lingua == "ITA" ? infoSite : infoSite_E;
                sp2.Panel2.Controls.Add(rtb);
            }
            else if( tr_current.Parent == tr_bridge )
            {
                // A bridge space's Tag holds its type string, set in InitTree,
                // Tsmi_other_add_click or Tsmi_other_rinomina_click, and it can be null.
                if (tr_current.Tag != null)
                    rtb.Text += diz.TrMsg("Tipo ponte = ") + (string)tr_current.Tag + "\n\n";
                // Counts by space kind and space name; the empty part type means every part is
                // included.
                rtb.Text += diz.TrMsg("N° Oggetti 3D = ") + GetOtherSpaceObjectsCount(CDOtherSpace.BRIDGE, tr_current.Text, "");
                sp2.Panel2.Controls.Add(rtb);
            }
            else if( tr_current.Parent == tr_marine )
            {
                if (tr_current.Tag != null)
                    rtb.Text += diz.TrMsg("Tipo Infr. marittima = ") + (string)tr_current.Tag + "\n\n";
                rtb.Text += diz.TrMsg("N° Oggetti 3D = ") + GetOtherSpaceObjectsCount(CDOtherSpace.MARINEFACILITY, tr_current.Text, "");
                sp2.Panel2.Controls.Add(rtb);
            }
            else if( tr_current.Level == 2 && tr_current.Parent.Parent == tr_bridge)
            { 
                // Bridge part nodes: Italian shows the description and attaches the documentation
                // menu; English shows only the part name.
                if (lingua == "ITA")
                {
                    rtb.ContextMenuStrip = cmsRtb;
                    string ps, po;
                    ps = po = "";
                    CDSpaceDescriptor.GetTypeDescription((FacilityType)2, "", tr_current.Text, ref ps, ref po);
                    rtb.Text = ps + "\n\n" + diz.TrMsg("Tasto destro mouse per specifiche tecniche") +"\n\n";
                }
                else
                {
                    rtb.Text += tr_current.Text + "\n\nRight mouse click for specifications\n\n";
                }
                // Counts the objects of this part within its parent bridge.
                rtb.Text += diz.TrMsg("N° Oggetti 3D = ") + GetOtherSpaceObjectsCount(CDOtherSpace.BRIDGE, tr_current.Parent.Text, tr_current.Text);
                sp2.Panel2.Controls.Add(rtb);
            }
            else if (tr_current.Level == 2 && tr_current.Parent.Parent == tr_marine)
            {
                // Marine part nodes always attach the documentation menu and show the description,
                // regardless of language.
                rtb.ContextMenuStrip = cmsRtb;
                string ps, po;
                ps = po = "";
                CDSpaceDescriptor.GetTypeDescription((FacilityType)3, "", tr_current.Text, ref ps, ref po);
                rtb.Text = ps + "\n\n" + diz.TrMsg("Tasto destro mouse per specifiche tecniche") + "\n\n";
                rtb.Text += diz.TrMsg("N° Oggetti 3D = ") + GetOtherSpaceObjectsCount(CDOtherSpace.MARINEFACILITY, tr_current.Parent.Text, tr_current.Text);
                sp2.Panel2.Controls.Add(rtb);
            }
            else if (tr_current.Parent == tr_site)
            {
                // Site objects have no info panel. In multiselect mode each selection toggles the
                // node in or out of SiteSelectedNodes.
                sp2.Panel2Collapsed = true;

                // Selezione multipla
                if (tsmi_site_multiselect.Checked)
                {
                    // Selecting an already picked node removes it and clears its highlight.
                    if (!SiteSelectedNodes.Contains(tr_current))
                    {
                        tr_current.BackColor = Color.Yellow;
                        SiteSelectedNodes.Add(tr_current);
                    }
                    else
                    {
                        tr_current.BackColor = Color.Transparent;
                        SiteSelectedNodes.Remove(tr_current);
                    }
                }
            }
        }

        /// <summary>
        /// Quando clicco col tasto destro prima di visualizzare il contextmenu cambio le tsmi visisbili
        /// </summary>
        void TvTrac_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu is chosen from tr_current; a right press first selects the node under the
            // pointer. Clearing it first means the early returns (no node selected yet, or a group
            // node) and unmatched nodes open no menu.
            tvTrac.ContextMenuStrip = null;
            // Any press in the tree erases the last range outline, so an outline lasts only until
            // the next click.
            if (tempZoomId != null && tempZoomId.IsValid())
            {
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                CADFactory.GetEntityUtils().EraseEntity(tempZoomId);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                CADFactory.GetGeneralUtils().UpdateDisplay();
                tempZoomId = null;
            }

            if (e.Button == MouseButtons.Right)
            {
                // Selecting the node under the pointer fires AfterSelect, which updates tr_current
                // before the menu is chosen.
                TreeNode clicked = tvTrac.GetNodeAt(e.X, e.Y);
                if (clicked != null) tvTrac.SelectedNode = clicked;
                if (tr_current == null) return;
                // The separator is shown by default and hidden only for the longitudinal root.
                tss_trac.Visible = true;
                // The longitudinal root offers only the removal of objects from all spaces.
                if (tr_current == tr_longitudinal)      // Nodo tracciato non selezionabile
                {
                    tvTrac.ContextMenuStrip = cms_trac;
                    tsmi_addObjs3D.Visible = false;
                    tsmi_removeObj3D.Visible = true;
                    tsmi_JoinObj3D.Visible = false;
                    tsmi_rename.Visible = false;
                    tsmi_zoom3Dobjs.Visible = false;
                    tsmi_zoom_longSpace.Visible = false;
                    tsmi_OnOff.Visible = false;
                    tss_trac.Visible = false;
                }
                else
                    if (tr_current.Level == 4)      // Nodo LongitudinalSpace
                {
                    // Menu for a longitudinal space: add, join, rename, both zooms and visibility.
                    // The visibility icon shows the current state through colorOff.
                    tvTrac.ContextMenuStrip = cms_trac;
                    tsmi_addObjs3D.Visible = true;
                    tsmi_removeObj3D.Visible = false;
                    tsmi_JoinObj3D.Visible = true;
                    tsmi_rename.Visible = true;
                    tsmi_zoom3Dobjs.Visible = true;
                    tsmi_zoom_longSpace.Visible = true;
                    tsmi_zoom_longSpace.Text = diz.TrMsg("Individua spazio longitudinale");
                    tsmi_zoom_longSpace.ShortcutKeyDisplayString = "Left DB Click";
                    tsmi_OnOff.Visible = true;
                    // A node painted colorOff means its objects are hidden, so the icon shows
                    // "off".
                    tsmi_OnOff.Image = tr_current.ForeColor == colorOff ? Properties.Resources.off : Properties.Resources.on;
                }
                else
                    if (tr_current == tr_assi ||
                    tr_current == tr_lateral || tr_current == tr_vertical || tr_current == tr_site) return;
                else
                    if (tr_current.Parent == tr_site)       // Menu contestuale spazio sito
                {
                    // Menu for a single site object.
                    tvTrac.ContextMenuStrip = cms_site;
                }
                else
                    if (tr_current == tr_bridge || tr_current?.Parent == tr_bridge || tr_current?.Parent?.Parent == tr_bridge)
                {
                    // Bridge menus have three levels: the root adds a space, a space is edited,
                    // deleted or zoomed, and a part receives or loses objects.
                    tvTrac.ContextMenuStrip = cms_other;
                    if (tr_current == tr_bridge)
                    {
                        tsmi_other_add.Text = diz.TrMsg("Aggiungi ponte");
                        tsmi_other_add.Visible = true;
                        tsmi_other_rinomina.Visible = false;
                        tsmi_other_elimina.Visible = false;
                        tsmi_other_zoom.Visible = false;
                    }
                    else if (tr_current.Parent == tr_bridge)
                    {
                        tsmi_other_add.Visible = false;
                        tsmi_other_rinomina.Text = diz.TrMsg("Edita ponte");
                        tsmi_other_rinomina.Visible = true;
                        tsmi_other_elimina.Text = diz.TrMsg("Elimina ponte");
                        tsmi_other_elimina.Visible = true;
                        tsmi_other_zoom.Visible = true;
                    }
                    else if (tr_current.Parent.Parent == tr_bridge)
                    {
                        tsmi_other_add.Text = diz.TrMsg("Aggiungi Oggetti 3D a questo sapzio");
                        tsmi_other_add.Visible = true;
                        tsmi_other_rinomina.Visible = false;
                        tsmi_other_elimina.Text = diz.TrMsg("Rimuovi Oggetti 3D da questo spazio");
                        tsmi_other_elimina.Visible = true;
                        tsmi_other_zoom.Visible = true;
                    }
                }
                else
                    if (tr_current == tr_marine || tr_current?.Parent == tr_marine || tr_current?.Parent?.Parent == tr_marine)
                {
                    // Marine menus mirror the bridge ones, one level each.
                    tvTrac.ContextMenuStrip = cms_other;
                    if (tr_current == tr_marine)
                    {
                        tsmi_other_add.Text = diz.TrMsg("Aggiungi Infr. marittima");
                        tsmi_other_add.Visible = true;
                        tsmi_other_rinomina.Visible = false;
                        tsmi_other_elimina.Visible = false;
                        tsmi_other_zoom.Visible = false;
                    }
                    else if (tr_current.Parent == tr_marine)
                    {
                        tsmi_other_add.Visible = false;
                        tsmi_other_rinomina.Text = diz.TrMsg("Modifica Infr. marittima");
                        tsmi_other_rinomina.Visible = true;
                        tsmi_other_elimina.Text = diz.TrMsg("Elimina Infr. marittima");
                        tsmi_other_elimina.Visible = true;
                        tsmi_other_zoom.Visible = true;
                    }
                    else if (tr_current.Parent.Parent == tr_marine)
                    {
                        tsmi_other_add.Text = diz.TrMsg("Aggiungi Oggetti 3D a questo spazio");
                        tsmi_other_add.Visible = true;
                        tsmi_other_rinomina.Visible = false;
                        tsmi_other_elimina.Text = diz.TrMsg("Rimuovi Oggetti 3D da questo spazio");
                        tsmi_other_elimina.Visible = true;
                        tsmi_other_zoom.Visible = true;
                    }
                }   //tsmi_other
                else
                    if (tr_current.Parent == tr_road_long || tr_current.Parent == tr_rail_long)  // Nodo tracciati
                {
                    // Alignment nodes get only "find alignment" and visibility. The shared zoom
                    // item's text and shortcut hint are rewritten here, so the level-4 branch
                    // restores them.
                    tvTrac.ContextMenuStrip = cms_trac;
                    tsmi_addObjs3D.Visible = false;
                    tsmi_removeObj3D.Visible = false;
                    tsmi_JoinObj3D.Visible = false;
                    tsmi_rename.Visible = false;
                    tsmi_zoom3Dobjs.Visible = false;
                    tsmi_zoom_longSpace.Visible = true;
                    tsmi_zoom_longSpace.Text = diz.TrMsg("Individua tracciato");
                    tsmi_zoom_longSpace.ShortcutKeyDisplayString = "";
                    tsmi_OnOff.Visible = true;
                    tsmi_OnOff.Image = tr_current.ForeColor == colorOff ? Properties.Resources.off : Properties.Resources.on;
                }   //tv tracciati
            }   //right mouse
        }

        // Logica espande nodi
        void TvTrac_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // ModifierKeys must equal the key exactly, so Ctrl+Shift does nothing. Only the spaces
            // under the clicked alignment are collapsed or expanded.
            if (e.Node.Parent == tr_longitudinal && Control.ModifierKeys == Keys.Control)
                foreach (TreeNode tn in e.Node.Nodes) tn.Collapse(false);
            else if (e.Node.Parent == tr_longitudinal && Control.ModifierKeys == Keys.Shift)
                foreach (TreeNode tn in e.Node.Nodes) tn.ExpandAll();
        }

        // Logica doppioclick: su nodo longitudinal -> zoom spazio selezionato | con tasto Ctrl -> zoom oggetti 3d dello spazio
        void TvTrac_NodeMouseDbClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // On a space, a plain double-click outlines its range and Ctrl+double-click zooms to
            // its objects. The menu item passed as sender picks the branch in Tsmi_Zoom_Click.
            if (e.Node.Level == 4)
            {
                if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None) Tsmi_Zoom_Click(tsmi_zoom_longSpace, new EventArgs());
                else if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control) Tsmi_Zoom_Click(tsmi_zoom3Dobjs, new EventArgs());
            }
            else if (e.Node.Parent == tr_site && e.Button == MouseButtons.Left)
                Tsmi_site_zoom_clik(tsmi_site_zoom, new EventArgs());
        }

        // Aggiungere oggetti a singolo spazio longitudinale
        void Tsmi_AddObjs3D_Click(object sender, EventArgs e)
        {
            // Errore nei nodi padre/figlio
            CDFacility cdf = (CDFacility)tr_current.Parent.Tag;
            // Reached only from the level-4 menu, so the parent tag is the facility.
            CDLongitudinalSpace cdm = (CDLongitudinalSpace)tr_current.Tag;
            if (cdf == null || cdm == null) return;

            // Pulsanti vari per il comando per la grafica
            CadUtility._EnableMainWindow(true);
            // Enables and focuses the main CAD window so the user can pick objects while the form
            // is open.
            CadUtility._SetActiveMainWindow();
            CadUtility._SetFocusMainWindow();

            // Select objects
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            // The picked objects are given this alignment's internal name and this space name.
            // objs is passed by ref and may change.
            CadUtility.DefineObjects3DLongitudinalSpace(diz.TrMsg("\nSelezionare gli oggetti 3D...\n"), cdf.NomeInternoTrac, cdm.Name, ref objs);
            CADFactory.GetGeneralUtils().LockCurDoc(false);

            // Selecting the longitudinal root refreshes the panel, and the site list is rebuilt
            // because assigned objects leave it.
            tvTrac.SelectedNode = tr_longitudinal;
            LoadSiteElements();
        }

        // Rimuovere oggetti dallo spazio longitudinale
        void Tsmi_RemoveObjs3D_Click(object sender, EventArgs e)
        {
            // Pulsanti vari per il comando per la grafica
            CadUtility._EnableMainWindow(true);
            CadUtility._SetActiveMainWindow();
            CadUtility._SetFocusMainWindow();

            // Select objects
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            // Empty names detach the picked objects from any longitudinal space, so after the
            // rebuild they appear under the site node.
            CadUtility.DefineObjects3DLongitudinalSpace(diz.TrMsg("\nSelezionare gli oggetti 3D...\n"), "", "", ref objs);
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            LoadSiteElements();
        }

        // Spsota gli oggetti da altri trac con stesso nome spazio
        void Tsmi_JoinObj3DByLsName_Click(object sender, EventArgs e)
        {
            // Re-tags objects that carry this space name on other alignments. For example, with
            // "LS_1" selected on internal name "A1", objects with space "LS_1" and internal name
            // "B1" become ("A1", "LS_1").
            if (tr_current.Level != 4) return;
            if (MessageBox.Show(null, diz.TrMsg("Procedere allo spostamento?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            string name = tr_current.Text;
            string nomeinterno = (tr_current.Parent.Tag as CDFacility).NomeInternoTrac;

            // The space name is taken from the node text, which InitTree sets equal to the space
            // name.
            var objsdiffsamename = objs.Objs3D.Where(t => t.LongitudinalSpace == name && t.NomeInteroTrac != nomeinterno);

            CADFactory.GetGeneralUtils().LockCurDoc(true);
            foreach (Obj3D o in objsdiffsamename)
            {
                o.LongitudinalSpace = name;
                o.NomeInteroTrac = nomeinterno;
                CadUtility.SetEntityObject3DData(o, o.EntId);
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);

            // Selecting the alignment refreshes its object count.
            tvTrac.SelectedNode = tr_current.Parent;
        }

        // Rinomina spazio longitudinale
        void Tsmi_RanameLongitudinalSpace_Click(object sender, EventArgs e)
        {
            // Renames a space. The new name must be unique among its sibling spaces, and it is
            // then applied to the facility's space list, the node text, the objects and the
            // alignment data.
            FormAsk fa = new FormAsk(diz.TrMsg("Rinomina spazio"), diz.TrMsg("Nuovo nome"));
            CDLongitudinalSpace cdls = (CDLongitudinalSpace)tr_current.Tag;
            if (cdls != null)
            {
                fa.setAskText(cdls.Name);
                if (fa.ShowDialog() == DialogResult.OK)
                {
                    string vecchio = cdls.Name;
                    string nuovo = fa.getAskText();
                    // An unchanged name does nothing.
                    if (nuovo != cdls.Name)
                    {
                        foreach (TreeNode t in tr_current.Parent.Nodes)
                        {
                            if (t != tr_current)
                            {
                                if (((CDLongitudinalSpace)t.Tag).Name == nuovo)
                                {
                                    MessageBox.Show(null, diz.TrMsg("Nome già esistente!"), "CIVIL Design");
                                    return;
                                }
                            }
                        }

                        CDFacility cdf = (CDFacility)tr_current.Parent.Tag;
                        // Renames every facility entry with the old name; the sibling check above
                        // keeps names unique.
                        cdf.LongitudinalSpaces.ForEach(t => { if (t.Name == vecchio) t.Name = nuovo; });
                        tr_current.Text = nuovo;
                        // Finds the alignment whose getDato(22403) string equals the facility's
                        // internal name.
                        foreach (ITracciato t in tracciati)
                        {
                            DatoMgd dMgd = new DatoMgd();
                            t.getDato(22403, dMgd);
                            if (dMgd.stringa == cdf.NomeInternoTrac)
                            {
                                // Only objects on this alignment are renamed; a same-named space
                                // on another alignment is untouched.
                                List<Obj3D> lso = objs.Objs3D.Where(k => k.LongitudinalSpace == vecchio && k.NomeInteroTrac == dMgd.stringa).ToList();
                                lso.ForEach(n => { n.LongitudinalSpace = nuovo; });
                                CadUtility.ChangeLongitudinalSpaceName(t, lso, nuovo, vecchio);
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Mostra/nasconde oggetti 3d dello spazio
        void Tsmi_OnOff_Click(object sender, EventArgs e)
        {
            // colorOff means the objects are hidden, so the click shows them; otherwise it hides
            // them.
            if (tr_current.ForeColor == colorOff) SpaceObj3DVisibility(true);
            else SpaceObj3DVisibility(false);
        }
        void SpaceObj3DVisibility(bool on)
        {
            // On an alignment, all its objects change and every child space is recolored,
            // including spaces that were hidden one by one. On a space, only the objects with that
            // node text on that alignment change.
            if (tr_current.Parent == tr_road_long || tr_current.Parent == tr_rail_long)  // Nodo tracciati
            {
                CDFacility cdf = (CDFacility)tr_current.Tag;
                CadUtility.SetVisibility(objs.Objs3D.Where(t => t.NomeInteroTrac == cdf.NomeInternoTrac).ToList(), on);
                tr_current.ForeColor = on ? Color.Black : colorOff;
                foreach (TreeNode tn in tr_current.Nodes) tn.ForeColor = on ? Color.Red : colorOff;
            }
            else
            {
                CDFacility cdf = (CDFacility)tr_current.Parent.Tag;
                CadUtility.SetVisibility(objs.Objs3D.Where(t => t.NomeInteroTrac == cdf.NomeInternoTrac && t.LongitudinalSpace == tr_current.Text).ToList(), on);
                tr_current.ForeColor = on ? Color.Red : colorOff;
            }
        }

        // Logica centra oggetti
        void Tsmi_Zoom_Click(object sender, EventArgs e)
        {
            // Zooming needs the alignment object, found through the same getDato(22403) match as
            // elsewhere.
            if (tr_current.Level == 4)
            {
                CDFacility cdf = (CDFacility)tr_current.Parent.Tag;
                CDLongitudinalSpace ls = (CDLongitudinalSpace)tr_current.Tag;

                if (cdf != null && ls != null)
                {
                    foreach (ITracciato tract in tracciati)
                    {
                        DatoMgd nomeInternoTrac = new DatoMgd();
                        tract.getDato(22403, nomeInternoTrac);

                        if (nomeInternoTrac.stringa == cdf.NomeInternoTrac)
                        {
                            // Zooms to the bounding box of the space's objects, or reports that it
                            // has none.
                            if (sender == tsmi_zoom3Dobjs)
                            {
                                List<Obj3D> selObjObj = objs.Objs3D.Where(t => t.LongitudinalSpace == ls.Name && t.NomeInteroTrac == cdf.NomeInternoTrac).ToList();
                                if (selObjObj.Count > 0)
                                    CadUtility.Zoom3DObjectsBox(selObjObj, "_c", true);
                                else
                                    MessageBox.Show(null, diz.TrMsg("Lo spazio non contiene oggetti!"), "CIVIL Desing");
                            }
                            else if (sender == tsmi_zoom_longSpace)
                                tempZoomId = CadUtility.ZoomLongitudinalSpace(tract, ls.ProgI, ls.ProgF);
                            // Stops at the first matching alignment.
                            break;
                        }
                    }
                }
            }
            else if (tr_current.Parent == tr_road_long || tr_current.Parent == tr_rail_long)  // Nodo tracciati
            {
                // An alignment node always outlines its whole range: the start and end values are
                // read with getDato(22153) and getDato(22154) and passed as the range bounds.
                CDFacility cdf = (CDFacility)tr_current.Tag;
                if (cdf != null)
                {
                    foreach (ITracciato tract in tracciati)
                    {
                        DatoMgd nomeInternoTrac = new DatoMgd();
                        tract.getDato(22403, nomeInternoTrac);

                        if (nomeInternoTrac.stringa == cdf.NomeInternoTrac && sender == tsmi_zoom_longSpace)
                        {
                            double pki, pkf;
                            DatoMgd d = new DatoMgd();
                            tract.getDato(22153, d); pki = d.reale;
                            d = new DatoMgd();
                            tract.getDato(22154, d); pkf = d.reale;
                            tempZoomId = CadUtility.ZoomLongitudinalSpace(tract, pki, pkf);
                        }
                    }
                }
            }
        }
        #endregion
        #region Funzioni treeview tvTrac - Appendice
        /// <summary>
        /// Carica i progetti nel treeview a seconda della tipologia di gestione spaziale
        /// </summary>
        void InitTree()
        {
            // Keeps the selection visible while focus is in the CAD window, and enables dropping
            // for drag-and-drop.
            tvTrac.HideSelection = false;
            tvTrac.AllowDrop = true;
            // The root title shows whether rail is included.
            if (isFull)
                tr_assi = tvTrac.Nodes.Add("assi", diz.TrMsg("STRADE e FERROVIE"), -1, -1);
            else
                tr_assi = tvTrac.Nodes.Add("assi", diz.TrMsg("STRADE"), -1, -1);

            // The longitudinal branch is built first; lateral and vertical follow after the
            // alignments are loaded.
            tr_assi.NodeFont = new Font(Font.FontFamily, 10, FontStyle.Bold);
            tr_longitudinal = tr_assi.Nodes.Add("longitudinal", diz.TrMsg("LONGITUDINALE"), -1, -1);
            tr_road_long = tr_longitudinal.Nodes.Add("roads", diz.TrMsg("STRADE"), -1, -1);
            tr_road_long.ForeColor = Color.Blue;
            if (isFull)
            {
                tr_rail_long = tr_longitudinal.Nodes.Add("railways", diz.TrMsg("FERROVIE"), -1, -1);
                tr_rail_long.ForeColor = Color.Blue;
            }

            tr_lateral = tr_assi.Nodes.Add("lateral", diz.TrMsg("LATERALE"), -1, -1);
            tr_vertical = tr_assi.Nodes.Add("vertical", diz.TrMsg("VERTICALE"), -1, -1);

            tr_bridge = tvTrac.Nodes.Add( "bridge", diz.TrMsg("PONTI"), -1, -1 );
            tr_bridge.NodeFont = new Font(Font.FontFamily, 10, FontStyle.Bold);

            tr_marine = tvTrac.Nodes.Add( "marine", diz.TrMsg("INFR. MARITTIME"), -1, -1 );
            tr_marine.NodeFont = new Font(Font.FontFamily, 10, FontStyle.Bold);

            tr_site = tvTrac.Nodes.Add("site", diz.TrMsg("SITO"), -1, -1);
            tr_site.NodeFont = new Font(Font.FontFamily, 10, FontStyle.Bold);

            // Carica tracciati e spazi longitudinali
            Facilities.Clear();
            // Every alignment yields a facility. Those with no longitudinal spaces get no tree
            // node.
            foreach (ITracciato t in tracciati)
            {
                CDFacility cdf = CdSpacesManager.GetFacilityFromAlignment(t);
                Facilities.Add(cdf);
                if (cdf.LongitudinalSpaces.Count == 0) continue;

                TreeNode nodeTr = null;
                // TipoTrac 2 goes under the road group; any other type goes under the rail group
                // only when isFull is true.
                if (cdf.TipoTrac == 2)
                    nodeTr = tr_road_long.Nodes.Add(cdf.NomeTrac, cdf.NomeTrac, -1, -1);
                else if (isFull)
                    nodeTr = tr_rail_long.Nodes.Add(cdf.NomeTrac, cdf.NomeTrac, -1, -1);
                nodeTr.Tag = cdf;
                // Each space node uses the space name as its key, the name from
                // GetLongitudinalTreeName as its text and the space as its Tag, and is drawn red.
                cdf.LongitudinalSpaces.ForEach(u => { TreeNode nodeLs = nodeTr.Nodes.Add(u.Name, GetLongitudinalTreeName(u), -1, -1); nodeLs.Tag = u; nodeLs.ForeColor = Color.Red; });
            }

            // Initial selection is the first road alignment, otherwise the first rail one.
            // tr_current is set by hand because AfterSelect is not wired yet.
            if (tr_road_long.Nodes.Count > 0)
            {
                tvTrac.SelectedNode = tr_road_long.Nodes[0];
                tr_current = tvTrac.SelectedNode;
            }
            else if (isFull && tr_rail_long.Nodes.Count > 0)
            {
                tvTrac.SelectedNode = tr_rail_long.Nodes[0];
                tr_current = tvTrac.SelectedNode;
            }


            // Elementi secondari da CSV
            tr_road_lat = tr_lateral.Nodes.Add("lateral_road", diz.TrMsg("STRADE"), -1, -1);
            tr_road_lat.ForeColor = Color.Blue;
            if (isFull)
            {
                tr_rail_lat = tr_lateral.Nodes.Add("lateral_rail", diz.TrMsg("FERROVIE"), -1, -1);
                tr_rail_lat.ForeColor = Color.Blue;
            }

            tr_road_vert = tr_vertical.Nodes.Add("vert_road", diz.TrMsg("STRADE"), -1, -1);
            tr_road_vert.ForeColor = Color.Blue;
            if (isFull)
            {
                tr_rail_vert = tr_vertical.Nodes.Add("vert_rail", diz.TrMsg("FERROVIE"), -1, -1);
                tr_rail_vert.ForeColor = Color.Blue;
            }

            // Each type node is tagged with the matching cdss entry, so editor changes apply to
            // cdss directly.
            CDLateralSpaces.GetRoadSpaceTypes().ForEach(t => tr_road_lat.Nodes.Add(t).Tag = cdss.Laterals.RoadSpaces[t]);
            if (isFull)
                CDLateralSpaces.GetRailSpaceTypes().ForEach(t => tr_rail_lat.Nodes.Add(t).Tag = cdss.Laterals.RailSpaces[t]);

            CDVerticalSpaces.GetRoadSpaceTypes().ForEach(t => tr_road_vert.Nodes.Add(t).Tag = cdss.Verticals.RoadSpaces[t]);
            if (isFull)
                CDVerticalSpaces.GetRailSpaceTypes().ForEach(t => tr_rail_vert.Nodes.Add(t).Tag = cdss.Verticals.RailSpaces[t]);

            // Carico spazi ponti e infrastrutture marittime
            foreach (var t in GetOtherSpaces())
            {
                // Bridge and marine spaces are rebuilt from the objects' decomposition strings.
                // Each part node's tag is the usage type at the same index.
                if (t.Space == CDOtherSpace.BRIDGE)
                {
                    TreeNode nodebrSpace = tr_bridge.Nodes.Add(t.SpaceName);
                    nodebrSpace.Tag = t.SpaceType;
                    List<string> strPt = t.GetPartTypes();
                    for (int i = 0; i < strPt.Count; i++) nodebrSpace.Nodes.Add(strPt[i]).Tag = t.GetUsageType(i);
                }
                else if (t.Space == CDOtherSpace.MARINEFACILITY)
                {
                    TreeNode nodebrSpace = tr_marine.Nodes.Add(t.SpaceName);
                    nodebrSpace.Tag = t.SpaceType;
                    List<string> strPt = t.GetPartTypes();
                    for (int i = 0; i < strPt.Count; i++) nodebrSpace.Nodes.Add(strPt[i]).Tag = t.GetUsageType(i);
                }
            }

            // The site list needs tr_site, so it is filled after all other branches.
            LoadSiteElements();
            tr_longitudinal.ExpandAll();
            tr_lateral.Expand();
            tr_vertical.Expand();
            tr_bridge.Expand();
            tr_marine.Expand();
        }

        /// <summary>
        /// Builds a single space "LS_1" covering the facility's whole range: ROADSEGMENT when
        /// TipoTrac is 2, otherwise PLAINTRACKSUPERSTRUCTURE.
        /// </summary>
        void CreateDefaultFacility(ref CDFacility cdf)
        {
            // Crea spazio longitudinale da tutto il trac
            CDLongitudinalSpace cdls = new CDLongitudinalSpace();
            cdls.Name = "LS_1";
            cdls.ProgI = cdf.ProgI;
            cdls.ProgF = cdf.ProgF;
            if (cdf.TipoTrac == 2)
                cdls.Spacetype = "ROADSEGMENT";
            else
                cdls.Spacetype = "PLAINTRACKSUPERSTRUCTURE";
            cdf.LongitudinalSpaces.Add(cdls);
        }

        /// <summary>
        /// Ottiene stringa visualizzata nel tvTrac
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        string GetLongitudinalTreeName(CDLongitudinalSpace ls)
        {
            // Node text equals the space name, and handlers that read tr_current.Text as a space
            // name rely on this.
            return ls.Name;
        }

        /// <summary>
        /// Ottiene il numero di oggetti appartenenti al tracciato
        /// </summary>
        /// <param name="nomeInterno"></param>
        /// <returns></returns>
        int GetAligmentObjectsCount(string nomeInterno)
        {
            // Counts the objects whose internal alignment name equals nomeInterno.
            return objs.Objs3D.Where(t => t.NomeInteroTrac == nomeInterno).Count();
        }

        /// <summary>
        /// Ottiene il numero di oggetti appartenenti allo spazio avendo modificato l'asse della classe
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="nomeInternoTrac"></param>
        /// <returns></returns>
        int GetLongitudinalSpaceObjectsCount(CDLongitudinalSpace ls, string nomeInternoTrac)
        {
            // Both the space name and the alignment must match, because names repeat across
            // alignments.
            return objs.Objs3D.Where(t => t.LongitudinalSpace == ls.Name && t.NomeInteroTrac == nomeInternoTrac).Count();
        }

        /// <summary>
        /// Logica drag&drop -> Longitudinal Space -> Longitudinal Space, Longitudinal Sapce -> Mouse (Sito)
        /// </summary>
        void TvTrac_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only longitudinal spaces and site objects can be dragged. The test is made on
            // tr_current, while e.Item is what travels in the drag data.
            if (e.Button == MouseButtons.Left)
            {
                if (tr_current.Level == 4 && tr_current.Tag is CDLongitudinalSpace)
                    DoDragDrop(e.Item, DragDropEffects.Move);
                else if (tr_current.Parent == tr_site)
                    DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }
        void TvTrac_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source offers; the drop handler does the validation.
            e.Effect = e.AllowedEffect;
        }
        void TvTrac_DragDrop(object sender, DragEventArgs e)
        {
            // Ricerco nodo
            Point targetPoint = tvTrac.PointToClient(new Point(e.X, e.Y));
            // Valid targets are a level-4 space, a level-2 node or the site root; any other target
            // is refused.
            TreeNode targetNode = tvTrac.GetNodeAt(targetPoint);

            // Il nodo di destinazione deve essere uno spazio longitudinale
            if (targetNode == null || (targetNode.Level != 4 && targetNode.Level != 2 && targetNode != tr_site))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Ricerco nodesource
            TreeNode nodeDragged = (TreeNode)e.Data.GetData(typeof(TreeNode));

            // Caso spazio long -> spazio long
            if (nodeDragged.Level == 4 && targetNode.Level == 4)
            {
                // Space to space: every object of the dragged space moves to the target's
                // alignment and space name after confirmation.
                CDFacility targetFacility = targetNode.Parent.Tag as CDFacility;
                CDLongitudinalSpace targetLS = targetNode.Tag as CDLongitudinalSpace;

                CDFacility facDragged = nodeDragged.Parent.Tag as CDFacility;
                CDLongitudinalSpace lsDragged = nodeDragged.Tag as CDLongitudinalSpace;

                if (MessageBox.Show(null, diz.TrMsg("Spostare gli oggetti in questo spazio?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // The list is materialized first, because the loop changes the very fields the
                // filter tests.
                var objsindraggedspace = objs.Objs3D.Where(t => t.LongitudinalSpace == lsDragged.Name && t.NomeInteroTrac == facDragged.NomeInternoTrac).ToList();


                // Pulsanti vari per il comando per la grafica
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                foreach (Obj3D o in objsindraggedspace)
                {
                    o.NomeInteroTrac = targetFacility.NomeInternoTrac;
                    o.LongitudinalSpace = targetLS.Name;
                    CadUtility.SetEntityObject3DData(o, o.EntId);
                }
                CADFactory.GetGeneralUtils().LockCurDoc(false);

                tvTrac.SelectedNode = targetNode;
            }

            // Caso spazio long -> sito
            else if (targetNode == tr_site && nodeDragged.Parent.Level == 3)
            {
                // Space to site: the Parent.Level check limits this case to longitudinal spaces.
                // Both fields are cleared, so the objects become site objects.
                CDFacility facDragged = nodeDragged.Parent.Tag as CDFacility;
                CDLongitudinalSpace lsDragged = nodeDragged.Tag as CDLongitudinalSpace;

                if (MessageBox.Show(null, diz.TrMsg("Spostare gli oggetti fuori dallo spazio longitudinale?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                var objsindraggedspace = objs.Objs3D.Where(t => t.LongitudinalSpace == lsDragged.Name && t.NomeInteroTrac == facDragged.NomeInternoTrac).ToList();
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                foreach (Obj3D o in objsindraggedspace)
                {
                    o.NomeInteroTrac = "";
                    o.LongitudinalSpace = "";
                    CadUtility.SetEntityObject3DData(o, o.EntId);
                }
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                LoadSiteElements();
                tvTrac.SelectedNode = targetNode;
            }

            // Caso sito -> spazio longitudinale
            else if (nodeDragged.Parent == tr_site && targetNode.Level == 4)
            {
                // Site to space: the dragged object moves first, then every other picked node.
                // Each moved node leaves the site branch.
                CDFacility targetFacility = targetNode.Parent.Tag as CDFacility;
                CDLongitudinalSpace targetLS = targetNode.Tag as CDLongitudinalSpace;

                string message = diz.TrMsg("Spostare l'oggetto in questo spazio?");
                if (SiteSelectedNodes.Count > 0) message = diz.TrMsg("Spostare gli oggetti selezionati in questo spazio?");

                if (MessageBox.Show(null, message, "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                Obj3D o = nodeDragged.Tag as Obj3D;
                o.NomeInteroTrac = targetFacility.NomeInternoTrac;
                o.LongitudinalSpace = targetLS.Name;
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                CadUtility.SetEntityObject3DData(o, o.EntId);
                // Without multiselect only the dragged object moves.
                if (SiteSelectedNodes.Count > 0)
                {
                    foreach (TreeNode t in SiteSelectedNodes)
                    {
                        if (t != nodeDragged)
                        {
                            Obj3D oo = (Obj3D)t.Tag;
                            oo.NomeInteroTrac = targetFacility.NomeInternoTrac;
                            oo.LongitudinalSpace = targetLS.Name;
                            CadUtility.SetEntityObject3DData(oo, oo.EntId);
                            tr_site.Nodes.Remove(t);
                        }
                    }
                }
                tr_site.Nodes.Remove(nodeDragged);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                // Selection state is reset and multiselect is turned off after the move.
                SiteSelectedNodes.Clear();
                foreach (TreeNode t in tr_site.Nodes) t.BackColor = Color.Transparent;
                tsmi_site_multiselect.Checked = false;
                tvTrac.SelectedNode = targetNode;
            }

            // Caso sito -> spazio other
            else if (nodeDragged.Parent == tr_site && targetNode.Level == 2)
            {
                // Level 2 also matches the road/rail group nodes, so only bridge or marine parts
                // are accepted here.
                if (targetNode.Parent.Parent != tr_bridge && targetNode.Parent.Parent != tr_marine)
                    return;

                string message = diz.TrMsg("Spostare l'oggetto in questo spazio?");
                if (SiteSelectedNodes.Count > 0) message = diz.TrMsg("Spostare gli oggetti selezionati in questo spazio?");

                if (MessageBox.Show(null, message, "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // The definition combines the space kind, space name, space type tag, part name
                // and part usage tag. Null tags become empty strings.
                CDOtherSpace cdos = new CDOtherSpace(targetNode.Parent.Parent == tr_bridge ? CDOtherSpace.BRIDGE : CDOtherSpace.MARINEFACILITY, targetNode.Parent.Text, targetNode.Parent.Tag != null ? targetNode.Parent.Tag.ToString() : "", targetNode.Text, targetNode.Tag != null ? targetNode.Tag.ToString() : "");
                Obj3D o = nodeDragged.Tag as Obj3D;
                // Only the decomposition string changes; longitudinal fields stay as they are, and
                // a non-empty string keeps the object out of the site list.
                o.OtherSpaceDecomposition = cdos.GetStringDefinition();
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                CadUtility.SetEntityObject3DData(o, o.EntId);

                if (SiteSelectedNodes.Count > 0)
                {
                    foreach (TreeNode t in SiteSelectedNodes)
                    {
                        if (t != nodeDragged)
                        {
                            Obj3D oo = (Obj3D)t.Tag;
                            oo.OtherSpaceDecomposition = cdos.GetStringDefinition();
                            CadUtility.SetEntityObject3DData(oo, oo.EntId);
                            tr_site.Nodes.Remove(t);
                        }
                    }
                }
                tr_site.Nodes.Remove(nodeDragged);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                SiteSelectedNodes.Clear();
                foreach (TreeNode t in tr_site.Nodes) t.BackColor = Color.Transparent;
                tsmi_site_multiselect.Checked = false;
                tvTrac.SelectedNode = targetNode;
            }
        }
        #endregion
        #region Funzioni treeview tvTrac - SecondarySpaces
        // Apre scheda web per decompidizione ponti e infr marittime
        void rtbInfo_Click(object sender, EventArgs e)
        {
            // Opens the documentation page for the kind of part selected.
            if (tr_current.Level == 2 && tr_current.Parent.Parent == tr_marine)
                System.Diagnostics.Process.Start(infoLinkMarinePart);
            else if (tr_current.Level == 2 && tr_current.Parent.Parent == tr_bridge)
                System.Diagnostics.Process.Start(infoLinkBridgePart);
        }

        /// <summary>
        /// Se il nodo cliccato non corrisponde ad un oggetto lo si deseleziona
        /// </summary>
        void UC_tvObj_Click(object obj, TreeNode node)
        {
            // Clicking a node that has no object behind it removes its check.
            if (obj == null) node.Checked = false;
        }

        void UC_tvObj_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Imposta il controllo in base allo spazio secondario che viene selezionato
        /// </summary>
        void InitSecondarySpace()
        {
            // Only nodes tagged with a secondary element are loaded.
            if (tr_current.Tag == null) return;
            if (!(tr_current.Tag is CDSecondaryElement)) return;
            if (tr_current.Parent.Parent == tr_lateral) gbLatVert.Text = diz.TrMsg("Definizione oggetti 3d e layers dello spazio laterale");
            else gbLatVert.Text = diz.TrMsg("Definizione oggetti 3D e layers dello spazio verticale");

            // The picker and the layer tree are reset before loading, so nothing from the previous
            // element remains.
            uc_obj.UncheckAll();

            rootLayers.Nodes.Clear(); rootLayers.Checked = false;

            cdse_current = (CDSecondaryElement)tr_current.Tag;
            if (cdse_current != null)
            {
                uc_obj.SetCheckedObjects(cdse_current.ObjIds);

                // BIM layers are listed unchecked, extra saved layers are added checked, and then
                // matches are checked. For example, bimLays {BIM_A, BIM_B} and Layers {BIM_B,
                // BIM_X} give BIM_A unchecked, and BIM_B and BIM_X checked.
                bimLays.ForEach(t => { rootLayers.Nodes.Add(t); });
                foreach (string s in cdse_current.Layers)
                    if (!bimLays.Contains(s)) rootLayers.Nodes.Add(s).Checked = true;

                foreach (string s in cdse_current.Layers)
                    foreach (TreeNode tn in rootLayers.Nodes)
                        if (tn.Text == s) tn.Checked = true;

                rootLayers.Expand();
            }
        }

        /// <summary>
        /// Salve provvisoriamente i dati degli spazi laterali e verticali prima di passare ad un nuovo nodo
        /// </summary>
        void TvTrac_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Commits the editor into the element of the node being left, replacing its object ids
            // and layers entirely. FormSpaces_Closing selects tr_lateral so that this runs before
            // the write.
            if (tr_current != null && tr_current.Tag != null && tr_current.Tag is CDSecondaryElement)
            {
                cdse_current = (CDSecondaryElement)tr_current.Tag;
                cdse_current.ObjIds = uc_obj.GetCheckedObjectsId();
                cdse_current.Layers.Clear();
                foreach (TreeNode tn in rootLayers.Nodes)
                    if (tn.Checked) cdse_current.Layers.Add(tn.Text);
            }
        }
        #endregion
        #region Funzioni treeView layer
        /// <summary>
        /// Se clicco su rootlayers deseleziono, in modo da evitare conflitti.
        /// </summary>
        void TvLay_TreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The root is only a container, so its checkbox is always cleared.
            if (e.Node == rootLayers) e.Node.Checked = false;
        }

        /// <summary>
        /// Aggiunta nuovo layer a quelli presenti nel documento corrente
        /// </summary>
        void Tsmi_AddLayer_Click(object sender, EventArgs e)
        {
            // Adds a layer name only to the layer tree, checked. It reaches the element's layers
            // on the next TvTrac_BeforeSelect.
            FormAsk fa = new FormAsk(diz.TrMsg("Aggiungi layer BIM_"), diz.TrMsg("Layer BIM_"));
            if (fa.ShowDialog() == DialogResult.OK)
            {
                string laynameANSI = fa.getAskText();
                // Ensures the prefix, so "Muri" becomes "BIM_Muri".
                if (!laynameANSI.StartsWith("BIM_"))
                    laynameANSI = "BIM_" + laynameANSI;

                // Duplicates are found by exact text among the listed layers.
                bool t = false;
                foreach (TreeNode tn in rootLayers.Nodes)
                    if (tn.Text == laynameANSI) t = true;

                if (t)
                {
                    MessageBox.Show(null, diz.TrMsg("Layer già esistente!"), "CIVIL Design");
                    return;
                }

                rootLayers.Nodes.Add(laynameANSI).Checked = true;
            }
        }
        #endregion
        #region Funzioni tvTrac - Appendice SecondarySpaces
        /// <summary>
        /// Aggiunta di ponti ed infrastrutture marittime allo spazio longitudinale
        /// </summary>
        void Tsmi_other_add_click(object sender, EventArgs e)
        {
            // On the bridge or marine root this creates a new named space with a type; on a part
            // node it assigns picked objects to that part.
            string t = "";
            List<string> s = new List<string>();
            // A blank first type allows a space with no type.
            s.Add("");
            if (tr_current == tr_bridge)
            {
                t = diz.TrMsg("ponte");
                s.AddRange(CDOtherSpace.BridgeTypes.ToList());
            }
            else if (tr_current == tr_marine)
            {
                t = diz.TrMsg("Infr. marittima");
                s.AddRange(CDOtherSpace.MarineFacilityTypes.ToList());
            }

            if (t != "")
            {
                FormAsk fa = new FormAsk(diz.TrMsg("Aggiungi spazio ") + t, diz.TrMsg("Nome "), diz.TrMsg("Tipo"), s);
                if (fa.ShowDialog() == DialogResult.OK)
                {
                    string name = fa.getAskText();
                    string type = fa.getComboSelectedText();
                    // The name must be unique among the root's spaces.
                    foreach (TreeNode tn in tr_current.Nodes)
                        if (tn.Text == name)
                        {
                            MessageBox.Show(null, diz.TrMsg("Nome già esistente!"), "CIVIL Design");
                            return;
                        }

                    TreeNode node = tr_current.Nodes.Add(name);
                    node.Tag = type;
                    List<string> strPt = null;
                    if (tr_current == tr_bridge)
                        strPt = CDOtherSpace.BridgePartTypes.ToList();
                    else if (tr_current == tr_marine)
                        strPt = CDOtherSpace.MarinePartTypes.ToList();
                    // Part nodes come from the static part list and have no tags, so their usage
                    // type stays empty.
                    strPt.ForEach(u => { node.Nodes.Add(u); });
                    tr_current.Expand();
                    tvTrac.SelectedNode = node;
                }
            }
            else
            {
                // Pulsanti vari per il comando per la grafica
                string space = "";
                // The space kind is taken from the grandparent of a part node.
                if (tr_current.Level == 2 && tr_current.Parent.Parent == tr_bridge) space = CDOtherSpace.BRIDGE;
                else if (tr_current.Level == 2 && tr_current.Parent.Parent == tr_marine) space = CDOtherSpace.MARINEFACILITY;
                string spaceName = tr_current.Parent.Text;
                string spaceType = tr_current.Parent.Tag != null ? tr_current.Parent.Tag.ToString() : "";
                string spaceParty = tr_current.Text;
                string spacePartType = tr_current.Tag != null ? tr_current.Tag.ToString() : "";
                // Builds the definition that is stored on each picked object.
                CDOtherSpace cdos = new CDOtherSpace(space, spaceName, spaceType, spaceParty, spacePartType);

                CadUtility._EnableMainWindow(true);
                CadUtility._SetActiveMainWindow();
                CadUtility._SetFocusMainWindow();

                // Select objects
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                // false adds objects to the space; the delete handler passes true.
                CadUtility.DefineObjects3DOtherSpaces(diz.TrMsg("\nSelezionare gli oggetti 3D...\n"), cdos, ref objs, false);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                // Selecting the space refreshes its count, and the site list is rebuilt.
                tvTrac.SelectedNode = tr_current.Parent;
                LoadSiteElements();
            }
        }

        /// <summary>
        /// Rinomina di ponti ed infrastrutture marittime allo spazio longitudinale
        /// </summary>
        void Tsmi_other_rinomina_click(object sender, EventArgs e)
        {
            // Editing applies only to space nodes directly under the bridge or marine root.
            TreeNode parS = tr_current.Parent;
            string space = "";
            FormAsk fa = null;
            if (parS == tr_bridge)
            {
                space = CDOtherSpace.BRIDGE;
                List<string> bridgeNames = CDOtherSpace.BridgeTypes.ToList();
                fa = new FormAsk(diz.TrMsg("Edita ponte"), diz.TrMsg("Nome"), diz.TrMsg("Tipo"), bridgeNames);
            }
            else if (parS == tr_marine)
            {
                space = CDOtherSpace.MARINEFACILITY;
                List<string> marinesNames = CDOtherSpace.MarineFacilityTypes.ToList();
                fa = new FormAsk(diz.TrMsg("Edita Infr. marittima"), diz.TrMsg("Nome"), diz.TrMsg("Tipo"), marinesNames);
            }
            else
                return;

            string oldsP = tr_current.Text;
            fa.setAskText(tr_current.Text);
            string ss = tr_current.Tag != null ? tr_current.Tag.ToString() : "";
            string oldss = ss;
            // Preselects the current type; the old name and type are kept so the objects can be
            // rewritten.
            fa.setComboSelectedText(ss);
            if (fa.ShowDialog() == DialogResult.OK)
            {
                string newsP = fa.getAskText();
                ss = fa.getComboSelectedText();

                // The new name must not match any other space under the same root.
                foreach (TreeNode tn in parS.Nodes)
                {
                    if (tn != tr_current)
                    {
                        if (tn.Text == newsP)
                        {
                            MessageBox.Show(null, diz.TrMsg("Nome già esistente!"), "CIVIL Design");
                            return;
                        }
                    }
                }

                tr_current.Text = newsP;
                tr_current.Tag = ss;

                // Aggiorna i dati sugli oggetti 3D
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                // Rewrites the objects' decomposition strings from the old name and type to the
                // new ones.
                CadUtility.ChangeOtherSpace(objs.Objs3D, space, newsP, ss, oldsP, oldss);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                // Selecting the root refreshes the panel.
                tvTrac.SelectedNode = parS; // Viene rilanciato Modify space
            }
        }

        /// <summary>
        /// Elimina il ponte e quindi gli oggetti contenuti o scollega gli oggetti dallo spazio
        /// </summary>
        void Tsmi_other_elimina_click(object sender, EventArgs e)
        {
            // After confirmation, a space node detaches all its objects, clears the interference
            // references that name it, and is removed. A part node only detaches its objects.
            if (MessageBox.Show(null, diz.TrMsg("Si vuole procedere alla rimozione degli oggetti?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;

            if (tr_current.Parent == tr_bridge || tr_current.Parent == tr_marine)
            {
                string space = CDOtherSpace.BRIDGE;
                if (tr_current.Parent == tr_marine) space = CDOtherSpace.MARINEFACILITY;
                string spaceType = tr_current.Tag != null ? tr_current.Tag.ToString() : "";
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                CadUtility.DefineObjects3DOtherSpaces("", new CDOtherSpace(space, tr_current.Text, spaceType, "", ""), ref objs, true);
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                foreach (CDFacility t in Facilities)
                {
                    // Longitudinal spaces that named the deleted space lose both interference
                    // fields.
                    t.LongitudinalSpaces.Where(s => s.SpaceInterfereRelating == tr_current.Text).ToList().ForEach(
                        u => {
                            u.InterferenceType = "";
                            u.SpaceInterfereRelating = "";
                        });
                }
                tr_current.Parent.Nodes.Remove(tr_current);
            }
            else if (tr_current.Level == 2)
            {
                if (tr_current.Parent.Parent == tr_bridge || tr_current.Parent.Parent == tr_marine)
                {
                    string space = CDOtherSpace.BRIDGE;
                    if (tr_current.Parent.Parent == tr_marine) space = CDOtherSpace.MARINEFACILITY;
                    string spaceType = tr_current.Parent.Tag != null ? tr_current.Parent.Tag.ToString() : "";
                    CADFactory.GetGeneralUtils().LockCurDoc(true);
                    CadUtility.DefineObjects3DOtherSpaces("", new CDOtherSpace(space, tr_current.Parent.Text, spaceType, tr_current.Text, ""), ref objs, true);
                    CADFactory.GetGeneralUtils().LockCurDoc(false);
                    // Detached part objects return to the site list.
                    LoadSiteElements();
                }
            }
            tvTrac.SelectedNode = tr_current.Parent;    // Per triggerare il modify
        }

        /// <summary>
        /// Individua spazi di interesse (ponti, strutture, etc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Tsmi_other_zoom_click(object sender, EventArgs e)
        {
            // Level 1 is a space node and level 2 a part node. Objects are matched by substring of
            // the decomposition string.
            List<Obj3D> selObjObj = null;
            if (tr_current.Level == 1)
            {
                selObjObj = objs.Objs3D.Where(t => t.OtherSpaceDecomposition.Contains(tr_current.Text)).ToList();
            }
            else if (tr_current.Level == 2)
            {
                selObjObj = objs.Objs3D.Where(t => t.OtherSpaceDecomposition.Contains(tr_current.Parent.Text) && t.OtherSpaceDecomposition.Contains(tr_current.Text)).ToList();
            }

            if (selObjObj != null && selObjObj.Count > 0)
                CadUtility.Zoom3DObjectsBox(selObjObj, "_c", true);
            else
                MessageBox.Show(null, diz.TrMsg("Lo spazio non contiene oggetti!"), "CIVIL Desing");
        }

        /// <summary>
        /// Ottiene il numero di oggetti appartenenti allo spazio avendo modificato l'asse della classe
        /// </summary>
        /// <param name="space"></param>
        /// <param name="spaceName"></param>
        /// <param name="partType"></param>
        /// <returns></returns>
        int GetOtherSpaceObjectsCount(string space, string spaceName, string partType)
        {
            List<Obj3D> otherobj = null;
            // An empty kind or name gives 0. An empty part type counts the whole space; otherwise
            // the part must also appear.
            if (space == "" || spaceName == "") return 0;

            if (spaceName != "" && partType == "")
                otherobj = objs.Objs3D.Where(t => t.OtherSpaceDecomposition.Contains(space) && t.OtherSpaceDecomposition.Contains(spaceName)).ToList();
            else if(spaceName != "" && partType != "")
                otherobj = objs.Objs3D.Where(t => t.OtherSpaceDecomposition.Contains(space) && t.OtherSpaceDecomposition.Contains(spaceName) && t.OtherSpaceDecomposition.Contains(partType)).ToList();
            return otherobj.Count;
        }

        /// <summary>
        /// Ottiene spazi di interesse dagli oggetti 3D
        /// </summary>
        /// <returns></returns>
        List<CDOtherSpace> GetOtherSpaces()
        {
            // Groups objects by decomposition string and skips empty ones. One space is kept per
            // kind and name, so the first group seen decides its type and parts.
            List<CDOtherSpace> CDoss = new List<CDOtherSpace>();
            var lookup = objs.Objs3D.ToLookup(t => t.OtherSpaceDecomposition);
            foreach (var t in lookup)
            {
                if (t.Key == "") continue;
                CDOtherSpace os = new CDOtherSpace(t.Key);
                if (CDoss.FirstOrDefault(u => (u.Space == os.Space && u.SpaceName == os.SpaceName)) == null)
                    CDoss.Add(os);
            }

            return CDoss;
        }
        #endregion
        #region Funzioni treeView - Sito
        /// <summary>
        /// Quando inverto uno spazio longitudinale per oggetti senza definizione devo ricaricare l'array
        /// </summary>
        void LoadSiteElements()
        {
            // Rebuilds the site branch from objects with neither a longitudinal space nor an
            // other-space definition. Each node is tagged with its object.
            tr_site.Nodes.Clear();
            objs.Objs3D.Where(t => t.LongitudinalSpace == "" && t.OtherSpaceDecomposition == "").ToList().ForEach(t => { tr_site.Nodes.Add(CdObjectsManager.GetObjectName(t.ObjType)).Tag = t; });
        }

        /// <summary>
        /// Individua l'oggetto 3D del sito selezionato
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Tsmi_site_zoom_clik(object sender, EventArgs e)
        {
            // Zooms in window mode to the object's box, then selects its entity while the document
            // is locked.
            Obj3D o = (Obj3D)tr_current.Tag;
            if (o != null)
            {
                CadUtility.Zoom3DObjectsBox(new List<Obj3D>() { o }, "_w", false);
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                o.EntId.Select();
                CADFactory.GetGeneralUtils().LockCurDoc(false);
            }

        }

        /// <summary>
        /// Se cliccho su una voce tvmenustip svuoto la lista e ripristino il colore
        /// </summary>
        void Tsmi_site_multiselect_checked(object sender, EventArgs e)
        {
            // Turning multiselect off clears the picked list and the highlights; turning it on
            // changes nothing.
            if (!tsmi_site_multiselect.Checked)
            {
                SiteSelectedNodes.Clear();
                foreach (TreeNode t in tr_site.Nodes)
                    t.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Seleziona tutti i nodi del sito
        /// </summary>
        void Tsmi_site_SelectAll_Click(object sender, EventArgs e)
        {
            // Checking multiselect fires the handler above, which does nothing when checked,
            // before every site node is picked.
            tsmi_site_multiselect.Checked = true;
            SiteSelectedNodes.Clear();
            foreach (TreeNode t in tr_site.Nodes)
            {
                t.BackColor = Color.Yellow;
                SiteSelectedNodes.Add(t);
            }
        }
        #endregion
        #region Aggiornamento form
        /// <summary>
        /// Chiude il form richiedendo il ricaricamento
        /// </summary>
        void reload_click(object sender, EventArgs e)
        {
            // Reload also saves, because it closes with OK.
            Reload = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// forza la chiusura
        /// </summary>
        public void ForceClose()
        {
            // Cancel skips the save in FormSpaces_Closing, but the cleanup still runs.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
        #region Help
        /// <summary>
        /// Carica l'help per il comando
        /// </summary>
        void b_help_click(object sender, EventArgs e)
        {
            // Passes the install path and help topic as one quoted argument. Any failure to start
            // the viewer is ignored.
            string arg = "\"" + CDProjectManager.Utils().GetCDPath() + "|cdbimspaces\"";
            try { System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", arg); }
            catch { }
        }
        #endregion
        #region Disposing
        /// <summary>
        /// Metodo override per la pulizia del codice
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menus.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Funzione generata che definisce gli elementi del form funzioni microsoft
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sp_main = new System.Windows.Forms.SplitContainer();
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.sp2 = new System.Windows.Forms.SplitContainer();
            this.tvTrac = new System.Windows.Forms.TreeView();
            this.lvlong = new ListViewEx();
            this.gbLatVert = new System.Windows.Forms.GroupBox();
            this.spLatVert = new System.Windows.Forms.SplitContainer();
            this.tvLay = new System.Windows.Forms.TreeView();
            this.cms_lay = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_AddLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.b_Reload = new System.Windows.Forms.Button();
            this.b_close = new System.Windows.Forms.Button();
            this.cms_trac = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_addObjs3D = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_removeObj3D = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_rename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_zoom3Dobjs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_zoom_longSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_JoinObj3D = new System.Windows.Forms.ToolStripMenuItem();
            this.tss_trac = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_OnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_other = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_other_add = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_other_rinomina = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_other_elimina = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_other_zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_site = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_site_zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_site_multiselect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_site_selectAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.sp_main)).BeginInit();
            this.sp_main.Panel1.SuspendLayout();
            this.sp_main.Panel2.SuspendLayout();
            this.sp_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).BeginInit();
            this.sp1.Panel1.SuspendLayout();
            this.sp1.Panel2.SuspendLayout();
            this.sp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sp2)).BeginInit();
            this.sp2.Panel1.SuspendLayout();
            this.sp2.Panel2.SuspendLayout();
            this.sp2.SuspendLayout();
            this.gbLatVert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLatVert)).BeginInit();
            this.spLatVert.Panel2.SuspendLayout();
            this.spLatVert.SuspendLayout();
            this.cms_lay.SuspendLayout();
            this.cms_trac.SuspendLayout();
            this.cms_other.SuspendLayout();
            this.cms_site.SuspendLayout();
            this.SuspendLayout();
            // 
            // sp_main
            // 
            this.sp_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp_main.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sp_main.Location = new System.Drawing.Point(0, 0);
            this.sp_main.Name = "sp_main";
            this.sp_main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp_main.Panel1
            // 
            this.sp_main.Panel1.Controls.Add(this.sp1);
            // 
            // sp_main.Panel2
            // 
            this.sp_main.Panel2.Controls.Add(this.b_Reload);
            this.sp_main.Panel2.Controls.Add(this.b_close);
            this.sp_main.Size = new System.Drawing.Size(814, 546);
            this.sp_main.SplitterDistance = 505;
            this.sp_main.TabIndex = 0;
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            // 
            // sp1.Panel1
            // 
            this.sp1.Panel1.Controls.Add(this.sp2);
            this.sp1.Panel1MinSize = 275;
            // 
            // sp1.Panel2
            // 
            this.sp1.Panel2.Controls.Add(this.gbLatVert);
            this.sp1.Panel2MinSize = 0;
            this.sp1.Size = new System.Drawing.Size(814, 505);
            this.sp1.SplitterDistance = 300;
            this.sp1.TabIndex = 0;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp2.Location = new System.Drawing.Point(0, 0);
            this.sp2.Name = "sp2";
            this.sp2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp2.Panel1
            // 
            this.sp2.Panel1.Controls.Add(this.tvTrac);
            // 
            // sp2.Panel2
            // 
            this.sp2.Panel2.Controls.Add(this.lvlong);
            this.sp2.Size = new System.Drawing.Size(300, 505);
            this.sp2.SplitterDistance = 389;
            this.sp2.TabIndex = 1;
            // 
            // tvTrac
            // 
            this.tvTrac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTrac.Location = new System.Drawing.Point(0, 0);
            this.tvTrac.Name = "tvTrac";
            this.tvTrac.Size = new System.Drawing.Size(300, 389);
            this.tvTrac.TabIndex = 0;
            // 
            // lvlong
            // 
            this.lvlong.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvlong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvlong.GridLines = true;
            this.lvlong.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvlong.HideSelection = false;
            this.lvlong.Location = new System.Drawing.Point(0, 0);
            this.lvlong.Name = "lvlong";
            this.lvlong.Size = new System.Drawing.Size(300, 112);
            this.lvlong.TabIndex = 0;
            this.lvlong.UseCompatibleStateImageBehavior = false;
            this.lvlong.View = System.Windows.Forms.View.Details;
            // 
            // gbLatVert
            // 
            this.gbLatVert.Controls.Add(this.spLatVert);
            this.gbLatVert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLatVert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbLatVert.Location = new System.Drawing.Point(0, 0);
            this.gbLatVert.Name = "gbLatVert";
            this.gbLatVert.Size = new System.Drawing.Size(510, 505);
            this.gbLatVert.TabIndex = 0;
            this.gbLatVert.TabStop = false;
            this.gbLatVert.Text = "title";
            // 
            // spLatVert
            // 
            this.spLatVert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spLatVert.Location = new System.Drawing.Point(3, 16);
            this.spLatVert.Name = "spLatVert";
            // 
            // spLatVert.Panel2
            // 
            this.spLatVert.Panel2.Controls.Add(this.tvLay);
            this.spLatVert.Size = new System.Drawing.Size(504, 486);
            this.spLatVert.SplitterDistance = 249;
            this.spLatVert.TabIndex = 3;
            // 
            // tvLay
            // 
            this.tvLay.ContextMenuStrip = this.cms_lay;
            this.tvLay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLay.Location = new System.Drawing.Point(0, 0);
            this.tvLay.Name = "tvLay";
            this.tvLay.Size = new System.Drawing.Size(251, 486);
            this.tvLay.TabIndex = 0;
            // 
            // cms_lay
            // 
            this.cms_lay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddLayer});
            this.cms_lay.Name = "cms_lay";
            this.cms_lay.ShowImageMargin = false;
            this.cms_lay.Size = new System.Drawing.Size(156, 26);
            // 
            // tsmi_AddLayer
            // 
            this.tsmi_AddLayer.Name = "tsmi_AddLayer";
            this.tsmi_AddLayer.Size = new System.Drawing.Size(155, 22);
            this.tsmi_AddLayer.Text = "Aggiungi layer BIM_";
            // 
            // b_Reload
            // 
            this.b_Reload.Location = new System.Drawing.Point(8, 7);
            this.b_Reload.Name = "b_Reload";
            this.b_Reload.Size = new System.Drawing.Size(64, 23);
            this.b_Reload.TabIndex = 1;
            this.b_Reload.Text = "ReLoad";
            this.b_Reload.UseVisualStyleBackColor = true;
            // 
            // b_close
            // 
            this.b_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_close.Location = new System.Drawing.Point(731, 7);
            this.b_close.Name = "b_close";
            this.b_close.Size = new System.Drawing.Size(75, 23);
            this.b_close.TabIndex = 0;
            this.b_close.Text = "Chiudi";
            this.b_close.UseVisualStyleBackColor = true;
            // 
            // cms_trac
            // 
            this.cms_trac.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_addObjs3D,
            this.tsmi_removeObj3D,
            this.tsmi_rename,
            this.tsmi_zoom3Dobjs,
            this.tsmi_zoom_longSpace,
            this.tsmi_JoinObj3D,
            this.tss_trac,
            this.tsmi_OnOff});
            this.cms_trac.Name = "contextMenuStrip1";
            this.cms_trac.Size = new System.Drawing.Size(365, 164);
            // 
            // tsmi_addObjs3D
            // 
            this.tsmi_addObjs3D.Image = global::TALVIVIO.Properties.Resources.add;
            this.tsmi_addObjs3D.Name = "tsmi_addObjs3D";
            this.tsmi_addObjs3D.Size = new System.Drawing.Size(364, 22);
            this.tsmi_addObjs3D.Text = "Aggiungi oggetti 3D a questo spazio longitudinale";
            // 
            // tsmi_removeObj3D
            // 
            this.tsmi_removeObj3D.Image = global::TALVIVIO.Properties.Resources.delete;
            this.tsmi_removeObj3D.Name = "tsmi_removeObj3D";
            this.tsmi_removeObj3D.Size = new System.Drawing.Size(364, 22);
            this.tsmi_removeObj3D.Text = "Rimuovi oggetti 3D dagli spazi longitudinali";
            // 
            // tsmi_rename
            // 
            this.tsmi_rename.Image = global::TALVIVIO.Properties.Resources.rename;
            this.tsmi_rename.Name = "tsmi_rename";
            this.tsmi_rename.Size = new System.Drawing.Size(364, 22);
            this.tsmi_rename.Text = "Rinomina spazio longitudinale";
            // 
            // tsmi_zoom3Dobjs
            // 
            this.tsmi_zoom3Dobjs.Image = global::TALVIVIO.Properties.Resources.find;
            this.tsmi_zoom3Dobjs.Name = "tsmi_zoom3Dobjs";
            this.tsmi_zoom3Dobjs.ShortcutKeyDisplayString = "Ctrl + Left DB Click";
            this.tsmi_zoom3Dobjs.Size = new System.Drawing.Size(364, 22);
            this.tsmi_zoom3Dobjs.Text = "Individua oggetti 3D dello spazio";
            // 
            // tsmi_zoom_longSpace
            // 
            this.tsmi_zoom_longSpace.Image = global::TALVIVIO.Properties.Resources.findLS;
            this.tsmi_zoom_longSpace.Name = "tsmi_zoom_longSpace";
            this.tsmi_zoom_longSpace.ShortcutKeyDisplayString = "Left DB Click";
            this.tsmi_zoom_longSpace.Size = new System.Drawing.Size(364, 22);
            this.tsmi_zoom_longSpace.Text = "Individua spazio longitudinale";
            // 
            // tsmi_JoinObj3D
            // 
            this.tsmi_JoinObj3D.Image = global::TALVIVIO.Properties.Resources.join;
            this.tsmi_JoinObj3D.Name = "tsmi_JoinObj3D";
            this.tsmi_JoinObj3D.Size = new System.Drawing.Size(364, 22);
            this.tsmi_JoinObj3D.Text = "Sposta qui gli oggetti 3D di altri spazi con questo nome";
            // 
            // tss_trac
            // 
            this.tss_trac.Name = "tss_trac";
            this.tss_trac.Size = new System.Drawing.Size(361, 6);
            // 
            // tsmi_OnOff
            // 
            this.tsmi_OnOff.Image = global::TALVIVIO.Properties.Resources.on;
            this.tsmi_OnOff.Name = "tsmi_OnOff";
            this.tsmi_OnOff.Size = new System.Drawing.Size(364, 22);
            this.tsmi_OnOff.Text = "Visibilità Oggetti 3D";
            // 
            // cms_other
            // 
            this.cms_other.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_other_add,
            this.tsmi_other_rinomina,
            this.tsmi_other_elimina,
            this.tsmi_other_zoom});
            this.cms_other.Name = "cms_other";
            this.cms_other.Size = new System.Drawing.Size(230, 92);
            // 
            // tsmi_other_add
            // 
            this.tsmi_other_add.Image = global::TALVIVIO.Properties.Resources.add;
            this.tsmi_other_add.Name = "tsmi_other_add";
            this.tsmi_other_add.Size = new System.Drawing.Size(229, 22);
            this.tsmi_other_add.Text = "Aggiungi";
            // 
            // tsmi_other_rinomina
            // 
            this.tsmi_other_rinomina.Image = global::TALVIVIO.Properties.Resources.cddef3dobj;
            this.tsmi_other_rinomina.Name = "tsmi_other_rinomina";
            this.tsmi_other_rinomina.Size = new System.Drawing.Size(229, 22);
            this.tsmi_other_rinomina.Text = "Rinomina spazio";
            // 
            // tsmi_other_elimina
            // 
            this.tsmi_other_elimina.Image = global::TALVIVIO.Properties.Resources.delete;
            this.tsmi_other_elimina.Name = "tsmi_other_elimina";
            this.tsmi_other_elimina.Size = new System.Drawing.Size(229, 22);
            this.tsmi_other_elimina.Text = "Elimina";
            // 
            // tsmi_other_zoom
            // 
            this.tsmi_other_zoom.Image = global::TALVIVIO.Properties.Resources.find;
            this.tsmi_other_zoom.Name = "tsmi_other_zoom";
            this.tsmi_other_zoom.Size = new System.Drawing.Size(229, 22);
            this.tsmi_other_zoom.Text = "Individua oggetti dello spazio";
            // 
            // cms_site
            // 
            this.cms_site.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_site_zoom,
            this.tsmi_site_multiselect,
            this.tsmi_site_selectAll});
            this.cms_site.Name = "cms_site";
            this.cms_site.Size = new System.Drawing.Size(260, 92);
            // 
            // tsmi_site_zoom
            // 
            this.tsmi_site_zoom.Image = global::TALVIVIO.Properties.Resources.find;
            this.tsmi_site_zoom.Name = "tsmi_site_zoom";
            this.tsmi_site_zoom.ShortcutKeyDisplayString = "Left DB Click";
            this.tsmi_site_zoom.Size = new System.Drawing.Size(259, 22);
            this.tsmi_site_zoom.Text = "Individua oggetto 3D";
            // 
            // tsmi_site_multiselect
            // 
            this.tsmi_site_multiselect.CheckOnClick = true;
            this.tsmi_site_multiselect.Name = "tsmi_site_multiselect";
            this.tsmi_site_multiselect.Size = new System.Drawing.Size(259, 22);
            this.tsmi_site_multiselect.Text = "Selezione multipla";
            // 
            // tsmi_site_selectAll
            // 
            this.tsmi_site_selectAll.Name = "tsmi_site_selectAll";
            this.tsmi_site_selectAll.Size = new System.Drawing.Size(259, 22);
            this.tsmi_site_selectAll.Text = "Seleziona tutti";
            // 
            // FormSpaces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 546);
            this.Controls.Add(this.sp_main);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 585);
            this.Name = "FormSpaces";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gestione spaziale";
            this.sp_main.Panel1.ResumeLayout(false);
            this.sp_main.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp_main)).EndInit();
            this.sp_main.ResumeLayout(false);
            this.sp1.Panel1.ResumeLayout(false);
            this.sp1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).EndInit();
            this.sp1.ResumeLayout(false);
            this.sp2.Panel1.ResumeLayout(false);
            this.sp2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp2)).EndInit();
            this.sp2.ResumeLayout(false);
            this.gbLatVert.ResumeLayout(false);
            this.spLatVert.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spLatVert)).EndInit();
            this.spLatVert.ResumeLayout(false);
            this.cms_lay.ResumeLayout(false);
            this.cms_trac.ResumeLayout(false);
            this.cms_other.ResumeLayout(false);
            this.cms_site.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that owns the designer context menus; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer sp_main;
        private System.Windows.Forms.SplitContainer sp1;
        /// <summary>
        /// Main tree, whose node levels drive almost every handler.
        /// </summary>
        private System.Windows.Forms.TreeView tvTrac;
        private System.Windows.Forms.Button b_close;
        private System.Windows.Forms.ContextMenuStrip cms_trac;
        private System.Windows.Forms.SplitContainer sp2;
        private System.Windows.Forms.GroupBox gbLatVert;
        private System.Windows.Forms.SplitContainer spLatVert;
        private System.Windows.Forms.ToolStripMenuItem tsmi_addObjs3D;
        private System.Windows.Forms.ToolStripMenuItem tsmi_removeObj3D;
        private System.Windows.Forms.ToolStripMenuItem tsmi_rename;
        /// <summary>
        /// Layer tree with checkboxes, filled by InitSecondarySpace under rootLayers.
        /// </summary>
        private System.Windows.Forms.TreeView tvLay;
        private System.Windows.Forms.ContextMenuStrip cms_lay;
        private System.Windows.Forms.ToolStripMenuItem tsmi_AddLayer;
        private System.Windows.Forms.ContextMenuStrip cms_other;
        private System.Windows.Forms.ToolStripMenuItem tsmi_other_add;
        private System.Windows.Forms.ToolStripMenuItem tsmi_other_rinomina;
        private System.Windows.Forms.ToolStripMenuItem tsmi_other_elimina;
        private System.Windows.Forms.ToolStripMenuItem tsmi_zoom3Dobjs;
        private System.Windows.Forms.ToolStripMenuItem tsmi_zoom_longSpace;
        private System.Windows.Forms.ToolStripMenuItem tsmi_other_zoom;
        private System.Windows.Forms.Button b_Reload;
        /// <summary>
        /// List view showing alignment or space data; row 5 acts as the interference link.
        /// </summary>
        private ListViewEx lvlong;
        private System.Windows.Forms.ContextMenuStrip cms_site;
        private System.Windows.Forms.ToolStripMenuItem tsmi_site_zoom;
        private System.Windows.Forms.ToolStripMenuItem tsmi_site_multiselect;
        private System.Windows.Forms.ToolStripMenuItem tsmi_JoinObj3D;
        private System.Windows.Forms.ToolStripMenuItem tsmi_site_selectAll;
        private System.Windows.Forms.ToolStripSeparator tss_trac;
        /// <summary>
        /// Visibility item whose icon is switched between on and off according to the node's color.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmi_OnOff;
        #endregion
    }
}
