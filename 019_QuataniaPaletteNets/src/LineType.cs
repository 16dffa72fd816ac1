/*
 * Pairs a linetype name with its description.
 */
namespace Quatania.PaletteNets
{
    public class LineType
    {
        public LineType(string nome, string descrizione)
        {
            this.nome = nome;
            this.descrizione = descrizione;
        }
        public string nome { get; set; } = "";

        public string descrizione { get; set; } = "";
    }
}
