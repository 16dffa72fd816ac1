/*
 * Holds the names of survey element groups as shared string fields: global groups, processed
 * results such as coordinates, levelling, lines, traverses and outlines, and the instrument
 * reading groups.
 */
namespace Quatania.cdrilievo
{
     public static class ElementiRilievo
    {
		// globali
		public static string stazioni = "Stazioni";
		public static string puntiNoti = "Punti Noti";
		public static string allineamenti = "Allineamenti";
		public static string stazioniGPS = "Stazioni GPS";                // elaborazioni
		public static string coordinate = "Coordinate";
		public static string livellazione = "Livellazione";
        public static string linee = "Linee";
        public static string poligonali = "Poligonali";
        public static string contorni = "Contorni";
		// letture dettaglio strumentali
		public static string stazioniLetture = "Letture Stazioni";
		public static string allineamentiLetture = "Letture Allineamenti";
		public static string stazioniGPSLetture = "Letture Stazioni GPS";
        public static string lineeLetture = "Letture Linee";
        public static string poligonaliLetture = "Letture Poligonali";
        public static string contorniLetture = "Letture Contorni";
    }
}
