// The native CAD layer's glue, kept in managed code: each "native pointer" of the wrappers is a GCHandle to the
// object of the drawing database (stubs/CadDrawing) that it stands for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Treats the point as three consecutive doubles and writes x, y and z into slots 0, 1 and 2,
    /// so the point's memory must hold at least three doubles.
    /// </summary>
    internal static void SetCoordinates(Dii_GePoint3d* p, double x, double y, double z)
    {
        double* d = (double*)p;
        d[0] = x;
        d[1] = y;
        d[2] = z;
    }

    /// <summary>
    /// Returns the address of the idx-th double of the point with no range check, so callers keep
    /// idx within 0 to 2 (x, y, z).
    /// </summary>
    internal static double* Coordinate(Dii_GePoint3d* p, uint idx) => (double*)p + idx;

    /// <summary>
    /// Frees the GCHandle that stands for the drawing; the Drawing object stays alive while
    /// anything else references it.
    /// </summary>
    internal static void DestroyDatabase(DiiDatabase* p) => Quatania.CADUtilsMgd.Native.Free(p);

    /// <summary>
    /// Frees only this id's handle; the entity it pointed at stays in its drawing.
    /// </summary>
    internal static void DestroyEntityID(DiiEntityID* p) => Quatania.CADUtilsMgd.Native.Free(p);

    internal static void DestroyTableRecordID(DiiTableRecordID* p) => Quatania.CADUtilsMgd.Native.Free(p);

    internal static void DestroyDatoArray(CADDatoArray* p) => Quatania.CADUtilsMgd.Native.Free(p);
}

namespace Quatania.CADUtilsMgd
{
    /// <summary>The CAD layer's services: each pointer stands for the service on the current drawing.</summary>
    internal static unsafe class NativeModule
    {
        /// <summary>
        /// Each call allocates a new handle to the service's name string, so two calls give two
        /// different pointers for the same service, and each must be freed on its own.
        /// </summary>
        internal static IEntityUtils* GetEntUtils() => (IEntityUtils*)Native.Alloc("EntityUtils");
        internal static ITableUtils* GetTableUtils() => (ITableUtils*)Native.Alloc("TableUtils");
        internal static IGeneralUtils* GetGenUtils() => (IGeneralUtils*)Native.Alloc("GeneralUtils");
        internal static IModelingUtils* GetModelingUtils() => (IModelingUtils*)Native.Alloc("ModelingUtils");
    }

    internal static unsafe class Native
    {
        /// <summary>
        /// A null object maps to a null pointer; anything else gets a normal (strong) GCHandle that
        /// keeps the object alive until Free is called on that pointer.
        /// </summary>
        public static void* Alloc(object o) => o == null ? null : (void*)GCHandle.ToIntPtr(GCHandle.Alloc(o));

        /// <summary>
        /// Null maps back to null, so a wrapper whose pointer was freed and cleared reads as having
        /// no target.
        /// </summary>
        public static object Target(void* p) => p == null ? null : GCHandle.FromIntPtr((IntPtr)p).Target;

        public static void Free(void* p)
        {
            // A null pointer is ignored, so freeing an already cleared wrapper does nothing.
            if (p != null) GCHandle.FromIntPtr((IntPtr)p).Free();
        }
    }

    /// <summary>Conversions between the interface's value arrays and the drawing database's items, and the id kinds.</summary>
    internal static class Cv
    {
        /// <summary>
        /// Status codes returned by the wrappers' methods; OK is 1 and KO 0, and callers test these
        /// values.
        /// </summary>
        public const int OK = 1, KO = 0, CANCEL = -1, RTNORM = 5100, RTNONE = 5000;
        /// <summary>
        /// Id kinds accepted by Id; any other value, such as the 0 passed by Set, lets Id pick the
        /// kind from the entity.
        /// </summary>
        public const int ENT = 10000, POLYLINE = 10001, BLOCKREF = 10002;

