/*
 * Defines the integer code tables shared by the library and the ICDObjectMgd contract that its
 * objects implement. A caller reads a value by passing an int code and a DatoMgd it supplies to
 * getDato, writes one with setDato, and hears of changes through the DatoChanged event. The enums
 * give names to those ints: Piattaforma, Geometria, Dinamica, DatiTracciato and AltriDati hold
 * ranges in the 22000s that do not overlap, while smaller tables number commands, update bits,
 * element kinds and object types. The file holds no state and no executable code, so it imposes no
 * order of calls.
 */
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Resources;
using System.Configuration.Assemblies;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Quatania.CDChartElements;
using Quatania.GenericForms;
using Quatania.GenericDatoMgd;
using Quatania.CDFoundationMix;

namespace Quatania.CDFoundationMix
{
	/// <summary>
	/// Codes run from 22450 to 22465 but are listed in no sorted order; NON_ASSEGNATO_ at 999999999
	/// lies above every other value in the file.
	/// </summary>
	public enum AltriDati
	{
		VALORE_CODICE = 22455,
		TIPO_MODIFICA = 22465,
		VERIFICA_COMPLESSIVA_ELEMENTO = 22454,
		NUMERO_VERIFICHE = 22451,
		DESCRIZIONE = 22450,
		INFO_CDRR = 22458,
		INFO_CDPX = 22456,
		INFO_CDSE = 22457,
		NOME_VERTEX = 22459,
		LEGGE_VERTEX = 22460,
		LAYER = 22461,
		NOME_BLOCCO = 22462,
		TIPO_LINEA = 22463,
		COLORE = 22464,
		INDICE = 22453,
		TIPO_ELEMENTO = 22452,
		NON_ASSEGNATO_ = 999999999,
	}

	/// <summary>
	/// Ids form a 6999–7009 block listed out of numeric order, so check a new id against every
	/// member, not just the last line.
	/// </summary>
	public enum CDCommand
	{
		CM_CALCOLO_ROTAZIONI = 7000,
		CM_EDITOR_SEZTIPO = 7001,
		CM_EDITOR_POLILINEA2D_SEZIONI = 7002,
		CM_EDITOR_POLILINEA2D_PROFILO = 7003,
		CM_EDITOR_POLILINEA3D = 7004,
		ICDOBJECT_SERIALIZER = 7005,
		CM_RILIEVO = 7006,
		CM_CDVIEWTR_DATI_TRACCIATO = 7009,
		CM_DEFAULT = 6999,
	}

	/// <summary>
	/// Each member is a distinct power of two, so several can be ORed into one int and tested with
	/// &amp;: CDUPDATE_PLAN_SEZ | CDUPDATE_PROF_SEZ is 8 | 16 = 24, and 24 &amp; 16 is non-zero.
	/// Without a [Flags] attribute, ToString on such a combination prints the number rather than
	/// the names.
	/// </summary>
	public enum CDUpdate
	{
		CDUPDATE_TRAC_DIN = 1,
		CDUPDATE_DIS_CIGLI = 2,
		CDUPDATE_PLAN_SEZ = 8,
		CDUPDATE_PROF_SEZ = 16,
		CDUPDATE_CART_SEZ = 32,
		CDUPDATE_POL_EST_IN_CART = 64,
		CDUPDATE_SEZ_AUT = 128,
		CDUPDATE_POL3D_ES_MOD_TRAC = 256,
		CDUPDATE_POL3D_ES_MOD_SEZ = 512,
		CDUPDATE_POLPROF_DA_POL3D = 1024,
		CDUPDATE_POLPROF_DA_MOD = 2048,
		CDUPDATE_POLPROF_LIV_PROG = 4096,
		CDUPDATE_POL3D_DA_POL2D = 8192,
		CDUPDATE_SCARPATE = 16384,
		CDUPDATE_POL3D_DA_POLPROF = 32768,
		CDUPDATE_BLOCCA_SEZIONI_ORTOGONALI_ASSE = 65536,
		CDUPDATE_MODELLO_TRACCIATO = 131072,
		CDUPDATE_PLANIMETRIA_PROGETTO = 262144,
	}

