using Quatania.CADInterfaceMgd;

namespace Quatania.CDPlSez
{
    /// <summary>The plan-section edit command (cdplsez1) of the suite: the palette hands it the section's line here
    /// before sending the command, as the command takes no arguments.</summary>
    public static class CDPlSez1Command
    {
        /// <summary>The plan section's line chosen in the palette; null when none was found.</summary>
        public static IEntityIDMgd LastSelectedId { get; set; }
    }
}
