/*
 * Lets the user browse a folder tree of stored sweep cross-sections and draw the selected one in
 * an OxyPlot view. It can also capture new sections from 2D polylines in the host CAD drawing,
 * assign BIM classification and material data, and sweep the section along picked drawing
 * polylines to create 3D solids. Tree nodes carry folder and file paths in their Tag; selecting a
 * section node makes ssIO load that file into its open, closed and hole lists, which every later
 * step reads. Reference-point and definition changes are written back to the selected node's file
 * at once. Drawing picks hide this window and enable the host's main window, then reverse both
 * when the pick ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WaitWnd;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;
using Quatania.GenericDatoMgd;
using Quatania.CDTranslatorMgd;

namespace TALVIVIO
{
    /// <summary>
    /// Form holding the section library tree, the preview plot and the commands that read from and
    /// write to the drawing; ssIO carries the loaded section between those commands.
    /// </summary>
    public class FormSweepSection : Form
    {
        #region properties
        /// <summary>
        /// Plot model shown in plotSez, created once by InitPlotModel and then reused, with only
        /// its title and series replaced on each selection.
        /// </summary>
        PlotModel pm;
        /// <summary>
        /// Reference-point marker built by PlotSection for a section that has a reference point and
        /// added to the plot after all outlines; it is tagged "ptref" so the Ctrl-click handlers
        /// can find it again.
        /// </summary>
        ScatterSeries pt;//Punto di riferimento

        /// <summary>
        /// Background colour; hole outlines are filled with this same colour, so they show as gaps
        /// inside the closed section drawn beneath them.
        /// </summary>
        OxyColor oxybg = OxyColors.Black;
        OxyColor oxyborder = OxyColors.White;
        OxyColor oxytext = OxyColors.White;
        OxyColor oxyaxis = OxyColors.White;
        OxyColor oxyseries = OxyColors.LightBlue;

        /// <summary>
        /// Top tree node whose children are categories and whose grandchildren are sections;
        /// handlers tell the levels apart by comparing a node or its parent with this reference.
        /// </summary>
        TreeNode root;

        /// <summary>
        /// Main window of the current process, read in the Load handler; drawing picks enable it
        /// and give it focus, then disable it again when control returns here.
        /// </summary>
        IntPtr _CADWindowHandle;
        /// <summary>
        /// Dictionary whose TrMsg translates captions and messages.
        /// </summary>
        IDizionarioMgd diz;
        /// <summary>
        /// Rebuilt for every definition or created solid, holding exactly one Obj3D.
        /// </summary>
        Objects3D o3d;
        Obj3D obj;

        /// <summary>
        /// Holds the folder structure and the currently loaded section lists that plotting,
        /// picking, definition and sweeping all share.
        /// </summary>
        SweepSectionsIO ssIO = new SweepSectionsIO();

        /// <summary>
        /// Root folder passed to ReadSwepFolderStructure each time the tree is rebuilt.
        /// </summary>
        string pathCD = "";
        #endregion
       
        #region CTORS
        /// <summary>
        /// Order matters: designer controls must exist before the tree and plot are filled, and
        /// InitPlotModel must create pm before InitPlotAxis adds axes to it. Captions are
        /// translated last, after the designer has set their source text.
        /// </summary>
        public FormSweepSection(IDizionarioMgd _diz, string _pathCD)
        {
            InitializeComponent();
            diz = _diz;
            pathCD = _pathCD;


            ssIO.ReadSwepFolderStructure(pathCD);
            InitTreeViewSections();

            InitPlotModel("");
            InitPlotAxis();

            this.Text = diz.TrMsg(this.Text);
            button1.Text = diz.TrMsg(button1.Text);
            aggiungiCategoriaToolStripMenuItem.Text = diz.TrMsg(aggiungiCategoriaToolStripMenuItem.Text);
            aggiungiSezioneDaDisegnoToolStripMenuItem.Text = diz.TrMsg(aggiungiSezioneDaDisegnoToolStripMenuItem.Text);
            definisciSezioneToolStripMenuItem.Text = diz.TrMsg(definisciSezioneToolStripMenuItem.Text);
            applicaSezioneAPercorsoToolStripMenuItem.Text = diz.TrMsg(applicaSezioneAPercorsoToolStripMenuItem.Text);
            eliminaSezioneToolStripMenuItem.Text = diz.TrMsg(eliminaSezioneToolStripMenuItem.Text);
        }
        #endregion

        #region methods
        /// <summary>
        /// Inserts a new root at index 0 without clearing, so callers clear tvSections.Nodes first
        /// when rebuilding. Image indices 0, 1 and 2 pick the root, category and section icons of
        /// imageList1. levelToExpand 0 expands the root only, 1 expands everything, and any other
        /// value leaves the tree collapsed.
        /// </summary>
        void InitTreeViewSections(int levelToExpand = 0)
        {

            int i = 0;
            root = tvSections.Nodes.Insert(0, "Categorie", "Categorie", 0, 0);
            foreach (var category in ssIO.SwepFolderStructure.Keys)
            {
                // The name is the text after the last backslash, so a key "Lib\\Tubi" shows "Tubi"
                // while Tag keeps the full folder path; a key with no backslash gives LastIndexOf
                // -1 and Substring(0) keeps it whole.
                string catName = category.Substring(category.LastIndexOf("\\") + 1);
                TreeNode catNode = root.Nodes.Insert(i, catName, catName, 1, 1);
                catNode.Tag = category;

                int s = 0;
                foreach (var section in ssIO.SwepFolderStructure[category])
                {
                    // Section nodes show the file name without extension, and Tag keeps the full
                    // file path that LoadSection, SaveSection and File.Delete later receive.
                    string sName = Path.GetFileNameWithoutExtension(section);
                    TreeNode secNode = catNode.Nodes.Insert(s, sName, sName, 2, 2);
                    secNode.Tag = section;
                    s++;
                }

                i++;
            }

            if (levelToExpand == 0) root.Expand();
            else if(levelToExpand == 1) tvSections.ExpandAll();
        }

        /// <summary>
        /// When pm already exists it is reused: title and subtitle change, all series are removed
        /// and the axes stay. The Ctrl-click hint subtitle appears only with a non-empty title,
        /// that is only while a section is shown. The first call instead builds the model with the
        /// colour scheme, installs the mouse bindings and attaches it to plotSez.
        /// </summary>
        void InitPlotModel(string title)
        {
            if (pm != null)
            {
                pm.Title = title;
                if (title != "") pm.Subtitle = "(Ctrl + Mouse Left per cambiare punto di riferimento)";
                else pm.Subtitle = "";

                pm.Series.Clear();
                pm.InvalidatePlot(true);
                return;
            }
            pm = new PlotModel();
            pm.Series.Clear();

            pm.Title = title;
            pm.SubtitleFontSize = 12;            
            pm.PlotType = PlotType.Cartesian;
            pm.Background = oxybg;
            pm.PlotAreaBorderColor = oxyborder;
            pm.TextColor = oxytext;
            pm.Padding = new OxyThickness(20, 20, 20, 20);

            // Reached only on the first call, so the controller is installed once together with
            // the model.
            SetPlotController();

            plotSez.Model = pm;
        }

        /// <summary>
        /// Replaces OxyPlot's default bindings with a small set: the wheel zooms, middle and left
        /// drags pan, a middle double-click resets the view and the right button shows the tracker.
        /// </summary>
        private void SetPlotController()
        {
            var controller = new PlotController();
            controller.UnbindAll();
            controller.BindMouseWheel(PlotCommands.ZoomWheel);
            // The argument 2 is the click count, so only a middle double-click resets the axes,
            // while a single middle press pans.
            controller.BindMouseDown(OxyMouseButton.Middle, OxyModifierKeys.None, 2, PlotCommands.ResetAt);
            controller.BindMouseDown(OxyMouseButton.Middle, PlotCommands.PanAt);
            controller.BindMouseDown(OxyMouseButton.Left, PlotCommands.PanAt);
            controller.BindMouseDown(OxyMouseButton.Right, PlotCommands.SnapTrack);
            plotSez.Controller = controller;
        }
        /// <summary>
        /// Appends a bottom X axis and a left Y axis to pm, which must already exist; grid lines
        /// are grey at alpha 100 for major and 50 for minor lines.
        /// </summary>
        void InitPlotAxis()
        {
            LinearAxis xAxis = new LinearAxis()
            {
                TicklineColor = oxyaxis,
                AxislineColor = oxyaxis,
                Position = AxisPosition.Bottom,
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                MajorGridlineColor = OxyColor.FromArgb(100, 192, 192, 192),
                MinorGridlineColor = OxyColor.FromArgb(50, 192, 192, 192),
                Title = "X"
            };

            var yAxis = new LinearAxis()
            {
                TicklineColor = xAxis.AxislineColor = oxyaxis,
                Position = AxisPosition.Left,
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                MajorGridlineColor = OxyColor.FromArgb(100, 192, 192, 192),
                MinorGridlineColor = OxyColor.FromArgb(50, 192, 192, 192),
                Title = "Y"
            };

            pm.Axes.Add(xAxis);
            pm.Axes.Add(yAxis);
        }
        
        /// <summary>
        /// Draws a fixed open trapezoid (0,2), (2,0), (5,0), (10,2) with a red marker on its first
        /// vertex. Ctrl-clicking the yellow line moves the marker to the clicked vertex; the marker
        /// series is found by its title, so the lookup text must equal series2.Title exactly.
        /// </summary>
        void SezioneTrapeziaAperta()
        {
            InitPlotModel("Sezione aperta");
            InitPlotAxis();

            var series1 = new LineSeries();
            series1.Points.Add(new DataPoint(0, 2));
            series1.Points.Add(new DataPoint(2, 0));
            series1.Points.Add(new DataPoint(5, 0));
            series1.Points.Add(new DataPoint(10, 2));
            series1.Color = OxyColors.Yellow;

            var points = series1.Points;

            var series2 = new ScatterSeries();
            series2.Title = "Punto di riferiemento";
            var pt = new ScatterPoint(points[0].X, points[0].Y, double.NaN, double.NaN);
            series2.Points.Add(pt);
            series2.MarkerType = MarkerType.Circle;
            series2.MarkerFill = OxyColors.Red;

            series1.MouseDown += (s, ea) =>
           {
               if (ea.IsControlDown)
               {
                   int index = (int)ea.HitTestResult.Index;
                   var p = new ScatterPoint(points[index].X, points[index].Y, double.NaN, double.NaN);
                   var serie = pm.Series.FirstOrDefault(t => t.Title == "Punto di riferiemento") as ScatterSeries;
                   serie.Points.Clear();
                   serie.Points.Add(p);
                   pm.InvalidatePlot(true);
               }
           };

            pm.Series.Add(series1);
            pm.Series.Add(series2);
        }
        /// <summary>
        /// Draws a fixed closed rectangle from (1,1) to (5,10) with two small square holes, each
        /// ring repeating its first point to close it; the hole fills are black like the plot
        /// background, so they read as openings.
        /// </summary>
        void SezioneChiusaConFori()
        {
            InitPlotModel("Sezione con fori");
            InitPlotAxis();

            var series1 = new AreaSeries();
            series1.Points.Add(new DataPoint(1, 1));
            series1.Points.Add(new DataPoint(5, 1));
            series1.Points.Add(new DataPoint(5, 10));
            series1.Points.Add(new DataPoint(1, 10));
            series1.Points.Add(new DataPoint(1, 1));
            series1.Color = OxyColors.Red;

            var series2 = new AreaSeries();
            var series3 = new AreaSeries();
            series2.Points.Add(new DataPoint(2, 2));
            series2.Points.Add(new DataPoint(3, 2));
            series2.Points.Add(new DataPoint(3, 3));
            series2.Points.Add(new DataPoint(2, 3));
            series2.Points.Add(new DataPoint(2, 2));
            series2.Fill = OxyColors.Black;
            series2.Color = OxyColors.Red;

            series3.Points.Add(new DataPoint(4, 4));
            series3.Points.Add(new DataPoint(4.5, 4));
            series3.Points.Add(new DataPoint(4.5, 6));
            series3.Points.Add(new DataPoint(4, 6));
            series3.Points.Add(new DataPoint(4, 4));
            series3.Fill = OxyColors.Black;
            series3.Color = OxyColors.Red;



            pm.Series.Add(series1);
            pm.Series.Add(series2);
            pm.Series.Add(series3);

        }                

        private void FormSweepSection_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Root and category nodes only clear the plot. For a section node its file is loaded into
        /// ssIO, and a positive result draws open outlines, then closed outlines, then holes, so
        /// hole fills paint over the closed areas. A failed load leaves a blank plot.
        /// </summary>
        private void tvSections_AfterSelect(object sender, TreeViewEventArgs e)
        {

            if (e.Node == root || e.Node.Parent == root)
            {
                InitPlotModel("");
                return;
            }


            string pathFile = (string)e.Node.Tag;
            if (ssIO.LoadSection(pathFile) > 0)
            {
                InitPlotModel(e.Node.Text);

                ssIO.CurrentMainOpenSections.ForEach(t => PlotSection(t, SweepSectionsIO.STATE.OPEN));
                ssIO.CurrentMainClosedSections.ForEach(t => PlotSection(t, SweepSectionsIO.STATE.CLOSED));
                ssIO.CurrentHoleSections.ForEach(t => PlotSection(t, SweepSectionsIO.STATE.HOLE));

                // pt is the marker made by PlotSection for a section with a reference point;
                // adding it last puts it above every outline.
                if (pt != null) pm.Series.Add(pt);

                plotSez.InvalidatePlot(true);

            }
            else InitPlotModel("");
        }
        private void tvSections_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            var selNode = tvSections.SelectedNode;
            if (selNode == null) return;
            if (selNode == root || selNode.Parent == root) return;
            var pathFile = (string)selNode.Tag;
        }

        /// <summary>
        /// Draws one subsection and wires a Ctrl+left click on it to pick a new reference vertex.
        /// Open subsections become a LineSeries; closed ones and holes become an AreaSeries for the
        /// fill plus a LineSeries that carries the click handler, with holes filled in the
        /// background colour. Does nothing until pm exists.
        /// </summary>
        void PlotSection(SubSection sec, SweepSectionsIO.STATE tipo)
        {
            if (pm == null) return;

            if(tipo == SweepSectionsIO.STATE.OPEN)
            {
                var series1 = new LineSeries();
                series1.Points.AddRange(sec.Points);
                series1.Color = oxyseries;
                pm.Series.Add(series1);

                // Each subsection with a reference point replaces pt, so if several have one, the
                // last plotted supplies the marker.
                if (sec.HasRefPoint)
                {
                    pt = new ScatterSeries();
                    var p = sec.GetRefPoint();
                    var pt1 = new ScatterPoint(p.X, p.Y, double.NaN, double.NaN);
                    pt.Points.Add(pt1);
                    pt.MarkerType = MarkerType.Circle;
                    pt.MarkerFill = OxyColors.Red;
                    pt.Tag = "ptref";
                }
                // The open handler clears HasRefPoint on every open subsection before this one
                // takes it, so the point stays unique among them. The hit index becomes
                // RefPointIndex; the cast drops any fraction, so a hit index of 2.4 gives vertex
                // 2. The marker is moved and the file of the selected tree node is saved at once.
                series1.MouseDown += (s, e) =>
                {
                    if (e.IsControlDown)
                    {

                        ssIO.CurrentMainOpenSections.ForEach(t => t.HasRefPoint = false);
                        int index = (int)e.HitTestResult.Index;
                        var p = new ScatterPoint(sec.Points[index].X, sec.Points[index].Y, double.NaN, double.NaN);

                        sec.HasRefPoint = true;
                        sec.RefPointIndex = index;
                        var serie = pm.Series.FirstOrDefault(t => (string)t.Tag == "ptref") as ScatterSeries;
                        if (serie != null)
                        {
                            serie.Points.Clear();
                            serie.Points.Add(p);
                        }
                        pm.InvalidatePlot(true);
                        string pathFile = (string)tvSections.SelectedNode.Tag;
                        ssIO.SaveSection(pathFile);
                    }
                };
            }
            else if(tipo == SweepSectionsIO.STATE.CLOSED || tipo == SweepSectionsIO.STATE.HOLE)
            {
                var series1 = new AreaSeries();
                series1.Points.AddRange(sec.Points);
                if (tipo == SweepSectionsIO.STATE.HOLE) series1.Fill = oxybg;
                series1.Color = oxyseries;
                pm.Series.Add(series1);

                var series2 = new LineSeries();
                series2.Points.AddRange(sec.Points);
                series2.Color = oxyseries;
                pm.Series.Add(series2);

                if (sec.HasRefPoint)
                {
                    pt = new ScatterSeries();
                    var p = sec.GetRefPoint();
                    var pt1 = new ScatterPoint(p.X, p.Y, double.NaN, double.NaN);
                    pt.Points.Add(pt1);
                    pt.MarkerType = MarkerType.Circle;
                    pt.MarkerFill = OxyColors.Red;
                    pt.Tag = "ptref";
                }
                // Same steps as the open case, but the flags cleared are those of all closed
                // subsections and all holes, so the reference point is unique across those two
                // lists.
                series2.MouseDown += (s, e) =>
                {
                    if (e.IsControlDown)
                    {

                        ssIO.CurrentMainClosedSections.ForEach(t => t.HasRefPoint = false);
                        ssIO.CurrentHoleSections.ForEach(t => t.HasRefPoint = false);
                        int index = (int)e.HitTestResult.Index;
                        var p = new ScatterPoint(sec.Points[index].X, sec.Points[index].Y, double.NaN, double.NaN);

                        sec.HasRefPoint = true;
                        sec.RefPointIndex = index;
                        var serie = pm.Series.FirstOrDefault(t => (string)t.Tag == "ptref") as ScatterSeries;
                        if (serie != null)
                        {
                            serie.Points.Clear();
                            serie.Points.Add(p);
                        }
                        pm.InvalidatePlot(true);
                        string pathFile = (string)tvSections.SelectedNode.Tag;
                        ssIO.SaveSection(pathFile);
                    }
                };
            }
            // Refits the axes to the series added so far; called once per subsection, so after the
            // last call the view covers them all.
            pm.ResetAllAxes();
        }

        /// <summary>
        /// Sweeps the section loaded in ssIO along polylines picked in the drawing. The form is
        /// hidden and the host window enabled for the pick. Each picked entity of graphical type
        /// 10023 supplies its vertices as the path and its layer, prefixed "BIM_" if needed. Each
        /// open subsection makes a solid with no holes, each closed subsection one with all holes,
        /// and every created solid goes to SaveXdata.
        /// </summary>
        void ApplySectionToPath()
        {
            IEntityUtilsMgd EntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd GenUtils = CADFactory.GetGeneralUtils();


            //Mostra finestra principale AutoCAD
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            Visible = false;
            _SetFocusMainWindow();

            CADDatoArrayMgd kset = new CADDatoArrayMgd();
            kset.Add(5020, "POLYLINE");//Entità 3d sweep non può essere di tipo 3DPolyline
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            GenUtils.Prompt("\nSelezionare le polilinee 3D di percorso...");

            // A result of zero or less ends here with the form shown again and the host window
            // disabled, without closing the form.
            int ret = EntUtils.SSGetEntity(res, null, null, null, kset, 10001);
            if (ret <= 0)
            {
                this.Visible = true;
                _EnableMainWindow(false);
                return;
            }

            foreach (CADDatoArrayMgd.CADDato c in res)
            {
                IEntityIDMgd entid = c.GetEntityID();

                if (entid.GetGraphicalType() == 10023)//POLYLINE
                {

                    IPolylineIDMgd pline = entid as IPolylineIDMgd;

                    //By default AutoCAD automatically increases the number of vertexes of a 3dpolyline,
                    //so use 2D polyline and o automatic increasing
                    //3DPOLYLINE or POLYLINE

                    //--- CREA SEZIONE SWEEP
                    CADDatoArrayMgd path = new CADDatoArrayMgd();
                    CADDatoArrayMgd res2 = new CADDatoArrayMgd();
                    // The vertex query returns its points as a nested array in the first item of
                    // res2, which GetArray unwraps.
                    res2.Add(10);
                    pline.GetVertexes(res2);
                    path = res2[0].GetArray();

                    string layer = "";
                    pline.GetLayer(ref layer);
                    // A layer "Muri" becomes "BIM_Muri"; one already starting with "BIM_" is kept
                    // as is, so the prefix is never doubled.
                    if (!layer.StartsWith("BIM_")) layer = "BIM_" + layer;

                    //--- DEFINISCI OGGETTO 3D
                    ssIO.ReferenceCoordsToRefPoint();

                    var sectionsOpen = new CADDatoArrayMgd();
                    var sectionsClosed = new CADDatoArrayMgd();
                    // One counter i numbers the entries of all three collections in sequence: with
                    // two open, one closed and one hole subsection the keys are 0 and 1, then 2,
                    // then 3. Each point is copied as a 3D point with z = 0.
                    int i = 0;
                    ssIO.CurrentMainOpenSections.ForEach(t =>
                    {
                        CADDatoArrayMgd sec = new CADDatoArrayMgd();
                        int index = 0;
                        t.Points.ForEach(p => sec.Add(index++, new Point3DMgd(p.X, p.Y, 0)));
                        sectionsOpen.Add(i++, sec);
                    });
                    ssIO.CurrentMainClosedSections.ForEach(t =>
                    {
                        CADDatoArrayMgd sec = new CADDatoArrayMgd();
                        int index = 0;
                        t.Points.ForEach(p => sec.Add(index++, new Point3DMgd(p.X, p.Y, 0)));
                        sectionsClosed.Add(i++, sec);
                    });

                    var holes = new CADDatoArrayMgd();
                    ssIO.CurrentHoleSections.ForEach(t =>
                    {
                        CADDatoArrayMgd hole = new CADDatoArrayMgd();
                        int index = 0;
                        t.Points.ForEach(p => hole.Add(index++, new Point3DMgd(p.X, p.Y, 0)));
                        holes.Add(i++, hole);
                    });

                    IModelingUtilsMgd cModUtils = CADFactory.GetModelingUtils();
                    for (int s = 0; s < sectionsOpen.GetCount(); s++)
                    {
                        IEntityIDMgd outId = null;
                        // A result above zero counts as success and is the only case whose outId
                        // goes to SaveXdata; open sections get an empty hole array.
                        if (cModUtils.CreateSolid3dFromSectionAndPath(out outId, sectionsOpen[s].GetArray(), new CADDatoArrayMgd(), path, layer) > 0)
                        {
                            SaveXdata(outId, layer, path);
                        }
                    }

                    for (int s = 0; s < sectionsClosed.GetCount(); s++)
                    {
                        IEntityIDMgd outId = null;
                        if (cModUtils.CreateSolid3dFromSectionAndPath(out outId, sectionsClosed[s].GetArray(), holes, path, layer) > 0)
                        {
                            SaveXdata(outId, layer, path);
                        }
                    }

                }

            }

            // Runs after all picked polylines, whether or not any solid was created.
            Close();
        }
        /// <summary>
        /// Attaches BIM data to a newly created solid. Classifications and materials are reloaded
        /// from the scenario folder on every call; if either fails, a message box shows the
        /// manager's error and nothing is attached. The data come from ssIO's first valid
        /// subsection, and with none nothing is attached. The element lookup goes classification
        /// name, then user style, then element code; a miss at any level leaves the element unset.
        /// </summary>
        private void SaveXdata(IEntityIDMgd id, string layer, CADDatoArrayMgd path)
        {
            if (id == null) return;

            //--- CARICA CLASSIFICHE E MATERIALI
            CdClassificationManager clsMgr = new CdClassificationManager(Program.GetScenarioFolder());
            if (clsMgr.LoadClassifications(true) == 0)
            {
                MessageBox.Show(null, clsMgr.MsgErr, "CIVIL Design");
                return;
            }
            CDMaterialManager matMgr = new CDMaterialManager(Program.GetScenarioFolder());
            if (matMgr.LoadMaterials() == 0)
            {
                MessageBox.Show(null, matMgr.ErrMsg, "CIVIL Design");
                return;
            }

            o3d = new Objects3D(diz);
            obj = new Obj3D();
            obj.EntId = id;

            var ss = ssIO.GetCurrentFirstValidSection();
            if (ss != null)
            {
                obj.ObjType = ss.ObjType;
                obj.ClassificationName = ss.ClsName;
                var cls = clsMgr.Classifications.FirstOrDefault(t => t.Name == ss.ClsName);
                if (cls != null)
                {
                    var us = cls.UserStyles.FirstOrDefault(t => t.Name == ss.ClsStyle);
                    if (us != null)
                    {
                        obj.ClassificationElement = us.Elements.FirstOrDefault(t => t.Code == ss.ClsCode); ;
                    }
                }
                obj.UserStyleName = ss.ClsStyle;
                obj.Material = matMgr.Materials.FirstOrDefault(t => t.Name == ss.Material);
                obj.Layer = layer;

                // Length is the sum of planar segment lengths, ignoring z: for the path (0,0,0),
                // (3,4,5), (3,4,9) it is 5 + 0 = 5. A path with fewer than two points gives 0.
                double l = 0;
                for(int i = 0;i < path.GetCount() - 1; i++)
                {
                    Point3DMgd p1 = path[i].GetPunto();
                    Point3DMgd p2 = path[i + 1].GetPunto();
                    l += Math.Sqrt(Math.Pow(p2.x - p1.x, 2) + Math.Pow(p2.y - p1.y, 2));
                }
                obj.Length = l;

                o3d.Objs3D.Add(obj);

                string msg = "";
                CadUtility.DefineObjects3D(o3d, clsMgr, ref msg, false);
            }
        }

        /// <summary>
        /// Asks for a category name and creates the subfolder; only a return of 1 from AddSubFolder
        /// triggers a rebuild. The tree is cleared first because InitTreeViewSections inserts a
        /// fresh root without removing the old one, and the plot is blanked since no section is
        /// selected afterwards.
        /// </summary>
        void AddCategory()
        {
            FormAsk fa = new FormAsk("Nuova categoria", "Nome categoria");
            if(fa.ShowDialog() == DialogResult.OK)
            {
                string catName = fa.getAskText();
                if(ssIO.AddSubFolder(catName) == 1)
                {
                    tvSections.Nodes.Clear();
                    ssIO.ReadSwepFolderStructure(pathCD);
                    InitTreeViewSections();
                    InitPlotModel("");
                }
            }
        }
        /// <summary>
        /// Captures a new section from the drawing into the category of the selected node: a
        /// category node gives its own name and a section node gives its parent's. A node must be
        /// selected and must not be the root.
        /// </summary>
        void AddSectionFromDrawing()
        {
            string category = "";
            var selNode = tvSections.SelectedNode;
            if (selNode.Parent == root)
            {
                category = selNode.Text;
            }
            else
            {
                category = selNode.Parent.Text;
            }

            // Only a result of exactly 1 goes on; SelectSection returns the value of its last CAD
            // call, or a fixed 1 when the hole pick is cancelled.
            if(SelectSection() == 1)
            {
                FormAsk fa = new FormAsk("Nuova sezione", "Nome sezione");
                if (fa.ShowDialog() == DialogResult.OK)
                {
                    string secName = fa.getAskText();

                    // Looks for a section of the same name inside the target category; answering
                    // No aborts without saving, while Yes leaves the loop and the file is
                    // overwritten.
                    foreach (TreeNode catNode in root.Nodes)
                    {
                        if (catNode.Text == category)
                        {
                            foreach (TreeNode secNode in catNode.Nodes)
                            {
                                if (secNode.Text == secName)
                                {
                                    if (MessageBox.Show(null, diz.TrMsg("Esiste già una sezione con questo nome!\nSi desidera sovrascriverla?"),
                                        diz.TrMsg("Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                                    else
                                        break;

                                }
                                                                    
                            }
                        }
                    }

                    // The path joins ssIO.Folder, the category and the section name, so category
                    // "Tubi" and name "DN100" give Folder + "Tubi\\DN100.txt". SaveSection writes
                    // the lists just filled by SelectSection.
                    ssIO.SaveSection(ssIO.Folder + category + "\\" + secName + ".txt");
                    tvSections.Nodes.Clear();
                    ssIO.ReadSwepFolderStructure(pathCD);
                    InitTreeViewSections();

                    // After the rebuild the new node is found by name and selected, which fires
                    // AfterSelect to load and plot it. break leaves only the inner loop, so if
                    // another category holds the same name, the last match in tree order ends up
                    // selected.
                    foreach (TreeNode catNode in root.Nodes)
                    {
                        foreach (TreeNode secNode in catNode.Nodes)
                        {
                            if(secNode.Text == secName)
                            {
                                tvSections.SelectedNode = secNode;
                                secNode.Expand();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks before checking the file, which is deleted only if it exists and the answer is Yes.
        /// The node is removed directly and the folder structure reread without rebuilding the
        /// tree; any exception from these steps is caught and nothing is reported.
        /// </summary>
        void DeleteSection()
        {
            var selNode = tvSections.SelectedNode;
            string pathFile = (string)selNode.Tag;
            DialogResult res = MessageBox.Show(null, "Eliminare dal disco la sezione \"" + selNode.Text + "\"?", "Attenzione",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (File.Exists(pathFile) && res == DialogResult.Yes)
            {
                try
                {
                    File.Delete(pathFile);
                    selNode.Remove();
                    ssIO.ReadSwepFolderStructure(pathCD);
                }
                catch { }
            }
        }
        /// <summary>
        /// Reads a section from 2D polylines picked in the drawing into ssIO's lists, shifted so
        /// the first vertex of the first polyline sits at the origin. The form is hidden during
        /// picks and shown again on every exit. A cancelled first pick returns its result, zero or
        /// less, and leaves the lists untouched; otherwise they are cleared and refilled. Holes are
        /// asked for only when at least one closed outline exists.
        /// </summary>
        int SelectSection()
        {
            int ret = 0;
            IEntityUtilsMgd EntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd GenUtils = CADFactory.GetGeneralUtils();



            CADDatoArrayMgd kset = new CADDatoArrayMgd();
            kset.Add(5020, "POLYLINE");
            CADDatoArrayMgd res = new CADDatoArrayMgd();

            //Mostra finestra principale AutoCAD
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            Visible = false;
            _SetFocusMainWindow();

            GenUtils.Prompt("\nSelezionare le polilinee 2D di contorno della sezione...");
            ret = EntUtils.SSGetEntity(res, null, null, null, kset, 10001);

            if (ret <= 0)
            {
                this.Visible = true;
                _EnableMainWindow(false);
                return ret; // non ha selezioni
            }

            ssIO.CurrentHoleSections.Clear();
            ssIO.CurrentMainClosedSections.Clear();
            ssIO.CurrentMainOpenSections.Clear();

            // Only the first polyline processed gets HasRefPoint with index 0, and its first
            // vertex fixes the offset x0, y0 for every point, holes included: with that vertex at
            // (100,50), a vertex at (103,52) is stored as (3,2).
            bool first = true;
            double x0 = 0, y0 = 0;

            foreach (CADDatoArrayMgd.CADDato c in res)
            {
                IPolylineIDMgd pline = c.GetEntityID() as IPolylineIDMgd;

                CADDatoArrayMgd tBatch = new CADDatoArrayMgd();
                CADDatoArrayMgd res2 = new CADDatoArrayMgd();
                res2.Add(10);
                tBatch.Add(10204);
                ret = pline.GetVertexes(res2);//carica punti
                ret = pline.GetDato(tBatch);

                int flag = tBatch[0].GetIntero();
                SubSection ss = new SubSection();
                if (first)
                {
                    ss.HasRefPoint = true;
                    ss.RefPointIndex = 0;
                }

                DataPoint pRef = new DataPoint();

                CADDatoArrayMgd pBatch = res2[0].GetArray();
                for (int j = 0; j < pBatch.GetCount(); j++)
                {

                    var p = new DataPoint(pBatch[j].GetPunto().x, pBatch[j].GetPunto().y);
                    if (j == 0 && first)
                    {
                        x0 = p.X; y0 = p.Y;
                        first = false;
                    }
                    var p1 = new DataPoint(p.X - x0, p.Y - y0);
                    if (j == 0) pRef = p1;
                    ss.Points.Add(p1);

                }
                // A positive flag from the batch query files the outline as closed and repeats its
                // already shifted first point to close the ring; any other value files it as open.
                if (flag > 0)
                {
                    ss.Points.Add(pRef);
                    ssIO.CurrentMainClosedSections.Add(ss);
                }
                else
                {
                    ssIO.CurrentMainOpenSections.Add(ss);
                }
            }

            //foro solo se ci sono sezioni principali chiuse
            if (ssIO.CurrentMainClosedSections.Count > 0)
            {
                res = new CADDatoArrayMgd();
                GenUtils.Prompt("\nSelezionare le polilinee 2D chiuse di foro delle sezioni chiuse precedenti(ESC se nessun foro)...");
                ret = EntUtils.SSGetEntity(res, null, null, null, kset, 10001);

                // Cancelling the hole pick is not a failure: the form is restored and 1 is
                // returned, so callers treat the section as having no holes.
                if (ret <= 0)
                {
                    this.Visible = true;
                    _EnableMainWindow(false);
                    return 1; // non ha selezioni, può non avere fori
                }
                else
                {
                    foreach (CADDatoArrayMgd.CADDato c in res)
                    {
                        IPolylineIDMgd pline = c.GetEntityID() as IPolylineIDMgd;

                        CADDatoArrayMgd tBatch = new CADDatoArrayMgd();
                        CADDatoArrayMgd res2 = new CADDatoArrayMgd();
                        res2.Add(10);
                        tBatch.Add(10204);
                        ret = pline.GetVertexes(res2);//carica punti
                        ret = pline.GetDato(tBatch);

                        int flag = tBatch[0].GetIntero();
                        // Only polylines with a non-zero flag become holes, and others in this
                        // pick are skipped. Holes use the same x0, y0 offset as the outlines and
                        // are closed by repeating their first point.
                        if (flag != 0)
                        {
                            SubSection ss = new SubSection();
                            CADDatoArrayMgd pBatch = res2[0].GetArray();
                            DataPoint pRef = new DataPoint();
                            for (int j = 0; j < pBatch.GetCount(); j++)
                            {

                                var p = new DataPoint(pBatch[j].GetPunto().x, pBatch[j].GetPunto().y);
                                var p1 = new DataPoint(p.X - x0, p.Y - y0);
                                if (j == 0) pRef = p1;
                                ss.Points.Add(p1);

                            }
                            ss.Points.Add(pRef);

                            ssIO.CurrentHoleSections.Add(ss);
                        }

                    }
                }
            }

            // Reached after a hole pick or when there are no closed outlines; ret then holds the
            // last CAD call's result, which callers compare with 1.
            this.Visible = true;
            _EnableMainWindow(false);
            return ret;
        }

        /// <summary>
        /// Wrappers over user32 calls on the handle captured in the Load handler; before Load runs
        /// the handle is IntPtr.Zero.
        /// </summary>
        void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }
        void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }
        void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }
        #endregion

        #region import
        /// <summary>
        /// Win32 window functions called by the wrappers above.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hwnd);
        #endregion

        #region event handlers
        /// <summary>
        /// Takes the main window handle of the current process when the form loads, for the enable,
        /// activate and focus calls around drawing picks.
        /// </summary>
        private void FormSweepSection_Load(object sender, EventArgs e)
        {
            _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        }

        private void aggiungiSezioneDaDisegnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddSectionFromDrawing();
        }
        #endregion

        private void tvSections_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode clicked = tvSections.GetNodeAt(e.X, e.Y);
                if (clicked != null) tvSections.SelectedNode = clicked;
                var selNode = tvSections.SelectedNode;
                // The menu is chosen by the depth of the selected node: root, category, or
                // section. The node under the cursor is selected first.
                if (selNode == null) tvSections.ContextMenuStrip = null;
                else if (selNode == root) tvSections.ContextMenuStrip = cmsTV;
                else if (selNode.Parent == root) tvSections.ContextMenuStrip = cmsTV_Category;
                else if(selNode.Parent.Parent == root) tvSections.ContextMenuStrip = cmsTV_Section;
                else tvSections.ContextMenuStrip = null;
            }
                
        }

        private void applicaSezioneAPercorsoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplySectionToPath();
        }

        private void aggiungiCategoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCategory();
        }

        private void eliminaSezioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSection();
        }

        /// <summary>
        /// Edits the BIM data of the selected section. Managers load as in SaveXdata, and one Obj3D
        /// with no entity is filled from the first valid subsection, or from a new SubSection's
        /// defaults. The braced block after the null check isn't governed by it and always runs. On
        /// OK the dialog's values are read back, a null element or material becomes an empty
        /// string, and they are written to every subsection and saved.
        /// </summary>
        private void definisciSezioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //--- CARICA CLASSIFICHE E MATERIALI
            CdClassificationManager clsMgr = new CdClassificationManager(Program.GetScenarioFolder());
            if (clsMgr.LoadClassifications(true) == 0)
            {
                MessageBox.Show(null, clsMgr.MsgErr, "CIVIL Design");
                return;
            }
            CDMaterialManager matMgr = new CDMaterialManager(Program.GetScenarioFolder());
            if (matMgr.LoadMaterials() == 0)
            {
                MessageBox.Show(null, matMgr.ErrMsg, "CIVIL Design");
                return;
            }

            o3d = new Objects3D(diz);
            //Entità nulla
            obj = new Obj3D();

            var ss = ssIO.GetCurrentFirstValidSection();
            if (ss == null) ss = new SubSection();
            {
                obj.ObjType = ss.ObjType;
                obj.ClassificationName = ss.ClsName;
                obj.UserStyleName = ss.ClsStyle;
                var cls = clsMgr.Classifications.FirstOrDefault(t => t.Name == obj.ClassificationName);
                if (cls != null)
                {
                    var us = cls.UserStyles.FirstOrDefault(t => t.Name == obj.UserStyleName);
                    if (us != null)
                    {
                        var el = us.Elements.FirstOrDefault(t => t.Code == ss.ClsCode);                        
                        obj.ClassificationElement = el;
                    }
                }

                obj.Material = matMgr.Materials.FirstOrDefault(t => t.Name == ss.Material);

                o3d.Objs3D.Add(obj);

                FormDefineSingle3DObj fd = new FormDefineSingle3DObj(diz, o3d, clsMgr, matMgr, null, false);
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // o3d.Objs3D[0] is the obj added above, now holding whatever the dialog
                    // changed.
                    Obj3D o = o3d.Objs3D[0];

                    int ty = o.ObjType;
                    string clsName = o.ClassificationName;
                    string usName = o.UserStyleName;
                    string clsCode = "";
                    string mtName = "";

                    if (o.ClassificationElement != null) clsCode = o.ClassificationElement.Code;
                    if (o.Material != null) mtName = o.Material.Name;

                    ssIO.DefineSubsections(ty, clsName, usName, clsCode, mtName);
                    string pathFile = (string)tvSections.SelectedNode.Tag;
                    ssIO.SaveSection(pathFile);
                }
            }
        }

        /// <summary>
        /// Starts the help viewer from the program folder with a quoted "path|topic" argument; a
        /// failure to start it is caught and ignored.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string arg = "\""+ Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath() + "|Comando_Gestione_oggetti_3d_lineari_cdsweepsez_.htm" +"\"";
            try
            {
                System.Diagnostics.Process.Start(Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", arg);
            }
            catch { }
        }

        #region designer
        private IContainer components;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private PlotView plotSez;
        private SplitContainer splitContainer2;
        private TreeView tvSections;
        private ImageList imageList1;
        private ContextMenuStrip cmsTV_Category;
        private ToolStripMenuItem aggiungiSezioneDaDisegnoToolStripMenuItem;
        private ContextMenuStrip cmsTV_Section;
        private ToolStripMenuItem applicaSezioneAPercorsoToolStripMenuItem;
        private Button button2;
        private Button button1;
        private ContextMenuStrip cmsTV;
        private ToolStripMenuItem aggiungiCategoriaToolStripMenuItem;
        private ToolStripMenuItem eliminaSezioneToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem definisciSezioneToolStripMenuItem;

        /// <summary>
        /// Disposing components also disposes the image list and the three context menus, which
        /// were created with that container.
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
        /// A horizontal split holds the tree-and-plot split above and the help and exit buttons
        /// below. Image list entries 0, 1 and 2 are the icons InitTreeViewSections gives to root,
        /// category and section nodes. The exit button's DialogResult of OK closes the form when
        /// shown modally. The three context menus aren't attached here; tvSections_MouseDown
        /// assigns one according to the clicked node.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSweepSection));
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.tvSections = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.plotSez = new PlotView();
            this.button2 = new Button();
            this.button1 = new Button();
            this.dataGridView1 = new DataGridView();
            this.cmsTV_Category = new ContextMenuStrip(this.components);
            this.aggiungiSezioneDaDisegnoToolStripMenuItem = new ToolStripMenuItem();
            this.cmsTV_Section = new ContextMenuStrip(this.components);
            this.definisciSezioneToolStripMenuItem = new ToolStripMenuItem();
            this.applicaSezioneAPercorsoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.eliminaSezioneToolStripMenuItem = new ToolStripMenuItem();
            this.cmsTV = new ContextMenuStrip(this.components);
            this.aggiungiCategoriaToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.cmsTV_Category.SuspendLayout();
            this.cmsTV_Section.SuspendLayout();
            this.cmsTV.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Size = new Size(784, 561);
            this.splitContainer1.SplitterDistance = 508;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.tvSections);
            this.splitContainer2.Panel2.Controls.Add(this.plotSez);
            this.splitContainer2.Size = new Size(784, 508);
            this.splitContainer2.SplitterDistance = 211;
            this.splitContainer2.TabIndex = 1;
            // 
            // tvSections
            // 
            this.tvSections.Dock = DockStyle.Fill;
            this.tvSections.ImageIndex = 0;
            this.tvSections.ImageList = this.imageList1;
            this.tvSections.Location = new Point(0, 0);
            this.tvSections.Name = "tvSections";
            this.tvSections.SelectedImageIndex = 0;
            this.tvSections.Size = new Size(211, 508);
            this.tvSections.TabIndex = 0;
            this.tvSections.BeforeSelect += new TreeViewCancelEventHandler(this.tvSections_BeforeSelect);
            this.tvSections.AfterSelect += new TreeViewEventHandler(this.tvSections_AfterSelect);
            this.tvSections.MouseDown += new MouseEventHandler(this.tvSections_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "categories.png");
            this.imageList1.Images.SetKeyName(1, "category.png");
            this.imageList1.Images.SetKeyName(2, "section.png");
            // 
            // plotSez
            // 
            this.plotSez.Dock = DockStyle.Fill;
            this.plotSez.Location = new Point(0, 0);
            this.plotSez.Margin = new Padding(0);
            this.plotSez.Name = "plotSez";
            this.plotSez.PanCursor = Cursors.Hand;
            this.plotSez.Size = new Size(569, 508);
            this.plotSez.TabIndex = 0;
            this.plotSez.ZoomHorizontalCursor = Cursors.SizeWE;
            this.plotSez.ZoomRectangleCursor = Cursors.SizeNWSE;
            this.plotSez.ZoomVerticalCursor = Cursors.SizeNS;
            // 
            // button2
            // 
            this.button2.Location = new Point(625, 12);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "?";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(706, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Esci";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(240, 150);
            this.dataGridView1.TabIndex = 0;
            // 
            // cmsTV_Category
            // 
            this.cmsTV_Category.Items.AddRange(new ToolStripItem[] {
            this.aggiungiSezioneDaDisegnoToolStripMenuItem});
            this.cmsTV_Category.Name = "cmsTV";
            this.cmsTV_Category.Size = new Size(227, 26);
            // 
            // aggiungiSezioneDaDisegnoToolStripMenuItem
            // 
            this.aggiungiSezioneDaDisegnoToolStripMenuItem.Image = TALVIVIO.Properties.Resources.add;
            this.aggiungiSezioneDaDisegnoToolStripMenuItem.Name = "aggiungiSezioneDaDisegnoToolStripMenuItem";
            this.aggiungiSezioneDaDisegnoToolStripMenuItem.Size = new Size(226, 22);
            this.aggiungiSezioneDaDisegnoToolStripMenuItem.Text = "Aggiungi sezione da disegno";
            this.aggiungiSezioneDaDisegnoToolStripMenuItem.Click += new EventHandler(this.aggiungiSezioneDaDisegnoToolStripMenuItem_Click);
            // 
            // cmsTV_Section
            // 
            this.cmsTV_Section.Items.AddRange(new ToolStripItem[] {
            this.definisciSezioneToolStripMenuItem,
            this.applicaSezioneAPercorsoToolStripMenuItem,
            this.toolStripSeparator1,
            this.eliminaSezioneToolStripMenuItem});
            this.cmsTV_Section.Name = "cmsTV_Section";
            this.cmsTV_Section.Size = new Size(184, 76);
            // 
            // definisciSezioneToolStripMenuItem
            // 
            this.definisciSezioneToolStripMenuItem.Image = TALVIVIO.Properties.Resources.cddef3dobj;
            this.definisciSezioneToolStripMenuItem.Name = "definisciSezioneToolStripMenuItem";
            this.definisciSezioneToolStripMenuItem.Size = new Size(183, 22);
            this.definisciSezioneToolStripMenuItem.Text = "Definisci Oggetto 3D";
            this.definisciSezioneToolStripMenuItem.Click += new EventHandler(this.definisciSezioneToolStripMenuItem_Click);
            // 
            // applicaSezioneAPercorsoToolStripMenuItem
            // 
            this.applicaSezioneAPercorsoToolStripMenuItem.Image = TALVIVIO.Properties.Resources.sweep;
            this.applicaSezioneAPercorsoToolStripMenuItem.Name = "applicaSezioneAPercorsoToolStripMenuItem";
            this.applicaSezioneAPercorsoToolStripMenuItem.Size = new Size(183, 22);
            this.applicaSezioneAPercorsoToolStripMenuItem.Text = "Crea Oggetti 3D";
            this.applicaSezioneAPercorsoToolStripMenuItem.Click += new EventHandler(this.applicaSezioneAPercorsoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(180, 6);
            // 
            // eliminaSezioneToolStripMenuItem
            // 
            this.eliminaSezioneToolStripMenuItem.Image = TALVIVIO.Properties.Resources.delete;
            this.eliminaSezioneToolStripMenuItem.Name = "eliminaSezioneToolStripMenuItem";
            this.eliminaSezioneToolStripMenuItem.Size = new Size(183, 22);
            this.eliminaSezioneToolStripMenuItem.Text = "Elimina sezione";
            this.eliminaSezioneToolStripMenuItem.Click += new EventHandler(this.eliminaSezioneToolStripMenuItem_Click);
            // 
            // cmsTV
            // 
            this.cmsTV.Items.AddRange(new ToolStripItem[] {
            this.aggiungiCategoriaToolStripMenuItem});
            this.cmsTV.Name = "cmsTV";
            this.cmsTV.Size = new Size(176, 26);
            // 
            // aggiungiCategoriaToolStripMenuItem
            // 
            this.aggiungiCategoriaToolStripMenuItem.Image = TALVIVIO.Properties.Resources.add;
            this.aggiungiCategoriaToolStripMenuItem.Name = "aggiungiCategoriaToolStripMenuItem";
            this.aggiungiCategoriaToolStripMenuItem.Size = new Size(175, 22);
            this.aggiungiCategoriaToolStripMenuItem.Text = "Aggiungi categoria";
            this.aggiungiCategoriaToolStripMenuItem.Click += new EventHandler(this.aggiungiCategoriaToolStripMenuItem_Click);
            // 
            // FormSweepSection
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(784, 561);
            this.Controls.Add(this.splitContainer1);
            this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "FormSweepSection";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Gestione Oggetti 3D lineari";
            this.FormClosing += new FormClosingEventHandler(this.FormSweepSection_FormClosing);
            this.Load += new EventHandler(this.FormSweepSection_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsTV_Category.ResumeLayout(false);
            this.cmsTV_Section.ResumeLayout(false);
            this.cmsTV.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
