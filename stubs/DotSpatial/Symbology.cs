// Stands in for DotSpatial 1.9 DotSpatial.Symbology: layer interfaces, raster colour schemes, feature symbolizers and category schemes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;

namespace DotSpatial.Symbology
{
    public interface ILegendItem
    {
        string LegendText { get; set; }
        bool Checked { get; set; }
    }

    public interface ILayer : ILegendItem
    {
        bool IsSelected { get; set; }
        ProjectionInfo Projection { get; }
        Extent Extent { get; }
        IEnumerable<ILegendItem> LegendItems { get; }
    }

    public interface IRasterLayer : ILayer
    {
        IRaster DataSet { get; }
        RasterSymbolizer Symbolizer { get; set; }
        RasterBounds Bounds { get; }
        int NumRows { get; }
        int NumColumns { get; }
        double NoDataValue { get; }
        double Maximum { get; }
        double Minimum { get; }
        string Filename { get; }
        ImageBitmapGetter BitmapGetter { get; }
    }

    /// <summary>Gives the layer's picture as drawn with its symbolizer.</summary>
    public class ImageBitmapGetter
    {
        readonly Func<Bitmap> get;
        public ImageBitmapGetter(Func<Bitmap> g) { get = g; }
        public Bitmap GetBitmap() { return get(); }
    }

    public abstract class Category : ILegendItem
    {
        public string LegendText { get; set; } = "";
        public bool Checked { get; set; } = true;
        public string FilterExpression { get; set; }

        /// <summary>Evaluates "[Field] = value" (number or text) against a row; an empty filter matches all.</summary>
        public bool Matches(DataRow row)
        {
            if (string.IsNullOrEmpty(FilterExpression)) return true;
            if (row == null) return false;
            // Only a single "field = value" test is read here, split at the first '='; DotSpatial
            // instead evaluates FilterExpression as a full DataTable expression with its operators
            // and combinations.
            int eq = FilterExpression.IndexOf('=');
            if (eq < 0) return false;
            string field = FilterExpression.Substring(0, eq).Trim().Trim('[', ']');
            string value = FilterExpression.Substring(eq + 1).Trim().Trim('\'');
            if (!row.Table.Columns.Contains(field) || row[field] == DBNull.Value) return false;
            object v = row[field];
            double a, b;
            if (double.TryParse(Convert.ToString(v, CultureInfo.CurrentCulture), out a) && double.TryParse(value, out b)) return Math.Abs(a - b) < 1e-9 * Math.Max(1, Math.Abs(a));
            return string.Equals(Convert.ToString(v), value);
        }
    }

    public class ColorCategory : Category
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public Color LowColor { get; set; }
        public Color HighColor { get; set; }
        public ColorCategory(double min, double max, Color low, Color high) { Minimum = min; Maximum = max; LowColor = low; HighColor = high; }
        public Color Interpolate(double v)
        {
            double f = Maximum > Minimum ? Math.Max(0, Math.Min(1, (v - Minimum) / (Maximum - Minimum))) : 0;
            Func<int, int, int> mix = (a, b) => (int)Math.Round(a + (b - a) * f);
            return Color.FromArgb(mix(LowColor.A, HighColor.A), mix(LowColor.R, HighColor.R), mix(LowColor.G, HighColor.G), mix(LowColor.B, HighColor.B));
        }
    }

    public class ColorScheme
    {
        public List<ColorCategory> Categories { get; } = new List<ColorCategory>();
    }

    public class RasterSymbolizer
    {
        public ColorScheme Scheme { get; set; } = new ColorScheme();
        public double NoDataValue { get; set; } = double.NaN;

        /// <summary>Two ramps over min..max, as DotSpatial's default raster scheme draws it.</summary>
        public static RasterSymbolizer Default(double min, double max, double noData)
        {
            var s = new RasterSymbolizer { NoDataValue = noData };
            double mid = (min + max) / 2;
            s.Scheme.Categories.Add(new ColorCategory(min, mid, Color.FromArgb(0, 128, 0), Color.FromArgb(255, 255, 0)) { LegendText = Num(min) + " - " + Num(mid) });
            s.Scheme.Categories.Add(new ColorCategory(mid, max, Color.FromArgb(255, 255, 0), Color.FromArgb(128, 64, 0)) { LegendText = Num(mid) + " - " + Num(max) });
            return s;
        }
        static string Num(double v) { return Math.Round(v, 2).ToString(CultureInfo.CurrentCulture); }

        public Color GetColor(double value)
        {
            if (value == NoDataValue || double.IsNaN(value)) return Color.Transparent;
            var cats = Scheme.Categories;
            if (cats.Count == 0) return Color.Transparent;
            foreach (var c in cats) if (value >= c.Minimum && value <= c.Maximum) return c.Interpolate(value);
            return value < cats[0].Minimum ? cats[0].LowColor : cats[cats.Count - 1].HighColor;
        }
    }

    public interface IFeatureSymbolizer { Color FillColor { get; } Color OutlineColor { get; } double Size { get; } }

    public class PolygonSymbolizer : IFeatureSymbolizer
    {
        public Color FillColor { get; set; }
        public Color OutlineColor { get; set; }
        public double Size { get { return 1; } }
        public PolygonSymbolizer(Color fill, Color outline) { FillColor = fill; OutlineColor = outline; }
        /// <summary>
        /// The width is dropped here and Size stays 1, unlike DotSpatial, where this constructor
        /// sets the outline width.
        /// </summary>
        public PolygonSymbolizer(Color fill, Color outline, double width) : this(fill, outline) { }
    }

    public class LineSymbolizer : IFeatureSymbolizer
    {
        public Color FillColor { get; set; }
        public Color OutlineColor { get { return FillColor; } }
        public double Size { get; set; }
        public LineSymbolizer(Color c, double width) { FillColor = c; Size = width; }
    }

    public enum PointShape { Undefined, Diamond, Ellipse, Hexagon, Pentagon, Rectangle, Star, Triangle }

    public class PointSymbolizer : IFeatureSymbolizer
    {
        public Color FillColor { get; set; }
        public Color OutlineColor { get { return FillColor; } }
        public double Size { get; set; }
        public PointShape Shape { get; set; }
        public PointSymbolizer(Color c, PointShape shape, double size) { FillColor = c; Shape = shape; Size = size; }
    }

    public abstract class FeatureCategory : Category
    {
        public abstract IFeatureSymbolizer Symbolizer { get; }
    }

    public class LineCategory : FeatureCategory
    {
        readonly LineSymbolizer sym;
        public LineCategory(Color color, double width) { sym = new LineSymbolizer(color, width); }
        public override IFeatureSymbolizer Symbolizer { get { return sym; } }
    }

    public class PolygonCategory : FeatureCategory
    {
        readonly PolygonSymbolizer sym;
        public PolygonCategory(Color fill, Color outline, double width) { sym = new PolygonSymbolizer(fill, outline, width); }
        public override IFeatureSymbolizer Symbolizer { get { return sym; } }
    }

    public interface IFeatureScheme
    {
        IEnumerable<FeatureCategory> GetCategories();
    }

    public class FeatureScheme<T> : IFeatureScheme where T : FeatureCategory
    {
        public List<T> Categories { get; } = new List<T>();
        public void AddCategory(T c) { Categories.Add(c); }
        public IEnumerable<FeatureCategory> GetCategories() { return Categories.Cast<FeatureCategory>(); }
    }

    public class LineScheme : FeatureScheme<LineCategory> { }
    public class PolygonScheme : FeatureScheme<PolygonCategory> { }
}
