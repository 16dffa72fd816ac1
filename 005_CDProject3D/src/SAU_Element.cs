/*
 * Holds one SAU_Element record with no behaviour of its own: a Stile string, ProgI and ProgF
 * values, name and path strings for EM_SX, SC and EM_DX, and IA_Blocco and IA_Supelev pairs for SX
 * and DX, all defaulting to empty or zero.
 */
using Quatania.GenericDatoMgd;

namespace CDProject3D
{
    public class SAU_Element
    {
        public string Stile { get; set; } = "";
        public double ProgI { get; set; }
        public double ProgF { get; set; }
        public string NomeEM_SX { get; set; } = "";
        public string NomeSC { get; set; } = "";
        public string NomeEM_DX { get; set; } = "";
        public string PathEM_SX { get; set; } = "";
        public string PathSC { get; set; } = "";
        public string PathEM_DX { get; set; } = "";
        public string IA_Blocco_SX { get; set; } = "";
        public double IA_Supelev_SX { get; set; } = 0;
        public string IA_Blocco_DX { get; set; } = "";
        public double IA_Supelev_DX { get; set; } = 0;
        public SAU_Element()
        {
        }
        public SAU_Element(string _stile)
        {
            Stile = _stile;
        }
        public static string SAU_NamePrefix { get; } = "_cd3dsaCommand.style";

    }
}
