/*
 * Declares three enumerations: negative error codes, kinds of calculation and kinds of result.
 */
using System.Windows.Forms;
using projectManagerMgd;

namespace WBTManager
{
    /// <summary>
    /// Values run from -1 to -20 with no gaps, so no code equals zero or a positive number.
    /// </summary>
    public enum ERRORS {
        MOSAIC = -1,
          BREACH_DEPRESSION = -2,
          D8FLOWACCUMULATION = -3,
          D8POINTER = -4,
          STREAMS = -5,
          SUBBASINS = -6,
          SNAPPOURPOINTS = -7,
          WATERSHED = -8,
          STRAHLER_STREAMORDER = -9,
          STRAHLER_ORDERBASINS = -10,
          HORTON_STREAMORDER = -11,
          FINDMAINSTEM = -12,
          HYPSOMETRIC_ANALYSIS = -13,
          SLOPE = -14,
          CLIPRASTERTOPOLYGON = -15,
          STREAMLINKID = -16,
          STREAMLINKLENGTH = -17,
          STREAMLINKSLOPE = -18,
          THINGRID = -19,
          CONTOURS = -20
    }
    /// <summary>
    /// Values are implicit, starting at 0 in declaration order, so inserting a member shifts every
    /// later value.
    /// </summary>
    public enum WBT_CALC { WATERSHED, STRAHLER, TINGRIDDING, WATERSHED_ANALYSIS, CONTOURS, RASTERSTATS, ONLY_WATERSHED  }

    /// <summary>
    /// Also implicitly numbered: STREAMS is 0 and CONTOURS is 5.
    /// </summary>
    public enum RESULT_TYPE { STREAMS, WATERSHEDS, STRAHLER, TINGRIDDING, MAIN_STREAM, CONTOURS }
}
