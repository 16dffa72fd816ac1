// Blank placeholders for the palettes' images (the image files are not in the source): one 16x16 bitmap per name.
using System.Drawing;

namespace Quatania.PaletteHyd.Properties
{
    /// <summary>
    /// The class holds only get-only, expression-bodied properties and no state, so nothing is
    /// cached: each read runs its own constructor call. Two reads of the same name give two
    /// distinct Bitmap objects, which the caller holds and may dispose independently.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Bitmap(int, int) creates a 16 by 16 pixel image in 32-bit ARGB with every pixel zeroed,
        /// so it draws as fully transparent until something paints on it.
        /// </summary>
        internal static Bitmap ANBAC => new Bitmap(16, 16);
        internal static Bitmap CREASEZ => new Bitmap(16, 16);
        internal static Bitmap DISPROF => new Bitmap(16, 16);
        internal static Bitmap EDITSEZ => new Bitmap(16, 16);
        internal static Bitmap GUMB => new Bitmap(16, 16);
        internal static Bitmap INDBAC => new Bitmap(16, 16);
        internal static Bitmap LOGNORM => new Bitmap(16, 16);
        internal static Bitmap QUOTAPRO => new Bitmap(16, 16);
        /// <summary>
        /// Lookup of these names is case-sensitive, so a reference must match the spelling exactly;
        /// cdcs and cdcs2 are separate members that each build their own blank image.
        /// </summary>
        internal static Bitmap cdbiancasew => new Bitmap(16, 16);
        internal static Bitmap cdcf => new Bitmap(16, 16);
        internal static Bitmap cdcs => new Bitmap(16, 16);
        internal static Bitmap cdcs2 => new Bitmap(16, 16);
        internal static Bitmap cddivcond => new Bitmap(16, 16);
        internal static Bitmap cdepaprof => new Bitmap(16, 16);
        internal static Bitmap cdhmsexp1 => new Bitmap(16, 16);
        internal static Bitmap cdhmslink => new Bitmap(16, 16);
        internal static Bitmap cdlamina => new Bitmap(16, 16);
        internal static Bitmap cdmatepa => new Bitmap(16, 16);
        internal static Bitmap cdmodepa => new Bitmap(16, 16);
        internal static Bitmap cdmodsew => new Bitmap(16, 16);
        internal static Bitmap cdnerasew => new Bitmap(16, 16);
        internal static Bitmap cdpzzpmod => new Bitmap(16, 16);
        internal static Bitmap cdrunoff => new Bitmap(16, 16);
        internal static Bitmap cdscond => new Bitmap(16, 16);
        internal static Bitmap cdsdiv => new Bitmap(16, 16);
        internal static Bitmap cdsetmat => new Bitmap(16, 16);
        internal static Bitmap cdsgage => new Bitmap(16, 16);
        internal static Bitmap cdsjunc => new Bitmap(16, 16);
        internal static Bitmap cdsorif => new Bitmap(16, 16);
        internal static Bitmap cdsoutl => new Bitmap(16, 16);
        internal static Bitmap cdspump => new Bitmap(16, 16);
        internal static Bitmap cdsstor => new Bitmap(16, 16);
        internal static Bitmap cdssubc => new Bitmap(16, 16);
        internal static Bitmap cdstrahler => new Bitmap(16, 16);
        internal static Bitmap cdsweir => new Bitmap(16, 16);
        internal static Bitmap cdtrattasew => new Bitmap(16, 16);
        internal static Bitmap cdviewver => new Bitmap(16, 16);
        internal static Bitmap cdvsmu => new Bitmap(16, 16);
        internal static Bitmap cdwgat => new Bitmap(16, 16);
        /// <summary>
        /// close is an ordinary identifier in C#, not a keyword, so it needs no @ prefix and
        /// behaves like every other entry.
        /// </summary>
        internal static Bitmap close => new Bitmap(16, 16);
        internal static Bitmap epa_junc => new Bitmap(16, 16);
        internal static Bitmap epa_pipe => new Bitmap(16, 16);
        internal static Bitmap epa_pump => new Bitmap(16, 16);
        internal static Bitmap epa_resv => new Bitmap(16, 16);
        internal static Bitmap epa_tank => new Bitmap(16, 16);
        internal static Bitmap epa_valv => new Bitmap(16, 16);
        internal static Bitmap epacalc => new Bitmap(16, 16);
        internal static Bitmap epapiezo => new Bitmap(16, 16);
        internal static Bitmap epares => new Bitmap(16, 16);
        internal static Bitmap epascale => new Bitmap(16, 16);
        internal static Bitmap epatables => new Bitmap(16, 16);
        internal static Bitmap esphr => new Bitmap(16, 16);
        internal static Bitmap expinp => new Bitmap(16, 16);
        internal static Bitmap green_flag => new Bitmap(16, 16);
        /// <summary>
        /// Every property returns the same kind of image, so switching which name a palette uses
        /// changes nothing visible; only the allocation on each read remains.
        /// </summary>
        internal static Bitmap imphr => new Bitmap(16, 16);
        internal static Bitmap impinp => new Bitmap(16, 16);
        internal static Bitmap imprpt => new Bitmap(16, 16);
        internal static Bitmap plotSettings => new Bitmap(16, 16);
        internal static Bitmap profiles16 => new Bitmap(16, 16);
        internal static Bitmap red_flag => new Bitmap(16, 16);
        internal static Bitmap run16 => new Bitmap(16, 16);
        /// <summary>
        /// Each access allocates a new GDI+ bitmap, so code that reads a property repeatedly, such
        /// as a paint handler, creates a new object every time rather than reusing one.
        /// </summary>
        internal static Bitmap settings => new Bitmap(16, 16);
    }
}
