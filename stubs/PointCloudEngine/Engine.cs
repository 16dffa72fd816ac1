// Stand-in for the native point-cloud engine's setter, selector, triangulator, contouring and registration modules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using CadDrawing;
using Dizfs_namespaceMgd;
using PointCloudModel;
using Quatania.GenericDatoMgd;

namespace PointCloudSetter
{
    /// <summary>The picked cloud's display settings, selections and rototranslation, and the georeferencing of a .zfs scan
    /// through its reader (026's factory), the points picked on a scan's picture and what they draw. The FARO members need
    /// that maker's reader, which is not here.</summary>
    public class CSetter : IDisposable
    {
        static uint max2D = 200000, max3D = 100000;
        static double dimPoints = 0.002;
        static bool dynamicZoom;
        static int triMode = 1, pointColor = 1, triangleColor = 1;

        public void Dispose() { }
        public void RefreshMgd() { }

        public string SelectUniqueEntityDataMgd() => PcStore.PickEntity();
        public string SelectEntityDataMgd() => PcStore.PickEntity();

        /// <summary>The picked cloud entity's handle as a number.</summary>
        public void GetUniqueEntityDataId(ref long id)
        {
            Entity e = PcStore.Current == null ? null : PcStore.FindEntity(PcStore.Current);
            id = e == null ? 0 : long.Parse(e.Handle, NumberStyles.HexNumber);
        }

        public string GetModelPathMgd() => PcStore.Get(PcStore.Current)?.Path ?? "";

        static PcModel Model => PcStore.Get(PcStore.Current);

        public void ResetSelectionMgd() { }
        public void SetNullSelectionMgd() { if (Model != null) foreach (PcSelection s in Model.Selections) s.Active = false; }

        public void ActivateSelectionMgd(string name)
        {
            PcSelection s = Model?.Selections.FirstOrDefault(x => x.Name == name);
            if (s != null) s.Active = true;
        }

        public void EraseSelectionMgd(string name) => Model?.Selections.RemoveAll(x => x.Name == name);

        /// <summary>1 when renamed; 0 when the name is taken or the selection is not there.</summary>
        public int ModifySelectionNameMgd(string oldName, string newName)
        {
            PcSelection s = Model?.Selections.FirstOrDefault(x => x.Name == oldName);
            if (s == null || string.IsNullOrEmpty(newName) || Model.Selections.Any(x => x.Name == newName)) return 0;
            s.Name = newName;
            return 1;
        }

        public string[] GetSelectionNameMgd(string model) => PcStore.Get(model)?.Selections.Select(s => s.Name).ToArray() ?? new string[0];
        public string[] GetSelectedSelectionNameMgd(string model) => PcStore.Get(model)?.Selections.Where(s => s.Active).Select(s => s.Name).ToArray() ?? new string[0];

        /// <summary>The active selections' points, one "x y z" line each.</summary>
        public void WriteASCIISelectionMgd(string file)
        {
            PcModel m = Model;
            using (var w = new StreamWriter(file))
                if (m != null)
                    foreach (PcSelection s in m.Selections.Where(x => x.Active))
                        foreach (int i in s.Indices) w.WriteLine(PointCloudLoader.CLoader.Xyz(m.World(m.Points[i]), 3));
        }

        public void SetMaxNumPointsInsideVport2DMgd(uint n) => max2D = n;
        public uint GetMaxNumPointsInsideVport2DMgd() => max2D;
        public void SetMaxNumPointsInsideVport3DMgd(uint n) => max3D = n;
        public uint GetMaxNumPointsInsideVport3DMgd() => max3D;
        public void SetDimPointsInsideVportMgd(double d) => dimPoints = d;
        public double GetDimPointsInsideVportMgd() => dimPoints;
        public void SetDynamicZoomMgd(bool on) => dynamicZoom = on;
        public bool GetDynamicZoomMgd() => dynamicZoom;
        public void SetPointTriModeMgd(int mode) => triMode = mode;
        public int GetPointTriModeMgd() => triMode;
        public void SetPointColorMgd(int c) => pointColor = c;
        public int GetPointColorMgd() => pointColor;
        public void SetTriangleColorMgd(int c) => triangleColor = c;
        public int GetTriangleColorMgd() => triangleColor;

