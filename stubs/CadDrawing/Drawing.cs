// Stand-in for the CAD program's drawing database (model space, symbol tables, dictionaries, system variables).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quatania.GenericDatoMgd;

namespace CadDrawing
{
    public sealed partial class Drawing
    {
        public const string LayerTable = "LAYER";
        public const string LinetypeTable = "LTYPE";
        public const string StyleTable = "STYLE";
        public const string BlockTable = "BLOCK_RECORD";
        public const string AppTable = "APPID";
        public const string DimStyleTable = "DIMSTYLE";
        public static readonly string[] TableNames = { LayerTable, LinetypeTable, StyleTable, BlockTable, AppTable, DimStyleTable };

        private static Drawing _current;

        /// <summary>The drawing the CAD program has open; never null (a new empty drawing by default).</summary>
        public static Drawing Current
        {
            get => _current ?? (_current = new Drawing());
            set => _current = value;
        }

        /// <summary>The file the drawing was read from or saved to; null for a new drawing.</summary>
        public string FileName;

        /// <summary>Model-space entities in drawing order.</summary>
        public readonly List<Entity> Entities = new List<Entity>();
        public readonly Dictionary<string, List<TableRecord>> Tables = new Dictionary<string, List<TableRecord>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The named object dictionary: key -> data.</summary>
        public readonly Dictionary<string, List<Item>> Dictionaries = new Dictionary<string, List<Item>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>System variables by name (value: int, double, string or Point3DMgd).</summary>
        public readonly Dictionary<string, object> Vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, Entity> _byHandle = new Dictionary<string, Entity>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, TableRecord> _recordsByHandle = new Dictionary<string, TableRecord>(StringComparer.OrdinalIgnoreCase);
        private long _nextHandle = 0x100;

        public Drawing()
        {
            foreach (string t in TableNames) Tables[t] = new List<TableRecord>();
            TableRecord layer0 = AddRecord(LayerTable, "0");
            layer0.Data.Set(62, 7);
            layer0.Data.Set(6, "CONTINUOUS");
            foreach (string lt in new[] { "BYBLOCK", "BYLAYER", "CONTINUOUS" }) AddRecord(LinetypeTable, lt);
            AddRecord(StyleTable, "STANDARD").Data.Set(40, 0.0);
            AddRecord(AppTable, "ACAD");
            AddRecord(DimStyleTable, "STANDARD");
            // A new drawing here holds only these system variables, so GetVar gives null for every
            // other name, whereas the CAD program defines hundreds of variables in every drawing.
            foreach (var v in new (string, object)[] { ("CLAYER", "0"), ("CMDECHO", 1), ("FILEDIA", 1), ("OSMODE", 0), ("BLIPMODE", 0),
                ("DIMZIN", 0), ("LIMCHECK", 0), ("LUPREC", 4), ("QPMODE", -1), ("VIEWDIR", new Point3DMgd(0, 0, 1)),
                ("TEXTSTYLE", "STANDARD"), ("CECOLOR", "BYLAYER"), ("CELTYPE", "BYLAYER"), ("INSUNITS", 6) })
            {
                Vars[v.Item1] = v.Item2;
            }
        }

        // ---- handles ----

        private string NewHandle() => (_nextHandle++).ToString("X");

        private void TakeHandle(string handle)
        {
            if (long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long h) && h >= _nextHandle) _nextHandle = h + 1;
        }

        internal void Register(Entity e, string handle = null)
        {
            e.Drawing = this;
            e.Handle = handle ?? NewHandle();
            TakeHandle(e.Handle);
            _byHandle[e.Handle] = e;
            foreach (var a in e.Attributes)
            {
                a.Parent = e;
                if (a.Drawing != this) Register(a);
            }
        }

        /// <summary>The live entity with this handle (model space, blocks and attributes), or null.</summary>
        public Entity GetEntity(string handle) =>
            handle != null && _byHandle.TryGetValue(handle.Trim(), out Entity e) && !e.Erased ? e : null;

        public TableRecord GetRecordByHandle(string handle) =>
            handle != null && _recordsByHandle.TryGetValue(handle.Trim(), out TableRecord r) && !r.Erased ? r : null;

        /// <summary>Every live entity with a handle, attributes and block contents included.</summary>
        public IEnumerable<Entity> AllEntities => _byHandle.Values.Where(e => !e.Erased);

        // ---- entities ----

