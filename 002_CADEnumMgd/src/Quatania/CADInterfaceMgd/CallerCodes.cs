using System;

namespace Quatania.CADInterfaceMgd
{
    // The key and type codes the callers name. Each value is the code of CADEnumMgd (DXF group codes, product codes
    // from 10000) that the CAD layer reads, so every name below reaches the same data as the literal numbers.

    /// <summary>Return codes: CD_OK (1) success, CD_KO (0) failure or nothing found.</summary>
    public enum CADRESULT
    {
        CD_KO = 0,
        CD_OK = 1
    }

    /// <summary>Data keys (010).</summary>
    public enum CADDATOTYPE
    {
        CADDATO_STARTFILTER_AND = -4,
        CADDATO_STARTFILTER_OR = -4,
        CADDATO_ENDFILTER_AND = -4,
        CADDATO_ENDFILTER_OR = -4,
        CADDATO_BLOCKRECORD_NAME = 2,
        CADDATO_LINETYPE = 6,
        CADDATO_LAYERNAME = 8,
        CADDATO_POINT1 = 10,
        CADDATO_VERTEXES = 10,
        CADDATO_POINT2 = 11,
        CADDATO_POINT3 = 12,
        CADDATO_POINT4 = 13,
        CADDATO_WIDTH_INITIAL = 40,
        CADDATO_WIDTH_END = 41,
        CADDATO_SCALE = 41,
        CADDATO_LENGTH = 44,
        CADDATO_ROTATION = 50,
        CADDATO_VISIBLE = 60,
        CADDATO_COLOR = 62,
        CADDATO_LINEWEIGHT = 370,
        CADDATO_XDATA_STRING = 1000,
        CADDATO_XDATA_REGAPPNAME = 1001,
        CADDATO_XDATALIST_BEGIN = 1002,
        CADDATO_XDATALIST_END = 1002,
        CADDATO_XDATA_DOUBLE = 1040,
        CADDATO_XDATA_INTEGER32 = 1071,
        CADDATO_PARENT_NAME = 5020,
        CADDATO_RESERVEDCOLOR = 10200,
        CADDATO_COLOR_RED = 10201,
        CADDATO_COLOR_GREEN = 10202,
        CADDATO_COLOR_BLUE = 10203,
        CADDATO_ISFROZEN = 10208,
        CADDATO_ISOFF = 10209,
        CADDATO_MTEXT_CONTENTUNFORMATTED_MGD = 10500
    }

    /// <summary>Entity type codes (GetGraphicalType, DrawEntity/DrawPolyline, SSGetEntity's last argument).</summary>
    public enum GRAPHIC_ENTITY_TYPE
    {
        TYPE_POLYLINE = 10022,
        TYPE_3DFACE = 10024,
        TYPE_SOLID = 10026,
        TYPE_POINT = 10029,
        TYPE_BLOCKREF = 10032,
        TYPE_IMAGE = 10033,
        TYPE_MTEXT = 10034,
        TYPE_3DSOLID = 10042,
        TYPE_3DSURFACE = 10045,
        TYPE_INFINITE_LINE = 10046,
        TYPE_3DBLOCKREF = 10047
    }

    /// <summary>Group codes as constants (010).</summary>
    public static class GroupCodeMgd
    {
        public const int RTENAME_TYPE = -4;
        public const int DXF_XDATA_APPNAME = 1001;
    }

    /// <summary>Data keys of 011.</summary>
    public class CADDatoMgd
    {
        public enum CADDATOMGD_RBTYPES
        {
            RBTYPES_XDATA = -3,
            RBTYPES_ATTVALUE = 1,
            RBTYPES_ATTNAME = 2,
            RBTYPES_ATTINSP = 10
        }

        public enum CADDATOMGD_2DPOINTDATATYPES
        {
            CADDATOMGD_INSPOINT = 10
        }
    }

    /// <summary>Prompt results and selection kinds of 011: GET_ARG_OK is the RTNORM a prompt gives on an answer;
    /// GATE|LOCK is the id kind SSGetEntity takes for block references (10002).</summary>
    public class CADGUGET
    {
        public enum CADGetArg
        {
            GET_ARG_OK = 5100,
            GET_ARG_GATE = 10000,
            GET_ARG_LOCK = 2
        }
    }

    /// <summary>Group codes and entity types of 028, as int constants.</summary>
    public static class CADLowDef
    {
        public static class GROUP_COD
        {
            public const int EXT_DATA = 1000;
            public const int X = 10;
            public const int INSERT = 10;
            public const int END_POINT = 11;
            public const int Z = 30;
            public const int RADIUS = 40;
            public const int BULGE = 42;
            public const int START_ANGLE = 50;
            public const int END_ANGLE = 51;
            public const int EXT_DATA_APP = 1001;
            public const int EXT_DATA_LIST = -3;
            public const int VERSION = 1070;
            public const int CLOSED_FLAG = 10204;
        }

        public static class ACAD_ENTITY
        {
            public const int ALL_ENTITY = 10003;
            public const int LINE = 10020;
            public const int LWPOLYLINE = 10021;
            public const int POLYLINE = 10022;
            public const int POLYLINE3D = 10023;
            public const int ARC = 10027;
            public const int CIRCLE = 10028;
            public const int INSERT = 10032;
            public const int BLOCKREFERENCE = 10032;
        }
    }

    /// <summary>Group codes of 039. LAYER_NAME is what 039 reads after VERTEX_3D as a plan section line's second point
    /// (and an entity without it as a section drawn from the viewer): a line's end point.</summary>
    public enum CADGroupCodesMgd
    {
        MODEL_GEOM = -3,
        LAYER_NAME = 11,
        VERTEX_3D = 10,
        EXTENDED_NAME = 1001,
        LAYER_SECTION = 1071
    }

    public partial class CADDatoArrayMgd
    {
        /// <summary>Data keys of 010 (DXF group codes).</summary>
        public enum DatoType
        {
            TESTO = 1,
            BLOCK_NAME = 2,
            STILETESTO = 7,
            LAYER = 8,
            NOME_LAYER = 8,
            CENTR_ARC = 10,
            VERTICI = 10,
            ALTEZZ0 = 40,
            ASPEETO = 41,
            ROT_ANGLE = 50,
            COLORE = 62,
            NAME_STRING = 1000,
            REGAPP = 1001,
            REALE = 1040,
            DXFNAME_CODE = 5020
        }

        /// <summary>Selection size: SSGetEntity takes every entity found, each with the id kind that fits it.</summary>
        public enum MaxNum
        {
            LARGE = 100000
        }

        public int Count => GetCount();
    }
}