        /// <summary>
        /// Falls back to the current drawing when the wrapper is null, is not a DatabaseMgd, or its
        /// handle no longer targets a Drawing.
        /// </summary>
        public static Drawing Db(IDatabaseMgd db) => (db as DatabaseMgd)?.Drawing ?? Drawing.Current;

        public static List<Item> ToItems(CADDatoArrayMgd a)
        {
            var list = new List<Item>();
            if (a == null) return list;
            // Each entry's Tipo becomes the item's code, and nested arrays turn into nested
            // List<Item> through ToValue, which calls back into this method.
            for (int i = 0; i < a.GetCount(); i++) list.Add(new Item(a[i].Tipo, ToValue(a[i])));
            return list;
        }

        public static object ToValue(CADDatoArrayMgd.CADDato d)
        {
            switch ((CADDatoArrayMgd.TipoFisico)d.TipoFisico)
            {
                case CADDatoArrayMgd.TipoFisico.REALE: return d.GetDouble();
                case CADDatoArrayMgd.TipoFisico.INTERO: return d.GetIntero();
                case CADDatoArrayMgd.TipoFisico.STRINGA: return d.GetStringa();
                // The point is copied so that the item does not share its point with the array
                // entry.
                case CADDatoArrayMgd.TipoFisico.PUNTO: return Item.CopyValue(d.GetPunto());
                case CADDatoArrayMgd.TipoFisico.ARRAY: return ToItems(d.GetArray());
                // Only EntityIDMgd wrappers are turned into entities; any other id object gives
                // null.
                case CADDatoArrayMgd.TipoFisico.ENTITYID: return (d.GetEntityID() as EntityIDMgd)?.Ent;
                default: return null;
            }
        }

        public static CADDatoArrayMgd ToArray(IEnumerable<Item> items)
        {
            var a = new CADDatoArrayMgd();
            foreach (Item i in items)
            {
                // Add appends an entry with the item's code, and Set then fills that last entry,
                // so the array keeps the items' order.
                a.Add(i.Code);
                Set(a[a.GetCount() - 1], i.Value);
            }
            return a;
        }

        /// <summary>Writes a database value into an entry in place.</summary>
        public static void Set(CADDatoArrayMgd.CADDato d, object v)
        {
            switch (v)
            {
                // A null value leaves the entry exactly as Add created it.
                case null: break;
                case double x: d.Set(x); break;
                case int x: d.Set(x); break;
                // Booleans are stored as integers, for example true as 1 and false as 0.
                case bool x: d.Set(x ? 1 : 0); break;
                case string x: d.Set(x); break;
                case Point3DMgd p: d.Set((Point3DMgd)Item.CopyValue(p)); break;
                case List<Item> l: d.Set(ToArray(l)); break;
                // Passing kind 0 lets Id choose the wrapper that fits the entity, so a polyline is
                // stored as a PolylineIDMgd.
                case Entity e: d.Set(Id(e, 0)); break;
                // Any other type is written as its string form.
                default: d.Set(Convert.ToString(v)); break;
            }
        }

        public static bool IsPolyline(Entity e) => e.Type == "LWPOLYLINE" || e.Type == "POLYLINE";

        /// <summary>An id of the kind asked: 10000 plain, 10001 polyline, 10002 block reference (null when the entity is
        /// of another kind); any other value gives each entity the kind that fits it.</summary>
        public static unsafe IEntityIDMgd Id(Entity e, int kind)
        {
            if (e == null) return null;
            // Example: a LWPOLYLINE asked as POLYLINE gives a PolylineIDMgd, while the same entity
            // asked as BLOCKREF gives null; every id returned holds a new handle.
            if (kind == POLYLINE) return IsPolyline(e) ? new PolylineIDMgd((IPolylineID*)Native.Alloc(e)) : null;
            if (kind == BLOCKREF) return e.Type == "INSERT" ? new BlockRefIDMgd((IBlockRefID*)Native.Alloc(e)) : null;
            if (kind == ENT) return new EntityIDMgd((IEntityID*)Native.Alloc(e));
            // The kind is picked with POLYLINE tested before INSERT, and the method recurses once
            // with that kind.
            return Id(e, IsPolyline(e) ? POLYLINE : e.Type == "INSERT" ? BLOCKREF : ENT);
        }

