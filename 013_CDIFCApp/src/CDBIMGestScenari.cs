/*
 * Manages the CDBIM folder under the CAD installation path: its settings files, installation
 * defaults and one subfolder per scenario inside Scenarios. The constructor fixes all base paths
 * and creates the Scenarios folder if it is missing. LoadDefaults must run before CreateScenario,
 * because CreateScenario copies from the paths and classification keys that LoadDefaults fills in.
 * LoadScenari reads the selected scenario name from CurrentScenario.set, and SaveCurrentScenario
 * writes it back. CreateScenario fills a destination folder by copying files either from the
 * installation defaults or from the IfcObjDefault folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CDIFCApp
{
    public class ScenarioManager
    {
        /// <summary>
        /// Root CDBIM folder, with a trailing backslash. Every other path is built by plain
        /// concatenation onto it, so the separator is required.
        /// </summary>
        string cdbimpath = "";
        string cdbimdefaults = "";
        /// <summary>
        /// Text file whose first line holds the name of the selected scenario.
        /// </summary>
        string currentScenarioPath = "";
        string currentScenario = "";
        /// <summary>
        /// Holds one subfolder per scenario. The folder name is the scenario name.
        /// </summary>
        string scenarioFolder = "";

        string mat_dft = "";                        //materiale di default (file xml)
        string matpset_dft = "";                    //pset dei materiali di default
        string pset_dft = "";                       //directory pset di default
        string qset_dft = "";                       //directory qset di default
        Dictionary<string, List<string>> clas_dft = new Dictionary<string, List<string>>(); //sistemi di classificazione di default, la prima voce è None
        /// <summary>
        /// Full paths of every file in ObjDefinitionStyles. LoadDefaults fills it.
        /// </summary>
        List<string> objdef_dft = new List<string>();

        List<Scenario> scenari = new List<Scenario>();

        public ScenarioManager()
        {
            //I path sono fissi
            cdbimpath = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCDPath() + "CDBIM\\";
            // Settings files that a new scenario gets when it does not inherit from the
            // installation.
            cdbimdefaults = cdbimpath + "IfcObjDefault\\";              //Separo i file di impostazione dai valori di default
            currentScenarioPath = cdbimpath + "CurrentScenario.set";
            ScenarioFolder = cdbimpath + "Scenarios\\";

            if (!Directory.Exists(ScenarioFolder))
                Directory.CreateDirectory(ScenarioFolder);
        }

        #region  Oggetti di default per i setting
        public Dictionary<string, List<string>> Clas_dft { get => clas_dft; set => clas_dft = value; }
        public List<string> Objdef_dft { get => objdef_dft; set => objdef_dft = value; }
        #endregion

        public string ScenarioFolder { get => scenarioFolder; set => scenarioFolder = value; }
        public List<Scenario> Scenari { get => scenari; set => scenari = value; }
        public string CurrentScenario { get => currentScenario; set => currentScenario = value; }

        //Carica le impostazioni di default, che dipendono dalla installazione e non dallo scenario
        #region Default
        public void LoadDefaults()
        {
            mat_dft = cdbimpath + "Materials.xml";
            matpset_dft = cdbimpath + "Materials.pset";
            pset_dft = cdbimpath + "PropertySet\\";
            qset_dft = cdbimpath + "QuantitySet\\";

            string directoryPath = this.cdbimpath + "ObjClassifications\\";
            // The "None" key has an empty list, and CreateScenario skips it when copying. Each
            // later key is a subfolder name of ObjClassifications, mapped to the full paths of its
            // .clsu files.
            Clas_dft.Add("None", new List<string>());
            foreach (string classSystem in Directory.GetDirectories(directoryPath))
            {
                List<string> temp = Directory.GetFiles(classSystem, "*.clsu").ToList();
                Clas_dft.Add(Path.GetFileName(classSystem), temp);
            }

            string directoryPath2 = this.cdbimpath + "ObjDefinitionStyles\\";
            // A missing folder is created, so Objdef_dft then stays empty.
            if (Directory.Exists(directoryPath2))
            {
                Objdef_dft = Directory.GetFiles(directoryPath2).ToList();
            }
            else
                Directory.CreateDirectory(directoryPath2);
        }
        #endregion

        //legge dalla cartella Scenari i nomi dei vari scenari disponibili
        public void LoadScenari()
        {
            scenari.Clear();

            if (File.Exists(currentScenarioPath))
            {
                StreamReader scenarioReader = new StreamReader(currentScenarioPath);
                // Only the first line is read, which matches the single WriteLine in
                // SaveCurrentScenario.
                CurrentScenario = scenarioReader.ReadLine();
                scenarioReader.Close();
            }
            else
                CurrentScenario = "Default";


            foreach (string scenDir in Directory.GetDirectories(scenarioFolder))
            {
                // Each scenario carries only its folder name. No files are read here.
                Scenario scen = new Scenario() { Name = Path.GetFileName(scenDir) };
                scenari.Add(scen);
            }
        }

        /// <summary>
        /// destDir must end with a separator, since file names are appended to it directly.
        /// File.Copy is called without overwrite, so a destination that already holds any of these
        /// files throws. Any exception from any step makes the method return null, and copies made
        /// before the failure stay in place.
        /// </summary>
        public Scenario CreateScenario(string name, string destDir, bool inerithMat, string inerithClas, string inerithDef, bool inerithPQ)
        {
            Scenario ret = new Scenario() { Name = name };
            try
            {
                //prima i file di impostazione
                File.Copy(cdbimdefaults + "cdifcobj40.set", destDir + "cdifcobj40.set");
                File.Copy(cdbimdefaults + "cdifcobj43.set", destDir + "cdifcobj43.set");

                //Materials
                if (inerithMat)
                {
                    File.Copy(mat_dft, destDir + "Materials.xml");
                    if (File.Exists(matpset_dft))
                        File.Copy(matpset_dft, destDir + "Materials.pset");
                }
                else
                    File.Copy(cdbimdefaults + "Materials.xml", destDir + "Materials.xml");

                //Classifications
                DirectoryInfo classification = Directory.CreateDirectory(destDir + "ObjClassifications");
                foreach (string classSystem in this.clas_dft.Keys)
                {
                    if (classSystem == "None")
                        continue;

                    //creazione della cartella
                    DirectoryInfo folder = Directory.CreateDirectory(classification.FullName + "\\" + classSystem);
                    //copia dei contenuti
                    foreach (string clsFile in Directory.GetFiles(cdbimpath + "ObjClassifications\\" + classSystem))
                    {
                        // Non-.clsu files are always copied. When inerithClas is null, every .clsu
                        // file is skipped. Otherwise a .clsu file is kept only when its path ends
                        // with inerithClas + ".clsu". For example, "Omniclass\default" matches
                        // ...\ObjClassifications\Omniclass\default.clsu.
                        if (!clsFile.EndsWith(".clsu") || inerithClas != null)
                        {
                            //Ho ereditato le impostazioni => copio solo quello giusto
                            if (!clsFile.EndsWith(".clsu") || clsFile.EndsWith(inerithClas + ".clsu"))
                                File.Copy(clsFile, folder.FullName + "\\" + Path.GetFileName(clsFile));
                        }
                    }
                }
                string setPath = classification.FullName + "\\classification.set";
                if (inerithClas != null)
                {
                    // inerithClas is expected as "system\name". temp[0] and temp[1] are written on
                    // two lines of classification.set. A value without a backslash throws, and the
                    // method then returns null.
                    string[] temp = inerithClas.Split('\\');
                    StreamWriter file = new StreamWriter(setPath);
                    file.Write(temp[0] + "\n" + temp[1]);
                    file.Close();
                }
                else
                {
                    StreamWriter file = new StreamWriter(setPath);
                    file.Write("Omniclass" + "\n" + "default");
                    file.Close();
                }

                //Object definition style
                DirectoryInfo objDefStyle = Directory.CreateDirectory(destDir + @"ObjDefinitionStyles\");
                if (inerithDef != null)
                {
                    // Takes the first default style file whose name ends with inerithDef +
                    // ".defo3d". If none matches, the folder is created empty.
                    string ret_path = this.objdef_dft.FirstOrDefault(t => t.EndsWith(inerithDef + ".defo3d"));
                    if (ret_path != null)
                        File.Copy(ret_path, objDefStyle.FullName + "\\" + Path.GetFileName(ret_path));
                }

                //PropertySet
                List<string> qsets = new List<string>();
                List<string> psets = new List<string>();

                // Picks the property and quantity set sources: the installation folders when
                // inheriting, otherwise the IfcObjDefault copies.
                if (inerithPQ)
                {
                    psets = Directory.GetFiles(pset_dft).ToList();
                    qsets = Directory.GetFiles(qset_dft).ToList();
                }
                else
                {
                    psets = Directory.GetFiles(cdbimdefaults + "PropertySet").ToList();
                    qsets = Directory.GetFiles(cdbimdefaults + "QuantitySet").ToList();
                }

                DirectoryInfo destpset = Directory.CreateDirectory(destDir + "PropertySet");
                DirectoryInfo destqset = Directory.CreateDirectory(destDir + "QuantitySet");

                //copia i contenuti recuperati nelle rispettive cartelle
                psets.ForEach(t => File.Copy(t, destpset.FullName + "\\" + Path.GetFileName(t)));
                qsets.ForEach(t => File.Copy(t, destqset.FullName + "\\" + Path.GetFileName(t)));
            }
            catch
            {
                return null;
            }
            // The returned Scenario carries only the name. It is not added to Scenari, so a later
            // LoadScenari call picks up the new folder only if destDir lies under ScenarioFolder.
            return ret;
        }

        public void SaveCurrentScenario()
        {
            // The name is followed by a newline, which LoadScenari reads back with ReadLine.
            StreamWriter writer = new StreamWriter(this.currentScenarioPath);
            writer.WriteLine(this.currentScenario);
            writer.Close();
        }

        //Elimina uno scenario
        public int DeleteScenario(string scenario)
        {
            string directory = scenarioFolder + scenario;
            try
            {
                // Recursive delete of the whole scenario folder. The method returns 1 on success
                // and 0 on any exception, including a folder that does not exist.
                Directory.Delete(directory, true);
                return 1;
            }
            catch
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Holds only a scenario name, taken from a folder name under ScenarioFolder.
    /// </summary>
    public class Scenario
    {
        public string Name { get; set; }

        public Scenario() { }
    }
}
