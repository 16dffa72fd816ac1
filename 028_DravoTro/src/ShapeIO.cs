/*
 * Exports CAD entities to a shapefile through a DotSpatial FeatureSet, and moves the attribute
 * tables stored in entity xdata to and from that file, spreadsheets and Word documents. Export
 * turns each polyline, line, circle, arc, insert or block reference into a feature. The first
 * entity it handles fixes the DataTable columns through CreateDataTable, and each feature then
 * gets its row from SetDataRow. CreateDataTable sets the instance fields versioneDato and
 * isDataTable, which SetDataRow and Export read, so the columns must be built before any row is
 * filled. The static helpers write, clear, link or export the same xdata layout: an application
 * name, a version entry, then field/value/type triples that CreateDataTable reads back.
 */
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using SpreadsheetLight;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xceed.Words.NET;
using System.IO;
using System.Linq;


namespace DravoTro
{
    public partial class ShapeIO
    {
        /// <summary>
        /// Application name under which the attribute triples are stored in xdata; every read and
        /// write of shape attributes in this class uses it.
        /// </summary>
        public static string SHP_Application_Name = "CD-C_GENERIC_DATA_VALUE";
        /// <summary>
        /// Application name of the second xdata block, which holds the table name and the position
        /// of the tag field.
        /// </summary>
        public static string DATA_TABLE_Name = "CD-C_DATA_TABLE_NAME";
        /// <summary>
        /// Xdata layout version that stores field/value/type triples; lower versions store
        /// field/value pairs and every column is read as a string.
        /// </summary>
        public const int   VERSION12 = 12;
        private CADDatoArrayMgd entIDarray = new CADDatoArrayMgd();             // Array contenente gli Entity ID da esportare
        private string shp_filename = "";                     // File name del file shape da creare
        private TIPO_SHAPE tipo;                              // Tipo di shape da creare
        private ProjectionInfo projInfo = new ProjectionInfo();  // Eventuale Informazione sul sistema di proiezioni
        private string msgErr = "";                           // Stringa con eventuali messaggi di errore
        /// <summary>
        /// Starts at the older pair layout and is changed only when CreateDataTable finds a version
        /// entry at index 1. The value carries over between calls on the same instance.
        /// </summary>
        private int versioneDato = 11;                        // Versione definita del dato.
        /// <summary>
        /// Largest chord length used when circles and arcs are turned into straight segments; a
        /// smaller step gives more vertices.
        /// </summary>
        private double passoArchi = 1.0;                      // Passo dei vertici del poligono con cui discretizzare archi e circonferenze
        /// <summary>
        /// Set by CreateDataTable, and forced to true by the insert branch of Export; when false,
        /// features are added without any attribute values.
        /// </summary>
        private bool isDataTable = false;                      // Indica se nel SHP sarà presente anche il DataTable RW 
        /// <summary>
        /// Translator used for every message this instance writes to msgErr.
        /// </summary>
        IDizionarioMgd diz;
        /// <summary>
        /// Read only in the insert and block branch: when false, the feature set is marked as
        /// having Z coordinates.
        /// </summary>
        private bool point2D = false;                         // se il punto shp è in 2D

        public CADDatoArrayMgd EntIDarray
        {
            get { return entIDarray; }
            set { entIDarray = value; }
        }
        public string Shp_filename
        {
            get { return shp_filename; }
            set { shp_filename = value; }
        }
        public TIPO_SHAPE Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
        public ProjectionInfo ProjInfo
        {
            get { return projInfo; }
            set { projInfo = value; }
        }
        public string MsgErr
        {
            get { return msgErr; }
            set { msgErr = value; }
        }
        public double PassoArchi
        {
            get { return passoArchi; }
            set { passoArchi = value; }
        }
        public bool Point2D
        {
            get { return point2D; }
            set { point2D = value; }
        }
        /// <summary>
        /// The dictionary is kept so that later error messages can be translated.
        /// </summary>
        public ShapeIO(IDizionarioMgd _diz)
        {
            diz = _diz;
        }
        /// <summary>
        /// PUNTO maps to points, LINEA to lines, and any other TIPO_SHAPE value to polygons. The
        /// result is Export's status, 1 or 0.
        /// </summary>
        public int ExportSHP()
        {
            int  f = 0;
            if (tipo == TIPO_SHAPE.PUNTO)
            {
                f = Export(FeatureType.Point);
            }
            else if (tipo == TIPO_SHAPE.LINEA)
            {
                f = Export(FeatureType.Line);

            }
            else
            {
                f = Export(FeatureType.Polygon);
            }
            return f;
        }
        /// <summary>
        /// Builds one FeatureSet of the requested type and saves it to shp_filename. The return
        /// value is the status of the last CreateDataTable or SetDataRow call, or 1 if neither ran.
        /// Entity kinds not tested below are skipped. Inserts always become points, whatever fType
        /// is.
        /// </summary>
        private int Export(FeatureType fType)
        {
            int  f = 1;
            // A single feature set collects the geometry of every entity and is saved once, after
            // the loop.
            FeatureSet fs = new FeatureSet(fType);
            // Only the first entity that reaches a table step builds the columns, so every later
            // entity's xdata must match that entity's field order.
            bool flagCreaDBF = true;
            // Counts polylines whose arcs could not be discretized; the total is reported in
            // msgErr after saving.
            int  numErrori = 0;
            // Esamina ogni singolo oggetto
            foreach (CADDatoArrayMgd.CADDato obj in entIDarray)
            {
                IEntityIDMgd cadEnt = obj.GetEntityID();
                // Plain, 3D and lightweight polylines share one path. They differ in which vertex
                // codes are asked for and in whether Z is kept.
                if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.LWPOLYLINE ||
                    cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.POLYLINE3D ||
                    cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.POLYLINE)
                {            // LINEA
                    // I dati da leggere dal CAD
                    CADDatoArrayMgd data = new CADDatoArrayMgd();

                    // I DATI DA SCRIVERE NELL'ARRAY
                    CADDatoArrayMgd vertexData = new CADDatoArrayMgd();
                    // Each request array lists the group codes to fill: X gives the vertex list,
                    // BULGE the per-vertex bulges, and CLOSED_FLAG is read from the entity header.
                    if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.LWPOLYLINE)
                    {        // LWPOLYLINE
                        vertexData.Add(CADLowDef.GROUP_COD.X);
                        vertexData.Add(CADLowDef.GROUP_COD.BULGE);
                        data.Add(CADLowDef.GROUP_COD.CLOSED_FLAG);
                    }
                    else if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.POLYLINE3D)
                    {       // POLYLINE 3D
                        vertexData.Add(CADLowDef.GROUP_COD.X);
                        data.Add(CADLowDef.GROUP_COD.CLOSED_FLAG);
                    }
                    else
                    {                                                                                   // POLYLINE
                        vertexData.Add(CADLowDef.GROUP_COD.X);
                        vertexData.Add(CADLowDef.GROUP_COD.BULGE);
                        data.Add(CADLowDef.GROUP_COD.CLOSED_FLAG);
                    }

