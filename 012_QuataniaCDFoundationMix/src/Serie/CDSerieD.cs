/*
 * Declares the chart-side contracts: an IProcedure gathers series through AddSerie, an ISerie
 * gathers data points through AddDataPoint, and each IDataPoint carries X and Y values, colour,
 * marker, text and a code. All three extend ICDObjectMgd, so they share its int-coded getDato and
 * setDato access. The enums number chart sub-types, graph views and procedures.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using Quatania.CDChartElements;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.CDFoundationMix;

namespace Quatania.CDFoundationMix.Serie
{
	/// <summary>
	/// Sub-types run 0–4, so NoChartSubType is the default value.
	/// </summary>
	public enum CDChartSubType
	{
		NoChartSubType = 0,
		No_desc = 1,
		Desc = 2,
		No_tacche = 3,
		Tacche = 4,
	}

	/// <summary>
	/// View types start at 1, so 0 has no name.
	/// </summary>
	public enum GraphViewType
	{
		Diagvis = 1,
		Diagvel = 2,
		Tracciato2D = 3,
		QuotaProfilo = 4,
		VerificaTracciato = 5,
		SlowVehicles = 6,
	}

	/// <summary>
	/// getPtr and YValues return raw pointers to SERIE_Namespace.ICDataPoint and NativeValue, so
	/// every implementer and any caller of those two members must compile with unsafe code enabled.
	/// </summary>
	public interface IDataPoint : Quatania.CDFoundationMix.ICDObjectMgd
	{
		unsafe SERIE_Namespace.ICDataPoint* getPtr();
		/// <summary>
		/// The components come alpha first, the same order as Color.FromArgb(int, int, int, int).
		/// </summary>
		void SetColor(int alpha, int red, int green, int blue);
		string Description { get; set; }
		Quatania.CDChartElements.ChartTextAlignment TextAlignment { get; set; }
		Quatania.CDChartElements.ChartPointState PointState { get; set; }
		Quatania.CDChartElements.ElementType ElementType { get; set; }
		double XValue { get; set; }
		double YValue { get; set; }
		Color Color { get; set; }
		Quatania.CDChartElements.CDPointMarker Marker { get; set; }
		string Code { get; set; }
		unsafe NativeValue* YValues { get; }
	}

	/// <summary>
	/// The numbered families follow fixed offsets: VerificaVelN is 199+N, VerificaProfN 299+N,
	/// VerificaN 399+N and VerificaVisN 599+N, so Verifica25 is 424 and VerificaVis61 is 660.
	/// Values 650–659 have no name, and 111–113 appear before 103.
	/// </summary>
	public enum ProcedureCode
	{
		GenericProcedure = 100,
		AndPlan = 101,
		AndAlt = 102,
		VerificaLivellette = 111,
		VerificaRaccordiVerticali = 112,
		VerificaComplessivaProfilo = 113,
		DiagramVel = 103,
		DiagramChainage = 104,
		BaseElemChainage = 105,
		DiagramHectometer = 106,
		AndamentoCigliSlope = 107,
		AndamentoCigliElev = 108,
		DiagramVelSx = 109,
		DiagramVelDesiderate = 110,
		VerificaVel1 = 200,
		VerificaVel2 = 201,
		VerificaVel3 = 202,
		VerificaVel4 = 203,
		VerificaVel5 = 204,
		VerificaVel6 = 205,
		VerificaVel7 = 206,
		VerificaVel8 = 207,
		VerificaProf1 = 300,
		VerificaProf2 = 301,
		VerificaProf3 = 302,
		VerificaProf4 = 303,
		VerificaProf5 = 304,
		VerificaProf6 = 305,
		VerificaProf7 = 306,
		VerificaProf8 = 307,
		VerificaProf9 = 308,
		VerificaProf10 = 309,
		Verifica1 = 400,
		Verifica2 = 401,
		Verifica3 = 402,
		Verifica4 = 403,
		Verifica5 = 404,
		Verifica6 = 405,
		Verifica7 = 406,
		Verifica8 = 407,
		Verifica9 = 408,
		Verifica10 = 409,
		Verifica11 = 410,
		Verifica12 = 411,
		Verifica13 = 412,
		Verifica14 = 413,
		Verifica15 = 414,
		Verifica16 = 415,
		Verifica17 = 416,
		Verifica18 = 417,
		Verifica19 = 418,
		Verifica20 = 419,
		Verifica21 = 420,
		Verifica22 = 421,
		Verifica23 = 422,
		Verifica24 = 423,
		Verifica25 = 424,
		Verifica26 = 425,
		Verifica27 = 426,
		Verifica28 = 427,
		Verifica29 = 428,
		Verifica30 = 429,
		Verifica31 = 430,
		Verifica32 = 431,
		Verifica33 = 432,
		Verifica34 = 433,
		Verifica35 = 434,
		Verifica36 = 435,
		Verifica37 = 436,
		Verifica38 = 437,
		Verifica39 = 438,
		Verifica40 = 439,
		Verifica41 = 440,
		Verifica42 = 441,
		Verifica43 = 442,
		Verifica44 = 443,
		Verifica45 = 444,
		Verifica46 = 445,
		Verifica47 = 446,
		Verifica48 = 447,
		Verifica49 = 448,
		Verifica50 = 449,
		VerificaComplessiva1 = 500,
		VerificaVis1 = 600,
		VerificaVis2 = 601,
		VerificaVis3 = 602,
		VerificaVis4 = 603,
		VerificaVis5 = 604,
		VerificaVis6 = 605,
		VerificaVis7 = 606,
		VerificaVis8 = 607,
		VerificaVis9 = 608,
		VerificaVis10 = 609,
		VerificaVis11 = 610,
		VerificaVis12 = 611,
		VerificaVis13 = 612,
		VerificaVis14 = 613,
		VerificaVis15 = 614,
		VerificaVis16 = 615,
		VerificaVis17 = 616,
		VerificaVis18 = 617,
		VerificaVis19 = 618,
		VerificaVis20 = 619,
		VerificaVis21 = 620,
		VerificaVis22 = 621,
		VerificaVis23 = 622,
		VerificaVis24 = 623,
		VerificaVis25 = 624,
		VerificaVis26 = 625,
		VerificaVis27 = 626,
		VerificaVis28 = 627,
		VerificaVis29 = 628,
		VerificaVis30 = 629,
		VerificaVis31 = 630,
		VerificaVis32 = 631,
		VerificaVis33 = 632,
		VerificaVis34 = 633,
		VerificaVis35 = 634,
		VerificaVis36 = 635,
		VerificaVis37 = 636,
		VerificaVis38 = 637,
		VerificaVis39 = 638,
		VerificaVis40 = 639,
		VerificaVis41 = 640,
		VerificaVis42 = 641,
		VerificaVis43 = 642,
		VerificaVis44 = 643,
		VerificaVis45 = 644,
		VerificaVis46 = 645,
		VerificaVis47 = 646,
		VerificaVis48 = 647,
		VerificaVis49 = 648,
		VerificaVis50 = 649,
		VerificaVis61 = 660,
		VerificaVis62 = 661,
		VerificaVis63 = 662,
		VerificaVis64 = 663,
	}

	public interface IProcedure : Quatania.CDFoundationMix.ICDObjectMgd
	{
		System.Collections.ArrayList getData();
		/// <summary>
		/// The signature matches the inherited ICDObjectMgd.getDato, so one public method
		/// implements both.
		/// </summary>
		int getDato(int tipo_dato, DatoMgd datoMgd);
		int GetChartType(DatoMgd dato, System.Collections.ArrayList dati, int numcdati, int index);
		int AddSerie(Quatania.CDFoundationMix.Serie.ISerie serie);
	}

	public interface ISerie : Quatania.CDFoundationMix.ICDObjectMgd
	{
		System.Collections.ArrayList getData();
		/// <summary>
		/// This repeats the inherited isValido with the same signature and one-byte marshalling, so
		/// one public method serves both declarations.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool isValido();
		unsafe SERIE_Namespace.ICSerie* getPtr();
		int AddDataPoint(Quatania.CDFoundationMix.Serie.IDataPoint dp);
	}
}
