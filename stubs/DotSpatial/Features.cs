// Stands in for DotSpatial 1.9 vector data (DotSpatial.Data FeatureSet/IFeature/ImageData): shapefiles through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using DotSpatial.Projections;
using DotSpatial.Topology;
using NetTopologySuite.IO.Esri;
using Nts = NetTopologySuite.Geometries;
using NtsF = NetTopologySuite.Features;

namespace DotSpatial.Data
{
    public enum FeatureType { Unspecified, Point, Line, Polygon, MultiPoint }

    public interface IFeature
    {
        IList<Coordinate> Coordinates { get; }
        DataRow DataRow { get; set; }
        Nts.Geometry Geometry { get; }
    }

    public partial class Feature : IFeature
    {
        public Nts.Geometry Geometry { get; internal set; }
        public DataRow DataRow { get; set; }
        public Feature(Nts.Geometry g) { Geometry = g; }
        /// <summary>Copies of the vertices, in order over all parts.</summary>
        public IList<Coordinate> Coordinates { get { return Geometry.Coordinates.Select(Coordinate.FromNts).ToList(); } }
    }

    public interface IFeatureSet
    {
        string Name { get; set; }
        string Filename { get; set; }
        FeatureType FeatureType { get; }
        ProjectionInfo Projection { get; set; }
        DataTable DataTable { get; set; }
        IList<IFeature> Features { get; }
        IFeature AddFeature(IBasicGeometry geometry);
        void SaveAs(string fileName, bool overwrite);
        Extent Extent { get; }
    }

    public partial class FeatureSet : IFeatureSet
    {
        public string Name { get; set; } = "";
        public string Filename { get; set; } = "";
        public FeatureType FeatureType { get; private set; }
        public ProjectionInfo Projection { get; set; } = new ProjectionInfo();
        public DataTable DataTable { get; set; } = new DataTable();
        public IList<IFeature> Features => features ?? (features = new FeatureList(this));

        public FeatureSet() : this(FeatureType.Unspecified) { }
        public FeatureSet(FeatureType type) { FeatureType = type; }

        public IFeature AddFeature(IBasicGeometry geometry) { return AddFeature(geometry.ToNtsGeometry()); }

        public IFeature AddFeature(Nts.Geometry g)
        {
            if (FeatureType == FeatureType.Unspecified) FeatureType = TypeOf(g);
            var f = new Feature(g);
            var row = DataTable.NewRow();
            DataTable.Rows.Add(row);
            f.DataRow = row;
            Features.Add(f);
            return f;
        }

        static Type ColumnType(NetTopologySuite.IO.Esri.Dbf.Fields.DbfField f)
        {
            if (f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericInt32Field) return typeof(int);
            if (f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericInt64Field) return typeof(long);
            if (f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericDoubleField || f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfFloatField || f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericDecimalField) return typeof(double);
            if (f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfLogicalField) return typeof(bool);
            if (f is NetTopologySuite.IO.Esri.Dbf.Fields.DbfDateField) return typeof(DateTime);
            return typeof(string);
        }

        static FeatureType TypeOf(Nts.Geometry g)
        {
            if (g is Nts.IPolygonal) return FeatureType.Polygon;
            if (g is Nts.ILineal) return FeatureType.Line;
            if (g is Nts.MultiPoint) return FeatureType.MultiPoint;
            return FeatureType.Point;
        }

        public Extent Extent
        {
            get
            {
                Extent e = null;
                foreach (var f in Features)
                {
                    var en = f.Geometry.EnvelopeInternal;
                    if (en.IsNull) continue;
                    var x = new Extent(en.MinX, en.MinY, en.MaxX, en.MaxY);
                    e = e == null ? x : e.Union(x);
                }
                return e;
            }
        }

        public static IFeatureSet Open(string fileName)
        {
            var fs = new FeatureSet { Filename = fileName, Name = Path.GetFileNameWithoutExtension(fileName) };
            using (var reader = Shapefile.OpenRead(fileName))
            {
                foreach (var field in reader.Fields)
                    fs.DataTable.Columns.Add(field.Name, ColumnType(field));
                foreach (var nf in reader)
                {
                    if (nf.Geometry == null || nf.Geometry.IsEmpty) continue;
                    var f = fs.AddFeature(nf.Geometry);
                    foreach (var n in nf.Attributes.GetNames())
                        { object v = nf.Attributes[n]; var col = fs.DataTable.Columns[n]; f.DataRow[n] = v == null ? DBNull.Value : Convert.ChangeType(v, col.DataType); }
                }
                if (!string.IsNullOrEmpty(reader.Projection)) fs.Projection = ProjectionInfo.FromEsriString(reader.Projection);
            }
            string prj = Path.ChangeExtension(fileName, ".prj");
            if (string.IsNullOrEmpty(fs.Projection.ToEsriString()) && File.Exists(prj)) fs.Projection = ProjectionInfo.FromEsriString(File.ReadAllText(prj));
            return fs;
        }

