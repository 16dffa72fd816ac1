/*
 * Holds the names under which BIM data groups such as properties, quantities and materials are
 * registered.
 */
using System;

namespace BIM_REGAPPS_MGD
{
    public static class BimRegApps
    {
        #region Constant variables

        /// <summary>
        /// These are static fields rather than constants, so code can reassign them at run time.
        /// </summary>
        public static String CD_BIM = "CD-BIM";
        public static String CD_BIM_MATERIAL = "CD-BIM-MATERIAL";
        public static String CD_BIM_PSET = "CD-BIM-PSET";
        public static String CD_BIM_QSET = "CD-BIM-QSET";
        public static String CD_GENERIC_DATA_VALUE = "CD-C_GENERIC_DATA_VALUE";
        public static String CD_BIM_CLASSIFICATION = "CD-BIM-CLASSIFICATION";
        public static String CD_BIM_VOLUME = "CD-BIM-VOLUME";
        public static String CD_BIM_IFC = "CD-BIM-IFC";
        #endregion
    }
}