        /// <summary>The model's 4x4 matrix by rows; 0 when no drawn cloud has that name.</summary>
        public int GetRotTransMatrix(string model, double[] r1, double[] r2, double[] r3, double[] r4)
        {
            PcModel m = PcStore.Get(model);
            if (m == null || PcStore.FindEntity(model) == null) return 0;
            double[][] rows = { r1, r2, r3, r4 };
            for (int r = 0; r < 4; r++) Array.Copy(m.Matrix, r * 4, rows[r], 0, 4);
            return 1;
        }

        public int SetRotTransMatrix(string model, double[] r1, double[] r2, double[] r3, double[] r4)
        {
            PcModel m = PcStore.Get(model);
            if (m == null || PcStore.FindEntity(model) == null) return 0;
            m.Undo.Push(m.Matrix);
            m.Matrix = r1.Concat(r2).Concat(r3).Concat(r4).ToArray();
            return 1;
        }

        public void UndoRotTransMatrix(string model)
        {
            PcModel m = PcStore.Get(model);
            if (m != null && m.Undo.Count > 0) m.Matrix = m.Undo.Pop();
        }

        public void GetDistance3D_mgd(double[] a, double[] b, ref double dist) => dist = Dist(a, b);
        static double Dist(double[] a, double[] b) => Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]) + (a[2] - b[2]) * (a[2] - b[2]));

        static void NoScanReader() => Session.Log("point cloud: no FARO scan reader here");

        /// <summary>The station file's rototranslation (CreateRoTransMatrixMgd), which the picture's points take with applyMatrix 1.</summary>
        static double[] stationMatrix = PcModel.Identity();
        /// <summary>The 3D polyline that the picture's clicks are drawing.</summary>
        static Entity poly;

        static double Azimuth(double[] from, double[] to) => Math.Atan2(to[1] - from[1], to[0] - from[0]);

        /// <summary>Places the picked cloud (a .zfs scan, read in the scanner's frame) in the stations' system: the scanner
        /// stands at laser1 (its elevation already less the prism's), turned about z so that the target's local point
        /// (localTarget) points at the surveyed target.</summary>
        public void SetPC_RotTranslaMgd3(double horFrom, double[] l1, double[] l2, double[] target, double[] localTarget)
        {
            PcModel m = Model;
            if (m == null) return;
            m.Undo.Push(m.Matrix);
            m.Matrix = Station(l1, target, localTarget);
        }

        static double[] Station(double[] l1, double[] target, double[] localTarget)
        {
            double a = Azimuth(l1, target) - Math.Atan2(localTarget[1], localTarget[0]), c = Math.Cos(a), s = Math.Sin(a);
            return new[] { c, -s, 0, l1[0], s, c, 0, l1[1], 0, 0, 1, l1[2], 0, 0, 0, 1 };
        }

        /// <summary>Where the target shows in a .zfs scan's picture (x its pixel column, y its line row) when the scanner stands
        /// at laser1 with its horizontal zero towards laser2: from the scan's first angles (hf, vf, from the zenith) and
        /// steps (hp, vp). Left as they are when it falls outside the cols x rows picture.</summary>
        public void GetPixFromWcsMgd2(double hf, double vf, double hp, double vp, double[] l1, double[] l2, double[] t, double cols, double rows, ref int x, ref int y)
        {
            double full = 2 * Math.PI / Math.Abs(hp), k = (Azimuth(l1, t) - Azimuth(l1, l2) - hf) / hp;
            int line = (int)Math.Round((k % full + full) % full);
            int pixel = (int)Math.Round((Math.Atan2(Math.Sqrt((t[0] - l1[0]) * (t[0] - l1[0]) + (t[1] - l1[1]) * (t[1] - l1[1])), t[2] - l1[2]) - vf) / vp);
            if (line < rows && pixel >= 0 && pixel < cols) { x = pixel; y = line; }
        }

        public void GetFaroPixFromWcs3Pt(double hf, double vf, double hp, double vp, double[] l1, double[] l2, double[] t, double cols, double rows, ref int x, ref int y) => NoScanReader();

        /// <summary>The .zfs scan's point at (line, pixel), in the scanner's frame; pt is left as it is when the scan is not
        /// read or that pixel has no return.</summary>
        public void GetLocalPtFromzfsMgd(int line, int pixel, string file, double[] pt)
        {
            IDizf scan = IDizfFactoryMgd.getFactory().getDizf();
            var found = new ArrayList();
            if (scan.GetGeneralData(file) != 0 && scan.ReadRangePointData(file, found, 0, line, line + 1, pixel, pixel + 1, 1, 0) > 0)
                ((IDizf_pt)found[0]).getcoord(pt);
        }

        /// <summary>Refines the picked cloud's placement (as SetPC_RotTranslaMgd3 left it): moves it so that its point nearest
        /// the surveyed target falls on the target; geodata gets the move.</summary>
        public void SetGeoRefinement2(double[] geodata, double[] target, string file)
        {
            PcModel m = Model;
            if (m == null || m.Points.Count == 0) return;
            double[] near = m.Points.Select(m.World).OrderBy(p => Dist(p, target)).First();
            m.Undo.Push(m.Matrix);
            m.Matrix = (double[])m.Matrix.Clone();
            for (int k = 0; k < 3; k++) { geodata[k] = target[k] - near[k]; m.Matrix[k * 4 + 3] += geodata[k]; }
        }

        /// <summary>The station file's rototranslation for the picture's points, as SetPC_RotTranslaMgd3 places a scan.</summary>
        public void CreateRoTransMatrixMgd(double hor, double[] l1, double[] l2, int a, int b, double[] target, double[] localTarget) =>
            stationMatrix = Station(l1, target, localTarget);

        /// <summary>What a click on a .zfs scan's picture draws (cmd as 033's CmdType): 0 a point, 2 a vertex added to the
        /// drawing's last 3D polyline, 3 a new 3D polyline, 4 a vertex of it, 5 the polyline ended. The point is the scan's
        /// point at (line, pixel), through the station file's matrix (applyMatrix 1) or the picked cloud's (2), also given in
        /// hit. 1 when drawn; 0 when the pixel has no return or there is no polyline to add to.</summary>
        public int AddEnt2CadMgd(int line, int pixel, string file, int cmd, int applyMatrix, int a, int b, double[] hit)
        {
            if (cmd == 5) { poly = null; return 1; }
            double[] p = { double.NaN, 0, 0 };
            GetLocalPtFromzfsMgd(line, pixel, file, p);
            if (double.IsNaN(p[0])) return 0;
            PcModel.Apply(applyMatrix == 1 ? stationMatrix : applyMatrix == 2 && Model != null ? Model.Matrix : PcModel.Identity(), p).CopyTo(hit, 0);
            var at = new Point3DMgd(hit[0], hit[1], hit[2]);
            Drawing d = Drawing.Current;
            if (cmd == 0) d.Add(new Entity("POINT") { Data = { new Item(10, at) } });
            else if (cmd == 3) (poly = d.Add(new Entity("POLYLINE") { Data = { new Item(70, 8) } })).Vertices.Add(new Vertex(at));
            else if (cmd == 4 && poly != null && !poly.Erased) poly.Vertices.Add(new Vertex(at));
            else if (cmd == 2 && d.Entities.LastOrDefault(e => e.Type == "POLYLINE") is Entity last) last.Vertices.Add(new Vertex(at));
            else return 0;
            return 1;
        }

        /// <summary>The .zfs scan's point at (line, pixel) in xyz: coordType 0 in the scanner's frame, else through the matrix of
        /// the scan's cloud in the drawing (entId, or the cloud named as the file when 0; entId then gets it). 1 when read.</summary>
        public int Get3PtFromScanFileMgd(int line, int pixel, string file, ref long entId, int coordType, int geodatum, int fromIdx, double[] xyz)
        {
            double[] p = { double.NaN, 0, 0 };
            GetLocalPtFromzfsMgd(line, pixel, file, p);
            if (double.IsNaN(p[0])) return 0;
            Entity e = entId != 0 ? Drawing.Current.GetEntity(entId.ToString("X")) : PcStore.FindEntity(Path.GetFileNameWithoutExtension(file.Replace('\\', '/')));
            PcModel m = coordType == 0 || e == null ? null : PcStore.Get(e.Data.Get(1) as string);
            if (m != null) entId = long.Parse(e.Handle, NumberStyles.HexNumber);
            (m == null ? p : m.World(p)).CopyTo(xyz, 0);
            return 1;
        }
    }
}

