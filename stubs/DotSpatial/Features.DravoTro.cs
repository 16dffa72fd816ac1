// Stands in for DotSpatial 1.9 DotSpatial.Data members 028 calls: features made empty or from a geometry, a feature
// added to a set gets its row of the set's table, the set's coordinate type.
using System.Collections.ObjectModel;
using DotSpatial.Topology;
using Nts = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    public enum CoordinateType { Regular, M, Z }

    public partial class Feature
    {
        public Feature() { }
        public Feature(IBasicGeometry geometry) : this(geometry.ToNtsGeometry()) { }
    }

    public partial class FeatureSet
    {
        FeatureList features;
        public CoordinateType CoordinateType { get; set; }
    }

    /// <summary>A set's features: one added without a row gets a new row of the set's table.</summary>
    class FeatureList : Collection<IFeature>
    {
        readonly FeatureSet owner;
        public FeatureList(FeatureSet owner) { this.owner = owner; }

        protected override void InsertItem(int index, IFeature item)
        {
            if (item.DataRow == null)
            {
                item.DataRow = owner.DataTable.NewRow();
                owner.DataTable.Rows.Add(item.DataRow);
            }
            base.InsertItem(index, item);
        }
    }
}
