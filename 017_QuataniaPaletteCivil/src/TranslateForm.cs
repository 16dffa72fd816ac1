/*
 * Translates the Italian text of controls, context menus and toolbars into English through
 * TranslationManager.TrMsg. CreateDictionary reads the language once from Language.set. For
 * English, it loads an embedded resource of '#'-separated columns into a static dictionary, keyed
 * by each header and holding that column's values. TrMsg finds the row of a text in the ITA column
 * and returns the ENG value from the same row. Until CreateDictionary sets English, TrMsg returns
 * every text unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatania.ProjectManager;

namespace Quatania.PaletteCivil {
    public static class TranslateForm {
        /// <summary>
        /// Recurses into each child's Controls, so text inside nested panels is translated too.
        /// </summary>
        public static void Translate(Control.ControlCollection controls, TranslationManager diz) {
            foreach (Control item in controls) {
                item.Text = diz.TrMsg(item.Text);
                Translate(item.Controls, diz);
            }
        }
        public static void Translate(ContextMenuStrip cms, TranslationManager diz) {
            foreach (ToolStripItem item in cms.Items) {
                item.Text = diz.TrMsg(item.Text);
            }
        }
        /// <summary>
        /// Goes one level into drop-down buttons, so deeper submenus keep their text.
        /// </summary>
        public static void Translate(ToolStrip ts, TranslationManager diz) {
            foreach (ToolStripItem item in ts.Items) {
                item.Text = diz.TrMsg(item.Text);
                if (item is ToolStripDropDownButton) {
                    foreach (ToolStripItem item2 in (item as ToolStripDropDownButton).DropDownItems) {
                        item2.Text = diz.TrMsg(item2.Text);
                    }
                }
            }
        }
    }

    public class TranslationManager {
        enum LANGUAGE { ITA, ENG }
        static LANGUAGE lingua = LANGUAGE.ITA;

        /// <summary>
        /// The field is static, so every TranslationManager instance shares the dictionary once it
        /// is loaded.
        /// </summary>
        static Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();

        public void CreateDictionary() {
            // Once the dictionary has entries, later calls return early. In Italian mode it stays
            // empty, so each call reads the settings file again.
            if (dizionario.Count > 0) return;
            SetLanguage();
            if (lingua != LANGUAGE.ITA) {
                ReadDictionary();
            }
        }
        private void SetLanguage() {
            lingua = LANGUAGE.ITA;
            string percorso = CDProjectManager.Utils().GetCDPath() + "Language.set";
            if (File.Exists(percorso)) {
                StreamReader r = new StreamReader(percorso);
                // Only a first line exactly equal to "ENG" selects English. Any other line, or no
                // file, keeps Italian.
                if (r.ReadLine() == "ENG") lingua = LANGUAGE.ENG;
                r.Close();
            }
        }
        private void ReadDictionary() {
            Assembly _assembly = Assembly.GetExecutingAssembly();
            string res = "Quatania.PaletteCivil.Dizionario.txt";
            StreamReader reader = new StreamReader(_assembly.GetManifestResourceStream(res));
            if (reader != null) {
                char[] sep = { '#' };
                // The first line holds the headers, so "ITA#ENG" creates the keys ITA and ENG,
                // each with an empty list.
                string[] keys = reader.ReadLine().Split(sep);
                for (int i = 0; i < keys.Length; i++) {
                    dizionario.Add(keys[i], new List<string>());
                }
                while (!reader.EndOfStream) {
                    string[] val = reader.ReadLine().Split(sep);
                    // Rows whose field count differs from the header count are skipped. This keeps
                    // the columns aligned by index: with two headers, "Salva#Save" is added and
                    // "Salva" alone is dropped.
                    if (val.Length == keys.Length) {
                        for (int i = 0; i < val.Length; i++) {
                            dizionario[keys[i]].Add(val[i]);
                        }
                    }
                }
            }
        }
        public string TrMsg(string val) {
            if (lingua == LANGUAGE.ITA) return val;
            else if (lingua == LANGUAGE.ENG) {
                string result = val;
                if (dizionario.Keys.Contains("ITA") && dizionario.Keys.Contains("ENG")) {
                    List<string> viewer = dizionario["ITA"];
                    List<string> myDiz = dizionario["ENG"];
                    // IndexOf returns the first match, so when an Italian text appears twice, the
                    // earlier row's translation is used.
                    int index = viewer.IndexOf(val);
                    if (index >= 0) result = myDiz[index];
                }
                return result;
            }
            return val;
        }
    }
}
