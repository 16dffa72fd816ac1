namespace Quatania.cdrilievo
{
    /// <summary>
    /// Column positions in a GPS text import row, counted from zero; a value must match its column
    /// index in the file.
    /// </summary>
    public enum GPS_TXT_FIELD : int
    {
        NOME= 0,        // Nome
        COD = 1,        // Codice punto
        DESC= 2,        // Descrizione
        LON = 3,        // Longitudine
        LAT = 4,        // Latitudine
        ELEV = 5,       // Quota
        HA =6,          //Precisione planimetrica
        GDOP =7,        //Indicatore posizione
        RMS =8          //Scarto quadratico medio
    }
}