namespace PointCloudSelector
{
    /// <summary>The clipping boxes of the picked cloud: each a plane (3 points) with a thickness centred on it, moved
    /// along its normal; a selection keeps the points inside the active box (and inside the 3 points' extent in X and Y).</summary>
    public class CSelector : IDisposable
    {
        class Box { public double[] A, B, C; public double Depth = 1, Offset, Origin; }
        static readonly Box[] boxes = { new Box(), new Box(), new Box() };
        static int active;
        static bool filterOn;

        public void Dispose() { }
        public void RefreshMgd() { }
        public void SetDialogOnOffSelectionMgd(bool on) => filterOn = on;
        public void SetActiveBoxMgd(int box) => active = box;

        public void SelByPlaneSetId(long id)
        {
            Entity e = Drawing.Current.GetEntity(id.ToString("X"));
            if (e != null && e.Type == PcStore.EntityType) PcStore.Current = (string)e.Data.Get(1);
        }

        public string SelectEntityMgd() => PcStore.PickEntity();
        /// <summary>The slider runs 0..1000 with 500 at the box's origin; its ends move the box by -range/2 and +range/2.</summary>
        public void SetTrackBarBoxMgd(int box, int value, double range) => boxes[box].Offset = boxes[box].Origin + (value - 500) / 1000.0 * range;
        public void SetBoxNewOriginMgd(int box, int value, double range) => boxes[box].Origin = boxes[box].Offset;
        public void SetThicknessMgd(int box, double t) => boxes[box].Depth = t;

