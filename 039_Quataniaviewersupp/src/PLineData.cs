/*
 * Holds a viewer polyline id, where 0 means none, and its points; the two-point constructor copies
 * coordinates, so shifting _pts leaves the caller's points untouched.
 */
using Quatania.GenericDatoMgd;
using System.Collections.Generic;

namespace Quatania.viewersupp
{
    public class PLineData
    {
        public int _Id;
        public List<Point3DMgd> _pts = new List<Point3DMgd>();

        public PLineData()
        {
            this._Id = 0;
        }
        public PLineData(Point3DMgd pt1, Point3DMgd pt2)
        {
            this._pts.Add(new Point3DMgd(pt1.x, pt1.y, pt1.z));
            this._pts.Add(new Point3DMgd(pt2.x, pt2.y, pt2.z));
            this._Id = 0;
        }
    }
}
