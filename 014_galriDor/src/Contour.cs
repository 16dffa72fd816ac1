/*
 * Builds a DotSpatial feature set of contours from a raster, either as lines or as filled bands.
 * For lines, each level scans every square of four neighbouring cell centres, interpolates where
 * the level crosses its edges and feeds the segments to a LineMerger, which joins them into longer
 * lines tagged with that level. For bands, each pair of consecutive levels selects the cells in
 * its range, turns them into cell rectangles and unions them, and each resulting part becomes a
 * feature. In both modes cells holding NoData or NaN are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Linemerge;
using NetTopologySuite.Operation.Union;

namespace galriDor
{
    /// <summary>
    /// Contour lines (marching squares over the cell centres, field "Value") and filled bands
    /// (cells of each band merged into polygons, field "Lev" = band index) of a raster.
    /// </summary>
    public static class Contour
    {
        public enum ContourType { Line, Polygon }

        /// <summary>
        /// One shared factory with default precision serves both modes.
        /// </summary>
        static readonly GeometryFactory gf = new GeometryFactory();

        public static FeatureSet CreateContours(IRaster r, double[] levels, ContourType type)
        {
            return type == ContourType.Line ? Lines(r, levels) : Bands(r, levels);
        }

        /// <summary>
        /// NaN needs its own test because NaN == NoDataValue is false even when both are NaN.
        /// </summary>
        static bool NoData(IRaster r, double v) { return v == r.NoDataValue || double.IsNaN(v); }

        static FeatureSet Lines(IRaster r, double[] levels)
        {
            var fs = new FeatureSet(FeatureType.Line);
            fs.Projection = r.Projection;
            fs.DataTable.Columns.Add(new DataColumn("Value", typeof(double)));
            foreach (double lev in levels)
            {
                var merger = new LineMerger();
                // Each square reaches row i+1 and column j+1, so the loops stop one short of the
                // last row and column.
                for (int i = 0; i < r.NumRows - 1; i++)
                    for (int j = 0; j < r.NumColumns - 1; j++)
                    {
                        // corners: a top-left, b top-right, c bottom-right, d bottom-left
                        double a = r.Value[i, j], b = r.Value[i, j + 1], c = r.Value[i + 1, j + 1], d = r.Value[i + 1, j];
                        // A square with any NoData corner adds nothing, so lines break around
                        // missing data.
                        if (NoData(r, a) || NoData(r, b) || NoData(r, c) || NoData(r, d)) continue;
                        var pa = r.CellToProj(new RcIndex(i, j)); var pb = r.CellToProj(new RcIndex(i, j + 1));
                        var pc = r.CellToProj(new RcIndex(i + 1, j + 1)); var pd = r.CellToProj(new RcIndex(i + 1, j));
                        var pts = new List<Coordinate>();
                        Cross(pts, pa, a, pb, b, lev); Cross(pts, pb, b, pc, c, lev);
                        Cross(pts, pc, c, pd, d, lev); Cross(pts, pd, d, pa, a, lev);
                        // The sign changes around a closed square are even, so the count is 0, 2
                        // or 4; with 4 (a saddle) the crossings are paired in the order the edges
                        // were visited, the first two and then the last two.
                        if (pts.Count == 2) merger.Add(gf.CreateLineString(pts.ToArray()));
                        else if (pts.Count == 4)
                        {
                            merger.Add(gf.CreateLineString(new[] { pts[0], pts[1] }));
                            merger.Add(gf.CreateLineString(new[] { pts[2], pts[3] }));
                        }
                    }
                // Segments are merged per level, so lines of different levels are never joined.
                foreach (LineString ls in merger.GetMergedLineStrings())
                {
                    var f = fs.AddFeature(ls);
                    f.DataRow["Value"] = lev;
                }
            }
            return fs;
        }

        // Adds the point where the level crosses the edge p-q (one end below, the other at or above).
        static void Cross(List<Coordinate> pts, DotSpatial.Topology.Coordinate p, double vp, DotSpatial.Topology.Coordinate q, double vq, double lev)
        {
            // Exactly one end must lie below the level; this also keeps vq - vp from being zero.
            // Example: vp=1, vq=3, lev=2 gives t=0.5, the midpoint of the edge.
            if ((vp < lev) == (vq < lev)) return;
            double t = (lev - vp) / (vq - vp);
            pts.Add(new Coordinate(p.X + (q.X - p.X) * t, p.Y + (q.Y - p.Y) * t));
        }

        static FeatureSet Bands(IRaster r, double[] levels)
        {
            var fs = new FeatureSet(FeatureType.Polygon);
            fs.Projection = r.Projection;
            fs.DataTable.Columns.Add(new DataColumn("Lev", typeof(int)));
            fs.DataTable.Columns.Add(new DataColumn("Label", typeof(string)));
            // n levels give n-1 bands; with fewer than two levels the set stays empty.
            for (int k = 0; k < levels.Length - 1; k++)
            {
                double lo = levels[k], hi = levels[k + 1];
                // Bands are half-open [lo, hi) except the last, which also takes hi. For levels 0,
                // 10 and 20, a cell of 10 falls in band 1 and a cell of 20 also falls in band 1.
                bool last = k == levels.Length - 2;
                var cells = new List<Geometry>();
                for (int i = 0; i < r.NumRows; i++)
                    for (int j = 0; j < r.NumColumns; j++)
                    {
                        double v = r.Value[i, j];
                        if (NoData(r, v) || v < lo || (last ? v > hi : v >= hi)) continue;
                        // The top-left corner of cell (i+1, j+1) is the bottom-right corner of
                        // cell (i, j).
                        var tl = r.Bounds.CellTopLeft_ToProj(i, j); var br = r.Bounds.CellTopLeft_ToProj(i + 1, j + 1);
                        cells.Add(gf.ToGeometry(new Envelope(tl.X, br.X, tl.Y, br.Y)));
                    }
                if (cells.Count == 0) continue;
                // Touching cells fuse into one polygon; separate areas stay separate geometries,
                // and each becomes its own feature.
                var union = CascadedPolygonUnion.Union(cells);
                for (int n = 0; n < union.NumGeometries; n++)
                {
                    var f = fs.AddFeature(union.GetGeometryN(n));
                    f.DataRow["Lev"] = k;
                    f.DataRow["Label"] = lo + " - " + hi;
                }
            }
            return fs;
        }
    }
}
