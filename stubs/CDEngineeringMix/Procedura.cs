// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): the chart procedures.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quatania.CDChartElements;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Serie;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix
{
    /// <summary>The procedure of a group of the alignment, as a chart draws it: one series per value column of its
    /// members, the values along the chainage (getData holds the series).</summary>
    public class Procedura : OggettoCD, IProcedure, IChartProcedure
    {
        private readonly ArrayList _serie = new ArrayList();

        public Procedura(string descrizione)
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICOBJECT, (int)ProcedureCode.GenericProcedure, descrizione)
        {
        }

        public CDChartType ChartType { get; set; }
        public bool ShowDescription { get; set; }
        public int Height { get; set; }
        public ChartTextStyle TextStyle { get; set; }
        public IList<ChartSerie> Series => _serie.OfType<ChartSerie>().ToList();
        public double IniProg => Series.SelectMany(s => s.Points).Select(p => p.Key).DefaultIfEmpty().Min();
        public double EndProg => Series.SelectMany(s => s.Points).Select(p => p.Key).DefaultIfEmpty().Max();

        public ArrayList getData() => _serie;

        /// <summary>dato.intero: the chart type.</summary>
        public int GetChartType(DatoMgd dato, ArrayList dati, int numcdati, int index)
        {
            dato.intero = (int)ChartType;
            return 1;
        }

        public int AddSerie(ISerie serie)
        {
            _serie.Add(serie);
            return 1;
        }

        /// <summary>Adds a series of the values (chainage, value).</summary>
        public void Aggiungi(ChartSerie serie) => _serie.Add(serie);

        public override string ToString() => getDescrizioneTipo();
    }
}
