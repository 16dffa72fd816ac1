using System;
using Quatania.GenericDatoMgd;

namespace Quatania.PaletteNets
{
    /// <summary>Plan geometry of two points: the direction (radians from the X axis, counter-clockwise) and the distance.</summary>
    public static class MathUtils
    {
        public static double GetDirection(Point3DMgd a, Point3DMgd b)
        {
            return Math.Atan2(b.y - a.y, b.x - a.x);
        }

        /// <summary>The plan distance, or the 3D distance when is3D.</summary>
        public static double GetDistance(Point3DMgd a, Point3DMgd b, bool is3D = false)
        {
            double dx = b.x - a.x, dy = b.y - a.y, dz = is3D ? b.z - a.z : 0;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
