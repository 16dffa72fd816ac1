/*
 * Numbers the kinds of report entry with explicit, consecutive values from 0 to 14.
 */
namespace Quatania.cdrilievo
{
    enum ReportElement
    {
        Stazione=0,
        Lettura=1,
        StazioneGps=2,
		LetturaGps=3,
        Allineamento=4,
        Squadro=5,
		Coordinata=6,
		PuntoNoto=7,
		Livellazione=8,
		Contorno=9,
		Linea=10,
		Poligonale=11,
		V_Linea=12,
		V_Polig=13,
		V_Cont=14
	}
}
