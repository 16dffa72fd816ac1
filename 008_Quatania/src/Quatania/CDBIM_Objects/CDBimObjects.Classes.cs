/*
 * Declares four facility kinds, and ROAD is the default value 0.
 */
using System.Windows.Forms;

using IFCEXP_CDOBJ;
using BIM_REGAPPS_MGD;
using BIM_QUANTITY_UNITS;
namespace Quatania.CDBIM_Objects
{
    public enum FacilityType
    {
        ROAD,
        RAILWAY,
        BRIDGE,
        MARINEFACILITY
    };
}