        public static unsafe ITableRecordIDMgd RecordId(TableRecord r)
        {
            if (r == null) return null;
            var p = (ITableRecordID*)Native.Alloc(r);
            // The wrapper class follows the record's table name; block ids are built empty and
            // given the handle through Attach.
            switch (r.Table)
            {
                case Drawing.LayerTable: return new LayerIDMgd((ILayerID*)p);
                case Drawing.LinetypeTable: return new LineTypeIDMgd((ILineTypeID*)p);
                case Drawing.StyleTable: return new TextStyleIDMgd((ITextStyleID*)p);
                case Drawing.BlockTable:
                    var b = new BlockIDMgd();
                    b.Attach(p);
                    return b;
                default: return new TableRecordIDMgd(p);
            }
        }

        public static string TableName(int type)
        {
            // Only codes 10051 to 10056 name a table; callers treat null as failure.
            switch (type)
            {
                case 10051: return Drawing.LayerTable;
                case 10052: return Drawing.LinetypeTable;
                case 10053: return Drawing.BlockTable;
                case 10054: return Drawing.StyleTable;
                case 10055: return Drawing.AppTable;
                case 10056: return Drawing.DimStyleTable;
                default: return null;
            }
        }

        /// <summary>GraphicType codes (CADEnumMgd.Entity.GraphicType) and the DXF names of the entities they make.</summary>
        public static readonly (int Code, string Name)[] Types =
        {
            (10020, "LINE"), (10021, "LWPOLYLINE"), (10022, "POLYLINE"), (10023, "POLYLINE"), (10024, "3DFACE"), (10025, "TEXT"),
            (10026, "SOLID"), (10027, "ARC"), (10028, "CIRCLE"), (10029, "POINT"), (10030, "ELLIPSE"), (10031, "ATTDEF"),
            (10032, "INSERT"), (10033, "IMAGE"), (10034, "MTEXT"), (10035, "HATCH"), (10036, "DIMENSION"), (10037, "DIMENSION"),
            (10038, "LEADER"), (10039, "MULTILEADER"), (10040, "WIPEOUT"), (10041, "ATTRIB"), (10042, "3DSOLID"),
            (10043, "POLYLINE"), (10044, "MESH"), (10045, "SURFACE"), (10046, "XLINE")
        };

        /// <summary>
        /// An unknown code gives the default tuple, so the result is null.
        /// </summary>
        public static string TypeName(int code) => Types.FirstOrDefault(t => t.Code == code).Name;

        public static int TypeCode(Entity e)
        {
            // Group 70 flags are read as an integer, with 0 when the entity has none.
            int flags = e.Data.Get(70) is object f ? Convert.ToInt32(f) : 0;
            // Bit 64 is tested before bit 8: flags 72 give 10043, flags 8 give 10023 and flags 0
            // give 10022.
            if (e.Type == "POLYLINE") return (flags & 64) != 0 ? 10043 : (flags & 8) != 0 ? 10023 : 10022;
            // Only (flags & 7) == 2 gives 10036; for example, flags 0 or 6 give 10037.
            if (e.Type == "DIMENSION") return (flags & 7) == 2 ? 10036 : 10037;
            // An unknown type name gives the default tuple, so the code is 0.
            return Types.FirstOrDefault(t => t.Name == e.Type).Code;
        }

        /// <summary>ACI colours 1-7 as RGB (other indexes: grey).</summary>
        public static int AciToRgb(int aci)
        {
            int[] rgb = { 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF };
            // Example: aci 3 reads rgb[2], which is 0x00FF00, while 0 or 8 give 0x808080.
            return aci >= 1 && aci <= 7 ? rgb[aci - 1] : 0x808080;
        }
    }
}
