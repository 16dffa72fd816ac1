/*
 * Loads and saves definition styles, each a list of Obj3D entries, one per layer, stored as one
 * file per style in the ObjDefinitionStyles subfolder of a scenario folder. ReadDefinitionStyles
 * empties Styles, takes Scenario from the last segment of the folder path, creates the folder if
 * it is missing, and then deserializes every file found there. DefinitionStyle.Write saves a style
 * back to that folder as StyleName plus ext. StyleName is excluded from the XML, so a style's name
 * exists only as its file name and is restored from it on reading.
 */
using Quatania.CDBIM_Materials;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TALVIVIO
{
    public class DefinitionStyleManager
    {
        public List<DefinitionStyle> Styles { get; set; } = new List<DefinitionStyle>();


        List<string> layer_3D = new List<string>();

        public List<string> Layer_3D
        {
            get { return layer_3D; }
            set { layer_3D = value; }
        }

        List<string> drawLayers = new List<string>();
        public List<string> DrawLayers
        {
            get { return drawLayers; }
            set { drawLayers = value; }
        }

        List<string> cadMaterialLayers = new List<string>();
        public List<string> CadMaterialLayers
        {
            get { return cadMaterialLayers; }
            set { cadMaterialLayers = value; }
        }

        const string ext = ".defo3d";


        public string Scenario { get; set; } = "Default";


        public int ReadDefinitionStyles(string folderScenario)
        {
            Styles.Clear();

            // The parts are joined with no added separators, so GetCDPath and folderScenario must
            // supply their own backslashes.
            string path = CDProjectManager.Utils().GetCDPath() + folderScenario + @"\ObjDefinitionStyles\";
            // Example: folderScenario @"Scenari\Alfa" gives ind 7 and Scenario "Alfa". With no
            // backslash, or one only at index 0, Scenario keeps its previous value. With a
            // trailing backslash, Scenario becomes "".
            int ind = folderScenario.LastIndexOf(@"\");
            if (ind>0 && ind < folderScenario.Length) {
                Scenario = folderScenario.Substring(ind + 1);
            }
            // A freshly created folder has no styles, so the call reports success with Styles left
            // empty.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                return 1;
            }

            // Every file in the folder is read, whatever its extension.
            List<string> files = Directory.GetFiles(path).ToList();

            // One exception stops the loop and returns 0. Styles read before the failing file stay
            // in Styles.
            try
            {
                files.ForEach(t =>
                {
                    DefinitionStyle style = (DefinitionStyle)ObjectSerializer.ReadXML(new DefinitionStyle(), t);
                    if (style != null)
                    {
                        // The name comes from the file rather than the XML, so renaming the file
                        // renames the style.
                        style.StyleName = Path.GetFileNameWithoutExtension(t);

                        Styles.Add(style);
                    }
                });
                return 1;
            }
            catch
            {
                return 0;
            }

        }



    }

    [Serializable]
    public class DefinitionStyle
    {
        string styleName;
        List<Obj3D> elements = new List<Obj3D>();

        const string ext = ".defo3d";

        public DefinitionStyle() { }

        /// <summary>
        /// Each layer becomes an Obj3D with only Layer set and every other property at its default.
        /// </summary>
        public DefinitionStyle(string name, List<string> layers)
        {
            styleName = name;
            layers.ForEach(t =>
            {
                Obj3D ob = new Obj3D();
                ob.Layer = t;
                elements.Add(ob);
            });

        }
        public List<Obj3D> Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }


        /// <summary>
        /// The file name is styleName plus ext, matching the names that ReadDefinitionStyles turns
        /// back into StyleName. The method returns 0 whenever it finishes.
        /// </summary>
        public int Write(string folder)
        {
            int res = 0;
            string path = CDProjectManager.Utils().GetCDPath() + folder + @"\ObjDefinitionStyles\" + styleName + ext;
           
            ObjectSerializer.WriteXML(this, path);
            return res;
        }
    }
}
