namespace TALVIVIO
{
    /// <summary>The BIM object types (BIM_OBJ.Type) of the sign parts drawn without a catalogue definition: the support
    /// poles (no defined type) and the vertical sign panels (IfcSign, predefined type PICTORAL).</summary>
    public enum IfcType
    {
        NOTDEFINED = BIM_OBJ.Type.NOT_DEFINED,
        PICTORALPANEL = BIM_OBJ.Type.SIGN
    }
}
