/*
 * Shows the technology networks stored in the current drawing in a docked palette and lets the
 * user edit them. The upper tree (tvNet) lists network types and their CdNet objects, which
 * CdNetManager reads from the drawing. Choosing a network fills the lower tree (tvJunkLink) with
 * its junctions and links, and choosing one of those fills the data list. Most toolbar and menu
 * handlers act on the CdNet in currentNode.Tag: they ask for picks in the drawing, open modal
 * forms and, on OK, rebuild the lower tree. Drawing events and the public Update method keep the
 * in-memory networks and both trees in step with edits made directly in the drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Quatania.CDPalette;

namespace Quatania.PaletteNets
{
    /// <summary>
    /// Implements ICDPaletteSet through PaletteName, PaletteSet and Close. Assigning PaletteSet is
    /// what wires the document-switch and document-destroyed events.
    /// </summary>
    public class CDPaletteReti : UserControl, ICDPaletteSet
    {
        /// <summary>
        /// The document whose ImpliedSelectionChanged and CommandEnded events are subscribed.
        /// _parent_DwgBecameCurrent moves those subscriptions to each newly current document.
        /// </summary>
        private Document dwg;
        /// <summary>
        /// Every user-visible string goes through diz.TrMsg, and InitForm uses it to translate the
        /// controls and menus.
        /// </summary>
        private TranslationManager diz;
        private CDPaletteSet _parent;
        /// <summary>
        /// Holds the networks (Reti), the settings for each network type (NetworksSettings, keyed
        /// by type name), the general settings and the linetype list. InitForm refills it from the
        /// drawing each time it runs.
        /// </summary>
        private CdNetManager netMan;
        /// <summary>
        /// askIn, askOut and askLink receive the out values of AskForAddingLink and
        /// AskForAddingLinkFromPoly and are then passed to FormAddElements.
        /// </summary>
        private CdJunction askIn;
        private CdJunction askOut;
        private CdLink askLink;
        /// <summary>
        /// Top node of tvNet. Its children are network-type nodes, and their children are network
        /// nodes tagged with their CdNet. The root and the type nodes carry no Tag.
        /// </summary>
        private TreeNode root;
        /// <summary>
        /// The tvNet node the handlers act on, set by TvNet_AfterSelect and by
        /// Dwg_ImpliedSelectionChanged. Network commands cast its Tag to CdNet. The add-network and
        /// type-settings items read its Text as a network type name.
        /// </summary>
        private TreeNode currentNode;
        /// <summary>
        /// Root of tvJunkLink, renamed after the loaded network. juncNode and linkNode are its two
        /// fixed children, holding one node per junction and one per link. Each element node is
        /// keyed by the element name, so Nodes.Find can locate it.
        /// </summary>
        private TreeNode rootNet;
        private TreeNode juncNode;
        private TreeNode linkNode;
        /// <summary>
        /// Set when an implied selection matched a junction or link in the tree. While it is set,
        /// Tsb_edit_Click edits the selected tree element instead of prompting for a pick. It is
        /// cleared at the start of every implied-selection change.
        /// </summary>
        private SelectedObject pickFirstObj;
        /// <summary>
        /// The quick-edit FormContext that is open, if any; it is closed before a new selection can
        /// open another one.
        /// </summary>
        private FormContext fc;
        /// <summary>
        /// Set by Close, so that later document-switch events no longer show or reinitialize the
        /// palette.
        /// </summary>
        private bool paletteRemoved;
        private bool isFull = true;
        /// <summary>
        /// Objects loaded by LoadTracciati, keyed by entity id. Each value must be released through
        /// liberaPtr in LiberaTracciati before the dictionary is cleared.
        /// </summary>
        private Dictionary<CADInterfaceMgd.IEntityIDMgd, CDEngineeringMix.Tracciato.ITracciato> tracciati = new Dictionary<CADInterfaceMgd.IEntityIDMgd, CDEngineeringMix.Tracciato.ITracciato>();
        private ToolTip tp = new ToolTip();
        /// <summary>
        /// Culture for every number in the data list, so values use a dot as the decimal separator
        /// and a comma for grouping whatever the system culture is.
        /// </summary>
        private CultureInfo ci = new CultureInfo("en-Us");

        /// <summary>
        /// Container for the designer components (image lists, context menus); Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer sc_main;
        private SplitContainer sc_tree_up;
        private ToolStrip toolStripUp;
        private ToolStripLabel tsl_Title;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsb_exit;
        private TreeView tvNet;
        private SplitContainer scRete;
        private TreeView tvJunkLink;
        /// <summary>
        /// Item order matters: TvNet_MouseDown toggles Items[0] to Items[4] by index, in the order
        /// add, on, off, delete, settings, as added in InitializeComponent.
        /// </summary>
        private ContextMenuStrip cms_reti;
        private ToolStripMenuItem cms_addRete;
        private ToolStripMenuItem cms_deleteRete;
        private ImageList IL_tvNet;
        /// <summary>
        /// Image indices 0, 1 and 2 are used for the network root, junction and link nodes of
        /// tvJunkLink.
        /// </summary>
        private ImageList IL_elem;
        private SplitContainer sc_tree_down;
        private ToolStripButton tsb_generalSettings;
        private GroupBox gb_data;
        private ListView lv_data;
        /// <summary>
        /// ShowNetMenu toggles Items[0] to Items[5] by index: zoom junction, zoom link, rotate,
        /// reset rotation, multi-edit junctions, multi-edit links.
        /// </summary>
        private ContextMenuStrip cms_net;
        private ToolStripMenuItem tsmi_zoom_nodo;
        private ToolStripMenuItem tsmi_zoom_ramo;
        private ColumnHeader dato;
        private ColumnHeader valore;
        private ToolStripMenuItem cms_On;
        private ToolStripMenuItem cms_Off;
        private ToolStripMenuItem tsmi_ruotaNodi;
        private ToolStripMenuItem cms_impostazioni_rete;
        private ToolStrip toolStripAddEdit;
        private ToolStripButton b_edit;
        private ToolStripButton b_addJunc;
        private ToolStripButton b_addLink;
        private ToolStripLabel tsl_topologia;
        private ToolStripDropDownButton tsb_tools;
        private ToolStripMenuItem tsmi_DisegnaTesti;
        private ToolStripMenuItem tsmi_excel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmi_CancellaTesti;
        private ToolStripMenuItem tsmi_ImpostaTesti;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmi_resetRuotaNodi;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmi_imposta3D;
        private ToolStripMenuItem tsmi_rete3D;
        private ToolStripMenuItem tsmi_cancella3D;
        private ToolStripMenuItem tsmi_multieditJunc;
        private ToolStripMenuItem tsmi_multieditLink;
        private ToolStripSplitButton tsb_other;
        private ToolStripMenuItem tsmi_RamoDaPoly;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsmi_DividiRamoPunto;
        private ToolStripMenuItem tsmi_DividiRamoVertici;
        private ToolStripMenuItem tsmi_DividiRamoPasso;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsmi_RicalcolaQt;

        /// <summary>
        /// InitializeComponent must run first, because every subscription below dereferences
        /// controls it creates. InitForm runs last, because it needs netMan and the controls to be
        /// ready.
        /// </summary>
        public CDPaletteReti(TranslationManager _diz, Document _dwg, bool _isFull)
        {
            dwg = _dwg;
            diz = _diz;
            isFull = _isFull;
            InitializeComponent();
            netMan = new CdNetManager();

            // Delays are in milliseconds: a tip appears after 500 ms and stays for 2000 ms.
            // ShowAlways lets tips show even when the palette is not the active window.
            tp.AutoPopDelay = 2000;
            tp.InitialDelay = 500;
            tp.ReshowDelay = 500;
            tp.ShowAlways = true;

            Paint += CDPaletteReti_Paint;
            tsb_exit.Click += Tsb_exit_Click;
            tsb_generalSettings.Click += Tsb_generalSettings_Click;
            cms_addRete.Click += Cms_addRete_Click;
            cms_deleteRete.Click += Cms_deleteRete_Click;
            cms_On.Click += Cms_On_Click;
            cms_Off.Click += Cms_Off_Click;
            cms_impostazioni_rete.Click += Cms_netSettings_Click;
            tvNet.MouseDown += TvNet_MouseDown;
            tvNet.AfterSelect += TvNet_AfterSelect;
            // The three topology buttons use MouseDown rather than Click, so their handlers get
            // MouseEventArgs and can ignore every button but the left one. PerformEdit reuses the
            // edit handler with synthetic arguments.
            b_addLink.MouseDown += Tsb_addLink_Click;
            b_addJunc.MouseDown += Tsb_addJunc_Click;
            b_edit.MouseDown += Tsb_edit_Click;
            tvJunkLink.AfterSelect += TvJunkLink_AfterSelect;
            tvJunkLink.MouseDown += TvJunkLink_MouseDown;
            tsmi_zoom_nodo.Click += Tsmi_zoom_nodo_Click;
            tsmi_zoom_ramo.Click += Tsmi_zoom_ramo_Click;
            tsmi_ruotaNodi.Click += Tsmi_ruotaNodi_Click;
            tsmi_resetRuotaNodi.Click += Tsmi_resetRuotaNodi_Click;
            tsmi_DisegnaTesti.Click += Tsmi_DisegnaTesti_Click;
            tsmi_CancellaTesti.Click += Tsmi_CancellaTesti_Click;
            tsmi_ImpostaTesti.Click += Tsmi_ImpostaTesti_Click;
            tsmi_excel.Click += Tsmi_excel_Click;
            tsmi_rete3D.Click += Tsmi_rete3D_Click;
            tsmi_cancella3D.Click += Tsmi_cancella3D_Click;
            tsmi_multieditJunc.Click += Tsmi_multieditJunc_Click;
            tsmi_multieditLink.Click += Tsmi_multieditLink_Click;
            // The three split-link items share one handler, which derives the split mode from the
            // sender.
            tsmi_DividiRamoPunto.Click += Tsmi_DividiRamo_Click;
            tsmi_DividiRamoVertici.Click += Tsmi_DividiRamo_Click;
            tsmi_DividiRamoPasso.Click += Tsmi_DividiRamo_Click;
            tsmi_RamoDaPoly.Click += Tsmi_RamoDaPoly_Click;
            tsmi_RicalcolaQt.Click += Tsmi_RicalcolaQt_Click;
            tsmi_imposta3D.Click += Tsmi_imposta3D_Click;

            // These subscriptions follow the current document: _parent_DwgBecameCurrent detaches
            // them from the old document before attaching them to the new one.
            dwg.ImpliedSelectionChanged += Dwg_ImpliedSelectionChanged;
            dwg.CommandEnded += Dwg_CommandEnded;

            InitForm();
        }

        /// <summary>
        /// Reapplies the theme colours from CDPaletteCommand on every paint, overriding the
        /// designer colours. A colour change there therefore appears on the next repaint without
        /// rebuilding the control.
        /// </summary>
        private void CDPaletteReti_Paint(object sender, PaintEventArgs e)
        {
            BackColor = CDPaletteCommand.BgColor;
            scRete.BackColor = CDPaletteCommand.BgColor;
            sc_main.BackColor = CDPaletteCommand.BgColor;
            sc_tree_down.BackColor = CDPaletteCommand.BgColor;
            sc_tree_up.BackColor = CDPaletteCommand.BgColor;
            toolStripUp.BackColor = CDPaletteCommand.BgColor;
            toolStripUp.ForeColor = Color.White;
            toolStripAddEdit.BackColor = CDPaletteCommand.BgColor;
            toolStripAddEdit.ForeColor = Color.White;
            tsb_tools.DropDown.BackColor = CDPaletteCommand.BgColor;
            tsb_tools.DropDown.ForeColor = Color.White;
            tsb_other.DropDown.BackColor = CDPaletteCommand.BgColor;
            tsb_other.DropDown.ForeColor = Color.White;
            tvNet.BackColor = CDPaletteCommand.BgColor3;
            tvNet.ForeColor = CDPaletteCommand.FgColor;
            tvJunkLink.BackColor = CDPaletteCommand.BgColor3;
            tvJunkLink.ForeColor = CDPaletteCommand.FgColor;
            gb_data.ForeColor = Color.White;
            lv_data.BackColor = CDPaletteCommand.BgColor3;
            lv_data.ForeColor = CDPaletteCommand.FgColor;
            cms_net.BackColor = CDPaletteCommand.BgColor3;
            cms_net.ForeColor = CDPaletteCommand.FgColor;
            cms_reti.BackColor = CDPaletteCommand.BgColor3;
            cms_reti.ForeColor = CDPaletteCommand.FgColor;
        }

        /// <summary>
        /// Opens FormImposta3D on the settings of the current network's type. On OK, it writes that
        /// same settings object to the type's settings file with ObjectSerializer.WriteXML; Cancel
        /// leaves the file untouched.
        /// </summary>
        private void Tsmi_imposta3D_Click(object sender, EventArgs e)
        {
            CdNet net = currentNode.Tag as CdNet;
            NetSettings settings = netMan.NetworksSettings[net.Tipo];
            FormImposta3D form = new FormImposta3D(diz, settings);
            Point location = toolStripAddEdit.PointToScreen(toolStripAddEdit.Location);
            form.Location = location;
            if (form.ShowDialog() == DialogResult.OK)
            {
                ObjectSerializer.WriteXML(settings, netMan.GetNetworkSettingPath(net.Tipo));
            }
        }

        /// <summary>
        /// Runs CalculateQtOn3DPoly on the current network. A return of 0 with a non-empty message
        /// shows that message as a warning. A return of 1 shows the translated confirmation. Any
        /// other outcome shows nothing.
        /// </summary>
        private void Tsmi_RicalcolaQt_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                NetSettings settings = netMan.NetworksSettings[net.Tipo];
                Point location = tvJunkLink.PointToScreen(toolStripAddEdit.Location);
                // Puts the pointer 100 px past the palette width to the right of the computed
                // screen point before the drawing prompt. For example, point (40, 120) with Width
                // 300 gives (440, 120).
                Cursor.Position = new Point(location.X + Width + 100, location.Y);
                string message = "";
                int result = 0;
                if ((result = net.CalculateQtOn3DPoly(diz, net, settings, netMan.Settings.NumDec, ref message)) == 0 && message != "")
                {
                    MessageBox.Show(null, message, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (result == 1)
                {
                    MessageBox.Show(null, diz.TrMsg("Quote aggiornate!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Refreshes netMan.Linetypes from the drawing first. Only a return of 1 from
        /// AskForAddingLinkFromPoly opens FormAddElements with the three asked elements, and only
        /// OK reloads the element tree.
        /// </summary>
        private void Tsmi_RamoDaPoly_Click(object sender, EventArgs e)
        {
            LoadLineTypes();
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                NetSettings settings = netMan.NetworksSettings[net.Tipo];
                Point location = tvJunkLink.PointToScreen(toolStripAddEdit.Location);
                Cursor.Position = new Point(location.X + Width + 100, location.Y);
                if (net.AskForAddingLinkFromPoly(out askIn, out askOut, out askLink, diz, settings, netMan.Settings.NumDivArchi) == 1)
                {
                    FormAddElements form = new FormAddElements(diz, net, netMan, askIn, askOut, askLink, false) { StartPosition = FormStartPosition.Manual };
                    // The form's top-left goes to the right edge of tvJunkLink, raised by the
                    // toolbar height plus 8 px. For example, tvJunkLink at screen (10, 300), 300
                    // px wide, with a 34 px toolbar, gives (310, 258).
                    Point formLocation = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    formLocation.X += tvJunkLink.Width;
                    formLocation.Y -= toolStripAddEdit.Height + 8;
                    form.Location = formLocation;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        ReloadTreeJuncLink(net);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the sender to the SplitLink mode: 0 for the point item (the default), 1 for
        /// vertices, 2 for step. The element tree is reloaded after every call, whatever SplitLink
        /// returned; a 0 return with a message shows a warning first.
        /// </summary>
        private void Tsmi_DividiRamo_Click(object sender, EventArgs e)
        {
            int mode = 0;
            if (sender == tsmi_DividiRamoVertici)
            {
                mode = 1;
            }
            else if (sender == tsmi_DividiRamoPasso)
            {
                mode = 2;
            }
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                NetSettings settings = netMan.NetworksSettings[net.Tipo];
                LoadLineTypes();
                // Centres the pointer on the primary screen before prompting; a 1920×1080 screen
                // gives (960, 540).
                Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2);
                string message = "";
                if (net.SplitLink(diz, mode, settings, netMan.Settings.NumDec, ref message) == 0 && message != "")
                {
                    MessageBox.Show(null, message, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ReloadTreeJuncLink(net);
            }
        }

        /// <summary>
        /// AskForLinks collects links to edit together, and a null or empty list does nothing. On
        /// OK, selecting rootNet collapses the data panel, so values are redrawn at the next
        /// element selection.
        /// </summary>
        private void Tsmi_multieditLink_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                LoadLineTypes();
                Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2);
                List<CdLink> links = net.AskForLinks(diz);
                if (links != null && links.Count > 0)
                {
                    FormMultiEditLink form = new FormMultiEditLink(diz, links, net, netMan);
                    Point location = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    location.X += tvJunkLink.Width;
                    // The form is raised by the toolbar height plus half its own height. A 400 px
                    // form with a 34 px toolbar lands 234 px above the top of tvJunkLink.
                    location.Y -= toolStripAddEdit.Height + form.Height / 2;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = location;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        tvJunkLink.SelectedNode = rootNet;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the link version but for junctions, and it does not refresh the linetypes
        /// before asking.
        /// </summary>
        private void Tsmi_multieditJunc_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2);
                List<CdJunction> junctions = net.AskForJunctions(diz);
                if (junctions != null && junctions.Count > 0)
                {
                    FormMultiEditJunc form = new FormMultiEditJunc(diz, junctions, net, netMan);
                    Point location = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    location.X += tvJunkLink.Width;
                    location.Y -= toolStripAddEdit.Height + form.Height / 2;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = location;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        tvJunkLink.SelectedNode = rootNet;
                    }
                }
            }
        }

        private void Tsmi_cancella3D_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            _ = netMan.NetworksSettings[net.Tipo];
            // Builds a Net3DManager for the current network and calls Delete3DNet with the flags
            // shown.
            Net3DManager manager3D = new Net3DManager(diz, net, netMan);
            manager3D.Delete3DNet(true, true, false);
        }

        /// <summary>
        /// Activates and focuses the main window before running ControlloCoerenzaGeometrica.
        /// Results 0 and -1 each pick a translated message naming badLink. Any result of 0 or below
        /// asks the user, with Cancel as the default button; Cancel zooms to badLink and skips
        /// drawing. Positive results draw directly.
        /// </summary>
        private void Tsmi_rete3D_Click(object sender, EventArgs e)
        {
            CDPaletteCommand.EnableMainWindow(true);
            CDPaletteCommand.SetActiveMainWindow();
            CDPaletteCommand.SetFocusMainWindow();
            CdNet net = (CdNet)currentNode.Tag;
            _ = netMan.NetworksSettings[net.Tipo];
            CdLink badLink = null;
            int check = net.ControlloCoerenzaGeometrica(out badLink);
            string message = "";
            if (check == 0)
            {
                message = diz.TrMsg("Ramo ") + badLink.Nome + diz.TrMsg(":\nle dimesioni verticali eccedono uno dei due nodi collegati!");
            }
            else if (check == -1)
            {
                message = diz.TrMsg("Ramo ") + badLink.Nome + diz.TrMsg(":\nle dimensioni orizzontali eccedono uno dei due nodi collegati!");
            }
            if (check <= 0)
            {
                message += diz.TrMsg("\n\nOK = procedere ugualmente.\nAnnulla = Zoom sul ramo problematico.");
                if (MessageBox.Show(null, message, "CIVIL Design", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    badLink.Zoom();
                    return;
                }
            }
            // The wait window is open only around Draw3DNet. A result of 0 is reported as an error
            // after the window closes.
            WaitWnd.WaitWndFun wait = new WaitWnd.WaitWndFun(diz.TrMsg("Creazione rete 3D..."), WaitWnd.GIF_TYPE.LOADING, Color.AliceBlue, Color.Black);
            wait.Show();
            Net3DManager manager3D = new Net3DManager(diz, net, netMan);
            int result = manager3D.Draw3DNet();
            wait.Close();
            if (result == 0)
            {
                MessageBox.Show(null, diz.TrMsg("Problemi nella creazione della rete 3D!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After the U command, the element lists are emptied, tvNet returns to root (which hides
        /// the element panel through TvNet_AfterSelect) and every network reloads from the drawing.
        /// This is skipped only while a type node is current; root also passes, because root.Parent
        /// is null.
        /// </summary>
        private void Dwg_CommandEnded(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "U" && currentNode.Parent != root)
            {
                juncNode.Nodes.Clear();
                linkNode.Nodes.Clear();
                tvNet.SelectedNode = root;
                netMan.Reti.ForEach(t => t.LoadFromDrawing());
            }
        }

        /// <summary>
        /// Passes null for both element lists; Update passes explicit lists when only some texts
        /// are affected.
        /// </summary>
        private void Tsmi_CancellaTesti_Click(object sender, EventArgs e)
        {
            ((CdNet)currentNode.Tag).CancellaTesti(null, null);
        }

        /// <summary>
        /// If the type's TextAutoUpdate is 0, it is set to 1 for the duration of DisegnaTesti and
        /// set back to 0 afterwards. Any other value is left as it was. The settings object is the
        /// shared instance held by netMan.
        /// </summary>
        private void Tsmi_DisegnaTesti_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            NetSettings settings = netMan.NetworksSettings[net.Tipo];
            int forced = 0;
            if (settings.TextAutoUpdate == 0)
            {
                settings.TextAutoUpdate = 1;
                forced = 1;
            }
            net.DisegnaTesti(settings, netMan.Settings.NumDec, null, null);
            if (forced == 1)
            {
                settings.TextAutoUpdate = 0;
            }
        }

        /// <summary>
        /// Hands the manager, the current network and the translator to ExcelManager and runs
        /// Export.
        /// </summary>
        private void Tsmi_excel_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            ExcelManager excel = new ExcelManager(netMan, net, diz);
            excel.Export();
        }

        /// <summary>
        /// Opens FormTesti at the toolbar's screen point. On OK, the edited type settings are
        /// written back to the type's settings path.
        /// </summary>
        private void Tsmi_ImpostaTesti_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            NetSettings settings = netMan.NetworksSettings[net.Tipo];
            FormTesti form = new FormTesti(diz, settings);
            Point location = toolStripAddEdit.PointToScreen(toolStripAddEdit.Location);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
            if (form.ShowDialog() == DialogResult.OK)
            {
                string path = netMan.GetNetworkSettingPath(net.Tipo);
                ObjectSerializer.WriteXML(settings, path);
            }
        }

        /// <summary>
        /// Calls AllineaNodi(false, null) and then redraws the network texts with the type settings
        /// and NumDec decimals. The reset item below differs only by passing true.
        /// </summary>
        private void Tsmi_ruotaNodi_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                net.AllineaNodi(false, null);
                net.DisegnaTesti(netMan.NetworksSettings[net.Tipo], netMan.Settings.NumDec, null, null);
            }
        }

        private void Tsmi_resetRuotaNodi_Click(object sender, EventArgs e)
        {
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                net.AllineaNodi(true, null);
                net.DisegnaTesti(netMan.NetworksSettings[net.Tipo], netMan.Settings.NumDec, null, null);
            }
        }

        /// <summary>
        /// The On and Off items are shown only for network nodes (see TvNet_MouseDown), so
        /// currentNode.Tag is a CdNet here.
        /// </summary>
        private void Cms_Off_Click(object sender, EventArgs e)
        {
            ((CdNet)currentNode.Tag).OnOff(false);
        }

        private void Cms_On_Click(object sender, EventArgs e)
        {
            ((CdNet)currentNode.Tag).OnOff(true);
        }

        /// <summary>
        /// Syncs the palette with the drawing's implied selection. It runs only while the palette
        /// and the element panel are visible, the element tree is built and a node is current. Any
        /// open quick-edit form is closed and pickFirstObj is cleared before the selection is read.
        /// </summary>
        private void Dwg_ImpliedSelectionChanged(object sender, EventArgs e)
        {
            if (!_parent.Visible)
                return;
            if (!scRete.Visible)
                return;
            if (juncNode == null || linkNode == null)
                return;
            if (currentNode == null)
                return;

            pickFirstObj = null;
            if (fc != null)
            {
                fc.Close();
            }

            PromptSelectionResult result = dwg.Editor.SelectImplied();
            if (result.Status != PromptStatus.OK)
                return;

            SelectionSet selection = result.Value;
            if (selection.Count <= 0)
                return;

            // Only the last object of the selection drives the palette; with three entities
            // selected, the third one is used.
            SelectedObject selected = selection[selection.Count - 1];
            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = selected.ObjectId;
            // Read-only transaction to get the layer and xdata. Both exit paths abort it, because
            // nothing is written.
            Autodesk.AutoCAD.DatabaseServices.Transaction tr = dwg.Database.TransactionManager.StartTransaction();
            Autodesk.AutoCAD.DatabaseServices.Entity entity = tr.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
            string layer = entity.Layer;

            // Matches the first network in netMan.Reti whose name ends the layer name, ignoring
            // case; layer "NET_Water" would match a network named "water".
            CdNet net = netMan.Reti.FirstOrDefault(t => layer.ToLower().EndsWith(t.Nome.ToLower()));
            if (net == null)
            {
                tr.Abort();
                pickFirstObj = null;
                return;
            }

            // Selects every network node whose text equals the network name and loads its
            // elements. The break leaves only the inner loop, so the search goes on through the
            // remaining type nodes.
            foreach (TreeNode typeNode in root.Nodes)
            {
                foreach (TreeNode netNode in typeNode.Nodes)
                {
                    if (netNode.Text == net.Nome)
                    {
                        tvNet.SelectedNode = netNode;
                        currentNode = netNode;
                        ReloadTreeJuncLink(net);
                        break;
                    }
                }
            }

            // A block reference is looked up among the junction nodes, a Polyline2d among the link
            // nodes. The second value of the APP_NETWORKS xdata is read as the element name, which
            // is the node key set by ReloadTreeJuncLink.
            if (entity is Autodesk.AutoCAD.DatabaseServices.BlockReference && layer.EndsWith(currentNode.Text))
            {
                Autodesk.AutoCAD.DatabaseServices.ResultBuffer xdata = entity.GetXDataForApplication(CdNetManager.APP_NETWORKS);
                if (xdata != null)
                {
                    string name = (string)xdata.AsArray().ElementAt(1).Value;
                    TreeNode[] found = juncNode.Nodes.Find(name, false);
                    if (found.Count() > 0)
                    {
                        tvJunkLink.SelectedNode = found[0];
                        pickFirstObj = selected;
                        // With QuickEdit at 1, FormContext opens 50 px right of the pointer with
                        // its bottom 10 px above it. Pointer (800, 600) with a 200 px tall form
                        // gives (850, 390). fc.cdpr gives the form a reference to this palette.
                        if (netMan.Settings.QuickEdit == 1)
                        {
                            CdJunction junction = (CdJunction)tvJunkLink.SelectedNode.Tag;
                            fc = new FormContext(junction, null, netMan.Settings.NumDec, diz);
                            fc.StartPosition = FormStartPosition.Manual;
                            fc.Location = new Point(Cursor.Position.X + 50, Cursor.Position.Y - fc.Height - 10);
                            fc.cdpr = this;
                            fc.Show();
                        }
                    }
                }
            }
            else if (entity is Autodesk.AutoCAD.DatabaseServices.Polyline2d && layer.EndsWith(currentNode.Text))
            {
                Autodesk.AutoCAD.DatabaseServices.ResultBuffer xdata = entity.GetXDataForApplication(CdNetManager.APP_NETWORKS);
                if (xdata != null)
                {
                    string name = (string)xdata.AsArray().ElementAt(1).Value;
                    TreeNode[] found = linkNode.Nodes.Find(name, false);
                    if (found.Count() > 0)
                    {
                        tvJunkLink.SelectedNode = found[0];
                        pickFirstObj = selected;
                        if (netMan.Settings.QuickEdit == 1)
                        {
                            CdLink link = (CdLink)tvJunkLink.SelectedNode.Tag;
                            fc = new FormContext(null, link, netMan.Settings.NumDec, diz);
                            fc.StartPosition = FormStartPosition.Manual;
                            fc.Location = new Point(Cursor.Position.X + 50, Cursor.Position.Y - fc.Height - 10);
                            fc.cdpr = this;
                            fc.Show();
                        }
                    }
                }
            }
            else
            {
                // Any other entity type leaves pickFirstObj null, so the edit button falls back to
                // prompting.
                pickFirstObj = null;
            }
            tr.Abort();
        }

        private void Tsmi_zoom_nodo_Click(object sender, EventArgs e)
        {
            // Uses the selected element node. The zoom items are visible only when a junction or
            // link node is selected, respectively.
            CdJunction junction = (CdJunction)tvJunkLink.SelectedNode.Tag;
            if (junction != null)
            {
                junction.Zoom();
            }
        }

        private void Tsmi_zoom_ramo_Click(object sender, EventArgs e)
        {
            CdLink link = (CdLink)tvJunkLink.SelectedNode.Tag;
            if (link != null)
            {
                link.Zoom();
            }
        }

        /// <summary>
        /// Attaches cms_net to the tree, sets each item's visibility by index (see cms_net) and
        /// shows the menu at the mouse position in tree coordinates.
        /// </summary>
        private void ShowNetMenu(MouseEventArgs e, bool zoomJunc, bool zoomLink, bool rotate, bool resetRotate, bool multiJunc, bool multiLink)
        {
            tvJunkLink.ContextMenuStrip = cms_net;
            cms_net.Items[0].Visible = zoomJunc;
            cms_net.Items[1].Visible = zoomLink;
            cms_net.Items[2].Visible = rotate;
            cms_net.Items[3].Visible = resetRotate;
            cms_net.Items[4].Visible = multiJunc;
            cms_net.Items[5].Visible = multiLink;
            cms_net.Show(tvJunkLink, e.X, e.Y);
        }

        /// <summary>
        /// Chooses the menu from the selected node, not the node under the pointer. rootNet shows
        /// no menu. The junction folder offers rotate, reset and multi-edit of junctions. The link
        /// folder offers multi-edit of links. Element nodes offer their zoom item.
        /// </summary>
        private void TvJunkLink_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            TreeNode node = tvJunkLink.SelectedNode;
            if (node == rootNet)
            {
                tvJunkLink.ContextMenuStrip = null;
                return;
            }
            if (node == juncNode)
            {
                ShowNetMenu(e, false, false, true, true, true, false);
                return;
            }
            if (node == linkNode)
            {
                ShowNetMenu(e, false, false, false, false, false, true);
                return;
            }
            if (node.Parent == juncNode)
            {
                ShowNetMenu(e, true, false, false, false, false, false);
                return;
            }
            if (node.Parent == linkNode)
            {
                ShowNetMenu(e, false, true, false, false, false, false);
            }
        }

        private void AddDataRow(string label, string value)
        {
            // Adds one label/value row; FinishDataList must run after the last row to set colours
            // and widths.
            lv_data.Items.Add(new ListViewItem(new string[] { label, value }));
        }

        /// <summary>
        /// UseItemStyleForSubItems must be false, or the per-subitem colours are ignored. The value
        /// column takes the rest of the list width minus 25 px; a 294 px list gives 294 − 150 − 25
        /// = 119.
        /// </summary>
        private void FinishDataList()
        {
            foreach (ListViewItem item in lv_data.Items)
            {
                item.UseItemStyleForSubItems = false;
                item.SubItems[0].ForeColor = Color.Black;
                item.SubItems[1].ForeColor = Color.Black;
            }
            lv_data.Columns[0].Width = 150;
            lv_data.Columns[1].Width = lv_data.Width - lv_data.Columns[0].Width - 25;
        }

        /// <summary>
        /// The three structural nodes collapse the data panel. Junction and link nodes clear the
        /// list and refill it from the Tag.
        /// </summary>
        private void TvJunkLink_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == rootNet || e.Node == juncNode || e.Node == linkNode)
            {
                sc_tree_down.Panel2Collapsed = true;
                return;
            }

            if (e.Node.Parent == juncNode)
            {
                // "N" plus NumDec gives a fixed-decimal format with grouping. With NumDec 2,
                // 1234.5 prints as "1,234.50" in the en-US culture.
                string format = "N" + netMan.Settings.NumDec.ToString();
                lv_data.Items.Clear();
                sc_tree_down.Panel2Collapsed = false;
                gb_data.Text = diz.TrMsg("Dati nodo ") + e.Node.Text;
                CdJunction junction = (CdJunction)e.Node.Tag;
                if (junction == null)
                    return;

                // Size rows depend on type and shape. A rectangular manhole shows DimX and DimY, a
                // circular one shows DimX as its diameter, and wall and base thickness appear only
                // for manholes. Fittings add the FittingType file name without its extension.
                bool isManhole = junction.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE;
                AddDataRow(diz.TrMsg("Tipo nodo"), isManhole ? diz.TrMsg("Pozzetto") : diz.TrMsg("Raccordo"));
                AddDataRow(diz.TrMsg("Quota testa [m]"), junction.Qt.ToString(format, ci));
                AddDataRow(diz.TrMsg("Quota fondo [m]"), junction.Qf.ToString(format, ci));
                AddDataRow(diz.TrMsg("Altezza [m]"), junction.H.ToString(format, ci));
                AddDataRow(diz.TrMsg("Nome blocco"), junction.Blocco);
                AddDataRow(diz.TrMsg("Descrizione"), junction.Descrizione);
                if (junction.Tipo == CdJunction.JUNCTION_TYPE.FITTING)
                {
                    AddDataRow(diz.TrMsg("Tipo raccordo"), System.IO.Path.GetFileNameWithoutExtension(junction.FittingType));
                }
                AddDataRow(diz.TrMsg("Materiale"), junction.Material);
                if (junction.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR && isManhole)
                {
                    AddDataRow(diz.TrMsg("Dimensione X [m]"), junction.DimX.ToString(format, ci));
                    AddDataRow(diz.TrMsg("Dimensione Y [m]"), junction.DimY.ToString(format, ci));
                }
                else if (junction.Shape == CdJunction.JUNCTION_SHAPE.CIRCULAR && isManhole)
                {
                    AddDataRow(diz.TrMsg("Diametro [m]"), junction.DimX.ToString(format, ci));
                }
                if (isManhole)
                {
                    AddDataRow(diz.TrMsg("Spessore pareti [m]"), junction.WallThick.ToString(format, ci));
                    AddDataRow(diz.TrMsg("Spessore base [m]"), junction.BaseThick.ToString(format, ci));
                }
                FinishDataList();
                return;
            }

            if (e.Node.Parent == linkNode)
            {
                string format = "N" + netMan.Settings.NumDec.ToString();
                CdNet net = (CdNet)currentNode.Tag;
                lv_data.Items.Clear();
                sc_tree_down.Panel2Collapsed = false;
                gb_data.Text = diz.TrMsg("Dati ramo ") + e.Node.Text;
                CdLink link = (CdLink)e.Node.Tag;
                if (link == null)
                    return;

                string descriptionLabel = diz.TrMsg("Descrizione");
                if (link.LinkType == CdLink.LINK_TYPE.CARRIER)
                {
                    descriptionLabel = diz.TrMsg("Equipaggiamento");
                }

                double slope = 0d;
                double drop = 0d;
                CdJunction junctionIn = null;
                CdJunction junctionOut = null;
                // GetLinkJunctions resolves the link's two end junctions. Lung3D returns the 3D
                // length and fills drop and slope through out parameters.
                net.GetLinkJunctions(link, out junctionIn, out junctionOut);
                double length3D = link.Lung3D(junctionIn, junctionOut, out drop, out slope);

                AddDataRow(descriptionLabel, link.Equipment);
                AddDataRow(diz.TrMsg("Materiale"), link.Material);

                // Section sizes are shown in mm (factor 1000), or in cm (factor 100) when the
                // lowercased material equals the translated "calcestruzzo" or "cemento". A
                // Diameter of 0.25 shows as 250.0 [mm] or 25.0 [cm], always with one decimal.
                double factor = 1000d;
                string unit = "[mm]";
                if (link.Material.ToLower() == diz.TrMsg("calcestruzzo") || link.Material.ToLower() == diz.TrMsg("cemento"))
                {
                    factor = 100d;
                    unit = "[cm]";
                }

                if (link.SezioneUtente != "")
                {
                    AddDataRow(diz.TrMsg("Sezione utente"), link.DescrizioneSezUtente());
                }

                // When Altezza is 0, the first size row is labelled as a diameter; otherwise it is
                // labelled as a base and a height row follows.
                string diameterLabel = link.Altezza == 0d ? diz.TrMsg("Diametro ") : diz.TrMsg("Base ");
                AddDataRow(diameterLabel + unit, (link.Diameter * factor).ToString("N1", ci));
                if (link.Altezza != 0d)
                {
                    AddDataRow(diz.TrMsg("Altezza ") + unit, (link.Altezza * factor).ToString("N1", ci));
                }
                AddDataRow(diz.TrMsg("Spessore ") + unit, (link.Thickness * factor).ToString("N1", ci));
                AddDataRow(diz.TrMsg("Offset iniziale [m]"), link.OffsetIN.ToString(format, ci));
                AddDataRow(diz.TrMsg("Offset finale [m]"), link.OffsetOUT.ToString(format, ci));
                AddDataRow(diz.TrMsg("Lunghezza 2D [m]"), link.Lung2D().ToString(format, ci));
                AddDataRow(diz.TrMsg("Lunghezza 3D [m]"), length3D.ToString(format, ci));
                // Slope is a ratio shown as a percentage: 0.015 with NumDec 2 prints 1.50.
                AddDataRow(diz.TrMsg("Pendenza [%]"), (slope * 100d).ToString(format, ci));
                AddDataRow(diz.TrMsg("Dislivello [m]"), drop.ToString(format, ci));

                string parallelLabel = diz.TrMsg("N° tubazioni parallele");
                if (link.LinkType == CdLink.LINK_TYPE.CARRIER)
                {
                    parallelLabel = diz.TrMsg("N° cavidotti paralleli");
                }
                AddDataRow(parallelLabel, link.NumParallelPipes.ToString());
                FinishDataList();
            }
        }

        /// <summary>
        /// Offered only on network-type nodes, so currentNode.Text is a type name and serves as the
        /// NetworksSettings key.
        /// </summary>
        private void Cms_netSettings_Click(object sender, EventArgs e)
        {
            LoadLineTypes();
            string netType = currentNode.Text;
            NetSettings settings = netMan.NetworksSettings[netType];
            FormNetSettings form = new FormNetSettings(diz, netType, settings, netMan) { StartPosition = FormStartPosition.Manual };
            Point location = tvNet.PointToScreen(currentNode.Bounds.Location);
            form.Location = location;
            form.ShowDialog();
        }

        private void Tsb_generalSettings_Click(object sender, EventArgs e)
        {
            // The file name is appended to GetMainFolder's result without a separator. On OK with
            // QuickEdit at 1, QPMODE is set to 1 through the general utilities.
            FormGeneralSettings form = new FormGeneralSettings(diz, netMan.Settings, netMan.GetMainFolder() + "GeneralSettings.set");
            Point location = toolStripUp.PointToScreen(tsb_generalSettings.Bounds.Location);
            location.X += 20;
            location.Y += 20;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
            if (form.ShowDialog() == DialogResult.OK && netMan.Settings.QuickEdit == 1)
            {
                CADInterfaceMgd.IGeneralUtilsMgd utils = CADFactoryMgd.CADFactory.GetGeneralUtils();
                CADInterfaceMgd.CADDatoArrayMgd value = new CADInterfaceMgd.CADDatoArrayMgd(1, 0);
                utils.SetVar("QPMODE", value);
            }
        }

        /// <summary>
        /// Closes the given form and runs the edit handler as a left click with Clicks set to 3.
        /// That count tells Tsb_edit_Click to place the form at pt, taken as screen coordinates,
        /// instead of beside the tree.
        /// </summary>
        public void PerformEdit(Point pt, Form _parent)
        {
            _parent.Close();
            Tsb_edit_Click(null, new MouseEventArgs(MouseButtons.Left, 3, pt.X, pt.Y, 0));
        }

        /// <summary>
        /// Without pickFirstObj, the network prompts through AskForEditing. Otherwise the selected
        /// element node supplies the junction or the link, and the other is a new empty
        /// placeholder. If pickFirstObj is set but no element node is selected, result stays 0 and
        /// no form opens.
        /// </summary>
        private void Tsb_edit_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            LoadLineTypes();
            CdNet net = (CdNet)currentNode.Tag;
            CdJunction junction = null;
            CdLink link = null;
            if (net != null)
            {
                int result = 0;
                if (pickFirstObj == null)
                {
                    Point location = tvJunkLink.PointToScreen(toolStripAddEdit.Location);
                    Cursor.Position = new Point(location.X + Width + 100, location.Y);
                    result = net.AskForEditing(out junction, out link, diz);
                }
                else if (tvJunkLink.SelectedNode.Parent == juncNode)
                {
                    junction = (CdJunction)tvJunkLink.SelectedNode.Tag;
                    link = new CdLink();
                    result = 1;
                }
                else if (tvJunkLink.SelectedNode.Parent == linkNode)
                {
                    junction = new CdJunction();
                    link = (CdLink)tvJunkLink.SelectedNode.Tag;
                    result = 1;
                }

                if (result == 1)
                {
                    // The final true marks an edit; the add handlers pass false. Only OK reloads
                    // the element tree.
                    FormAddElements form = new FormAddElements(diz, net, netMan, junction, new CdJunction(), link, true) { StartPosition = FormStartPosition.Manual };
                    Point formLocation = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    formLocation.X += tvJunkLink.Width;
                    formLocation.Y -= toolStripAddEdit.Height + 8;
                    // Clicks == 3 comes only from PerformEdit, whose X and Y are already screen
                    // coordinates.
                    if (e.Clicks == 3)
                    {
                        formLocation = new Point(e.X, e.Y);
                    }
                    form.Location = formLocation;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        ReloadTreeJuncLink(net);
                    }
                }
            }
        }

        /// <summary>
        /// Requires a positive result and a non-null junction. The form gets a fresh CdJunction as
        /// its second junction and no link.
        /// </summary>
        private void Tsb_addJunc_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                NetSettings settings = netMan.NetworksSettings[net.Tipo];
                Point location = tvJunkLink.PointToScreen(toolStripAddEdit.Location);
                Cursor.Position = new Point(location.X + Width + 100, location.Y);
                CdJunction junction = null;
                if (net.AskForAddingJunc(out junction, diz, settings) > 0 && junction != null)
                {
                    FormAddElements form = new FormAddElements(diz, net, netMan, junction, new CdJunction(), null, false) { StartPosition = FormStartPosition.Manual };
                    Point formLocation = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    formLocation.X += tvJunkLink.Width;
                    formLocation.Y -= toolStripAddEdit.Height + 8;
                    form.Location = formLocation;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        ReloadTreeJuncLink(net);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as adding a link from a polyline, but the elements come from AskForAddingLink.
        /// </summary>
        private void Tsb_addLink_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            LoadLineTypes();
            CdNet net = (CdNet)currentNode.Tag;
            if (net != null)
            {
                NetSettings settings = netMan.NetworksSettings[net.Tipo];
                Point location = tvJunkLink.PointToScreen(toolStripAddEdit.Location);
                Cursor.Position = new Point(location.X + Width + 100, location.Y);
                if (net.AskForAddingLink(out askIn, out askOut, out askLink, diz, settings) == 1)
                {
                    FormAddElements form = new FormAddElements(diz, net, netMan, askIn, askOut, askLink, false) { StartPosition = FormStartPosition.Manual };
                    Point formLocation = sc_tree_down.PointToScreen(tvJunkLink.Location);
                    formLocation.X += tvJunkLink.Width;
                    formLocation.Y -= toolStripAddEdit.Height + 8;
                    form.Location = formLocation;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        ReloadTreeJuncLink(net);
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the network tree panel and both toolbars together.
        /// </summary>
        private void Freeze(bool freeze)
        {
            sc_tree_up.Panel2.Enabled = !freeze;
            toolStripAddEdit.Enabled = !freeze;
            toolStripUp.Enabled = !freeze;
        }

        /// <summary>
        /// Shown only for network nodes. After confirmation, the network leaves netMan.Reti and the
        /// reduced list is saved to the drawing; then its entities are erased and its tree node
        /// removed.
        /// </summary>
        private void Cms_deleteRete_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                if (MessageBox.Show(null, diz.TrMsg("Eliminare l'intera rete selezionata?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;

                CdNet net = (CdNet)currentNode.Tag;
                netMan.Reti.Remove(net);
                netMan.SaveNetworksInDrawing();
                net.Erase();
                currentNode.Remove();
            }
        }

        /// <summary>
        /// currentNode is updated first, for every node. Root and type nodes hide the element
        /// panel. A network loads only once IsInit reports the project as initialized; otherwise
        /// the panel keeps its visibility.
        /// </summary>
        private void TvNet_AfterSelect(object sender, TreeViewEventArgs e)
        {
            currentNode = e.Node;
            if (e.Node == root || e.Node.Parent == root)
            {
                scRete.Visible = false;
                return;
            }
            if (!IsInit())
                return;

            CdNet net = (CdNet)e.Node.Tag;
            ReloadTreeJuncLink(net);
            scRete.Visible = true;
        }

        /// <summary>
        /// Shown only on type nodes, so the selected node's text is the type passed to FormNet. On
        /// OK, the last entry of netMan.Reti is taken as the new network and added under the type
        /// node, keyed and labelled by its name. Then root is selected.
        /// </summary>
        private void Cms_addRete_Click(object sender, EventArgs e)
        {
            if (new FormNet(diz, netMan, tvNet.SelectedNode.Text).ShowDialog() == DialogResult.OK)
            {
                CdNet net = netMan.Reti.Last();
                currentNode.Nodes.Add(net.Nome, net.Nome, 0, 0).Tag = net;
                currentNode.Expand();
                tvNet.SelectedNode = root;
            }
        }

        /// <summary>
        /// Chooses the menu from currentNode, the last selected node. A type node offers add and
        /// settings, with the settings text set to the translated label plus the type name. A
        /// network node offers on, off and delete. Any other case, including a left click, detaches
        /// the menu.
        /// </summary>
        private void TvNet_MouseDown(object sender, MouseEventArgs e)
        {
            if (currentNode == null || currentNode == root)
            {
                tvNet.ContextMenuStrip = null;
                return;
            }
            if (currentNode.Parent == root && e.Button == MouseButtons.Right)
            {
                tvNet.ContextMenuStrip = cms_reti;
                cms_reti.Items[0].Visible = true;
                cms_reti.Items[1].Visible = false;
                cms_reti.Items[2].Visible = false;
                cms_reti.Items[3].Visible = false;
                cms_reti.Items[4].Visible = true;
                cms_reti.Items[4].Text = diz.TrMsg("Impostazioni ") + currentNode.Text;
                cms_reti.Show(tvNet, e.X, e.Y);
                return;
            }
            if (currentNode.Parent.Parent == root && e.Button == MouseButtons.Right)
            {
                tvNet.ContextMenuStrip = cms_reti;
                cms_reti.Items[0].Visible = false;
                cms_reti.Items[1].Visible = true;
                cms_reti.Items[2].Visible = true;
                cms_reti.Items[3].Visible = true;
                cms_reti.Items[4].Visible = false;
                cms_reti.Show(tvNet, e.X, e.Y);
                return;
            }
            tvNet.ContextMenuStrip = null;
        }

        private void Tsb_exit_Click(object sender, EventArgs e)
        {
            // Removes the palette from its set through Close.
            Close();
        }

        /// <summary>
        /// Close passes this same translated name to RemovePalette.
        /// </summary>
        public string PaletteName
        {
            get { return diz.TrMsg("RETI TECNOLOGICHE"); }
        }

        /// <summary>
        /// Each assignment subscribes to the parent's document-current and document-destroyed
        /// events.
        /// </summary>
        public CDPaletteSet PaletteSet
        {
            get { return _parent; }
            set
            {
                _parent = value;
                _parent.DwgBecameCurrent += _parent_DwgBecameCurrent;
                _parent.DwgDestroyed += _parent_DwgDestroyed;
            }
        }

        /// <summary>
        /// Ignored after Close and for documents without a database. The old document's handlers
        /// are removed before the new ones are added, so events are not received twice. Then the
        /// parent is shown and both trees are rebuilt from the new drawing.
        /// </summary>
        private void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            if (paletteRemoved)
                return;
            if (e.Document == null || e.Document.Database == null)
                return;

            if (dwg != null)
            {
                dwg.ImpliedSelectionChanged -= Dwg_ImpliedSelectionChanged;
                dwg.CommandEnded -= Dwg_CommandEnded;
            }
            dwg = e.Document;
            dwg.ImpliedSelectionChanged += Dwg_ImpliedSelectionChanged;
            dwg.CommandEnded += Dwg_CommandEnded;
            if (_parent != null)
            {
                _parent.Visible = true;
                InitForm();
            }
        }

        /// <summary>
        /// Hides the palette when no active document remains.
        /// </summary>
        private void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            if (_parent != null && _parent.GetDwgManager().MdiActiveDocument == null)
            {
                _parent.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing when no palette set was assigned; paletteRemoved stays false in that case.
        /// </summary>
        public void Close()
        {
            if (_parent != null)
            {
                _parent.RemovePalette(PaletteName);
                paletteRemoved = true;
            }
        }

        /// <summary>
        /// Rebuilds both trees from scratch; it runs from the constructor and whenever another
        /// document becomes current. ReadNetworksFromDrawing must run before the type loop, which
        /// fills the network nodes from netMan.Reti.
        /// </summary>
        private void InitForm()
        {
            toolStripUp.Renderer = new MyRenderer2();
            toolStripAddEdit.Renderer = new MyRenderer();
            tsl_topologia.Text = diz.TrMsg("Topologia:");
            tvNet.Nodes.Clear();
            netMan.ReadNetworksFromDrawing();
            tsl_Title.Text = diz.TrMsg("RETI TECNOLOGICHE");

            root = tvNet.Nodes.Add("root", diz.TrMsg("ELENCO RETI"), -1, -1);
            root.NodeFont = new Font(Font, FontStyle.Bold);
            // Assigning Text again after setting a bold NodeFont makes the tree remeasure the
            // node, so the bold text is not cut off.
            root.Text = root.Text;

            foreach (KeyValuePair<string, string> netType in netMan.NetTypes)
            {
                TreeNode node = null;
                // A non-empty value is read as a bitmap file path. The image is registered under
                // the type key and used as that node's image key. An empty value uses image index
                // 0.
                if (netType.Value != "")
                {
                    Image image = new Bitmap(netType.Value, false);
                    IL_tvNet.Images.Add(netType.Key, image);
                    node = root.Nodes.Add(netType.Key, netType.Key, netType.Key, netType.Key);
                }
                else
                {
                    node = root.Nodes.Add(netType.Key, netType.Key, 0, 0);
                }
                if (node != null)
                {
                    // Network nodes get the name as text and the CdNet as Tag but no key.
                    // Dwg_ImpliedSelectionChanged therefore finds them by Text.
                    netMan.Reti.Where(t => t.Tipo == netType.Key).ToList().ForEach(t => node.Nodes.Add(t.Nome).Tag = t);
                }
            }

            tvNet.ExpandAll();
            // Selecting root fires TvNet_AfterSelect, which hides the element panel until a
            // network is chosen.
            tvNet.SelectedNode = root;
            sc_tree_down.Panel2Collapsed = true;

            tvJunkLink.Nodes.Clear();
            // The keys "juncs" and "links" and the image indices 1 and 2 match IL_elem.
            // ReloadTreeJuncLink adds the element children later.
            rootNet = tvJunkLink.Nodes.Add("net", "net", 0, 0);
            juncNode = rootNet.Nodes.Add("juncs", diz.TrMsg("NODI"), 1, 1);
            linkNode = rootNet.Nodes.Add("links", diz.TrMsg("RAMI"), 2, 2);
            tvJunkLink.ExpandAll();

            TranslateForm.Translate(Controls, diz);
            TranslateForm.Translate(toolStripUp, diz);
            TranslateForm.Translate(toolStripAddEdit, diz);
            TranslateForm.Translate(cms_reti, diz);
            TranslateForm.Translate(cms_net, diz);
        }

        /// <summary>
        /// Rebuilds netMan.Linetypes from the table records found with an empty prefix. ByBlock and
        /// ByLayer use their name as the description. Other records are looked up again and field 3
        /// is read as the description. Records for which FindTableRecord returns 0 are skipped.
        /// </summary>
        private void LoadLineTypes()
        {
            netMan.Linetypes.Clear();
            CADInterfaceMgd.ITableUtilsMgd tableUtils = CADFactoryMgd.CADFactory.GetTableUtils();
            CADInterfaceMgd.CADDatoArrayMgd names = new CADInterfaceMgd.CADDatoArrayMgd();
            tableUtils.FindTableRecordsByNamePrefix(names, 10052, "", null);
            for (int i = 0; i < names.GetCount(); i++)
            {
                string name = names[i].GetStringa();
                if (name == "ByBlock" || name == "ByLayer")
                {
                    netMan.Linetypes.Add(new LineType(name, name));
                }
                else
                {
                    CADInterfaceMgd.ITableRecordIDMgd record = null;
                    if (tableUtils.FindTableRecord(out record, 10052, name, null) != 0)
                    {
                        CADInterfaceMgd.CADDatoArrayMgd data = new CADInterfaceMgd.CADDatoArrayMgd();
                        data.Add(3);
                        record.GetDato(data);
                        string description = data[0].GetStringa();
                        netMan.Linetypes.Add(new LineType(name, description));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all element nodes of the given network, keyed by Nome so that Nodes.Find works.
        /// Sort orders nodes by text, so "N10" comes before "N2". Selecting rootNet at the end
        /// collapses the data panel.
        /// </summary>
        private void ReloadTreeJuncLink(CdNet net)
        {
            juncNode.Nodes.Clear();
            linkNode.Nodes.Clear();
            rootNet.Text = net.Nome;
            foreach (CdJunction junction in net.Nodi)
            {
                juncNode.Nodes.Add(junction.Nome, junction.Nome, 1, 1).Tag = junction;
            }
            foreach (CdLink link in net.Rami)
            {
                linkNode.Nodes.Add(link.Nome, link.Nome, 2, 2).Tag = link;
            }
            tvJunkLink.Sort();
            rootNet.ExpandAll();
            tvJunkLink.SelectedNode = rootNet;
        }

        /// <summary>
        /// Releases the previous objects, then collects up to 10000 entities matching either filter
        /// condition. An object is kept only when caricaDaId returns nonzero; dato 22400 is then
        /// read from each kept object.
        /// </summary>
        private void LoadTracciati()
        {
            LiberaTracciati();
            CADInterfaceMgd.IEntityUtilsMgd entityUtils = CADFactoryMgd.CADFactory.GetEntityUtils();
            CADInterfaceMgd.CADDatoArrayMgd filter = new CADInterfaceMgd.CADDatoArrayMgd();
            filter.Add(-4, "<or");
            filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
            filter.Add(5020, "CDTRACCIATO");
            filter.Add(-4, "or>");
            CADInterfaceMgd.CADDatoArrayMgd ids = new CADInterfaceMgd.CADDatoArrayMgd();
            if (entityUtils.SSGetEntity(ids, "_X", null, null, filter, 10000) != 0)
            {
                CDEngineeringMix.Tracciato.ITracciatoFactoryMgd factory = CDEngineeringMix.Tracciato.ITracciatoFactoryMgd.getFactory(0);
                foreach (CADInterfaceMgd.CADDatoArrayMgd.CADDato item in ids)
                {
                    CADInterfaceMgd.IEntityIDMgd entityId = item.GetEntityID();
                    CDEngineeringMix.Tracciato.ITracciato tracciato = (CDEngineeringMix.Tracciato.ITracciato)factory.getTracciato(0);
                    if (tracciato.caricaDaId(entityId) != 0)
                    {
                        tracciati.Add(entityId, tracciato);
                    }
                }
                foreach (CDEngineeringMix.Tracciato.ITracciato tracciato in tracciati.Values)
                {
                    GenericDatoMgd.DatoMgd value = new GenericDatoMgd.DatoMgd();
                    ((CDFoundationMix.ICDObjectMgd)tracciato).getDato(22400, value);
                }
            }
        }

        /// <summary>
        /// Releases every native pointer before emptying the dictionary, so no entry is dropped
        /// without liberaPtr.
        /// </summary>
        private void LiberaTracciati()
        {
            foreach (CDEngineeringMix.Tracciato.ITracciato tracciato in tracciati.Values)
            {
                ((CDFoundationMix.ICDObjectMgd)tracciato).liberaPtr();
            }
            tracciati.Clear();
        }

        private bool IsInit()
        {
            return ProjectManager.CDProjectManager.IsCDInizializzato();
        }

        /// <summary>
        /// Queues msg with document activation, no wrap-up of an inactive document and no echo;
        /// without a document it does nothing.
        /// </summary>
        private void SendCommandLine(string msg)
        {
            if (dwg != null)
            {
                dwg.SendStringToExecute(msg, true, false, false);
            }
        }

        /// <summary>
        /// Reacts to a notification for entity id with an event code and a command name, after
        /// resetting the element selection to rootNet. Code 1 refuses DROPGEOM and COPY. Code 0
        /// removes the matching element, or reloads everything after U. Code 2 applies
        /// GRIP_STRETCH, DROPGEOM or MOVE edits to link vertices or junction positions.
        /// </summary>
        public void Update(CADInterfaceMgd.IEntityIDMgd id, int evento, string cmd)
        {
            tvJunkLink.SelectedNode = rootNet;
            if (evento == 1)
            {
                if (cmd == "DROPGEOM" || cmd == "COPY")
                {
                    // The refusal prints a translated prompt and queues _u to the command line.
                    CADFactoryMgd.CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nOperazione non consentita!"));
                    CADFactoryMgd.CADFactory.GetGeneralUtils().SendToExecute("_u\n");
                }
                return;
            }

            CADInterfaceMgd.IEntityIDMgd junctionId = null;
            CADInterfaceMgd.IEntityIDMgd linkId = null;
            // Graphical type 10032 is handled as a junction id and 10022 as a link id. Any other
            // type returns here for codes 0 and 2.
            if (id.GetGraphicalType() == 10032)
            {
                junctionId = id;
            }
            else if (id.GetGraphicalType() == 10022)
            {
                linkId = id;
            }
            else
            {
                return;
            }

            if (evento == 0)
            {
                if (cmd != "U")
                {
                    string layer = "";
                    string nomerete = "";
                    id.GetLayer(ref layer);
                    if (layer.StartsWith(CdNetManager.LAYER_NET_PREFIX))
                    {
                        // The network name is the layer name minus LAYER_NET_PREFIX; with a prefix
                        // of "NET_", layer "NET_Gas" gives "Gas". A layer without the prefix
                        // leaves it empty, and nothing is removed.
                        nomerete = layer.Substring(CdNetManager.LAYER_NET_PREFIX.Length, layer.Length - CdNetManager.LAYER_NET_PREFIX.Length);
                    }
                    // Locks the current document before the network's texts and entities are
                    // changed.
                    CADFactoryMgd.CADFactory.GetGeneralUtils().LockCurDoc(true);

                    if (junctionId != null && nomerete != "")
                    {
                        CdNet net = netMan.Reti.FirstOrDefault(t => t.Nome == nomerete);
                        if (net != null)
                        {
                            string nome = CdNet.GetElementName(id);
                            CdJunction junction = net.Nodi.FirstOrDefault(t => t.Nome == nome);
                            if (junction != null)
                            {
                                // Removing a junction also removes every link whose J_in or J_out
                                // names it and erases those links' entities. The texts of the
                                // junction and of those links are cleared first, while the links
                                // are still in the network.
                                List<CdLink> links = net.Rami.Where(t => t.J_in == nome || t.J_out == nome).ToList();
                                net.CancellaTesti(new List<CdJunction>() { junction }, links);
                                net.Nodi.Remove(junction);
                                links.ForEach(link =>
                                {
                                    net.Rami.Remove(link);
                                    link.Erase();
                                });
                                ReloadTreeJuncLink(net);
                                return;
                            }
                        }
                    }
                    else if (linkId != null && nomerete != "")
                    {
                        CdNet net = netMan.Reti.FirstOrDefault(t => t.Nome == nomerete);
                        if (net != null)
                        {
                            string nome = CdNet.GetElementName(id);
                            CdLink link = net.Rami.FirstOrDefault(t => t.Nome == nome);
                            if (link != null)
                            {
                                net.CancellaTesti(null, new List<CdLink>() { link });
                                net.Rami.Remove(link);
                                link.Erase();
                                ReloadTreeJuncLink(net);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // After U, the trees are cleared and every network reloads from the drawing,
                    // as in Dwg_CommandEnded.
                    juncNode.Nodes.Clear();
                    linkNode.Nodes.Clear();
                    tvNet.SelectedNode = root;
                    netMan.Reti.ForEach(t => t.LoadFromDrawing());
                    return;
                }
            }
            else if (evento == 2)
            {
                // Only these three commands are processed for code 2; any other command changes
                // nothing.
                if (cmd == "GRIP_STRETCH" || cmd == "DROPGEOM" || cmd == "MOVE")
                {
                    string layer = "";
                    string nomerete = "";
                    id.GetLayer(ref layer);
                    if (layer.StartsWith(CdNetManager.LAYER_NET_PREFIX))
                    {
                        nomerete = layer.Substring(CdNetManager.LAYER_NET_PREFIX.Length, layer.Length - CdNetManager.LAYER_NET_PREFIX.Length);
                    }

                    if (linkId != null && nomerete != "")
                    {
                        string nome = CdNet.GetElementName(linkId);
                        CdNet net = netMan.Reti.FirstOrDefault(t => t.Nome == nomerete);
                        if (net != null)
                        {
                            CdLink link = net.Rami.FirstOrDefault(t => t.Nome == nome);
                            if (link != null)
                            {
                                CADInterfaceMgd.IPolylineIDMgd poly = (CADInterfaceMgd.IPolylineIDMgd)linkId.GetCopiaAs(10001);
                                if (poly != null)
                                {
                                    CADInterfaceMgd.CADDatoArrayMgd vertexData = new CADInterfaceMgd.CADDatoArrayMgd();
                                    vertexData.Add(10);
                                    poly.GetVertexes(vertexData);
                                    CADInterfaceMgd.CADDatoArrayMgd points = vertexData[0].GetArray();
                                    if (points.GetCount() > 0 && link.Vertici.Count > 0)
                                    {
                                        GenericDatoMgd.Point3DMgd newFirst = points[0].GetPunto();
                                        GenericDatoMgd.Point3DMgd newLast = points[points.GetCount() - 1].GetPunto();
                                        GenericDatoMgd.Point3DMgd oldFirst = link.Vertici.First();
                                        GenericDatoMgd.Point3DMgd oldLast = link.Vertici.Last();

                                        // Ends are compared in plan (x and y only) with a 0.0001
                                        // tolerance. An end shifted by 0.00005 counts as unmoved.
                                        // Any moved end refuses the edit with a prompt and a
                                        // queued _u.
                                        int movedEnds = 0;
                                        if (Math.Abs(newFirst.x - oldFirst.x) > 0.0001 || Math.Abs(newFirst.y - oldFirst.y) > 0.0001)
                                        {
                                            movedEnds++;
                                        }
                                        if (Math.Abs(newLast.x - oldLast.x) > 0.0001 || Math.Abs(newLast.y - oldLast.y) > 0.0001)
                                        {
                                            movedEnds++;
                                        }
                                        if (movedEnds > 0)
                                        {
                                            CADFactoryMgd.CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nPer spostare un ramo, agire sul nodo relativo."));
                                            CADFactoryMgd.CADFactory.GetGeneralUtils().SendToExecute("_u\n");
                                            return;
                                        }

                                        // If the vertex count is unchanged and above 2, vertices 1
                                        // to the last are copied from the polyline. Otherwise the
                                        // list is rebuilt as old first, new interior points, old
                                        // last. For example, 3 stored vertices and a 4-point
                                        // polyline give [oldFirst, p1, p2, oldLast], and 2 points
                                        // give [oldFirst, oldLast].
                                        if (points.GetCount() > 2 && points.GetCount() == link.Vertici.Count)
                                        {
                                            for (int i = 1; i <= points.GetCount() - 1; i++)
                                            {
                                                link.Vertici[i] = points[i].GetPunto();
                                            }
                                        }
                                        else if (points.GetCount() >= 2)
                                        {
                                            link.Vertici.Clear();
                                            link.Vertici.Add(oldFirst);
                                            for (int i = 1; i < points.GetCount() - 1; i++)
                                            {
                                                link.Vertici.Add(points[i].GetPunto());
                                            }
                                            link.Vertici.Add(oldLast);
                                        }
                                        else if (points.GetCount() < 2)
                                        {
                                            CADFactoryMgd.CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nPolilinea degenere!"));
                                            CADFactoryMgd.CADFactory.GetGeneralUtils().SendToExecute("_u\n");
                                            return;
                                        }

                                        CdJunction junctionIn = null;
                                        CdJunction junctionOut = null;
                                        net.GetLinkJunctions(link, out junctionIn, out junctionOut);
                                        // Realigns and redraws texts only for the link's two end
                                        // junctions and the link itself.
                                        if (junctionIn != null && junctionOut != null)
                                        {
                                            NetSettings settings = netMan.NetworksSettings[net.Tipo];
                                            net.AllineaNodi(false, new List<CdJunction>() { junctionIn, junctionOut });
                                            net.DisegnaTesti(settings, netMan.Settings.NumDec, new List<CdJunction>() { junctionIn, junctionOut }, new List<CdLink>() { link });
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (junctionId != null && nomerete != "")
                    {
                        string nome = CdNet.GetElementName(junctionId);
                        CdNet net = netMan.Reti.FirstOrDefault(t => t.Nome == nomerete);
                        if (net != null)
                        {
                            NetSettings settings = netMan.NetworksSettings[net.Tipo];
                            CdJunction junction = net.Nodi.FirstOrDefault(t => t.Nome == nome);
                            if (junction != null)
                            {
                                // The block's insertion point is compared with Ins in plan, with a
                                // 1e-05 tolerance, so a purely vertical move changes nothing. On a
                                // plan move, insertion is copied into Ins, Ins.z is zeroed,
                                // insertion.z is assigned to Qt, and UpdateJunction runs with the
                                // flags shown.
                                CADInterfaceMgd.IBlockRefIDMgd blockRef = (CADInterfaceMgd.IBlockRefIDMgd)junctionId.GetCopiaAs(10002);
                                if (blockRef != null)
                                {
                                    CADInterfaceMgd.CADDatoArrayMgd data = new CADInterfaceMgd.CADDatoArrayMgd();
                                    data.Add(10);
                                    ((CADInterfaceMgd.IEntityIDMgd)blockRef).GetDato(data);
                                    GenericDatoMgd.Point3DMgd insertion = data[0].GetPunto();
                                    if (Math.Abs(insertion.x - junction.Ins.x) > 1e-05 || Math.Abs(insertion.y - junction.Ins.y) > 1e-05)
                                    {
                                        junction.Ins = insertion;
                                        junction.Ins.z = 0d;
                                        junction.Qt = insertion.z;
                                        net.UpdateJunction(junction, false, settings, netMan.Settings.NumDec, false, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. sc_main holds the network tree with its toolbar on top (220 px) and
        /// scRete below. scRete stacks the topology toolbar above sc_tree_down, whose upper panel
        /// is the element tree and whose lower panel is the data group. The menu item order set
        /// here fixes the indices used by ShowNetMenu and TvNet_MouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDPaletteReti));
            sc_main = new SplitContainer();
            sc_tree_up = new SplitContainer();
            toolStripUp = new ToolStrip();
            tsl_Title = new ToolStripLabel();
            toolStripSeparator1 = new ToolStripSeparator();
            tvNet = new TreeView();
            IL_tvNet = new ImageList(components);
            scRete = new SplitContainer();
            toolStripAddEdit = new ToolStrip();
            tsl_topologia = new ToolStripLabel();
            toolStripSeparator2 = new ToolStripSeparator();
            sc_tree_down = new SplitContainer();
            tvJunkLink = new TreeView();
            cms_net = new ContextMenuStrip(components);
            IL_elem = new ImageList(components);
            gb_data = new GroupBox();
            lv_data = new ListView();
            dato = new ColumnHeader();
            valore = new ColumnHeader();
            cms_reti = new ContextMenuStrip(components);
            tsb_exit = new ToolStripButton();
            tsb_generalSettings = new ToolStripButton();
            tsb_other = new ToolStripSplitButton();
            tsmi_RamoDaPoly = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            tsmi_DividiRamoPunto = new ToolStripMenuItem();
            tsmi_DividiRamoVertici = new ToolStripMenuItem();
            tsmi_DividiRamoPasso = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            tsmi_RicalcolaQt = new ToolStripMenuItem();
            b_edit = new ToolStripButton();
            b_addJunc = new ToolStripButton();
            b_addLink = new ToolStripButton();
            tsb_tools = new ToolStripDropDownButton();
            tsmi_DisegnaTesti = new ToolStripMenuItem();
            tsmi_CancellaTesti = new ToolStripMenuItem();
            tsmi_ImpostaTesti = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            tsmi_excel = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            tsmi_imposta3D = new ToolStripMenuItem();
            tsmi_rete3D = new ToolStripMenuItem();
            tsmi_cancella3D = new ToolStripMenuItem();
            tsmi_zoom_nodo = new ToolStripMenuItem();
            tsmi_zoom_ramo = new ToolStripMenuItem();
            tsmi_ruotaNodi = new ToolStripMenuItem();
            tsmi_resetRuotaNodi = new ToolStripMenuItem();
            tsmi_multieditJunc = new ToolStripMenuItem();
            tsmi_multieditLink = new ToolStripMenuItem();
            cms_addRete = new ToolStripMenuItem();
            cms_On = new ToolStripMenuItem();
            cms_Off = new ToolStripMenuItem();
            cms_deleteRete = new ToolStripMenuItem();
            cms_impostazioni_rete = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)sc_main).BeginInit();
            sc_main.Panel1.SuspendLayout();
            sc_main.Panel2.SuspendLayout();
            sc_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sc_tree_up).BeginInit();
            sc_tree_up.Panel1.SuspendLayout();
            sc_tree_up.Panel2.SuspendLayout();
            sc_tree_up.SuspendLayout();
            toolStripUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scRete).BeginInit();
            scRete.Panel1.SuspendLayout();
            scRete.Panel2.SuspendLayout();
            scRete.SuspendLayout();
            toolStripAddEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sc_tree_down).BeginInit();
            sc_tree_down.Panel1.SuspendLayout();
            sc_tree_down.Panel2.SuspendLayout();
            sc_tree_down.SuspendLayout();
            cms_net.SuspendLayout();
            gb_data.SuspendLayout();
            cms_reti.SuspendLayout();
            SuspendLayout();
            // 
            // sc_main
            // 
            sc_main.Dock = DockStyle.Fill;
            sc_main.Location = new Point(0, 0);
            sc_main.Name = "sc_main";
            sc_main.Orientation = Orientation.Horizontal;
            sc_main.Panel1.Controls.Add(sc_tree_up);
            sc_main.Panel2.Controls.Add(scRete);
            sc_main.Size = new Size(300, 759);
            sc_main.SplitterDistance = 220;
            sc_main.TabIndex = 0;
            // 
            // sc_tree_up
            // 
            sc_tree_up.Dock = DockStyle.Fill;
            sc_tree_up.FixedPanel = FixedPanel.Panel1;
            sc_tree_up.IsSplitterFixed = true;
            sc_tree_up.Location = new Point(0, 0);
            sc_tree_up.Name = "sc_tree_up";
            sc_tree_up.Orientation = Orientation.Horizontal;
            sc_tree_up.Panel1.Controls.Add(toolStripUp);
            sc_tree_up.Panel2.Controls.Add(tvNet);
            sc_tree_up.Size = new Size(300, 220);
            sc_tree_up.SplitterDistance = 32;
            sc_tree_up.TabIndex = 0;
            // 
            // toolStripUp
            // 
            toolStripUp.BackColor = SystemColors.Control;
            toolStripUp.Dock = DockStyle.Fill;
            toolStripUp.GripStyle = ToolStripGripStyle.Hidden;
            toolStripUp.Items.AddRange(new ToolStripItem[] { tsl_Title, toolStripSeparator1, tsb_exit, tsb_generalSettings });
            toolStripUp.Location = new Point(0, 0);
            toolStripUp.Name = "toolStripUp";
            toolStripUp.Size = new Size(300, 32);
            toolStripUp.TabIndex = 0;
            toolStripUp.Text = "toolStrip1";
            // 
            // tsl_Title
            // 
            tsl_Title.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            tsl_Title.Name = "tsl_Title";
            tsl_Title.Size = new Size(105, 29);
            tsl_Title.Text = "Reti tecnologiche";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 32);
            // 
            // tvNet
            // 
            tvNet.BackColor = SystemColors.Window;
            tvNet.Dock = DockStyle.Fill;
            tvNet.FullRowSelect = true;
            tvNet.HideSelection = false;
            tvNet.ImageIndex = 0;
            tvNet.ImageList = IL_tvNet;
            tvNet.Location = new Point(0, 0);
            tvNet.Name = "tvNet";
            tvNet.SelectedImageIndex = 0;
            tvNet.Size = new Size(300, 184);
            tvNet.TabIndex = 0;
            // 
            // IL_tvNet
            // 
            IL_tvNet.ImageStream = (ImageListStreamer)resources.GetObject("IL_tvNet.ImageStream");
            IL_tvNet.TransparentColor = Color.Transparent;
            IL_tvNet.Images.SetKeyName(0, "net16.png");
            // 
            // scRete
            // 
            scRete.Dock = DockStyle.Fill;
            scRete.IsSplitterFixed = true;
            scRete.Location = new Point(0, 0);
            scRete.Name = "scRete";
            scRete.Orientation = Orientation.Horizontal;
            scRete.Panel1.Controls.Add(toolStripAddEdit);
            scRete.Panel2.Controls.Add(sc_tree_down);
            scRete.Size = new Size(300, 535);
            scRete.SplitterDistance = 34;
            scRete.TabIndex = 0;
            // 
            // toolStripAddEdit
            // 
            toolStripAddEdit.BackColor = SystemColors.Control;
            toolStripAddEdit.Dock = DockStyle.Fill;
            toolStripAddEdit.GripStyle = ToolStripGripStyle.Hidden;
            toolStripAddEdit.Items.AddRange(new ToolStripItem[] { tsb_other, b_edit, b_addJunc, b_addLink, tsl_topologia, tsb_tools, toolStripSeparator2 });
            toolStripAddEdit.Location = new Point(0, 0);
            toolStripAddEdit.Name = "toolStripAddEdit";
            toolStripAddEdit.Size = new Size(300, 34);
            toolStripAddEdit.TabIndex = 0;
            // 
            // tsl_topologia
            // 
            tsl_topologia.Alignment = ToolStripItemAlignment.Right;
            tsl_topologia.Name = "tsl_topologia";
            tsl_topologia.Size = new Size(35, 31);
            tsl_topologia.Text = "topol";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 34);
            // 
            // sc_tree_down
            // 
            sc_tree_down.Dock = DockStyle.Fill;
            sc_tree_down.Location = new Point(0, 0);
            sc_tree_down.Name = "sc_tree_down";
            sc_tree_down.Orientation = Orientation.Horizontal;
            sc_tree_down.Panel1.Controls.Add(tvJunkLink);
            sc_tree_down.Panel2.Controls.Add(gb_data);
            sc_tree_down.Size = new Size(300, 497);
            sc_tree_down.SplitterDistance = 250;
            sc_tree_down.TabIndex = 1;
            // 
            // tvJunkLink
            // 
            tvJunkLink.BackColor = SystemColors.Window;
            tvJunkLink.ContextMenuStrip = cms_net;
            tvJunkLink.Dock = DockStyle.Fill;
            tvJunkLink.HideSelection = false;
            tvJunkLink.ImageIndex = 0;
            tvJunkLink.ImageList = IL_elem;
            tvJunkLink.Location = new Point(0, 0);
            tvJunkLink.Name = "tvJunkLink";
            tvJunkLink.SelectedImageIndex = 0;
            tvJunkLink.Size = new Size(300, 250);
            tvJunkLink.TabIndex = 0;
            // 
            // cms_net
            // 
            cms_net.Items.AddRange(new ToolStripItem[] { tsmi_zoom_nodo, tsmi_zoom_ramo, tsmi_ruotaNodi, tsmi_resetRuotaNodi, tsmi_multieditJunc, tsmi_multieditLink });
            cms_net.Name = "cms_net";
            cms_net.Size = new Size(182, 136);
            // 
            // IL_elem
            // 
            IL_elem.ImageStream = (ImageListStreamer)resources.GetObject("IL_elem.ImageStream");
            IL_elem.TransparentColor = Color.Transparent;
            IL_elem.Images.SetKeyName(0, "net16.png");
            IL_elem.Images.SetKeyName(1, "junc16.png");
            IL_elem.Images.SetKeyName(2, "link16.png");
            // 
            // gb_data
            // 
            gb_data.Controls.Add(lv_data);
            gb_data.Dock = DockStyle.Fill;
            gb_data.Location = new Point(0, 0);
            gb_data.Name = "gb_data";
            gb_data.Size = new Size(300, 243);
            gb_data.TabIndex = 0;
            gb_data.TabStop = false;
            gb_data.Text = "data";
            // 
            // lv_data
            // 
            lv_data.Columns.AddRange(new ColumnHeader[] { dato, valore });
            lv_data.Dock = DockStyle.Fill;
            lv_data.FullRowSelect = true;
            lv_data.HeaderStyle = ColumnHeaderStyle.None;
            lv_data.HideSelection = false;
            lv_data.Location = new Point(3, 16);
            lv_data.MultiSelect = false;
            lv_data.Name = "lv_data";
            lv_data.ShowItemToolTips = true;
            lv_data.Size = new Size(294, 224);
            lv_data.TabIndex = 0;
            lv_data.UseCompatibleStateImageBehavior = false;
            lv_data.View = View.Details;
            // 
            // dato
            // 
            dato.Text = "Dato";
            dato.Width = 200;
            // 
            // valore
            // 
            valore.Text = "Valore";
            valore.TextAlign = HorizontalAlignment.Right;
            // 
            // cms_reti
            // 
            cms_reti.Items.AddRange(new ToolStripItem[] { cms_addRete, cms_On, cms_Off, cms_deleteRete, cms_impostazioni_rete });
            cms_reti.Name = "cms_reti";
            cms_reti.Size = new Size(150, 114);
            // 
            // tsb_exit
            // 
            tsb_exit.Alignment = ToolStripItemAlignment.Right;
            tsb_exit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsb_exit.Image = (Image)resources.GetObject("tsb_exit.Image");
            tsb_exit.ImageTransparentColor = Color.Magenta;
            tsb_exit.Name = "tsb_exit";
            tsb_exit.Size = new Size(23, 29);
            tsb_exit.Text = "toolStripButton1";
            // 
            // tsb_generalSettings
            // 
            tsb_generalSettings.Image = Properties.Resources.settings;
            tsb_generalSettings.ImageTransparentColor = Color.Magenta;
            tsb_generalSettings.Name = "tsb_generalSettings";
            tsb_generalSettings.Size = new Size(95, 29);
            tsb_generalSettings.Text = "Impostazioni";
            // 
            // tsb_other
            // 
            tsb_other.Alignment = ToolStripItemAlignment.Right;
            tsb_other.AutoSize = false;
            tsb_other.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsb_other.DropDownButtonWidth = 20;
            tsb_other.DropDownItems.AddRange(new ToolStripItem[] { tsmi_RamoDaPoly, toolStripSeparator5, tsmi_DividiRamoPunto, tsmi_DividiRamoVertici, tsmi_DividiRamoPasso, toolStripSeparator6, tsmi_RicalcolaQt });
            tsb_other.Image = (Image)resources.GetObject("tsb_other.Image");
            tsb_other.ImageTransparentColor = Color.Magenta;
            tsb_other.Margin = new Padding(5, 1, 0, 2);
            tsb_other.Name = "tsb_other";
            tsb_other.Size = new Size(12, 31);
            // 
            // tsmi_RamoDaPoly
            // 
            tsmi_RamoDaPoly.Image = Properties.Resources.link_da_poly16;
            tsmi_RamoDaPoly.Name = "tsmi_RamoDaPoly";
            tsmi_RamoDaPoly.Size = new Size(210, 22);
            tsmi_RamoDaPoly.Text = "Ramo da polilinea";
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(207, 6);
            // 
            // tsmi_DividiRamoPunto
            // 
            tsmi_DividiRamoPunto.Image = Properties.Resources.link_cut16;
            tsmi_DividiRamoPunto.Name = "tsmi_DividiRamoPunto";
            tsmi_DividiRamoPunto.Size = new Size(210, 22);
            tsmi_DividiRamoPunto.Text = "Dividi ramo su punto";
            // 
            // tsmi_DividiRamoVertici
            // 
            tsmi_DividiRamoVertici.Image = Properties.Resources.link_cutV16;
            tsmi_DividiRamoVertici.Name = "tsmi_DividiRamoVertici";
            tsmi_DividiRamoVertici.Size = new Size(210, 22);
            tsmi_DividiRamoVertici.Text = "Dividi ramo sui vertici";
            // 
            // tsmi_DividiRamoPasso
            // 
            tsmi_DividiRamoPasso.Image = Properties.Resources.link_cutP16;
            tsmi_DividiRamoPasso.Name = "tsmi_DividiRamoPasso";
            tsmi_DividiRamoPasso.Size = new Size(210, 22);
            tsmi_DividiRamoPasso.Text = "Dividi ramo a passo";
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(207, 6);
            // 
            // tsmi_RicalcolaQt
            // 
            tsmi_RicalcolaQt.Image = Properties.Resources.RicalcolaQt;
            tsmi_RicalcolaQt.Name = "tsmi_RicalcolaQt";
            tsmi_RicalcolaQt.Size = new Size(210, 22);
            tsmi_RicalcolaQt.Text = "Ricalcola quote testa nodi";
            // 
            // b_edit
            // 
            b_edit.Alignment = ToolStripItemAlignment.Right;
            b_edit.AutoSize = false;
            b_edit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            b_edit.Image = Properties.Resources.edit;
            b_edit.ImageScaling = ToolStripItemImageScaling.None;
            b_edit.ImageTransparentColor = Color.Magenta;
            b_edit.Margin = new Padding(5, 1, 0, 2);
            b_edit.Name = "b_edit";
            b_edit.Size = new Size(30, 30);
            b_edit.Text = "Edita";
            b_edit.ToolTipText = "Edita elemento";
            // 
            // b_addJunc
            // 
            b_addJunc.Alignment = ToolStripItemAlignment.Right;
            b_addJunc.AutoSize = false;
            b_addJunc.DisplayStyle = ToolStripItemDisplayStyle.Image;
            b_addJunc.Image = Properties.Resources.junc;
            b_addJunc.ImageScaling = ToolStripItemImageScaling.None;
            b_addJunc.ImageTransparentColor = Color.Magenta;
            b_addJunc.Margin = new Padding(5, 1, 0, 2);
            b_addJunc.Name = "b_addJunc";
            b_addJunc.Size = new Size(30, 30);
            b_addJunc.Text = "Nodo";
            b_addJunc.ToolTipText = "Aggiungi Nodo";
            // 
            // b_addLink
            // 
            b_addLink.Alignment = ToolStripItemAlignment.Right;
            b_addLink.AutoSize = false;
            b_addLink.DisplayStyle = ToolStripItemDisplayStyle.Image;
            b_addLink.Image = (Image)resources.GetObject("b_addLink.Image");
            b_addLink.ImageScaling = ToolStripItemImageScaling.None;
            b_addLink.ImageTransparentColor = Color.Magenta;
            b_addLink.Margin = new Padding(5, 1, 0, 2);
            b_addLink.Name = "b_addLink";
            b_addLink.Size = new Size(30, 30);
            b_addLink.Text = "Ramo";
            b_addLink.ToolTipText = "Aggiungi Ramo";
            // 
            // tsb_tools
            // 
            tsb_tools.AutoSize = false;
            tsb_tools.DropDownItems.AddRange(new ToolStripItem[] { tsmi_DisegnaTesti, tsmi_CancellaTesti, tsmi_ImpostaTesti, toolStripSeparator3, tsmi_excel, toolStripSeparator4, tsmi_imposta3D, tsmi_rete3D, tsmi_cancella3D });
            tsb_tools.Image = Properties.Resources.tools;
            tsb_tools.ImageScaling = ToolStripItemImageScaling.None;
            tsb_tools.ImageTransparentColor = Color.Magenta;
            tsb_tools.Name = "tsb_tools";
            tsb_tools.Size = new Size(96, 30);
            tsb_tools.Text = "Strumenti";
            // 
            // tsmi_DisegnaTesti
            // 
            tsmi_DisegnaTesti.Image = Properties.Resources.text16;
            tsmi_DisegnaTesti.Name = "tsmi_DisegnaTesti";
            tsmi_DisegnaTesti.Size = new Size(197, 22);
            tsmi_DisegnaTesti.Text = "Disegna Testi";
            // 
            // tsmi_CancellaTesti
            // 
            tsmi_CancellaTesti.Image = Properties.Resources.textDelete16;
            tsmi_CancellaTesti.Name = "tsmi_CancellaTesti";
            tsmi_CancellaTesti.Size = new Size(197, 22);
            tsmi_CancellaTesti.Text = "Cancella Testi";
            // 
            // tsmi_ImpostaTesti
            // 
            tsmi_ImpostaTesti.Image = Properties.Resources.textSettings16;
            tsmi_ImpostaTesti.Name = "tsmi_ImpostaTesti";
            tsmi_ImpostaTesti.Size = new Size(197, 22);
            tsmi_ImpostaTesti.Text = "Imposta Testi";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(194, 6);
            // 
            // tsmi_excel
            // 
            tsmi_excel.Image = Properties.Resources.excel16;
            tsmi_excel.Name = "tsmi_excel";
            tsmi_excel.Size = new Size(197, 22);
            tsmi_excel.Text = "Esporta abaco in EXCEL";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(194, 6);
            // 
            // tsmi_imposta3D
            // 
            tsmi_imposta3D.Image = Properties.Resources._3d;
            tsmi_imposta3D.Name = "tsmi_imposta3D";
            tsmi_imposta3D.Size = new Size(197, 22);
            tsmi_imposta3D.Text = "Imposta Rete 3D";
            // 
            // tsmi_rete3D
            // 
            tsmi_rete3D.Image = Properties.Resources.draw3D_16;
            tsmi_rete3D.Name = "tsmi_rete3D";
            tsmi_rete3D.Size = new Size(197, 22);
            tsmi_rete3D.Text = "Disegna Rete 3D";
            // 
            // tsmi_cancella3D
            // 
            tsmi_cancella3D.Image = Properties.Resources.erase3D_16;
            tsmi_cancella3D.Name = "tsmi_cancella3D";
            tsmi_cancella3D.Size = new Size(197, 22);
            tsmi_cancella3D.Text = "Cancella Rete 3D";
            // 
            // tsmi_zoom_nodo
            // 
            tsmi_zoom_nodo.Image = Properties.Resources.zoom;
            tsmi_zoom_nodo.Name = "tsmi_zoom_nodo";
            tsmi_zoom_nodo.Size = new Size(181, 22);
            tsmi_zoom_nodo.Text = "Individua nodo";
            // 
            // tsmi_zoom_ramo
            // 
            tsmi_zoom_ramo.Image = Properties.Resources.zoom;
            tsmi_zoom_ramo.Name = "tsmi_zoom_ramo";
            tsmi_zoom_ramo.Size = new Size(181, 22);
            tsmi_zoom_ramo.Text = "Individua ramo";
            // 
            // tsmi_ruotaNodi
            // 
            tsmi_ruotaNodi.Image = Properties.Resources.rotation;
            tsmi_ruotaNodi.Name = "tsmi_ruotaNodi";
            tsmi_ruotaNodi.Size = new Size(181, 22);
            tsmi_ruotaNodi.Text = "Allinea nodi ai rami";
            // 
            // tsmi_resetRuotaNodi
            // 
            tsmi_resetRuotaNodi.Image = Properties.Resources.reset;
            tsmi_resetRuotaNodi.Name = "tsmi_resetRuotaNodi";
            tsmi_resetRuotaNodi.Size = new Size(181, 22);
            tsmi_resetRuotaNodi.Text = "Reset rotazione nodi";
            // 
            // tsmi_multieditJunc
            // 
            tsmi_multieditJunc.Image = Properties.Resources.junc;
            tsmi_multieditJunc.Name = "tsmi_multieditJunc";
            tsmi_multieditJunc.Size = new Size(181, 22);
            tsmi_multieditJunc.Text = "Modifica gruppo";
            // 
            // tsmi_multieditLink
            // 
            tsmi_multieditLink.Image = (Image)resources.GetObject("tsmi_multieditLink.Image");
            tsmi_multieditLink.Name = "tsmi_multieditLink";
            tsmi_multieditLink.Size = new Size(181, 22);
            tsmi_multieditLink.Text = "Modifica gruppo";
            // 
            // cms_addRete
            // 
            cms_addRete.Image = (Image)resources.GetObject("cms_addRete.Image");
            cms_addRete.Name = "cms_addRete";
            cms_addRete.Size = new Size(149, 22);
            cms_addRete.Text = "Aggiungi Rete";
            // 
            // cms_On
            // 
            cms_On.Image = Properties.Resources.switch_on;
            cms_On.Name = "cms_On";
            cms_On.Size = new Size(149, 22);
            cms_On.Text = "Accendi";
            // 
            // cms_Off
            // 
            cms_Off.Image = Properties.Resources.switch_off;
            cms_Off.Name = "cms_Off";
            cms_Off.Size = new Size(149, 22);
            cms_Off.Text = "Spegni";
            // 
            // cms_deleteRete
            // 
            cms_deleteRete.Image = (Image)resources.GetObject("cms_deleteRete.Image");
            cms_deleteRete.Name = "cms_deleteRete";
            cms_deleteRete.Size = new Size(149, 22);
            cms_deleteRete.Text = "Elimina Rete";
            // 
            // cms_impostazioni_rete
            // 
            cms_impostazioni_rete.Image = Properties.Resources.settings;
            cms_impostazioni_rete.Name = "cms_impostazioni_rete";
            cms_impostazioni_rete.Size = new Size(149, 22);
            cms_impostazioni_rete.Text = "Impostazioni";
            // 
            // CDPaletteReti
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(sc_main);
            Name = "CDPaletteReti";
            Size = new Size(300, 759);
            sc_main.Panel1.ResumeLayout(false);
            sc_main.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sc_main).EndInit();
            sc_main.ResumeLayout(false);
            sc_tree_up.Panel1.ResumeLayout(false);
            sc_tree_up.Panel1.PerformLayout();
            sc_tree_up.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sc_tree_up).EndInit();
            sc_tree_up.ResumeLayout(false);
            toolStripUp.ResumeLayout(false);
            toolStripUp.PerformLayout();
            scRete.Panel1.ResumeLayout(false);
            scRete.Panel1.PerformLayout();
            scRete.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scRete).EndInit();
            scRete.ResumeLayout(false);
            toolStripAddEdit.ResumeLayout(false);
            toolStripAddEdit.PerformLayout();
            sc_tree_down.Panel1.ResumeLayout(false);
            sc_tree_down.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sc_tree_down).EndInit();
            sc_tree_down.ResumeLayout(false);
            cms_net.ResumeLayout(false);
            gb_data.ResumeLayout(false);
            cms_reti.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
