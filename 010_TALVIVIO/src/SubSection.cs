/*
 * Stores an ordered list of OxyPlot data points with a classification (type, name, style, code,
 * material) and picks one point as the reference point.
 */
using OxyPlot;
using System.Collections.Generic;

namespace TALVIVIO
{
    public class SubSection
    {
        private List<OxyPlot.DataPoint> points = new List<DataPoint>();
        private bool hasRefPoint=false;
        /// <summary>
        /// -1 means no index chosen; GetRefPoint also checks HasRefPoint and the list bounds, so a
        /// bad index falls back to the first point.
        /// </summary>
        private int refPointIndex = -1;
        private int objType = 0;
        private string clsName = "";
        private string clsStyle = "";
        private string clsCode = "";
        private string material = "";

        public List<DataPoint> Points { get => points; set => points = value; }
        public bool HasRefPoint { get => hasRefPoint; set => hasRefPoint = value; }
        public int RefPointIndex { get => refPointIndex; set => refPointIndex = value; }
        public int ObjType { get => objType; set => objType = value; }
        public string ClsName { get => clsName; set => clsName = value; }
        public string ClsStyle { get => clsStyle; set => clsStyle = value; }
        public string ClsCode { get => clsCode; set => clsCode = value; }
        public string Material { get => material; set => material = value; }

        public DataPoint GetRefPoint()
        {
            // An empty list yields (0,0) instead of throwing. With three points, HasRefPoint true
            // and RefPointIndex 5, the bound check fails and points[0] is returned.
            if (points.Count == 0)
                return new DataPoint(0, 0);
            else if( hasRefPoint && refPointIndex>=0 && refPointIndex<points.Count)
                return points[refPointIndex];
            else
                return points[0];

        }
        /// <summary>
        /// Sets all five classification values in one call; the points and reference-point settings
        /// are left unchanged.
        /// </summary>
        public void DefineObj(int tipo, string clasName, string clasStyle, string clasCode, string mat)
        {
            objType = tipo;
            ClsName = clasName;
            ClsStyle = clasStyle;
            ClsCode = clasCode;
            material = mat;
        }
    }
}
