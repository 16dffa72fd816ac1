// Stand-in for the CAD program's drawing file: the drawing saved and read as plain text.
//
// Format: one record per line, fields separated by TAB; lines starting with '#' are comments.
//   VAR     <name> <kind> <value>             a system variable (one the file does not name keeps a new drawing's value)
//   TABLE   <table> <name> <handle>           a symbol table record (LAYER, LTYPE, STYLE, BLOCK_RECORD, APPID, DIMSTYLE)
//   DICT    <key>                             an entry of the named object dictionary
//   ENTITY  <handle> <type> <owner>           an entity; owner is *MODEL_SPACE or the name of the block that holds it
//   ATTRIB  <handle>                          an attribute of the last ENTITY (a block reference, INSERT)
// followed by the lines of that record:
//   D  <code> <kind> <value>                  data by DXF group code (8 layer, 62 colour, 6 linetype, 10 point ...)
//   X  <app> <code> <kind> <value>            extended data of an application
//   V  <x,y,z> <bulge> <start width> <end width>   a polyline vertex
//   VD <code> <kind> <value>                  data of the last vertex
//   E  <key> <code> <kind> <value>            an entry of the entity's extension dictionary
// kind: R real, I integer, S string, P point "x,y,z", H handle of an entity, N null,
//       A nested list: value = number of items, which follow as lines "- <code> <kind> <value>".
// Strings escape '\' as \\, TAB as \t, line feed as \n, carriage return as \r.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Quatania.GenericDatoMgd;

namespace CadDrawing
{
    public sealed partial class Drawing
    {
        private const string ModelSpace = "*MODEL_SPACE";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public void Save(string path)
        {
            File.WriteAllText(path, ToText(), new UTF8Encoding(false));
            FileName = path;
        }

        public static Drawing Load(string path)
        {
            Drawing d = FromText(File.ReadAllText(path));
            d.FileName = path;
            return d;
        }

        public string ToText()
        {
            var w = new StringBuilder();
            w.Append("# CadDrawing text drawing (format described in stubs/CadDrawing/TextFile.cs)\n");
            foreach (var v in Vars.OrderBy(v => v.Key, StringComparer.OrdinalIgnoreCase))
            {
                var tail = new StringBuilder();
                w.Append("VAR\t").Append(v.Key).Append('\t').Append(Value(v.Value, tail, 1)).Append('\n').Append(tail);
            }
            foreach (string t in Tables.Keys)
            {
                foreach (TableRecord r in Records(t))
                {
                    w.Append("TABLE\t").Append(t).Append('\t').Append(Esc(r.Name)).Append('\t').Append(r.Handle).Append('\n');
                    WriteItems(w, "D", r.Data);
                }
            }
            foreach (var d in Dictionaries)
            {
                w.Append("DICT\t").Append(Esc(d.Key)).Append('\n');
                WriteItems(w, "D", d.Value);
            }
            foreach (TableRecord b in Records(BlockTable))
                foreach (Entity e in b.Entities) WriteEntity(w, e, b.Name);
            foreach (Entity e in Entities) WriteEntity(w, e, ModelSpace);
            return w.ToString();
        }

        private static void WriteEntity(StringBuilder w, Entity e, string owner)
        {
            w.Append("ENTITY\t").Append(e.Handle).Append('\t').Append(e.Type).Append('\t').Append(Esc(owner)).Append('\n');
            WriteBody(w, e);
            foreach (Entity a in e.Attributes)
            {
                w.Append("ATTRIB\t").Append(a.Handle).Append('\n');
                WriteBody(w, a);
            }
        }

        private static void WriteBody(StringBuilder w, Entity e)
        {
            WriteItems(w, "D", e.Data);
            foreach (var x in e.XData) WriteItems(w, "X\t" + Esc(x.Key), x.Value);
            foreach (Vertex v in e.Vertices)
            {
                w.Append("  V\t").Append(Pt(v.Point)).Append('\t').Append(v.Bulge.ToString("R", Inv)).Append('\t')
                 .Append(v.StartWidth.ToString("R", Inv)).Append('\t').Append(v.EndWidth.ToString("R", Inv)).Append('\n');
                WriteItems(w, "VD", v.Data);
            }
            foreach (var d in e.Dictionaries) WriteItems(w, "E\t" + Esc(d.Key), d.Value);
        }

        private static void WriteItems(StringBuilder w, string prefix, List<Item> items)
        {
            foreach (Item i in items)
            {
                var tail = new StringBuilder();
                string v = Value(i.Value, tail, 2);
                w.Append("  ").Append(prefix).Append('\t').Append(i.Code).Append('\t').Append(v).Append('\n').Append(tail);
            }
        }

        /// <summary>"kind TAB value"; nested lists append their item lines to tail.</summary>
        private static string Value(object v, StringBuilder tail, int depth)
        {
            switch (v)
            {
                case null: return "N\t";
                case double d: return "R\t" + d.ToString("R", Inv);
                case int n: return "I\t" + n.ToString(Inv);
                case short n: return "I\t" + n.ToString(Inv);
                case long n: return "I\t" + n.ToString(Inv);
                case bool b: return "I\t" + (b ? 1 : 0);
                case Point3DMgd p: return "P\t" + Pt(p);
                case Entity e: return "H\t" + e.Handle;
                case List<Item> list:
                    foreach (Item i in list)
                    {
                        var sub = new StringBuilder();
                        string s = Value(i.Value, sub, depth + 1);
                        tail.Append(new string(' ', depth * 2)).Append("-\t").Append(i.Code).Append('\t').Append(s).Append('\n').Append(sub);
                    }
                    return "A\t" + list.Count;
                default: return "S\t" + Esc(Convert.ToString(v, Inv));
            }
        }

