/*
 * Runs a docked AutoCAD palette panel that edits the networks stored in the drawing and drives
 * SWMM simulations of the selected network. The combo box picks a network, and the five context
 * buttons either swap the add, manage or calc user control into the lower panel or show the
 * property grid (edit) or the SWMM panel. CAD code calls ManageSelect and ManageReset. In edit
 * mode a picked entity is read through CadManager into the property grid, and each edit is written
 * back. In SWMM mode a pick plots that element's results. Run_Click writes an .inp through the
 * native cdsewer.arx export, runs it through SwmmManager and imports the report, while InitSWMM
 * and SetSwmmForm keep the SWMM toolbar in step with the linked project. Lookup lists for
 * materials, time series, curves, sections and rain gages are cached in fields, cleared when the
 * networks reload, and refilled lazily on the next grid load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Quatania.ProjectManager;
using Quatania.CDPalette;
using Quatania.CADInterfaceMgd;

namespace Quatania.PaletteHyd
{
    public partial class CDPaletteSewer : System.Windows.Forms.UserControl, ICDPaletteSet
    {
        /// <summary>
        /// CONTEXT sections
        /// </summary>
        private enum CONTEXT
        {
            /// <summary>
            /// The numeric values follow the column order of the context buttons in the layout
            /// table, from b_Add in column 0 to b_Swmm in column 4.
            /// </summary>
            ADD = 0,
            EDIT = 1,
            MANAGE = 2,
            CALC = 3,
            SWMM = 4
        };

        /// <summary>
        /// Native entry point in cdsewer.arx. It writes the model of the named network to the given
        /// file path, and the strings are marshalled as UTF-16 pointers. Run_Click checks
        /// afterwards that the file exists, because the call returns nothing.
        /// </summary>
        [DllImport("cdsewer.arx", EntryPoint = "unmanagedWriteINP", CharSet = CharSet.Unicode)]
        public static extern void unmanagedWriteINP([MarshalAs(UnmanagedType.LPWStr)] string file, [MarshalAs(UnmanagedType.LPWStr)] string nomerete);

        /// <summary>
        /// Imports a SWMM report file through the native module. Callers pass an empty string when
        /// there is no report to import, for example after unlinking or when loading a project
        /// failed.
        /// </summary>
        [DllImport("cdsewer.arx", EntryPoint = "unmanagedImportRPT", CharSet = CharSet.Unicode)]
        public static extern void unmanagedImportRPT([MarshalAs(UnmanagedType.LPWStr)] string file);

        /// <summary>
        /// Native call that takes an entity handle, an event code and a command string and returns
        /// an int.
        /// </summary>
        [DllImport("cdsewer.arx", EntryPoint = "unmanagedUpdateDynamic", CharSet = CharSet.Unicode)]
        public static extern int unmanagedUpdateDynamic([MarshalAs(UnmanagedType.LPWStr)] string handle, int tipoEvento, [MarshalAs(UnmanagedType.LPWStr)] string cmdStr);

        /// <summary>
        /// Riferimento al documento AutoCAD
        /// </summary>
        private Document dwg;
        /// <summary>
        /// Owning palette set. It is assigned through the PaletteSet property, which also hooks the
        /// document events, and it stays null until then, so every use checks it first.
        /// </summary>
        private CDPaletteSet _parent;
        /// <summary>
        /// Translation source for every user-visible string. It is also handed to the child
        /// controls and to CadManager.GetCdSewerProfile.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// A fixed en-US culture object held by the control.
        /// </summary>
        private CultureInfo cu = new CultureInfo("en-US");
        /// <summary>
        /// Null until InitSWMM creates it in the constructor. After that it is reset on document
        /// switches and replaced by a new instance whenever a project is linked.
        /// </summary>
        private SwmmEngine.SwmmManager swmm = null;
        private ToolTip tt = new ToolTip();
        /// <summary>
        /// Variabile di stato della simulazione (true riuscita, false fallita)
        /// </summary>
        private bool simulationStatus = false;
        /// <summary>
        /// Points to the "select profile" item that SetSwmmForm appends last to the profile menu.
        /// Profile_Click compares the sender with it to tell that item apart from the named
        /// profiles, and the reference is replaced every time the menu is rebuilt.
        /// </summary>
        private ToolStripItem tsmi_SelCDProfile = null;
        /// <summary>
        /// Lista delle reti in cad
        /// </summary>
        private List<ReteSettings> reti = new List<ReteSettings>();
        /// <summary>
        /// The three child panels are created once in the constructor and moved in and out of
        /// sc1.Panel2 by SetContext and ResetContextButtons, never recreated.
        /// </summary>
        private UC_AddSewer uc_Add = null;
        private UC_ManagerSewer uc_Manager = null;
        private UC_CalcSewer uc_Calc = null;
        /// <summary>
        /// Stringhe dei dati in uscita con unità di misura fisse in formato LPS
        /// </summary>
        private SwmmEngine.UdmStrings udmLPS = new SwmmEngine.UdmStrings("[m]", "[l/s]", "[m³]", "[m²]", "[ha]", "[mm]", "[m/s]", "[mm/h]");
        /// <summary>
        /// Material name to value, loaded lazily by SetPropertyGrid when empty. Only the keys are
        /// shown in the grid, while ManageLink receives the whole dictionary. It is cleared by
        /// LoadReti and after the settings command.
        /// </summary>
        private Dictionary<string, double> materials = new Dictionary<string, double>();
        private List<SwmmEngine.TimeSerie> timeSeries = new List<SwmmEngine.TimeSerie>();
        private List<SwmmEngine.Curve> curves = new List<SwmmEngine.Curve>();
        private List<SwmmEngine.CurveTransects> transects = new List<SwmmEngine.CurveTransects>();
        /// <summary>
        /// Section category name to the sections in it. It is used to find a link's section
        /// category and to build the category lists offered in the grid.
        /// </summary>
        private Dictionary<string, List<SewerSection>> sezioni = new Dictionary<string, List<SewerSection>>();
        /// <summary>
        /// Filled from CadManager.GetRaingages for the selected network. It is cleared and refilled
        /// in place, never reassigned, because the same list object is handed to uc_Add in the
        /// constructor.
        /// </summary>
        private List<string> rgages = new List<string>();   //Lista degli aquisitori
        /// <summary>
        /// Context variable
        /// </summary>
        private CONTEXT currentContext = CONTEXT.ADD;
        /// <summary>
        /// Dati dell'oggetto selezionato, in plotting
        /// </summary>
        private KeyValuePair<int, string> currentElToPlot;
        /// <summary>
        /// Entity picked in edit mode. ManageSelect sets it before loading the grid, the write-back
        /// calls in pGrid_PropertyValue_Changed use it, and ManageReset clears it.
        /// </summary>
        private IEntityIDMgd currentId = null;
        /// <summary>
        /// Set by Close once the palette has been removed, so later document-switch events stop
        /// reloading a panel that is no longer shown.
        /// </summary>
        private bool paletteRemoved = false;
        /// <summary>
        /// Geometry-check flag of the selected network. It is refreshed when the network changes
        /// and passed to SewerPropertyManager.ManageLink for link edits.
        /// </summary>
        private bool isGeomCheck = false;

        /// <summary>
        /// Order matters here. The designer controls must exist before anything touches them.
        /// LoadReti fills cb_reti before InitSWMM and SetContext read from it, and the event
        /// handlers are attached only at the end.
        /// </summary>
        public CDPaletteSewer(TranslationManager _diz, Document _dwg)
        {
            // Builds every designer control, so this call must come before any field below uses a
            // control.
            this.InitializeComponent();

            diz = _diz;
            dwg = _dwg;

            //Translate windows form
            tt.InitialDelay = 250;
            tt.IsBalloon = false;
            // Translates the text of the control tree and of the three tool strips through the
            // dictionary. The group box caption is translated separately on the next lines.
            TranslateForm.Translate(this.Controls, diz);
            TranslateForm.Translate(toolStripUp, diz);
            TranslateForm.Translate(toolStripSwmm, diz);
            TranslateForm.Translate(pGrid.ToolStrip, diz);
            gbGraph.Text = diz.TrMsg(gbGraph.Text);

            // curves, transects, timeSeries and rgages are passed as list objects. This class only
            // ever clears and refills those four in place, so a reference the add panel keeps
            // stays current.
            uc_Add = new UC_AddSewer(diz, dwg, curves, transects, timeSeries, rgages);
            uc_Add.Dock = DockStyle.Top;

            uc_Calc = new UC_CalcSewer(diz, dwg);
            uc_Calc.Dock = DockStyle.Top;

            uc_Manager = new UC_ManagerSewer(diz, dwg);
            uc_Manager.Dock = DockStyle.Top;

            SetTooltips();

            b_Add.FlatStyle = FlatStyle.Flat;
            b_Edit.FlatStyle = FlatStyle.Flat;
            b_Manage.FlatStyle = FlatStyle.Flat;
            b_Calc.FlatStyle = FlatStyle.Flat;
            b_Swmm.FlatStyle = FlatStyle.Flat;

            pGrid.Visible = false;
            // Hides items 4 and 5 of the property grid's own tool strip. Item 5 is shown again
            // only when a property with a plottable curve or series is selected.
            pGrid.ToolStrip.Items[4].Visible = false;
            pGrid.ToolStrip.Items[5].Visible = false;

            sc_swmm.Visible = false;

            // Runs before the SelectedIndexChanged handler is attached further down, so selecting
            // the default network here does not write the PREDEF setting back.
            LoadReti();

            // firstStart true makes InitSWMM load an existing .inp through StartFromCD rather than
            // UpdateFromCD.
            InitSWMM(true);

            //Set backcolor
            sc1.BackColor = CDPaletteCommand.BgColor;
            sc1.Panel1.BackColor = CDPaletteCommand.BgColor;
            sc1.Panel2.BackColor = CDPaletteCommand.BgColor;
            pGrid.BackColor = CDPaletteCommand.BgColor;
            pGrid.ViewBackColor = CDPaletteCommand.BgColor;
            pGrid.ViewForeColor = CDPaletteCommand.FgColor;
            pGrid.LineColor = CDPaletteCommand.BgColor2;
            pGrid.CategorySplitterColor = CDPaletteCommand.BgColor2;
            pGrid.CategoryForeColor = CDPaletteCommand.FgColor;
            pGrid.HelpBackColor = CDPaletteCommand.BgColor;
            pGrid.HelpForeColor = CDPaletteCommand.FgColor;
            tlp.BackColor = CDPaletteCommand.BgColor;
            b_Add.ForeColor = CDPaletteCommand.FgColor;
            b_Calc.ForeColor = CDPaletteCommand.FgColor;
            b_Edit.ForeColor = CDPaletteCommand.FgColor;
            b_Manage.ForeColor = CDPaletteCommand.FgColor;
            b_Swmm.ForeColor = CDPaletteCommand.FgColor;
            b_Add.BackColor = CDPaletteCommand.BgColor;
            b_Calc.BackColor = CDPaletteCommand.BgColor;
            b_Edit.BackColor = CDPaletteCommand.BgColor;
            b_Manage.BackColor = CDPaletteCommand.BgColor;
            b_Swmm.BackColor = CDPaletteCommand.BgColor;
            l_tab.BackColor = Color.LightBlue;
            l_proj.BackColor = CDPaletteCommand.BgColor2;
            l_proj.ForeColor = CDPaletteCommand.FgColor;
            sc_swmm.BackColor = CDPaletteCommand.BgColor;
            sc_swmm.ForeColor = CDPaletteCommand.FgColor;
            toolStripSwmm.BackColor = CDPaletteCommand.BgButtonColor;
            gbGraph.ForeColor = CDPaletteCommand.FgColor;

            // Opens on the add context. SetContext returns at once if the project is not
            // initialised, and then the lower panel starts empty.
            SetContext(CONTEXT.ADD);

            //Event handler
            b_Add.Click += new System.EventHandler(this.ContextButton_Click);
            b_Edit.Click += new System.EventHandler(this.ContextButton_Click);
            b_Manage.Click += new System.EventHandler(this.ContextButton_Click);
            b_Calc.Click += new System.EventHandler(this.ContextButton_Click);
            b_Swmm.Click += new System.EventHandler(this.ContextButton_Click);

            // The paint handler resets this control's background to a fixed colour on every paint.
            this.Paint += new PaintEventHandler(Element_Paint);
            cb_reti.SelectedIndexChanged += new System.EventHandler(Cb_reti_selection_changed);
            tsb_settings.Click += new System.EventHandler(LaunchCommand_Click);
            tsb_close.Click += new System.EventHandler(Close_Click);
            tsb_cdmodsew.Click += new System.EventHandler(LaunchCommand_Click);
            tsb_cddivcond.Click += new System.EventHandler(LaunchCommand_Click);
            tsb_TabularGraph.Click += new System.EventHandler(this.TabularGraph_Click);
            tsmi_linkSWMM.Click += new System.EventHandler(LinkSwmmProject_Click);
            tsmi_unlinkSWMM.Click += new System.EventHandler(UnlinkSwmmProject_Click);
            tsmi_run.Click += new System.EventHandler(Run_Click);
            tsb_plot.Click += new System.EventHandler(PlotSettings_Click);
            tsb_status_report.Click += new System.EventHandler(swmm_report_click);
            // Edits in the grid are written back to the drawing. A change in the selected row
            // decides whether the plot button is offered.
            pGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(pGrid_PropertyValue_Changed);
            pGrid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(PGrid_SelectedGridItemChanged);
        }

        /// <summary>
        /// Plots whatever PGrid_SelectedGridItemChanged last stored in currentElToPlot. Key 0 looks
        /// up a time series, 1 a curve and 2 a transect, each by id. An id that matches nothing, or
        /// any other key, plots nothing.
        /// </summary>
        private void TabularGraph_Click(object sender, EventArgs e)
        {
            // If no plottable row has been selected yet, currentElToPlot is a default pair with
            // key 0 and a null value, so the time-series lookup finds nothing.
            switch (currentElToPlot.Key)
            {
                //Pluviometro
                case 0:
                    SwmmEngine.TimeSerie serie = timeSeries.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                    if (serie != null)
                    {
                        SwmmEngine.SwmmTimeSerie tc = new SwmmEngine.SwmmTimeSerie(serie);
                        swmm.CDPlotTimeSerie(tc, udmLPS, false);
                    }
                    break;
                case 1:
                    SwmmEngine.Curve c = curves.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                    if (c != null)
                    {
                        SwmmEngine.SwmmCurve cc = new SwmmEngine.SwmmCurve(c);
                        swmm.CDPlotCurve(cc, udmLPS, false);
                    }
                    break;
                case 2:
                    SwmmEngine.CurveTransects tr = transects.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                    if (tr != null)
                    {
                        SwmmEngine.SwmmTransect trs = new SwmmEngine.SwmmTransect(tr);
                        swmm.CDPlotTransect(trs, udmLPS, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the selected property's tag to the kind of object it plots. Sections are treated as
        /// transects (key 2). Pump, efficiency, subcatchment-flow, rating and base-flow values are
        /// treated as curves (key 1). Pollutant, inflow and rain-gage data sources are treated as
        /// time series (key 0). It shows the plot item for these rows and hides it for every other
        /// row.
        /// </summary>
        private void PGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Rows not created by PropertyGridEx custom properties fail this cast, fall through,
            // and end up hiding the plot item.
            PropertyGridEx.CustomProperty.CustomPropertyDescriptor cp = e.NewSelection.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
            if (cp != null)
            {
                PropertyGridEx.CustomProperty cp1 = cp.CustomProperty as PropertyGridEx.CustomProperty;
                if (cp1.Tag != null)
                {
                    if (cp1.Tag is SwmmEngine.SwmmLink.PROPERTY_TAGS)
                    {
                        var type = (SwmmEngine.SwmmLink.PROPERTY_TAGS)cp1.Tag;
                        switch (type)
                        {
                            case SwmmEngine.SwmmLink.PROPERTY_TAGS.SEZTYPE:
                                // The property value is used as the lookup id, so the row's Value
                                // must be the string id of the section, curve or series.
                                currentElToPlot = new KeyValuePair<int, string>(2, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmLink.PROPERTY_TAGS.PUMPTCURVE:
                                currentElToPlot = new KeyValuePair<int, string>(1, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmLink.PROPERTY_TAGS.EFFICURVE:
                                currentElToPlot = new KeyValuePair<int, string>(1, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmLink.PROPERTY_TAGS.SUBTRIB_FLOW:
                                currentElToPlot = new KeyValuePair<int, string>(1, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                        }
                    }
                    else if (cp1.Tag is SwmmEngine.SwmmNode.PROPERTY_TAGS)
                    {
                        var type = (SwmmEngine.SwmmNode.PROPERTY_TAGS)cp1.Tag;
                        switch (type)
                        {
                            case SwmmEngine.SwmmNode.PROPERTY_TAGS.RATING_CURVE:
                                currentElToPlot = new KeyValuePair<int, string>(1, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmNode.PROPERTY_TAGS.POLLUTS:
                                currentElToPlot = new KeyValuePair<int, string>(0, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmNode.PROPERTY_TAGS.BASE_FLOW:
                                currentElToPlot = new KeyValuePair<int, string>(1, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                            case SwmmEngine.SwmmNode.PROPERTY_TAGS.INFLOW_FLOW:
                                currentElToPlot = new KeyValuePair<int, string>(0, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                        }
                    }
                    else if (cp1.Tag is SwmmEngine.SwmmRaingage.PROPERTY_TAGS)
                    {
                        var type = (SwmmEngine.SwmmRaingage.PROPERTY_TAGS)cp1.Tag;
                        switch (type)
                        {
                            case SwmmEngine.SwmmRaingage.PROPERTY_TAGS.DATASOURCE:
                                currentElToPlot = new KeyValuePair<int, string>(0, (string)cp1.Value);
                                pGrid.ToolStrip.Items[5].Visible = true;
                                return;
                        }
                    }
                }
            }

            // Reached for untagged rows, unmatched tags, and tags of any other enum type.
            pGrid.ToolStrip.Items[5].Visible = false;
        }

        #region ICDPaletteSet Members

        /// <summary>
        /// Translated name under which the palette is registered. Close passes the same string to
        /// RemovePalette.
        /// </summary>
        public string PaletteName
        {
            get
            {
                return diz.TrMsg("RETI di DRENAGGIO");
            }
        }

        /// <summary>
        /// Assigning the parent also subscribes this control to the parent's document events.
        /// </summary>
        public CDPaletteSet PaletteSet
        {
            get { return _parent; }
            set
            {
                _parent = value;
                _parent.DwgBecameCurrent += new DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
                _parent.DwgDestroyed += new DocumentDestroyedEventHandler(_parent_DwgDestroyed);
            }
        }

        #endregion

        /// <summary>
        /// Palette StateChanged event handler
        /// </summary>
        private void _parent_StateChanged(object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
        {
            //should test that the event was fire from palette set but no way to do that,
            //test that _parent is not null but user can click X when the palette set is not yet constructed
            if (_parent != null && _parent.Visible && e.NewState == Autodesk.AutoCAD.Windows.StateEventIndex.Hide) 
            {
                Close();
            }
        }

        /// <summary>
        /// Document became current in another opened dwg event handler
        /// </summary>
        private void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            // After Close has removed the palette, document switches are ignored.
            if (paletteRemoved)
            {
                return;
            }

            // Follows the newly active drawing. Networks and the SWMM project are then reloaded
            // from it, with firstStart false so an existing .inp goes through UpdateFromCD.
            dwg = e.Document;
            if (dwg == null || dwg.Database == null)
            { 
                return; 
            }
                
            if (_parent != null)
            {
                _parent.Visible = true;
                LoadReti();
                InitSWMM(false);
            }
        }

        /// <summary>
        /// Document destroyed in another state opened dwg event handler
        /// </summary>
        private void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            // Hides the palette only when closing a drawing leaves no active document.
            if(_parent != null && _parent.GetDwgManager().MdiActiveDocument == null)
            {
                _parent.Visible = false;
            }
        }

        /// <summary>
        /// Chiudi finestra da comando interno
        /// </summary>
        public void Close()
        {
            // Resets the dynamic geometry-check setting of the selected network before the palette
            // is removed. This undoes the DYN_NO_CHECK_GEOM that the edit context may have set.
            CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);

            if(_parent != null)
            {
                _parent.RemovePalette(this.PaletteName);
                // From here on, DwgBecameCurrent returns immediately.
                paletteRemoved = true;
            }
        }

        /// <summary>
        /// Commuta tra le varie modalità
        /// </summary>
        private void ContextButton_Click(object sender, EventArgs e)
        {
            // A sender that is none of the five buttons changes nothing.
            if (sender == b_Add) SetContext(CONTEXT.ADD);
            else if (sender == b_Edit) SetContext(CONTEXT.EDIT);
            else if (sender == b_Manage) SetContext(CONTEXT.MANAGE);
            else if (sender == b_Calc) SetContext(CONTEXT.CALC);
            else if (sender == b_Swmm) SetContext(CONTEXT.SWMM);
        }

        /// <summary>
        /// Context charging
        /// </summary>
        private void SetContext(CONTEXT context)
        {
            // When the project is not initialised, nothing changes, including the current context
            // and the visible panel.
            if (!IsInit()) return;

            // Every context switch first clears the dynamic geometry-check setting of the selected
            // network. Only the edit branch sets DYN_NO_CHECK_GEOM again.
            CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);
            // Strips all child panels and highlights so that exactly one context's panel is shown
            // afterwards.
            ResetContextButtons();
            switch (context)
            {
                case CONTEXT.ADD:
                    currentContext = CONTEXT.ADD;
                    b_Add.BackColor = Color.LightBlue;
                    b_Add.FlatAppearance.BorderSize = 2;
                    // The child panels are docked to the top of Panel2, while the property grid
                    // and the SWMM panel are docked to fill it.
                    sc1.Panel2.Controls.Add(this.uc_Add);
                    l_tab.Text = diz.TrMsg("AGGIUNGI");
                    break;
                case CONTEXT.EDIT:
                    currentContext = CONTEXT.EDIT;
                    b_Edit.BackColor = Color.LightBlue;
                    b_Edit.FlatAppearance.BorderSize = 2;
                    pGrid.Dock = DockStyle.Fill;
                    pGrid.Visible = true;
                    l_tab.Text = diz.TrMsg("EDITA");
                    CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.DYN_NO_CHECK_GEOM);
                    break;
                case CONTEXT.MANAGE:
                    currentContext = CONTEXT.MANAGE;
                    b_Manage.BackColor = Color.LightBlue;
                    b_Manage.FlatAppearance.BorderSize = 2;
                    sc1.Panel2.Controls.Add(this.uc_Manager);
                    l_tab.Text = diz.TrMsg("GESTIONE");
                    break;
                case CONTEXT.CALC:
                    currentContext = CONTEXT.CALC;
                    b_Calc.BackColor = Color.LightBlue;
                    b_Calc.FlatAppearance.BorderSize = 2;
                    sc1.Panel2.Controls.Add(this.uc_Calc);
                    l_tab.Text = diz.TrMsg("CALCOLO");
                    break;
                case CONTEXT.SWMM:
                    currentContext = CONTEXT.SWMM;
                    b_Swmm.BackColor = Color.LightBlue;
                    b_Swmm.FlatAppearance.BorderSize = 2;
                    sc_swmm.Dock = DockStyle.Fill;
                    sc_swmm.Visible = true;
                    l_tab.Text = diz.TrMsg("MODELLO SWMM");
                    break;
                default:
                    // Reached only for a value outside the five enum members. It falls back to the
                    // add context.
                    SetContext(CONTEXT.ADD);
                    break;
            }
        }

        /// <summary>
        /// Restores the normal look of all five buttons, removes whichever child panel is in
        /// Panel2, hides the grid and the SWMM panel, and blanks the heading. SetContext then shows
        /// only the chosen context.
        /// </summary>
        private void ResetContextButtons()
        {
            //Reset buttons
            b_Add.BackColor = CDPaletteCommand.BgColor;
            b_Add.FlatAppearance.BorderSize = 1;
            b_Edit.BackColor = CDPaletteCommand.BgColor;
            b_Edit.FlatAppearance.BorderSize = 1;
            b_Manage.BackColor = CDPaletteCommand.BgColor;
            b_Manage.FlatAppearance.BorderSize = 1;
            b_Calc.BackColor = CDPaletteCommand.BgColor;
            b_Calc.FlatAppearance.BorderSize = 1;
            b_Swmm.BackColor = CDPaletteCommand.BgColor;
            b_Swmm.FlatAppearance.BorderSize = 1;

            //remove depends panels
            if (sc1.Panel2.Controls.Contains(uc_Add))
            {
                sc1.Panel2.Controls.Remove(uc_Add);
            }
            if (sc1.Panel2.Controls.Contains(uc_Calc))
            {
                sc1.Panel2.Controls.Remove(uc_Calc);
            }
            if (sc1.Panel2.Controls.Contains(uc_Manager))
            {
                sc1.Panel2.Controls.Remove(uc_Manager);
            }
            pGrid.Visible = false;
            sc_swmm.Visible = false;

            l_tab.Visible = true;
            l_tab.Text = "";
        }

        /// <summary>
        /// The report is opened only while the last run or load is marked successful. Otherwise the
        /// click does nothing.
        /// </summary>
        private void swmm_report_click(object sender, EventArgs e)
        {
            //Se la simulazione non è fallita
            if (simulationStatus)
            {
                swmm.CDSwmmReport();
            }
        }

        /// <summary>
        /// Paint event
        /// </summary>
        private void Element_Paint(object sender, PaintEventArgs e)
        {
            // Only this control's Paint is wired to this handler, so sender is the panel itself
            // and its background is set to the fixed RGB colour on each paint.
            if (sender is UserControl)
            {
                (sender as UserControl).BackColor = Color.FromArgb(59, 68, 83);
            }
            else if (sender is ToolStripItem)
            {
                ToolStripItem tool_item = sender as ToolStripItem;
                // Draws a one-pixel black frame inside the item's bounds, which is why width and
                // height are reduced by one.
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, tool_item.Width - 1, tool_item.Height - 1), Color.Black, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Cambio della rete selezionata
        /// </summary>
        private void Cb_reti_selection_changed(object sender, EventArgs e)
        {
            // Stores the chosen network name as the default (PREDEF) setting and takes over its
            // geometry-check flag for later link edits.
            int idx = cb_reti.SelectedIndex;
            CadManager.SetImpostazione(reti[idx].NomeRete, CadManager.IMPOSTAZIONE.PREDEF);
            isGeomCheck = reti[idx].IsGeomCheck;
        }

        /// <summary>
        /// Launch from menu-command
        /// </summary>
        private void LaunchCommand_Click(object sender, EventArgs e)
        {
            if (!IsInit()) return;

            // Moves the mouse pointer right by this control's width before the command is queued.
            // For example, with X at 100 and a width of 320, the pointer goes to X 420.
            Cursor.Position = new System.Drawing.Point(Cursor.Position.X + this.Width, Cursor.Position.Y);

            if (sender == tsb_settings)
            {
                CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);
                // The trailing newline ends the command string sent to the command line.
                SendCommandLine("cdsetsew" + "\n");
                // The settings command can change materials and rain gages, so both caches are
                // emptied and SetPropertyGrid reloads them on its next call.
                materials.Clear();
                rgages.Clear();
            }
            else if (sender == tsb_cdmodsew) SendCommandLine("cdmodsew" + "\n");
            else if (sender == tsb_cddivcond) SendCommandLine("cddivcond" + "\n");
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Set tooltip for buttons
        /// </summary>
        private void SetTooltips()
        {
            tt.SetToolTip(b_Add, diz.TrMsg("Aggiungi elementi"));
            tt.SetToolTip(b_Edit, diz.TrMsg("Edita"));
            tt.SetToolTip(b_Manage, diz.TrMsg("Gestione rete"));
            tt.SetToolTip(b_Calc, diz.TrMsg("Calcolo"));
            tt.SetToolTip(b_Swmm, diz.TrMsg("Modello SWMM"));
        }

        /// <summary>
        /// Evento selezione profilo
        /// </summary>
        private void Profile_Click(object sender, EventArgs e)
        {
            // Named profile items plot by their own text with no variable list. The "select
            // profile" item instead asks CadManager for a profile and variables and plots only
            // when that call returns non-zero.
            if(sender != tsmi_SelCDProfile)
            {
                string profilo = (sender as ToolStripMenuItem).Text;
                swmm.CDPlotProfile(profilo, null);
            }
            else
            {
                List<string> vars = new List<string>();
                string profilo;
                if (CadManager.GetCdSewerProfile(out profilo, ref vars, diz) != 0)
                {
                    swmm.CDPlotProfile(profilo, vars);
                    // Rebuilds the SWMM toolbar, including the profile menu, after a profile was
                    // picked from the drawing.
                    SetSwmmForm();
                }
            }
        }

        /// <summary>
        /// Evento avvio simulazione
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            // Preconditions for a run: an initialised project, a drawing saved under a name so
            // that file paths can be derived from it, and a selected network.
            if (!IsInit()) return;

            if(!dwg.IsNamedDrawing)
            {
                MessageBox.Show(null, diz.TrMsg("Salvare con un nome il file DWG!"), "CIVIL Design");
                return;
            }

            int selIndex = cb_reti.SelectedIndex;

            //Controlla la selezione della rete
            if (selIndex < 0)
            {
                MessageBox.Show(null, diz.TrMsg("Selezionare una rete!"), "CIVIL Design");
                return;
            }

            // A linked project whose path differs from the drawing's, compared without extension
            // and ignoring case, is copied to the drawing's .inp path so the run below works on
            // it. File.Copy overwrites that .inp if it already exists.
            if (swmm.InpFile != "")
            {
                //Copia il file aperto nella posizione di quello precedente
                if (dwg.Name.Substring(0, dwg.Name.Length - 3).ToLower() != swmm.InpFile.Substring(0, swmm.InpFile.Length - 3).ToLower())
                {
                    // Swaps the three-letter extension. For example, "rete.dwg" becomes
                    // "rete.inp".
                    string file = dwg.Name.Substring(0, dwg.Name.Length - 3) + "inp";
                    System.IO.File.Copy(swmm.InpFile, file, true);
                }
            }

            // Clears the grid or the SWMM chart before the model files change.
            ManageReset();

            string nomerete = reti[selIndex].NomeRete;
            string dwgname = dwg.Name;
            // Drops four characters including the dot. For example, "rete.dwg" gives the temporary
            // "rete_CD.inp" next to "rete.inp", "rete.rpt" and "rete.out".
            string cdFile = dwgname.Substring(0, dwgname.Length - 4) + "_CD.inp";
            string inpFile = dwgname.Substring(0, dwgname.Length - 3) + "inp";
            string rptFile = dwgname.Substring(0, dwgname.Length - 3) + "rpt";
            string outFile = dwgname.Substring(0, dwgname.Length - 3) + "out";

            // Old results are deleted first, so the report and output found after the run can only
            // come from this run.
            if (File.Exists(rptFile)) File.Delete(rptFile);
            if (File.Exists(outFile)) File.Delete(outFile);
            // The native export writes the selected network to the temporary file. The existence
            // check below is the only way to know whether it succeeded.
            unmanagedWriteINP(cdFile, nomerete);
            
            if (!File.Exists(cdFile)) {
                MessageBox.Show(null, diz.TrMsg("Impossibile scrivere il file INP!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Aggiorna il file
            if (File.Exists(inpFile))
            {
                // An existing .inp is kept and handed, together with the freshly written file, to
                // CDUpdateINPFields. Without an existing one, the new file is copied into place.
                swmm.CDUpdateINPFields(inpFile, cdFile);
                
            }
            //Copia il nuovo
            else
            {
                File.Copy(cdFile, inpFile, true);
            }

            // The temporary export is always removed once it has been merged or copied.
            File.Delete(cdFile);

            if (File.Exists(inpFile))
            {
                double simPeriod = CadManager.GetSimulationPeriods(nomerete);
                // A period of zero or less skips the run with no message and leaves the status as
                // it was.
                if (simPeriod > 0)
                {
                    // A non-zero return counts as success. The report is then imported into the
                    // drawing, the toolbar is refreshed and the status flag turns green.
                    if (swmm.CDRunSwmm(inpFile, simPeriod) != 0)
                    {
                        unmanagedImportRPT(rptFile);
                        SetSwmmForm();
                        simulationStatus = true;
                        tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.green_flag;
                    }
                    else
                    {
                        MessageBox.Show(null, diz.TrMsg("Simulazione non riuscita!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        simulationStatus = false;
                        tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.red_flag;
                        // On failure, the report, if SWMM wrote one, is opened in Notepad. A
                        // failure to start Notepad only shows a message.
                        if (File.Exists(rptFile))
                        {
                            //Apri il file di report del SWMM associato alla simulazione
                            try
                            {
                                System.Diagnostics.Process p = new System.Diagnostics.Process();
                                p.StartInfo = new ProcessStartInfo() { FileName = "notepad.exe", Arguments = rptFile };
                                p.Start();
                            }
                            catch
                            {
                                MessageBox.Show(null, diz.TrMsg("Impossibile apripre il file di report!"), "CIVIL Design");
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when neither the merge nor the copy left an .inp in place. It sets the
                // red flag image and leaves simulationStatus unchanged.
                MessageBox.Show(null, diz.TrMsg("Impossibile creare il file INP!"), "CIVIL Design");
                tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.red_flag;
            }

        }

        /// <summary>
        /// Evento associa nuovo progetto SWMM
        /// </summary>
        private void LinkSwmmProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.RestoreDirectory = true;
            fd.Filter = "Swmm Project(*.inp)|*.inp";
            fd.Title = diz.TrMsg("Selezionare il progetto SWMM");

            //Show open file dialog
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Linking always creates a new SwmmManager, replacing the previous one and its
                // chart control.
                ManageReset();

                swmm = new SwmmEngine.SwmmManager();
                int result = swmm.StartFromCD(fd.FileName);
                //Elesguo tutta la procedura compresa esportazione dati
                string rptFile = fd.FileName.Substring(0, fd.FileName.Length - 3) + "rpt";
                // The report next to the chosen .inp is imported only when that file exists and
                // the project loaded (result non-zero). Otherwise the import is called with an
                // empty path.
                if (File.Exists(rptFile) && result != 0)
                {
                    unmanagedImportRPT(rptFile);
                }
                else
                {
                    unmanagedImportRPT("");
                }
                //se il progetto viene linkato ma non è corretto
                if (result == 0)
                {
                    // A project that failed to load is treated as unlinked, so SetSwmmForm shows
                    // the link option again.
                    swmm.InpFile = "";
                }
                // The new manager brings its own chart control. It is not in the group box yet, so
                // the old control is removed and the new one is docked in its place.
                if (!gbGraph.Controls.Contains(swmm.UC_swmm))
                {
                    gbGraph.Controls.Clear();
                    gbGraph.Controls.Add(swmm.UC_swmm);
                    swmm.UC_swmm.Dock = DockStyle.Fill;
                    swmm.UC_swmm.SetTooltipTextColor(System.Drawing.Color.Black);
                }

                SetSwmmForm();
            }
        }

        /// <summary>
        /// Evento scollega progetto SWMM attuale
        /// </summary>
        private void UnlinkSwmmProject_Click(object sender, EventArgs e)
        {
            ManageReset();

            // SetSwmmForm then picks its layout from whatever InpFile holds after this reset.
            swmm.Reset(true, false, false);
            unmanagedImportRPT("");

            SetSwmmForm();
        }

        /// <summary>
        /// Evento impostazioni grafiche
        /// </summary>
        private void PlotSettings_Click(object sender, EventArgs e)
        {
            // Converts the right edge of the plot button from tool-strip coordinates to screen
            // coordinates. For example, a button at X 250 that is 23 wide gives X 273 before
            // conversion.
            Point pt = tsb_plot.Bounds.Location;
            pt.X += tsb_plot.Width;
            swmm.CDPlotSettings(toolStripSwmm.PointToScreen(pt));
        }

        private void pGrid_PropertyValue_Changed(object sender, PropertyValueChangedEventArgs e)
        {
            // The grid's Tag holds the node, link, subcatchment or rain gage that SetPropertyGrid
            // loaded. Without it there is nothing to write back.
            if (pGrid.Tag == null)
                return;

            PropertyGridEx.CustomProperty.CustomPropertyDescriptor cp = e.ChangedItem.PropertyDescriptor as PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
            if (cp == null)
                return;

            PropertyGridEx.CustomProperty cp1 = cp.CustomProperty as PropertyGridEx.CustomProperty;

            if (pGrid.Tag is SwmmEngine.SwmmNode)
            {
                // Untagged rows use enum value 0 as the property kind.
                SwmmEngine.SwmmNode.PROPERTY_TAGS type = 0;
                if (cp1.Tag != null)
                    type = (SwmmEngine.SwmmNode.PROPERTY_TAGS)cp1.Tag;

                SwmmEngine.SwmmNode node = (SwmmEngine.SwmmNode)pGrid.Tag;
                // A failed write (0) rolls back the displayed value only for name and layer
                // changes. Other fields keep the new value on screen.
                if (CadManager.SetSewerNodeData(currentId, node, type) == 0 &&
                    (type == SwmmEngine.SwmmNode.PROPERTY_TAGS.NAME || type == SwmmEngine.SwmmNode.PROPERTY_TAGS.LAYER))
                {
                    cp1.Value = e.OldValue;
                }
            }
            else if (pGrid.Tag is SwmmEngine.SwmmLink)
            {
                SwmmEngine.SwmmLink.PROPERTY_TAGS type = 0;
                if (cp1.Tag != null)
                    type = (SwmmEngine.SwmmLink.PROPERTY_TAGS)cp1.Tag;

                SwmmEngine.SwmmLink link = (SwmmEngine.SwmmLink)pGrid.Tag;

                // ManageLink's result decides the outcome. Zero or less reverts the row, and -1
                // also reports the geometric coherence failure. A positive result writes the link
                // to the drawing.
                int res = SewerPropertyManager.ManageLink(pGrid.Item, type, link, materials, timeSeries, curves, sezioni, isGeomCheck);

                if (res <= 0)
                {
                    cp1.Value = e.OldValue;
                    if (res == -1)
                        MessageBox.Show(diz.TrMsg("Coerenza geometrica non rispettata!"), "CIVIL D");
                }
                else
                {
                    CadManager.SetSewerLinkData(currentId, link, type);
                }
            }
            else if (pGrid.Tag is SwmmEngine.SwmmSubc)
            {
                SwmmEngine.SwmmSubc subc = (SwmmEngine.SwmmSubc)pGrid.Tag;

                // Subcatchment edits are written straight through, with no validation or rollback
                // here.
                CadManager.SetSewerSubcData(currentId, subc);
            }
            else if (pGrid.Tag is SwmmEngine.SwmmRaingage)
            {
                SwmmEngine.SwmmRaingage.PROPERTY_TAGS type = 0;
                if (cp1.Tag != null)
                    type = (SwmmEngine.SwmmRaingage.PROPERTY_TAGS)cp1.Tag;

                SwmmEngine.SwmmRaingage gage = (SwmmEngine.SwmmRaingage)pGrid.Tag;

                // A zero result from ManageGage reverts the row. Any other result writes the gage
                // to the drawing.
                if (SewerPropertyManager.ManageGage(pGrid.Item, type, gage) == 0)
                {
                    cp1.Value = e.OldValue;
                }
                else
                {
                    CadManager.SetSewerGageData(currentId, gage);
                }
            }

            // Redraws the grid so that reverted values and values changed by the managers appear.
            pGrid.Refresh();
        }


        #region Funzioni comuni

        /// <summary>
        /// Esegue inizializzazione progetto
        /// </summary>
        private bool IsInit()
        {
            if (CDProjectManager.IsCDInizializzato())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Invia comando in coda a quelli in esecuzione
        /// </summary>
        /// <param name="msg">comando di civildesign</param>
        private void SendCommandLine(String msg)
        {
            // Queues the command on the current drawing. The flags ask AutoCAD to activate the
            // document, not to wrap up an inactive one, and not to echo the command.
            if (dwg != null)
            {
                dwg.SendStringToExecute(msg, true, false, false);
            }
        }

        /// <summary>
        /// Carica le reti CAD
        /// </summary>
        public void LoadReti()
        {
            // Clears every cache along with the network list, so the next grid load rereads
            // materials, series, curves, sections and gages for the new network set. Transects are
            // not cleared here, but SetPropertyGrid reloads curves and transects together whenever
            // either list is empty.
            string predef;
            cb_reti.Items.Clear();
            materials.Clear();
            timeSeries.Clear();
            curves.Clear();
            sezioni.Clear();
            rgages.Clear();
            reti.Clear();
            //Carica le reti disponibili
            reti = CadManager.GetRetiSewer(out predef);
            //Setta l'indice alla rete predefinita
            int idx;
            // A single network is selected whatever the default is. Otherwise the default name is
            // looked up. For example, with networks A and B and default "B" the index is 1, and
            // with no match it is -1.
            if (reti.Count == 1)
                idx = 0;
            else
                idx = reti.FindIndex(t => t.NomeRete == predef);
            //Aggiunge le reti alla combobox
            cb_reti.Items.AddRange(reti.Select(t => { return t.NomeRete; }).ToArray());
            cb_reti.SelectedIndex = idx; //Seleziona la rete predefinita
            // The geometry flag is read only when a network was actually selected.
            if (idx >= 0)
            {
                isGeomCheck = reti[idx].IsGeomCheck;
            }
            // Forces a repaint so that the reloaded list shows at once.
            this.Update();
        }

        /// <summary>
        /// Inizializza il modello SWMM
        /// </summary>
        /// <param name="firstStart">è la prima inizializzazione?</param>
        public void InitSWMM(bool firstStart = true)
        {
            // Stays 0 unless a start or update call sets it. A later call (firstStart false) for a
            // drawing without an .inp therefore ends with InpFile cleared.
            int result = 0;
            if (swmm == null)
                swmm = new SwmmEngine.SwmmManager();
            else
                swmm.Reset(true, false, false);

            string inpFile = "";
            string rptFile = "";

            // Project files are derived from the drawing path only for a saved drawing. For
            // example, "rete.dwg" gives "rete.inp", "rete.rpt" and "rete.out".
            if (dwg.IsNamedDrawing)
            {
                string dwgname = dwg.Name;
                inpFile = dwgname.Substring(0, dwgname.Length - 3) + "inp";
                rptFile = dwgname.Substring(0, dwgname.Length - 3) + "rpt";
                string outFile = dwgname.Substring(0, dwgname.Length - 3) + "out";

                if (File.Exists(inpFile))
                {
                    if (firstStart)
                        result = swmm.StartFromCD(inpFile);
                    else
                        result = swmm.UpdateFromCD(inpFile);

                    if (File.Exists(rptFile) && result != 0)
                        unmanagedImportRPT(rptFile);
                    else
                        unmanagedImportRPT("");

                    // A leftover .out file marks the previous simulation as done. SetSwmmForm
                    // later overrides this with IsInpSimulated whenever a project is linked.
                    if (File.Exists(outFile))
                        SetSimulationStatus(true);
                    else
                        SetSimulationStatus(false);
                }
                else
                {
                    if (firstStart)
                        result = swmm.StartFromCD("");

                    SetSimulationStatus(false);
                }
            }
            else
            {
                if (firstStart)
                    result = swmm.StartFromCD("");

                SetSimulationStatus(false);
            }

            //se il progetto viene linkato ma non è corretto
            if (result == 0)
            {
                swmm.InpFile = "";
            }

            // Puts the current manager's chart control in the group box only if it is not already
            // there, which avoids clearing and re-adding on every reload.
            if (!gbGraph.Controls.Contains(swmm.UC_swmm))
            {
                gbGraph.Controls.Clear();
                gbGraph.Controls.Add(swmm.UC_swmm);
                swmm.UC_swmm.Dock = DockStyle.Fill;
                swmm.UC_swmm.SetTooltipTextColor(System.Drawing.Color.Black);
            }

            SetSwmmForm();
        }

        /// <summary>
        /// Rendi visibili gli elementi del modello SWMM
        /// </summary>
        private void SetSwmmForm()
        {
            // Switches the SWMM toolbar between two states, chosen by whether InpFile is empty:
            // linked, with unlink, profiles, report and plot available, or unlinked, with only
            // link and run.
            if (swmm != null)
            {
                if (swmm.InpFile != "")
                {
                    tsmi_linkSWMM.Enabled = false;
                    tsmi_unlinkSWMM.Enabled = true;
                    tsb_run.Visible = true;
                    tsb_profile.Visible = true;
                    tsb_status_report.Visible = true;
                    tsb_plot.Visible = true;

                    // The full project text goes into the tooltip, and the text from
                    // GetProject(true) goes on the label.
                    string strTooltip = swmm.GetProject(false);
                    l_proj.Text = swmm.GetProject(true);
                    tt.SetToolTip(l_proj, strTooltip);

                    //Popola il menu dei profili
                    tsb_profile.DropDownItems.Clear();
                    foreach (string name in swmm.Profiles.Keys)
                        tsb_profile.DropDownItems.Add(name, global::Quatania.PaletteHyd.Properties.Resources.profiles16, Profile_Click);
                    tsb_profile.DropDownItems.Add(new ToolStripSeparator());
                    tsmi_SelCDProfile = tsb_profile.DropDownItems.Add(diz.TrMsg("Seleziona profilo..."), null, Profile_Click);

                    // In the linked state the status flag and simulationStatus follow the
                    // manager's own simulated flag.
                    SetSimulationStatus(swmm.IsInpSimulated);
                }
                else
                {
                    tsmi_linkSWMM.Enabled = true;
                    tsmi_unlinkSWMM.Enabled = false;
                    tsb_profile.Visible = false;
                    tsb_plot.Visible = false;
                    tsb_status_report.Visible = false;
                    tsb_run.Visible = true;
                    l_proj.Text = "Run simulation first!";
                    // Unlinked, only the flag image is set to red. simulationStatus itself is not
                    // touched here.
                    tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.red_flag;
                }

            }
        }

        #endregion

        #region Propertygrid

        /// <summary>
        /// Imposta PropertyGrid
        /// </summary>
        /// <param name="elementType">tipo oggetto</param>
        /// <param name="id">identificativo oggetto</param>
        private void SetPropertyGrid(int elementType, IEntityIDMgd id)
        {
            //Controlla la selezione della rete
            string cb_text = cb_reti.Text;
            // No selected network means nothing is loaded, and the grid keeps its previous
            // content.
            if (cb_text == "")
                return;

            //Controlla se l'oggetto è della rete selezionata
            string layer = "";
            id.GetLayer(ref layer);
            // This is a substring test on the layer name. For example, network "R1" accepts an
            // entity on layer "R1_NODI".
            if (!layer.Contains(cb_text))
            {
                MessageBox.Show(null, diz.TrMsg("L'oggetto non appartiene alla rete selezionata!"), "CIVIL Design");
                return;
            }

            pGrid.Item.Clear();
            pGrid.ShowCustomProperties = true;
            pGrid.PropertySort = PropertySort.Categorized;

            // Each lookup list is read from the drawing only when it is empty, so after the first
            // load they are reused until LoadReti or the settings command clears them.
            if (materials.Count == 0)
                materials = CadManager.ReadSewerMaterials();

            if (timeSeries.Count == 0)
                timeSeries.AddRange(CadManager.ReadTimeSeries(cb_text));

            // Curves and transects come from one call, so both are replaced whenever either one is
            // empty.
            if (curves.Count == 0 || transects.Count == 0)
            {
                List<SwmmEngine.CurveTransects> readTransects = new List<SwmmEngine.CurveTransects>();
                List<SwmmEngine.Curve> readCurves = CadManager.ReadCurves(cb_text, ref readTransects);
                curves.Clear();
                curves.AddRange(readCurves);
                transects.Clear();
                transects.AddRange(readTransects);
            }

            if (sezioni.Count == 0)
                sezioni = CadManager.ReadSections();

            if (rgages.Count == 0)
                rgages.AddRange(CadManager.GetRaingages(cb_text));

            //NODI
            if (elementType == 800 || elementType == 801)
            {
                SwmmEngine.SwmmNode node = null;
                CadManager.GetSewerNodeData(id, out node);
                if (node == null)
                {
                    pGrid.SelectedObject = null;
                    return;
                }

                if (simulationStatus && swmm != null)
                {
                    if (swmm.RptFile != "")
                    {
                        // A lookup with no match returns the default pair, whose Value is null, so
                        // results are copied only for a node the simulated model knows by the same
                        // name.
                        var swmmNodes = swmm.Nodes.FirstOrDefault(t => t.Key == node.Name);
                        if (swmmNodes.Value != null)
                        {
                            node.NODE.Result = swmmNodes.Value.NODE.Result;
                        }
                    }
                }

                // Builds the grid rows from the node with fixed l/s units, material names, time
                // series and curves. The node is kept in Tag for the write-back.
                node.GetCDPropertyCollection(pGrid.Item, udmLPS, materials.Keys.ToList(), timeSeries, curves);
                pGrid.Tag = node;
            }
            //CURVE
            else if (elementType == 802 || elementType == 803 || elementType == 804 || elementType == 808 || elementType == 809)
            {
                SwmmEngine.SwmmLink link = null;
                CadManager.GetSewerLinkData(id, elementType, out link);
                if (link == null)
                {
                    pGrid.SelectedObject = null;
                    return;
                }

                //Cerca il nome della sezione ed assegna la categoria
                if (link.CDdata.SezName != "")
                {
                    foreach (string cat in sezioni.Keys)
                    {
                        var sez = sezioni[cat].FirstOrDefault(t => t.Name == link.CDdata.SezName);
                        if (sez != null)
                        {
                            link.CDdata.SezCategory = cat;
                            break;
                        }
                    }
                }

                if (simulationStatus && swmm != null)
                {
                    if (swmm.RptFile != "")
                    {
                        var swmmLinks = swmm.Links.FirstOrDefault(t => t.Key == link.Name);
                        if (swmmLinks.Value != null)
                        {
                            link.LINK.Result = swmmLinks.Value.LINK.Result;
                        }
                    }
                }

                Func<int, int> buttonEvents = new Func<int, int>(PGridButtonEvent);

                //Aggiunge le sezioni fluviali
                Dictionary<string, List<string>> cry = new Dictionary<string, List<string>>();
                // The empty key comes first, so the grid can offer a blank category with no
                // sections before the real ones.
                cry.Add("", new List<string>());
                foreach (KeyValuePair<string, List<SewerSection>> ss in sezioni)
                {
                    cry.Add(ss.Key, ss.Value.Select(t => { return t.Name; }).ToList());
                }
                
                //Imposta tipo di sottobacino
                var reteSelezionata = reti[cb_reti.SelectedIndex];
                // Subcatchment networks give type 0. Otherwise IsClassic equal to 0 gives 1, and
                // any other value gives 2.
                if (reteSelezionata.IsSubc)
                    link.CDdata.SottobacinoType = 0; //Utente
                else
                    if (reteSelezionata.IsClassic == 0)
                        link.CDdata.SottobacinoType = 1; //DWF
                else
                        link.CDdata.SottobacinoType = 2; //IT

                // buttonEvents lets buttons inside the link's grid rows call back into
                // PGridButtonEvent.
                link.GetCDPropertyCollection(pGrid.Item, udmLPS, materials.Keys.ToList(), timeSeries, curves, cry, buttonEvents);
                pGrid.Tag = link;
            }
            //SOTTOBACINI
            else if (elementType == 805)
            {
                SwmmEngine.SwmmSubc subc = null;
                CadManager.GetSewerSubcData(id, out subc);
                // When no data comes back, the method leaves without clearing the grid.
                if (subc == null) return;

                if (simulationStatus && swmm != null)
                {
                    if (swmm.RptFile != "")
                    {
                        var swmmSubcs = swmm.Subcs.FirstOrDefault(t => t.Key == subc.Name);
                        if (swmmSubcs.Value != null)
                        {
                            subc.SUBC.Result = swmmSubcs.Value.SUBC.Result;
                        }
                    }
                }


                subc.GetCDPropertyCollection(pGrid.Item, udmLPS, rgages);
                pGrid.Tag = subc;
            }
            //PLUVIOMETRI
            else if (elementType == 807)
            {
                SwmmEngine.SwmmRaingage gage = null;
                CadManager.GetSewerGageData(id, out gage);
                if (gage == null) return;
                gage.GetCDPropertyCollection(pGrid.Item, udmLPS, timeSeries);
                pGrid.Tag = gage;
            }

            // Fixes the label column at 200 pixels after every load.
            pGrid.MoveSplitterTo(200);
            pGrid.Refresh();
        }

        public int PGridButtonEvent(int _type)
        {
            // Code 100 and code 101 each open a PDF from the cdsewer folder of the install path
            // with its default program, if the file exists. Other codes do nothing.
            if (_type == 100)  //Button in SWMM_CULVERT
            {
                string fileCode = CDProjectManager.Utils().GetCDPath() + "cdsewer\\swmm_culvert_codes.pdf";
                if (File.Exists(fileCode))
                {
                    System.Diagnostics.Process.Start(fileCode);
                }
            }
            else if (_type == 101) //Button in SWMM_DRYWEATHER
            {
                string fileCode = CDProjectManager.Utils().GetCDPath() + "cdsewer\\swmm_entry_loss.pdf";
                if (File.Exists(fileCode))
                {
                    System.Diagnostics.Process.Start(fileCode);
                }
            }

            // Returns 1 for every code, whether or not a file was opened.
            return 1;
        }

        #endregion

        #region Edita e seleziona oggetti fluviali

        /// <summary>
        /// Seleziona oggetti civili
        /// </summary>
        /// <param name="elementType">tipo oggetto</param>
        /// <param name="id">identificativo oggetto</param>
        public void ManageSelect(int elementType, IEntityIDMgd id)
        {
            // Picks are handled only in edit mode (load the grid) and in SWMM mode (plot results).
            // Other contexts ignore them.
            if (currentContext == CONTEXT.EDIT)
            {
                currentId = id;
                SetPropertyGrid(elementType, id);
            }
            else if(currentContext == CONTEXT.SWMM)
            {
                // Without a successful simulation there is nothing to plot, so the pick is
                // ignored.
                if (!simulationStatus) return;

                string name = CadManager.GetSewerElementName(elementType, id);
                if (name != "")
                {
                    // The element type selects the SWMM object kind using the same groups as
                    // SetPropertyGrid. Rain gages (807) are not plotted.
                    if (elementType == 800 || elementType == 801) swmm.CDPlotChart(name, SwmmEngine.swmm_Object.NODE);
                    else if (elementType == 802 || elementType == 803 || elementType == 804 || elementType == 808 || elementType == 809) swmm.CDPlotChart(name, SwmmEngine.swmm_Object.LINK);
                    else if (elementType == 805) swmm.CDPlotChart(name, SwmmEngine.swmm_Object.SUBC);
                }
            }
        }

        /// <summary>
        /// Gestisce eventi reset comandi
        /// </summary>
        public void ManageReset()
        {
            // In edit mode this clears the grid, the picked entity and the plot item. In every
            // other context it resets the SWMM chart instead.
            if (currentContext == CONTEXT.EDIT)
            {
                pGrid.SelectedObject = null;
                pGrid.ToolStrip.Items[5].Visible = false;
                currentId = null;
                pGrid.Refresh();
            }
            else swmm.CDPlotChart("", SwmmEngine.swmm_Object.RESET);
        }

        /// <summary>
        /// Imposta la simulazione precedente
        /// </summary>
        /// <param name="consistency">è riuscita?</param>
        public void SetSimulationStatus(bool consistency)
        {
            // Keeps the flag and its toolbar image in step. The report button and the SWMM-mode
            // plots read the flag.
            simulationStatus = consistency;

            if (simulationStatus)
                tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.green_flag;
            else
                tsl_status.Image = global::Quatania.PaletteHyd.Properties.Resources.red_flag;
        }

        #endregion

        /// <summary>
        /// Paint handler with an empty body.
        /// </summary>
        private void sc_edit_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }


    }
}
