// Stand-in for the CAD program's geometry services: 4x4 transforms and extents of entities.
using System;
using System.Collections.Generic;
using System.Linq;
using Quatania.GenericDatoMgd;

namespace CadDrawing
{
    public sealed partial class Drawing
    {
        /// <summary>Codes holding points (transformed with translation); other point-valued codes are vectors.</summary>
        private static bool IsPointCode(string type, int code) =>
            code >= 10 && code <= 18 && !(type == "ELLIPSE" && code == 11) && !(type == "IMAGE" && (code == 11 || code == 12));

        public static double[,] Identity() => new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        public static Point3DMgd Apply(double[,] m, Point3DMgd p, bool vector = false)
        {
            double w = vector ? 0 : 1;
            return new Point3DMgd(m[0, 0] * p.x + m[0, 1] * p.y + m[0, 2] * p.z + m[0, 3] * w,
                                  m[1, 0] * p.x + m[1, 1] * p.y + m[1, 2] * p.z + m[1, 3] * w,
                                  m[2, 0] * p.x + m[2, 1] * p.y + m[2, 2] * p.z + m[2, 3] * w);
        }

        public static double[,] Multiply(double[,] a, double[,] b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) r[i, j] += a[i, k] * b[k, j];
            return r;
        }

        /// <summary>The block-to-world matrix of an INSERT: scale (41/42/43), rotation (50, radians), position (10),
        /// after moving the block's base point (10 of the block record) to the origin.</summary>
        public double[,] InsertMatrix(Entity insert)
        {
            double sx = D(insert.Data.Get(41), 1), sy = D(insert.Data.Get(42), sx), sz = D(insert.Data.Get(43), sx);
            double a = D(insert.Data.Get(50), 0), c = Math.Cos(a), s = Math.Sin(a);
            var p = insert.Data.Get(10) as Point3DMgd ?? new Point3DMgd();
            var b = GetRecord(BlockTable, insert.BlockName)?.Data.Get(10) as Point3DMgd ?? new Point3DMgd();
            // The matrix ignores the insert's extrusion direction (210), which the CAD program
            // folds into the block transform, so only rotation about Z is modelled.
            var m = new double[,] { { c * sx, -s * sy, 0, p.x }, { s * sx, c * sy, 0, p.y }, { 0, 0, sz, p.z }, { 0, 0, 0, 1 } };
            return Multiply(m, new double[,] { { 1, 0, 0, -b.x }, { 0, 1, 0, -b.y }, { 0, 0, 1, -b.z }, { 0, 0, 0, 1 } });
        }

        private static double D(object v, double dflt) => v == null ? dflt : Convert.ToDouble(v);

        /// <summary>Applies a 4x4 matrix (row-major, column vectors) to the entity: its points, vertices, nested point lists,
        /// radius/height and scale (by the matrix's scale), rotation (by the matrix's rotation about Z) and its attributes.</summary>
        public void Transform(Entity e, double[,] m)
        {
            double scale = Math.Sqrt(Math.Abs(m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]));
            double rot = Math.Atan2(m[1, 0], m[0, 0]);
            foreach (Item i in e.Data) TransformItem(e.Type, i, m, scale, rot);
            foreach (Vertex v in e.Vertices) v.Point = Apply(m, v.Point);
            foreach (Entity a in e.Attributes) Transform(a, m);
        }

        private static void TransformItem(string type, Item i, double[,] m, double scale, double rot)
        {
            if (i.Value is Point3DMgd p) i.Value = Apply(m, p, !IsPointCode(type, i.Code));
            else if (i.Value is List<Item> list)
            {
                foreach (Item j in list) TransformItem(type, j, m, scale, rot);
            }
            else if (i.Value is double d)
            {
                if (i.Code == 50 || (i.Code == 51 && type == "ARC")) i.Value = d + rot;
                else if ((i.Code == 40 && type != "ELLIPSE") || (type == "INSERT" && i.Code >= 41 && i.Code <= 43)) i.Value = d * scale;
            }
        }

        /// <summary>The entity's bounding box; false when it has no geometry.</summary>
        public bool GetExtents(Entity e, out Point3DMgd min, out Point3DMgd max)
        {
            var pts = new List<Point3DMgd>();
            CollectPoints(e, Identity(), pts, 0);
            if (pts.Count == 0)
            {
                min = new Point3DMgd();
                max = new Point3DMgd();
                return false;
            }
            min = new Point3DMgd(pts.Min(p => p.x), pts.Min(p => p.y), pts.Min(p => p.z));
            max = new Point3DMgd(pts.Max(p => p.x), pts.Max(p => p.y), pts.Max(p => p.z));
            return true;
        }

        /// <summary>Extents of the whole model space.</summary>
        public bool GetExtents(out Point3DMgd min, out Point3DMgd max)
        {
            var pts = new List<Point3DMgd>();
            foreach (Entity e in Entities) CollectPoints(e, Identity(), pts, 0);
            min = pts.Count == 0 ? new Point3DMgd() : new Point3DMgd(pts.Min(p => p.x), pts.Min(p => p.y), pts.Min(p => p.z));
            max = pts.Count == 0 ? new Point3DMgd() : new Point3DMgd(pts.Max(p => p.x), pts.Max(p => p.y), pts.Max(p => p.z));
            return pts.Count > 0;
        }

        private void CollectPoints(Entity e, double[,] m, List<Point3DMgd> pts, int depth)
        {
            if (depth > 16) return;
            double r = D(e.Data.Get(40), 0);
            foreach (Item i in e.Data)
            {
                if (i.Value is Point3DMgd p && IsPointCode(e.Type, i.Code))
                {
                    pts.Add(Apply(m, p));
                    // Circles and arcs add the box of the full circle in X and Y only, so an ARC's
                    // extents take in its whole circle; the CAD program bounds just the arc's
                    // sweep.
                    if (i.Code == 10 && (e.Type == "CIRCLE" || e.Type == "ARC"))
                    {
                        pts.Add(Apply(m, new Point3DMgd(p.x - r, p.y - r, p.z)));
                        pts.Add(Apply(m, new Point3DMgd(p.x + r, p.y + r, p.z)));
                    }
                }
                else if (i.Value is List<Item> list)
                {
                    CollectNested(list, m, pts);
                }
            }
            // Vertices add only their points, so bulge arcs that bow out past them are left out of
            // the box, unlike the CAD program's extents.
            foreach (Vertex v in e.Vertices) pts.Add(Apply(m, v.Point));
            foreach (Entity a in e.Attributes) CollectPoints(a, m, pts, depth + 1);
            if (e.Type == "INSERT")
            {
                TableRecord block = GetRecord(BlockTable, e.BlockName);
                if (block != null)
                {
                    double[,] mi = Multiply(m, InsertMatrix(e));
                    foreach (Entity b in block.Entities.Where(b => b.Type != "ATTDEF")) CollectPoints(b, mi, pts, depth + 1);
                }
            }
        }

        private static void CollectNested(List<Item> list, double[,] m, List<Point3DMgd> pts)
        {
            foreach (Item j in list)
            {
                if (j.Value is Point3DMgd q && j.Code >= 10 && j.Code <= 18) pts.Add(Apply(m, q));
                else if (j.Value is List<Item> l) CollectNested(l, m, pts);
            }
        }
    }
}
