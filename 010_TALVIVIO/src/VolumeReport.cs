/*
 * Holds a model name and totals for three area groups, two of which also carry a volume.
 */
namespace TALVIVIO
{
  public class VolumeReport
  {
    public string Model { get; set; } = "";
    public double TotRiArea { get; set; }
    public double TotRiVolume { get; set; }
    public double TotStArea { get; set; }
    public double TotStVolume { get; set; }
    public double TotNeArea { get; set; }

  }
}
