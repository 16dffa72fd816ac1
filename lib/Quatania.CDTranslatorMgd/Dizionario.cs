using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Quatania.CDTranslatorMix;

namespace Quatania.CDTranslatorMgd
{
    /// <summary>A module's dictionary: the Italian text is the key, TrMsg gives it in the suite's language.</summary>
    public interface IDizionarioMgd
    {
        string TrMsg(string msg);

        /// <summary>Results that callers compare the CAD layer's return codes with: 1 = done.</summary>
        enum esito { KO = 0, OK = 1 }
    }

    /// <summary>Gives each module (named by its dll) its dictionary.</summary>
    public abstract class IDizionarioFactoryMgd
    {
        private static IDizionarioFactoryMgd _factory;

        public static IDizionarioFactoryMgd getFactory() => _factory ?? (_factory = new DizionarioFactory());

        public abstract IDizionarioMgd getDizionario(string dllName);
    }

    internal sealed class DizionarioFactory : IDizionarioFactoryMgd
    {
        /// <summary>The language is read from Language.set in the install folder; for a language other than Italian the
        /// table is the module's embedded resource *Dizionario.txt (first line the language columns "ITA#ENG", then one
        /// phrase per line in every column, '#'-separated, "\n" for a line break). Without either, texts stay Italian.</summary>
        public override IDizionarioMgd getDizionario(string dllName)
        {
            string language = Language.Current();
            if (language == Language.ITA) return new Dizionario(null, null);
            Assembly module = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => Named(a, dllName));
            string resource = module?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("Dizionario.txt", StringComparison.OrdinalIgnoreCase));
            if (resource == null) return new Dizionario(null, null);
            using (var reader = new StreamReader(module.GetManifestResourceStream(resource)))
                return Read(reader, language);
        }

        private static bool Named(Assembly a, string dllName)
        {
            if (string.IsNullOrEmpty(dllName) || a.IsDynamic) return false;
            string name = Path.GetFileNameWithoutExtension(dllName);
            return string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(a.Location), dllName, StringComparison.OrdinalIgnoreCase);
        }

        private static Dizionario Read(TextReader reader, string language)
        {
            string[] keys = (reader.ReadLine() ?? "").Split('#');
            int ita = Array.IndexOf(keys, Language.ITA), col = Array.IndexOf(keys, language);
            if (ita < 0 || col < 0) return new Dizionario(null, null);
            var italian = new List<string>();
            var translated = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] tokens = line.Split('#');
                if (tokens.Length != keys.Length) continue;
                italian.Add(tokens[ita].Replace("\\n", "\n"));
                translated.Add(tokens[col].Replace("\\n", "\n"));
            }
            return new Dizionario(italian, translated);
        }
    }

    internal sealed class Dizionario : IDizionarioMgd
    {
        private readonly List<string> _italian;
        private readonly List<string> _translated;

        public Dizionario(List<string> italian, List<string> translated)
        {
            _italian = italian;
            _translated = translated;
        }

        /// <summary>The first exact match of the Italian text; text not found is returned unchanged.</summary>
        public string TrMsg(string msg)
        {
            if (msg == null || _italian == null) return msg;
            int i = _italian.IndexOf(msg);
            return i >= 0 ? _translated[i] : msg;
        }
    }
}
