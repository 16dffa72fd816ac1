/*
 * Holds one volume and area result, with text fields that start empty rather than null.
 */
namespace TALVIVIO
{
  public class VolumeData
  {
    public double Volume { get; set; }
    public double Area { get; set; }
    public string DTM { get; set; } = "";
    public string Tipo { get; set; } = "";
  }
}
