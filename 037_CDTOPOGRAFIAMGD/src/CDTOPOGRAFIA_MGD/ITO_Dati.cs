namespace CDTOPOGRAFIA_MGD
{
	using Quatania.CDFoundationMix;

	// The survey objects whose values are read and written only through their data codes (getDato/setDato).

	public interface ITO_Dati_Generali_Pregeo : ICDObjectMgd { }

	public interface ITO_Impostazioni_Generali : ICDObjectMgd { }

	public interface ITO_Impostazioni_Disegno : ICDObjectMgd { }

	public interface ITO_GenAutoLineeContorni_daCodici : ICDObjectMgd { }

	public interface ITO_LetturaGps : ICDObjectMgd { }

	public interface ITO_Identificativo_Vertice : ICDObjectMgd { }

	public interface ITO_Squadro : ICDObjectMgd { }

	public interface ITO_Livellazione : ICDObjectMgd { }

	public interface ITO_Punto_Noto : ICDObjectMgd { }

	public interface ITO_RecordTAF : ICDObjectMgd { }
}
