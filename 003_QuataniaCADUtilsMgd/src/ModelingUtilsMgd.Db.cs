// The other half of ModelingUtilsMgd: solids, meshes and surfaces of the drawing database (stubs/CadDrawing) held as
// their faces (code 10703: a list of points), with area and volume computed from the faces.
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class ModelingUtilsMgd
    {
        private const int FaceCode = 10703;

        private static Entity Ent(IEntityIDMgd id) => (id as EntityIDMgd)?.Ent is Entity e && !e.Erased ? e : null;

        /// <summary>The faces of an entity: its face records; a 3DFACE's or SOLID's corners; a polyline's vertices.</summary>
        internal static List<List<Point3DMgd>> FacesOf(Entity e)
        {
            var faces = e.Data.Where(i => i.Code == FaceCode && i.Value is List<Item>)
                              .Select(i => ((List<Item>)i.Value).Select(p => p.Value).OfType<Point3DMgd>().ToList()).ToList();
            if (faces.Count > 0) return faces;
            if (e.Type == "3DFACE" || e.Type == "SOLID")
            {
                var c = new List<Point3DMgd>();
                foreach (int k in e.Type == "SOLID" ? new[] { 10, 11, 13, 12 } : new[] { 10, 11, 12, 13 })
                    if (e.Data.Get(k) is Point3DMgd p && !(c.Count > 0 && Same(c.Last(), p)) && !(c.Count > 1 && Same(c[0], p))) c.Add(p);
                if (c.Count >= 3) faces.Add(c);
            }
            else if (Cv.IsPolyline(e) && e.Vertices.Count >= 3)
            {
                faces.Add(e.Vertices.Select(v => v.Point).ToList());
            }
            return faces;
        }

        private static bool Same(Point3DMgd a, Point3DMgd b) => Math.Abs(a.x - b.x) < 1e-12 && Math.Abs(a.y - b.y) < 1e-12 && Math.Abs(a.z - b.z) < 1e-12;

        /// <summary>Faces given as entity ids (faces, solids, meshes, polylines) or as arrays of points.</summary>
        private static List<List<Point3DMgd>> FacesFrom(CADDatoArrayMgd arr)
        {
            var faces = new List<List<Point3DMgd>>();
            foreach (Item i in Cv.ToItems(arr)) Collect(i.Value, faces);
            return faces;
        }

        private static void Collect(object v, List<List<Point3DMgd>> faces)
        {
            if (v is Entity e && !e.Erased) faces.AddRange(FacesOf(e));
            else if (v is List<Item> l)
            {
                var pts = l.Select(x => x.Value).OfType<Point3DMgd>().ToList();
                if (pts.Count >= 3 && pts.Count == l.Count) faces.Add(pts);
                else foreach (Item x in l) Collect(x.Value, faces);
            }
        }

        private static IEntityIDMgd Make(string type, IEnumerable<List<Point3DMgd>> faces, string layer)
        {
            var e = new Entity(type);
            if (!string.IsNullOrEmpty(layer)) e.Layer = layer;
            foreach (var f in faces) e.Data.Add(new Item(FaceCode, f.Select(p => new Item(10, new Point3DMgd(p.x, p.y, p.z))).ToList()));
            Drawing.Current.Add(e);
            return Cv.Id(e, Cv.ENT);
        }

        private static void AppendFaces(CADDatoArrayMgd faces, List<List<Point3DMgd>> list)
        {
            foreach (var f in list)
            {
                var a = new CADDatoArrayMgd();
                foreach (Point3DMgd p in f) a.Add(10, new Point3DMgd(p.x, p.y, p.z));
                faces.Add(faces.GetCount(), a);
            }
        }

        public virtual int GetFacesFromSolid3d(CADDatoArrayMgd faces, IEntityIDMgd solid3dID, double maxNodeSpacingDen, double maxSubdivisions)
        {
            Entity e = Ent(solid3dID);
            if (e == null || faces == null) return Cv.KO;
            AppendFaces(faces, FacesOf(e));
            return Cv.OK;
        }

        public virtual int GetFacesFromMesh(CADDatoArrayMgd faces, IEntityIDMgd meshID) => GetFacesFromSolid3d(faces, meshID, 0, 0);

        /// <summary>Appends the indexes of the other solids whose boxes overlap the solid's; returns how many.</summary>
        public virtual int CheckInterference(IEntityIDMgd solidID, CADDatoArrayMgd otherSolidIDs, CADDatoArrayMgd solidIDInterfereIndexes)
        {
            Entity s = Ent(solidID);
            if (s == null || otherSolidIDs == null) return 0;
            int n = 0;
            for (int i = 0; i < otherSolidIDs.GetCount(); i++)
            {
                if (!Overlap(s, Ent(otherSolidIDs[i].GetEntityID()))) continue;
                solidIDInterfereIndexes?.Add(n, i);
                n++;
            }
            return n;
        }

        private static bool Overlap(Entity a, Entity b)
        {
            if (a == null || b == null || !a.Drawing.GetExtents(a, out var a0, out var a1) || !b.Drawing.GetExtents(b, out var b0, out var b1)) return false;
            return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
        }

        /// <summary>Joins the second solid into the first (mode 1: subtracts it, its faces turned inside out; other modes:
        /// adds it); the second solid stays in the drawing (callers erase it when it was only a cutter). CD_KO when they do not overlap.</summary>
        public virtual int ManageInterference(IEntityIDMgd solidID1, IEntityIDMgd solidID2, int manageInterference)
        {
            Entity a = Ent(solidID1), b = Ent(solidID2);
            if (!Overlap(a, b)) return Cv.KO;
            foreach (var f in FacesOf(b))
            {
                var pts = manageInterference == 1 ? Enumerable.Reverse(f).ToList() : f;
                a.Data.Add(new Item(FaceCode, pts.Select(p => new Item(10, new Point3DMgd(p.x, p.y, p.z))).ToList()));
            }
            return Cv.OK;
        }

        public virtual int CreateSolid3dFromFaces(out IEntityIDMgd solidId, CADDatoArrayMgd facesIDs, string layer, bool createMeshIfFailed)
        {
            var faces = FacesFrom(facesIDs);
            solidId = faces.Count > 0 ? Make("3DSOLID", faces, layer) : null;
            return solidId != null ? Cv.OK : Cv.KO;
        }

        public virtual int CreateMeshFromFaces(out IEntityIDMgd id, CADDatoArrayMgd facesIDs, string layer, bool createSolid3dFromMesh)
        {
            var faces = FacesFrom(facesIDs);
            id = faces.Count > 0 ? Make(createSolid3dFromMesh ? "3DSOLID" : "MESH", faces, layer) : null;
            return id != null ? Cv.OK : Cv.KO;
        }

        /// <summary>A surface of the faces; with a thickness, also the faces moved along Z by it.</summary>
        public virtual int CreateSurfaceFromFaces(out IEntityIDMgd surfId, CADDatoArrayMgd facesIDs, string layer, double thick)
        {
            var faces = FacesFrom(facesIDs);
            if (Math.Abs(thick) > 0)
                faces = faces.Concat(faces.Select(f => f.Select(p => new Point3DMgd(p.x, p.y, p.z + thick)).Reverse().ToList())).ToList();
            surfId = faces.Count > 0 ? Make("SURFACE", faces, layer) : null;
            return surfId != null ? Cv.OK : Cv.KO;
        }

        /// <summary>Materials are kept in the drawing's dictionary MATERIAL:name (codes 10010-10017).</summary>
        public virtual int AddMaterial(string name, string description, int res, int green, int blue, double opacity, double refraction, double reflectivity)
        {
            if (string.IsNullOrEmpty(name)) return Cv.KO;
            if (Drawing.Current.Dictionaries.ContainsKey("MATERIAL:" + name)) return -1;
            Drawing.Current.Dictionaries["MATERIAL:" + name] = new List<Item>
            {
                new Item(10010, name), new Item(10011, description ?? ""), new Item(10012, res), new Item(10013, green),
                new Item(10014, blue), new Item(10015, opacity), new Item(10016, refraction), new Item(10017, reflectivity)
            };
            return Cv.OK;
        }

        /// <summary>Request by key on the material the entity uses (its code 10010, or the material of its layer).</summary>
        public virtual int GetMaterialData(IEntityIDMgd entId, CADDatoArrayMgd materialData)
        {
            Entity e = Ent(entId);
            if (e == null || materialData == null) return Cv.KO;
            string name = e.Data.Get(10010) as string ?? e.Drawing.GetRecord(Drawing.LayerTable, e.Layer)?.Data.Get(10010) as string;
            if (name == null || !e.Drawing.Dictionaries.TryGetValue("MATERIAL:" + name, out List<Item> m)) return Cv.KO;
            for (int i = 0; i < materialData.GetCount(); i++) Cv.Set(materialData[i], m.Get(materialData[i].Tipo));
            return Cv.OK;
        }

        /// <summary>Area: the sum of the faces' areas; volume: of the closed body the faces bound (divergence theorem).</summary>
        public virtual int GetQuantities(IEntityIDMgd entId, ref double area, ref double volume)
        {
            Entity e = Ent(entId);
            if (e == null) return Cv.KO;
            double a = 0, v = 0;
            foreach (var f in FacesOf(e))
            {
                for (int i = 1; i + 1 < f.Count; i++)
                {
                    Point3DMgd p0 = f[0], p1 = f[i], p2 = f[i + 1];
                    double cx = (p1.y - p0.y) * (p2.z - p0.z) - (p1.z - p0.z) * (p2.y - p0.y);
                    double cy = (p1.z - p0.z) * (p2.x - p0.x) - (p1.x - p0.x) * (p2.z - p0.z);
                    double cz = (p1.x - p0.x) * (p2.y - p0.y) - (p1.y - p0.y) * (p2.x - p0.x);
                    a += Math.Sqrt(cx * cx + cy * cy + cz * cz) / 2;
                    v += (p0.x * (p1.y * p2.z - p1.z * p2.y) - p0.y * (p1.x * p2.z - p1.z * p2.x) + p0.z * (p1.x * p2.y - p1.y * p2.x)) / 6;
                }
            }
            area = a;
            volume = e.Type == "3DSOLID" ? Math.Abs(v) : 0;
            return Cv.OK;
        }

        /// <summary>Sweeps the section (points) along the path (points): side faces between consecutive copies of the
        /// section and its holes, and the two end faces. Each copy stands at its path point in the plane square to the path
        /// (at a vertex, the plane halving the turn, reached along the incoming segment), the section's origin on the path.</summary>
        public virtual int CreateSolid3dFromSectionAndPath(out IEntityIDMgd solidId, CADDatoArrayMgd section, CADDatoArrayMgd holes, CADDatoArrayMgd path, string layer)
        {
            solidId = null;
            var sec = Points(section);
            // A section given as one number is a circle of that radius (as 16 chords).
            if (sec.Count == 0 && Cv.ToItems(section).Count() == 1 && Cv.ToItems(section).First().Value is double radius && radius > 0)
                sec = Enumerable.Range(0, 16).Select(i => new Point3DMgd(radius * Math.Cos(i * Math.PI / 8), radius * Math.Sin(i * Math.PI / 8), 0)).ToList();
            var all = Points(path);
            var pth = all.Where((p, i) => i == 0 || !Same(p, all[i - 1])).ToList();
            if (sec.Count < 3 || pth.Count < 2) return Cv.KO;
            var loops = new List<List<Point3DMgd>> { sec };
            foreach (Item h in Cv.ToItems(holes))
                if (h.Value is List<Item> hl && hl.Select(x => x.Value).OfType<Point3DMgd>().Count() >= 3)
                    loops.Add(hl.Select(x => x.Value).OfType<Point3DMgd>().Reverse().ToList());
            var faces = new List<List<Point3DMgd>>();
            foreach (var loop in loops)
            {
                var rings = pth.Select((p, k) => Ring(loop, p, Dir(pth[Math.Max(k - 1, 0)], pth[Math.Max(k, 1)]), Dir(pth[Math.Min(k, pth.Count - 2)], pth[Math.Min(k + 1, pth.Count - 1)]))).ToList();
                for (int r = 0; r + 1 < rings.Count; r++) faces.AddRange(Band(rings[r], rings[r + 1], true));
                faces.Add(Enumerable.Reverse(rings[0]).ToList());
                faces.Add(rings.Last());
            }
            solidId = Make("3DSOLID", faces, layer);
            return Cv.OK;
        }

        private static double[] Dir(Point3DMgd a, Point3DMgd b)
        {
            double dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z, l = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            return new[] { dx / l, dy / l, dz / l };
        }

        /// <summary>The section placed at p: x to the right looking along din, y up, square to din (a vertical din keeps
        /// the section as drawn in plan); then moved along din onto the plane halving the turn from din to dout.</summary>
        private static List<Point3DMgd> Ring(List<Point3DMgd> loop, Point3DMgd p, double[] din, double[] dout)
        {
            double h = Math.Sqrt(din[0] * din[0] + din[1] * din[1]);
            double[] u = h < 1e-9 ? new[] { 1.0, 0, 0 } : new[] { din[1] / h, -din[0] / h, 0 };
            double[] v = h < 1e-9 ? new[] { 0, 1.0, 0 } : new[] { -din[0] * din[2] / h, -din[1] * din[2] / h, h };
            double[] n = { din[0] + dout[0], din[1] + dout[1], din[2] + dout[2] };
            return loop.Select(q =>
            {
                double[] w = { q.x * u[0] + q.y * v[0], q.x * u[1] + q.y * v[1], q.x * u[2] + q.y * v[2] };
                double s = -(w[0] * n[0] + w[1] * n[1] + w[2] * n[2]) / (din[0] * n[0] + din[1] * n[1] + din[2] * n[2]);
                return new Point3DMgd(p.x + w[0] + s * din[0], p.y + w[1] + s * din[1], p.z + w[2] + s * din[2]);
            }).ToList();
        }

        private static List<Point3DMgd> Points(CADDatoArrayMgd a) => Cv.ToItems(a).Select(i => i.Value).OfType<Point3DMgd>().ToList();

        private static IEnumerable<List<Point3DMgd>> Band(List<Point3DMgd> a, List<Point3DMgd> b, bool closed)
        {
            int n = Math.Min(a.Count, b.Count);
            for (int i = 0; i < (closed ? n : n - 1); i++)
            {
                int j = (i + 1) % n;
                yield return new List<Point3DMgd> { a[i], a[j], b[j], b[i] };
            }
        }

        /// <summary>A solid through the sections (polylines, in order): faces between consecutive sections' vertices,
        /// and the first and last sections as end faces when they are closed. The path and options are kept as data.</summary>
        public virtual int CreateLoftedSolid3d(out IEntityIDMgd solidID, CADDatoArrayMgd sectionsID, IEntityIDMgd pathID, CADDatoArrayMgd LoftOptions, string layer)
        {
            solidID = null;
            var sections = Cv.ToItems(sectionsID).Select(i => i.Value as Entity).Where(e => e != null && !e.Erased && e.Vertices.Count > 1).ToList();
            if (sections.Count < 2) return Cv.KO;
            var faces = new List<List<Point3DMgd>>();
            for (int s = 0; s + 1 < sections.Count; s++)
            {
                bool closed = sections[s].Data.Get(10204) is object c && Convert.ToInt32(c) != 0;
                faces.AddRange(Band(sections[s].Vertices.Select(v => v.Point).ToList(), sections[s + 1].Vertices.Select(v => v.Point).ToList(), closed));
            }
            foreach (Entity end in new[] { sections.First(), sections.Last() })
                if (end.Data.Get(10204) is object c && Convert.ToInt32(c) != 0) faces.Add(end.Vertices.Select(v => v.Point).ToList());
            solidID = Make("3DSOLID", faces, layer);
            Entity made = Ent(solidID);
            if (Ent(pathID) is Entity p) made.Data.Add(new Item(340, p));
            if (LoftOptions != null) made.Data.Add(new Item(10704, Cv.ToItems(LoftOptions)));
            return Cv.OK;
        }

        /// <summary>A box of the three sizes centred on the point; with only the first size, a sphere of that radius
        /// (as 8 x 4 faces).</summary>
        public virtual int CreateBoxOrSphere(out IEntityIDMgd solidID, double xDim, double yDim, double zDim, double xCen, double yCen, double zCen, string layer)
        {
            solidID = null;
            var faces = new List<List<Point3DMgd>>();
            if (xDim > 0 && yDim > 0 && zDim > 0)
            {
                double x0 = xCen - xDim / 2, x1 = xCen + xDim / 2, y0 = yCen - yDim / 2, y1 = yCen + yDim / 2, z0 = zCen - zDim / 2, z1 = zCen + zDim / 2;
                Point3DMgd P(double x, double y, double z) => new Point3DMgd(x, y, z);
                faces.Add(new List<Point3DMgd> { P(x0, y0, z0), P(x0, y1, z0), P(x1, y1, z0), P(x1, y0, z0) });
                faces.Add(new List<Point3DMgd> { P(x0, y0, z1), P(x1, y0, z1), P(x1, y1, z1), P(x0, y1, z1) });
                faces.Add(new List<Point3DMgd> { P(x0, y0, z0), P(x1, y0, z0), P(x1, y0, z1), P(x0, y0, z1) });
                faces.Add(new List<Point3DMgd> { P(x1, y0, z0), P(x1, y1, z0), P(x1, y1, z1), P(x1, y0, z1) });
                faces.Add(new List<Point3DMgd> { P(x1, y1, z0), P(x0, y1, z0), P(x0, y1, z1), P(x1, y1, z1) });
                faces.Add(new List<Point3DMgd> { P(x0, y1, z0), P(x0, y0, z0), P(x0, y0, z1), P(x0, y1, z1) });
            }
            else if (xDim > 0)
            {
                const int nu = 8, nv = 4;
                Point3DMgd S(int i, int j)
                {
                    double u = 2 * Math.PI * i / nu, v = Math.PI * j / nv - Math.PI / 2;
                    return new Point3DMgd(xCen + xDim * Math.Cos(v) * Math.Cos(u), yCen + xDim * Math.Cos(v) * Math.Sin(u), zCen + xDim * Math.Sin(v));
                }
                for (int i = 0; i < nu; i++)
                    for (int j = 0; j < nv; j++)
                        faces.Add(new List<Point3DMgd> { S(i, j), S(i + 1, j), S(i + 1, j + 1), S(i, j + 1) }.Where((p, k) => !(j == 0 && k == 1) && !(j == nv - 1 && k == 3)).ToList());
            }
            else return Cv.KO;
            solidID = Make("3DSOLID", faces, layer);
            return Cv.OK;
        }

        public virtual int SurfaceToMesh(IEntityIDMgd surfId, ref IEntityIDMgd meshId, double maxEdgeLen)
        {
            Entity s = Ent(surfId);
            if (s == null) return Cv.KO;
            meshId = Make("MESH", FacesOf(s), s.Layer);
            return Cv.OK;
        }
    }
}
