/*
 * Builds a KML document with SharpKml from CAD entity data. Init names nine folders by language,
 * attaches them to the document and registers the shared point and block icon styles. Each Add
 * method then wraps one entity in a Placemark and files it in the matching folder; most also add a
 * per-entity Style whose id comes from a running counter. AddHatches finds hatches in the drawing
 * through the CAD interface, matches them by handle to the caller's records and reads their
 * boundary loops, transforming vertices through mainPtr. CreateKml names the document after the
 * output file and serializes it, while NumEnts sums the counters.
 */
using System;
using SharpKml.Base;
using SharpKml.Dom;
using System.IO;
using System.Runtime.InteropServices;

using Main;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.ge_exp
{
    /// <summary>
    /// Holds a count and a pointer for each of ten CAD entity kinds, with every IntPtr field
    /// marshaled as a native-sized unsigned integer (UnmanagedType.SysUInt).
    /// </summary>
    public struct EntitaMgd
    {
        public int nPuntiPunti;
        public int nPuntiLinee;
        public int nPuntiPoli2d;
        public int nPuntiPoliLw;
        public int nPuntiPoli3d;
        public int nPuntiFacce;
        public int nPuntiText;
        public int nPuntiMText;
        public int nPuntiBlockRef;
        public int nPuntiHatch;

        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiPunto;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiLinee;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiPolilinee2d;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiPolilineeLw;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiPolilinee3d;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiFacce;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiText;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiMText;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiBlockRef;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr puntiHatch;

        /// <summary>
        /// Sets all ten counts to num and all ten pointers to IntPtr.Zero; the default struct value
        /// also has zero counts, so num only matters when it is non-zero.
        /// </summary>
        public EntitaMgd(int num)
        {
            nPuntiHatch = nPuntiPunti = nPuntiLinee = nPuntiPoli2d = nPuntiPoliLw = nPuntiPoli3d = nPuntiFacce = nPuntiText = nPuntiMText = nPuntiBlockRef = num;
            puntiHatch = puntiPunto = puntiLinee = puntiPolilinee2d = puntiPolilineeLw = puntiPolilinee3d = puntiFacce = puntiText = puntiMText = puntiBlockRef = IntPtr.Zero;
        }
    }

    public class KmlManager
    {
        /// <summary>
        /// Supplies the coordinate transform used by AddSingleHatch; it must be assigned before
        /// hatches are exported, since every boundary vertex is passed through TrasformaPunto.
        /// </summary>
        public Main mainPtr;

        /// <summary>
        /// Icon images for the two shared styles; Init wraps them in Uri objects, so they must
        /// remain absolute URIs.
        /// </summary>
        private const string pointSymbol = "http://maps.google.com/mapfiles/kml/shapes/placemark_circle.png";
        private const string blockSymbol = "http://maps.google.com/mapfiles/kml/shapes/placemark_square.png";

        /// <summary>
        /// Ids of the shared styles registered in Init; placemarks reference them as '#' plus the
        /// id, so AddPoint's literal "#s_point" must match pointStyleId.
        /// </summary>
        const string pointStyleId = "s_point";
        const string blockStyleId = "s_bloc";

        /// <summary>
        /// Picks Italian or English folder names and labels; it stays Italian until Init sets it.
        /// </summary>
        Language lang = Language.Italian;
        SharpKml.Dom.Document doc = new SharpKml.Dom.Document();
        SharpKml.Dom.Style pointStyle = new Style();
        SharpKml.Dom.Style blockStyle = new Style();

        /// <summary>
        /// One folder per entity kind, created with the manager; only Init attaches them to doc,
        /// and without that call their placemarks never reach the serialized file.
        /// </summary>
        SharpKml.Dom.Folder pointFolder = new Folder();
        SharpKml.Dom.Folder lineFolder = new Folder();
        SharpKml.Dom.Folder poly2dFolder = new Folder();
        SharpKml.Dom.Folder lwpolyFolder = new Folder();
        SharpKml.Dom.Folder poly3dFolder = new Folder();
        SharpKml.Dom.Folder faceFolder = new Folder();
        SharpKml.Dom.Folder textFolder = new Folder();
        SharpKml.Dom.Folder blockFolder = new Folder();
        SharpKml.Dom.Folder hatchFolder = new Folder();

        /// <summary>
        /// Running counters per kind: each Add call pre-increments its counter, so the first entity
        /// of a kind gets suffix 1 (S_Line_1, LINE_1), and NumEnts sums them all.
        /// </summary>
        int indexPoint = 0;
        int indexLine = 0;
        int indexPoly2d = 0;
        int indexPoly3d = 0;
        int indexLWPoly = 0;
        int index3dFace = 0;
        int indexText   = 0;
        int indexHatch  = 0;
        int indexBlock = 0;

        /// <summary>
        /// Chooses folder, name prefix, counter and altitude default in AddPolyline; any value
        /// other than LWPOLY or POLY2D is handled as POLY3D.
        /// </summary>
        public enum POLYTYPE {
            LWPOLY = 0,
            POLY2D = 1,
            POLY3D = 2
        };

        /// <summary>
        /// Adds the nine folders to doc in a fixed order (points, lines, 2D, 3D, LW polylines,
        /// faces, text, blocks, hatches) and registers both shared styles; each call adds them
        /// again, so it should run once, before CreateKml.
        /// </summary>
        public void Init(Language _lang) {
            lang = _lang;
            doc.Description = new Description() { Text = "Created by CIVIL Design\nQuatania Ingegneria s.r.l." };
            
            pointFolder.Name = lang == Language.Italian ? "Punti" : "Points";
            lineFolder.Name = lang == Language.Italian ? "Linee" : "Lines";
            lwpolyFolder.Name = lang == Language.Italian ? "Polilinee LW" : "LW Polylines";
            poly2dFolder.Name = lang == Language.Italian ? "Polilinee 2D" : "2D Polylines";
            poly3dFolder.Name = lang == Language.Italian ? "Polilinee 3D" : "3D Polylines";
            faceFolder.Name = lang == Language.Italian ? "DTM" : "3D Face";
            textFolder.Name = lang == Language.Italian ? "Testi" : "Text";
            blockFolder.Name = lang == Language.Italian ? "Blocchi" : "Blocks";
            hatchFolder.Name = lang == Language.Italian ? "Retini" : "Hatches";


            doc.AddFeature(pointFolder);
            doc.AddFeature(lineFolder);
            doc.AddFeature(poly2dFolder);
            doc.AddFeature(poly3dFolder);
            doc.AddFeature(lwpolyFolder);
            doc.AddFeature(faceFolder);
            doc.AddFeature(textFolder);
            doc.AddFeature(blockFolder);
            doc.AddFeature(hatchFolder);

            pointStyle.Id = pointStyleId;
            pointStyle.Icon = new IconStyle();
            pointStyle.Icon.Icon = new IconStyle.IconLink(new Uri(pointSymbol));
            pointStyle.Icon.Scale = 1.0;
            doc.AddStyle(pointStyle);

            blockStyle.Id = blockStyleId;
            blockStyle.Icon = new IconStyle();
            blockStyle.Icon.Icon = new IconStyle.IconLink(new Uri(blockSymbol));
            doc.AddStyle(blockStyle);
        }

        public void AddPoint(double lon, double lat, double elev, string layer, int amode)
        {
            // Absolute is the default here: amode 1 is replaced by it, and any other value is cast
            // directly to AltitudeMode.
            AltitudeMode _amode = AltitudeMode.Absolute;
            if (amode != 1)
                _amode = (AltitudeMode)amode;

            Point pnt = new Point();
            // SharpKml's Vector takes latitude first, so lat precedes lon, with elev as altitude;
            // the description is a counter tag, e.g. the third call writes PNT_3.
            pnt.Coordinate = new Vector(lat, lon, elev);
            pnt.AltitudeMode = _amode;

            Placemark placemark = new Placemark();
            placemark.Name = "";
            placemark.Description = new Description();
            placemark.Description.Text = "PNT_" + (++indexPoint);

            placemark.Geometry = pnt;
            placemark.StyleUrl = new Uri("#s_point", UriKind.Relative);
            
            pointFolder.AddFeature(placemark);
        }

        /// <summary>
        /// Builds a LineString from the CAD points, with val_Y as latitude and val_X as longitude,
        /// and gives it its own colour style; an empty pts array yields a line with no coordinates.
        /// </summary>
        public void AddLine(PtMgd[] pts, int alfa, int red, int green, int blue, string layer, int amode)
        {
            // Lines default to ClampToGround; amode 1 selects it and other values are cast
            // directly.
            AltitudeMode _amode = AltitudeMode.ClampToGround;
            if (amode != 1)
                _amode = (AltitudeMode)amode;

            LineString line = new LineString();
            line.Coordinates = new CoordinateCollection();
            for (int i = 0; i < pts.Length; i++)
            {
                line.Coordinates.Add(new Vector(pts[i].val_Y, pts[i].val_X, pts[i].val_Z));
            }
            line.AltitudeMode = _amode;

            LineStyle lineStyle = new LineStyle();
            // Color32 takes alpha, blue, green, red in KML's aabbggrr order, so a=255, r=255, g=0,
            // b=0 gives opaque red; each int is cast to byte, so in the default unchecked context
            // 256 wraps to 0.
            lineStyle.Color = new Color32((byte)alfa, (byte)blue, (byte)green, (byte)red);
            lineStyle.ColorMode = ColorMode.Normal;

            Placemark placemark = new Placemark();
            placemark.Geometry = line;
            Style style = new Style();
            // The same pre-incremented value names the style, placemark and description, e.g.
            // S_Line_4 styles LINE_4.
            style.Id = "S_Line_" + (++indexLine);
            style.Line = lineStyle;
            doc.AddStyle(style);
            placemark.Name = "LINE_" + indexLine;
            Description line_desc = new Description();
            line_desc.Text = "LINE_" + indexLine + "\nLayer = " + layer;
            placemark.Description = line_desc;
            placemark.StyleUrl = new Uri("#" + style.Id, UriKind.Relative);
            lineFolder.AddFeature(placemark);
        }

        /// <summary>
        /// Shared path for LW, 2D and 3D polylines: the branch picks altitude default, prefixes,
        /// counter and folder, then one LineString with its own colour style is built and the
        /// counter written back.
        /// </summary>
        public void AddPolyline(CoordinateCollection vx, int a, int r, int g, int b, string lay, int amode, POLYTYPE ptype)
        {
            AltitudeMode _amode = AltitudeMode.ClampToGround;

            string styleId = "";
            string folderName = "";
            int polyIndex = 0;
            Folder folder = null;

            // LW and 3D polylines fall back to Absolute when amode is 1, while 2D polylines keep
            // ClampToGround in that case.
            if (ptype == POLYTYPE.LWPOLY)
            {
                if (amode != 1)
                    _amode = (AltitudeMode)amode;
                else
                    _amode = AltitudeMode.Absolute;

                styleId = "S_LWPoly_";
                folderName = "LWPOLY_";
                // The counter is copied to a local, incremented when the style id is built and
                // stored back at the end, so the three kinds number independently.
                polyIndex = indexLWPoly;
                folder = lwpolyFolder;
            }
            else if (ptype == POLYTYPE.POLY2D)
            {
                if (amode != 1)
                    _amode = (AltitudeMode)amode;

                styleId = "S_Poly2D_";
                folderName = "POLY2D_";
                polyIndex = indexPoly2d;
                folder = poly2dFolder;
            }
            else
            {
                if (amode != 1)
                    _amode = (AltitudeMode)amode;
                else
                    _amode = AltitudeMode.Absolute;

                styleId = "S_Poly3D_";
                folderName = "POLY3D_";
                polyIndex = indexPoly3d;
                folder = poly3dFolder;
            }

            LineString line = new LineString();
            // Copies the caller's vertices into a new CoordinateCollection rather than attaching
            // vx itself.
            line.Coordinates = new CoordinateCollection(vx);
            line.AltitudeMode = _amode;

            LineStyle lineStyle = new LineStyle();
            lineStyle.Color = new Color32((byte)a, (byte)b, (byte)g, (byte)r);
            lineStyle.ColorMode = ColorMode.Normal;

            Placemark placemark = new Placemark();
            placemark.Geometry = line;

            Style style = new Style();
            style.Id = styleId + (++polyIndex);
            style.Line = lineStyle;

            doc.AddStyle(style);
            placemark.Name = folderName + polyIndex;
            Description line_desc = new Description();
            line_desc.Text = folderName + polyIndex + "\nLayer = " + lay;
            placemark.Description = line_desc;
            placemark.StyleUrl = new Uri("#" + style.Id, UriKind.Relative);
            folder.AddFeature(placemark);

            // just to update the global variables
            if (ptype == POLYTYPE.LWPOLY)
                indexLWPoly = polyIndex;
            else if (ptype == POLYTYPE.POLY2D)
                indexPoly2d = polyIndex;
            else
                indexPoly3d = polyIndex;
        }

        /// <summary>
        /// Exports one 3D face as a polygon whose only ring is vx, filled with its own colour
        /// style, into the faces folder; Absolute is the default altitude.
        /// </summary>
        public void AddPolygon(CoordinateCollection vx, int a, int r, int g, int b, string lay, int amode)
        {
            AltitudeMode _amode = AltitudeMode.Absolute; // Absolute is the default

            if (amode != 1)
                _amode = (AltitudeMode)amode;

            int polyIndex = index3dFace;
            string styleId = "S_3dFace_";
            string folderName = "3DFACE_";

            Polygon polygon = new Polygon();
            polygon.AltitudeMode = _amode;
            polygon.OuterBoundary = new OuterBoundary();
            polygon.OuterBoundary.LinearRing = new LinearRing();
            polygon.OuterBoundary.LinearRing.Coordinates = new CoordinateCollection(vx);

            PolygonStyle polygonStyle = new PolygonStyle();
            // Same aabbggrr reordering as for lines, applied here to the fill colour.
            polygonStyle.Color = new Color32((byte)a, (byte)b, (byte)g, (byte)r);
            polygonStyle.ColorMode = ColorMode.Normal;

            Placemark placemark = new Placemark();
            placemark.Geometry = polygon;

            Style style = new Style();
            style.Id = styleId + (++polyIndex);
            style.Polygon = polygonStyle;

            doc.AddStyle(style);
            placemark.Name = folderName + polyIndex;
            Description line_desc = new Description();
            line_desc.Text = folderName + polyIndex + "\nLayer = " + lay;
            placemark.Description = line_desc;
            placemark.StyleUrl = new Uri("#" + style.Id, UriKind.Relative);
            faceFolder.AddFeature(placemark);

            // just to update the global variables
            index3dFace = polyIndex;
        }

        /// <summary>
        /// Places a labelled point; single-line text becomes the placemark name, while multiline
        /// text gets a fixed localized name and goes into the description above the layer.
        /// </summary>
        public void AddText(double lon, double lat, double elev, string text, int a, int r, int g, int b, string layer, int amode, bool isMtext)
        {
            AltitudeMode _amode = AltitudeMode.ClampToGround; // this is the default for labels

            if (amode != 1)
                _amode = (AltitudeMode)amode;


            Point pnt = new Point();
            pnt.Coordinate = new Vector(lat, lon, elev);
            pnt.AltitudeMode = _amode;

            Style style = new Style();
            style.Label = new LabelStyle();
            style.Label.Color = new Color32((byte)a, (byte)b, (byte)g, (byte)r);
            style.Label.ColorMode = ColorMode.Normal;

            style.Icon = new IconStyle();

            // Plain text gets an icon link with a null URI and multiline text gets the info icon,
            // so the two kinds are styled differently.
            if (isMtext == false)
                style.Icon.Icon = new IconStyle.IconLink(null);
            else
                style.Icon.Icon = new IconStyle.IconLink(new Uri("http://maps.google.com/mapfiles/kml/shapes/info.png"));

            style.Id = "S_Text_" + (++indexText);
            doc.AddStyle(style);

            Placemark placemark = new Placemark();
            if (isMtext == false)
            {
                placemark.Name = text;
                placemark.Description = new Description() { Text = "Layer = " + layer };
            }
            else
            {
                string str_name = "Multiline text";
                string str_desc = text;

                if (lang == Language.Italian) str_name = "Testo multilinea";

                placemark.Name = str_name;
                placemark.Description = new Description();
                placemark.Description.Text = str_desc + "\n\nLayer = " + layer;
            }
            placemark.Geometry = pnt;
            placemark.StyleUrl = new Uri("#" + style.Id, UriKind.Relative);
            textFolder.AddFeature(placemark);
        }

        /// <summary>
        /// Exports a block reference as a point with the shared square-icon style, turning its
        /// attribute text into labelled description lines.
        /// </summary>
        public void AddBlock(double lon, double lat, double elev, string text, string layer, int amode)
        {
            AltitudeMode _amode = AltitudeMode.Absolute;
            if (amode != 1)
                _amode = (AltitudeMode)amode;

            // Splits on the two characters \P and drops empty pieces: "Well 1\PW-01\P\PDry" gives
            // three parts, so the name is "Well 1" and the description reads Name, Code and Notes
            // lines.
            string[] sep = { "\\P" };
            string[] tt = text.Split(sep, StringSplitOptions.RemoveEmptyEntries);

            Point pnt = new Point();
            pnt.Coordinate = new Vector(lat, lon, elev);
            pnt.AltitudeMode = _amode;

            Placemark placemark = new Placemark();
            placemark.Geometry = pnt;
            placemark.StyleUrl = new Uri("#" + blockStyleId, UriKind.Relative);

            placemark.Description = new Description();

            // With no parts the placemark has no name and its description text stays unset; parts
            // past the third are labelled Tag_3, Tag_4 and so on.
            if (tt.Length > 0)
            {
                placemark.Name = tt[0];
                for (int i = 0; i < tt.Length; i++)
                {
                    string label = "Tag_" + i;
                    if (i == 0)
                        label = lang == Language.Italian ? "Nome" : "Name";
                    else if (i == 1)
                        label = lang == Language.Italian ? "Codice" : "Code";
                    else if (i == 2)
                        label = lang == Language.Italian ? "Note" : "Notes";

                    // Appending to the initially unset text works because string concatenation
                    // treats null as empty.
                    placemark.Description.Text += "" + label + " = " + tt[i] + "\n";
                }
            }

            blockFolder.AddFeature(placemark);
            // Counted only for NumEnts; no style id uses this counter.
            indexBlock++;
        }

        /// <summary>
        /// Selects hatches in the drawing and, for each one whose ASCII handle equals a record's
        /// desc, exports it with that record's colour and val_3_Z elevation; a handle matching
        /// several records is exported once per record.
        /// </summary>
        public void AddHatches(PuntoMgd[] hatches, int amode) {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();

            // select
            CADDatoArrayMgd selection = new CADDatoArrayMgd();
            CADDatoArrayMgd codici_gestione = new CADDatoArrayMgd();

            codici_gestione.Add(5020, "HATCH");
            eu.SSGetEntity(selection, "_X", null, null, codici_gestione, 10000);

            foreach(CADDatoArrayMgd.CADDato cad_entity in selection) {
                IEntityIDMgd id = cad_entity.GetEntityID();
                // Only entities of graphical type 10035 are compared; AddSingleHatch checks the
                // same type again.
                if (id.GetGraphicalType() == 10035) {
                    string handle_str = "";
                    id.GetAsciiHandle(ref handle_str);
                    for (int i = 0; i < hatches.Length; i++) {
                        string elem_handle_str = hatches[i].desc;
                        if (handle_str == elem_handle_str) {
                            AddSingleHatch(id, amode, hatches[i].color_transparency, hatches[i].color_red, hatches[i].color_green, hatches[i].color_blue, hatches[i].val_3_Z);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names the document after the file, e.g. a path ending in site.kml gives site, then
        /// serializes it; FileMode.Create overwrites an existing file and the using block closes
        /// the stream even if serialization throws.
        /// </summary>
        public void CreateKml(string path)
        {
            string fileName = System.IO.Path.GetFileNameWithoutExtension(path);
            doc.Name = fileName;
            using (FileStream kml_file = new FileStream(path, FileMode.Create))
            {
                Serializer s = new Serializer();
                s.Serialize(doc, kml_file);
            }
        }

        /// <summary>
        /// Reads a hatch's layer and boundary loops from the CAD entity and builds one polygon with
        /// outer and inner rings, each vertex transformed by mainPtr, filled with the given colour.
        /// </summary>
        private void AddSingleHatch(IEntityIDMgd id, int amode, int a, int r, int g, int b, double elev) {
            // Absolute is the default; amode 1 keeps it and other values are cast directly.
            AltitudeMode _amode = AltitudeMode.Absolute; 

            if (amode != 1)
                _amode = (AltitudeMode)amode;

            string styleId = "S_Hatch_";
            string folderName = "HATCH_";

            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd u = CADFactory.GetGeneralUtils();

            // Entities of any other graphical type return without creating a placemark or
            // consuming a counter value.
            if (id.GetGraphicalType() != 10035)
                return;

            string layer = "";
            id.GetLayer(ref layer);

            CADDatoArrayMgd par = new CADDatoArrayMgd();
            par.Add(10210);  // array con scala, profondità, ...
            par.Add(10);    // array con punti esterno+ eventuali buchi
            par.Add(12);
            par.Add(13);    // Tipo tratteggio pattern

            // GetDato fills par in place; the loop below reads par[0] as one integer flag per loop
            // and par[1] as one point array per loop, matched by index.
            int ret = id.GetDato(par);

            CADDatoArrayMgd daParam = par[0].GetArray();
            CADDatoArrayMgd arrPoints = par[1].GetArray();

            Polygon polygon = new Polygon();
            polygon.OuterBoundary = new OuterBoundary();
            polygon.AltitudeMode = _amode;

            // Iteration is driven by the flag count, so arrPoints must hold at least as many
            // entries as daParam.
            for (int i = 0; i < daParam.GetCount(); i++)
            {
                int flag = daParam[i].GetIntero();
                LinearRing ring = new LinearRing();
                ring.Coordinates = new CoordinateCollection();


                if (arrPoints != null)
                {
                    CADDatoArrayMgd pts = arrPoints[i].GetArray();
                    for (int j = 0; j < pts.GetCount(); j++)
                    {
                        Point3DMgd pnt = pts[j].GetPunto();
                        // Unless the polygon is clamped to ground, each vertex's z is replaced by
                        // elev, so the whole hatch lies flat at that height.
                        if (_amode != AltitudeMode.ClampToGround)
                            pnt.z = elev;

                        Vector v = mainPtr.TrasformaPunto(pnt.x, pnt.y, pnt.z);
                        ring.Coordinates.Add(v);
                    }

                }
                else
                {
                    // The ring stays empty here but is still assigned below according to its flag.
                    CADFactory.GetGeneralUtils().Prompt("\nNo hatch boundry found.");
                }

                // Flags up to 7 set the outer ring, so with several such loops the last wins; flag
                // 22 adds an inner ring and any other flag drops the loop.
                if (flag <= 7) 
                {
                    polygon.OuterBoundary.LinearRing = ring;
                }
                else
                {
                    if (flag == 22)
                    {
                        polygon.AddInnerBoundary(new InnerBoundary() { LinearRing = ring});
                    }
                }
            }

            Placemark placemark = new Placemark();
            placemark.Geometry = polygon;
             
            PolygonStyle fillstyle = new PolygonStyle();
            fillstyle.Color = new Color32((byte)a, (byte)b, (byte)g, (byte)r);
            fillstyle.ColorMode = ColorMode.Normal;

            Style style = new Style();
            style.Polygon = fillstyle;

            // The hatch counter advances only once a polygon is built, giving names such as
            // HATCH_2 styled by S_Hatch_2.
            style.Id = styleId + (++indexHatch);

            doc.AddStyle(style);
            placemark.Name = folderName + indexHatch;
            Description line_desc = new Description();
            line_desc.Text = folderName + indexHatch + "\nLayer = " + layer;
            placemark.Description = line_desc;
            placemark.StyleUrl = new Uri("#" + style.Id, UriKind.Relative);
            hatchFolder.AddFeature(placemark);
        }

        /// <summary>
        /// Returns the number of placemarks added so far by summing all nine counters; e.g. 3
        /// points, 2 lines and 1 hatch give 6.
        /// </summary>
        public int NumEnts()
        {
            return 
            index3dFace + 
            indexBlock + 
            indexHatch + 
            indexLine + 
            indexLWPoly + 
            indexPoint + 
            indexPoly2d + 
            indexPoly3d + 
            indexText;
        }
         
    }
}
