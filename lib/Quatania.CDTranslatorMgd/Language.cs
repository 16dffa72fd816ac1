using System.IO;
using Quatania.ProjectManager;

namespace Quatania.CDTranslatorMix
{
    /// <summary>The suite's language: the first line of Language.set in the install folder ("ENG"); Italian otherwise.</summary>
    public static class Language
    {
        public const string ITA = "ITA";
        public const string ENG = "ENG";

        public static string Current()
        {
            string path = CDProjectManager.Utils().GetCDPath() + "Language.set";
            if (!File.Exists(path)) return ITA;
            using (var reader = new StreamReader(path))
                return reader.ReadLine() == ENG ? ENG : ITA;
        }
    }
}
