namespace Quatania.CAD2DInterface
{
    /// <summary>Selection kinds of the older CAD interface (010's Model3D): ALL takes every entity found, each with the
    /// id kind that fits it (002's EntityType.DIFFERENT_ENT).</summary>
    public enum GetPickSetErrorsMgd
    {
        ALL = 10003
    }
}
