// Stands in for the object-type icons (Icons.resx, not in the tree): blank 16x16 placeholders made in code.
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Quatania.CDBIM_Objects.Properties
{
    internal class BlankIcons : ResourceManager
    {
        public BlankIcons(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public override object GetObject(string name) => GetObject(name, null);

        /// <summary>The icons "_&lt;key&gt;" and "folder": a blank bitmap each; other names are not held.</summary>
        public override object GetObject(string name, CultureInfo culture)
        {
            if (name == "folder" || (name != null && name.Length > 1 && name[0] == '_' && int.TryParse(name.Substring(1), out _)))
                return new Bitmap(16, 16);
            return null;
        }
    }
}
