// Stand-in for the CAD program's drawing database: entities, table records and their data by DXF group code.
using System;
using System.Collections.Generic;
using System.Linq;
using Quatania.GenericDatoMgd;

namespace CadDrawing
{
    /// <summary>One (DXF group code, value) pair. Value: double, int, string, Point3DMgd, List&lt;Item&gt; (nested list),
    /// Entity (a reference to another entity) or null.</summary>
    public sealed class Item
    {
        public int Code;
        public object Value;

        public Item(int code, object value)
        {
            Code = code;
            Value = value;
        }

        public override string ToString() => Code + "=" + Value;

        /// <summary>Copies a list; points and nested lists are copied, entity references are kept.</summary>
        public static List<Item> Copy(IEnumerable<Item> items) => items.Select(i => new Item(i.Code, CopyValue(i.Value))).ToList();

        public static object CopyValue(object v)
        {
            if (v is Point3DMgd p) return new Point3DMgd(p.x, p.y, p.z);
            if (v is List<Item> l) return Copy(l);
            return v;
        }
    }

    /// <summary>A list of items addressed by group code (first match, or the n-th occurrence).</summary>
    public static class Items
    {
        public static Item Find(this List<Item> items, int code, int occurrence = 0)
        {
            foreach (Item i in items)
            {
                if (i.Code == code && occurrence-- == 0) return i;
            }
            return null;
        }

        public static object Get(this List<Item> items, int code, int occurrence = 0) => items.Find(code, occurrence)?.Value;

        /// <summary>Replaces the n-th occurrence of the code, or appends it.</summary>
        public static void Set(this List<Item> items, int code, object value, int occurrence = 0)
        {
            Item i = items.Find(code, occurrence);
            if (i != null) i.Value = value;
            else items.Add(new Item(code, value));
        }

        public static void Remove(this List<Item> items, int code) => items.RemoveAll(i => i.Code == code);
    }

    /// <summary>A polyline vertex.</summary>
    public sealed class Vertex
    {
        public Point3DMgd Point;
        public double Bulge;
        public double StartWidth;
        public double EndWidth;
        /// <summary>The vertex's own data (the vertex entity's extended data of a heavy polyline).</summary>
        public List<Item> Data = new List<Item>();

        public Vertex(Point3DMgd point, double bulge = 0, double startWidth = 0, double endWidth = 0)
        {
            Point = point;
            Bulge = bulge;
            StartWidth = startWidth;
            EndWidth = endWidth;
        }
    }

    /// <summary>A drawing entity. Type is the DXF name (LINE, LWPOLYLINE, POLYLINE, INSERT, ATTRIB, TEXT, 3DSOLID, ...).
    /// Layer (8), colour (62), linetype (6) and every other property are held in Data by group code.</summary>
    public sealed class Entity
    {
        public Drawing Drawing { get; internal set; }
        public string Handle { get; internal set; }
        public string Type;
        public List<Item> Data = new List<Item>();
        /// <summary>Extended data by application name, in the order the applications were added.</summary>
        public List<KeyValuePair<string, List<Item>>> XData = new List<KeyValuePair<string, List<Item>>>();
        public List<Vertex> Vertices = new List<Vertex>();
        /// <summary>Attributes (ATTRIB entities) of a block reference.</summary>
        public List<Entity> Attributes = new List<Entity>();
        /// <summary>Extension dictionary: key -> data.</summary>
        public Dictionary<string, List<Item>> Dictionaries = new Dictionary<string, List<Item>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The block definition holding the entity; null for model space.</summary>
        public TableRecord Block { get; internal set; }
        /// <summary>The block reference an attribute belongs to.</summary>
        public Entity Parent { get; internal set; }
        public bool Erased { get; internal set; }

        public Entity(string type)
        {
            Type = type;
        }

        public string Layer
        {
            get => Data.Get(8) as string ?? "0";
            set => Data.Set(8, value);
        }

        /// <summary>ACI colour; 256 = by layer (the default), 0 = by block.</summary>
        public int Color
        {
            get => Data.Get(62) is object c ? Convert.ToInt32(c) : 256;
            set => Data.Set(62, value);
        }

        public string Linetype
        {
            get => Data.Get(6) as string ?? "BYLAYER";
            set => Data.Set(6, value);
        }

        /// <summary>The block name of an INSERT (code 2).</summary>
        public string BlockName => Data.Get(2) as string;

        public List<Item> GetXData(string app)
        {
            foreach (var kv in XData)
            {
                if (string.Equals(kv.Key, app, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            }
            return null;
        }

        /// <summary>Replaces the application's xdata; null or an empty list removes it. The application is registered.</summary>
        public void SetXData(string app, List<Item> items)
        {
            int i = XData.FindIndex(kv => string.Equals(kv.Key, app, StringComparison.OrdinalIgnoreCase));
            if (items == null || items.Count == 0)
            {
                if (i >= 0) XData.RemoveAt(i);
                return;
            }
            if (i >= 0) XData[i] = new KeyValuePair<string, List<Item>>(XData[i].Key, items);
            else XData.Add(new KeyValuePair<string, List<Item>>(app, items));
            Drawing?.RegApp(app);
        }

        public Entity GetAttribute(string tag) =>
            Attributes.FirstOrDefault(a => string.Equals(a.Data.Get(2) as string, tag, StringComparison.OrdinalIgnoreCase));

        /// <summary>Adds an attribute (an ATTRIB entity) to this block reference: the data given (an attribute
        /// definition's), on its layer, or on the reference's layer when that is "0" or not given.</summary>
        public Entity AddAttribute(string tag, string value, IEnumerable<Item> data = null)
        {
            var a = new Entity("ATTRIB");
            if (data != null) a.Data.AddRange(Item.Copy(data.Where(i => i.Code != 1 && i.Code != 2)));
            if (!(a.Data.Get(8) is string l) || l == "0") a.Layer = Layer;
            a.Data.Set(2, tag);
            a.Data.Set(1, value ?? "");
            a.Parent = this;
            Attributes.Add(a);
            Drawing?.Register(a);
            return a;
        }

        public override string ToString() => Type + " " + Handle;
    }

    /// <summary>A symbol table record (layer, linetype, text style, block, regapp, dimstyle). Name is code 2;
    /// other properties are held in Data by group code. A block record also holds its entities.</summary>
    public sealed class TableRecord
    {
        public Drawing Drawing { get; internal set; }
        public string Table { get; internal set; }
        public string Name;
        public string Handle { get; internal set; }
        public List<Item> Data = new List<Item>();
        public List<Entity> Entities = new List<Entity>();
        public bool Erased { get; internal set; }

        public override string ToString() => Table + " " + Name;
    }
}
