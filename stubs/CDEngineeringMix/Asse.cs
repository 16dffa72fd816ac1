// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): polyline geometry by chainage.
using System;
using System.Collections.Generic;
using CadDrawing;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix
{
    /// <summary>A polyline's geometry measured along it: straight and arc segments (vertex bulges), the point, direction
    /// and elevation at a distance from the start, the projection of a point and the crossings with a segment.</summary>
    internal sealed class Asse
    {
        private sealed class Tratto
        {
            public Point3DMgd A, B;
            public double Inizio, Lunghezza;
            public bool Arco;
            public double Cx, Cy, R, Ang0, Sweep;   // arc: centre, radius, start angle, signed sweep
        }

        private readonly List<Tratto> _tratti = new List<Tratto>();
        public readonly double Lunghezza;

        public Asse(IList<Vertex> vertici, bool chiusa = false)
        {
            double s = 0;
            int n = vertici.Count;
            int segmenti = chiusa ? n : n - 1;
            for (int i = 0; i < segmenti; i++)
            {
                Vertex v = vertici[i];
                Point3DMgd b = vertici[(i + 1) % n].Point;
                var t = new Tratto { A = v.Point, B = b, Inizio = s };
                double dx = b.x - v.Point.x, dy = b.y - v.Point.y, corda = Math.Sqrt(dx * dx + dy * dy);
                if (Math.Abs(v.Bulge) > 1e-12 && corda > 1e-12)
                {
                    double theta = 4 * Math.Atan(v.Bulge);
                    t.Arco = true;
                    t.Sweep = theta;
                    t.R = corda / (2 * Math.Abs(Math.Sin(theta / 2)));
                    // Centre: from the chord's midpoint along its left normal (positive bulge turns left).
                    double h = t.R * Math.Cos(theta / 2) * Math.Sign(v.Bulge);
                    double mx = (v.Point.x + b.x) / 2, my = (v.Point.y + b.y) / 2;
                    t.Cx = mx - dy / corda * h;
                    t.Cy = my + dx / corda * h;
                    t.Ang0 = Math.Atan2(v.Point.y - t.Cy, v.Point.x - t.Cx);
                    t.Lunghezza = t.R * Math.Abs(theta);
                }
                else t.Lunghezza = corda;
                s += t.Lunghezza;
                _tratti.Add(t);
            }
            Lunghezza = s;
        }

        public int Segmenti => _tratti.Count;

        /// <summary>The distance from the start of vertex i.</summary>
        public double InizioVertice(int i) => i < _tratti.Count ? _tratti[i].Inizio : Lunghezza;

        /// <summary>Radius and turn (+1 left, -1 right) of segment i; 0 for a straight one.</summary>
        public double Raggio(int i, out int verso)
        {
            Tratto t = _tratti[i];
            verso = t.Arco ? Math.Sign(t.Sweep) : 0;
            return t.Arco ? t.R : 0;
        }

        /// <summary>The point at distance s from the start (clamped to the polyline) and the direction of travel there
        /// (radians, anticlockwise from the X axis); z runs linearly along each segment.</summary>
        public Point3DMgd PuntoA(double s, out double direzione)
        {
            direzione = 0;
            if (_tratti.Count == 0) return null;
            Tratto t = _tratti[_tratti.Count - 1];
            foreach (Tratto c in _tratti)
            {
                if (s <= c.Inizio + c.Lunghezza) { t = c; break; }
            }
            double l = Math.Max(0, Math.Min(t.Lunghezza, s - t.Inizio));
            double f = t.Lunghezza > 0 ? l / t.Lunghezza : 0;
            double z = t.A.z + (t.B.z - t.A.z) * f;
            if (t.Arco)
            {
                double a = t.Ang0 + t.Sweep * f;
                direzione = a + Math.Sign(t.Sweep) * Math.PI / 2;
                return new Point3DMgd(t.Cx + t.R * Math.Cos(a), t.Cy + t.R * Math.Sin(a), z);
            }
            direzione = Math.Atan2(t.B.y - t.A.y, t.B.x - t.A.x);
            return new Point3DMgd(t.A.x + (t.B.x - t.A.x) * f, t.A.y + (t.B.y - t.A.y) * f, z);
        }

        /// <summary>The nearest point of the polyline to p (in plan, or in space when in3D): its distance from the start,
        /// the foot, the distance and the side offset (positive to the right of the direction of travel).</summary>
        public bool Proietta(Point3DMgd p, bool in3D, out double s, out Point3DMgd piede, out double distanza, out double offset)
        {
            s = 0; piede = null; distanza = double.MaxValue; offset = 0;
            foreach (Tratto t in _tratti)
            {
                double f;
                if (t.Arco)
                {
                    double a = Math.Atan2(p.y - t.Cy, p.x - t.Cx) - t.Ang0;
                    // The angle from the start in the sweep's direction, in [0, 2pi).
                    double rel = Math.Sign(t.Sweep) * a;
                    rel = rel - 2 * Math.PI * Math.Floor(rel / (2 * Math.PI));
                    double sw = Math.Abs(t.Sweep);
                    if (rel <= sw) f = rel / sw;
                    else f = (rel - sw) < (2 * Math.PI - rel) ? 1 : 0;
                }
                else
                {
                    double dx = t.B.x - t.A.x, dy = t.B.y - t.A.y, dz = in3D ? t.B.z - t.A.z : 0;
                    double l2 = dx * dx + dy * dy + dz * dz;
                    f = l2 > 0 ? ((p.x - t.A.x) * dx + (p.y - t.A.y) * dy + (in3D ? (p.z - t.A.z) * dz : 0)) / l2 : 0;
                    f = Math.Max(0, Math.Min(1, f));
                }
                Point3DMgd q = PuntoA(t.Inizio + f * t.Lunghezza, out double dir);
                double ex = p.x - q.x, ey = p.y - q.y, ez = in3D ? p.z - q.z : 0;
                double d = Math.Sqrt(ex * ex + ey * ey + ez * ez);
                if (d < distanza - 1e-12)
                {
                    distanza = d;
                    s = t.Inizio + f * t.Lunghezza;
                    piede = q;
                    double cross = Math.Cos(dir) * ey - Math.Sin(dir) * ex;
                    offset = -Math.Sign(cross) * Math.Sqrt(ex * ex + ey * ey);
                }
            }
            return piede != null;
        }

        /// <summary>The points where the segment p1-p2 crosses the polyline in plan, in order from p1 (z from the polyline).</summary>
        public List<Point3DMgd> Intersezioni(Point3DMgd p1, Point3DMgd p2)
        {
            var trovati = new List<KeyValuePair<double, Point3DMgd>>();
            double ux = p2.x - p1.x, uy = p2.y - p1.y;
            foreach (Tratto t in _tratti)
            {
                if (!t.Arco)
                {
                    double vx = t.B.x - t.A.x, vy = t.B.y - t.A.y;
                    double den = ux * vy - uy * vx;
                    if (Math.Abs(den) < 1e-15) continue;
                    double wx = t.A.x - p1.x, wy = t.A.y - p1.y;
                    double k = (wx * vy - wy * vx) / den, f = (wx * uy - wy * ux) / den;
                    if (k < -1e-12 || k > 1 + 1e-12 || f < -1e-12 || f > 1 + 1e-12) continue;
                    trovati.Add(new KeyValuePair<double, Point3DMgd>(k, PuntoA(t.Inizio + f * t.Lunghezza, out _)));
                    continue;
                }
                // Segment against the arc's circle: |p1 + k u - c| = R.
                double fx = p1.x - t.Cx, fy = p1.y - t.Cy;
                double qa = ux * ux + uy * uy, qb = 2 * (fx * ux + fy * uy), qc = fx * fx + fy * fy - t.R * t.R;
                double disc = qb * qb - 4 * qa * qc;
                if (qa == 0 || disc < 0) continue;
                foreach (double k in new[] { (-qb - Math.Sqrt(disc)) / (2 * qa), (-qb + Math.Sqrt(disc)) / (2 * qa) })
                {
                    if (k < -1e-12 || k > 1 + 1e-12) continue;
                    var x = new Point3DMgd(p1.x + k * ux, p1.y + k * uy, 0);
                    if (!Proietta(x, false, out double s, out Point3DMgd piede, out double d, out _) || d > 1e-6) continue;
                    trovati.Add(new KeyValuePair<double, Point3DMgd>(k, piede));
                }
            }
            trovati.Sort((a, b) => a.Key.CompareTo(b.Key));
            var res = new List<Point3DMgd>();
            foreach (var kv in trovati)
            {
                if (res.Count == 0 || Math.Abs(res[res.Count - 1].x - kv.Value.x) + Math.Abs(res[res.Count - 1].y - kv.Value.y) > 1e-9)
                    res.Add(kv.Value);
            }
            return res;
        }
    }
}
