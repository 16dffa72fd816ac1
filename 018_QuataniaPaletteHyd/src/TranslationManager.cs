using System;
using System.Collections.Generic;
using System.Linq;
using Quatania.ProjectManager;
using System.Reflection;
using System.IO;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// Classe per la gestione dle traduzioni delle form e dei dialog (menù)
    /// Utilizzo Dictionary con chiave il codice della lingua (ITA, ENG, etc)
    /// ed il valore la lista delle stringhe traducibili in quella lingua
    /// </summary>
    public class TranslationManager
    {
        /// <summary>
        /// The language and dictionary are static, so they are shared by every instance.
        /// </summary>
        private static LANGUAGE lingua = LANGUAGE.ITA;
        //CHIAVE=ITA LISTA TRADUZIONI=LISTA FRASI DA TRADURRE
        private static Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();


        private enum LANGUAGE
        {
            ITA = 0,
            ENG = 1
        }
        /// <summary>
        /// Crea il dizionario delle traduzioni
        /// </summary>
        public void CreateDictionary()
        {
            // The dictionary is loaded once per process. Because it stays empty under ITA, the
            // language file is read again on each call in that case.
            if (dizionario.Count > 0)
            {
                return;
            }
            SetLanguage();
            if (lingua != LANGUAGE.ITA)
            {
                ReadDictionary();
            }
        }

        /// <summary>
        /// Determina quale lingua usare
        /// Se non trova language.set si intende ITA di default
        /// </summary>
        private void SetLanguage()
        {
            lingua = LANGUAGE.ITA;
            string cdpath = CDProjectManager.Utils().GetCDPath();
            // The path is joined directly, so GetCDPath must end with a separator.
            string file = cdpath + "Language.set";
            if (System.IO.File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);
                // Only a first line exactly equal to "ENG" switches the language; any other
                // content keeps ITA.
                if (sr.ReadLine() == "ENG")
                {
                    lingua = LANGUAGE.ENG;
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Legge il dizionario delle traduzioni
        /// </summary>
        private void ReadDictionary()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            string name = "Quatania.PaletteHyd.Dizionario.txt";

            StreamReader sr = new StreamReader(a.GetManifestResourceStream(name));
            if (sr != null)
            {
                string[] sep = { "#" };
                // The first line lists the language codes separated by '#'. Each following line
                // holds one phrase per language in the same order.
                string[] keys = sr.ReadLine().Split(sep, StringSplitOptions.None);
                for (int k = 0; k < keys.Length; k++)
                {
                    dizionario.Add(keys[k], new List<string>());
                }
                while (!sr.EndOfStream)
                {
                    string[] vals = sr.ReadLine().Split(sep, StringSplitOptions.None);
                    // Lines with the wrong number of fields are skipped, so the phrases stay
                    // aligned by index across the languages.
                    if (vals.Length == keys.Length)
                    {
                        for(int z=0;z<vals.Length;z++)
                        {
                            dizionario[keys[z]].Add(vals[z]);

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Metodo per traduzione
        /// </summary>
        /// <param name="val">Frase da tradurre</param>
        /// <returns>Frase tradotta o stessa frase se lingua italiano o traduzione assente</returns>
        public String TrMsg(string val)
        {
            if (lingua == LANGUAGE.ITA)
            {
                return val;
            }
            if (lingua == LANGUAGE.ENG)
            {
                string re = val;
                if (dizionario.Keys.Contains("ITA") && dizionario.Keys.Contains("ENG"))
                {
                    List<string> ita = dizionario["ITA"];
                    List<string> eng = dizionario["ENG"];
                    // A phrase is looked up by exact match in the ITA list, and the first match
                    // wins. Text with no match is returned unchanged.
                    int index = ita.IndexOf(val);
                    if (index >= 0)
                    {
                        re = eng[index];
                    }
                }
                return re;
            }
            return val;
        }




    }
}
