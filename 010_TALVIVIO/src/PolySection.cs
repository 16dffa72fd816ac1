/*
 * Holds an element side and a section index together with a polyline id.
 */
using Quatania.CADInterfaceMgd;

namespace TALVIVIO
{
  public class PolySection
  {
    public int ElementSide;
    public int SectionIndex;
    public IPolylineIDMgd id;
  }

}
