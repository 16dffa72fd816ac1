using System.Reflection;

// The file version is what the update check compares with MapTilesVersion in maptiles_data.dat.
[assembly: AssemblyTitle("MapTiles")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
