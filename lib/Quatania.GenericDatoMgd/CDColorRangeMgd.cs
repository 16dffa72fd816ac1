using System.Drawing;

namespace Quatania.GenericDatoMgd
{
    /// <summary>A colour for the elevations from Min to Max (033's contour colour ranges).</summary>
    public class CDColorRangeMgd
    {
        public Color Color;
        public double Max;
        public double Min;
    }
}
