// ShapeIO's missing member: a 2D polyline's arcs (bulges) as vertices spaced by PassoArchi.
using System;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace DravoTro
{
    public partial class ShapeIO
    {
        /// <summary>Fills polyDiscreta with the polyline's vertices, each arc segment replaced by points along it about
        /// PassoArchi apart (at least its two ends); 0 when the vertex and bulge lists do not match.</summary>
        private int DiscretizzaPoly2D(IPolylineIDMgd poly, ref CADDatoArrayMgd polyDiscreta, CADDatoArrayMgd vertici, CADDatoArrayMgd bulges)
        {
            int n = vertici.GetCount();
            if (n == 0 || bulges == null || bulges.GetCount() < n)
                return 0;
            polyDiscreta = new CADDatoArrayMgd();
            for (int i = 0; i < n; i++)
            {
                Point3DMgd p1 = vertici[i].GetPunto();
                polyDiscreta.Add(CADLowDef.GROUP_COD.X, new Point3DMgd(p1.x, p1.y, p1.z));
                double b = bulges[i].GetDouble();
                if (b == 0.0 || i == n - 1)
                    continue;
                Point3DMgd p2 = vertici[i + 1].GetPunto();
                double dx = p2.x - p1.x, dy = p2.y - p1.y, d = Math.Sqrt(dx * dx + dy * dy);
                if (d == 0.0)
                    continue;
                double sweep = 4.0 * Math.Atan(b);
                double h = d * (1.0 - b * b) / (4.0 * b);      // from the chord's middle to the centre, to the left
                double cx = (p1.x + p2.x) / 2 - dy / d * h, cy = (p1.y + p2.y) / 2 + dx / d * h;
                double r = Math.Sqrt((p1.x - cx) * (p1.x - cx) + (p1.y - cy) * (p1.y - cy));
                double a0 = Math.Atan2(p1.y - cy, p1.x - cx);
                int steps = Math.Max(1, (int)(Math.Abs(sweep) * r / passoArchi));
                for (int k = 1; k < steps; k++)
                {
                    double a = a0 + sweep * k / steps;
                    polyDiscreta.Add(CADLowDef.GROUP_COD.X, new Point3DMgd(cx + r * Math.Cos(a), cy + r * Math.Sin(a), p1.z));
                }
            }
            return 1;
        }
    }
}