        public void Set3PointForPlaneMgd(int dir, double[] a, double[] b, double[] c, double depth)
        {
            Box x = boxes[active];
            x.A = a; x.B = b; x.C = c; x.Depth = depth; x.Offset = x.Origin = 0;
        }

        static double[] AskPoint(string prompt)
        {
            string s = Session.Answer(prompt);
            if (string.IsNullOrEmpty(s)) return null;
            string[] f = s.Split(',');
            return new[] { PcStore.Parse(f[0]), PcStore.Parse(f[1]), f.Length > 2 ? PcStore.Parse(f[2]) : 0 };
        }

        public void Set3PointPlaneMgd(int box)
        {
            double[] a = AskPoint("Primo punto del piano:"), b = a == null ? null : AskPoint("Secondo punto:"), c = b == null ? null : AskPoint("Terzo punto:");
            if (c != null) { active = box; Set3PointForPlaneMgd(0, a, b, c, boxes[box].Depth); }
        }

        public void Set2Point_zaxisPlaneMgd(int box)
        {
            double[] a = AskPoint("Primo punto del piano verticale:"), b = a == null ? null : AskPoint("Secondo punto:");
            if (b != null) { active = box; Set3PointForPlaneMgd(0, a, b, new[] { a[0], a[1], a[2] + 1 }, boxes[box].Depth); }
        }

        static bool Inside(Box x, double[] p)
        {
            if (x.A == null) return true;
            double[] u = Sub(x.B, x.A), v = Sub(x.C, x.A), n = Cross(u, v);
            double len = Math.Sqrt(Dot(n, n));
            if (len == 0) return true;
            double d = Dot(Sub(p, x.A), n) / len - x.Offset;
            if (Math.Abs(d) > x.Depth / 2) return false;
            for (int k = 0; k < 2; k++)
            {
                double lo = Math.Min(x.A[k], Math.Min(x.B[k], x.C[k])), hi = Math.Max(x.A[k], Math.Max(x.B[k], x.C[k]));
                if (hi - lo > 1e-9 && (p[k] < lo - 1e-9 || p[k] > hi + 1e-9)) return false;
            }
            return true;
        }

        static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        static double[] Cross(double[] a, double[] b) => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };

        /// <summary>Saves the points inside the active box as a new selection "Selezione N" of the picked cloud.</summary>
        public void SaveSelectionMgd(bool activate) => SaveSelectionMgd(activate, 0);

        public void SaveSelectionMgd(bool activate, long entId)
        {
            if (entId != 0) SelByPlaneSetId(entId);
            PcModel m = PcStore.Get(PcStore.Current);
            if (m == null) return;
            var sel = new PcSelection { Active = activate };
            int n = m.Selections.Count + 1;
            while (m.Selections.Any(s => s.Name == "Selezione " + n)) n++;
            sel.Name = "Selezione " + n;
            for (int i = 0; i < m.Points.Count; i++)
                if (Inside(boxes[active], m.World(m.Points[i]))) sel.Indices.Add(i);
            m.Selections.Add(sel);
        }

