/*
 * Holds the data that space entries carry. CDSecondaryElement keeps lists of object ids and layer
 * names and flattens each list into pipe-separated text. CDOtherSpace describes a bridge or marine
 * facility space by kind, name, type, part and usage, and converts to and from one string joined
 * by a double underscore. Its static tables list the allowed types and parts, with usage types
 * matched to parts by position. The instance lookups choose the bridge tables or the marine tables
 * by comparing the space field with BRIDGE or MARINEFACILITY.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quatania.CDBIM_Objects
{
  /// <summary>
  /// One bucket per space type: CDLateralSpaces and CDVerticalSpaces each create one for every
  /// catalogued code.
  /// </summary>
  public class CDSecondaryElement
  {
    private List<int> objIds = new List<int>();
    private List<string> layers = new List<string>();

    public List<int> ObjIds
    {
      get { return objIds; }
      set { objIds = value; }
    }

    public List<string> Layers
    {
      get { return layers; }
      set { layers = value; }
    }

    /// <summary>
    /// Appends a pipe after every id, including the last one: ids 3 and 7 give "3|7|", and an empty
    /// list gives "".
    /// </summary>
    public string GetFormattedObjIds()
    {
      string ids = "";
      objIds.ForEach(t => { ids += t + "|"; } );
      return ids;
    }

    /// <summary>
    /// Uses the same format as GetFormattedObjIds, so layers A and B give "A|B|".
    /// </summary>
    public string GetFormattedLayers()
    {
      string lays = "";
      layers.ForEach(t => { lays += t + "|"; });
      return lays;
    }
  }

  public class CDOtherSpace
  {
    private const string OTHERSPACEDELIMITER = "__";

    private string space = "";
    private string spaceName = "";
    private string spaceType = "";
    private string partType = "";
    private string usageType = "";
    public CDOtherSpace(string _space, string _spaceName, string _spaceType, string _partType, string _usageType)
    {
      space = _space;
      spaceName = _spaceName;
      spaceType = _spaceType;
      partType = _partType;
      usageType = _usageType;
    }

    /// <summary>
    /// Writes partType before spaceType, and the string constructor reads them back in that order,
    /// so the two must change together. Fields must not contain the delimiter, or parsing produces
    /// extra tokens. For example, space BRIDGE, name B1, type GIRDER, part DECK and usage
    /// LONGITUDINAL give "BRIDGE__B1__DECK__GIRDER__LONGITUDINAL".
    /// </summary>
    public string GetStringDefinition()
    {
      return space + OTHERSPACEDELIMITER + spaceName + OTHERSPACEDELIMITER + partType + OTHERSPACEDELIMITER + spaceType + OTHERSPACEDELIMITER + usageType;

    }

    /// <summary>
    /// Parses the output of GetStringDefinition. With fewer than three tokens every field stays
    /// empty. Three tokens leave spaceType and usageType empty, and four set spaceType only.
    /// Exactly five also set usageType, while more than five set spaceType but leave usageType
    /// empty.
    /// </summary>
    public CDOtherSpace(string stringDef)
    {
      string[] tokens = { OTHERSPACEDELIMITER };
      string[] words = stringDef.Split(tokens, StringSplitOptions.None);
      if (words.Length >= 3)
      {
        space = words[0];
        spaceName = words[1];
        partType = words[2];
        if (words.Length == 3)
        {
          spaceType = "";
        }
        else
        {
          spaceType = words[3];
          if (words.Length == 5)
          {
            usageType = words[4];
          }
        }
      }
    }

    public static string BRIDGE { get { return "BRIDGE"; } }
    public static string MARINEFACILITY { get { return "MARINEFACILITY"; } }

    public static string[] BridgeTypes { get { return new string[] { "ARCHED", "CABLE_STAYED", "CANTILEVER", "CULVERT", "FRAMEWORK", "GIRDER", "SUSPENSION", "TRUSS" }; } }
    public static string[] BridgePartTypes { get { return new string[] { "ABUTMENT", "DECK", "DECK_SEGMENT", "FOUNDATION", "PIER", "PIER_SEGMENT", "PYLON", "SUBSTRUCTURE", "SUPERSTRUCTURE","SURFACESTRUCTURE" }; } }
    /// <summary>
    /// Holds the usage for each bridge part, at the same position as in BridgePartTypes: DECK at
    /// index 1 is LONGITUDINAL and PIER at 4 is VERTICAL. Each of these array properties builds a
    /// new array on every read.
    /// </summary>
    public static string[] BridgePartUsageTypes { get { return new string[] { "LONGITUDINAL", "LONGITUDINAL", "LONGITUDINAL", "VERTICAL", "VERTICAL", "VERTICAL", "VERTICAL", "VERTICAL", "VERTICAL", "VERTICAL" }; } }
    /// <summary>
    /// These labels follow the order of BridgePartTypes, and CDSpaceDescriptor reads them at the
    /// index of a part code.
    /// </summary>
    public static string[] ItaBridgePartTypes { get { return new string[] { "SPALLA", "IMPALCATO", "SEGMENTO di IMPALCATO che può separato da giunti di espansione", "FONDAZIONE", "PILA", "SEGMENTO di PILA che può essere separato da giunti di espansione", "PILONE / TRALICCIO: supporti per i cavi nei ponti sospesi o strallati", "SOTTOSTRUTTURA: insieme di elementi che trasferiscono i carichi al suolo (comprese le spalle e le pile)", "SOVRASTRUTTURA: insieme di elementi che trasferiscoono i carichi veicolari alla sottostruttura", "STRUTTURA di SUPERFICIE" }; } }

    public static string[] MarineFacilityTypes { get { return new string[] { "BARRIERBEACH", "BREAKWATER", "CANAL", "DRYDOCK", "FLOATINGDOCK", "HYDROLIFT", "JETTY", "LAUNCHRECOVERY", "MARINEDEFENCE", "NAVIGATIONALCHANNEL", "PORT", "QUAY", "REVETMENT", "SHIPLIFT", "SHIPLOCK", "SHIPYARD", "SLIPWAY", "WATERWAY", "WATERWAYSHIPLIFT" }; } }
    public static string[] MarinePartTypes { get { return new string[] { "ABOVEWATERLINE", "ANCHORAGE", "APPROACHCHANNEL", "BELOWWATERLINE", "BERTHINGSTRUCTURE", "CHAMBER", "CILL_LEVEL", "COPELEVEL", "CORE", "CREST", "GATEHEAD", "GUDINGSTRUCTURE", "HIGHWATERLINE", "LANDFIELD", "LEEWARDSIDE", "LOWWATERLINE", "MANUFACTURING", "NAVIGATIONALAREA", "PROTECTION", "SHIPTRANSFER", "STORAGEAREA", "VEHICLESERVICING", "WATERFIELD", "WEATHERSIDE" }; } }
    /// <summary>
    /// Holds the usage for each marine part, at the same position as in MarinePartTypes: ANCHORAGE
    /// at index 1 is REGION.
    /// </summary>
    public static string[] MarinePartUsageTypes { get { return new string[] {  "VERTICAL","REGION", "LONGITUDINAL", "VERTICAL", "LONGITUDINAL", "LONGITUDINAL", "VERTICAL", "VERTICAL", "LATERAL", "LATERAL", "LONGITUDINAL", "LONGITUDINAL", "VERTICAL", "REGION", "LATERAL", "VERTICAL", "REGION", "REGION", "LATERAL", "REGION", "REGION", "REGION", "REGION", "LATERAL" }; } }


    public string Space
    {
      get { return space; }
      set { space = value; }
    }
    public string SpaceName
    {
      get { return spaceName; }
      set { spaceName = value; }
    }

    public string SpaceType
    {
      get { return spaceType; }
      set { spaceType = value; }
    }


    public string PartType
    {
      get { return partType; }
      set { partType = value; }
    }

    public string UsageType
    {
      get { return usageType; }
      set { usageType = value; }
    }
    

    /// <summary>
    /// Returns null, not an empty list, when space is neither BRIDGE nor MARINEFACILITY.
    /// </summary>
    public List<string> GetTypes()
    {
      if (space == BRIDGE)
        return BridgeTypes.ToList();
      if (space == MARINEFACILITY)
        return MarineFacilityTypes.ToList();

      return null;
    }

    public List<String> GetPartTypes()
    {
      if (space == BRIDGE)
        return BridgePartTypes.ToList();
      if (space == MARINEFACILITY)
        return MarinePartTypes.ToList();

      return null;
    }

    /// <summary>
    /// Reads indexPart from the usage table of the current space, so a position taken from the
    /// GetPartTypes list gives that part's usage. An index past the chosen table throws
    /// IndexOutOfRangeException, while a space of neither known kind returns "" for any index.
    /// </summary>
    public string GetUsageType(int indexPart)
    {
      if (space == BRIDGE)
        return BridgePartUsageTypes[indexPart];
      if (space == MARINEFACILITY)
        return MarinePartUsageTypes[indexPart];       
        
      return "";
    }
  }
}