        /// <summary>Adds an entity to model space, or to the block definition given; it gets a new handle.
        /// A missing layer is created, as the CAD program does.</summary>
        public Entity Add(Entity e, TableRecord block = null)
        {
            Register(e);
            if (block != null && !block.Erased)
            {
                e.Block = block;
                block.Entities.Add(e);
            }
            else
            {
                Entities.Add(e);
            }
            string layer = e.Layer;
            if (e.Data.Find(8) == null) e.Layer = layer = GetVar("CLAYER") as string ?? "0";
            if (GetRecord(LayerTable, layer) == null) AddRecord(LayerTable, layer).Data.Set(62, 7);
            return e;
        }

        /// <summary>
        /// Nothing in this class clears Erased once it is set, so an erased entity cannot be
        /// restored here, whereas the CAD program keeps erased objects in the database and entdel
        /// can bring them back.
        /// </summary>
        public bool Erase(Entity e)
        {
            if (e == null || e.Erased) return false;
            e.Erased = true;
            if (e.Parent != null) e.Parent.Attributes.Remove(e);
            else if (e.Block != null) e.Block.Entities.Remove(e);
            else Entities.Remove(e);
            foreach (var a in e.Attributes) a.Erased = true;
            return true;
        }

        /// <summary>Copies an entity (data, xdata, vertices, attributes) into this drawing.</summary>
        public Entity Clone(Entity src, TableRecord block = null)
        {
            var e = new Entity(src.Type)
            {
                Data = Item.Copy(src.Data),
                Vertices = src.Vertices.Select(v => new Vertex(new Point3DMgd(v.Point.x, v.Point.y, v.Point.z), v.Bulge, v.StartWidth, v.EndWidth) { Data = Item.Copy(v.Data) }).ToList()
            };
            foreach (var kv in src.XData) e.XData.Add(new KeyValuePair<string, List<Item>>(kv.Key, Item.Copy(kv.Value)));
            foreach (var kv in src.Dictionaries) e.Dictionaries[kv.Key] = Item.Copy(kv.Value);
            Add(e, block);
            foreach (var a in src.Attributes) e.AddAttribute(a.Data.Get(2) as string, a.Data.Get(1) as string, a.Data);
            return e;
        }

        /// <summary>Creates the block's attributes from its attribute definitions (ATTDEF: tag 2, default 1, prompt 3).</summary>
        public void AddAttributesFromDefinition(Entity insert)
        {
            TableRecord block = GetRecord(BlockTable, insert.BlockName);
            if (block == null) return;
            foreach (Entity def in block.Entities.Where(d => d.Type == "ATTDEF"))
            {
                string tag = def.Data.Get(2) as string;
                if (insert.GetAttribute(tag) != null) continue;
                Entity a = insert.AddAttribute(tag, def.Data.Get(1) as string ?? "", def.Data.Where(i => i.Code != 3 && i.Code != 70));
                if (def.Data.Get(70) is object f) a.Data.Set(70, f);
                Transform(a, InsertMatrix(insert));
            }
        }

        // ---- tables ----

        public IEnumerable<TableRecord> Records(string table) =>
            Tables.TryGetValue(table, out var list) ? list.Where(r => !r.Erased) : Enumerable.Empty<TableRecord>();

        public TableRecord GetRecord(string table, string name) =>
            name == null ? null : Records(table).FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Returns the record with this name, creating it when missing.</summary>
        public TableRecord AddRecord(string table, string name)
        {
            TableRecord r = GetRecord(table, name);
            if (r != null) return r;
            r = new TableRecord { Drawing = this, Table = table.ToUpperInvariant(), Name = name, Handle = NewHandle() };
            Tables[table].Add(r);
            _recordsByHandle[r.Handle] = r;
            return r;
        }

        public bool EraseRecord(TableRecord r)
        {
            if (r == null || r.Erased || (r.Table == LayerTable && r.Name == "0")) return false;
            r.Erased = true;
            Tables[r.Table].Remove(r);
            return true;
        }

        public void RegApp(string app)
        {
            if (!string.IsNullOrEmpty(app)) AddRecord(AppTable, app);
        }

        // ---- system variables ----

        public object GetVar(string name) => name != null && Vars.TryGetValue(name, out object v) ? v : null;

        /// <summary>
        /// Any name is stored here with any value, and a CLAYER naming a missing layer creates that
        /// layer; the CAD program's setvar rejects unknown or read-only variable names and refuses
        /// a CLAYER that names no existing layer.
        /// </summary>
        public void SetVar(string name, object value)
        {
            Vars[name] = value;
            if (string.Equals(name, "CLAYER", StringComparison.OrdinalIgnoreCase) && value is string l && GetRecord(LayerTable, l) == null)
                AddRecord(LayerTable, l).Data.Set(62, 7);
        }
    }
}
