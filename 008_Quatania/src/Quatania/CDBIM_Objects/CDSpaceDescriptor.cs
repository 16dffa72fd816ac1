/*
 * Turns a space kind, a facility type and a predefined type code into a display label and
 * description. It finds the code's index in the matching catalog and reads the label arrays at
 * that index. LONGITUDINAL, LATERAL and VERTICAL route road and railway lookups to
 * CDLongitudinalSpace, CDLateralSpaces and CDVerticalSpaces, and an empty space kind covers
 * bridges and marine facilities.
 */
using System;
using System.Linq;


namespace Quatania.CDBIM_Objects
{
  public static class CDSpaceDescriptor
  {
    /// <summary>
    /// Results come back through the ref parameters, which are written only on a match, so the
    /// caller's values remain when nothing matches. For example, LATERAL, ROAD and SIDEWALK give
    /// index 6 and retType MARCIAPIEDE.
    /// </summary>
    public static void GetTypeDescription(FacilityType ftype, string spaceType, string predefinedType, ref string retType, ref string retDesc)
    {
      int index = -1;
      if (spaceType == "LONGITUDINAL")
      {
        if (ftype == FacilityType.ROAD)
        {
          index = CDLongitudinalSpace.GetRoadSpaceTypes().IndexOf(predefinedType);
          if (index >= 0)
          {
            Tuple<string, string> ret = CDLongitudinalSpace.GetItaRoadSpaceType(index);
            retType = ret.Item1;
            retDesc = ret.Item2; 
          }
        }
        else if (ftype == FacilityType.RAILWAY)
        {
           index = CDLongitudinalSpace.GetRailSpaceTypes().IndexOf(predefinedType);
           if (index >= 0)
           {
             Tuple<string, string> ret = CDLongitudinalSpace.GetItaRailSpaceType(index);
             retType = ret.Item1;
             retDesc = ret.Item2;
           }
        }
      }
      else if (spaceType == CDLateralSpaces.GlobalType)
      {
        if (ftype == FacilityType.ROAD)
        {
          index = CDLateralSpaces.GetRoadSpaceTypes().IndexOf(predefinedType);
          if (index >= 0)
          {
            Tuple<string, string> ret = CDLateralSpaces.GetItaRoadSpaceType(index);
            retType = ret.Item1;
            retDesc = ret.Item2;
          }
        }
        else if (ftype == FacilityType.RAILWAY)
        {
          index = CDLateralSpaces.GetRailSpaceTypes().IndexOf(predefinedType);
          if (index >= 0)
          {
            Tuple<string, string> ret = CDLateralSpaces.GetItaRailSpaceType(index);
            retType = ret.Item1;
            retDesc = ret.Item2;
          }
        }
      }
      else if (spaceType == CDVerticalSpaces.GlobalType)
      {
        if (ftype == FacilityType.ROAD)
        {
          index = CDVerticalSpaces.GetRoadSpaceTypes().IndexOf(predefinedType);
          if (index >= 0)
          {
            Tuple<string, string> ret = CDVerticalSpaces.GetItaRoadSpaceType(index);
            retType = ret.Item1;
            retDesc = ret.Item2;
          }
        }
        else if (ftype == FacilityType.RAILWAY)
        {
          index = CDVerticalSpaces.GetRailSpaceTypes().IndexOf(predefinedType);
          if (index >= 0)
          {
            Tuple<string, string> ret = CDVerticalSpaces.GetItaRailSpaceType(index);
            retType = ret.Item1;
            retDesc = ret.Item2;
          }
        }
      }
      else if (spaceType ==  "")
      {
        // Bridges have labels but no descriptions, so only retType is set: PIER sits at index 4
        // and yields PILA.
        if (ftype == FacilityType.BRIDGE)
        {
          index = CDOtherSpace.BridgePartTypes.ToList().IndexOf(predefinedType);
           if (index >= 0)
               retType = CDOtherSpace.ItaBridgePartTypes[index];
        }
        else if (ftype == FacilityType.MARINEFACILITY)
        {
           // Marine parts have no label table, so the code itself becomes the label and retDesc is
           // left unchanged.
           retType = predefinedType;
        }
      }
    }
  }
}