        /// <summary>Writes .shp/.shx/.dbf (and .prj when the projection has a text).</summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName)) throw new IOException(fileName + " exists");
            var list = new List<NtsF.IFeature>();
            foreach (var f in Features)
            {
                var at = new NtsF.AttributesTable();
                foreach (DataColumn c in DataTable.Columns)
                {
                    object v = f.DataRow == null ? null : f.DataRow[c];
                    if (v == DBNull.Value) v = null;
                    if (v == null) v = c.DataType == typeof(string) ? "" : (object)Activator.CreateInstance(c.DataType);
                    at.Add(c.ColumnName, v);
                }
                if (DataTable.Columns.Count == 0) at.Add("FID", list.Count);
                list.Add(new NtsF.Feature(Shapeable(f.Geometry), at));
            }
            string prj = Projection?.ToEsriString();
            Shapefile.WriteAllFeatures(list, fileName, string.IsNullOrEmpty(prj) ? null : prj);
            Filename = fileName;
        }

        // Shapefiles hold one kind per file: single parts are written as their multi kind.
        Nts.Geometry Shapeable(Nts.Geometry g)
        {
            var fac = g.Factory;
            if (FeatureType == FeatureType.Line && g is Nts.LineString ls) return fac.CreateMultiLineString(new[] { ls });
            if (FeatureType == FeatureType.Polygon && g is Nts.Polygon p) return fac.CreateMultiPolygon(new[] { p });
            return g;
        }
    }

    /// <summary>A georeferenced picture (RGB GeoTIFF, or png/jpg/bmp with a world file).</summary>
    public interface IImageData
    {
        string Filename { get; }
        RasterBounds Bounds { get; }
        ProjectionInfo Projection { get; }
        Bitmap GetBitmap();
    }

    public class ImageData : IImageData
    {
        public string Filename { get; private set; }
        public RasterBounds Bounds { get; private set; }
        public ProjectionInfo Projection { get; private set; } = new ProjectionInfo();
        Bitmap bmp;

        public static bool IsImage(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".bmp") return true;
            if (ext != ".tif" && ext != ".tiff") return false;
            Raster.RegisterGeoTiffTags();
            using (Tiff t = Tiff.Open(file, "r"))
            {
                if (t == null) return false;
                int bps = t.GetField(TiffTag.BITSPERSAMPLE)?[0].ToInt() ?? 8;
                int spp = t.GetField(TiffTag.SAMPLESPERPIXEL)?[0].ToInt() ?? 1;
                var ph = t.GetField(TiffTag.PHOTOMETRIC);
                bool palette = ph != null && ph[0].ToInt() == (int)Photometric.PALETTE;
                return bps == 8 && (spp >= 3 || palette);
            }
        }

        public static ImageData Open(string file)
        {
            var d = new ImageData { Filename = file };
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".tif" || ext == ".tiff")
            {
                var r = Raster.Open(file);
                d.Bounds = r.Bounds; d.Projection = r.Projection;
                using (Tiff t = Tiff.Open(file, "r"))
                {
                    int w = r.NumColumns, h = r.NumRows;
                    int[] rgba = new int[w * h];
                    t.ReadRGBAImageOriented(w, h, rgba, Orientation.TOPLEFT);
                    d.bmp = new Bitmap(w, h);
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            int p = rgba[y * w + x];
                            d.bmp.SetPixel(x, y, Color.FromArgb(Tiff.GetA(p), Tiff.GetR(p), Tiff.GetG(p), Tiff.GetB(p)));
                        }
                }
            }
            else
            {
                d.bmp = new Bitmap(file);
                string wf = Path.ChangeExtension(file, ext[1] + ext.Substring(ext.Length - 1) + "w");
                double[] a = { 0, 1, 0, d.bmp.Height, 0, -1 };
                if (File.Exists(wf))
                {
                    var l = File.ReadAllLines(wf).Where(s => s.Trim() != "").Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    a = new[] { l[4] - l[0] / 2, l[0], l[2], l[5] - l[3] / 2, l[1], l[3] };
                }
                d.Bounds = new RasterBounds(d.bmp.Height, d.bmp.Width, a);
            }
            return d;
        }

        public Bitmap GetBitmap() { return bmp; }
    }
}
