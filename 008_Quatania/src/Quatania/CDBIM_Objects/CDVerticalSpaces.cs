/*
 * Catalogs the vertical space types for roads and railways, each paired by position with a local
 * label and a description, and gives each instance one CDSecondaryElement per type. It mirrors
 * CDLateralSpaces member for member, so CDSpaceDescriptor reaches it the same way when the space
 * kind equals GlobalType. The arrays in each group must keep the same order and length for those
 * index lookups to pair correctly.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Quatania.CDBIM_Objects
{
  public class CDVerticalSpaces
  {
    private  static string[] roadSpaceTypes = 
      new string[] { "ABOVEGROUND", "BELOWGROUND" };

    private  static string[] itaRoadSpaceTypes = 
      new string[] { "FUORI TERRA", "SOTTO TERRA" };

    private  static string[] itaRoadSpaceDesc = 
      new string[] { "Parte verticale dell'infrastruttura posta ad una quota superiore rispetto alla linea del terreno finito", "Parte verticale di infrastruttura per il contenimento degli elementi al di sotto del terreno finito" };

    private Dictionary<string, CDSecondaryElement> roadSpaces = new Dictionary<string, CDSecondaryElement>();
    private Dictionary<string, CDSecondaryElement> railSpaces = new Dictionary<string, CDSecondaryElement>();

    /// <summary>
    /// TRACK and LINESIDE also appear in the lateral rail catalog, but each class keeps its own
    /// maps, so the shared codes never collide.
    /// </summary>
    private  static string[] railSpaceTypes = 
      new string[] { "SUPERSTRUCTURE", "SUBSTRUCTURE", "TRACK", "ABOVETRACK", "LINESIDE" };
    private  static string[] itaRailSpaceTypes = 
      new string[] { "SOVRASTRUTTURA", "SOTTOSTRUTTURA", "ARMAMENTO", "SOPRA ARMAMENTO", "FASCE LATERALI" };
    private  static string[] itaRailSpaceDesc = 
      new string[] { "Parte verticale di infrastruttura che comprende il volume superiore della struttura di carico di tensione", "Parte verticale di infrastruttura che comprende la struttura di supporto e può essere sopra o sotto il livello del terreno finito", "Parte verticale di infrastruttura che comprende gli elementi di armamento", "Parte verticale di infrastruttura che comprende gli elementi sopra l'armamento", "Parte verticale di infrastruttura che comprende gli elementi di sovrastruttura laterali alla linea" };

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each catalog must hold distinct codes; the two
    /// road codes and five rail codes become seven buckets.
    /// </summary>
    public CDVerticalSpaces()
    {
        roadSpaceTypes.ToList().ForEach(t => 
      { 
        roadSpaces.Add(t, new CDSecondaryElement()); 
      }  );
        railSpaceTypes.ToList().ForEach(t => 
      { 
        railSpaces.Add(t, new CDSecondaryElement()); 
      } );
    }

    public static List<string> GetRoadSpaceTypes()
    {
      return roadSpaceTypes.ToList();
    }

    public static List<string> GetRailSpaceTypes()
    {
      return railSpaceTypes.ToList();
    }

    /// <summary>
    /// Only indexes 0 and 1 exist, so anything else, including -1 for an unknown code, returns two
    /// empty strings.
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

    /// <summary>
    /// Index 2, for TRACK, gives ARMAMENTO with its description, and 5 or more gives ("", "").
    /// </summary>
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
    /// Assigning a map here replaces the seeded map wholesale.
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


    public static string GlobalType { get { return "VERTICAL"; } }
  }



}
