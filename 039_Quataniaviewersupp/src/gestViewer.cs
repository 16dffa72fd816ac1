/*
 * Connects the CAD drawing to an external point-cloud viewer through one ViewerSupport instance
 * held in a static field. Start and GetPointsFromView create that instance on first use, recreate
 * the viewer after it was closed, subscribe to its input channel once and show it. Outgoing calls
 * subtract the viewer's vertex shift from CAD coordinates before publishing polylines, sections,
 * deletions and extraction requests. Incoming create and delete messages add the shift back and
 * draw or erase entities, while ply-data messages replace the shift. Closing the viewer disposes
 * the subscriptions and marks the instance closed, so the next Start rebuilds the channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;
using RaldaDor.CloudViewerUI.Factories;
using RaldaDor.CloudViewerUI.Interfaces;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Entities;
using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CDTranslatorMix;

namespace Quatania.viewersupp
{
    /// <summary>
    /// Values start at 1; SelectLanguage maps the file codes ITA, ENG and FRA to them.
    /// </summary>
    public enum Language { Italian = 1, English, French };
    public class ViewerSupport
    {
        private ICloudViewerApp _viewer;
        private bool _viewerclosed;
        private IInputChannel _inputChannel;
        private IOutputChannel _outputChannel;
        /// <summary>
        /// Subscription handles; an empty list means the instance is not subscribed, and Start and
        /// GetPointsFromView use that to decide whether to subscribe again.
        /// </summary>
        private List<IDisposable> _disposables = new List<IDisposable>();
        /// <summary>
        /// Viewer ids created through Update in this session; Update modifies a section instead of
        /// recreating it only when its id is listed here.
        /// </summary>
        private List<int> _viewLineIds = new List<int>();

        private static IDizionarioMgd _diz;

        /// <summary>
        /// Shared instance behind all static entry points; it stays null until Start or
        /// GetPointsFromView first runs.
        /// </summary>
        private static ViewerSupport _curviewsupp;

        static int g_seznum;
        /// <summary>
        /// Formats coordinates in command strings with a period as decimal separator, whatever the
        /// system culture.
        /// </summary>
        CultureInfo _ci = new CultureInfo("en-US");

        /// <summary>
        /// Offset between CAD and viewer coordinates: subtracted when sending, added back when
        /// receiving, and replaced by OnPlyDataEvent.
        /// </summary>
        VertexShiftDto _transla = new VertexShiftDto();

        /// <summary>
        /// Hooks assembly resolution before creating the viewer, so the viewer's libraries can be
        /// found in the CloudViewer folder. It then creates the viewer in the culture chosen by
        /// SelectLanguage. The channel the viewer returns from the exchange becomes the input side,
        /// and the newly created channel becomes the output side.
        /// </summary>
        public ViewerSupport()
        {
            AppDomain.CurrentDomain.AssemblyResolve += LoadFromSameFolder;
            IDizionarioFactoryMgd factory = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory();
            _diz = (IDizionarioMgd)factory.getDizionario("viewersupp.dll");


            Language language = SelectLanguage();

            if (language == Language.English)
            {
                _viewer = CloudViewerFactory.Create("en-US");
            }
            else if(language == Language.Italian)
            {
                _viewer = CloudViewerFactory.Create("it-IT");
            }
            else if (language == Language.French)
            {
                _viewer = CloudViewerFactory.Create("fr-FR");
            }

            ITransmissionChannel transmissionChannel = RaldaDor.CloudViewerAggregator.Factories.TransmissionChannelFactory.Create();

            _inputChannel = _viewer.ExchangeInputChannel(transmissionChannel);
            _outputChannel = transmissionChannel;

        }

        /// <summary>
        /// Looks for the requested assembly by its simple name, first in the CloudViewer folder
        /// next to this assembly and then in its it subfolder. Returns null when neither file
        /// exists; a request for Foo loads CloudViewer\Foo.dll when that file is present.
        /// </summary>
        private static Assembly LoadFromSameFolder(object sender, ResolveEventArgs args)
        {

            string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            folderPath = Path.Combine( folderPath + @"\CloudViewer");
            string subfolderPath = Path.Combine(folderPath + @"\it");

            string assemblyPath = Path.Combine(folderPath, new AssemblyName(args.Name).Name + ".dll");
            string subassemblyPath = Path.Combine(subfolderPath, new AssemblyName(args.Name).Name + ".dll");


            if (!File.Exists(assemblyPath) && !File.Exists(subassemblyPath)) return null;

            Assembly assembly = null;
            if (File.Exists(assemblyPath))
            {
                assembly = Assembly.LoadFrom(assemblyPath);
            }
            else
            {
                assembly = Assembly.LoadFrom(subassemblyPath);
            }

            return assembly;
        }

        /// <summary>
        /// Reads the whole Language.set file next to the executing assembly and compares its
        /// upper-cased content with ITA, ENG and FRA; a read failure or any other content,
        /// including a code followed by a newline, gives Italian.
        /// </summary>
        protected Language SelectLanguage()
        {
            StringBuilder sb = new StringBuilder("Language.set");
            string tipoIngegneria = "";
            try 
            {
                string fileName = sb.ToString();
                string executionPath = Assembly.GetExecutingAssembly().Location;
                int i = executionPath.LastIndexOf("\\");
                StreamReader sr = new StreamReader(executionPath.Remove(i + 1) + fileName);
                tipoIngegneria = sr.ReadToEnd();
            }
            catch (Exception)
            {
                return Language.Italian;
            }
            Language lang = Language.Italian;
            if (tipoIngegneria.ToUpper() == "ITA")
            {
                lang = Language.Italian;
            }
            else if (tipoIngegneria.ToUpper() == "ENG")
            {
                lang = Language.English;
            }
            else if (tipoIngegneria.ToUpper() == "FRA")
            {
                lang = Language.French;
            }
            return lang;
        }

        /// <summary>
        /// Shows the viewer, creating the shared instance on the first call. After a close, the
        /// viewer is recreated without a culture argument. Any exception is shown in a message box
        /// rather than passed to the caller.
        /// </summary>
        public static void Start(int activationType)
        {
            try
            {
                if (_curviewsupp == null)
                {
                    _curviewsupp = new ViewerSupport();
                }

                if (_curviewsupp._viewerclosed)
                {
                    _curviewsupp._viewer = CloudViewerFactory.Create();
                    ITransmissionChannel transmissionChannel = RaldaDor.CloudViewerAggregator.Factories.TransmissionChannelFactory.Create();
                    _curviewsupp._inputChannel = _curviewsupp._viewer.ExchangeInputChannel(transmissionChannel);
                    _curviewsupp._outputChannel = transmissionChannel;
                    _curviewsupp._viewerclosed = false;
                }

                if (_curviewsupp._disposables.Count == 0)
                {
                    _curviewsupp.SubscribeToInputChannel();
                    // The closing handler is attached together with the subscriptions, so each
                    // recreated viewer gets it once.
                    _curviewsupp._viewer.OnClosingEvent += _curviewsupp.OnClosing;
                }
                _curviewsupp._viewer.ShowViewer();

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(@"Exception: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Sends CAD points as one polyline with red and green at 255 and blue at 0, then returns
        /// the dto's Id. Every ArrayList entry must be a Point3DMgd, and the shared instance must
        /// already exist. With an X shift of 1000, a point at x 1005.5 is sent as 5.5.
        /// </summary>
        public static int AddPoly2Viewer(ref ArrayList ptlist, int isupdate)
        {

            VertexesDto vertdto = new VertexesDto();

            vertdto.Vertexes = new Vertex[ptlist.Count];

            int index = 0;
            foreach (Point3DMgd pt3d in ptlist)
            {
                Vertex vertexdto = new Vertex();

                vertexdto.X = pt3d.x - _curviewsupp._transla.XVertextShift;
                vertexdto.Y = pt3d.y - _curviewsupp._transla.YVertextShift;
                vertexdto.Z = pt3d.z - _curviewsupp._transla.ZVertextShift;

                vertdto.Vertexes[index] = vertexdto;
                index++;
            }
            vertdto.Color.B = (byte)0;
            vertdto.Color.G = (byte)255;
            vertdto.Color.R = (byte)255;

            _curviewsupp._outputChannel.PublishCreateMessage(vertdto);

            return vertdto.Id;
        }

        /// <summary>
        /// Shows a message and returns -1 when no instance exists. Otherwise it asks for the points
        /// within width of the axis from x1,y1,z1 to x2,y2,z2, adds the shift back and appends them
        /// to ptlist without clearing it. npunti receives the count, and the result is 1 when at
        /// least one point came back and 0 when none did.
        /// </summary>
        public static int GetPCloudPoints(double x1,double y1,double z1,double x2,double y2,double z2, double pminx, double pminy, double pminz,double pmaxx, double pmaxy, double pmaxz, double width , 
            ref long npunti, ref ArrayList ptlist)
        {
            int ret = 0;

            npunti = 0;
            if (_curviewsupp == null)
            {
                MessageBox.Show("Nuvola punti esterna non caricata.", "CIVIL DESIGN - Viewersupp dll",MessageBoxButtons.OK);
                ret = -1;
                return ret;
            }

            double shiftx =  _curviewsupp._transla.XVertextShift;
            double shifty =  _curviewsupp._transla.YVertextShift;
            double shiftz =  _curviewsupp._transla.ZVertextShift;

            Point3DMgd ptin1 = new Point3DMgd(x1, y1, z1);
            Point3DMgd ptin2 = new Point3DMgd(x2, y2, z2);

            Vertex[] vertdto = null;
            GetPointsFromView(width, ptin1, ptin2, ref vertdto);

            foreach (Vertex vert in vertdto)
            {
                Point3DMgd ptout = new Point3DMgd(vert.X + _curviewsupp._transla.XVertextShift, vert.Y + _curviewsupp._transla.YVertextShift, vert.Z + _curviewsupp._transla.ZVertextShift);
                ptlist.Add(ptout);
            }

            npunti = vertdto.Length;

            if (npunti > 0)
            {
                ret = 1;
            }

            return ret;

        }

        /// <summary>
        /// Prepares the viewer as Start does, publishes an extraction request, then reads
        /// ExtractedPoints from the same dto once the call returns. Axis X and Y are shifted, but Z
        /// is passed as given.
        /// </summary>
        public static void GetPointsFromView(double width, Point3DMgd pt1, Point3DMgd pt2, ref Vertex[] vertdto)
        {

            if (_curviewsupp == null)
            {
                _curviewsupp = new ViewerSupport();
            }


            if (_curviewsupp._viewerclosed)
            {
                _curviewsupp._viewer = CloudViewerFactory.Create();
                ITransmissionChannel transmissionChannel = RaldaDor.CloudViewerAggregator.Factories.TransmissionChannelFactory.Create();
                _curviewsupp._inputChannel = _curviewsupp._viewer.ExchangeInputChannel(transmissionChannel);
                _curviewsupp._outputChannel = transmissionChannel;
                _curviewsupp._viewerclosed = false;
            }

            if (_curviewsupp._disposables.Count == 0)
            {
                _curviewsupp.SubscribeToInputChannel();
                _curviewsupp._viewer.OnClosingEvent += _curviewsupp.OnClosing;
            }
            _curviewsupp._viewer.ShowViewer();

            ExtractedPointsDto edto = new ExtractedPointsDto();
            edto.Width = (float)width;
            edto.Axis = new Vertex[2];

            Vertex vert = new Vertex();
            vert.X = pt1.x - _curviewsupp._transla.XVertextShift;
            vert.Y = pt1.y - _curviewsupp._transla.YVertextShift;
            vert.Z = pt1.z;
            edto.Axis[0] = vert;

            Vertex verte = new Vertex();
            verte.X = pt2.x - _curviewsupp._transla.XVertextShift;
            verte.Y = pt2.y - _curviewsupp._transla.YVertextShift;
            verte.Z = pt2.z;
            edto.Axis[1] = verte;


            _curviewsupp._outputChannel.PublishExtractPoints(edto);
            vertdto = edto.ExtractedPoints;


        }
        /// <summary>
        /// Mirrors a drawing change in the viewer: flag 0 deletes viewer polyline viewerpline_id,
        /// flags 1 and 2 send each line GetData finds for the entity, and any other flag does
        /// nothing.
        /// </summary>
        public static void Update(IEntityIDMgd idMgd, int flag, int viewerpline_id)
        {

            if (_curviewsupp == null)
            {
                return;
            }

            if (idMgd.IsNull())
                return;

            DataMgr datamgr = new DataMgr();
            if (flag == 0) //erased
            {
                IdentifiersDto array = new IdentifiersDto();
                array.Identifiers = new IdentifierDto[1];
                array.Identifiers[0] = new IdentifierDto() { Id = viewerpline_id };
                _curviewsupp._outputChannel.PublishDeleteMessage(array);

                return;
            }
            if (flag == 1 || flag == 2)
            {

                datamgr.GetData(idMgd);

                foreach (PLineData line in datamgr._lines)
                {
                    int sch = line._pts.Count;
                    VertexesDto array = new VertexesDto();
                    array.Vertexes = new Vertex[line._pts.Count]; 

                    // Points are shifted in place; they are PLineData's own copies, so the drawing
                    // is not changed.
                    foreach (Point3DMgd pt in line._pts)
                    {
                        pt.x = pt.x - _curviewsupp._transla.XVertextShift;
                        pt.y = pt.y - _curviewsupp._transla.YVertextShift;
                        pt.z = pt.z - _curviewsupp._transla.ZVertextShift;
                    }


                    array.Vertexes = line._pts.Select(e => new Vertex { X = e.x, Y = e.y, Z = e.z }).ToArray();

                    array.Id = line._Id;

                    // An entity whose id is 0 or unknown in this session gets a new section.
                    // array.Id after publishing is then stored on the entity and remembered, so
                    // the next change to it becomes a modify.
                    if (line._Id != 0 && _curviewsupp.findId_inlist(line._Id)) //solo pline da viewer
                    {
                        _curviewsupp._outputChannel.PublishModifyMessage(array);
                    }
                    else
                    {
                        _curviewsupp._outputChannel.PublishCreateSectionMessage(array);
                        datamgr.SetViewerPlineId2PlanSection(idMgd, array.Id);
                        _curviewsupp._viewLineIds.Add(array.Id);
                    }

                }

            }


        }
        /// <summary>
        /// Returns 1 once the shared instance exists, even if the viewer window has since been
        /// closed, and 0 otherwise.
        /// </summary>
        public static int PCloudIsLoaded()
        {

            int ret = 0;
            if (_curviewsupp != null)
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Handles a viewer create message by running _3DPOLY with each vertex shifted back to CAD
        /// coordinates. For example, viewer (5.5, 2, 3) with shift (1000, 2000, 0) is sent as
        /// "1005.500,2002.000,3.000 ". A newline ends the command. It then also draws a polyline
        /// with contour usage that keeps the shifted X and Y but sets Z to 0. Returns true when
        /// DrawPolyline reports 1.
        /// </summary>
        public bool PublishCreate2Ac(VertexesDto vertdto)
        {

            string cmd = "_3DPOLY ";

            CADInterfaceMgd.IGeneralUtilsMgd utilGen = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils();

            utilGen.LockCurDoc(true);
            utilGen.SendToExecute(cmd);

            foreach (Vertex vert in vertdto.Vertexes)
            {
                string str = (vert.X + _transla.XVertextShift).ToString("F3", _ci) + "," + (vert.Y + _transla.YVertextShift).ToString("F3", _ci) + "," + (vert.Z + _transla.ZVertextShift).ToString("F3", _ci) + " ";
                utilGen.SendToExecute(str);
            }

            string strret = "\n";
            utilGen.SendToExecute(strret);

            CADDatoArrayMgd vertList = new CADDatoArrayMgd();
            int i = -1;
            foreach (Vertex vert in vertdto.Vertexes)
            {
                Point3DMgd pt = new Point3DMgd(vert.X + _transla.XVertextShift, vert.Y + _transla.YVertextShift, 0.0);
                // Vertex entries are keyed 0, 1, 2 and so on, because i starts at -1 and is
                // pre-incremented.
                vertList.Add(++i, pt);
            }

            var entUtil = Quatania.CADFactoryMgd.CADFactory.GetEntityUtils();
            CADDatoArrayMgd datoList = new CADDatoArrayMgd();
            datoList.Add((int)CADGroupCodesMgd.VERTEX_3D, vertList);


            IPolylineIDMgd newpline = null;
            int rel = entUtil.DrawPolyline(out newpline, (int)CDEngineeringMgd.CDEngineeringEnumsMgd.esritiUsoLinea.ESRTI_USO_CONTORNO, datoList, null);

            utilGen.LockCurDoc(false);

        return rel == 1;
    }

        /// <summary>
        /// Places a _POINT at every sixth entry (indices 0, 6, 12 and so on) using coordinates as
        /// given, without the shift; 13 points give three. The result reflects only the last
        /// SendToExecute, or the lock call when the list is empty.
        /// </summary>
        public static bool PublishCreate2AcTest(ArrayList ptlist) //simbols
        {
            int ret = 0;
            CultureInfo ci = new CultureInfo("en-US");

            string cmd = "_POINT ";

            CADInterfaceMgd.IGeneralUtilsMgd utilGen = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils();

            ret= utilGen.LockCurDoc(true);

            int i = 0;
            string endline = "\n";

            foreach (Point3DMgd pt in ptlist)
            {
                if (i % 6 == 0) // 1 point every 6 (for nice visibility)
                {
                    ret= utilGen.SendToExecute(cmd);

                    string str = (pt.x).ToString("F3", ci) + "," + (pt.y).ToString("F3", ci) + "," + (pt.z).ToString("F3", ci);
                    ret=utilGen.SendToExecute(str);

                    ret= utilGen.SendToExecute(endline);
                }
                i++;
            }

            utilGen.LockCurDoc(false);

            return ret==1;
        }

        /// <summary>
        /// Moves every vertex of the passed dto by 10 in X and Y in place, colours it yellow and
        /// publishes it as a new polyline, returning its Id.
        /// </summary>
        public int TestPublishCreate(VertexesDto vertdto)
        {


            foreach (Vertex vert in vertdto.Vertexes)
            {
                vert.X += 10;
                vert.Y += 10;
            }
            vertdto.Color.B = (byte)0;
            vertdto.Color.G = (byte)255;
            vertdto.Color.R = (byte)255;

            _curviewsupp._outputChannel.PublishCreateMessage(vertdto);

            return vertdto.Id;
        }

        /// <summary>
        /// Only create messages report errors and completion; the delete, ply-data and
        /// extract-point subscriptions ignore both.
        /// </summary>
        void SubscribeToInputChannel()
        {
            _disposables.Add(_inputChannel.SubscribeToCreateMessage(
                OnCreateEvent, OnErrorEvent, OnCompletedEvent));

            _disposables.Add(_inputChannel.SubscribeToDeleteMessage(
                OnDeleteEvent, e => { }, () => { }));

            _disposables.Add(_inputChannel.SubscribeToPlyDataMessage(
                                                    OnPlyDataEvent, _ => { }, () => { }));

            _disposables.Add(_inputChannel.SubscribeToExtractPointMessage(
                                                    OnGetPointsEvent, e => { }, () => { }));



        }
        void OnCreateEvent(VertexesDto dto)
        {
            PublishCreate2Ac(dto);
        }
        /// <summary>
        /// Only the first identifier is used, and an empty array does nothing.
        /// </summary>
        void OnDeleteEvent(IdentifiersDto dto)
        {
            if (dto.Identifiers.Length > 0)
            {
                int id = dto.Identifiers[0].Id;

                DataMgr data = new DataMgr();
                data.EraseEntity(id);
            }
        }
        void OnErrorEvent(Exception exception)
        {
            MessageBox.Show(@"OnError Event Message: " + exception.Message);
        }
        void OnCompletedEvent()
        {
            MessageBox.Show(@"OnCompleted Event");
        }
        /// <summary>
        /// Disposes and clears the subscriptions and sets the closed flag, so the next Start or
        /// GetPointsFromView recreates the viewer and subscribes again; it returns true even when
        /// disposing throws.
        /// </summary>
        bool OnClosing()
        {
            try
            {
                _disposables.ForEach(d => d.Dispose());
                _disposables.Clear();
                _viewerclosed = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(@"Exception: {0}", ex.Message));
            }

            return true;
        }


        /// <summary>
        /// Copies the three shift components into the existing _transla, which every later send and
        /// receive uses.
        /// </summary>
        void OnPlyDataEvent(VertexShiftDto dto)
        {
            _transla.XVertextShift = dto.XVertextShift;
            _transla.YVertextShift = dto.YVertextShift;
            _transla.ZVertextShift = dto.ZVertextShift;
        }


        void OnGetPointsEvent(ExtractedPointsDto edto)
        {
            foreach (Vertex vert in edto.ExtractedPoints)
            {
                new Point3DMgd(vert.X, vert.Y, vert.Z);
            }
        }

        /// <summary>
        /// Linear search of the ids created in this session.
        /// </summary>
        bool findId_inlist(int lineId)
        {
            bool inlist = false;
            foreach (int val in _viewLineIds)
            {
                if (val == lineId)
                {
                    inlist = true;
                    break;
                }
            }
            return inlist;

        }
        /// <summary>
        /// Same in-place subtraction as the loop in Update, applied to the given line's points.
        /// </summary>
        void SubTransla(ref PLineData line)
        {
            foreach (Point3DMgd pt in line._pts)
            {
                pt.x = pt.x - _transla.XVertextShift;
                pt.y = pt.y - _transla.YVertextShift;
                pt.z = pt.z - _transla.ZVertextShift;
            }
        }
        /// <summary>
        /// Rotates the vector from pt1 to pt2 about pt1 by that vector's own direction angle,
        /// writing X and Y into outpt and leaving its Z; pt1 (0,0) and pt2 (1,1) give angle π/4 and
        /// outpt about (0, 1.414).
        /// </summary>
        void Rotate(Point3DMgd pt1, Point3DMgd pt2, ref Point3DMgd outpt)
        {
            double angle  = GetAngle(pt1.x, pt1.y, pt2.x, pt2.y);

            outpt.x = Math.Cos(angle) * (pt2.x - pt1.x) - Math.Sin(angle) * (pt2.y - pt1.y) + pt1.x;
            outpt.y = Math.Sin(angle) * (pt2.x - pt1.x) + Math.Cos(angle) * (pt2.y - pt1.y) + pt1.y;

        }

        /// <summary>
        /// Returns the direction from (x1,y1) to (x2,y2) in [0, 2π). When X differs by at most
        /// 1e-7, it returns π/2 if the second point lies higher and 3π/2 otherwise, including for
        /// identical points. Otherwise the arctangent is moved into the right quadrant: (1,-1)
        /// gives -π/4, adding π and then subtracting π leaves -π/4, and adding 2π gives 7π/4.
        /// </summary>
        double GetAngle(double x1, double y1, double x2, double y2)
        {
            double angle;

            if (Math.Abs(x2 - x1) <= 1.0E-7)
            {
                if (y2 > y1)
                {
                    return Math.PI/2.0;

                }
                else
                {
                    return (Math.PI * 3) / 2.0;
                }

            }


            angle = Math.Atan((y2- y1)/(x2 - x1));

            // Adds π for the second and third quadrants; the fourth quadrant also passes here, and
            // the next step undoes it.
            if (x2 - x1 < 0 || y2 - y1 < 0)
            {
                angle += Math.PI;
            }

            if (x2 - x1 >0 && y2 - y1 < 0)
            {
                angle -= Math.PI;
            }

            if (angle < 0.0)
            {
                angle += 2 * Math.PI;
            }

            return angle;
        }


    }
}
