// Stand-in for the IFC repository engine of cdifcrepository.arx (013's export and import): one model at a time, written and read as a plain IFC file (ISO 10303-21).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using CadDrawing;
using Quatania.GenericDatoMgd;

namespace Arx
{
    public static class IfcRepository
    {
        /// <summary>The callers' Settings struct, as the C module hands it on by address.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Settings
        {
            public int representationType;
            [MarshalAs(UnmanagedType.I1)] public bool isFull, isCDPunto;
            public double pointThick, polyThick;
            [MarshalAs(UnmanagedType.I1)] public bool isPolyPntSolid;
            [MarshalAs(UnmanagedType.LPWStr)] public string givenName, familyName, organization, ifcVer;
            [MarshalAs(UnmanagedType.I1)] public bool importExistProp, importExistGeom, importNew, alignment_offset, isTraslazione;
            public double X_vect, Y_vect, Z_vect;
            public int import3DRepresentionType, spaceDecomposition;
            [MarshalAs(UnmanagedType.I1)] public bool splitLV_ByLayer;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int TextSettings([MarshalAs(UnmanagedType.LPWStr)] string a, IntPtr s);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int AddElement(int type, [MarshalAs(UnmanagedType.LPWStr)] string value, IntPtr s, [MarshalAs(UnmanagedType.LPWStr)] string space);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int ReadFile([MarshalAs(UnmanagedType.LPWStr)] string file, IntPtr s, ref int count);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int SettingsOnly(IntPtr s);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int IntOnly(int a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int OneText([MarshalAs(UnmanagedType.LPWStr)] string a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int IntBuffer(int i, IntPtr buffer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int IntText(int i, [MarshalAs(UnmanagedType.LPWStr)] string a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int NoArgs();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int TwoCounts(ref int a, ref int b);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int IntThreeTexts(int t, [MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b, [MarshalAs(UnmanagedType.LPWStr)] string c);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int IntSixTexts(int t, [MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b, [MarshalAs(UnmanagedType.LPWStr)] string c, [MarshalAs(UnmanagedType.LPWStr)] string d, [MarshalAs(UnmanagedType.LPWStr)] string e, [MarshalAs(UnmanagedType.LPWStr)] string f);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int ThreeTexts([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b, [MarshalAs(UnmanagedType.LPWStr)] string c);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)] private delegate int FiveTexts([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b, [MarshalAs(UnmanagedType.LPWStr)] string c, [MarshalAs(UnmanagedType.LPWStr)] string d, [MarshalAs(UnmanagedType.LPWStr)] string e);

        [DllImport("cdifcrepository.arx", EntryPoint = "arx_register")] private static extern int RegisterIfc(string name, IntPtr fn);

        private static void Hand(string name, Delegate fn) => StandIns.Hand(RegisterIfc, name, fn);

        /// <summary>Joins the functions of cdifcrepository.arx to the methods below (called with the other .arx stand-ins at start).</summary>
        public static void Register()
        {
            Hand("unmanagedInitIFCModel", new TextSettings((n, s) => InitModel(n, Get(s))));
            Hand("unmanagedAddElementToIFCModel", new AddElement((t, v, s, sp) => AddElementToModel(t, v, Get(s), sp) ? 1 : 0));
            Hand("unmanagedFinalizeIFCModel", new IntOnly(t => { if (model != null) model.System = null; return 1; }));
            Hand("unmanagedWriteIFC", new OneText(f => WriteModel(f) ? 1 : 0));
            Hand("unmanagedFreeModel", new NoArgs(() => { model = null; read = null; return 1; }));
            Hand("unmanagedAddFacility", new IntThreeTexts((t, n, id, k) => Facility(t, n, id, k) ? 1 : 0));
            Hand("unmanagedAddFacilityPart", new IntSixTexts((t, u, p, id, par, n, d) => FacilityPart(t, u, p, id, par, n, d) ? 1 : 0));
            Hand("unmanagedSetInterference", new ThreeTexts((a, b, k) => { model?.Interferences.Add(new[] { a, b, k }); return model != null ? 1 : 0; }));
            Hand("unmanagedAddElementAssembly", new FiveTexts((n, g, k, tr, sp) => { model?.Assemblies.Add(new[] { n, g, k, tr, sp }); return model != null ? 1 : 0; }));
            Hand("unmanagedReadIFC", new ReadFile((string f, IntPtr s, ref int c) => ReadModel(f, out c) ? 1 : 0));
            Hand("unmanagedGetIfcImpElementName", new IntBuffer(GetName));
            Hand("unmanagedRemoveIfcImpElementName", new IntOnly(i => { if (read == null || i < 0 || i >= read.Names.Count) return 0; read.Names.RemoveAt(i); return 1; }));
            Hand("unmanagedSetIfcImpElementName", new IntText((i, n) => { if (read == null || i < 0 || i >= read.Names.Count) return 0; read.Names[i] = n; return 1; }));
            Hand("unmanagedGetIfcElementsCount", new TwoCounts(Counts));
            Hand("unmanagedImportIfcModel", new SettingsOnly(s => ImportModel(Get(s)) ? 1 : 0));
        }

        private static Settings Get(IntPtr s) => Marshal.PtrToStructure<Settings>(s);

        // ---- the model being exported ----

        /// <summary>One IFC product: its class and predefined type, geometry (faces, a line with an optional swept radius,
        /// or a point), the drawing entity it comes from and its data (one property set per xdata application).</summary>
        private sealed class Product
        {
            public string Class, Predefined = "NOTDEFINED", Name = "", ObjectType = "", Handle = "", Layer = "", Space = "", Assembly = "";
            public List<Point3DMgd[]> Faces = new List<Point3DMgd[]>();
            public List<Point3DMgd> Line = new List<Point3DMgd>();
            public double Radius;
            public Point3DMgd Point;
            public List<KeyValuePair<string, List<Item>>> Psets = new List<KeyValuePair<string, List<Item>>>();
            public int Id;
        }

        private sealed class Model
        {
            public string Name;
            public Settings Settings;
            public bool X3 => (Settings.ifcVer ?? "").StartsWith("IFC4X3", StringComparison.OrdinalIgnoreCase);
            public List<Product> Products = new List<Product>();
            /// <summary>Networks: name, kind (1 sewer, 9 utility) and their elements.</summary>
            public List<(string name, int kind, List<Product> members)> Systems = new List<(string, int, List<Product>)>();
            public List<Product> System;
            public List<(int type, string name, string id, string kind)> Facilities = new List<(int, string, string, string)>();
            public List<(int type, string usage, string part, string id, string parent, string name, string descr)> Parts = new List<(int, string, string, string, string, string, string)>();
            public List<string[]> Interferences = new List<string[]>();
            public List<string[]> Assemblies = new List<string[]>();
        }

        private static Model model;

        private static int InitModel(string name, Settings s)
        {
            model = new Model { Name = name ?? "", Settings = s };
            return 1;
        }

        /// <summary>The IFC class and predefined type of each element kind (IFCEXP_CDOBJ: 2 sewer node, 3 conduit, 4 culvert,
        /// 5 3D object, 6 polyline, 7 point, 8 alignment, 10 network node, 11 network link).</summary>
        private static (string cls, string predefined) ClassOf(int type, bool solid)
        {
            switch (type)
            {
                case 2: return ("IFCDISTRIBUTIONCHAMBERELEMENT", "MANHOLE");
                case 3: case 11: return ("IFCPIPESEGMENT", "RIGIDSEGMENT");
                case 4: return ("IFCPIPESEGMENT", "CULVERT");
                case 10: return ("IFCPIPEFITTING", "JUNCTION");
                case 6: case 7: return solid ? ("IFCBUILDINGELEMENTPROXY", "NOTDEFINED") : ("IFCANNOTATION", "NOTDEFINED");
                case 8: return ("IFCALIGNMENT", "NOTDEFINED");
                default: return ("IFCBUILDINGELEMENTPROXY", "NOTDEFINED");
            }
        }

        private static bool AddElementToModel(int type, string value, Settings s, string space)
        {
            if (model == null) return false;
            if (type == 1 || type == 9)
            {
                model.System = new List<Product>();
                model.Systems.Add((value ?? "", type, model.System));
                return true;
            }
            Entity e = Drawing.Current?.GetEntity(value ?? "");
            if (e == null || e.Erased) return false;
            var (cls, predefined) = ClassOf(type, s.isPolyPntSolid);
            var p = new Product { Class = cls, Predefined = predefined, Handle = e.Handle, Layer = e.Layer, ObjectType = e.Layer, Space = space ?? "" };
            p.Name = type == 8 && e.GetXData("CD-CIVIL_DESIGN-CD-PD") is List<Item> al && al.Count > 0 ? Convert.ToString(al[0].Value) : e.Layer + " " + e.Handle;
            Func<Point3DMgd, Point3DMgd> move = q => s.isTraslazione ? new Point3DMgd(q.x + s.X_vect, q.y + s.Y_vect, q.z + s.Z_vect) : new Point3DMgd(q.x, q.y, q.z);
            foreach (Item f in e.Data.Where(i => i.Code == 10703 && i.Value is List<Item>))
                p.Faces.Add(((List<Item>)f.Value).Select(i => i.Value).OfType<Point3DMgd>().Select(move).ToArray());
            if (p.Faces.Count == 0 && e.Vertices.Count > 0)
            {
                p.Line = e.Vertices.Select(v => move(v.Point)).ToList();
                if (type == 6 && s.isPolyPntSolid) p.Radius = s.polyThick;
            }
            else if (p.Faces.Count == 0 && e.Data.Get(10) is Point3DMgd at)
            {
                p.Point = move(at);
                if (type == 7 && s.isPolyPntSolid) p.Faces = Cube(p.Point, s.pointThick);
            }
            foreach (var x in e.XData) p.Psets.Add(new KeyValuePair<string, List<Item>>(x.Key, x.Value));
            // The assembly's guid is the 11th value of the CD-BIM data (after the application name, as its readers count).
            if (e.GetXData("CD-BIM") is List<Item> bim && bim.Count > 10) p.Assembly = Convert.ToString(bim[10].Value, CultureInfo.InvariantCulture);
            model.Products.Add(p);
            if ((type == 2 || type == 3 || type == 10 || type == 11) && model.System != null) model.System.Add(p);
            return true;
        }

        private static List<Point3DMgd[]> Cube(Point3DMgd c, double side)
        {
            double h = side / 2;
            Point3DMgd P(int i, int j, int k) => new Point3DMgd(c.x + (i * 2 - 1) * h, c.y + (j * 2 - 1) * h, c.z + (k * 2 - 1) * h);
            return new List<Point3DMgd[]>
            {
                new[] { P(0,0,0), P(0,1,0), P(1,1,0), P(1,0,0) }, new[] { P(0,0,1), P(1,0,1), P(1,1,1), P(0,1,1) },
                new[] { P(0,0,0), P(1,0,0), P(1,0,1), P(0,0,1) }, new[] { P(1,0,0), P(1,1,0), P(1,1,1), P(1,0,1) },
                new[] { P(1,1,0), P(0,1,0), P(0,1,1), P(1,1,1) }, new[] { P(0,1,0), P(0,0,0), P(0,0,1), P(0,1,1) },
            };
        }

        private static bool Facility(int type, string name, string id, string kind)
        {
            if (model == null) return false;
            model.Facilities.Add((type, name ?? "", id ?? "", kind ?? ""));
            return true;
        }

        private static bool FacilityPart(int type, string usage, string part, string id, string parent, string name, string descr)
        {
            if (model == null) return false;
            model.Parts.Add((type, usage ?? "", part ?? "", id ?? "", parent ?? "", name ?? "", descr ?? ""));
            return true;
        }

        // ---- writing ----

        private sealed class Writer
        {
            public readonly List<string> Lines = new List<string>();
            public int Add(string entity)
            {
                Lines.Add("#" + (Lines.Count + 1) + "=" + entity + ";");
                return Lines.Count;
            }
        }

        private static string S(string text)
        {
            if (text == null) return "$";
            var b = new StringBuilder("'");
            foreach (char c in text)
            {
                if (c == '\'') b.Append("''");
                else if (c == '\\') b.Append("\\\\");
                else if (c >= 32 && c < 127) b.Append(c);
                else b.Append("\\X2\\").Append(((int)c).ToString("X4")).Append("\\X0\\");
            }
            return b.Append('\'').ToString();
        }

        private static string R(double v)
        {
            string t = v.ToString("R", CultureInfo.InvariantCulture);
            return t.Contains('.') || t.Contains('E') ? t : t + ".";
        }

        private static string E(string v) => "." + new string((v ?? "").ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray()) + ".";

        private static string Refs(IEnumerable<int> ids) => "(" + string.Join(",", ids.Select(i => "#" + i)) + ")";

        private static string Pt(Point3DMgd p) => "IFCCARTESIANPOINT((" + R(p.x) + "," + R(p.y) + "," + R(p.z) + "))";

        private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        /// <summary>A new IFC GlobalId: a GUID's 128 bits as 22 characters of 6 bits (the first holding 2).</summary>
        private static string NewGuid()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            var c = new char[22];
            for (int k = 0; k < 22; k++)
            {
                int v = 0;
                for (int bit = 0; bit < 6; bit++)
                {
                    int pos = k * 6 + bit - 4; // 132 bits, the first 4 zero
                    v = (v << 1) | (pos >= 0 && (b[pos / 8] & (0x80 >> (pos % 8))) != 0 ? 1 : 0);
                }
                c[k] = Alphabet[v];
            }
            return "'" + new string(c) + "'";
        }

        /// <summary>Writes the model: project, site, networks, facilities and their parts (IFC4X3), assemblies, elements with
        /// their geometry and property sets; false when there is no model or the file cannot be written.</summary>
        private static bool WriteModel(string file)
        {
            if (model == null || string.IsNullOrEmpty(file)) return false;
            Settings s = model.Settings;
            var w = new Writer();
            int person = w.Add("IFCPERSON($," + S(s.familyName ?? "") + "," + S(s.givenName ?? "") + ",$,$,$,$,$)");
            int org = w.Add("IFCORGANIZATION($," + S(s.organization ?? "") + ",$,$,$)");
            int po = w.Add("IFCPERSONANDORGANIZATION(#" + person + ",#" + org + ",$)");
            int app = w.Add("IFCAPPLICATION(#" + org + ",'1.0','IFC repository stand-in','IFCREPOSITORY')");
            int oh = w.Add("IFCOWNERHISTORY(#" + po + ",#" + app + ",$,.ADDED.,$,$,$," + (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds + ")");
            string OH = ",#" + oh + ",";
            int origin = w.Add(Pt(new Point3DMgd(0, 0, 0)));
            int axis = w.Add("IFCAXIS2PLACEMENT3D(#" + origin + ",$,$)");
            int ctx = w.Add("IFCGEOMETRICREPRESENTATIONCONTEXT($,'Model',3,1.E-05,#" + axis + ",$)");
            int unit = w.Add("IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.)");
            int units = w.Add("IFCUNITASSIGNMENT((#" + unit + "))");
            int project = w.Add("IFCPROJECT(" + NewGuid() + OH + S(model.Name) + ",$,$,$,$,(#" + ctx + "),#" + units + ")");
            int placement = w.Add("IFCLOCALPLACEMENT($,#" + axis + ")");
            int site = w.Add("IFCSITE(" + NewGuid() + OH + "'Site',$,$,#" + placement + ",$,$,.ELEMENT.,$,$,$,$,$)");
            w.Add("IFCRELAGGREGATES(" + NewGuid() + OH + "$,$,#" + project + ",(#" + site + "))");

            // Facilities and their parts (the callers add them for IFC4X3 only).
            var spaces = new Dictionary<string, int>();
            var facilityType = new Dictionary<string, int>();
            foreach (var f in model.Facilities)
            {
                string cls = f.type == 0 ? "IFCROAD" : f.type == 1 ? "IFCRAILWAY" : f.type == 2 ? "IFCBRIDGE" : "IFCMARINEFACILITY";
                spaces[f.id] = w.Add(cls + "(" + NewGuid() + OH + S(f.name) + ",$,$,#" + placement + ",$," + S(f.id) + ",.ELEMENT.," + E(f.kind == "" ? "NOTDEFINED" : f.kind) + ")");
                facilityType[f.id] = f.type;
            }
            if (model.Facilities.Count > 0)
                w.Add("IFCRELAGGREGATES(" + NewGuid() + OH + "$,$,#" + site + "," + Refs(model.Facilities.Select(f => spaces[f.id])) + ")");
            foreach (var p in model.Parts)
            {
                string partEnum = p.type == 0 ? "IFCROADPARTTYPEENUM" : p.type == 1 ? "IFCRAILWAYPARTTYPEENUM" : p.type == 2 ? "IFCBRIDGEPARTTYPEENUM" : "IFCMARINEPARTTYPEENUM";
                spaces[p.id] = w.Add("IFCFACILITYPART(" + NewGuid() + OH + S(p.name) + "," + S(p.descr) + ",$,#" + placement + ",$," + S(p.id) + ",.ELEMENT.,"
                    + partEnum + "(" + E(p.part == "" ? "NOTDEFINED" : p.part) + ")," + E(p.usage == "" ? "NOTDEFINED" : p.usage) + ")");
            }
            foreach (var g in model.Parts.GroupBy(p => p.parent).Where(g => spaces.ContainsKey(g.Key)))
                w.Add("IFCRELAGGREGATES(" + NewGuid() + OH + "$,$,#" + spaces[g.Key] + "," + Refs(g.Select(p => spaces[p.id])) + ")");
            int SpaceOf(string name)
            {
                if (string.IsNullOrEmpty(name) || !model.X3) return site;
                if (spaces.TryGetValue(name, out int id)) return id;
                var part = model.Parts.FirstOrDefault(p => p.id.EndsWith("|" + name));
                return part.id != null ? spaces[part.id] : site;
            }
            foreach (string[] i in model.Interferences)
            {
                int related = SpaceOf(i[0]), relating = SpaceOf(i[1]);
                if (related != site && relating != site)
                    w.Add("IFCRELINTERFERESELEMENTS(" + NewGuid() + OH + "$,$,#" + relating + ",#" + related + ",$," + S(i[2]) + ",.U.,$)");
            }

            // Elements.
            var contained = new Dictionary<int, List<int>>();
            void Contain(int space, int element)
            {
                if (!contained.TryGetValue(space, out var list)) contained[space] = list = new List<int>();
                list.Add(element);
            }
            foreach (Product p in model.Products)
            {
                p.Id = w.Add(ProductEntity(w, p, OH, placement, ctx, model.X3));
                var props = new List<int>();
                props.Add(w.Add("IFCPROPERTYSINGLEVALUE('Handle',$,IFCLABEL(" + S(p.Handle) + "),$)"));
                props.Add(w.Add("IFCPROPERTYSINGLEVALUE('Layer',$,IFCLABEL(" + S(p.Layer) + "),$)"));
                int pset = w.Add("IFCPROPERTYSET(" + NewGuid() + OH + "'CD_Entity',$," + Refs(props) + ")");
                w.Add("IFCRELDEFINESBYPROPERTIES(" + NewGuid() + OH + "$,$,(#" + p.Id + "),#" + pset + ")");
                foreach (var x in p.Psets)
                {
                    props = new List<int>();
                    for (int k = 0; k < x.Value.Count; k++)
                    {
                        string v = Value(x.Value[k].Value);
                        if (v != null) props.Add(w.Add("IFCPROPERTYSINGLEVALUE('" + (k + 1).ToString("00") + ":" + x.Value[k].Code + "',$," + v + ",$)"));
                    }
                    if (props.Count == 0) continue;
                    pset = w.Add("IFCPROPERTYSET(" + NewGuid() + OH + S(x.Key) + ",$," + Refs(props) + ")");
                    w.Add("IFCRELDEFINESBYPROPERTIES(" + NewGuid() + OH + "$,$,(#" + p.Id + "),#" + pset + ")");
                }
                if (p.Assembly == "" || !model.Assemblies.Any(a => a[1] == p.Assembly)) Contain(SpaceOf(p.Space), p.Id);
            }
            foreach (string[] a in model.Assemblies)
            {
                int id = w.Add("IFCELEMENTASSEMBLY(" + NewGuid() + OH + S(a[0]) + ",$," + (a[2] == "" ? "$" : S(a[2])) + ",#" + placement + ",$," + S(a[1]) + ",.NOTDEFINED.," + (a[2] == "" ? ".NOTDEFINED." : ".USERDEFINED.") + ")");
                var parts = model.Products.Where(p => p.Assembly == a[1]).Select(p => p.Id).ToList();
                if (parts.Count > 0) w.Add("IFCRELAGGREGATES(" + NewGuid() + OH + "$,$,#" + id + "," + Refs(parts) + ")");
                Contain(SpaceOf(a[4]), id);
            }
            foreach (var c in contained)
                w.Add("IFCRELCONTAINEDINSPATIALSTRUCTURE(" + NewGuid() + OH + "$,$," + Refs(c.Value) + ",#" + c.Key + ")");
            foreach (var sys in model.Systems.Where(x => x.members.Count > 0))
            {
                int g = w.Add("IFCDISTRIBUTIONSYSTEM(" + NewGuid() + OH + S(sys.name) + ",$,$,$," + (sys.kind == 1 ? ".DRAINAGE." : ".NOTDEFINED.") + ")");
                w.Add("IFCRELASSIGNSTOGROUP(" + NewGuid() + OH + "$,$," + Refs(sys.members.Select(m => m.Id)) + ",$,#" + g + ")");
            }

            var text = new StringBuilder();
            text.Append("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('ViewDefinition [ReferenceView]'),'2;1');\n");
            text.Append("FILE_NAME(" + S(Path.GetFileName(file)) + "," + S(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")) + ",(" + S(((s.givenName ?? "") + " " + (s.familyName ?? "")).Trim())
                + "),(" + S(s.organization ?? "") + "),'','IFC repository stand-in','');\n");
            text.Append("FILE_SCHEMA((" + (model.X3 ? "'IFC4X3_ADD2'" : "'IFC4'") + "));\nENDSEC;\nDATA;\n");
            foreach (string line in w.Lines) text.Append(line).Append('\n');
            text.Append("ENDSEC;\nEND-ISO-10303-21;\n");
            try { File.WriteAllText(file, text.ToString(), new UTF8Encoding(false)); }
            catch (Exception ex) { Session.Log("IFC: " + ex.Message); return false; }
            return true;
        }

        private static string Value(object v)
        {
            switch (v)
            {
                case string t: return "IFCLABEL(" + S(t) + ")";
                case double d: return "IFCREAL(" + R(d) + ")";
                case float f: return "IFCREAL(" + R(f) + ")";
                case int i: return "IFCINTEGER(" + i + ")";
                case short h: return "IFCINTEGER(" + h + ")";
                case long l: return "IFCINTEGER(" + l + ")";
                default: return null;
            }
        }

        /// <summary>The product with its body: faces as a faceted brep (representation 0, 2) or a triangulated face set
        /// (1, 3); a line as a polyline, or swept with a radius; a point.</summary>
        private static string ProductEntity(Writer w, Product p, string OH, int placement, int ctx, bool x3)
        {
            int rep;
            int repType = model.Settings.representationType;
            if (p.Faces.Count > 0 && (repType == 1 || repType == 3))
            {
                var pts = new List<Point3DMgd>();
                var tris = new List<string>();
                foreach (Point3DMgd[] f in p.Faces)
                {
                    int first = pts.Count + 1;
                    pts.AddRange(f);
                    for (int k = 1; k + 1 < f.Length; k++) tris.Add("(" + first + "," + (first + k) + "," + (first + k + 1) + ")");
                }
                int list = w.Add("IFCCARTESIANPOINTLIST3D((" + string.Join(",", pts.Select(q => "(" + R(q.x) + "," + R(q.y) + "," + R(q.z) + ")")) + "))");
                int set = w.Add("IFCTRIANGULATEDFACESET(#" + list + ",$,$,(" + string.Join(",", tris) + "),$)");
                rep = w.Add("IFCSHAPEREPRESENTATION(#" + ctx + ",'Body','Tessellation',(#" + set + "))");
            }
            else if (p.Faces.Count > 0)
            {
                var faces = new List<int>();
                foreach (Point3DMgd[] f in p.Faces)
                {
                    int loop = w.Add("IFCPOLYLOOP(" + Refs(f.Select(q => w.Add(Pt(q))).ToList()) + ")");
                    int bound = w.Add("IFCFACEOUTERBOUND(#" + loop + ",.T.)");
                    faces.Add(w.Add("IFCFACE((#" + bound + "))"));
                }
                int shell = w.Add("IFCCLOSEDSHELL(" + Refs(faces) + ")");
                int brep = w.Add("IFCFACETEDBREP(#" + shell + ")");
                rep = w.Add("IFCSHAPEREPRESENTATION(#" + ctx + ",'Body','Brep',(#" + brep + "))");
            }
            else if (p.Line.Count > 0)
            {
                int line = w.Add("IFCPOLYLINE(" + Refs(p.Line.Select(q => w.Add(Pt(q))).ToList()) + ")");
                rep = p.Radius > 0
                    ? w.Add("IFCSHAPEREPRESENTATION(#" + ctx + ",'Body','AdvancedSweptSolid',(#" + w.Add("IFCSWEPTDISKSOLID(#" + line + "," + R(p.Radius) + ",$,$,$)") + "))")
                    : w.Add("IFCSHAPEREPRESENTATION(#" + ctx + "," + (p.Class == "IFCALIGNMENT" ? "'Axis'" : "'Annotation'") + ",'Curve3D',(#" + line + "))");
            }
            else if (p.Point != null)
                rep = w.Add("IFCSHAPEREPRESENTATION(#" + ctx + ",'Annotation','Point',(#" + w.Add(Pt(p.Point)) + "))");
            else rep = 0;
            string shape = rep > 0 ? "#" + w.Add("IFCPRODUCTDEFINITIONSHAPE($,$,(#" + rep + "))") : "$";
            string head = p.Class + "(" + NewGuid() + OH + S(p.Name) + ",$," + S(p.ObjectType) + ",#" + placement + "," + shape;
            if (p.Class == "IFCANNOTATION" || p.Class == "IFCALIGNMENT") return head + (x3 ? "," + E(p.Predefined) : "") + ")";
            return head + "," + S(p.Handle) + "," + E(p.Predefined) + ")";
        }

        // ---- reading and importing ----

        private sealed class Step
        {
            public string Name;
            public List<object> Args;
        }

        /// <summary>A reference to another instance.</summary>
        private sealed class Ref
        {
            public int Id;
        }

        private sealed class ReadModel_
        {
            public string File;
            public Dictionary<int, Step> Data = new Dictionary<int, Step>();
            public List<(string cls, Product p)> Products = new List<(string, Product)>();
            public List<string> Names = new List<string>();
        }

        private static ReadModel_ read;

        /// <summary>Reads an IFC4 / IFC4X3 file: its products with a body become the elements to import, their classes the
        /// names the caller filters; false for another schema or a file that is no IFC.</summary>
        private static bool ReadModel(string file, out int count)
        {
            count = 0;
            read = null;
            string text;
            try { text = File.ReadAllText(file); }
            catch (Exception) { return false; }
            if (!text.TrimStart().StartsWith("ISO-10303-21;")) return false;
            int schema = text.IndexOf("FILE_SCHEMA", StringComparison.Ordinal);
            if (schema < 0) return false;
            string schemaName = text.Substring(schema, text.IndexOf(';', schema) - schema).ToUpperInvariant();
            if (!schemaName.Contains("'IFC4'") && !schemaName.Contains("'IFC4X3")) return false;
            var r = new ReadModel_ { File = file };
            int data = text.IndexOf("\nDATA;", StringComparison.Ordinal);
            if (data < 0) return false;
            foreach (string record in Records(text.Substring(data + 6)))
            {
                int eq = record.IndexOf('=');
                if (!record.StartsWith("#") || eq < 0) continue;
                int pos = eq + 1;
                object v = Parse(record, ref pos);
                if (v is Step st && int.TryParse(record.Substring(1, eq - 1).Trim(), out int id)) r.Data[id] = st;
            }
            foreach (var kv in r.Data.OrderBy(k => k.Key))
            {
                Step st = kv.Value;
                if (st.Args.Count < 7 || !(st.Args[6] is Ref shape) || !r.Data.TryGetValue(shape.Id, out Step ps) || ps.Name != "IFCPRODUCTDEFINITIONSHAPE") continue;
                var p = new Product { Class = st.Name, Name = st.Args[2] as string ?? "", ObjectType = st.Args[4] as string ?? "", Id = kv.Key };
                foreach (Step item in Items(r, ps)) Geometry(r, item, p);
                r.Products.Add((st.Name, p));
                if (!r.Names.Contains(st.Name)) r.Names.Add(st.Name);
            }
            foreach (Step rel in r.Data.Values.Where(s => s.Name == "IFCRELDEFINESBYPROPERTIES"))
            {
                if (!(rel.Args[5] is Ref pr) || !r.Data.TryGetValue(pr.Id, out Step pset) || pset.Name != "IFCPROPERTYSET") continue;
                var items = new List<Item>();
                foreach (Ref pv in List(pset.Args[4]).OfType<Ref>())
                    if (r.Data.TryGetValue(pv.Id, out Step sv) && sv.Name == "IFCPROPERTYSINGLEVALUE" && sv.Args[2] is Step typed && typed.Args.Count == 1)
                    {
                        string name = sv.Args[0] as string ?? "";
                        int colon = name.IndexOf(':');
                        int code = colon > 0 && int.TryParse(name.Substring(colon + 1), out int c) ? c : 1000;
                        object value = typed.Args[0];
                        if (value is double d && typed.Name == "IFCINTEGER") value = (int)d;
                        items.Add(new Item(code, value));
                    }
                foreach (Ref o in List(rel.Args[4]).OfType<Ref>())
                {
                    var prod = r.Products.FirstOrDefault(x => x.p.Id == o.Id).p;
                    if (prod == null) continue;
                    if (pset.Args[2] as string == "CD_Entity")
                    {
                        prod.Handle = items.Count > 0 ? Convert.ToString(items[0].Value) : "";
                        prod.Layer = items.Count > 1 ? Convert.ToString(items[1].Value) : "";
                    }
                    else prod.Psets.Add(new KeyValuePair<string, List<Item>>(pset.Args[2] as string ?? "", items));
                }
            }
            read = r;
            count = r.Names.Count;
            return true;
        }

        private static IEnumerable<Step> Items(ReadModel_ r, Step shape)
        {
            foreach (Ref rep in List(shape.Args[2]).OfType<Ref>())
                if (r.Data.TryGetValue(rep.Id, out Step sr))
                    foreach (Ref it in List(sr.Args[3]).OfType<Ref>())
                        if (r.Data.TryGetValue(it.Id, out Step item)) yield return item;
        }

        private static List<object> List(object v) => v as List<object> ?? new List<object>();

        private static Point3DMgd Point(ReadModel_ r, object v)
        {
            List<object> c = v is Ref rf && r.Data.TryGetValue(rf.Id, out Step s) && s.Name == "IFCCARTESIANPOINT" ? List(s.Args[0]) : List(v);
            double At(int i) => i < c.Count && c[i] is double d ? d : 0;
            return new Point3DMgd(At(0), At(1), At(2));
        }

        private static void Geometry(ReadModel_ r, Step item, Product p)
        {
            switch (item.Name)
            {
                case "IFCFACETEDBREP":
                    if (item.Args[0] is Ref sh && r.Data.TryGetValue(sh.Id, out Step shell))
                        foreach (Ref f in List(shell.Args[0]).OfType<Ref>())
                            if (r.Data.TryGetValue(f.Id, out Step face) && List(face.Args[0]).FirstOrDefault() is Ref b && r.Data.TryGetValue(b.Id, out Step bound)
                                && bound.Args[0] is Ref l && r.Data.TryGetValue(l.Id, out Step loop))
                                p.Faces.Add(List(loop.Args[0]).Select(q => Point(r, q)).ToArray());
                    break;
                case "IFCTRIANGULATEDFACESET":
                    if (item.Args[0] is Ref pl && r.Data.TryGetValue(pl.Id, out Step list))
                    {
                        var pts = List(list.Args[0]).Select(q => Point(r, q)).ToList();
                        foreach (object t in List(item.Args[3]))
                            p.Faces.Add(List(t).Select(i => pts[Convert.ToInt32(i) - 1]).Select(q => new Point3DMgd(q.x, q.y, q.z)).ToArray());
                    }
                    break;
                case "IFCPOLYLINE":
                    p.Line = List(item.Args[0]).Select(q => Point(r, q)).ToList();
                    break;
                case "IFCSWEPTDISKSOLID":
                    if (item.Args[0] is Ref d && r.Data.TryGetValue(d.Id, out Step directrix)) Geometry(r, directrix, p);
                    break;
                case "IFCCARTESIANPOINT":
                    p.Point = Point(r, item.Args[0]);
                    break;
            }
        }

        /// <summary>The DATA section's records, each up to its ';' outside strings.</summary>
        private static IEnumerable<string> Records(string text)
        {
            var b = new StringBuilder();
            bool inString = false;
            foreach (char c in text)
            {
                if (c == '\'') inString = !inString;
                if (!inString && c == ';')
                {
                    string rec = b.ToString().Trim();
                    b.Clear();
                    if (rec == "ENDSEC") yield break;
                    yield return rec;
                    continue;
                }
                if (inString || !char.IsWhiteSpace(c)) b.Append(c);
            }
        }

        /// <summary>One value: a string, number, reference, enumeration, $ or *, list, or typed value / instance NAME(...).</summary>
        private static object Parse(string s, ref int i)
        {
            char c = s[i];
            if (c == '\'')
            {
                var b = new StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] == '\'')
                    {
                        if (i + 1 < s.Length && s[i + 1] == '\'') { b.Append('\''); i++; continue; }
                        i++;
                        break;
                    }
                    if (s[i] == '\\' && i + 1 < s.Length && s[i + 1] == '\\') { b.Append('\\'); i++; continue; }
                    if (string.CompareOrdinal(s, i, "\\X2\\", 0, 4) == 0)
                    {
                        i += 4;
                        while (i + 4 <= s.Length && string.CompareOrdinal(s, i, "\\X0\\", 0, 4) != 0) { b.Append((char)Convert.ToInt32(s.Substring(i, 4), 16)); i += 4; }
                        i += 3;
                        continue;
                    }
                    b.Append(s[i]);
                }
                return b.ToString();
            }
            if (c == '(')
            {
                var list = new List<object>();
                i++;
                while (i < s.Length && s[i] != ')')
                {
                    list.Add(Parse(s, ref i));
                    if (i < s.Length && s[i] == ',') i++;
                }
                i++;
                return list;
            }
            if (c == '#')
            {
                int start = ++i;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                return new Ref { Id = int.Parse(s.Substring(start, i - start)) };
            }
            if (c == '.')
            {
                int end = s.IndexOf('.', i + 1);
                string e = s.Substring(i + 1, end - i - 1);
                i = end + 1;
                return e == "T" ? (object)true : e == "F" ? (object)false : e;
            }
            if (c == '$' || c == '*') { i++; return null; }
            if (char.IsLetter(c))
            {
                int start = i;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                string name = s.Substring(start, i - start);
                return new Step { Name = name, Args = i < s.Length && s[i] == '(' ? (List<object>)Parse(s, ref i) : new List<object>() };
            }
            int from = i;
            while (i < s.Length && "+-0123456789.Ee".IndexOf(s[i]) >= 0) i++;
            return double.Parse(s.Substring(from, i - from), CultureInfo.InvariantCulture);
        }

        private static int GetName(int i, IntPtr buffer)
        {
            if (read == null || i < 0 || i >= read.Names.Count) return 0;
            char[] name = read.Names[i].Take(255).Concat(new[] { '\0' }).ToArray();
            Marshal.Copy(name, 0, buffer, name.Length);
            return 1;
        }

        /// <summary>The drawing's entity that an element was exported from: the handle and layer it was written with.</summary>
        private static Entity Existing(Product p)
        {
            Entity e = p.Handle == "" ? null : Drawing.Current?.GetEntity(p.Handle);
            return e != null && !e.Erased && string.Equals(e.Layer, p.Layer, StringComparison.OrdinalIgnoreCase) ? e : null;
        }

        private static IEnumerable<Product> Chosen() => read.Products.Where(x => read.Names.Contains(x.cls)).Select(x => x.p);

        private static int Counts(ref int exists, ref int news)
        {
            exists = news = 0;
            if (read == null) return 0;
            foreach (Product p in Chosen())
                if (Existing(p) != null) exists++; else news++;
            return 1;
        }

        /// <summary>Imports the elements of the chosen classes: an element the drawing already has gets its geometry
        /// (importExistGeom) and its data (importExistProp) again; a new one (importNew) becomes a 3D solid or mesh
        /// (import3DRepresentionType 0 / 1), a 3D polyline or a point on its layer, with its data. A summary goes to
        /// &lt;file&gt;.log.</summary>
        private static bool ImportModel(Settings s)
        {
            Drawing d = Drawing.Current;
            if (read == null || d == null) return false;
            int added = 0, updated = 0, skipped = 0;
            var log = new StringBuilder();
            foreach (Product p in Chosen().ToList())
            {
                Entity e = Existing(p);
                if (e != null)
                {
                    if (s.importExistGeom) SetGeometry(e, p);
                    if (s.importExistProp) SetData(d, e, p);
                    if (s.importExistGeom || s.importExistProp) updated++;
                    continue;
                }
                if (!s.importNew) continue;
                string type = p.Faces.Count > 0 ? (s.import3DRepresentionType == 1 ? "MESH" : "3DSOLID") : p.Line.Count > 0 ? "POLYLINE" : p.Point != null ? "POINT" : null;
                if (type == null) { skipped++; log.AppendLine(p.Class + " " + p.Name + ": nessuna geometria"); continue; }
                e = new Entity(type) { Layer = p.Layer != "" ? p.Layer : p.ObjectType != "" ? p.ObjectType : p.Class };
                if (type == "POLYLINE") e.Data.Set(70, 8);
                SetGeometry(e, p);
                d.Add(e);
                SetData(d, e, p);
                added++;
            }
            log.Insert(0, "IFC: " + Path.GetFileName(read.File) + Environment.NewLine + "Nuovi elementi: " + added + Environment.NewLine
                + "Elementi aggiornati: " + updated + Environment.NewLine + (skipped > 0 ? "Elementi senza geometria: " + skipped + Environment.NewLine : ""));
            try { File.WriteAllText(read.File + ".log", log.ToString()); }
            catch (Exception ex) { Session.Log("IFC: " + ex.Message); }
            return true;
        }

        private static void SetGeometry(Entity e, Product p)
        {
            if (p.Faces.Count > 0)
            {
                e.Data.Remove(10703);
                foreach (Point3DMgd[] f in p.Faces) e.Data.Add(new Item(10703, f.Select(q => new Item(10, q)).ToList()));
            }
            else if (p.Line.Count > 0) e.Vertices = p.Line.Select(q => new Vertex(q)).ToList();
            else if (p.Point != null) e.Data.Set(10, p.Point);
        }

        private static void SetData(Drawing d, Entity e, Product p)
        {
            foreach (var x in p.Psets)
            {
                d.RegApp(x.Key);
                e.SetXData(x.Key, Item.Copy(x.Value));
            }
        }
    }
}
