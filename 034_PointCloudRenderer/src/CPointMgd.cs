/*
 * Holds one point as three public double x, y and z fields.
 */
namespace PointCloudRenderer
{
    public class CPointMgd
    {
        public double x_coord;
        public double y_coord;
        public double z_coord;
    }
}
