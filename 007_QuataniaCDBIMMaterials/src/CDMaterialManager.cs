/*
 * Loads, edits and saves a scenario's material library. LoadMaterials fills Materials from the XML
 * file and then attaches property sets from the JSON file, matched by the "category|name" key;
 * SaveMaterials writes both files back from the same list. Properties is excluded from the XML, so
 * property sets live only in the JSON file. ShowMaterialsDialog chains the two around
 * FormMaterials: it reloads first, hands over the list and saves only on OK. Every entry point
 * reports with 1 or 0 and leaves the reason in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace Quatania.CDBIM_Materials
{
    /// <summary>
    /// The scenario's material library, kept as Materials.xml (the materials) and Materials.pset (their property
    /// sets, JSON by "category|name") in the scenario folder (the folder as the commands
    /// name it, "CDBIM" or "CDBIM\Scenarios\&lt;name&gt;", under the install folder, or an absolute path). A scenario
    /// without the file starts from the built-in materials of the built-in categories.
    /// </summary>
    public class CDMaterialManager
    {
        private const string FileName = "Materials.xml";
        private const string PsetFileName = "Materials.pset";
        private readonly string scenarioFolder;
        /// <summary>
        /// Every user-visible text, category names included, goes through this dictionary, so
        /// stored categories are the translated strings.
        /// </summary>
        private readonly IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

        public List<CDMaterial> Materials { get; private set; } = new List<CDMaterial>();
        public string ErrMsg { get; private set; } = "";

        public CDMaterialManager(string scenarioFolder)
        {
            // Null means the base folder. Trailing separators are trimmed so FilePath adds exactly
            // one and GetScenarioName's last segment is the folder itself: "CDBIM\Scenarios\Nord\"
            // becomes "CDBIM\Scenarios\Nord".
            this.scenarioFolder = (scenarioFolder ?? "CDBIM").TrimEnd('\\', '/');
        }

        private string FolderPath()
        {
            // A rooted path is used as given; a relative one is appended to GetCDPath() with no
            // separator, so it relies on that path ending in one.
            if (Path.IsPathRooted(scenarioFolder)) return scenarioFolder;
            return CDProjectManager.Utils().GetCDPath() + scenarioFolder;
        }

        private string FilePath() => FolderPath() + "\\" + FileName;
        private string PsetFilePath() => FolderPath() + "\\" + PsetFileName;
        /// <summary>
        /// The category keeps same-named materials apart: the two built-in "Ghisa" entries give
        /// "Reti tecnologiche|Ghisa" and "Acquedotti|Ghisa" (untranslated).
        /// </summary>
        private static string Key(CDMaterial m) => m.Category + "|" + m.Name;

        /// <summary>"Default" for the base CDBIM folder, else the scenario folder's name.</summary>
        public string GetScenarioName()
        {
            // "CDBIM\Scenarios\Nord" gives "Nord"; "CDBIM" or "cdbim", also as the last segment of
            // a rooted path, gives "Default".
            string last = scenarioFolder.Split('\\', '/').Last();
            return string.Equals(last, "CDBIM", StringComparison.OrdinalIgnoreCase) ? "Default" : last;
        }

        public string GetCDStradeFerrovieCategory() => diz.TrMsg("Opere stradali e ferroviarie");
        public string GetCDRetiTecnologicheCategory() => diz.TrMsg("Reti tecnologiche");
        public string GetCD_ACQ_Category() => diz.TrMsg("Acquedotti");
        public string GetCD_SEW_Category() => diz.TrMsg("Fognature");
        public string GetCD_HY8_Category() => diz.TrMsg("Tombini HY8");

        /// <summary>Every category in use, built-in ones first.</summary>
        public List<string> GetAllCategories()
        {
            // The five built-ins come first in this fixed order, then any other category in the
            // order of first use; Contains is case-sensitive.
            var cats = new List<string> { GetCDStradeFerrovieCategory(), GetCDRetiTecnologicheCategory(), GetCD_ACQ_Category(), GetCD_SEW_Category(), GetCD_HY8_Category() };
            foreach (CDMaterial m in Materials)
                if (!cats.Contains(m.Category)) cats.Add(m.Category);
            return cats;
        }

        /// <summary>Reads the scenario's materials; 0 with ErrMsg when the file cannot be read.</summary>
        public int LoadMaterials()
        {
            ErrMsg = "";
            string file = FilePath();
            // A missing file is not an error: the built-ins are returned with 1, and nothing is
            // written until SaveMaterials.
            if (!File.Exists(file))
            {
                Materials = BuiltInMaterials();
                return 1;
            }
            try
            {
                // Malformed XML makes XmlSerializer throw InvalidOperationException, which the
                // filter below catches.
                using (var reader = new StreamReader(file))
                    Materials = (List<CDMaterial>)new XmlSerializer(typeof(List<CDMaterial>)).Deserialize(reader);
                // Without the JSON file every material keeps the empty dictionary from its
                // initializer; a material whose key is absent does too, and a file holding only
                // "null" gives psets null, hence the check.
                if (File.Exists(PsetFilePath()))
                {
                    var psets = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, List<CDMaterialProperty>>>>(File.ReadAllText(PsetFilePath()));
                    foreach (CDMaterial m in Materials)
                        if (psets != null && psets.TryGetValue(Key(m), out var p)) m.Properties = p;
                }
                return 1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException || e is InvalidOperationException)
            {
                ErrMsg = diz.TrMsg("Errore nella lettura dei materiali!") + "\n" + file;
                return 0;
            }
        }

        /// <summary>Writes the materials to the scenario's file; 0 with ErrMsg when it cannot be written.</summary>
        public int SaveMaterials()
        {
            ErrMsg = "";
            try
            {
                // Creates the folder of a new scenario; it does nothing if the folder exists.
                Directory.CreateDirectory(FolderPath());
                using (var writer = new StreamWriter(FilePath()))
                    new XmlSerializer(typeof(List<CDMaterial>)).Serialize(writer, Materials);
                // Materials without property sets are left out, and the file is rewritten whole
                // each time, so deleted sets do not survive. Two materials with the same key leave
                // the later one's sets.
                var psets = new Dictionary<string, Dictionary<string, List<CDMaterialProperty>>>();
                foreach (CDMaterial m in Materials)
                    if (m.Properties.Count > 0) psets[Key(m)] = m.Properties;
                File.WriteAllText(PsetFilePath(), JsonConvert.SerializeObject(psets, Formatting.Indented));
                return 1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                ErrMsg = diz.TrMsg("Errore nella scrittura dei materiali!") + "\n" + FolderPath();
                return 0;
            }
        }

        /// <summary>The materials dialog on the scenario's library: OK saves the edits, Cancel reloads nothing and
        /// saves nothing. 0 when the library cannot be read or written.</summary>
        public int ShowMaterialsDialog()
        {
            // Reloading first means the dialog works on the file's current content, not on earlier
            // in-memory edits.
            if (LoadMaterials() == 0)
                return 0;
            using (var form = new FormMaterials(diz, Materials, this))
            {
                // Cancel returns 1, not 0, since nothing failed.
                if (form.ShowDialog() != DialogResult.OK)
                    return 1;
            }
            return SaveMaterials();
        }

        /// <summary>
        /// All built-ins are read-only (IsEditable false). The same name repeats across categories
        /// with its own description, and "PVC" and "PEAD" stay untranslated.
        /// </summary>
        private List<CDMaterial> BuiltInMaterials()
        {
            string road = GetCDStradeFerrovieCategory(), nets = GetCDRetiTecnologicheCategory();
            string acq = GetCD_ACQ_Category(), sew = GetCD_SEW_Category(), hy8 = GetCD_HY8_Category();
            return new List<CDMaterial>
            {
                new CDMaterial(diz.TrMsg("Calcestruzzo"), road, diz.TrMsg("Calcestruzzo strutturale"), Color.FromArgb(190, 190, 190), false),
                new CDMaterial(diz.TrMsg("Conglomerato bituminoso"), road, diz.TrMsg("Strati di pavimentazione"), Color.FromArgb(60, 60, 60), false),
                new CDMaterial(diz.TrMsg("Misto granulare"), road, diz.TrMsg("Fondazione stradale"), Color.FromArgb(170, 150, 110), false),
                new CDMaterial(diz.TrMsg("Acciaio"), road, diz.TrMsg("Acciaio da carpenteria"), Color.FromArgb(75, 75, 75), false),
                new CDMaterial(diz.TrMsg("Vernice segnaletica bianca"), road, diz.TrMsg("Segnaletica orizzontale"), Color.White, false),
                new CDMaterial(diz.TrMsg("Vernice segnaletica gialla"), road, diz.TrMsg("Segnaletica orizzontale"), Color.Yellow, false),
                new CDMaterial(diz.TrMsg("Terreno"), road, diz.TrMsg("Terreno naturale"), Color.FromArgb(120, 90, 50), false),
                new CDMaterial("PVC", nets, diz.TrMsg("Cloruro di polivinile"), Color.FromArgb(200, 120, 60), false),
                new CDMaterial("PEAD", nets, diz.TrMsg("Polietilene ad alta densità"), Color.FromArgb(30, 30, 30), false),
                new CDMaterial(diz.TrMsg("Ghisa"), nets, diz.TrMsg("Ghisa sferoidale"), Color.FromArgb(90, 90, 100), false),
                new CDMaterial(diz.TrMsg("Ghisa"), acq, diz.TrMsg("Condotte in ghisa sferoidale"), Color.FromArgb(90, 90, 100), false),
                new CDMaterial(diz.TrMsg("Acciaio"), acq, diz.TrMsg("Condotte in acciaio"), Color.FromArgb(75, 75, 75), false),
                new CDMaterial("PEAD", acq, diz.TrMsg("Condotte in polietilene"), Color.FromArgb(30, 30, 30), false),
                new CDMaterial(diz.TrMsg("Calcestruzzo"), sew, diz.TrMsg("Collettori in calcestruzzo"), Color.FromArgb(190, 190, 190), false),
                new CDMaterial("PVC", sew, diz.TrMsg("Collettori in PVC"), Color.FromArgb(200, 120, 60), false),
                new CDMaterial(diz.TrMsg("Gres"), sew, diz.TrMsg("Collettori in gres"), Color.FromArgb(150, 80, 50), false),
                new CDMaterial(diz.TrMsg("Calcestruzzo"), hy8, diz.TrMsg("Tombini in calcestruzzo"), Color.FromArgb(190, 190, 190), false),
                new CDMaterial(diz.TrMsg("Acciaio corrugato"), hy8, diz.TrMsg("Tombini in lamiera ondulata"), Color.FromArgb(140, 140, 150), false),
            };
        }
    }
}
