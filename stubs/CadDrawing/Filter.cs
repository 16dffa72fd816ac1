// Stand-in for the CAD program's selection: ssget-style filter lists and wildcard matching (wcmatch).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Quatania.GenericDatoMgd;

namespace CadDrawing
{
    public sealed partial class Drawing
    {
        /// <summary>Model-space entities that pass the filter (all of them when the filter is null or empty).</summary>
        public List<Entity> Select(IList<Item> filter) => Select(Entities, filter);

        /// <summary>Filter list as ssget takes it: (code, value) pairs, all of which must match; -4 "&lt;and" "and&gt;" "&lt;or" "or&gt;"
        /// "&lt;not" "not&gt;" "&lt;xor" "xor&gt;" group them. 0 and 5020: type name; 8: layer; 2: block name; 6: linetype;
        /// 1001: an xdata application the entity holds (-3 before it is a marker); other codes compare the entity's data.
        /// Strings are wcmatch patterns (case-insensitive, comma-separated alternatives, * ? # @ . ~ [..]).</summary>
        public static List<Entity> Select(IEnumerable<Entity> entities, IList<Item> filter)
        {
            return entities.Where(e => !e.Erased && Matches(e, filter)).ToList();
        }

        public static bool Matches(Entity e, IList<Item> filter)
        {
            if (filter == null || filter.Count == 0) return true;
            int pos = 0;
            bool result = true;
            while (pos < filter.Count) result &= Eval(e, filter, ref pos);
            return result;
        }

        /// <summary>Evaluates one term (a pair or a -4 group) at pos and moves past it.</summary>
        private static bool Eval(Entity e, IList<Item> f, ref int pos)
        {
            Item it = f[pos++];
            if (it.Code == -4)
            {
                string op = (it.Value as string ?? "").Trim().ToLowerInvariant();
                if (!op.StartsWith("<")) return true;   // a stray closing marker
                op = op.Substring(1);
                var results = new List<bool>();
                while (pos < f.Count && !(f[pos].Code == -4 && (f[pos].Value as string ?? "").Trim().EndsWith(">")))
                    results.Add(Eval(e, f, ref pos));
                pos++;   // the closing marker
                switch (op)
                {
                    case "or": return results.Any(r => r);
                    case "not": return !results.All(r => r);
                    case "xor": return results.Count(r => r) == 1;
                    default: return results.All(r => r);
                }
            }
            return MatchPair(e, it);
        }

        private static bool MatchPair(Entity e, Item it)
        {
            switch (it.Code)
            {
                case -3: return true;
                case 0:
                case 5020: return WcMatch(e.Type, it.Value as string);
                case 8: return WcMatch(e.Layer, it.Value as string);
                case 6: return WcMatch(e.Linetype, it.Value as string);
                case 62: return it.Value != null && e.Color == Convert.ToInt32(it.Value);
                case 1001: return e.XData.Any(kv => WcMatch(kv.Key, it.Value as string));
                case 5: return string.Equals(e.Handle, it.Value as string, StringComparison.OrdinalIgnoreCase);
            }
            foreach (Item d in e.Data.Where(d => d.Code == it.Code))
            {
                if (it.Value is string s ? WcMatch(d.Value as string ?? Convert.ToString(d.Value), s) : ValueEquals(d.Value, it.Value)) return true;
            }
            return false;
        }

        private static bool ValueEquals(object a, object b)
        {
            if (a is Point3DMgd p && b is Point3DMgd q) return Math.Abs(p.x - q.x) < 1e-9 && Math.Abs(p.y - q.y) < 1e-9 && Math.Abs(p.z - q.z) < 1e-9;
            if ((a is double || a is int) && (b is double || b is int)) return Math.Abs(Convert.ToDouble(a) - Convert.ToDouble(b)) < 1e-9;
            return Equals(a, b);
        }

        /// <summary>The CAD program's wildcard match: case-insensitive; ',' separates alternatives; '~' at the start negates;
        /// * any run, ? one character, # a digit, @ a letter, . a non-alphanumeric character, [..] a set ([~..] excluded),
        /// ` escapes the next character. A null pattern matches everything.</summary>
        public static bool WcMatch(string text, string pattern)
        {
            if (pattern == null) return true;
            text = text ?? "";
            foreach (string alt in SplitAlternatives(pattern))
            {
                bool not = alt.StartsWith("~") && alt.Length > 1;
                bool m = Regex.IsMatch(text, "^" + ToRegex(not ? alt.Substring(1) : alt) + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m != not) return true;
            }
            return false;
        }

        private static IEnumerable<string> SplitAlternatives(string pattern)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '`' && i + 1 < pattern.Length) { sb.Append(c).Append(pattern[++i]); continue; }
                if (c == ',') { yield return sb.ToString(); sb.Clear(); continue; }
                sb.Append(c);
            }
            yield return sb.ToString();
        }

        private static string ToRegex(string p)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                switch (c)
                {
                    case '`': if (i + 1 < p.Length) sb.Append(Regex.Escape(p[++i].ToString())); break;
                    case '*': sb.Append(".*"); break;
                    case '?': sb.Append('.'); break;
                    case '#': sb.Append("[0-9]"); break;
                    case '@': sb.Append("[A-Za-z]"); break;
                    case '.': sb.Append("[^A-Za-z0-9]"); break;
                    case '[':
                        int end = p.IndexOf(']', i + 1);
                        if (end < 0) { sb.Append("\\["); break; }
                        string set = p.Substring(i + 1, end - i - 1);
                        bool neg = set.StartsWith("~");
                        if (neg) set = set.Substring(1);
                        sb.Append('[').Append(neg ? "^" : "").Append(set.Replace("\\", "\\\\").Replace("^", "\\^")).Append(']');
                        i = end;
                        break;
                    default: sb.Append(Regex.Escape(c.ToString())); break;
                }
            }
            return sb.ToString();
        }
    }
}
