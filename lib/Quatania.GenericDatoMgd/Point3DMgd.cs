namespace Quatania.GenericDatoMgd
{
    /// <summary>A point as the engine's methods take it (Point3DMgd is one).</summary>
    public interface IPoint3DMgd
    {
    }

    /// <summary>A point of the suite's data model: public coordinates x, y, z.</summary>
    public class Point3DMgd : IPoint3DMgd
    {
        public double x;
        public double y;
        public double z;

        public Point3DMgd()
        {
        }

        public Point3DMgd(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
