/*
 * Holds a named catalogue of link sections, with its file path, material and unit, and its
 * elements, each with D_B, H and Th values.
 */
using System.Collections.Generic;

namespace Quatania.PaletteNets
{
    public class LinkSection
    {
        public string Nome { get; set; } = "";
        public string Path { get; set; } = "";
        public List<LinkSectionElement> Sections = new List<LinkSectionElement>();
        public string Materiale { get; set; } = "";
        public string Udm { get; set; } = "";

    }
    public class LinkSectionElement
    {
        public string Nome { get; set; } = "";
        public double D_B { get; set; } = 0;
        public double H { get; set; } = 0;
        public double Th { get; set; } = 0;


    }
}
