/*
 * Holds simple settings and pipe-section records with text, flag and integer properties, plus a
 * helper that parses text into a double and falls back to zero.
 */
namespace Quatania.PaletteHyd
{
    public static class MyConv
    {
        /// <summary>
        /// Returns 0 for null, empty or non-numeric text, so a failed parse looks the same as a
        /// real zero; TryParse reads the text using the current culture.
        /// </summary>
        public static double ToDbl(string val)
        {
            double valOut = 0;
            double.TryParse(val, out valOut);
            return valOut;
        }
    }
    public class ReteSettings
    {
        public string NomeRete { get; set; } = "";
        public int IsClassic { get; set; }
        public string TracAssoc { get; set; } = "";

        public bool IsSubc { get; set; }
        public bool IsGeomCheck { get; set; }
    }

    /// <summary>
    /// Sizes, roughness and counts are stored as text, so numeric use must first convert them, for
    /// example with MyConv.ToDbl.
    /// </summary>
    public class SewerSection
    {
        public string Name { get; set; } = "";
        public string Forma { get; set; } = "";
        public string Geom1 { get; set; } = "";
        public string Geom2 { get; set; } = "";
        public string Geom3 { get; set; } = "";
        public string Geom4 { get; set; } = "";
        public string Barrels { get; set; } = "";
        public string Manning { get; set; } = "";
        public string Curva { get; set; } = "";
        public string Spessore { get; set; } = "";
        public string Materiale { get; set; } = "";

        public string Tipo { get; set; } = "";
    }
}