	public enum DatiTracciato
	{
		INTERSECTION_TYPE_END = 22412,
		INTERSECTION_LENGTH_END_IN = 22414,
		INTERSECTION_LENGTH_START_OUT = 22415,
		INTERSECTION_LENGTH_END_OUT = 22416,
		NOMETRACCIATO = 22400,
		DISEGNO_IN_USCITA = 22401,
		PASSO_TRACCIATO = 22402,
		NOMETRACCIATOINTERNO = 22403,
		DATO_TIPO_TRACCIATO = 22404,
		NOME_INTERNO_INTERSEZIONE = 22405,
		NOME_INTERSEZIONE = 22406,
		TIPO_ENTITA = 22407,
		TIPO_DIAGRAMMA_VELOCITA = 22408,
		NOME_PROFILO = 22409,
		NOME_PROFILO_DESTRO = 22410,
		INTERSECTION_TYPE_START = 22411,
		INTERSECTION_LENGTH_START_IN = 22413,
	}

	public delegate void DatoEventHandler(object sender, DatoEventArgs e);

	/// <summary>
	/// VELOCITAMINIMA, VELOCITA_INIZIO and VELOCITA_FINE all equal 22302, so at run time they are
	/// one value: a switch can hold only one case label for them, and converting 22302 back to a
	/// name gives just one of the three.
	/// </summary>
	public enum Dinamica
	{
		VELOCITA = 22300,
		VELOCITAMASSIMA = 22301,
		VELOCITAMINIMA = 22302,
		VELOCITA_INIZIO = 22302,
		VELOCITA_FINE = 22302,
	}

	/// <summary>
	/// Codes are sparse (1, 2, 6–8, 10–12, 20, 21, 51, 61, 70) and none is 0, so
	/// default(ElementoPlanimetrico) has no name.
	/// </summary>
	public enum ElementoPlanimetrico
	{
		EL_RETTIFILO = 1,
		EL_ARCO = 2,
		EL_CLOTOIDE = 6,
		EL_FLESSOCLOT = 7,
		EL_CLOTOIDECONT = 8,
		EL_PARABOLA = 10,
		EL_FLESSOPARAB = 11,
		EL_PARABOLACONT = 12,
		EL_CURVA51 = 51,
		EL_CURVA61 = 61,
		EL_CURVA70 = 70,
		EL_TRANSIZIONE = 20,
		EL_CONTINUITA = 21,
	}

	/// <summary>
	/// Codes 22150–22185; an int parameter such as getDato's tipo_dato takes them only through a
	/// cast, e.g. (int)Geometria.RAGGIO is 22152.
	/// </summary>
	public enum Geometria
	{
		PROGRESSIVA = 22150,
		VERSOCURVA = 22151,
		RAGGIO = 22152,
		PROGRESSIVA_INIZIALE = 22153,
		PROGRESSIVA_FINALE = 22154,
		LUNGHEZZA = 22155,
		PARAMETRO_RACCORDO = 22156,
		RAGGIO_INIZIO = 22157,
		RAGGIO_FINE = 22158,
		PUNTO_INIZIO = 22159,
		PUNTO_FINE = 22160,
		X_PUNTO_INIZIO = 22161,
		X_PUNTO_FINE = 22162,
		Y_PUNTO_INIZIO = 22163,
		Y_PUNTO_FINE = 22164,
		AZIMUTH_INIZIO = 22165,
		AZIMUTH_FINE = 22166,
		PUNTO = 22167,
		X_PUNTO = 22168,
		Y_PUNTO = 22169,
		Z_PUNTO = 22170,
		BULGE = 22171,
		CENTRO = 22172,
		X_CENTRO = 22173,
		Y_CENTRO = 22174,
		Z_CENTRO = 22175,
		ANGOLO_DIREZIONE = 22176,
		AZIMUTH = 22177,
		X_PARZIALE = 22178,
		Y_PARZIALE = 22179,
		Z_PARZIALE = 22180,
		Y_QUOTA = 22181,
		Z_QUOTA = 22182,
		X_EST = 22183,
		Y_NORD = 22184,
		TIPO_RACCORDO_PROFILO = 22185,
	}

