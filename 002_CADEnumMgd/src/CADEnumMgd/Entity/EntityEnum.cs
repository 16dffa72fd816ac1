/*
 * Integer keys and kind codes for reading and writing entity data. Each *Data enum lists the keys
 * one entity kind uses, while EntityType and GraphicType give kind codes in ranges of their own. A
 * key is unique only inside its enum, so a number such as 10 or 10213 means different things for
 * different kinds and must be read with the kind it belongs to. Many keys below 10000 are DXF
 * group code numbers, such as 8 for layer, 62 for color index and 10 for a first point, and keys
 * from 10200 up cover data that has no such code.
 */
namespace CADEnumMgd.Entity
{
    /// <summary>
    /// Members after ENT take the next values by implicit numbering: POLYLINE is 10001, BLOCKREF
    /// 10002 and DIFFERENT_ENT 10003, the same numbers as the TipoSel selection kinds.
    /// </summary>
    public enum EntityType
    {
        ENT = 10000,
        POLYLINE,
        BLOCKREF,
        DIFFERENT_ENT
    }
    
    /* 
     * CADInterfaceMgd
     * Tipi dati eledibili per una entià
     */
    public enum EntityData
    { 
        LAYER       =    8   ,
        COLOR_ACI   =    62  ,
        /// <summary>
        /// XDATA is the only negative key in these enums.
        /// </summary>
        XDATA       =   -3   ,
        /// <summary>
        /// COLOR_RGB and its three channel keys, 10201 to 10203, have the same numbers as the RGB
        /// keys in LayerData.
        /// </summary>
        COLOR_RGB   = 10200 ,
        COLOR_RGB_RED   = 10201,
        COLOR_RGB_GREEN = 10202,
        COLOR_RGB_BLUE  = 10203,
        LINETYPE      =  6   ,
        LINETYPE_SCALE= 48   ,
        TRANSPARENCY  = 47
    }

    public enum LineData
    {
        LINE_START_POINT = 10,
        LINE_END_POINT = 11
    }

    public enum ArcData
    {
        ARC_CENTER      = 10,
        ARC_RADIUS      = 40,
        ARC_END_ANGLE   = 51,
        ARC_START_ANGLE = 50
    }

    public enum CircleData{
        CIRCLE_CENTER = 10,
        CIRCLE_RADIUS = 40
    }

    public enum PointData
    {
        POINT_POSITION = 10
    }

    public enum EllipseData
    {
        ELLIPSE_CENTER = 10,
        ELLIPSE_MAJOR_AXIS_POINT = 11,
        ELLIPSE_RADIUS_RATIO = 40,
        ELLIPSE_START_ANGLE = 50,
        ELLIPSE_END_ANGLE = 51,
        ELLIPSE_NORMAL = 210
    }

    public enum TextData
    {
        TEXT_STRING = 1,
        TEXT_POSITION = 10,
        TEXT_HEIGHT = 40,
        TEXT_ROTATION = 50,
        TEXT_WIDTH_FACTOR = 41,
        TEXT_VERTICAL_MODE = 73,
        TEXT_HORIZONTAL_MODE = 72,
        TEXT_ALIGNMENT_POINT = 11,
        TEXT_STYLE = 7,
        TEXT_OBLIQUE = 51
    }

    public enum AttributeData
    {
        ATTRIBUTE_TAG = 2
    }

    public enum AttributeDefinitionData
    {
        ATTRIBUTE_DEFINITION_TAG = 2,
        ATTRIBUTE_DEFINITION_PROMPT = 3,
        ATTRIBUTE_DEFINITION_INVISIBLE = 70
    }

    /// <summary>
    /// Hatch keys mix group-code style numbers for loop geometry with 10210 to 10214 for loop type,
    /// associativity, pattern, scale and angle. The keys 10212 to 10214 recur in RasterImageData
    /// and MTextData with other meanings.
    /// </summary>
    public enum HatchData
    {
        HATCH_LOOP_TYPE = 10210,
        HATCH_LOOP_POL_VERTEX = 10,
        HATCH_LOOP_POL_BULGE = 42,
        HATCH_ASSOCIATIVE = 10211,
        HATCH_LOOP_CIRCARC_CENTER = 11,
        HATCH_LOOP_CIRCARC_RADIUS = 40,
        HATCH_LOOP_CIRCARC_START_ANGLE = 50,
        HATCH_LOOP_CIRCARC_END_ANGLE = 51,
        HATCH_LOOP_LINE_START_POINT = 12,
        HATCH_LOOP_LINE_END_POINT = 13,
        HATCH_PATTERN = 10212,
        HATCH_SCALE = 10213,
        HATCH_ANGLE = 10214
    }

    /// <summary>
    /// The four corner points take keys 10 to 13, the same numbers that FaceData uses for its four
    /// vertices.
    /// </summary>
    public enum SolidData
    {
        SOLID_POINT0    = 10,
        SOLID_POINT1    = 11,
        SOLID_POINT2    = 12,
        SOLID_POINT3    = 13,
        SOLID_NORMAL    = 210,
        SOLID_THICKNESS =  39
    }

    public enum BlockRefData
    {
        BLOCKREF_POSITION = 10,
        BLOCKREF_ROTATION = 50,
        BLOCKREF_SCALE    = 41
    }

    public enum RasterImageData
    {
        RASTER_IMAGE_ORIGIN = 10,
        RASTER_IMAGE_U = 11,
        RASTER_IMAGE_V = 12,
        RASTER_IMAGE_CLIPBOUNDARY = 10212,
        RASTER_IMAGE_FILENAME = 10213,
        RASTER_IMAGE_SCALE = 41,
        RASTER_IMAGE_ROTATION = 50
    }

