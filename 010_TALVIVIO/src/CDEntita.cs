/// <summary>
/// Integer codes for drawing entity kinds, loosely grouped by hundreds: 100s for alignments, 200s
/// for sections, 300s for profiles, 500s for assorted data kinds, 800s for sewer items and 900s for
/// EPA items. Every member has an explicit value, so reordering members keeps the stored numbers.
/// New members need a unique value, because C# accepts duplicate enum values without error.
/// </summary>
public enum CDEntita : int
{
  CD_TRACCIATO_STRADALE = 100,
  CD_TRACCIATO_FERROVIARIO = 101,
  CD_SEZIONE_PLANIMETRICA = 200,
  CD_SEZIONE_PROFILO = 210,
  CD_POZZETTO_PROFILO = 220,
  CD_POLILINEA_PLANIMETRICA = 600,
  CD_POLILINEA_CON_NOME = 601,
  CD_POLILINEA_PROFILO = 700,
  CD_OLD_TRACCIATO = 99,
  CD_CARTIGLIO_PROFILO = 1000,
  CD_CARTIGLIO_SEZIONE = 10000,
  CD_OLD_PROFILO = 299,
  CD_PROFILO_STRADALE = 300,
  CD_PROFILO_FERROVIARIO = 301,
  CD_SEWER_NODI = 800,
  CD_SEWER_OUTFALL = 801,
  CD_SEWER_RAMI = 802,
  CD_SEWER_PUMP = 803,
  CD_SEWER_WEIR = 804,
  CD_SEWER_SUBC = 805,
  CD_SEWER_INF = 806,
  CD_SEWER_GAGE = 807,
  CD_SEWER_ORIFICE = 808,
  CD_SEWER_OUTLET = 809,
  CD_SEWER_PROFILO = 810,
  CD_SEWER_NODI_PROFILE = 811,
  CD_EPA_BLOCK = 900,
  CD_EPA_PIPE = 901,
  AECC_ALIGNMENT = 103,
  AECC_PROFILE = 302,
  AECC_PROFILE_FINISHED_GROUND = 303,
  AECC_PROFILE_EXISTING_GROUND = 304,
  AECC_PROFILE_SUPERIMPOSED = 305,
  AECC_GRAPH_PROFILEVIEW = 306,
  AECC_GRAPH_SECTIONVIEW = 307,
  CD_ROTATORIA3D = 500,
  CD_ELEM_ROTATORIA2D = 501,
  CD_PUNTO = 502,
  CD_MISSION = 503,
  CD_GENERIC_DATA = 504,
  CD_VIEWER = 505,
  CD_BIM_DATA = 506,
  CD_POINT_CLOUD = 507,
  CD_SURVEY = 508,
  CD_NETWORKS = 509,
}
