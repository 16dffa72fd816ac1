using System;
using System.IO;
using System.Threading;
using CadDrawing;

namespace Quatania.BimTests
{
    /// <summary>A fresh install folder for one test: the shipped CDBIM data (object catalogues) copied into a temporary
    /// folder reached both as "CDBIM" and "cdbim" (the parts write both), an empty drawing, and the session pointed at them.</summary>
    public sealed class Scenario : IDisposable
    {
        public readonly string CDPath;

        public Scenario()
        {
            CDPath = Path.Combine(Path.GetTempPath(), "bimtest_" + Guid.NewGuid().ToString("N")) + "/";
            string src = Path.Combine(Repo(), "Start", "CD", "CDBIM");
            string dst = Path.Combine(CDPath, "CDBIM");
            foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(dst, f.Substring(src.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to, true);
            }
            System.Diagnostics.Process.Start("ln", "-s CDBIM \"" + Path.Combine(CDPath, "cdbim") + "\"").WaitForExit();
            Session.CDPath = CDPath;
            Drawing.Current = new Drawing();
        }

        public string File_(string relative) => Path.Combine(CDPath, relative.Replace('\\', '/'));

        static string Repo()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !File.Exists(Path.Combine(d, "Quatania.sln"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }

        public void Dispose()
        {
            try { Directory.Delete(CDPath, true); } catch { }
        }

        /// <summary>Runs an action on an STA thread (forms) and rethrows its failure.</summary>
        public static void Sta(Action a)
        {
            Exception err = null;
            var t = new Thread(() => { try { a(); } catch (Exception e) { err = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(60000)) throw new TimeoutException("form thread");
            if (err != null) throw new Exception("on the form thread", err);
        }
    }
}