    /// <summary>
    /// MText keys spread over several ranges: 10213 to 10218 for background, attachment and border
    /// options, 10400 and 10401 for size, 10500 for contents and 10600 for direction.
    /// </summary>
    public enum MTextData
    {
        MTEXT_LOCATION             = 10   ,
        MTEXT_ROTATION             = 50   ,
        MTEXT_DIRECTION            = 10600,
        MTEXT_BACKGROUNDFILL       = 10213,
        MTEXT_WIDTH                = 10400,
        MTEXT_HEIGHT               = 10401,
        MTEXT_BACKGROUNDFILLCOLOR  = 10214,
        MTEXT_CONTENTS             = 10500,
        MTEXT_USEBACKGROUNDCOLOR   = 10215,
        MTEXT_ATTACHMENT           = 10216,
        MTEXT_BACKGROUNDSCALEFACTOR= 10217,
        MTEXT_SHOWBORDERS          = 10218
    }

    /// <summary>
    /// Member order is not numeric order: XLINE2END is 10 while the other points use 11 and 13 to
    /// 16, so these keys must be matched by name and not by position.
    /// </summary>
    public enum TwoLineAngularDimensionData
    {
        TWOLINE_ANGULAR_DIMENSION_ARCPOINT                       = 16,
        TWOLINE_ANGULAR_DIMENSION_XLINE1START                    = 13,
        TWOLINE_ANGULAR_DIMENSION_XLINE1END                      = 14,
        TWOLINE_ANGULAR_DIMENSION_XLINE2START                    = 15,
        TWOLINE_ANGULAR_DIMENSION_XLINE2END                      = 10,
        TWOLINE_ANGULAR_DIMENSION_TEXTPOSITION                   = 11,
        TWOLINE_ANGULAR_DIMENSION_IS_USING_DEFAULT_TEXTPOSITION  = 70
    }

    public enum AlignedDimensionData
    {
        ALIGNED_DIMENSION_DIMLINEPOINT = 10,
        ALIGNED_DIMENSION_XLINE1POINT  = 13,
        ALIGNED_DIMENSION_XLINE2POINT  = 14
    }

    public enum FaceData
    {
        FACE_VERTEX0 = 10,
        FACE_VERTEX1 = 11,
        FACE_VERTEX2 = 12,
        FACE_VERTEX3 = 13
    }

    public enum PolyFaceMeshData
    {
        POLYFACEMESH_VERTICES = 10,
        POLYFACEMESH_FACERECORD = 10703
    }

    /// <summary>
    /// CLOSED is 10204 in all three polyline enums, while AREA 43 and LENGTH 44 appear only in the
    /// 2D and 3D ones.
    /// </summary>
    public enum Polyline2dData
    {
        POLYLINE2D_VERTEX       = 10   ,
        POLYLINE2D_CLOSED       = 10204,
        POLYLINE2D_BULGE        = 42   ,
        POLYLINE2D_NORMAL       = 210  ,
        POLYLINE2D_ELEVATION    = 30   ,
        POLYLINE2D_DEFAULTSTARTWIDTH= 40,
        POLYLINE2D_DEFAULTENDWIDTH= 41   ,
        POLYLINE2D_AREA         = 43   ,
        POLYLINE2D_LENGTH       = 44
    }

    public enum LWPolylineData
    {
        LWPOLYLINE_VERTEX    = 10   ,
        LWPOLYLINE_CLOSED    = 10204,
        LWPOLYLINE_BULGE     = 42   ,
        LWPOLYLINE_NORMAL    = 210  ,
        LWPOLYLINE_ELEVATION = 30
    }

    public enum Polyline3dData
    {
        POLYLINE3D_VERTEX    = 10   ,
        POLYLINE3D_CLOSED    = 10204,
        POLYLINE3D_AREA      = 43   ,
        POLYLINE3D_LENGTH    = 44
    }

    /// <summary>
    /// One code per graphic kind, running without gaps from 10020 to 10045, so the range stays
    /// apart from EntityType (10000 to 10003) and TableType (10050 to 10056).
    /// </summary>
    public enum GraphicType
    {
        LINE = 10020,
        LWPOLYLINE = 10021,
        POLYLINE2D = 10022,
        POLYLINE3D = 10023,
        FACE = 10024,
        TEXT = 10025,
        SOLID = 10026,
        ARC = 10027,
        CIRCLE = 10028,
        POINT = 10029,
        ELLIPSE = 10030,
        ATTRIBUTE_DEFINITION = 10031,
        BLOCK_REF = 10032,
        RASTER_IMAGE = 10033,
        MTEXT = 10034,
        HATCH = 10035,
        TWOLINE_ANGULAR_DIMENSION = 10036,
        ALIGNED_DIMENSION  = 10037,
        LEADER = 10038,
        MLEADER = 10039,
        WIPEOUT = 10040,
        ATTRIBUTE = 10041,
        SOLID3D = 10042,
        POLYFACEMESH = 10043,
        SUBDMESH = 10044,
        SURFACE = 10045
    }

    /// <summary>
    /// LeaderData and MLeaderData share 10 for vertices but use separate plane keys, 10701 and
    /// 10702.
    /// </summary>
    public enum LeaderData
    {
        LEADER_VERTICES = 10,
        LEADER_PLANE  = 10701
    }

    public enum MLeaderData
    {
        MLEADER_VERTICES = 10,
        MLEADER_PLANE  = 10702
    }
}