        public string[] GetSelectionNameMgd(string model) => PcStore.Get(model)?.Selections.Select(s => s.Name).ToArray() ?? new string[0];
    }
}

namespace PointCloudTriangulator
{
    public class CTriangulator : IDisposable
    {
        public void Dispose() { }
        public string SelectEntityDataMgd() => PcStore.PickEntity();

        /// <summary>The cloud's extent in drawing coordinates: min (x, y), max (x, y), z (min, max); 1 when read.</summary>
        public int Get3DBoundingBoxMgd(string model, double[] min, double[] max, double[] z)
        {
            PcModel m = PcStore.Get(model);
            if (m == null || m.Points.Count == 0) return 0;
            var w = m.Points.Select(m.World).ToList();
            min[0] = w.Min(p => p[0]); min[1] = w.Min(p => p[1]);
            max[0] = w.Max(p => p[0]); max[1] = w.Max(p => p[1]);
            z[0] = w.Min(p => p[2]); z[1] = w.Max(p => p[2]);
            return 1;
        }

        public string[] GetSelectionNameMgd(string model) => PcStore.Get(model)?.Selections.Select(s => s.Name).ToArray() ?? new string[0];
        public string[] GetSelectedSelectionNameMgdW(string model) => PcStore.Get(model)?.Selections.Where(s => s.Active).Select(s => s.Name).ToArray() ?? new string[0];
        /// <summary>Whether the model has the selection and was read from that source (PcModel.Source).</summary>
        static bool From(string model, string sel, string source)
        {
            PcModel m = PcStore.Get(model);
            return m != null && m.Source == source && m.Selections.Any(s => s.Name == sel);
        }

        public bool IsSelectionNameFromCad3DFACE(string model, string sel) => From(model, sel, PcModel.Cad3DFaces);
        public bool IsSelectionNameFromASC(string model, string sel) => From(model, sel, ".asc");
        public bool IsSelectionTriangulated(string model, string sel) => PcStore.Get(model)?.Selections.FirstOrDefault(s => s.Name == sel)?.Triangles != null;
    }
}

namespace PointCloudTriangulatorThread
{
    /// <summary>Delaunay triangulation (Bowyer-Watson, in plan) of a model's selections.</summary>
    public class CTriangulatorThread
    {
        public void TriangulateSelectionMgd(string model, ArrayList selections)
        {
            PcModel m = PcStore.Get(model);
            if (m == null) return;
            foreach (PcSelection s in m.Selections.Where(x => selections.Contains(x.Name)))
                s.Triangles = Delaunay(s.Indices.Select(i => m.World(m.Points[i])).ToList()).Select(t => t.Select(k => s.Indices[k]).ToArray()).ToList();
        }

        public void DestroyTriangulateSelectionMgd(string model, ArrayList selections)
        {
            PcModel m = PcStore.Get(model);
            if (m != null) foreach (PcSelection s in m.Selections.Where(x => selections.Contains(x.Name))) s.Triangles = null;
        }

        static List<int[]> Delaunay(List<double[]> p)
        {
            int n = p.Count;
            var tris = new List<int[]>();
            if (n < 3) return tris;
            double minX = p.Min(q => q[0]), minY = p.Min(q => q[1]), d = Math.Max(p.Max(q => q[0]) - minX, p.Max(q => q[1]) - minY) * 20 + 1;
            var pts = p.Select(q => new[] { q[0], q[1] }).ToList();
            pts.Add(new[] { minX - d, minY - d }); pts.Add(new[] { minX + 2 * d, minY - d }); pts.Add(new[] { minX - d, minY + 2 * d });
            tris.Add(new[] { n, n + 1, n + 2 });
            for (int i = 0; i < n; i++)
            {
                var bad = tris.Where(t => InCircle(pts, t, pts[i])).ToList();
                var edges = new List<int[]>();
                foreach (int[] t in bad)
                    for (int k = 0; k < 3; k++)
                    {
                        int a = t[k], b = t[(k + 1) % 3];
                        int shared = bad.Count(o => o != t && o.Contains(a) && o.Contains(b));
                        if (shared == 0) edges.Add(new[] { a, b });
                    }
                tris.RemoveAll(bad.Contains);
                foreach (int[] e in edges) tris.Add(new[] { e[0], e[1], i });
            }
            return tris.Where(t => t.All(k => k < n)).ToList();
        }

