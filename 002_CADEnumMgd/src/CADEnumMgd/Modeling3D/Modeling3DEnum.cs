/*
 * Option codes for loft and sweep solid creation, where a sweep's alignment takes one of four
 * values from 0 to 3.
 */
namespace CADEnumMgd.Modeling3D
{
    public enum LoftOptions
    {
        RULED = 0,
        NORMAL_OPTION=1
    }

    public enum SweepOptions
    {
        ALIGNOPTIONS = 0
    }
    public enum SweepOptionsAlignment
    {
        ALIGN_NO = 0,
        ALIGN_SWEEP_ENTITY_TO_PATH = 1,
        ALIGN_TRANSLATE_SWEEP_ENTITY_TO_PATH = 2,
        ALIGN_TRANSLATE_PATH_TO_SWEEEP_ENTITY = 3
    }
}
