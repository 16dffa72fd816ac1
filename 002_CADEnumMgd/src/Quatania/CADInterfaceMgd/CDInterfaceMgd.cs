/*
 * Contracts for the CAD back end: drawing, selecting and editing entities, reading and writing
 * databases and symbol tables, prompting the user, and 3D modeling. Entities and table records
 * travel as ID interfaces. IBlockRefIDMgd and IPolylineIDMgd extend IEntityIDMgd, and the block,
 * layer, linetype and text style IDs extend ITableRecordIDMgd. Most methods return an int status
 * and hand results back through out or ref parameters, or by filling a CADDatoArrayMgd that the
 * caller passes in. That array reference is passed by value, so the callee can only fill an
 * existing instance, and a caller expecting results must pass a created array and not null.
 */
using System;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    /// <summary>
    /// The values are distinct powers of two, so they can be combined and tested with bitwise
    /// operators: CDAMBIENTE_IN | CDAMBIENTE_RR is 5, and (v &amp; CDAMBIENTE_RR) != 0 tests one
    /// flag.
    /// </summary>
    public enum CDAmbienti
    {
        CDAMBIENTE_NESSUNO      = 0x0000000,
        CDAMBIENTE_IN           = 0x0000001,
        CDAMBIENTE_PX           = 0x0000002,
        CDAMBIENTE_RR           = 0x0000004,
        CDAMBIENTE_PS           = 0x0000008,
        CDAMBIENTE_SE           = 0x0000010,
        /// <summary>
        /// Sets the low 28 bits, which include all five single flags.
        /// </summary>
        CDAMBIENTE_TUTTI        = 0x0FFFFFFF                								
    }
    
    /// <summary>
    /// A block definition is a table record that adds a get and a set of its origin. GetOrigin
    /// takes the point as a plain parameter, so it can only write into the caller's instance.
    /// </summary>
    public interface IBlockIDMgd : ITableRecordIDMgd
    {
        int GetOrigin(Point3DMgd origin);
        int SetOrigin(Point3DMgd origin);
    }

    /// <summary>
    /// Attribute calls pick one attribute by its tag string or move all attributes through one
    /// CADDatoArrayMgd.
    /// </summary>
    public interface IBlockRefIDMgd : IEntityIDMgd
    {
        int AppendAttribute(CADDatoArrayMgd datiMgd);

        int EraseAttribute(string tag);

        int GetAttributes(CADDatoArrayMgd datiMgd);

        int GetAttribute(string tag, CADDatoArrayMgd datiMgd);

        int SetAttributes(CADDatoArrayMgd datiMgd);

        int SetAttribute(string tag, CADDatoArrayMgd datiMgd);

        int GetBlockID(out IBlockIDMgd blockId);

        int Explode();

        int Explode(CADDatoArrayMgd resEnts);
    }

    /// <summary>
    /// IsValid here returns int, while IEntityIDMgd.IsValid returns bool.
    /// </summary>
    public interface IDatabaseMgd
    {
        int IsValid();

        int GetLuprec(ref Int32 luprec);

        int GetVar(string  name, CADDatoArrayMgd var);

        int SetVar(string  name, CADDatoArrayMgd var);        

        /// <summary>
        /// Out and ref arguments must match the parameter type exactly, so the type of the caller's
        /// variable picks the overload. The IBlockRefIDMgd overload is ref, so its variable must be
        /// assigned before the call, for example to null.
        /// </summary>
        int GetEntityID(out IEntityIDMgd entID, string asciiHandle);

        int GetEntityID(out IPolylineIDMgd entID, string asciiHandle);
        
        int GetEntityID(ref IBlockRefIDMgd entID, string asciiHandle);

        void Libera();

        int SaveAs(string fullFileName);

        int GetFileName(ref string fileName);

        /// <summary>
        /// The new database comes back through the out parameter, not through the status.
        /// </summary>
        int WBlock(
            out IDatabaseMgd outputDbMgd, 
            CADDatoArrayMgd IDsMgd, 
            Point3DMgd basePoint);
        
        int GetOriginalFileName(ref string fileName);

    };
    
    /// <summary>
    /// IsValid and IsNull return bool, while the other calls return an int status. The getters that
    /// take ref need an assigned variable, and GetCopiaAs returns the new entity ID directly
    /// instead of a status.
    /// </summary>
    public interface IEntityIDMgd
    {
        bool IsValid();

        bool IsNull();

        int GetColor(ref int color);

        int GetDato(CADDatoArrayMgd dati);

        int GetLayer(ref string layer);

        int GetLineType(ref string lineType);

        int GetXData(CADDatoArrayMgd xData);

        int SetColor(int color);

        int SetDato(CADDatoArrayMgd dati);

        int SetLayer(string layer);

        int SetLineType(string lineType);

        int SetXData(CADDatoArrayMgd xdata);

        int GetAsciiHandle(ref string asciiHandle);

        int GetBlockIDOwner(out IBlockIDMgd blockId);

        int GetGraphicalType();

        int TransformBy(double[,] matrix);
        
        /// <summary>
        /// This overload of GetXData also takes an application name.
        /// </summary>
        int GetXData(string nomeApp, CADDatoArrayMgd xData);

        int GetGeomExtents(out Point3DMgd bottomLeftBack, out Point3DMgd upperRightFront);

        int Select();

        IEntityIDMgd GetCopiaAs(int newEntityType);

        int GetDictionary(string key, CADDatoArrayMgd dictData);

        int HasDictionary(string key);

        int SetDictionary(string key, CADDatoArrayMgd dictData);
    };

    public interface IEntityUtilsMgd
    {
        /// <summary>
        /// With four arguments and a string second argument, overload resolution picks the next
        /// overload. A literal null as the second argument matches both the string and the
        /// ITableRecordIDMgd overloads, so the call does not compile.
        /// </summary>
        int DrawBlockRef(out IBlockRefIDMgd blockID, string blockDefFilePathName, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID, bool alwaysImport);

        int DrawBlockRef(out IBlockRefIDMgd blockID, string blockDefFilePathName, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID = null);
        
        int DrawBlockRef(out IBlockRefIDMgd blockID, ITableRecordIDMgd blockDefID, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID = null);

        int DrawEntity(out IEntityIDMgd entityID, int entityName, CADDatoArrayMgd datiEntity, ITableRecordIDMgd blockRecordID);

        int DrawEntity(out IEntityIDMgd entityID, int entityName, CADDatoArrayMgd datiEntity);

        int DrawPolyline(out IPolylineIDMgd polylineID, int polylineName, CADDatoArrayMgd datiPolyline, ITableRecordIDMgd blockRecordID = null);

        int EraseEntity(IEntityIDMgd entityID);

        int SelEntity(string message, out IEntityIDMgd entityID, out Point3DMgd selPoint);

        int SelBlockRef(string message, out IBlockRefIDMgd entityID, out Point3DMgd selPoint);

        int SelPolyline(string message, out IPolylineIDMgd entityID, out Point3DMgd selPoint);

        /// <summary>
        /// A call with five arguments chooses this overload, and entityType then defaults to
        /// DIFFERENT_ENT, 10003, the same number as TipoSel.entita_diverse. Here pt1 is a
        /// CADDatoArrayMgd while pt2 is a single point.
        /// </summary>
        int SSGetEntity(CADDatoArrayMgd entityIDArray, string selectionMode, CADDatoArrayMgd pt1, Point3DMgd pt2, CADDatoArrayMgd filter, int entityType = (int)CADEnumMgd.Entity.EntityType.DIFFERENT_ENT);

        int SSGetEntity(CADDatoArrayMgd entityIDArray, string selectionMode, CADDatoArrayMgd pt1, Point3DMgd pt2, CADDatoArrayMgd filter, ITableRecordIDMgd brID) ;

        /// <summary>Selection kinds passed as the last argument of SSGetEntity (values of EntityType).</summary>
        enum TipoSel
        {
            tutte_entita = 10000,
            solo_polilinee = 10001,
            solo_blocchi = 10002,
            entita_diverse = 10003
        }
    };

    /// <summary>
    /// Some calls return their result directly instead of a status: GetCDPath and
    /// GetCurDocFullFileName return strings, GetOggettoAttivo returns an entity ID and
    /// IsCDInizializzato returns a bool.
    /// </summary>
    public interface IGeneralUtilsMgd
    {
        int CreateDatabase(out IDatabaseMgd db); 

        int LockCurDoc(bool locDoc);

        int ReadDbFromFile( out IDatabaseMgd database, string fileName );

        int GetCurDb(out IDatabaseMgd db);

        int GetPoint(Point3DMgd pt, string msg, out Point3DMgd result);

        int GetString(int cronly, string msg, out string result);

        int SetVar(string name, CADDatoArrayMgd varMgd);

        int GetVar(string name, CADDatoArrayMgd varMgd);

        void UpdateDisplay();

        void PostCommand(string message);

        /// <summary>
        /// redraw defaults to 0 when it is left out.
        /// </summary>
        int GrDraw(CADDatoArrayMgd points, int color, int hl, int redraw = 0);

        int Zoom(Point3DMgd bottomLeftBack, Point3DMgd upperRightFront, string zoomType);

        int TextExtentsBox(out Point3DMgd bottomLeft, out Point3DMgd upperRight, string str, string styleName);

        int SetColorDialog(ref int rgb, bool allowMetaColor, int currLayerColor, int tabs);

        int Prompt(string str);

        int GetReal(string msg, ref double result);

        int GetInt(string msg, ref int result);

        int AddLayout(string layoutName);

        int SetCurrentLayout(string layoutName);

        int SendToExecute(string message);

        bool IsCDInizializzato();

        string GetCDPath();
        int GetSym(string name, CADDatoArrayMgd sym);

        int PutSym(string name, CADDatoArrayMgd sym);
        
        string GetCurDocFullFileName();

        int Cd_isA(IEntityIDMgd id);

        int GetAmbienteAttivo();

        IEntityIDMgd GetOggettoAttivo();
    }
    
    /// <summary>
    /// Layer records add their own color and lock getters and setters; the getters write through
    /// ref, so the caller's variable must be assigned first.
    /// </summary>
    public interface ILayerIDMgd : ITableRecordIDMgd
    {
        int GetColor(ref int color);

        int GetIsLocked(ref bool isLocked);

        int SetColor(int color);

        int SetIsLocked(bool isLocked);
    }

    /// <summary>
    /// New solids, meshes and surfaces come back through out parameters, while inputs are entity
    /// IDs or CADDatoArrayMgd arrays.
    /// </summary>
    public interface IModelingUtilsMgd
    {
        int GetFacesFromSolid3d(CADDatoArrayMgd faces, 
            IEntityIDMgd solid3dID,
            double maxNodeSpacingDen,
            double maxSubdivisions);

        int GetFacesFromMesh(CADDatoArrayMgd faces, 
            IEntityIDMgd meshID);


        int CheckInterference(IEntityIDMgd solidID,
            CADDatoArrayMgd otherSolidIDs, 
            CADDatoArrayMgd solidIDInterfereIndexes);

        int ManageInterference(IEntityIDMgd solidID1,
            IEntityIDMgd solidID2,
            int manageInterference );

        int CreateSolid3dFromFaces(
            out IEntityIDMgd solidId,
            CADDatoArrayMgd facesIDs,
            string layer,
            bool createMeshIfFailed);

        /// <summary>
        /// createSolid3dFromMesh defaults to false.
        /// </summary>
        int CreateMeshFromFaces(
            out IEntityIDMgd id,
            CADDatoArrayMgd facesIDs,
            string layer,
            bool createSolid3dFromMesh = false);

        int CreateSurfaceFromFaces(
            out IEntityIDMgd surfId,
            CADDatoArrayMgd facesIDs,
            string layer,
            double thick);

        int AddMaterial(string name,
            string description,
            int res,
            int green,
            int blue,
            double opacity,
            double refraction,
            double reflectivity);

        int GetMaterialData(IEntityIDMgd entId,
            CADDatoArrayMgd materialData);

        /// <summary>
        /// area and volume are ref, so both must be assigned before the call.
        /// </summary>
        int GetQuantities(IEntityIDMgd entId,
            ref double area,
            ref double volume);

        int CreateSolid3dFromSectionAndPath(
            out IEntityIDMgd solidId,
            CADDatoArrayMgd section,
            CADDatoArrayMgd holes, 
            CADDatoArrayMgd path,
            string layer);

        int CreateLoftedSolid3d(
            out IEntityIDMgd solidID,
            CADDatoArrayMgd sectionsID,
            IEntityIDMgd pathID,
            CADDatoArrayMgd LoftOptions,
            string layer);

        int CreateBoxOrSphere(out IEntityIDMgd solidID,
            double xDim, double yDim, double zDim,
            double xCen, double yCen, double zCen,
            string layer);

        /// <summary>
        /// meshId is ref, so it must be assigned before the call.
        /// </summary>
        int SurfaceToMesh(IEntityIDMgd surfId,
            ref IEntityIDMgd meshId,
            double maxEdgeLen);
    }
    
    /// <summary>
    /// Vertices are addressed by int index, and each vertex's data moves through a CADDatoArrayMgd.
    /// </summary>
    public interface IPolylineIDMgd : IEntityIDMgd
    {
        int AppendVertex(CADDatoArrayMgd dati);

        int EraseVertex(int index);

        int GetVertex(int vertexIndex, CADDatoArrayMgd dati);

        int GetVertexes(CADDatoArrayMgd dati);

        int InsertVertex(int index, CADDatoArrayMgd dati);

        int SetVertex(int vertexIndex, CADDatoArrayMgd dati);

        int SetVertexes(CADDatoArrayMgd dati);

        int GetVertexesWCS(CADDatoArrayMgd dati);
    };

    public interface ITableRecordIDMgd
    {
        int IsValid();

        int GetDato(CADDatoArrayMgd dati);

        int SetDato(CADDatoArrayMgd dati);
    }    

    /// <summary>
    /// The database argument defaults to null in the layer calls and in AddTableRecord, while
    /// FindTableRecord and FindTableRecordsByNamePrefix must be given it. tableType is a plain int,
    /// so an enum value passed to it needs an explicit cast.
    /// </summary>
    public interface ITableUtilsMgd
    {        
        int AddLayer(out ILayerIDMgd layerID, string layerName, CADDatoArrayMgd dati = null, IDatabaseMgd databaseID = null);

        int AddTableRecord(out ITableRecordIDMgd tableRecord, int tableType , string name, CADDatoArrayMgd dati, IDatabaseMgd databaseID = null);

        int EraseTableRecord(ITableRecordIDMgd tableRecordID);

        int FindLayerByName(out ILayerIDMgd layerID, string layerName, IDatabaseMgd databaseID = null);

        int FindLayerNamesByNamePrefix(string layerPrefix, CADDatoArrayMgd layerNameArray , IDatabaseMgd databaseID = null);

        int FindTableRecord(out ITableRecordIDMgd tableRecordID, int tableType, string tableRecordName, IDatabaseMgd databaseID);

        int FindTableRecordsByNamePrefix(CADDatoArrayMgd tableRecordNames, int tableType, string tableRecordNamePrefix, IDatabaseMgd database);
        
        int Insert(out IBlockIDMgd blockId, string blockName, IDatabaseMgd dbSource, IDatabaseMgd dbDestination, bool preserveSourceDatabase);

        int Insert(out IBlockIDMgd blockId, string sourceBlockName, string destinationBlockName, IDatabaseMgd dbSource, IDatabaseMgd dbDestination, bool preserveSourceDatabase);

        /// <summary>Results of the table calls: kOk is the success code (CADRESULT.CD_OK).</summary>
        enum ErrorTable
        {
            /// <summary>
            /// kNotOk is 0, the default value of an int status that has not been set.
            /// </summary>
            kNotOk = 0,
            kOk = 1
        }
    };

    /// <summary>
    /// This and ITextStyleIDMgd add no members to ITableRecordIDMgd, so they only tell the record
    /// kind apart by type.
    /// </summary>
    public interface ILineTypeIDMgd : ITableRecordIDMgd
    {
    }

    public interface ITextStyleIDMgd : ITableRecordIDMgd
    {
    }
}
