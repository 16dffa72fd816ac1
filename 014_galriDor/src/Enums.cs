namespace galriDor
{
    /// <summary>What the host imports; the name is line 1 of interop.set.</summary>
    public enum ImportType { NONE = 0, POINTS, FEATURE, CONTOURS, CALCDEM, IMAGE, ECW }

    public enum FileType { TIF, ASC, DEM, ECW }

    public enum SERVICE_TYPE { WFS, WCS, WMS, FVG_CTRN_25000, FVG_CTRN_5000 }

    public enum SERVICE_PROVIDER { USER, MINAMBIENTE, FVG }
}