        private static string Pt(Point3DMgd p) => p.x.ToString("R", Inv) + "," + p.y.ToString("R", Inv) + "," + p.z.ToString("R", Inv);

        private static string Esc(string s) => (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unesc(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>Parses a point "x,y,z" (also "x,y"); null when the text is no point.</summary>
        public static Point3DMgd ParsePoint(string s)
        {
            string[] p = (s ?? "").Split(',');
            if (p.Length < 2 || p.Length > 3) return null;
            var v = new double[3];
            for (int i = 0; i < p.Length; i++)
                if (!double.TryParse(p[i].Trim(), NumberStyles.Float, Inv, out v[i])) return null;
            return new Point3DMgd(v[0], v[1], v[2]);
        }

        private sealed class HandleRef
        {
            public string Handle;
        }

        public static Drawing FromText(string text)
        {
            var d = new Drawing();
            foreach (string t in TableNames) d.Tables[t].Clear();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            List<Item> target = null;
            Entity entity = null, last = null;
            var pendingOwner = new List<KeyValuePair<Entity, string>>();
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.TrimStart(' ').Split('\t');
                switch (f[0])
                {
                    case "VAR":
                        d.Vars[f[1]] = ReadValue(f[2], f[3], lines, ref n);
                        break;
                    case "TABLE":
                        if (!d.Tables.ContainsKey(f[1])) d.Tables[f[1]] = new List<TableRecord>();
                        var r = new TableRecord { Drawing = d, Table = f[1], Name = Unesc(f[2]), Handle = f[3] };
                        d.Tables[f[1]].Add(r);
                        d._recordsByHandle[r.Handle] = r;
                        d.TakeHandle(r.Handle);
                        target = r.Data;
                        entity = null;
                        break;
                    case "DICT":
                        target = d.Dictionaries[Unesc(f[1])] = new List<Item>();
                        entity = null;
                        break;
                    case "ENTITY":
                        entity = last = new Entity(f[2]);
                        d.Register(entity, f[1]);
                        string owner = Unesc(f[3]);
                        TableRecord block = owner == ModelSpace ? null : d.GetRecord(BlockTable, owner);
                        if (block != null) { entity.Block = block; block.Entities.Add(entity); }
                        else d.Entities.Add(entity);
                        target = entity.Data;
                        break;
                    case "ATTRIB":
                        entity = new Entity("ATTRIB") { Parent = last };
                        last.Attributes.Add(entity);
                        d.Register(entity, f[1]);
                        target = entity.Data;
                        break;
                    case "D":
                        target.Add(new Item(int.Parse(f[1], Inv), ReadValue(f[2], f[3], lines, ref n)));
                        break;
                    case "X":
                        List<Item> x = entity.GetXData(Unesc(f[1]));
                        if (x == null) entity.XData.Add(new KeyValuePair<string, List<Item>>(Unesc(f[1]), x = new List<Item>()));
                        x.Add(new Item(int.Parse(f[2], Inv), ReadValue(f[3], f[4], lines, ref n)));
                        break;
                    case "VD":
                        entity.Vertices.Last().Data.Add(new Item(int.Parse(f[1], Inv), ReadValue(f[2], f[3], lines, ref n)));
                        break;
                    case "E":
                        if (!entity.Dictionaries.TryGetValue(Unesc(f[1]), out List<Item> e)) entity.Dictionaries[Unesc(f[1])] = e = new List<Item>();
                        e.Add(new Item(int.Parse(f[2], Inv), ReadValue(f[3], f[4], lines, ref n)));
                        break;
                    case "V":
                        entity.Vertices.Add(new Vertex(ParsePoint(f[1]), double.Parse(f[2], Inv), double.Parse(f[3], Inv), double.Parse(f[4], Inv)));
                        break;
                    default:
                        throw new FormatException("line " + (n + 1) + ": " + line);
                }
            }
            foreach (Entity e in d._byHandle.Values)
            {
                Resolve(d, e.Data);
                foreach (var x in e.XData) Resolve(d, x.Value);
                foreach (var x in e.Dictionaries.Values) Resolve(d, x);
                foreach (var v in e.Vertices) Resolve(d, v.Data);
            }
            foreach (var x in d.Dictionaries.Values) Resolve(d, x);
            return d;
        }

        private static object ReadValue(string kind, string value, string[] lines, ref int n)
        {
            switch (kind)
            {
                case "N": return null;
                case "R": return double.Parse(value, Inv);
                case "I": return int.Parse(value, Inv);
                case "P": return ParsePoint(value);
                case "H": return new HandleRef { Handle = value };
                case "A":
                    int count = int.Parse(value, Inv);
                    var list = new List<Item>();
                    for (int k = 0; k < count; k++)
                    {
                        string[] f = lines[++n].TrimStart(' ').Split('\t');
                        list.Add(new Item(int.Parse(f[1], Inv), ReadValue(f[2], f[3], lines, ref n)));
                    }
                    return list;
                default: return Unesc(value);
            }
        }

        private static void Resolve(Drawing d, List<Item> items)
        {
            foreach (Item i in items)
            {
                if (i.Value is HandleRef h) i.Value = d._byHandle.TryGetValue(h.Handle, out Entity e) ? e : null;
                else if (i.Value is List<Item> l) Resolve(d, l);
            }
        }
    }
}
