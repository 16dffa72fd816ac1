// geometrical parameter 所有几何参数的类
using PointCloudManager;
using System.Windows.Forms;

namespace PointCloudForm
{
    /// <summary>
    /// Stores three points as length-3 double arrays, with index 0, 1 and 2 holding X, Y and Z;
    /// each setter overwrites one coordinate in place.
    /// </summary>
    public class GeoParam
    {
        //target, reflector
        private double[] target = new double[3];
        private double[] laser1 = new double[3];
        private double[] laser2 = new double[3];

        /// <summary>
        /// The fields are filled at declaration, so a new instance holds three points at (0, 0, 0)
        /// until the setters run.
        /// </summary>
        public GeoParam() { }

        //Target 
        public void setTargetX(double p) { target[0] = p; }
        public void setTargetY(double p) { target[1] = p; }
        public void setTargetZ(double p) { target[2] = p; }
        public double getTargetX() { return target[0]; }
        public double getTargetY() { return target[1]; }
        public double getTargetZ() { return target[2]; }
        /// <summary>
        /// Returns the stored array itself, not a copy, so writing through the result changes this
        /// object's target; getLaser1 and getLaser2 behave the same.
        /// </summary>
        public double[] getTarget() { return target; }

        //反射片 Laser tracker中的反射片
        public void setLaser1X(double p) { laser1[0] = p; }
        public void setLaser1Y(double p) { laser1[1] = p; }
        public void setLaser1Z(double p) { laser1[2] = p; }
        public double getLaser1X() { return laser1[0]; }
        public double getLaser1Y() { return laser1[1]; }
        public double getLaser1Z() { return laser1[2]; }
        public double[] getLaser1() { return laser1; }

        //Laser2 确定泛型的几何参数
        public void setLaser2X(double p) { laser2[0] = p; }
        public void setLaser2Y(double p) { laser2[1] = p; }
        public void setLaser2Z(double p) { laser2[2] = p; }
        public double getLaser2X() { return laser2[0]; }
        public double getLaser2Y() { return laser2[1]; }
        public double getLaser2Z() { return laser2[2]; }
        public double[] getLaser2() { return laser2; }
    }

    // zf s200 scanner
    public class CGeoref_zf:CGeorefForm{
        /// <summary>
        /// Declares no members, so construction only runs CGeorefForm's parameterless constructor.
        /// </summary>
        public CGeoref_zf() { }
    }
    // faro 激光追踪仪
    public class CGeoref_faro:CGeorefForm
    {
        /// <summary>
        /// Also adds nothing to CGeorefForm and behaves exactly as its base.
        /// </summary>
        public CGeoref_faro() { }
    }

}
