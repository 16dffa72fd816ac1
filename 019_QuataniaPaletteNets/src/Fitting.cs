/*
 * Groups a fitting category file with its element files and an image path, and reports file names
 * without extension for the category and the elements.
 */
using System.Collections.Generic;
using System.IO;

namespace Quatania.PaletteNets
{
    public class Fitting
    {
        public string GetCategory()
        {
            return Path.GetFileNameWithoutExtension(PathCategory);
        }
        public List<string> GetElementsNames()
        {
            List<string> names = new List<string>();
            PathElements.ForEach(t => names.Add(Path.GetFileNameWithoutExtension(t)));
            return names;
        }

        public string PathCategory { get; set; } = "";
        public List<string> PathElements { get; set; } = new List<string>();
        public string PathImage { get; set; } = "";
    }
}
