// Stand-in for the CAD program's command processor: runs the suite's commands from the command table and answers their prompts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CadDrawing;

namespace CadHost
{
    /// <summary>One line of the command table: command name, assembly, type and public static method, fixed int argument.</summary>
    public class CommandEntry
    {
        public string Name;
        public string Assembly;
        public string Type;
        public string Method;
        public int? Argument;

        /// <summary>Reads the table: one command a line, fields separated by blanks, '#' starts a comment.</summary>
        public static Dictionary<string, CommandEntry> Load(string file)
        {
            var table = new Dictionary<string, CommandEntry>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 3) continue;
                int dot = f[2].LastIndexOf('.');
                table[f[0]] = new CommandEntry
                {
                    Name = f[0].ToUpperInvariant(),
                    Assembly = f[1],
                    Type = f[2].Substring(0, dot),
                    Method = f[2].Substring(dot + 1),
                    Argument = f.Length > 3 ? int.Parse(f[3], CultureInfo.InvariantCulture) : (int?)null,
                };
            }
            return table;
        }
    }

    /// <summary>The command processor: a typed command, a script line and a string sent by SendToExecute/PostCommand all
    /// go through the table; the first word names the command, the rest answers its first prompts.</summary>
    public class Host
    {
        public const string Cancel = "*cancel*";

        readonly string folder;
        readonly Dictionary<string, CommandEntry> commands;
        readonly LinkedList<string> feed = new LinkedList<string>();
        readonly Queue<string> pending = new Queue<string>();
        int running;

        /// <summary>The user's next line (script line or command line) for a prompt; null when there is none.</summary>
        public Func<string, string> Input = prompt => null;

        /// <summary>Commands that ended with an exception.</summary>
        public int Errors;

        public Host(string folder, string commandFile)
        {
            this.folder = folder;
            commands = CommandEntry.Load(commandFile);
            Session.Answer = Answer;
            Session.Execute = Execute;
        }

        /// <summary>Runs a command string now, or after the running command when one runs (as the CAD program queues it).</summary>
        public void Execute(string text)
        {
            if (running > 0) { pending.Enqueue(text); return; }
            Run(text);
            while (pending.Count > 0) Run(pending.Dequeue());
        }

        void Run(string text)
        {
            var tokens = new List<string>(text.Split('\n'));
            if (tokens.Count > 1 && tokens[tokens.Count - 1].Length == 0) tokens.RemoveAt(tokens.Count - 1);
            string first = tokens[0].Trim();
            if (first.StartsWith("(") && Lisp.Setq(text))
            {
                Session.Log(text.Trim());
                return;
            }
            int blank = first.IndexOf(' ');
            if (blank > 0)
            {
                tokens[0] = first.Substring(blank + 1).Trim();
                first = first.Substring(0, blank);
            }
            else tokens.RemoveAt(0);
            if (first.Length == 0) return;

            string name = first.TrimStart('_', '.', '\'');
            if (!commands.TryGetValue(name, out CommandEntry entry))
            {
                Session.Log("sent to the CAD program: " + Visible(text));
                return;
            }
            feed.Clear();
            foreach (string t in tokens) feed.AddLast(t.IndexOf('\u001B') >= 0 ? Cancel : t.TrimEnd('\r'));
            try { RunCommand(entry); }
            finally { feed.Clear(); }
        }

        void RunCommand(CommandEntry entry)
        {
            Session.Log("Command: " + entry.Name);
            string file = Path.Combine(folder, entry.Assembly + ".dll");
            if (!File.Exists(file)) file = Path.Combine(folder, entry.Assembly + ".exe");
            if (!File.Exists(file))
            {
                Session.Log(entry.Name + ": assembly " + entry.Assembly + " is not in " + folder);
                return;
            }
            Type type = Assembly.LoadFrom(file).GetType(entry.Type, false);
            Type[] parameters = entry.Argument.HasValue ? new[] { typeof(int) } : Type.EmptyTypes;
            MethodInfo method = type?.GetMethod(entry.Method, BindingFlags.Public | BindingFlags.Static, null, parameters, null);
            object[] arguments = entry.Argument.HasValue ? new object[] { entry.Argument.Value } : new object[0];
            // A fixed argument given to a method that takes an enum (WBT.Run(WBT_CALC)): the number is the enum's value.
            MethodInfo onEnum = method == null && entry.Argument.HasValue
                ? type?.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == entry.Method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsEnum) : null;
            if (onEnum != null)
            {
                method = onEnum;
                arguments = new[] { Enum.ToObject(onEnum.GetParameters()[0].ParameterType, entry.Argument.Value) };
            }
            // A method taking an entity id (an engine's notification that an object changed): the entity is asked for.
            MethodInfo onEntity = method == null && !entry.Argument.HasValue
                ? type?.GetMethod(entry.Method, BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(Quatania.CADInterfaceMgd.IEntityIDMgd) }, null) : null;
            if (onEntity != null)
            {
                if (Quatania.CADFactoryMgd.CADFactory.GetEntityUtils().SelEntity("Select object: ", out Quatania.CADInterfaceMgd.IEntityIDMgd id, out _) <= 0 || id == null) return;
                method = onEntity;
                arguments = new object[] { id };
            }
            // A palette's event router (Update(entity, event, command), called by the engine after a command or a pick): the entity (Enter: none),
            // the event code and the command name are asked for.
            MethodInfo onEvent = method == null && onEntity == null && !entry.Argument.HasValue
                ? type?.GetMethod(entry.Method, BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(Quatania.CADInterfaceMgd.IEntityIDMgd), typeof(int), typeof(string) }, null) : null;
            if (onEvent != null)
            {
                if (Quatania.CADFactoryMgd.CADFactory.GetEntityUtils().SelEntity("Select object or <none>: ", out Quatania.CADInterfaceMgd.IEntityIDMgd id, out _) <= 0) id = null;
                string code = Session.Answer("Event code: "), command = Session.Answer("Command name: ");
                if (code == null || command == null) return;
                method = onEvent;
                arguments = new object[] { id, int.Parse(code, CultureInfo.InvariantCulture), command };
            }
            if (method == null)
            {
                Session.Log(entry.Name + ": no public static " + entry.Type + "." + entry.Method + " in " + entry.Assembly);
                return;
            }
            running++;
            try
            {
                method.Invoke(null, arguments);
            }
            catch (TargetInvocationException ex)
            {
                Errors++;
                Session.Log(entry.Name + " failed: " + ex.InnerException);
            }
            finally { running--; }
        }

        /// <summary>The next answer: first what the command string carried, then the user's line; null when cancelled.</summary>
        public string Next(string prompt)
        {
            string answer;
            if (feed.Count > 0) { answer = feed.First.Value; feed.RemoveFirst(); }
            else answer = Input(prompt);
            return answer == Cancel ? null : answer;
        }

        string Answer(string prompt)
        {
            string answer = Next(prompt);
            Session.Log(prompt + " " + (answer ?? Cancel));
            return answer;
        }

        static string Visible(string text) => text.Replace("\n", "\\n").Replace("\u001B", "\\e");
    }
}
