// Stand-in for the CAD program's AutoLISP: only (setq name value ...) is understood, which sets the symbols GetSym reads.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;

namespace CadHost
{
    /// <summary>Values: integers, reals, "strings" and quoted lists of them, e.g. (setq obj '("Scala X" "1000")).</summary>
    public static class Lisp
    {
        const int RTREAL = 5001, RTSHORT = 5003, RTSTR = 5005;

        /// <summary>Sets the symbols of a setq expression; false when the text is not one.</summary>
        public static bool Setq(string text)
        {
            List<string> t = Tokens(text);
            if (t.Count < 4 || t[0] != "(" || t[1].ToLowerInvariant() != "setq" || t[t.Count - 1] != ")") return false;
            int i = 2;
            while (i < t.Count - 1)
            {
                string name = t[i++];
                var value = new CADDatoArrayMgd();
                if (t[i] == "'") i++;
                if (t[i] == "(")
                {
                    for (i++; i < t.Count && t[i] != ")"; i++) Atom(value, t[i]);
                    i++;
                }
                else Atom(value, t[i++]);
                CADFactory.GetGeneralUtils().PutSym(name, value);
            }
            return true;
        }

        static void Atom(CADDatoArrayMgd list, string atom)
        {
            if (atom.StartsWith("\"")) list.Add(RTSTR, atom.Substring(1));
            else if (int.TryParse(atom, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) list.Add(RTSHORT, n);
            else list.Add(RTREAL, double.Parse(atom, CultureInfo.InvariantCulture));
        }

        /// <summary>Parentheses, quote, strings (kept with their opening quote) and atoms.</summary>
        static List<string> Tokens(string text)
        {
            var tokens = new List<string>();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) continue;
                if (c == ';') break;
                if (c == '(' || c == ')' || c == '\'') { tokens.Add(c.ToString()); continue; }
                var s = new StringBuilder();
                if (c == '"')
                {
                    s.Append('"');
                    for (i++; i < text.Length && text[i] != '"'; i++) s.Append(text[i] == '\\' && i + 1 < text.Length ? text[++i] : text[i]);
                }
                else
                {
                    for (; i < text.Length && !char.IsWhiteSpace(text[i]) && "()'\"".IndexOf(text[i]) < 0; i++) s.Append(text[i]);
                    i--;
                }
                tokens.Add(s.ToString());
            }
            return tokens;
        }
    }
}
