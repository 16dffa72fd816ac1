/*
 * Maps quantity type names to unit labels in square brackets, such as "[m]" for a length.
 */
using System;

namespace BIM_QUANTITY_UNITS
{
    public static class CDQuantityUnit
    {
        #region Constant Variables

        public const String ULength = "[m]";
        public const String UArea = "[m²]";
        public const String UVolume = "[m³]";
        public const String UWeight = "[Kg]";

        #endregion

        #region Methods

        /// <summary>
        /// Exact, case-sensitive match, so "CD_AREA" gives "[m²]" but "area" does not. WEIGHT has
        /// no CD_ form, and null or unknown input returns "".
        /// </summary>
        public static String GetUnit(String quantityType)
        {
            if (quantityType == "LENGTH" || quantityType == "CD_LENGTH")
                { return ULength; }
            if (quantityType == "AREA" || quantityType == "CD_AREA")
                { return UArea; }
            if (quantityType == "VOLUME" || quantityType == "CD_VOLUME")
                { return UVolume; }
            if (quantityType == "WEIGHT")
                { return UWeight; }
            return "";
        }

        #endregion
    }
}