        static bool InCircle(List<double[]> p, int[] t, double[] q)
        {
            double[] a = p[t[0]], b = p[t[1]], c = p[t[2]];
            double ax = a[0] - q[0], ay = a[1] - q[1], bx = b[0] - q[0], by = b[1] - q[1], cx = c[0] - q[0], cy = c[1] - q[1];
            double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
            double orient = (b[0] - a[0]) * (c[1] - a[1]) - (b[1] - a[1]) * (c[0] - a[0]);
            return orient > 0 ? det > 0 : det < 0;
        }
    }
}

namespace PointCloudIsocurveThread
{
    /// <summary>Contour lines of a triangulated selection, drawn as 3D polylines (one segment a triangle and level).</summary>
    public class CIsocurveThread
    {
        /// <summary>Levels every equidist from minElev to maxElev on layer; with major curves (princ 1) every passoA-th level goes
        /// on layer+"A" and every passoB-th on layer+"B"; with colour ranges (colorPts 1) a legend of the ranges at legendPt.</summary>
        public bool CreateIsoCurves(string model, string selection, string layer, double minElev, double maxElev, double equidist,
            int princ, int drawA, int passoA, int drawB, int passoB, int colorPts, List<CDColorRangeMgd> colors, Point3DMgd legendPt)
        {
            PcModel m = PcStore.Get(model);
            PcSelection s = m?.Selections.FirstOrDefault(x => x.Name == selection);
            if (s?.Triangles == null || equidist <= 0) return false;
            Drawing d = Drawing.Current;
            if (princ != 0)
            {
                int k0 = (int)Math.Ceiling(minElev / equidist - 1e-9);
                for (int k = k0; k * equidist <= maxElev + 1e-9; k++)
                {
                    double z = k * equidist;
                    string lay = layer;
                    if (princ == 1 && drawB == 1 && passoB > 0 && k % passoB == 0) lay = layer + "B";
                    else if (princ == 1 && drawA == 1 && passoA > 0 && k % passoA == 0) lay = layer + "A";
                    foreach (int[] t in s.Triangles)
                    {
                        var cut = new List<double[]>();
                        for (int e = 0; e < 3; e++)
                        {
                            double[] a = m.World(m.Points[t[e]]), b = m.World(m.Points[t[(e + 1) % 3]]);
                            if ((a[2] - z) * (b[2] - z) < 0 || (a[2] == z && b[2] != z))
                            {
                                double f = (z - a[2]) / (b[2] - a[2]);
                                cut.Add(new[] { a[0] + f * (b[0] - a[0]), a[1] + f * (b[1] - a[1]), z });
                            }
                        }
                        if (cut.Count == 2)
                        {
                            var line = new Entity("POLYLINE") { Data = { new Item(8, lay), new Item(70, 8) } };
                            foreach (double[] c in cut) line.Vertices.Add(new Vertex(new Point3DMgd(c[0], c[1], c[2])));
                            d.Add(line);
                        }
                    }
                }
            }
            if (colorPts == 1)
                for (int i = 0; i < colors.Count; i++)
                {
                    var text = new Entity("TEXT") { Data = { new Item(8, layer), new Item(10, new Point3DMgd(legendPt.x, legendPt.y - i, 0)), new Item(40, 0.5),
                        new Item(1, colors[i].Min.ToString("F2", CultureInfo.InvariantCulture) + " - " + colors[i].Max.ToString("F2", CultureInfo.InvariantCulture)), new Item(420, colors[i].Color.ToArgb() & 0xFFFFFF) } };
                    d.Add(text);
                }
            return true;
        }
    }
}

namespace PointCloudRotoTransla
{
    /// <summary>A homologous point: origin (or), destination (de), weight, and the residual (di) after the fit.</summary>
    public class JoinPtData
    {
        public int _id;
        public double _weight = 1;
        public double _orx, _ory, _orz, _dex, _dey, _dez, _dix, _diy, _diz;
    }

