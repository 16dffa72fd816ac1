// Stands in for DotSpatial 1.9 DotSpatial.Topology (geometry types the suite calls), handing on to NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace DotSpatial.Topology
{
    public class Coordinate
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; } = double.NaN;
        public Coordinate() { }
        public Coordinate(double x, double y) { X = x; Y = y; }
        public Coordinate(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Coordinate(Coordinate c) { X = c.X; Y = c.Y; Z = c.Z; }
        internal Nts.Coordinate ToNts() { return double.IsNaN(Z) ? new Nts.Coordinate(X, Y) : new Nts.CoordinateZ(X, Y, Z); }
        internal static Coordinate FromNts(Nts.Coordinate c) { return new Coordinate(c.X, c.Y, c.Z); }
        public override string ToString() { return X + ", " + Y + ", " + Z; }
    }

    public class CoordinateList : List<Coordinate>
    {
        public CoordinateList() { }
        public CoordinateList(IEnumerable<Coordinate> c) : base(c) { }
    }

    public interface IBasicGeometry
    {
        Nts.Geometry ToNtsGeometry();
    }

    public class Point : IBasicGeometry
    {
        public Coordinate Coordinate { get; set; }
        public Point(Coordinate c) { Coordinate = c; }
        public Point(double x, double y) { Coordinate = new Coordinate(x, y); }
        public Nts.Geometry ToNtsGeometry() { return Geo.Factory.CreatePoint(Coordinate.ToNts()); }
    }

    public class LineString : IBasicGeometry
    {
        public IList<Coordinate> Coordinates { get; }
        public LineString(IEnumerable<Coordinate> c) { Coordinates = c.ToList(); }
        public Nts.Geometry ToNtsGeometry() { return Geo.Factory.CreateLineString(Coordinates.Select(c => c.ToNts()).ToArray()); }
    }

    public class Polygon : IBasicGeometry
    {
        public IList<Coordinate> Shell { get; }
        /// <summary>
        /// Only an outer shell is kept here, so the polygon can have no holes, unlike DotSpatial
        /// polygons, which can also carry holes.
        /// </summary>
        public Polygon(IEnumerable<Coordinate> shell) { Shell = shell.ToList(); }
        public Nts.Geometry ToNtsGeometry() { return Geo.Factory.CreatePolygon(Geo.Ring(Shell)); }
    }

    internal static class Geo
    {
        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();
        /// <summary>Closes the ring when its last point differs from the first.</summary>
        internal static Nts.LinearRing Ring(IList<Coordinate> pts)
        {
            var list = pts.Select(c => c.ToNts()).ToList();
            if (list.Count > 0 && !list[0].Equals2D(list[list.Count - 1])) list.Add(list[0].Copy());
            return Factory.CreateLinearRing(list.ToArray());
        }
    }
}
