// Stand-in for the suite's native .arx engines 010 imports (mesh volumes on a DTM, draping on a DTM, sewer and culvert 3D), working on the drawing; registered with the C modules of the same names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CadDrawing;
using Quatania.GenericDatoMgd;

namespace Arx
{
    public static class StandIns
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int TwoText([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void TwoTextInt([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b, int n);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void TwoTextVoid([MarshalAs(UnmanagedType.LPWStr)] string a, [MarshalAs(UnmanagedType.LPWStr)] string b);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int TextFlags([MarshalAs(UnmanagedType.LPWStr)] string a, int b, int c);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int OneText([MarshalAs(UnmanagedType.LPWStr)] string a);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int NoArgs();

        [DllImport("pcvolvel.arx", EntryPoint = "arx_register")] private static extern int RegisterPcvolvel(string name, IntPtr fn);
        [DllImport("cd_pdpro.arx", EntryPoint = "arx_register")] private static extern int RegisterPdpro(string name, IntPtr fn);
        [DllImport("cdpbdtmp.arx", EntryPoint = "arx_register")] private static extern int RegisterPbdtmp(string name, IntPtr fn);
        [DllImport("cdsewer.arx", EntryPoint = "arx_register")] private static extern int RegisterSewer(string name, IntPtr fn);
        [DllImport("CDIFCRepository.arx", EntryPoint = "arx_register")] private static extern int RegisterCulvert(string name, IntPtr fn);

        /// <summary>The delegates handed to native code stay alive for the whole run.</summary>
        private static readonly List<Delegate> Kept = new List<Delegate>();

        internal static void Hand(Func<string, IntPtr, int> register, string name, Delegate fn)
        {
            Kept.Add(fn);
            register(name, Marshal.GetFunctionPointerForDelegate(fn));
        }

        /// <summary>Called by the CAD program's stand-in at start: every .arx function forwards to the methods below.</summary>
        public static void Register()
        {
            Hand(RegisterPcvolvel, "CalculateMeshDTMVolume", new TwoText(CalculateMeshDTMVolume));
            Hand(RegisterPdpro, "Pol2dMod", new TwoTextInt(Pol2dMod));
            Hand(RegisterPbdtmp, "InternalDtmPoly", new TwoTextVoid(InternalDtmPoly));
            Hand(RegisterSewer, "Create3DSewer", new TextFlags(Create3DSewer));
            Hand(RegisterCulvert, "Create3DCulvert", new OneText(Create3DCulvert));
            Hand(RegisterCulvert, "Delete3DCulverts", new NoArgs(Delete3DCulverts));
            SewerNetwork.Register();
            EpaCd.Register();
            IfcRepository.Register();
        }

        private const int FaceCode = 10703;
        public const string VolumeApp = "CD-BIM-VOLUME";

        // ---- the DTM: the 3DFACEs of a layer ----

        private static List<Point3DMgd[]> Dtm(Drawing d, string layer) =>
            d.Entities.Where(e => e.Type == "3DFACE" && string.Equals(e.Layer, layer, StringComparison.OrdinalIgnoreCase))
                      .SelectMany(e => Triangles(Corners(e))).ToList();

        private static List<Point3DMgd> Corners(Entity face)
        {
            var c = new List<Point3DMgd>();
            foreach (int k in new[] { 10, 11, 12, 13 })
                if (face.Data.Get(k) is Point3DMgd p && !c.Any(q => Math.Abs(q.x - p.x) < 1e-9 && Math.Abs(q.y - p.y) < 1e-9)) c.Add(p);
            return c;
        }

        private static IEnumerable<Point3DMgd[]> Triangles(List<Point3DMgd> polygon)
        {
            for (int i = 1; i + 1 < polygon.Count; i++) yield return new[] { polygon[0], polygon[i], polygon[i + 1] };
        }

        /// <summary>The DTM's elevation at (x, y), or null outside it.</summary>
        private static double? ZAt(List<Point3DMgd[]> dtm, double x, double y)
        {
            foreach (Point3DMgd[] t in dtm)
            {
                double det = (t[1].y - t[2].y) * (t[0].x - t[2].x) + (t[2].x - t[1].x) * (t[0].y - t[2].y);
                if (Math.Abs(det) < 1e-12) continue;
                double l1 = ((t[1].y - t[2].y) * (x - t[2].x) + (t[2].x - t[1].x) * (y - t[2].y)) / det;
                double l2 = ((t[2].y - t[0].y) * (x - t[2].x) + (t[0].x - t[2].x) * (y - t[2].y)) / det;
                double l3 = 1 - l1 - l2;
                if (l1 >= -1e-9 && l2 >= -1e-9 && l3 >= -1e-9) return l1 * t[0].z + l2 * t[1].z + l3 * t[2].z;
            }
            return null;
        }

        private static double PlanArea(Point3DMgd[] t) => Math.Abs((t[1].x - t[0].x) * (t[2].y - t[0].y) - (t[2].x - t[0].x) * (t[1].y - t[0].y)) / 2;

        private static List<List<Point3DMgd>> Faces(Entity e) =>
            e.Data.Where(i => i.Code == FaceCode && i.Value is List<Item>)
                  .Select(i => ((List<Item>)i.Value).Select(p => p.Value).OfType<Point3DMgd>().ToList()).ToList();

        private static Entity NewFaces(string type, IEnumerable<Point3DMgd[]> faces, string layer)
        {
            var e = new Entity(type);
            e.Layer = layer;
            foreach (var f in faces) e.Data.Add(new Item(FaceCode, f.Select(p => new Item(10, new Point3DMgd(p.x, p.y, p.z))).ToList()));
            return e;
        }

        // ---- pcvolvel.arx ----

        /// <summary>Cut and fill of a design mesh against the DTM of a layer: each mesh triangle's plan area times its height
        /// over the DTM at its centroid. The triangles above the DTM ("Riporto"), below it ("Sterro") and on it ("Neutro")
        /// become one result mesh each on the mesh's layer, with CD-BIM-VOLUME data: mesh handle, DTM layer, type, volume,
        /// area (each after its label). -1 when the mesh is not found or lies nowhere over the DTM.</summary>
        public static int CalculateMeshDTMVolume(string meshHandle, string dtmLayer)
        {
            Drawing d = Drawing.Current;
            Entity mesh = d.GetEntity(meshHandle);
            if (mesh == null) return -1;
            List<Point3DMgd[]> dtm = Dtm(d, dtmLayer);
            var parts = new Dictionary<string, (List<Point3DMgd[]> faces, double area, double volume)>
            {
                ["Sterro"] = (new List<Point3DMgd[]>(), 0, 0),
                ["Riporto"] = (new List<Point3DMgd[]>(), 0, 0),
                ["Neutro"] = (new List<Point3DMgd[]>(), 0, 0),
            };
            foreach (Point3DMgd[] t in Faces(mesh).SelectMany(f => Triangles(f)))
            {
                double cx = (t[0].x + t[1].x + t[2].x) / 3, cy = (t[0].y + t[1].y + t[2].y) / 3, cz = (t[0].z + t[1].z + t[2].z) / 3;
                double? z = ZAt(dtm, cx, cy);
                if (z == null) continue;
                double dz = cz - z.Value, area = PlanArea(t);
                string kind = dz > 1e-6 ? "Riporto" : dz < -1e-6 ? "Sterro" : "Neutro";
                var p = parts[kind];
                p.faces.Add(t);
                parts[kind] = (p.faces, p.area + area, p.volume + Math.Abs(dz) * area);
            }
            if (parts.Values.All(p => p.faces.Count == 0)) return -1;
            foreach (var kv in parts.Where(kv => kv.Value.faces.Count > 0))
            {
                Entity r = d.Add(NewFaces("MESH", kv.Value.faces, mesh.Layer));
                r.Color = kv.Key == "Sterro" ? 1 : kv.Key == "Riporto" ? 3 : 8;
                r.SetXData(VolumeApp, new List<Item>
                {
                    new Item(1000, "MESH"), new Item(1000, mesh.Handle), new Item(1000, "DTM"), new Item(1000, dtmLayer),
                    new Item(1000, "TIPO"), new Item(1000, kv.Key), new Item(1000, "VOLUME"), new Item(1040, kv.Value.volume),
                    new Item(1000, "AREA"), new Item(1040, kv.Value.area),
                });
            }
            return 1;
        }

        // ---- cd_pdpro.arx ----

        /// <summary>Drapes a polyline on the DTM of a layer: a new 3D polyline on the polyline's layer through its vertices and
        /// its crossings with the DTM's triangle edges, at the DTM's elevation (points off the DTM left out). The polyline
        /// gets CD-C_POLIBASE_MODELLO data: the DTM layer and the 3D polyline's handle.</summary>
        public static void Pol2dMod(string handle, string dtmLayer, int optAll)
        {
            Drawing d = Drawing.Current;
            Entity pl = d.GetEntity(handle);
            if (pl == null || pl.Vertices.Count < 2) return;
            List<Point3DMgd[]> dtm = Dtm(d, dtmLayer);
            var pts = pl.Vertices.Select(v => v.Point).ToList();
            if (((pl.Data.Get(70) is object f ? Convert.ToInt32(f) : 0) & 1) != 0) pts.Add(pts[0]);
            var draped = new List<Point3DMgd>();
            for (int i = 0; i < pts.Count; i++)
            {
                var along = new List<double> { 0 };
                if (i + 1 < pts.Count)
                    foreach (Point3DMgd[] t in dtm)
                        for (int k = 0; k < 3; k++)
                            if (Cross(pts[i], pts[i + 1], t[k], t[(k + 1) % 3], out double s) && s > 1e-9 && s < 1 - 1e-9) along.Add(s);
                foreach (double s in along.Distinct().OrderBy(s => s))
                {
                    Point3DMgd a = pts[i], b = i + 1 < pts.Count ? pts[i + 1] : a;
                    double x = a.x + (b.x - a.x) * s, y = a.y + (b.y - a.y) * s;
                    double? z = ZAt(dtm, x, y);
                    if (z != null && !draped.Any(q => Math.Abs(q.x - x) < 1e-9 && Math.Abs(q.y - y) < 1e-9 && draped.IndexOf(q) == draped.Count - 1))
                        draped.Add(new Point3DMgd(x, y, z.Value));
                }
            }
            if (draped.Count < 2) return;
            var p3 = new Entity("POLYLINE") { Layer = pl.Layer };
            p3.Data.Set(70, 8);
            foreach (Point3DMgd p in draped) p3.Vertices.Add(new Vertex(p));
            d.Add(p3);
            pl.SetXData("CD-C_POLIBASE_MODELLO", new List<Item> { new Item(1000, dtmLayer), new Item(1000, p3.Handle) });
        }

        private static bool Cross(Point3DMgd a, Point3DMgd b, Point3DMgd c, Point3DMgd e, out double s)
        {
            s = 0;
            double rx = b.x - a.x, ry = b.y - a.y, qx = e.x - c.x, qy = e.y - c.y;
            double den = rx * qy - ry * qx;
            if (Math.Abs(den) < 1e-12) return false;
            s = ((c.x - a.x) * qy - (c.y - a.y) * qx) / den;
            double u = ((c.x - a.x) * ry - (c.y - a.y) * rx) / den;
            return u >= 0 && u <= 1;
        }

        // ---- cdpbdtmp.arx ----

        /// <summary>The area of a closed polyline as 3DFACEs on the DTM of a layer: the outline is cut into triangles whose
        /// corners take the DTM's elevation (the polyline's own where the DTM is missing); each face is on the polyline's
        /// layer with CD-C_INTERNAL_DTMPOLY data naming the polyline's handle.</summary>
        public static void InternalDtmPoly(string handle, string dtmLayer)
        {
            Drawing d = Drawing.Current;
            Entity pl = d.GetEntity(handle);
            if (pl == null || pl.Vertices.Count < 3) return;
            List<Point3DMgd[]> dtm = Dtm(d, dtmLayer);
            var ring = pl.Vertices.Select(v => new Point3DMgd(v.Point.x, v.Point.y, ZAt(dtm, v.Point.x, v.Point.y) ?? v.Point.z)).ToList();
            foreach (Point3DMgd[] t in EarClip(ring))
            {
                var face = new Entity("3DFACE") { Layer = pl.Layer };
                face.Data.Set(10, t[0]);
                face.Data.Set(11, t[1]);
                face.Data.Set(12, t[2]);
                face.Data.Set(13, t[2]);
                d.Add(face);
                face.SetXData("CD-C_INTERNAL_DTMPOLY", new List<Item> { new Item(1000, handle) });
            }
        }

        private static List<Point3DMgd[]> EarClip(List<Point3DMgd> ring)
        {
            var pts = new List<Point3DMgd>(ring);
            double signed = 0;
            for (int i = 0; i < pts.Count; i++) signed += pts[i].x * pts[(i + 1) % pts.Count].y - pts[(i + 1) % pts.Count].x * pts[i].y;
            if (signed < 0) pts.Reverse();
            var result = new List<Point3DMgd[]>();
            while (pts.Count > 3)
            {
                bool cut = false;
                for (int i = 0; i < pts.Count && !cut; i++)
                {
                    Point3DMgd a = pts[(i + pts.Count - 1) % pts.Count], b = pts[i], c = pts[(i + 1) % pts.Count];
                    if ((b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y) <= 1e-12) continue;
                    var tri = new[] { a, b, c };
                    if (pts.Any(p => p != a && p != b && p != c && ZAt(new List<Point3DMgd[]> { tri }, p.x, p.y) != null)) continue;
                    result.Add(tri);
                    pts.RemoveAt(i);
                    cut = true;
                }
                if (!cut) break;
            }
            if (pts.Count == 3) result.Add(pts.ToArray());
            return result;
        }

        // ---- cdsewer.arx, CDIFCRepository.arx ----

        /// <summary>The 3D model of a sewer network: each conduit (polyline with CD-C_SEWER_DATI_RAMI data) on a layer naming
        /// the network becomes a square solid along it (side: its section's first size, its width, or 0.5) on BIM_SEWER3D-&lt;network&gt;-C-&lt;layer&gt;,
        /// each node block (CD-C_SEWER_DATI_NODI) a 1 x 1 x 1 solid on BIM_SEWER3D-&lt;network&gt;-J-&lt;layer&gt;; earlier ones are
        /// replaced. Returns how many were made.</summary>
        public static int Create3DSewer(string net, int resolveInterf, int fictNodes)
        {
            Drawing d = Drawing.Current;
            string prefix = "BIM_SEWER3D-" + net + "-";
            foreach (Entity old in d.Entities.Where(e => e.Layer.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList()) d.Erase(old);
            int n = 0;
            foreach (Entity e in d.Entities.Where(e => e.Layer.IndexOf(net, StringComparison.OrdinalIgnoreCase) >= 0).ToList())
            {
                if (e.GetXData("CD-C_SEWER_DATI_RAMI") != null && e.Vertices.Count >= 2)
                {
                    // The conduit's section size: its first geometry value (item 13 of the data, as 018 writes it), else its width.
                    List<Item> data = e.GetXData("CD-C_SEWER_DATI_RAMI");
                    double side = data.Count > 13 && data[13].Value is double g1 && g1 > 0 ? g1 : e.Vertices[0].StartWidth > 0 ? e.Vertices[0].StartWidth : 0.5;
                    var faces = new List<Point3DMgd[]>();
                    for (int i = 0; i + 1 < e.Vertices.Count; i++) faces.AddRange(Prism(e.Vertices[i].Point, e.Vertices[i + 1].Point, side));
                    d.Add(NewFaces("3DSOLID", faces, prefix + "C-" + e.Layer));
                    n++;
                }
                else if (e.Type == "INSERT" && e.GetXData("CD-C_SEWER_DATI_NODI") != null && e.Data.Get(10) is Point3DMgd p)
                {
                    d.Add(NewFaces("3DSOLID", Box(p, 1, 1, 1), prefix + "J-" + e.Layer));
                    n++;
                }
            }
            return n;
        }

        /// <summary>The 3D model of a culvert (a block reference with CD-C_CULVERTHY8 data): a solid filling the reference's
        /// extents on BIM_CULVERT3D, with CD-C_CULVERTHY8 data naming the reference. 1 when made, 0 when not.</summary>
        public static int Create3DCulvert(string handle)
        {
            Drawing d = Drawing.Current;
            Entity insert = d.GetEntity(handle);
            if (insert == null || insert.GetXData("CD-C_CULVERTHY8") == null || !d.GetExtents(insert, out Point3DMgd lo, out Point3DMgd hi)) return 0;
            Entity solid = d.Add(NewFaces("3DSOLID", Box(new Point3DMgd((lo.x + hi.x) / 2, (lo.y + hi.y) / 2, lo.z),
                Math.Max(hi.x - lo.x, 0.1), Math.Max(hi.y - lo.y, 0.1), Math.Max(hi.z - lo.z, 0.1)), "BIM_CULVERT3D"));
            solid.SetXData("CD-C_CULVERTHY8", new List<Item> { new Item(1000, handle) });
            return 1;
        }

        /// <summary>Erases every culvert solid; returns how many.</summary>
        public static int Delete3DCulverts()
        {
            Drawing d = Drawing.Current;
            var solids = d.Entities.Where(e => e.Layer == "BIM_CULVERT3D" && e.GetXData("CD-C_CULVERTHY8") != null).ToList();
            foreach (Entity e in solids) d.Erase(e);
            return solids.Count;
        }

        /// <summary>The faces of a box standing on its base centre.</summary>
        private static List<Point3DMgd[]> Box(Point3DMgd c, double dx, double dy, double dz) =>
            Prism(new Point3DMgd(c.x - dx / 2, c.y, c.z + dz / 2), new Point3DMgd(c.x + dx / 2, c.y, c.z + dz / 2), Math.Max(dy, dz));

        /// <summary>The six faces of a square prism of the given side around the segment a-b.</summary>
        private static List<Point3DMgd[]> Prism(Point3DMgd a, Point3DMgd b, double side)
        {
            double len = Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y));
            double nx = len > 0 ? -(b.y - a.y) / len * side / 2 : 0, ny = len > 0 ? (b.x - a.x) / len * side / 2 : side / 2, h = side / 2;
            Point3DMgd[] Ring(Point3DMgd p) => new[] { new Point3DMgd(p.x + nx, p.y + ny, p.z - h), new Point3DMgd(p.x - nx, p.y - ny, p.z - h),
                                                       new Point3DMgd(p.x - nx, p.y - ny, p.z + h), new Point3DMgd(p.x + nx, p.y + ny, p.z + h) };
            Point3DMgd[] s = Ring(a), e = Ring(b);
            var faces = new List<Point3DMgd[]> { Enumerable.Reverse(s).ToArray(), e };
            for (int k = 0; k < 4; k++) faces.Add(new[] { s[k], s[(k + 1) % 4], e[(k + 1) % 4], e[k] });
            return faces;
        }
    }
}