    /// <summary>The weighted rigid motion (rotation and translation) taking the origin points onto the destination points.</summary>
    public class RotoTrasla
    {
        /// <summary>level 3: any rotation (Kabsch, SVD); level 2: rotation about Z only. matrix gets the 16 values by rows;
        /// each point gets its residual. 1 = done, 0 = fewer than 3 points or a weight not above 0.</summary>
        public int CalcolaMatriceRotoTraRigidMotion(int level, ArrayList pts, ArrayList matrix, bool auto)
        {
            var p = pts.Cast<JoinPtData>().ToList();
            if (p.Count < 3 || p.Any(x => x._weight <= 0)) return 0;
            double w = p.Sum(x => x._weight);
            double[] co = { p.Sum(x => x._weight * x._orx) / w, p.Sum(x => x._weight * x._ory) / w, p.Sum(x => x._weight * x._orz) / w };
            double[] cd = { p.Sum(x => x._weight * x._dex) / w, p.Sum(x => x._weight * x._dey) / w, p.Sum(x => x._weight * x._dez) / w };
            var r = new double[3, 3];
            if (level == 2)
            {
                double sn = 0, cs = 0;
                foreach (JoinPtData x in p)
                {
                    double ax = x._orx - co[0], ay = x._ory - co[1], bx = x._dex - cd[0], by = x._dey - cd[1];
                    sn += x._weight * (ax * by - ay * bx); cs += x._weight * (ax * bx + ay * by);
                }
                double t = Math.Atan2(sn, cs);
                r[0, 0] = Math.Cos(t); r[0, 1] = -Math.Sin(t); r[1, 0] = Math.Sin(t); r[1, 1] = Math.Cos(t); r[2, 2] = 1;
            }
            else
            {
                var h = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(3, 3);
                foreach (JoinPtData x in p)
                {
                    double[] a = { x._orx - co[0], x._ory - co[1], x._orz - co[2] }, b = { x._dex - cd[0], x._dey - cd[1], x._dez - cd[2] };
                    for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) h[i, j] += x._weight * a[i] * b[j];
                }
                var svd = h.Svd(true);
                var v = svd.VT.Transpose();
                var ut = svd.U.Transpose();
                var diag = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.DenseIdentity(3);
                diag[2, 2] = Math.Sign((v * ut).Determinant());
                var rm = v * diag * ut;
                for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) r[i, j] = rm[i, j];
            }
            double[] tr = new double[3];
            for (int i = 0; i < 3; i++) tr[i] = cd[i] - (r[i, 0] * co[0] + r[i, 1] * co[1] + r[i, 2] * co[2]);
            matrix.Clear();
            for (int i = 0; i < 3; i++) { matrix.Add(r[i, 0]); matrix.Add(r[i, 1]); matrix.Add(r[i, 2]); matrix.Add(tr[i]); }
            matrix.Add(0.0); matrix.Add(0.0); matrix.Add(0.0); matrix.Add(1.0);
            foreach (JoinPtData x in p)
            {
                double[] o = { x._orx, x._ory, x._orz }, q = new double[3];
                for (int i = 0; i < 3; i++) q[i] = r[i, 0] * o[0] + r[i, 1] * o[1] + r[i, 2] * o[2] + tr[i];
                x._dix = x._dex - q[0]; x._diy = x._dey - q[1]; x._diz = x._dez - q[2];
            }
            return 1;
        }
    }
}

namespace PCFormat_Management
{
    /// <summary>A scan-format reader (the E57 one).</summary>
    public interface IPCFormatMgd
    {
        int GetImage(string dir, string name, string outFile, int nImage, int typeImage, double[] range);
    }

    /// <summary>The FARO .fls reader needs the vendor's SDK, which is not here: every call returns 0 (not read).</summary>
    public class FaroManagerMgd
    {
        public int GetGeneralData(string request, string file, int id, double[] data) => 0;
        public void ReadSinglePoint(string file, int id, int pointType, int x, int y, int excludeOut, int outSys, double[] data) { }
        public int GetFaroBitmap(string op, string dir, string name, string outDir, int minRg, int minIt, int type, double[] range) => 0;
    }

    /// <summary>The E57 reader is not here: no image is written (0).</summary>
    public class E57ManagerMgd : IPCFormatMgd
    {
        int IPCFormatMgd.GetImage(string dir, string name, string outFile, int nImage, int typeImage, double[] range) => 0;
    }
}
