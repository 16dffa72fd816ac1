/*
 * Integer codes passed as the tipo argument of getDato and similar calls, plus numeric instance
 * and interface type identifiers. Each enum occupies its own numeric band, so a bare int value
 * identifies its group. DATO_PILA is the exception because it reuses two DATO_MANUFATTO values.
 */
using System;

namespace Quatania.CDManufatti
{
	public enum DATO_GALLERIA
	{
		ND = 701
	};

	public enum DATO_BLOCCO
	{
		PERCORSO_FILE							= 580,
		NOME_BLOCCO								= 581,
		PUNTO_INSERIMENTO_BLOCCO				= 582,
		DESCRIZIONE_PUNTO_INSERIMENTO_BLOCCO	= 583,
		OFFSET_QUOTA_SU_PROGETTO				= 584,
		QUOTA_SU_PROGETTO						= 585
	};

	/// <summary>
	/// Values 28005 and 28006 are not used, so the pier-group members follow the numbering after a
	/// gap.
	/// </summary>
	public enum INSTANCE_TYPES
	{
		IS_CCDPONTE							= 28000,
		IS_CCDGALLERIA						= 28001,
		IS_CCDBLOCCO_MANUFATTO				= 28002,
		IS_CCDPILA							= 28003,
		IS_CCDSPALLA						= 28004,
		IS_CCDPONTE_GRUPPO_PILE 			= 28007,
		IS_CCDPONTE_GRUPPO_PILE_MEMBER		= 28008
	};

	public enum INTERFACE_TYPES
	{
		OT_ICCDMANUFATTO					= 5067,
		OT_ICCDPILA							= 5068,
	};

	/// <summary>
	/// Codes 401 to 415 are general to every manufatto. Bridge codes begin at 501 and pier codes at
	/// 602, so they never overlap with this band.
	/// </summary>
	public enum DATO_MANUFATTO
	{
		DESCRIZIONE_TIPO			=  401,
		TIPO_ISTANZIATO				=  402,
		DESCRIZIONE					=  403,
		PROGRESSIVA_INIZIALE		=  404,
		PROGRESSIVA_FINALE			=  405,
		PROFILO_PROGETTO			=  406,
		LAYER_PROGETTO				=  407,
		HANDLE_PROGETTO				=  408,
		PROFILO_TERRENO				=	409,
		LAYER_TERRENO				=  410,
		HANDLE_TERRENO				=	411,
		ELEMENTI_DA_CANCELLARE		=  412,
		PROGRESSIVA_INIZIO_PROFILO	=  413,
		CARTIGLIO					=  414,
		IS_DIRTY					=  415
	};

	public enum TABELLA_RICHIEDENTE
	{
		LISTA_MANUFATTI				=  801, 
		DATI_MANUFATTO				=  802,
		GESTIONE_COMPONENTI			=  803
	};

	public enum STATO
	{
		IS_MODIFICATO				=  850,
		NON_CANCELLABILE			=  851
	};

	public enum GRUPPI
	{
		DESCRIZIONE_TIPO_CONTENUTO			= 860
	};

	public enum DATO_PONTE
	{
		SPESSORE_IMPALCATO					= 501, 
		PROGRESSIVA_SPALLA_SX				= 502,
		SPESSORE_SPALLA_SX					= 503,
		H_PLINTO_SPALLA_SX					= 504,
		LARGH_PLINTO_SPALLA_SX				= 505,
		PROFONDITA_SPALLA_SX				= 506,
		PROGRESSIVA_SPALLA_DX				= 507,
		SPESSORE_SPALLA_DX					= 508,
		H_PLINTO_SPALLA_DX					= 509,
		LARGH_PLINTO_SPALLA_DX				= 510,
		PROFONDITA_SPALLA_DX				= 511,
		/// <summary>
		/// CDManufatto.getDato checks for this code and attaches CDManufattoFactory to the returned
		/// group.
		/// </summary>
		GRUPPO_PILE							= 512,
		NUMERO_PILE							= 513,
		PILA								= 514,
		XDATA_PILA							= 515
	};

	/// <summary>
	/// Codes 602 to 616 are specific to piers. The last two entries fall back into the general
	/// band.
	/// </summary>
	public enum DATO_PILA
	{
		TIPO_ISTANZIATO_PILA				= 602,
		PROGRESSIVA							= 603,
		ALTEZZA								= 604,
		PROFONDITA							= 605,
		SPESSORE							= 606,
		H_PLINTO							= 607,
		LARGH_PLINTO						= 608,
		H_PULVINO							= 609,
		LARGH_PULVINO						= 610,
		HANDLE_PLINTO						= 611,
		HANDLE_PILA							= 612,
		HANDLE_PULVINO						= 613,
		SPALLA_SX_DX						= 614,
		QUOTA_TERRENO						= 615,
		QUOTA_PROGETTO						= 616,
		/// <summary>
		/// This has the same value as DATO_MANUFATTO.PROFILO_PROGETTO (406), and the next entry
		/// matches PROFILO_TERRENO (409). A pier request for either polyline therefore carries the
		/// same number as the general profile request.
		/// </summary>
		POLILINEA_PROGETTO					= 406,
		POLILINEA_TERRENO					= 409
	};


	public unsafe partial class CDManufattiUtils
	{
		public static
void TCHAR_ToStr(string strMgd, Char* str)
		{
			String str1 = new String( str );
		}

	};

}
