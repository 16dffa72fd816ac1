namespace Quatania.GenericDatoMgd
{
    /// <summary>Entity kinds as the CAD interface's GetGraphicalType() returns them.</summary>
    public enum EleType
    {
        _3DSOLID = 10042
    }
}
