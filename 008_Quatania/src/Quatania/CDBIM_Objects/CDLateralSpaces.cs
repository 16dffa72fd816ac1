/*
 * Catalogs the lateral space types that road and railway facilities can be split into, each paired
 * by position with a local label and a description, and gives each instance one CDSecondaryElement
 * bucket per type. CDSpaceDescriptor reads the static lookups: it finds a code's position in
 * GetRoadSpaceTypes or GetRailSpaceTypes and passes that position to GetItaRoadSpaceType or
 * GetItaRailSpaceType. The arrays in each group must therefore keep the same order and length,
 * since an entry added to one array alone would pair every later code with the wrong label.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Quatania.CDBIM_Objects
{
  public class CDLateralSpaces
  {
    
    /// <summary>
    /// The order of these codes is the shared index into itaRoadSpaceTypes and itaRoadSpaceDesc, so
    /// entry 6, SIDEWALK, pairs with MARCIAPIEDE.
    /// </summary>
    private  static string[] roadSpaceTypes = 
      new string[] { "CARRIAGEWAY", "ROADWAYPLATEAU", "TRAFFICLANE", "SHOULDER", "SOFTSHOULDER", "HARDSHOULDER", "SIDEWALK", "LAYBY", "PARKINGBAY", "PASSINGBAY", "TRAFFICISLAND", "CENTRALISLAND", "REFUGEISLAND", "CENTRALRESERVE", "BUS_STOP", "ROADSIDE", "ROADSIDEPART" };

    private  static string[] itaRoadSpaceTypes = 
      new string[] { "CARREGGIATA", "PIATTAFORMA", "CORSIA", "BANCHINA", "CIGLIO/ARGINELLO", "BANCHINA PER SOSTA DI EMERGENZA", "MARCIAPIEDE", "PIAZZOLA", "FASCIA DI SOSTA LATERALE", "PIAZZOLA DI SCAMBIO", "ISOLA DI TRAFFICO", "ISOLA CENTRALE", "ISOLA SALVAGENTE", "MARGINE INTERNO", "FERMATA DEL BUS", "MARGINE ESTERNO", "FASCIA DI PERTINENZA" };

    private  static string[] itaRoadSpaceDesc = 
      new string[] { "Parte della sede stradale destinata allo scorrimento dei veicoli, composta da una o più corsie, pavimentata e delimitata da strisce di margine", "Parte laterale della sede stradale che comprende carreggiate, margine interno e banchine", "Parte di carreggiata destinata ad accogliere una singola fila di veicoli in movimento", "Parte di strada affiancata ad una carreggiata e di solito allo stesso livello non destinata al traffico veicolare", "Tipo di banchina non pavimentata", "Tipo di banchina pavimentata posta oltre il limite della carreggiata per la fermata di veicoli in caso di emergenza", "Parte della strada riservato all'uso esclusivo dei pedoni", "Parte laterale della strada dove i veicoli possono deviare dal normale flusso di traffico", "Parte latetale della strada destinata alla sosta dei veicoli", "Ampliamento della carreggiata con incremento del numero di corsie per consentire il sorpasso fra veicoli", "Area centrale o secondaria della carreggiata in corrispondenza di un'intersezione o passaggio a livello per offrire rifugio ai pedoni", "Area centrale di una rotatoria non destinata al traffico e rialzata", "Isola a raso o sopraelevata destinata a separare i flussi di traffico e a fornire protezione ai pedoni", "Parte laterale di strada che separa due carreggiate o le corsie dal marciapiede", "Spazio laterale della carreggiata per la sosta breve degli autobus", "Parte laterale di strada adiacente ai bordi esterni delle banchine", "Concetto generico per varie parti laterali esterne alla strada (scarpate, fossi...)" };
               
    /// <summary>
    /// Per-instance maps from type code to bucket, seeded by the constructor, while the catalogs
    /// above are shared by all instances.
    /// </summary>
    private Dictionary<string, CDSecondaryElement> roadSpaces = new Dictionary<string, CDSecondaryElement>();
    private Dictionary<string, CDSecondaryElement> railSpaces = new Dictionary<string, CDSecondaryElement>();

    private  static string[] railSpaceTypes = 
      new string[] { "TRACK", "LINESIDE", "LINESIDEPART" };
    private  static string[] itaRailSpaceTypes = 
      new string[] { "SPAZIO DELLA LINEA", "SPAZIO LATERALE ALLA LINEA", "FASCIA DI PERTINENZA LATERALE ALLA LINEA" };
    private  static string[] itaRailSpaceDesc = 
      new string[] { "Spazio contenente gli elementi della linea", "Spazio contenente gli elementi laterali alla linea", "Ulteriore suddivisione dello spazio laterale alla linea" };

    /// <summary>
    /// Seeds one fresh CDSecondaryElement per road code and per rail code, so a new instance
    /// already holds a key for every catalogued type. Dictionary.Add throws on a repeated key, so
    /// each catalog must hold distinct codes.
    /// </summary>
    public CDLateralSpaces()
    {
        roadSpaceTypes.ToList().ForEach(t => 
      { 
        roadSpaces.Add(t, new CDSecondaryElement()); 
      } );
        railSpaceTypes.ToList().ForEach(t => 
      { 
        railSpaces.Add(t, new CDSecondaryElement()); 
      } );
    }
    /// <summary>
    /// Returns a new list, so callers can search it with IndexOf or change it without touching the
    /// static array.
    /// </summary>
    public static List<string> GetRoadSpaceTypes()
    {
      return roadSpaceTypes.ToList();
    }

    public static List<string> GetRailSpaceTypes()
    {
      return railSpaceTypes.ToList();
    }

    /// <summary>
    /// Any index outside the label array, including the -1 that IndexOf returns for an unknown
    /// code, yields two empty strings instead of throwing: 2 gives CORSIA with its description, and
    /// 17 gives ("", ""). Only the label array's length is checked, so the description array must
    /// be at least as long.
    /// </summary>
    public static Tuple<string, string> GetItaRoadSpaceType(int index)
    {
      string type = "";
      string desc = "";
      if (index >= 0 && index < itaRoadSpaceTypes.Length)
      {
        type = itaRoadSpaceTypes[index];
        desc = itaRoadSpaceDesc[index];
      }      
      return new Tuple<string, string>(type, desc);
    }

    public static Tuple<string, string> GetItaRailSpaceType(int index)
    {
      string type = "";
      string desc = "";
      if (index >= 0 && index < itaRailSpaceTypes.Length)
      {
        type = itaRailSpaceTypes[index];
        desc = itaRailSpaceDesc[index];
      }
      return new Tuple<string, string>(type, desc);
    }

    /// <summary>
    /// The setter replaces the whole map, so a map assigned here need not hold the catalogued keys.
    /// </summary>
    public Dictionary<string, CDSecondaryElement> RoadSpaces
    {
      get { return roadSpaces; }
      set { roadSpaces = value; }
    }


    public Dictionary<string, CDSecondaryElement> RailSpaces
    {
      get { return railSpaces; }
      set { railSpaces = value; }
    }

    /// <summary>
    /// CDSpaceDescriptor compares a space kind against this tag to route lookups to this class.
    /// </summary>
    public static string GlobalType { get { return "LATERAL"; } }
  }
}