	public interface ICDObjectMgd : Quatania.GenericForms.IDatiDictionary
	{
		/// <summary>
		/// The bool crosses interop as a single unsigned byte rather than the default wider
		/// Boolean; isPtrEqual below follows the same rule.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool isValido();
		int isA(int tipo);
		int getICDObjectType();
		int getCDIstanceType();
		int getDato(int tipo_dato, DatoMgd datoMgd);
		int setDato(DatoMgd dato);
		/// <summary>
		/// ricalcola_tutto is a plain int; Util names 0 as NO_RICALCOLA_TUTTO and 1 as
		/// RICALCOLA_TUTTO.
		/// </summary>
		int setDato(DatoMgd dato, int ricalcola_tutto);
		/// <summary>
		/// The caller supplies the ArrayList; the two longer overloads also return an IParametri
		/// through out, which any implementation must assign before it returns.
		/// </summary>
		int getCodici(ArrayList arrayCodici);
		int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd);
		int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente);
		string getDescrizioneTipo();
		string getDescrizioneDato(int tipo_dato);
		string getDescrizioneDato(int tipo_dato, int tipo_descrizione);
		string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali);
		ICDObjectMgd getCopia();
		void liberaPtr();
		[return: MarshalAs(UnmanagedType.U1)]
		bool isPtrEqual(ICDObjectMgd cdObj);
		ICDFactory getCDObjectFactory();
		event DatoEventHandler DatoChanged;

		/// <summary>
		/// Types nested in an interface need C# 8 or later, and outside code reaches this one as
		/// ICDObjectMgd.CdInterfaceTypes. Codes span 5000–5031 and 5081–5083, listed out of order
		/// (5023 comes after 5027).
		/// </summary>
		public enum CdInterfaceTypes
		{
			OT_ICOBJECT = 5000,
			OT_ICTRACCIATO = 5001,
			OT_CPROFILO = 5002,
			OT_CNORMA = 5003,
			OT_ICASSECPOINT_CONTAINER = 5004,
			OT_ICASSECPOINT = 5005,
			OT_ICPOLILINEA = 5006,
			OT_ICDATI = 5007,
			OT_ICDEVENTARGS = 5008,
			OT_ICPARAMETRI = 5009,
			OT_ICDOBJECT_GROUP = 5010,
			OT_ICDOBJECT_GROUPMEMBER = 5011,
			OT_ICSEGMENTOTR = 5012,
			OT_ICSERIE = 5013,
			OT_ICPROCEDURE = 5014,
			OT_ICVERIFICA = 5015,
			OT_ICBITDATO = 5016,
			OT_ICDATAPOINT = 5017,
			OT_ICVERTEX = 5018,
			OT_ICSEZIONETIPO = 5019,
			OT_ICSEZIONETIPOBLOCCO = 5020,
			OT_ICSEZIONETIPOAMBIENTE = 5021,
			OT_ICRANGE = 5022,
			OT_ICCOMBO = 5024,
			OT_ICTEXT = 5025,
			OT_ICIMAGE = 5026,
			OT_ICPUNTO = 5027,
			OT_ICGESTIONEOGGETTO = 5023,
			OT_ICCALCOLOVISIBILITA = 5028,
			OT_ICCALCOLOVELOCITA = 5030,
			OT_ICSCENARIOVERIFICA = 5031,
			OT_ICSEZIONE = 5081,
			OT_ICSEZIONI = 5082,
			OT_IC3DSEZAUT = 5083,
			// Names the callers use for the same interfaces.
			flGroup = OT_ICDOBJECT_GROUP,
			flGIS = OT_ICGESTIONEOGGETTO,
			/// <summary>
			/// Five names share 5006, so ToString on that value may return any of them; compare
			/// values, never names.
			/// </summary>
			POLILINEA = OT_ICPOLILINEA,
			CDINTERFACE_POLILINEA = OT_ICPOLILINEA,
			CdIT_Polilinea = OT_ICPOLILINEA,
			CdPoly3d = OT_ICPOLILINEA,
			CDINTERFACE_SEZIONITR = OT_ICSEZIONI,
		}
		/// <summary>
		/// Norm codes use 0–9 and 1000–1006 and the other groups lie between 1300 and 2536. Because
		/// IS_CNORMA_RFI1987 is 0, default(CdIstanceTypes) and a field never assigned both read as
		/// that member.
		/// </summary>
		public enum CdIstanceTypes
		{
			IS_CTRACCIATO = 1300,
			IS_CPROFILO = 1301,
			IS_CSEGMENTOTR = 1302,
			IS_CNORMA_RFI1987 = 0,
			IS_CNORMA_RFI_AV = 1,
			IS_CNORMA_RFI2006PROGETTAZIONE = 2,
			IS_CNORMA_RFI2006ESISTENTI = 3,
			IS_CNORMA_TRENTINO = 4,
			IS_CNORMA_CIRCUMVESUVIANA = 5,
			IS_CNORMA_ISRAELIANA = 6,
			IS_CNORMA_TANZANIA = 7,
			IS_CNORMA_BOSTRAB = 8,
			IS_CNORMA_UNI_7836 = 9,
			IS_CNORMA_ITACNR1980 = 1000,
			IS_CNORMA_ITADM2001 = 1001,
			IS_CNORMA_ROMASRO2001 = 1006,
			IS_CONTAINER = 1400,
			IS_CONTAINER_PUNTI_ASSE = 1401,
			IS_CONTAINER_CORSIE_ALLARGAMENTI = 1402,
			IS_CASSECPOINT_ROTAZIONI = 1500,
			IS_CASSECPOINT_SOPRAELEVAZIONI = 1501,
			IS_CASSECPOINT_ALLARGAMENTI_STRADA = 1502,
			IS_CASSECPOINT_ALLARGAMENTI_FERROVIA = 1503,
			IS_CASSECPOINT_CORSIE_STRADA = 1504,
			IS_CASSECPOINT_PUNTI_ASSE = 1505,
			IS_CASSECPOINT_BANCHINE = 1506,
			IS_CASSECPOINT_MARCIAPIEDI = 1507,
			IS_CASSECPOINT_PIATTAFORMA_STRADA = 1508,
			IS_CASSECPOINT_PIATTAFORMA_FERROVIA = 1509,
			IS_CASSECPOINT_CPENDENZESCARPATE_DX = 1519,
			IS_CASSECPOINT_CPENDENZESCARPATE_SX = 1520,
			IS_CASSECPOINT_CVARIABILISEZIONI_1 = 1521,
			IS_CASSECPOINT_CVARIABILISEZIONI_2 = 1522,
			IS_CASSECPOINT_CVARIABILISEZIONI_3 = 1523,
			IS_CASSECPOINT_CVARIABILISEZIONI_4 = 1524,
			IS_CASSECPOINT_CVARIABILISEZIONI_5 = 1525,
			IS_CASSECPOINT_CVARIABILISEZIONI_6 = 1526,
			IS_CASSECPOINT_CVARIABILISEZIONI_7 = 1527,
			IS_CASSECPOINT_CVARIABILISEZIONI_8 = 1528,
			IS_CASSECPOINT_CVARIABILISEZIONI_9 = 1529,
			IS_CASSECPOINT_CVARIABILISEZIONI_10 = 1530,
			IS_CASSECPOINT_CSEZIONE_CENTRALE = 1532,
			IS_CASSECPOINT_CELEMENTOMARGINALE_SX = 1533,
			IS_CASSECPOINT_CELEMENTOMARGINALE_DX = 1534,
			IS_CPOLILINEA_DATIPOLI = 1600,
			IS_CPOLILINEA_LISTADATIPOLI = 1601,
			IS_CPOLILINEA = 1602,
			IS_CPOLILINEA2D = 1603,
			IS_CPOLILINEA2D_SEZTIPO = 1604,
			IS_CDATI_ROTAZIONI = 2200,
			IS_CDATI_SOPRAELEVAZIONI = 2201,
			IS_CDATI_ALLARGAMENTI_STRADA = 2202,
			IS_CDATI_ALLARGAMENTI_FERROVIA = 2203,
			IS_CDATI_CORSIE_STRADA = 2204,
			IS_CDATI_BANCHINE = 2205,
			IS_CDATI_MARCIAPIEDI = 2206,
			IS_CDATI_HCIGLI = 2207,
			IS_CDEVENTARGS_DATI_TABLE = 1800,
			IS_CPARAMETRI_CODICIRECORD_CP_PIATTAFORMA = 2000,
			IS_CPARAMETRI_NUMERO_CORSIE = 2001,
			IS_CPARAMETRI_CODICIRECORD_CP_PUNTI_ASSE = 2002,
			IS_CPARAMETRI_CODICIRECORD_CP_ALL_ALLOWED = 2003,
			IS_CPARAMETRI_CODICIRECORD_CP_NONE_ALLOWED = 2004,
			IS_CPARAMETRI_ICSEGMENTOTR = 2006,
			IS_CDOBJECT_GROUP = 1700,
			IS_CDOBJECT_GROUPMEMBER = 1701,
			IS_CSERIE = 2300,
			IS_CPROCEDURE = 2400,
			IS_CVERIFICA = 2500,
			IS_BITDATO_ROTAZIONI = 2501,
			IS_BITDATO_ALLARGAMENTI_STRADA = 2502,
			IS_BITDATO_PUNTI_ASSE = 2503,
			IS_BITDATO_PIATTAFORMA = 2504,
			IS_BITDATO_DISEGNOUSCITA = 2505,
			IS_CVERTEX = 2506,
			IS_CVERTEX2D = 2507,
			IS_CVERTEX2D_SEZTIPO = 2508,
			IS_CSEZIONETIPO = 2509,
			IS_CPUNTO = 2528,
			IS_CCALCOLOVISIBILITA = 2529,
			IS_SCENARIO_VERIFICA = 2532,
			IS_CCALCOLOVELOCITA = 2533,
			IS_CSEZIONE = 2534,
			IS_CSEZIONI = 2535,
			IS_C3DSEZAUT = 2536,

		}
	}

	public enum NaturaEvento
	{
		EV_RECORD_ADDED = 1,
		EV_RECORD_CHANGED = 2,
		EV_RECORD_REMOVED = 3,
		EV_CHANGE_INIT = 4,
		EV_CHANGE_END = 5,
		EV_NORMA_CHANGED = 6,
	}

	/// <summary>
	/// Several families share this table: data codes 22000–22059; lane codes, where each SX member
	/// equals its DX twin plus 10000 (CORSIADX 10000 and CORSIASX 20000, ALLARGAMENTI_DX_E 10050
	/// and ALLARGAMENTI_SX_E 20050); interpolation selectors 4–9; and side markers -1 to 3.
	/// </summary>
	public enum Piattaforma
	{
		PENDENZATRASVERSALESX = 22004,
		PENDENZATRASVERSALEDX = 22005,
		PENDENZATRASVERSALEINTERNASX = 22006,
		PENDENZATRASVERSALEINTERNADX = 22007,
		ALLARGAMENTI_DX_I = 10100,
		ALLARGAMENTI_DX_E = 10050,
		CORSIA_ALLARGATADX = 10150,
		CORSIA_ALLARGATASX = 20150,
		CORSIADX = 10000,
		ALLARGAMENTI_SX_E = 20050,
		ALLARGAMENTI_SX_I = 20100,
		CORSIASX = 20000,
		SOPRAELEVAZIONESX = 22008,
		SOPRAELEVAZIONEDX = 22009,
		LARGHEZZASX = 22010,
		LARGHEZZADX = 22011,
		LARGHEZZAINTERNASX = 22012,
		LARGHEZZAINTERNADX = 22013,
		LARGHEZZACORRENTESX = 22014,
		LARGHEZZACORRENTEDX = 22015,
		LARGHEZZACORRENTEINTERNASX = 22016,
		LARGHEZZACORRENTEINTERNADX = 22017,
		CENTROROTAZIONESX = 22022,
		CENTROROTAZIONEDX = 22023,
		CENTROROTAZIONECORRENTESX = 22024,
		CENTROROTAZIONECORRENTEDX = 22025,
		HCIGLIO_SX = 22026,
		HCIGLIO_DX = 22027,
		HCIGLIO_INT_SX = 22028,
		HCIGLIO_INT_DX = 22029,
		BANCHINASX = 22030,
		BANCHINADX = 22031,
		BANCHINAINTERNASX = 22032,
		BANCHINAINTERNADX = 22033,
		MARCIAPIEDESX = 22034,
		MARCIAPIEDEDX = 22035,
		N_CARREGGIATE = 22000,
		N_CORSIESX = 22001,
		N_CORSIEDX = 22002,
		CDMSG = 22003,
		TIPO_INTERPOLAZIONE = 4,
		TIPO_INTERPOLAZIONE_ALLARGAMENTI = 5,
		TIPO_INTERPOLAZIONE_ROTAZIONI = 6,
		TIPO_INTERPOLAZIONE_CORSIE = 7,
		TIPO_INTERPOLAZIONE_SOPRAELEVAZIONI = 8,
		TIPO_INTERPOLAZIONE_BANCHINE = 9,
		ALLARGAMENTO_TOTALE_DX_E = 22040,
		ALLARGAMENTO_TOTALE_DX_I = 22041,
		ALLARGAMENTO_TOTALE_SX_I = 22042,
		ALLARGAMENTO_TOTALE_SX_E = 22043,
		SOPRAELEVAZIONE_INIZIO = 22044,
		SOPRAELEVAZIONE_FINE = 22045,
		/// <summary>
		/// SINISTRA and DESTRA differ only in sign (-1 and 1); INTERNO and ESTERNO continue at 2
		/// and 3.
		/// </summary>
		SINISTRA = -1,
		DESTRA = 1,
		INTERNO = 2,
		ESTERNO = 3,
		ROTAZIONE_INIZIO_DX = 22046,
		ROTAZIONE_FINE_DX = 22047,
		ROTAZIONE_INIZIO_SX = 22048,
		ROTAZIONE_FINE_SX = 22049,
		PENDENZA_LONGITUDINALE = 22050,
		DISTANZA_ROTOLAMENTO = 22051,
		CORSIA_SUPPLEMENTARE_DX = 22052,
		CORSIA_SUPPLEMENTARE_SX = 22053,
		CORSIA_CENTRALE_LATODX = 22054,
		CORSIA_CENTRALE_LATOSX = 22055,
		CORSIA_CENTRALE = 22056,
		BANCHINA_INTERSEZIONE_SX = 22057,
		BANCHINA_INTERSEZIONE_DX = 22058,
		SCARTAMENTO = 22059,
	}

	/// <summary>
	/// Both values are negative and far below every other value in the file, whose next lowest is
	/// -1, so they cannot clash with a data code.
	/// </summary>
	public enum Tempo
	{
		DATA_CREAZIONE = -88888888,
		DATA_MODIFICA = -88888889,
	}

	public enum TipoEntita
	{
		STATICO = 1,
		DINAMICO = 2,
		CIVIL3DALIGN = 3,
	}

	/// <summary>
	/// TIPO_TRACCIATO_FERROVIARIO is 0, so default(TipoTracciato) reads as that member, and 1 has
	/// no name.
	/// </summary>
	public enum TipoTracciato
	{
		TIPO_TRACCIATO_STRADALE = 2,
		TIPO_TRACCIATO_FERROVIARIO = 0,
	}

	/// <summary>
	/// Two families share values: NO_RICALCOLA_TUTTO and INTERP_LINEARE are both 0, and
	/// RICALCOLA_TUTTO and INTERP_SINUSOIDALE are both 1, so ToString on 0 or 1 may return a name
	/// from either family.
	/// </summary>
	public enum Util
	{
		NO_RICALCOLA_TUTTO = 0,
		RICALCOLA_TUTTO = 1,
		INTERP_LINEARE = 0,
		INTERP_SINUSOIDALE = 1,
		INTERP_PARABOLICA = 2,
		INTERP_SINUSOIDALE_ALL_1515 = 3,
		INTERP_SINUSOIDALE_ALL_CNR = 4,
		INTERP_SINUSOIDALE_ALL_900 = 5,
	}
}
