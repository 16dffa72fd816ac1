namespace Quatania.CADFactoryMgd
{
    /// <summary>Codes the factory's callers name (010): entity types as GetGraphicalType returns them and
    /// DrawEntity/DrawPolyline take them (the GraphicType codes of CADEnumMgd.Entity).</summary>
    public class CADFactoryMgd
    {
        public enum DXF_ENTITY_TYPE
        {
            DXF_POLYLINE = 10022,
            DXF_3DFACE = 10024,
            DXF_TEXT = 10025,
            DXF_POINT = 10029,
            DXF_BLOCK_REFERENCE = 10032
        }

        /// <summary>Answers of the point and selection prompts: RET_ESCAPE the user cancelled (GetPoint's -1).</summary>
        public enum REQUEST_ERROR
        {
            RET_ESCAPE = -1
        }
    }
}
