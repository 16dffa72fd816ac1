using System.Collections.Generic;

namespace Quatania.cdrilievo
{
    /// <summary>A named layout of a GPS text file, kept in gps_txt_formats.set: its fields, the field
    /// chosen for each GPS_TXT_FIELD (-1: none) and whether the first line is a header.</summary>
    public class GpsTextFormat
    {
        public string Nome { get; set; } = "";
        public List<string> Campi { get; set; } = new List<string>();
        public List<int> SetCampi { get; set; } = new List<int>();
        public bool HasIntestazione { get; set; }
    }
}
