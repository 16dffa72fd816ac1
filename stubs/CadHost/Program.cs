// Stand-in for the CAD program: starts the window, or runs a script headless, on a drawing opened from and saved to plain text.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadDrawing;

namespace CadHost
{
    public static class Program
    {
        /// <summary>CadHost [--open FILE] [--script FILE] [--save FILE]</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            string open = null, script = null, save = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--open": open = args[i + 1]; break;
                    case "--script": script = args[i + 1]; break;
                    case "--save": save = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: CadHost [--open FILE] [--script FILE] [--save FILE]"); return 2;
                }
            }
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // As Windows has its folder on PATH: the programs of Windows that parts start by name (notepad.exe ...) are found here.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Session.CDPath = InstallFolder(folder);
            var host = new Host(folder, Path.Combine(folder, "commands.txt"));
            // The suite's native .arx modules forward to their managed stand-ins.
            Arx.StandIns.Register();
            // The suite's AutoLISP variables, set when the CAD program starts.
            string startup = Session.CDPath + "startup.lsp";
            if (File.Exists(startup))
                foreach (string line in File.ReadAllLines(startup)) Lisp.Setq(line);
            if (open != null) Drawing.Current = Drawing.Load(open);

            if (script == null)
            {
                Application.Run(new MainWindow(host, save));
                return host.Errors > 0 ? 1 : 0;
            }

            var lines = new Queue<string>(File.ReadAllLines(script));
            host.Input = prompt => lines.Count > 0 ? lines.Dequeue() : null;
            Session.Log = Console.WriteLine;
            var driver = new DialogDriver(host);
            while (lines.Count > 0)
            {
                string line = lines.Dequeue();
                if (line.Trim().Length > 0 && line != Host.Cancel && !driver.ActOnPalette(line)) host.Execute(line);
            }
            if (save != null) Drawing.Current.Save(save);
            // Windows left open (palettes) are disposed here, not by Mono's finalizers at exit.
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) f.Dispose();
            foreach (Form f in DialogDriver.Shown)
            {
                try { f.Owner = null; f.Dispose(); }
                catch (Exception ex) { Session.Log("dialog " + f.Name + " not released: " + ex.Message); }
            }
            return host.Errors > 0 ? 1 : 0;
        }

        /// <summary>The suite's install folder: QUATANIA_CDPATH, else the CDPath setting relative to this program's folder.</summary>
        static string InstallFolder(string folder)
        {
            string path = Environment.GetEnvironmentVariable("QUATANIA_CDPATH");
            if (string.IsNullOrEmpty(path))
            {
                path = ConfigurationManager.AppSettings["CDPath"] ?? "";
                path = Path.GetFullPath(Path.Combine(folder, path.Replace('\\', Path.DirectorySeparatorChar)));
            }
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("\\")) path += Path.DirectorySeparatorChar;
            return path;
        }
    }
}
