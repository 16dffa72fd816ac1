namespace BIM_REGAPPS_MGD
{
    /// <summary>The BIM object type written first in the CD-BIM xdata (read back as BIM_OBJ.Type) for the network's 3D solids.</summary>
    public enum BimEleType
    {
        SPACE = BIM_OBJ.Type.MANHOLE,
        FLOW_SEGMENT = BIM_OBJ.Type.PIPE,
        FLOW_FITTING = BIM_OBJ.Type.PIPEFITTING,
        CABLE_CARRIER_SEGMENT = BIM_OBJ.Type.CARRIER,
        CARRIER_FITTING = BIM_OBJ.Type.CARRIERFITTING
    }
}
