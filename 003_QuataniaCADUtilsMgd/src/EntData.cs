// The CAD layer's reading and writing of entity data by key (DXF group codes and the product codes of CADEnumMgd).
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    /// <summary>
    /// Reads and writes entity data by integer key: Get and Set each handle their fixed codes
    /// first, then the polyline-only codes, and otherwise fall back to e.Data by code and
    /// occurrence.
    /// </summary>
    internal static class EntData
    {
        /// <summary>The value of key k (its n-th occurrence) of the entity; null when it has none.</summary>
        public static object Get(Entity e, int k, int n)
        {
            // These codes work on any entity and are read before e.Data, so a stored value under
            // them is never returned: 0 and 5020 both give the type, 5 the handle, 8 the layer, 62
            // the colour, 6 the linetype, and -3 all xdata as one list.
            switch (k)
            {
                case 0:
                case 5020: return e.Type;
                case 5: return e.Handle;
                case 8: return e.Layer;
                case 62: return e.Color;
                case 6: return e.Linetype;
                case -3: return AllXData(e);
                // 10201-10203 are the red, green and blue parts. A part stored by Set is returned
                // as is. Otherwise the part is cut from the packed value under 10200, or, when
                // that is missing, from the RGB of the entity's colour index (see LayerColor).
                case 10201:
                case 10202:
                case 10203:
                    if (e.Data.Get(k) is object c) return c;
                    int rgb = e.Data.Get(10200) is object t ? Convert.ToInt32(t) : Cv.AciToRgb(LayerColor(e));
                    // The shift is 8*(10203-k): 16 for 10201, 8 for 10202 and 0 for 10203. For
                    // example, rgb 0x336699 gives 0x33, 0x66 and 0x99.
                    return (rgb >> (8 * (10203 - k))) & 0xFF;
            }
            // On polylines these codes are computed from the vertex list. Codes 10 and 42 give one
            // list over all the vertices, not a single value.
            if (Cv.IsPolyline(e))
            {
                switch (k)
                {
                    case 10:
                    case 42: return VertexList(e, k, false);
                    // A width stored on the entity (a scalar 40 or 41 from Set) wins. Otherwise
                    // the first vertex's start or end width is used, and 0.0 when there are no
                    // vertices.
                    case 40: return e.Data.Get(40) ?? (e.Vertices.Count > 0 ? e.Vertices[0].StartWidth : 0.0);
                    case 41: return e.Data.Get(41) ?? (e.Vertices.Count > 0 ? e.Vertices[0].EndWidth : 0.0);
                    // Area is always computed from the vertex points, so a value stored under 43
                    // is never read on a polyline. The closed flag 10204 reads as 0 when unset.
                    case 43: return Area(e.Vertices.Select(v => v.Point).ToList());
                    case 44: return Length(e);
                    case 10204: return e.Data.Get(10204) ?? 0;
                }
            }
            // A LINE's length is the distance from its 10 point to its 11 point, e.g.
            // (0,0,0)-(3,4,0) gives 5. Every other key reads e.Data at occurrence n.
            if (k == 44 && e.Type == "LINE" && e.Data.Get(10) is Point3DMgd a && e.Data.Get(11) is Point3DMgd b) return Dist(a, b);
            return e.Data.Get(k, n);
        }

        /// <summary>
        /// Returns the colour index used when no packed RGB is stored. An entity colour of 1..255
        /// is used directly. Any other value falls back to the layer record's 62, made positive,
        /// and then to 7 when there is no drawing, layer or colour.
        /// </summary>
        private static int LayerColor(Entity e)
        {
            int c = e.Color;
            if (c > 0 && c < 256) return c;
            return e.Drawing?.GetRecord(Drawing.LayerTable, e.Layer)?.Data.Get(62) is object l ? Math.Abs(Convert.ToInt32(l)) : 7;
        }

        /// <summary>
        /// Flattens all xdata into one list: each application's name as a 1001 item, followed by a
        /// copy of its items. Returns null when the entity has none, so Get reports no value rather
        /// than an empty list.
        /// </summary>
        private static List<Item> AllXData(Entity e)
        {
            var l = new List<Item>();
            foreach (var kv in e.XData)
            {
                l.Add(new Item(1001, kv.Key));
                l.AddRange(Item.Copy(kv.Value));
            }
            return l.Count > 0 ? l : null;
        }

        /// <summary>One list over the vertices: 10 points, 42 bulges, 40/41 widths, -3 each vertex's data.</summary>
        public static List<Item> VertexList(Entity e, int k, bool wcs)
        {
            // Only with wcs set, an LWPOLYLINE's elevation (30) is added to each point's z. In
            // every other case the offset is 0.
            double elev = wcs && e.Type == "LWPOLYLINE" && e.Data.Get(30) is object z ? Convert.ToDouble(z) : 0;
            switch (k)
            {
                case 42: return e.Vertices.Select(v => new Item(42, v.Bulge)).ToList();
                case 40: return e.Vertices.Select(v => new Item(40, v.StartWidth)).ToList();
                case 41: return e.Vertices.Select(v => new Item(41, v.EndWidth)).ToList();
                case -3: return e.Vertices.Select(v => new Item(-3, Item.Copy(v.Data))).ToList();
                // The default branch covers 10 and any unlisted code. Each point is built new, so
                // changing the returned list does not move the vertices.
                default: return e.Vertices.Select(v => new Item(10, new Point3DMgd(v.Point.x, v.Point.y, v.Point.z + elev))).ToList();
            }
        }

        private static double Dist(Point3DMgd a, Point3DMgd b) => Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static double Length(Entity e)
        {
            // Sums the segments from vertex i to i+1. When 10204 is nonzero and there are at least
            // two vertices, the last vertex also wraps back to the first.
            var p = e.Vertices;
            bool closed = e.Data.Get(10204) is object c && Convert.ToInt32(c) != 0;
            double len = 0;
            // Traced with three vertices: open gives i=0,1 (two segments); closed gives i=0,1,2,
            // where i=2 joins p[2] to p[0], and the break then ends the loop at the last index.
            for (int i = 0; i + 1 < p.Count || (closed && i < p.Count && p.Count > 1); i++)
            {
                Vertex a = p[i], b = p[(i + 1) % p.Count];
                double chord = Dist(a.Point, b.Point);
                // an arc segment: chord / sin(angle/2) * angle/2, angle = 4 atan(bulge)
                double th = 4 * Math.Atan(a.Bulge);
                // The bulge is tan(θ/4) and the arc is r·θ with r = chord/(2·sin(θ/2)), which
                // gives chord·(θ/2)/sin(θ/2). Example: bulge 1 with chord 2 gives θ=π and length
                // π. A near-zero bulge counts as straight, to avoid 0/0.
                len += Math.Abs(a.Bulge) < 1e-12 ? chord : chord / Math.Sin(Math.Abs(th) / 2) * Math.Abs(th) / 2;
                if (i + 1 >= p.Count) break;
            }
            return len;
        }

        /// <summary>Area of the plane polygon (projected on XY), always positive.</summary>
        public static double Area(IList<Point3DMgd> p)
        {
            // Uses the shoelace sum, always closing back to the first point. The unit square
            // (0,0),(1,0),(1,1),(0,1) gives s=2 and area 1. One or two points give 0.
            double s = 0;
            for (int i = 0; i < p.Count; i++)
            {
                Point3DMgd a = p[i], b = p[(i + 1) % p.Count];
                s += a.x * b.y - b.x * a.y;
            }
            return Math.Abs(s) / 2;
        }

        /// <summary>Applies (key, value) pairs. 8 layer (created when missing), 62 colour, 10201-10203 colour parts,
        /// 41 with a point: the three scales; -3 xdata; on polylines an array under 10/42/40/41/-3 sets the vertices'
        /// points, bulges, widths or data; 5020/0/5 are not changed; everything else is stored by code.</summary>
        public static void Set(Entity e, List<Item> items)
        {
            var seen = new Dictionary<int, int>();
            foreach (Item i in items)
            {
                seen.TryGetValue(i.Code, out int n);
                seen[i.Code] = n + 1;
                switch (i.Code)
                {
                    case 0:
                    case 5:
                    case 5020:
                        continue;
                    // A non-string or empty layer is ignored. A layer missing from the drawing is
                    // created with colour 7.
                    case 8:
                        if (i.Value is string layer && layer.Length > 0)
                        {
                            e.Layer = layer;
                            if (e.Drawing != null && e.Drawing.GetRecord(Drawing.LayerTable, layer) == null)
                                e.Drawing.AddRecord(Drawing.LayerTable, layer).Data.Set(62, 7);
                        }
                        continue;
                    // On a polyline, a -3 list whose items all hold lists is per-vertex data;
                    // anything else is xdata. An empty list counts as vertex data and changes
                    // nothing.
                    case -3:
                        if (i.Value is List<Item> x)
                        {
                            if (Cv.IsPolyline(e) && x.All(v => v.Value is List<Item>)) SetVertexData(e, x);
                            else SetXData(e, x);
                        }
                        continue;
                    // Stores the part and also merges it into the packed 10200 value, so Get's
                    // fallback agrees. Setting 10202 to 0x80 on 0x112233 clears 0x22 and gives
                    // 0x118033. A missing 10200 starts from 0.
                    case 10201:
                    case 10202:
                    case 10203:
                        e.Data.Set(i.Code, i.Value);
                        int rgb = e.Data.Get(10200) is object t ? Convert.ToInt32(t) : 0;
                        int shift = 8 * (10203 - i.Code);
                        e.Data.Set(10200, (rgb & ~(0xFF << shift)) | ((Convert.ToInt32(i.Value) & 0xFF) << shift));
                        continue;
                }
                if (i.Code == 41 && i.Value is Point3DMgd s)
                {
                    e.Data.Set(41, s.x);
                    e.Data.Set(42, s.y);
                    e.Data.Set(43, s.z);
                    continue;
                }
                // Only arrays go to the vertices. A scalar 40 or 41 falls through and is stored on
                // the entity, where Get's polyline branch reads it first.
                if (Cv.IsPolyline(e) && i.Value is List<Item> list && (i.Code == 10 || i.Code == 42 || i.Code == 40 || i.Code == 41))
                {
                    SetVertexProperty(e, i.Code, list);
                    continue;
                }
                if (i.Code == 62 && i.Value != null)
                {
                    e.Color = Convert.ToInt32(i.Value);
                    continue;
                }
                e.Data.Set(i.Code, i.Value, n);
            }
        }

        private static void SetVertexProperty(Entity e, int code, List<Item> list)
        {
            // Code 10 rebuilds the vertices from the point items, skipping items that are not
            // points. Each new vertex keeps the bulge, widths and data of the old vertex at the
            // same index. Extra vertices get zeros and an empty data list, and old vertices past
            // the list are dropped.
            if (code == 10)
            {
                var old = e.Vertices;
                e.Vertices = list.Where(v => v.Value is Point3DMgd).Select((v, j) =>
                {
                    var p = (Point3DMgd)v.Value;
                    Vertex o = j < old.Count ? old[j] : null;
                    return new Vertex(new Point3DMgd(p.x, p.y, p.z), o?.Bulge ?? 0, o?.StartWidth ?? 0, o?.EndWidth ?? 0) { Data = o?.Data ?? new List<Item>() };
                }).ToList();
                return;
            }
            // The other codes change only the first min(list, vertices) vertices. A null value
            // becomes 0.
            for (int j = 0; j < list.Count && j < e.Vertices.Count; j++)
            {
                double v = list[j].Value == null ? 0 : Convert.ToDouble(list[j].Value);
                if (code == 42) e.Vertices[j].Bulge = v;
                else if (code == 40) e.Vertices[j].StartWidth = v;
                else e.Vertices[j].EndWidth = v;
            }
        }

        private static void SetVertexData(Entity e, List<Item> list)
        {
            // Vertex j gets a copy of the j-th list. Extra lists or extra vertices are left alone.
            for (int j = 0; j < list.Count && j < e.Vertices.Count; j++) e.Vertices[j].Data = Item.Copy((List<Item>)list[j].Value);
        }

        /// <summary>Each 1001 (application name) starts that application's xdata; false when no application is named.</summary>
        public static bool SetXData(Entity e, List<Item> items)
        {
            // Items before the first 1001 are dropped. An application with no items is passed null
            // to e.SetXData.
            string app = null;
            var groups = new List<KeyValuePair<string, List<Item>>>();
            foreach (Item i in items)
            {
                if (i.Code == 1001 && i.Value is string a)
                {
                    app = a;
                    groups.Add(new KeyValuePair<string, List<Item>>(a, new List<Item>()));
                }
                else if (app != null) groups.Last().Value.Add(i);
            }
            foreach (var g in groups) e.SetXData(g.Key, g.Value.Count > 0 ? g.Value : null);
            return groups.Count > 0;
        }
    }
}
