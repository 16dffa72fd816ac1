/*
 * Translates strings from Italian to English through a phrase table, according to the language
 * named in a settings file. Language and table are static and shared by every instance, so
 * CreateDictionary must run before TrMsg can return English.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.IO;
using Quatania.ProjectManager;

namespace Quatania.PaletteNets
{
    public class TranslationManager
    {
        public enum LANGUAGE { ITA, ENG};

        private static LANGUAGE lingua = LANGUAGE.ITA;
        private static Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();

        public TranslationManager()
        {
            
        }

        public void CreateDictionary()
        {
            // In Italian mode the table stays empty, so each call rereads the language file.
            if (dizionario.Count > 0) return;
            SetLanguage();
            if (lingua != LANGUAGE.ITA) ReadDictionary();
        }

        private void SetLanguage()
        {
            // Italian is kept when the file is missing or its first line is not exactly "ENG".
            lingua = LANGUAGE.ITA;
            string path = CDProjectManager.Utils().GetCDPath()+"Language.set";
            if (File.Exists(path))
            {
                StreamReader SR = new StreamReader(path);
                string riga = SR.ReadLine();
                if (riga == "ENG") lingua = LANGUAGE.ENG;
                SR.Close();
            }
        }

        public static LANGUAGE GetLanguage()
        {
            return lingua;
        }

        private void ReadDictionary()
        {
            var a = Assembly.GetExecutingAssembly();
            string resourceName = "Quatania.PaletteNets.Dizionario.txt";

            StreamReader SR = new StreamReader(a.GetManifestResourceStream(resourceName));
            if (SR != null)
            {
                string[] separators = { "#" };
                string[] keys;
                string[] tokens;
                string riga;
                // The first line names the '#'-separated columns; a repeated name makes
                // Dictionary.Add throw.
                keys = SR.ReadLine().Split(separators, StringSplitOptions.None);
                for (int i=0;i<keys.Length;i++)
                {
                    dizionario.Add(keys[i], new List<string>());
                }
                while (!SR.EndOfStream)
                {
                    riga = SR.ReadLine();
                    tokens = riga.Split(separators, StringSplitOptions.None);
                    // Rows with a different column count are skipped, so all column lists stay the
                    // same length and one index lines up across them.
                    if (tokens.Length == keys.Length)
                    {
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            string value = tokens[i].Replace("\\n", "\n");
                            dizionario[keys[i]].Add(value);
                        }
                    }
                }
            }
        }

        public string TrMsg(string val)
        {
            if (val == null) return null;
            if (lingua == LANGUAGE.ITA) return val;

            if (lingua == LANGUAGE.ENG)
            {
                string valore = val;
                if (dizionario.Keys.Contains("ITA") && dizionario.Keys.Contains("ENG"))
                {
                    List<string> listaita = dizionario["ITA"];
                    List<string> listaeng = dizionario["ENG"];
                    // Example: with header "ITA#ENG" and row "Apri#Open", "Apri" sits at index 0
                    // and becomes "Open". An unknown string, or a table lacking either column,
                    // comes back unchanged, and duplicates match their first row.
                    int idx = listaita.IndexOf(val);
                    if (idx >= 0) valore = listaeng[idx];
                }
                return valore;
            }

            return val;
        }
    }
}
