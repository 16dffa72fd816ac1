/*
 * Reads and writes a scenario's classifications on disk and keeps them in memory for the dialogs.
 * LoadClassifications scans each subfolder of RootPath and makes a Classification for it, which
 * parses its table and, when asked, its style files; a read failure stops the scan. Classification
 * holds its manager only to build its paths from RootPath. The manager writes the tables and the
 * classification writes its styles, and every operation returns 1 or 0. DeleteClassification looks
 * names up in the loaded list, so LoadClassifications has to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace Quatania.CDBIM_Classifications
{
    /// <summary>
    /// The scenario's object classifications, kept in its ObjClassifications folder: one folder per classification
    /// holding its code table (&lt;name&gt;.cls: "Key=value" header lines Source, Edition, EditionDate, Location, then
    /// "level|code|description" lines) and its user styles (&lt;style&gt;.clsu: "code|description|object type|layer"
    /// lines); classification.set holds the current classification and style, one a line.
    /// </summary>
    public class CdClassificationManager
    {
        internal const string TableExt = ".cls";
        internal const string StyleExt = ".clsu";
        private readonly string scenarioFolder;
        internal readonly IDizionarioMgd Diz = IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

        public List<Classification> Classifications { get; private set; } = new List<Classification>();
        /// <summary>
        /// Only LoadClassifications clears it; the manager's other methods set it only when they
        /// fail.
        /// </summary>
        public string MsgErr { get; private set; } = "";

        public CdClassificationManager(string scenarioFolder)
        {
            // A null folder means the base CDBIM folder. Trailing separators are trimmed so that
            // the last segment and the joined paths come out right, e.g. Scen1\ becomes Scen1.
            this.scenarioFolder = (scenarioFolder ?? "CDBIM").TrimEnd('\\', '/');
        }

        internal string RootPath()
        {
            // A rooted folder is used as it is; a relative one is appended straight to GetCDPath()
            // with no separator added.
            string folder = Path.IsPathRooted(scenarioFolder) ? scenarioFolder : CDProjectManager.Utils().GetCDPath() + scenarioFolder;
            return folder + "\\ObjClassifications";
        }

        private string CurrentPath() => RootPath() + "\\classification.set";

        /// <summary>"Default" for the base CDBIM folder, else the scenario folder's name.</summary>
        public string GetScenarioName()
        {
            // Both separators are split, so either form works: D:\P\CDBIM gives CDBIM and hence
            // "Default" in any letter case, while D:\P\Scen1 gives "Scen1".
            string last = scenarioFolder.Split('\\', '/').Last();
            return string.Equals(last, "CDBIM", StringComparison.OrdinalIgnoreCase) ? "Default" : last;
        }

        /// <summary>Reads every classification of the scenario (with their user styles when asked); 0 with MsgErr
        /// when one cannot be read.</summary>
        public int LoadClassifications(bool withUserStyles)
        {
            MsgErr = "";
            // A fresh list, so the classifications read before a failing folder stay in it when 0
            // is returned.
            Classifications = new List<Classification>();
            // A missing classifications folder is not an error: the result is 1 with an empty
            // list.
            if (!Directory.Exists(RootPath()))
                return 1;
            foreach (string dir in Directory.GetDirectories(RootPath()).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                // Backslashes are turned into slashes so that GetFileName takes the folder's last
                // segment, which becomes the classification's name.
                var cls = new Classification(this, Path.GetFileName(dir.Replace('\\', '/')));
                try
                {
                    cls.ReadTable();
                    if (withUserStyles) cls.ReadUserStyles();
                }
                catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
                {
                    // Only I/O, format and access errors are caught. Any other exception, such as
                    // an OverflowException from a level too large for int, propagates to the
                    // caller.
                    MsgErr = Diz.TrMsg("Errore nella lettura della classificazione ") + cls.Name + ": " + e.Message;
                    return 0;
                }
                Classifications.Add(cls);
            }
            return 1;
        }

        /// <summary>The classification and style last chosen; 0 when none is saved.</summary>
        public int LoadCurrent(ref string cls, ref string style)
        {
            if (!File.Exists(CurrentPath()))
                return 0;
            string[] lines = File.ReadAllLines(CurrentPath());
            // An empty file counts as nothing saved, and cls and style keep the caller's values.
            if (lines.Length == 0)
                return 0;
            cls = lines[0];
            style = lines.Length > 1 ? lines[1] : "";
            return 1;
        }

        public int SaveCurrent(string cls, string style)
        {
            try
            {
                // Creates the classifications folder if it is missing, so the choice can be saved
                // before any classification exists.
                Directory.CreateDirectory(RootPath());
                // E.g. ("Uniclass", "") writes "Uniclass\n", which LoadCurrent reads back as a
                // single line: classification Uniclass, empty style.
                File.WriteAllText(CurrentPath(), cls + "\n" + style);
                return 1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                MsgErr = Diz.TrMsg("Problemi durante il salvataggio della classificazione corrente!") + "\n" + e.Message;
                return 0;
            }
        }

        /// <summary>Writes a classification's code table (creating its folder).</summary>
        internal int WriteClassification(Classification cls)
        {
            try
            {
                Directory.CreateDirectory(cls.FolderPath());
                var sb = new StringBuilder();
                // Header lines come first, as Key=value with no '|', so that ReadTable takes them
                // as header fields.
                sb.Append("Source=").Append(cls.Source).Append('\n');
                sb.Append("Edition=").Append(cls.Edition).Append('\n');
                sb.Append("EditionDate=").Append(cls.EditionDate).Append('\n');
                sb.Append("Location=").Append(cls.Location).Append('\n');
                // One line per element, level first, in the order of Subdivision, e.g.
                // "2|A1|Walls".
                foreach (var level in cls.Subdivision)
                    foreach (ClassificationElement el in level.Value)
                        sb.Append(level.Key).Append('|').Append(el.Code).Append('|').Append(el.Description).Append('\n');
                File.WriteAllText(cls.TablePath(), sb.ToString());
                return 1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                MsgErr = e.Message;
                return 0;
            }
        }

        /// <summary>Removes a classification with its styles; 0 when its folder cannot be deleted.</summary>
        public int DeleteClassification(string name)
        {
            // Exact, case-sensitive match on the loaded list; an unknown name returns 0 without
            // setting MsgErr.
            Classification cls = Classifications.FirstOrDefault(t => t.Name == name);
            if (cls == null)
                return 0;
            try
            {
                // The recursive delete removes the table and every style file; a missing folder is
                // skipped.
                if (Directory.Exists(cls.FolderPath()))
                    Directory.Delete(cls.FolderPath(), true);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                MsgErr = e.Message;
                return 0;
            }
            // Dropped from the list only after the folder is gone, so on failure the list and the
            // disk still agree.
            Classifications.Remove(cls);
            return 1;
        }

        /// <summary>The classification manager dialog on the scenario's classifications; 0 with MsgErr when they
        /// cannot be read.</summary>
        public int ShowClassificationManagerDialog()
        {
            // Reloads with styles on each call so the dialog shows what is on disk at that moment.
            if (LoadClassifications(true) == 0)
                return 0;
            using (var form = new FormClassificationManager(this, Diz))
                form.ShowDialog();
            return 1;
        }
    }

    /// <summary>A classification system: its code table by level and its user styles.</summary>
    public class Classification
    {
        private readonly CdClassificationManager manager;

        public string Name { get; internal set; }
        public string Source { get; set; } = "";
        public string Edition { get; set; } = "";
        public string EditionDate { get; set; } = "";
        public string Location { get; set; } = "";
        /// <summary>Level (1 = top) to its elements, levels in ascending order.</summary>
        public Dictionary<int, List<ClassificationElement>> Subdivision { get; internal set; } = new Dictionary<int, List<ClassificationElement>>();
        /// <summary>
        /// Filled by ReadUserStyles and AddUserStyle; it stays empty when the classifications are
        /// loaded without styles.
        /// </summary>
        public List<UserStyle> UserStyles { get; private set; } = new List<UserStyle>();

        internal Classification(CdClassificationManager manager, string name)
        {
            this.manager = manager;
            Name = name;
        }

        /// <summary>
        /// E.g. Name "Uniclass" gives the folder ...\ObjClassifications\Uniclass and the table
        /// ...\Uniclass\Uniclass.cls; a style "Mine" goes to ...\Uniclass\Mine.clsu.
        /// </summary>
        internal string FolderPath() => manager.RootPath() + "\\" + Name;
        internal string TablePath() => FolderPath() + "\\" + Name + CdClassificationManager.TableExt;
        private string StylePath(string style) => FolderPath() + "\\" + style + CdClassificationManager.StyleExt;

        internal void ReadTable()
        {
            // Sorted by level so that Subdivision comes out in ascending levels whatever the line
            // order in the file.
            var levels = new SortedDictionary<int, List<ClassificationElement>>();
            // A missing table file gives an empty Subdivision and leaves the header fields as they
            // are.
            if (File.Exists(TablePath()))
            {
                foreach (string line in File.ReadAllLines(TablePath()))
                {
                    if (line.Trim().Length == 0) continue;
                    int eq = line.IndexOf('=');
                    string[] terms = line.Split('|');
                    // A header line has '=' after its first character and fewer than three '|'
                    // terms. "Edition=2015" sets Edition to "2015", while "1|A=B|x" stays an
                    // element line; unknown keys are skipped.
                    if (terms.Length < 3 && eq > 0)
                    {
                        string value = line.Substring(eq + 1);
                        switch (line.Substring(0, eq))
                        {
                            case "Source": Source = value; break;
                            case "Edition": Edition = value; break;
                            case "EditionDate": EditionDate = value; break;
                            case "Location": Location = value; break;
                        }
                        continue;
                    }
                    // Any other line with fewer than three terms, e.g. "foo", raises
                    // FormatException, which LoadClassifications reports in MsgErr.
                    if (terms.Length < 3) throw new FormatException(line);
                    // A non-numeric level throws FormatException too. Terms after the third are
                    // ignored, so "2|A1|Walls|x" gives level 2, code A1, description Walls.
                    int level = int.Parse(terms[0]);
                    if (!levels.ContainsKey(level)) levels[level] = new List<ClassificationElement>();
                    levels[level].Add(new ClassificationElement { Code = terms[1], Description = terms[2] });
                }
            }
            Subdivision = levels.ToDictionary(t => t.Key, t => t.Value);
        }

        internal void ReadUserStyles()
        {
            // Rebuilt from the folder's .clsu files in case-insensitive name order, each file's
            // name being the style's name.
            UserStyles = new List<UserStyle>();
            foreach (string file in Directory.GetFiles(FolderPath(), "*" + CdClassificationManager.StyleExt).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                var style = new UserStyle { Name = Path.GetFileNameWithoutExtension(file.Replace('\\', '/')) };
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0) continue;
                    string[] terms = line.Split('|');
                    // Each non-blank line needs four terms, the third an integer object type, e.g.
                    // "A1|Walls|12|BIM_Walls"; otherwise a FormatException is raised.
                    if (terms.Length < 4) throw new FormatException(line);
                    style.Elements.Add(new ClassificationElement { Code = terms[0], Description = terms[1], ObjectType = int.Parse(terms[2]), ObjectLayer = terms[3] });
                }
                UserStyles.Add(style);
            }
        }

        /// <summary>A new empty style, written at once; 0 when it cannot be written.</summary>
        public int AddUserStyle(string name)
        {
            var style = new UserStyle { Name = name };
            // Listed before writing, so the style stays in UserStyles even when the write returns
            // 0.
            UserStyles.Add(style);
            return WriteUserStyle(style);
        }

        public int DeleteUserStyle(string name)
        {
            // The file is deleted by name even when no such style is loaded; the result is 1 when
            // neither exists.
            UserStyle style = UserStyles.FirstOrDefault(t => t.Name == name);
            try
            {
                if (File.Exists(StylePath(name)))
                    File.Delete(StylePath(name));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return 0;
            }
            if (style != null) UserStyles.Remove(style);
            return 1;
        }

        public int WriteUserStyle(UserStyle style)
        {
            try
            {
                Directory.CreateDirectory(FolderPath());
                // Replaces the file with one line per element, in the format ReadUserStyles
                // expects; a style with no elements writes an empty file.
                File.WriteAllLines(StylePath(style.Name), style.Elements.Select(e => e.Code + "|" + e.Description + "|" + e.ObjectType + "|" + e.ObjectLayer));
                return 1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return 0;
            }
        }
    }

    /// <summary>A user's mapping of classification codes to BIM object types and layers.</summary>
    public class UserStyle
    {
        public string Name { get; set; } = "";
        public List<ClassificationElement> Elements { get; set; } = new List<ClassificationElement>();
    }

    /// <summary>A code of a classification, and in a user style the object type and layer it is given to.</summary>
    public class ClassificationElement
    {
        public string Code { get; set; } = "";
        public string Description { get; set; } = "";
        /// <summary>
        /// E.g. code "A1" and description "Walls" give "A1 - Walls".
        /// </summary>
        public string CodeDesc => Code + " - " + Description;
        public int ObjectType { get; set; }
        public string ObjectLayer { get; set; } = "";
    }
}