                    // CONTROLLARE SE E' UNA POLYLINE 2D CON BULGE (CONVERSIONE CIRCONFERENZA O ARCO)
                    bool isBulge = false;
                    // Every type except POLYLINE3D is treated as 2D with bulges. The same flag
                    // later drops Z from the coordinates.
                    if (cadEnt.GetGraphicalType() != CADLowDef.ACAD_ENTITY.POLYLINE3D)
                        isBulge = true;
                    // ATTENZIONE IL DATO XD VIENE RIUSATO COME OUTPUT 

                    // Xdata
                    CADDatoArrayMgd xd = new CADDatoArrayMgd();

                    // An entity that does not cast to IPolylineIDMgd adds no feature and does not
                    // build the table.
                    IPolylineIDMgd poly = cadEnt as IPolylineIDMgd;
                    if (poly != null)
                    {
                        poly.GetDato(data);
                        // data[0] holds CLOSED_FLAG, the only code that was put into the request.
                        int closedFlag = data[0].GetIntero();
                        // XDATA (ATTRIBUTI ASSOCIATI)
                        cadEnt.GetXData(SHP_Application_Name, xd);
                        // CREO COLONNE DEL DATATABLE 
                        if (flagCreaDBF)
                        {
                            // Columns come from this polyline's xdata; a failure here turns
                            // isDataTable off for the whole export.
                            f = CreateDataTable(xd, fs);
                            flagCreaDBF = false;
                        }
                        // GET I VERTICI (X,Y e BULGE) [10,42]
                        poly.GetVertexes(vertexData);
                        // vertexData[0] holds the point list. For 2D types vertexData[1] holds the
                        // bulges, one for each vertex.
                        CADDatoArrayMgd vertici = vertexData[0].GetArray();
                        CADDatoArrayMgd bulges = null;
                        if (isBulge)
                            bulges = vertexData[1].GetArray();
                        // VERIFICA CHE CI SIANO BULGE DIVERSI DA ZERO
                        bool isBulgesDiverso0 = false;
                        if (isBulge)
                        {
                            // A single non-zero bulge is enough to send the whole polyline through
                            // arc discretization.
                            foreach (CADDatoArrayMgd.CADDato bulge in bulges)
                            {
                                if (bulge.GetDouble() != 0.0)
                                {
                                    isBulgesDiverso0 = true;
                                    break;
                                }
                            }
                        }
                        // SE POLILINEA CHIUSA AGGIUNGO IL PRIMO VERTICE ALLA FINE
                        if (closedFlag > 0)
                        {
                            if (isBulge)
                            {
                                // A closed polyline is written back to the drawing as open, with
                                // its first vertex repeated at the end, so the exported ring ends
                                // where it starts. This changes the entity itself, not just the
                                // export.
                                poly.SetDato(new CADDatoArrayMgd(CADLowDef.GROUP_COD.CLOSED_FLAG, 0));
                                vertici.Add(CADLowDef.GROUP_COD.X, vertici[0].GetPunto());
                            }
                            else 
                            {
                                poly.SetDato(new CADDatoArrayMgd(CADLowDef.GROUP_COD.CLOSED_FLAG, 0));      // rimetto il flag della polyline aperta
                                vertici.Add(CADLowDef.GROUP_COD.X, vertici[0].GetPunto());                  // aggiungo il vertice al bridavan per dire che rimane chiusa
                            }                       // aggiungo il primo vertice in coda all'ultimo
                            // The grown vertex list is put back into vertexData so that
                            // SetVertexes writes it to the entity.
                            vertexData[0].Set(vertici);                       // rimetto nel dato type la versione aggiornata
                            if (isBulge)
                            {
                                // The repeated vertex gets a zero bulge, so the closing segment
                                // stays straight and the bulge list keeps one entry per vertex.
                                bulges.Add(CADLowDef.GROUP_COD.BULGE, 0.0);
                                vertexData[1].Set(bulges);
                            }
                            // The entity is updated before discretization, which then works on the
                            // vertices that include the closing point.
                            poly.SetVertexes(vertexData);                     // aggiorno il bridavan 
                        }
                        // CERCO GLI ARCHI E DISCRETIZZO I BULGE (@wdiscretizzatore)SE NECESSARIO 
                        if (isBulgesDiverso0)
                        {
                            CADDatoArrayMgd polyDiscreta = new CADDatoArrayMgd();
                            // A return of 0 counts as an error and the original vertices are kept,
                            // arcs becoming straight chords. Otherwise the discretized points
                            // replace vertici.
                            if (DiscretizzaPoly2D(poly, ref polyDiscreta, vertici, bulges) == 0)
                            {
                                numErrori++;
                            }
                            else
                                vertici = polyDiscreta;
                        }
                        // --- CREA QUI LE GEOMETRIE -------------------------------
                        Coordinate[] cs;
                        // Creates a series of points from the previous return
                        cs = new Coordinate[vertici.GetCount()];
                        int idx = 0;
                        // Copies each vertex into a DotSpatial Coordinate, in order; cs has
                        // exactly one slot per vertex.
                        foreach (CADDatoArrayMgd.CADDato vertice in vertici)
                        {
                            Coordinate c1 = new Coordinate();
                            c1.X = vertice.GetPunto().x;
                            c1.Y = vertice.GetPunto().y;
                            // Only 3D polylines keep Z. 2D types leave Z at the Coordinate
                            // default.
                            if (!isBulge)
                            {
                                c1.Z = vertice.GetPunto().z;            // se prendiamo la Z
                            }
                            cs[idx] = c1;
                            idx++;
                        }
                        // Creates a geometry from the series of coordinates
                        Feature fe = null;
                        // The same vertex list becomes either a polygon shell or a line string,
                        // depending on the shape type requested.
                        if (fType == FeatureType.Polygon)
                            fe = new Feature(new Polygon(cs));
                        else fe = new Feature(new LineString(cs));
                        // aggiungi il punto al featureSet
                        if (!isBulge) fs.CoordinateType = CoordinateType.Z;  // se prendiamo la Z
                        // The feature must be in fs.Features before SetDataRow, which writes into
                        // fe.DataRow, a row of fs.DataTable.
                        fs.Features.Add(fe);
                        // The return value overwrites f, so a row failure on an earlier entity is
                        // hidden if a later row succeeds.
                        if (this.isDataTable)
                            f = SetDataRow(xd, fe, fs);
                    }
                }
                // SEGMENTO
                else if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.LINE)
                {
                    // A LINE is read as its INSERT (start) and END_POINT codes, giving data[0] and
                    // data[1] in request order.
                    CADDatoArrayMgd data = new CADDatoArrayMgd();
                    data.Add(CADLowDef.GROUP_COD.INSERT);
                    data.Add(CADLowDef.GROUP_COD.END_POINT);
                    cadEnt.GetDato(data);
                    // XDATA (ATTRIBUTI ALFANUMERICI ASSOCIATI)
                    CADDatoArrayMgd xd = new CADDatoArrayMgd();
                    cadEnt.GetXData(SHP_Application_Name, xd);
                    // CREO COLONNE DEL DATATABLE 
                    if (flagCreaDBF)
                    {
                        f = CreateDataTable(xd, fs);
                        flagCreaDBF = false;
                    }

                    Coordinate[] cs = new Coordinate[2];
                    // Only X and Y are copied, so lines are exported as 2D even when their
                    // endpoints have Z.
                    Coordinate c1 = new Coordinate(data[0].GetPunto().x, data[0].GetPunto().y);
                    Coordinate c2 = new Coordinate(data[1].GetPunto().x, data[1].GetPunto().y);
                    cs[0] = c1;
                    cs[1] = c2;
                    Feature fe = null;
                    // With a polygon shape type the two points are passed to Polygon as they are.
                    if (fType == FeatureType.Polygon)
                        fe = new Feature(new Polygon(cs));
                    else fe = new Feature(new LineString(cs));
                    // aggiungi il punto al featureSet
                    fs.Features.Add(fe);
                    // Attributes are written only if the first entity produced a valid table.
                    if (this.isDataTable)
                        f = SetDataRow(xd, fe, fs);
                }
                // CERCHIO e ARCO
                else if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.CIRCLE ||
                    cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.ARC)
                {       // CERCHIO O ARCO
                    // I DATI DA SCRIVERE E DA LEGGERE NELL'ARRAY
                    CADDatoArrayMgd data = new CADDatoArrayMgd();
                    // XDATA (ATTRIBUTI ALFANUMERICI ASSOCIATI)
                    CADDatoArrayMgd xd = new CADDatoArrayMgd();
                    // Circles and arcs read their xdata before their geometry, so the first one
                    // can also create the table columns.
                    cadEnt.GetXData(SHP_Application_Name, xd);
                    // CREO COLONNE DEL DATATABLE 
                    if (flagCreaDBF)
                    {
                        f = CreateDataTable(xd, fs);
                        flagCreaDBF = false;
                    }
                    // cs is filled by either the circle or the arc branch; both give points in the
                    // XY plane only.
                    Coordinate[] cs;
                    // DISCRETIZZAZIONE DEL CERCHIO O DELL'ARCO
                    if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.CIRCLE)
                    {        // CERCHIO
                        data.Add(CADLowDef.GROUP_COD.INSERT);
                        data.Add(CADLowDef.GROUP_COD.RADIUS);
                        cadEnt.GetDato(data);
                        Point3DMgd  center = data[0].GetPunto();
                        double      radius = data[1].GetDouble();
                        // setto il numero di vertici n delle spezzate (almeno 3, un triangolo, per un cerchio lungo meno di tre passi) e l'angolo per ogni spezzata
                        int verticesArco = Math.Max(3, (int)(2 * Math.PI * radius / passoArchi));
                        // Equal angular step; for 62 vertices about 0.1013 radians.
                        double deltaAngle = 2.0 * Math.PI / verticesArco;
                        double angle = 0.0;
                        // Creates a series of points from the previous return
                        cs = new Coordinate[verticesArco + 1];
                        int idx = 0;

                        // Steps the angle from 0 through a full turn. After the loop, slot
                        // verticesArco is overwritten with a copy of cs[0], so the ring closes
                        // exactly on its first point.
                        while (angle <= 2 * Math.PI)
                        {                  // creo la spezzata per un giro completo
                            Coordinate c1 = new Coordinate();
                            c1.X = center.x + radius * Math.Cos(angle);
                            c1.Y = center.y + radius * Math.Sin(angle);
                            cs[idx] = c1;
                            angle += deltaAngle;
                            idx++;
                        }
                        // il primo punto della spezzata lo metto a coincidere con l'ultimo per chiudere il poligono
                        cs[verticesArco] = new Coordinate(cs[0]);
                    }
                    else
                    {                                                                                   // ARCO
                        // An arc asks for center, radius and both angles; they come back in
                        // data[0] to data[3] in that order.
                        data.Add(CADLowDef.GROUP_COD.INSERT);
                        data.Add(CADLowDef.GROUP_COD.RADIUS);
                        data.Add(CADLowDef.GROUP_COD.START_ANGLE);
                        data.Add(CADLowDef.GROUP_COD.END_ANGLE);
                        cadEnt.GetDato(data);
                        Point3DMgd  center = data[0].GetPunto();
                        double      radius = data[1].GetDouble();
                        // The angles go straight into Math.Cos and Math.Sin, so they are handled
                        // as radians.
                        double startAngle = data[2].GetDouble();
                        double endAngle = data[3].GetDouble();
                        // Sweep from start to end, counterclockwise.
                        double ampiezza = endAngle - startAngle;
                        // An arc that crosses angle zero gives a negative difference, which is
                        // wrapped by a full turn. Example: start 6.109 and end 0.1745 give -5.934,
                        // plus 2π = 0.349 radians.
                        if (ampiezza < 0)
                            ampiezza += 2 * Math.PI;
                        // Number of steps is arc length over step, truncated. Example: radius 10
                        // and sweep 0.349 give 3.49, so 3 steps of about 0.1164 radians.
                        int verticesArco = (int)(radius * ampiezza / passoArchi);
                        double deltaAngle = ampiezza / verticesArco;

                        // Two extra slots hold the exact start and end points. With 3 steps the
                        // array holds 5 coordinates.
                        cs = new Coordinate[verticesArco + 2];
                        // il primo punto è il punto iniziale dell'arco, i successivi li calcolo nel ciclo
                        double angle2 = startAngle + deltaAngle;
                        int idx = 0;
                        // Slot 0 is placed at startAngle directly, not by accumulation.
                        cs[idx] = new Coordinate(center.x + radius * Math.Cos(startAngle), center.y + radius * Math.Sin(startAngle));
                        idx++;
                        // Fills slots 1 to verticesArco at start + k·deltaAngle.
                        for (; idx <= verticesArco; idx++)
                        {
                            cs[idx] = new Coordinate(center.x + radius * Math.Cos(angle2), center.y + radius * Math.Sin(angle2));
                            angle2 += deltaAngle;
                        }
                        // The last slot is computed from endAngle itself, so the line always
                        // finishes on the arc's real end point.
                        cs[idx] = new Coordinate(center.x + radius * Math.Cos(endAngle), center.y + radius * Math.Sin(endAngle));
                    }
                    // Creates a geometry from the series of coordinates
                    Feature fe = null;
                    // As with polylines, the requested shape type decides between polygon and line
                    // string.
                    if (fType == FeatureType.Polygon)
                        fe = new Feature(new Polygon(cs));
                    else fe = new Feature(new LineString(cs));
                    // aggiungi il punto al featureSet
                    fs.Features.Add(fe);
                    // Row values follow the columns built by the first entity.
                    if (this.isDataTable)
                        f = SetDataRow(xd, fe, fs);
                }
                else if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.INSERT ||
                    cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.BLOCKREFERENCE)
                {       // INSERIMENTO/BLOCCO DINAMICO
                    // I DATI DA SCRIVERE NELL'ARRAY
                    CADDatoArrayMgd data = new CADDatoArrayMgd();

                    // Stays at the origin if a block reference does not cast to IBlockRefIDMgd, so
                    // such a block is exported at 0,0,0.
                    Point3DMgd  insert = new Point3DMgd(0.0, 0.0, 0.0); ;
                    // A plain INSERT reads its insertion point through the generic entity
                    // interface; a block reference goes through IBlockRefIDMgd.
                    if (cadEnt.GetGraphicalType() == CADLowDef.ACAD_ENTITY.INSERT)
                    {        // INSERIMENTO
                        data.Add(CADLowDef.GROUP_COD.INSERT);
                        cadEnt.GetDato(data);
                        insert = data[0].GetPunto();
                    }
                    else
                    {                                                                                   // BLOCCO DINAMICO
                        data.Add(CADLowDef.GROUP_COD.INSERT);
                        IBlockRefIDMgd block = cadEnt as IBlockRefIDMgd;
                        if (block != null)
                        {
                            block.GetDato(data);
                            insert = data[0].GetPunto();
                        }
                    }
                    // RESETTARE DATA PER USARLO NELL GET/SET XDATA
                    CADDatoArrayMgd xd = new CADDatoArrayMgd();
                    // The xdata is read into a fresh array, separate from the geometry request.
                    cadEnt.GetXData(SHP_Application_Name, xd);
                    // CREO COLONNE DEL DATATABLE 
                    if (flagCreaDBF)
                    {
                        // A point without attributes still gets a table: a single ELEV column of
                        // type Double.
                        if (xd.GetCount() > 0)
                        {
                            f = CreateDataTable(xd, fs);
                        }
                        else
                        {
                            // se c'è almeno un inserimento aggiungo la colonna con la quota 
                            fs.DataTable.Columns.Add("ELEV", typeof(Double));
                        }
                        flagCreaDBF = false;
                        // Forced on even when CreateDataTable refused the xdata, so every point
                        // below writes something to its row.
                        isDataTable = true;
                    }
                    // ATTENZIONE ASSUMO CHE UN BLOCCO DINAMICO VENGA ESPORTATO  COME PUNTO
                    Coordinate c1 = new Coordinate(insert.x, insert.y, insert.z);
                    Feature fe = new Feature(new Point(c1));
                    // Once any insert is exported in 3D mode, the whole feature set is marked as
                    // Z.
                    if (!point2D) fs.CoordinateType = CoordinateType.Z;  // se prendiamo la Z
                    fs.Features.Add(fe);
                    if (this.isDataTable)
                    {
                        // Points with xdata fill the xdata columns. Points without it write their
                        // elevation to ELEV, a column that exists only if the first point had no
                        // xdata.
                        if (xd.GetCount() > 0)
                        {
                            f = SetDataRow(xd, fe, fs);
                        }
                        else
                        {
                            // se c'è almeno un inserimento aggiungo la colonna con la quota 
                            fe.DataRow["ELEV"] = insert.z;
                        }
                    }
                }
            }

            // A null projection leaves the feature set's own default in place.
            if (projInfo != null) fs.Projection = projInfo;
            // Overwrites any existing file at shp_filename.
            fs.SaveAs(shp_filename, true);
            // The polyline error count is added after saving, so the file is written even when
            // some arcs were left as chords.
            if (numErrori > 0)
            {
                msgErr += diz.TrMsg("\nRiscontrati problemi in " + numErrori.ToString() + diz.TrMsg(" polilinee!"));
            }
            return f;
        }
        /// <summary>
        /// crea il DataTable con i nomi corretti (Imita il metodo definitio nella libreria dotSpatial )
        /// </summary>
        /// <param name="xd"></param>
        /// <param name="fs"></param>
        /// <returns></returns>
        public int CreateDataTable(CADDatoArrayMgd xd, FeatureSet fs)
        {
            // Clears any columns left from an earlier call, so the feature set holds one table
            // shape at a time.
            fs.DataTable.Columns.Clear();
        
            // Fewer than three entries cannot hold a field and its value after the leading entry;
            // the export then goes on without attributes.
            if (xd.GetCount()==0 || xd.GetCount() < 3)
            {                                // dati assenti
                isDataTable= false;
                return 0;
            }

            // Entries after index 0, the part that should divide evenly into pairs.
            int  dimensioneDiXDATA = xd.GetCount()-1;     
            // A VERSION code at index 1 selects the layout. Without one, versioneDato keeps its
            // previous value.
            if (xd[1].Tipo == CADLowDef.GROUP_COD.VERSION)
            {    //[1000,"id dato"],[]
                versioneDato = xd[1].GetIntero();
            }
            int resto = 0;
            // Pair layout example: 5 entries give 4 after index 0, 4 % 2 = 0, so two string
            // columns.
            if (versioneDato < VERSION12)
            {
                // A leftover entry means a field without its value, so the table is rejected.
                Math.DivRem(dimensioneDiXDATA, 2, out resto);       // [[1000,FIELD][1000,VALUE]]
                if (resto != 0)
                {             // errore sulla tabella associata
                    isDataTable= false;
                    msgErr =diz.TrMsg("Errori nella tabella associata al file shape.");
                    return 0;
                }
            }
            else
            {
                // Triple layout skips index 0 and the version entry. Example: 8 entries give 6, 6
                // % 3 = 0, so two columns.
                dimensioneDiXDATA = xd.GetCount() - 2;        // diminuisci wd VERSION 1070
                Math.DivRem(dimensioneDiXDATA, 3, out resto);       // [[1000,FIELD][1000,VALUE][1000,TIPO]]
                if (resto != 0)
                {             // errore sulla tabella associata
                    isDataTable = false;
                    this.msgErr = diz.TrMsg("Errori nella tabella associata al file shape.");
                    return 0;
                }
            }
            // From here on, SetDataRow may be called for each feature.
            isDataTable = true;
            try
            {
                // start and inc walk the field names: index 1 in steps of 2 for pairs, index 2 in
                // steps of 3 for triples.
                int inc = 0;
                int start = 0;
                if (versioneDato >= VERSION12)
                {      // inc =3 -> [1000,FIELD][1000,VALUE][1000,TIPO] -> nuova riformulazione
                    inc = 3;
                    start = 2;
                }
                else
                {                                               // inc =2 -> [1000,FIELD][1000,VALUE] -> vecchia formulazione
                    inc = 2;
                    start = 1;
                }

                // The column order equals the field order in this xdata; SetDataRow depends on
                // that order.
                for (int i = start; i < xd.GetCount(); i += inc)
                {
                    // associare il tipo
                    Type tipo;
                    string campo = xd[i].GetStringa();   // [1000,FIELD]
                                                         // conoscere il tipo (nella prima versione gestivo solo con stringhe)
                    if (versioneDato >= VERSION12)
                    {
                        // The type string is the third item of each triple. Only "int" and
                        // "double" are recognised; any other text gives a string column.
                        string tipoInTabella = xd[i + 2].GetStringa();   // [1000,FIELD] [1000,VALUE] [1000,TIPO]
                        if (tipoInTabella == "int") { tipo = typeof(Int32); }
                        else if (tipoInTabella == "double") { tipo = typeof(Double); }
                        else { tipo = typeof(String); }
                    }
                    else
                    {                                                                   // con la vecchia versione tutti i dati sono stringhe
                        // Pair layout has no type entry, so every column is a string.
                        tipo = typeof(System.String);
                    }
                    // crea le colonne del Table associata al FeatureSet
                    fs.DataTable.Columns.Add(campo, tipo);
                }
            }
            catch (Exception ec)
            {
                isDataTable = false;
                this.msgErr = ec.Message;
                return 0;
            }
            return 1;
        }

        // Associa i dati scritti nel XDATA alla nuova polyline
        public int SetDataRow(CADDatoArrayMgd xd, Feature f, FeatureSet fs)
        {

            // Columns are matched by position j, not by name, to pick each value's conversion.
            DataColumnCollection dcc = fs.DataTable.Columns;
            int j = 0;
            int inc = 0;
            // Same index scheme as CreateDataTable, using the versioneDato it left behind.
            int iniziaPuntatura = 0;
            if (versioneDato >= VERSION12)
            {      // inc =3 -> [1000,FIELD][1000,VALUE][1000,TIPO] -> nuova riformulazione
                inc = 3;
                iniziaPuntatura = 2;
            }
            else
            {                                               // inc =2 -> [1000,FIELD][1000,VALUE] -> vecchia formulazione
                inc = 2;
                iniziaPuntatura = 1;
            }

            try
            {
                // Edits are grouped between BeginEdit and EndEdit; EndEdit also runs in the catch
                // block.
                f.DataRow.BeginEdit();
                // Each step reads a field name and the value right after it. In the triple layout
                // the type entry is skipped, because the column type already fixes the conversion.
                for (int i = iniziaPuntatura; i < xd.GetCount(); i += inc)
                {
                    string campo = xd[i].GetStringa();   // [1000,FIELD]
                    string dato  = xd[i + 1].GetStringa();  // [1000,VALUE]
                    int    intero = 0;
                    double reale = 0.0;
                    // conoscere il tipo (nella prima versione gestivo solo con stringhe)
                    if (dcc[j].DataType == typeof(Int32))
                    {
                        // An empty value is stored as -9999 in numeric columns.
                        if (dato == "")
                        {                              // Attributo non specificato
                            f.DataRow[campo] = -9999;
                        }
                        else
                        {
                            // A non-numeric string makes Convert.ToInt32 throw, which ends the row
                            // in the catch block with 0 returned.
                            intero = Convert.ToInt32(dato);
                            f.DataRow[campo] = intero;
                        }
                    }
                    else if (dcc[j].DataType == typeof(Double))
                    {
                        if (dato == "")
                        {                              // Attributo non specificato
                            // The same -9999 marker is used, cast so that the column receives a
                            // Double.
                            f.DataRow[campo] = (Double)(-9999);
                        }
                        else
                        {
                            reale = Convert.ToDouble(dato);
                            f.DataRow[campo] = reale;
                        }
                    }
                    else
                    {                                            // e` una stringa
                        // A field name with no matching column makes the DataRow indexer throw,
                        // which is handled below.
                        f.DataRow[campo] = dato;
                    }
                    // j advances once for each field, keeping column position and xdata position
                    // in step.
                    j++;
                }
                // Values set before a failure stay in the row; the catch block only closes the
                // edit.
                f.DataRow.EndEdit();
            }
            catch (Exception eo)
            {
                // Reports only the exception text, replacing any earlier message in msgErr.
                f.DataRow.EndEdit();
                msgErr = eo.Message;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Writes one feature's row back to an entity as xdata in the version 12 triple layout.
        /// Returns 0 for a null feature or entity, otherwise the result of SetDato.
        /// </summary>
        public static int SaveDataTableToEntity(IFeature f, IEntityIDMgd ent)
        {
            int status = 0;

            // Nothing is written when either argument is null.
            if (f == null || ent == null)
                return status;

            // Aggiungere il nome applicazione " ________"
            CADDatoArrayMgd tmpEnt = new CADDatoArrayMgd();
            // The list starts with the application name and then the version, the layout
            // CreateDataTable expects at indexes 0 and 1.
            tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, SHP_Application_Name);
           
            // Scrivere l'intestazione versione
            tmpEnt.Add(CADLowDef.GROUP_COD.VERSION, VERSION12);   // versione 1070
            // Scrivere i campi alfanumerici in due righe
            DataRow dr = f.DataRow;
            // One triple for each column, in column order, so a round trip keeps the field order.
            foreach (DataColumn dc in dr.Table.Columns)
            {                                  // ciclo sulle colonne
                string field = dc.ColumnName;
                // Values are saved as text; DBNull becomes an empty string, which SetDataRow turns
                // into -9999 for numeric columns.
                string value = dr[field].ToString();
                Type   campotype = dc.DataType;
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, field);            // field
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, value);            // value
                // Type names are written as "int", "double" or "string", the only strings
                // CreateDataTable tells apart.
                if (campotype == typeof(Int32)) { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "int"); }
                else if (campotype == typeof(Double)) { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "double"); }
                else { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "string"); }
            }
            // Utilizzare il comando ENT_SET_XDAT
            CADDatoArrayMgd xData = new CADDatoArrayMgd();
            // The entries are wrapped in an EXT_DATA_LIST item and applied through SetDato.
            xData.Add(CADLowDef.GROUP_COD.EXT_DATA_LIST, tmpEnt);
            // The return value is SetDato's status.
            status = ent.SetDato(xData);
            return status;
        }

        /// <summary>
        /// Writes two xdata blocks to an entity: the table header under DATA_TABLE_Name, then the
        /// field triples under SHP_Application_Name. Returns the status of the second write.
        /// </summary>
        public static int SaveDataTableToEntity(GenericDataTable bridavan, IEntityIDMgd ent)
        {
            int status = 0;

            if (bridavan == null|| ent == null)
                return status;
            // Makes sure that at most one height-like field sets the entity's elevation.
            bool bHeightFound = false;
            // Aggiungere il nome applicazione - DATA_TABLE_Name DATA_TABLE_INDEX
            CADDatoArrayMgd tmpEnt = new CADDatoArrayMgd();
            // Header block: application name, then the table name at index 1, which
            // DeleteDataTableFromEntity compares.
            tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, DATA_TABLE_Name);
            tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, bridavan.Name);
            // FindIndex gives -1 when no row is a tag field, so the stored VERSION entry is 0 in
            // that case and 1-based otherwise.
            int index = bridavan.Rows.FindIndex(x => x.IsTagField );
            // The VERSION code here carries the tag position, not a layout version.
            tmpEnt.Add(CADLowDef.GROUP_COD.VERSION, index + 1);

            // Utilizzare il comando ENT_SET_XDAT
            CADDatoArrayMgd xData = new CADDatoArrayMgd();
            xData.Add(CADLowDef.GROUP_COD.EXT_DATA_LIST, tmpEnt);
            // The status of this first write is overwritten by the second write below.
            status = ent.SetDato(xData);

            // Aggiungere il nome applicazione " ________"
            tmpEnt = new CADDatoArrayMgd();
            // Second block, in the same triple layout used by the feature-based overload.
            tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, SHP_Application_Name);

            // Scrivere l'intestazione versione
            tmpEnt.Add(CADLowDef.GROUP_COD.VERSION, VERSION12);   // versione 1070

            // Scrivere i campi alfanumerici in due righe
            foreach (GenericDataRow dr in bridavan.Rows)
            {                                  // ciclo sulle colonne
                string field = dr.Name;
                string fieldUpper = field.ToUpper();
                // Checks are made only until a height has been applied.
                if (!bHeightFound)
                {
                    // Case-insensitive substring match. Example: "Quota_m" becomes "QUOTA_M" and
                    // matches; "Elevazione" matches through "ELEV".
                    if (fieldUpper.Contains("ELEV") 
                        || fieldUpper.Contains("HEIGHT") 
                        || fieldUpper.Contains("QUOTA"))
                    {
                        // Only lightweight polylines get their Z set, and only from a non-null
                        // value.
                        if ((ent.GetGraphicalType() == CADLowDef.ACAD_ENTITY.LWPOLYLINE) && dr.value != null)
                        {
                            string quotaTesto = dr.value.ToString();
                            double quota = 0.0;
                            // A value that does not parse leaves bHeightFound false, so a later
                            // matching field can still set the height. Parsing uses the current
                            // culture.
                            if (Double.TryParse(quotaTesto, out quota))
                            {
                                CADDatoArrayMgd p = new CADDatoArrayMgd();
                                p.Add(CADLowDef.GROUP_COD.Z, quota);
                                // Sets the entity's Z code; example: value "12.5" sets the
                                // polyline elevation to 12.5.
                                ent.SetDato(p);
                                bHeightFound = true;
                            }
                        }

                    }
                }
                // A null value is stored as an empty string.
                string value = "";
                if (dr.value!=null)
                    value = dr.value.ToString();
                Type campotype = dr.Type;
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, field);            // field
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, value);            // value
                // Same type names as the feature overload, so both overloads produce xdata that
                // CreateDataTable reads the same way.
                if (campotype == typeof(Int32)) { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "int"); }
                else if (campotype == typeof(Double)) { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "double"); }
                else { tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA, "string"); }
            }
            // Utilizzare il comando ENT_SET_XDAT
            xData = new CADDatoArrayMgd();
            xData.Add(CADLowDef.GROUP_COD.EXT_DATA_LIST, tmpEnt);
            // The method's result reflects only this attribute write.
            status = ent.SetDato(xData);
            return status;
        }

        /// <summary>
        /// With an entity, clears both xdata blocks on it. With null, searches the drawing for
        /// entities that carry the named table and clears each one.
        /// </summary>
        public static int DeleteDataTableFromEntity(IEntityIDMgd ent, string tableName, IDizionarioMgd diz)
        {
            int status = 0;
          
            // tableName is not checked here; the entity's blocks are cleared whatever table it
            // holds.
            if (ent != null)
            {
                CADDatoArrayMgd xData = new CADDatoArrayMgd();
                CADDatoArrayMgd tmpEnt = new CADDatoArrayMgd();
                // Each list holds only the application name and no values, written once for each
                // of the two application names.
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, DATA_TABLE_Name);
                xData.Add(CADLowDef.GROUP_COD.EXT_DATA_LIST, tmpEnt);
                // status ends up as the result of the second write.
                status = ent.SetDato(xData);
                tmpEnt = new CADDatoArrayMgd();
                xData = new CADDatoArrayMgd();
                tmpEnt.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, SHP_Application_Name);
                xData.Add(CADLowDef.GROUP_COD.EXT_DATA_LIST, tmpEnt);
                status = ent.SetDato(xData);
            }
            else
            { 
                    // Recursive path: the first pass searches the drawing, and each match is
                    // handled by calling this method again with the entity.
                    IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
                    CADDatoArrayMgd xda = new CADDatoArrayMgd();
                    xda.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, DATA_TABLE_Name);
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    // Selects all entity types across the drawing, filtered by the presence of
                    // DATA_TABLE_Name xdata.
                    eu.SSGetEntity(ents, "_X", null, null, xda, (int)CADLowDef.ACAD_ENTITY.ALL_ENTITY);
                    // Progress window sized to the number of entities found; it is advanced once
                    // for each entity and closed at the end.
                    FormWait f = new FormWait(ents.GetCount(), diz.TrMsg("CIVIL Design"), diz.TrMsg("Eliminazione tabelle..."), diz);
                    f.Show();
                    f.Refresh();
                    foreach (CADDatoArrayMgd.CADDato cad in ents)
                    {
                        IEntityIDMgd cadEnt = cad.GetEntityID();
                        CADDatoArrayMgd value = new CADDatoArrayMgd();
                        cadEnt.GetXData(DATA_TABLE_Name, value);
                        // Index 1 holds the table name written by SaveDataTableToEntity, after the
                        // application name at index 0.
                        if (value.GetCount() > 0 && value[1].GetStringa() == tableName)
                            DeleteDataTableFromEntity(cadEnt, tableName, diz);
                        // The step advances for every selected entity, matched or not, so the bar
                        // ends full.
                        f.PerformStep();
                    }
                    f.Close();
            }
           
            // In the search branch status is never set, so the method returns 0 there.
            return status;
        }

        /// <summary>
        /// With an entity, writes linkdt to it. With null, every entity with attribute xdata whose
        /// fields match linkdt's leading fields by name and type in order gets a copy of linkdt with
        /// its own values copied in; extra fields keep linkdt's values, and linkdt is left unchanged.
        /// </summary>
        public static int LinkDataTableToEntity(GenericDataTable linkdt, IEntityIDMgd ent, IDizionarioMgd diz)
        {
            // The result of SaveDataTableToEntity is not kept.
            int status = 0;
            if (ent != null)
            {
              SaveDataTableToEntity(linkdt, ent);
            }
            else
            {
                // Candidates are entities that already have attribute xdata under
                // SHP_Application_Name.
                IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
                CADDatoArrayMgd xda = new CADDatoArrayMgd();
                xda.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, SHP_Application_Name);
                CADDatoArrayMgd ents = new CADDatoArrayMgd();
                // Same drawing-wide selection as the delete path, filtered on the attribute
                // application name.
                eu.SSGetEntity(ents, "_X", null, null, xda, (int)CADLowDef.ACAD_ENTITY.ALL_ENTITY);
                FormWait f = new FormWait(ents.GetCount(), diz.TrMsg("CIVIL Design"), diz.TrMsg("Associazione tabelle..."), diz);
                f.Show();
                f.Refresh();
                foreach (CADDatoArrayMgd.CADDato cad in ents)
                {
                    // The entity's current table, read from its xdata and used only for comparison
                    // and for its values.
                    GenericDataTable bridavan = new GenericDataTable(cad.GetEntityID(), null);
                    // A new row list for each entity, so values copied in for one entity never
                    // reach linkdt or another entity.
                    GenericDataTable linked = new GenericDataTable(linkdt.Name) { Rows = linkdt.Rows.Select(r => new GenericDataRow { Name = r.Name, Type = r.Type, Length = r.Length, IsTagField = r.IsTagField, value = r.value }).ToList() };
                    // An entity with more fields than linkdt is skipped.
                    if (linkdt.Rows.Count >= bridavan.Rows.Count)
                    {
                        bool isEqual = true;
                        // Example: linkdt [A:int, B:string, C:double] and entity [A:int, B:string]
                        // match. A and B take the entity's values and C keeps linkdt's. An entity
                        // starting with B would stop at index 0.
                        for (int irow=0;irow<bridavan.Rows.Count;irow++)
                        {
                            if (bridavan.Rows[irow].Name != linkdt.Rows[irow].Name)
                            {
                                isEqual = false;
                                break;
                            }
                            if (bridavan.Rows[irow].Type != linkdt.Rows[irow].Type)
                            {
                                isEqual = false;
                                break;
                            }
                            // Copied before the next row is checked, so a later mismatch leaves
                            // earlier copies in linked; in that case linked is not saved.
                            linked.Rows[irow].value = bridavan.Rows[irow].value;
                        }
                        // An entity with no rows runs no iterations, stays equal, and receives a
                        // full copy of linkdt.
                        if (isEqual)
                            SaveDataTableToEntity(linked, cad.GetEntityID());
                    }
                    // Advanced for each candidate, linked or not.
                    f.PerformStep();
                }
                f.Close();
            }

            return status;
        }
        /// <summary>
        /// Writes one spreadsheet row for each entity that carries the named table: column 1 holds
        /// the entity handle and the following columns its fields. Returns 1 after saving and 0 on
        /// any exception.
        /// </summary>
        public static int ExportDataTableToXLS(string tableName, string file, IDizionarioMgd diz)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd xda = new CADDatoArrayMgd();
            xda.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, DATA_TABLE_Name);
            CADDatoArrayMgd ents = new CADDatoArrayMgd();
            // Same drawing-wide search as the other helpers, filtered on DATA_TABLE_Name.
            eu.SSGetEntity(ents, "_X", null, null, xda, (int)CADLowDef.ACAD_ENTITY.ALL_ENTITY);
            // A new workbook starts with default sheets; their names are kept so they can be
            // removed.
            SLDocument sl = new SLDocument();
            List<string> ls = sl.GetSheetNames();
            // The new sheet is selected before the defaults are deleted, so it ends up as the
            // workbook's only sheet.
            sl.AddWorksheet(tableName);
            sl.SelectWorksheet(tableName);
            foreach (string s in ls)
            {
                sl.DeleteWorksheet(s);
            }
            // Header style: centered text, thin borders and a solid yellow fill.
            SLStyle style = sl.CreateStyle();
            style.SetVerticalAlignment(DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center);
            style.SetHorizontalAlignment(DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center);
            style.Border.LeftBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            style.Border.RightBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            style.Border.TopBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            style.Border.BottomBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            style.Fill.SetPattern(DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid, System.Drawing.Color.Yellow, System.Drawing.Color.Black);
            
            // Data cells get thin borders only.
            SLStyle styleData = sl.CreateStyle();
            styleData.Border.LeftBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            styleData.Border.RightBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            styleData.Border.TopBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
            styleData.Border.BottomBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
          
            try
            { 
                // Data starts on row 2. Row 1 is written while counter is still 2, that is, from
                // the first matching entity.
                int counter = 2;
                foreach (CADDatoArrayMgd.CADDato cad in ents)
                {
                    IEntityIDMgd cadEnt = cad.GetEntityID();
                    string handle = "" ;
                    // The handle is read for every selected entity, even those with a different
                    // table.
                    cadEnt.GetAsciiHandle(ref handle);
                    GenericDataTable bridavan = new GenericDataTable(cadEnt, diz);
                    // Entities holding any other table add no row and do not advance counter.
                    if (bridavan != null && bridavan.Name == tableName)
                    {
                        int icol = 1;
                        // The header cells follow the rows of the first matching entity, so later
                        // entities must use the same field order.
                        if (counter == 2)
                        {
                            sl.SetCellStyle(1, icol, style);
                            sl.SetCellValue(1, icol, "Handle Entità");
                        }
                        sl.SetCellStyle(counter, icol, styleData);
                        sl.SetCellValue(counter, icol, handle);
                        icol++;
                        
                        foreach (GenericDataRow dr in bridavan.Rows)
                        {
                            if (counter == 2)
                            {
                                sl.SetCellStyle(1, icol, style);
                                sl.SetCellValue(1, icol, dr.Name);
                            }
                            // Int and double values are cast from dr.value. A null value or a
                            // value of the wrong type throws, which ends the export with 0 and
                            // nothing saved.
                            if (dr.Type == typeof(Int32))
                            {
                                sl.SetCellValue(counter, icol, (int)dr.value);
                            } else if (dr.Type == typeof(Double))
                            {
                                sl.SetCellValue(counter, icol, (Double)dr.value);
                            }
                            else
                                sl.SetCellValue(counter, icol, dr.value.ToString() );
                            sl.SetCellStyle(counter, icol, styleData);
                            icol++;
                        }
                        counter++;
                    }
                    // Runs for every selected entity. It fits columns 1 to rows+1, taking its
                    // width from that entity's row count.
                    sl.AutoFitColumn(1, bridavan.Rows.Count+1);
                }

                // The workbook is saved once, after all rows are written.
                sl.SaveAs(file);
            }
            catch(Exception)
            {
                // Any failure discards the workbook and returns 0.
                sl.CloseWithoutSaving();
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// Fills a Word template once for each entity that carries the named table and saves one
        /// document per entity in folder. Returns 0 on the first exception and 1 otherwise;
        /// documents saved before a failure remain on disk.
        /// </summary>
        public static int ExportDataTableToDOCX(string tableName, string pathModel, string folder, IDizionarioMgd diz)
        {
            // Image paths are relative to the folder of the current drawing, with a trailing
            // backslash added.
            string basefolder =  System.IO.Path.GetDirectoryName(CDProjectManager.Utils().GetCurDocFullFileName()) + "\\";

            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd xda = new CADDatoArrayMgd();
            xda.Add(CADLowDef.GROUP_COD.EXT_DATA_APP, DATA_TABLE_Name);
            CADDatoArrayMgd ents = new CADDatoArrayMgd();
            // Entities are found by their DATA_TABLE_Name xdata, the same search as the
            // spreadsheet export.
            eu.SSGetEntity(ents, "_X", null, null, xda, (int)CADLowDef.ACAD_ENTITY.ALL_ENTITY);
            try
            {
                foreach (CADDatoArrayMgd.CADDato cad in ents)
                {
                    GenericDataTable bridavan = new GenericDataTable(cad.GetEntityID(), diz);
                    if (bridavan != null && bridavan.Name == tableName)
                    {
                        // Load the document model. 
                        DocX document = DocX.Load(pathModel);
                        // The output name starts as the folder and gets the tag field value plus
                        // ".docx" appended. Without a tag row the name stays the bare folder path.
                        string filename = folder + "\\";
                        // The row named IMG_FOLDER gives the subfolder for image files.
                        GenericDataRow gdr = bridavan.Rows.FirstOrDefault(t => t.Name == "IMG_FOLDER");
                        // Without an IMG_FOLDER row img_folder stays null and the image fields
                        // are replaced as text.
                        string img_folder = gdr?.value.ToString();
                        foreach (GenericDataRow dr in bridavan.Rows)
                        {
                            // Placeholders in the template take the form <#FieldName#>; example:
                            // field CODE matches "<#CODE#>".
                            string docx_field = "<#" + dr.Name + "#>";

                            if (dr.IsTagField)
                            {
                                // Each tag row appends to the name, so two tag rows give two
                                // ".docx" parts joined together.
                                filename += dr.value.ToString() + ".docx";
                            }

                            // Throws if a value is null, which ends the export with 0.
                            string value = dr.value.ToString();
                            // Fields whose name starts with IMG are handled as images. The
                            // IMG_FOLDER row also takes this branch, because its placeholder
                            // starts with "<#IMG".
                            if (docx_field.StartsWith("<#IMG") && img_folder != null)
                            {
                                // Example: drawing folder C:\Work\, IMG_FOLDER "foto" and value
                                // "a.jpg" give C:\Work\foto\a.jpg.
                                string img_file = basefolder + img_folder + "\\" + value;
                                if (File.Exists(img_file))
                                {
                                    // Only a paragraph whose entire text equals the placeholder is
                                    // used; the picture is appended to it and the placeholder text
                                    // is then removed.
                                    Paragraph pa = document.Paragraphs.FirstOrDefault(t => t.Text.CompareTo(docx_field) == 0);
                                    if (pa != null)
                                    {
                                        Image img = document.AddImage(img_file);
                                        Picture pic = img.CreatePicture();
                                        // Add a picture to a paragraph.
                                        pa.AppendPicture(pic);
                                        // Insert the first image.
                                        pa.ReplaceText(docx_field, "");
                                    }
                                }
                                else if (value == "")
                                {
                                    // An empty image value clears its placeholder. A non-empty
                                    // value naming a missing file leaves the placeholder in the
                                    // document.
                                    Paragraph pa = document.Paragraphs.FirstOrDefault(t => t.Text.CompareTo(docx_field) == 0);
                                    if (pa != null)
                                    {
                                        pa.ReplaceText(docx_field, "");
                                    }
                                }
                            }
                            else
                            {
                                // Plain fields are replaced everywhere in the document with the
                                // value's text.
                                document.ReplaceText(docx_field, value);
                            }

                      }

                        // Each entity's document is saved before the next entity loads a fresh
                        // copy of the template.
                        document.SaveAs(filename);
                    }
                }
            }
            catch
            {
                // Any exception, including load or save failures, stops the loop and returns 0.
                return 0;
            }
            return 1;
        }
    }

}
