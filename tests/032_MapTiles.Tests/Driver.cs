using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using MapTiles;

/// <summary>
/// The child process of a test: runs MapTiles' own Main with the given arguments and, once the main window is up,
/// one scenario of Scenarios on the UI thread. A timer answers the program's dialogs (MessageBox, folder browser,
/// SaveForm, SettingsForm, InfoForm) through Driver.OnDialog and records their texts in Driver.Seen.
/// </summary>
static class Driver
{
    public static readonly List<string> Seen = new List<string>();
    public static Func<Form, bool> OnDialog;
    static readonly HashSet<Form> handled = new HashSet<Form>();
    static Exception failure;
    static bool started, done;

    [STAThread]
    static int Main(string[] args)
    {
        string scenario = args[0];
        string[] programArgs = args.Contains("--host") ? new[] { "CDCP" } : new string[0];
        GMaps.Instance.CacheLocation = Environment.GetEnvironmentVariable("MAPTILES_TMP") + "/cache/";
        new Thread(() => { Thread.Sleep(100000); Console.Error.WriteLine("timeout; dialogs: " + string.Join(" | ", Seen)); Environment.Exit(3); }) { IsBackground = true }.Start();

        if (scenario == "UpdateDeclined") OnDialog = d => { F<Button[]>(d, "buttons").First(b => b != null && b.Text.Replace("&", "") == "No").PerformClick(); return true; };
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is MapTilesForm || f is WaitForm || !f.Visible || !handled.Add(f)) continue;
                Seen.Add(f.GetType().Name + ": " + DialogText(f));
                Console.WriteLine("dialog " + Seen.Last());
                Func<Form, bool> h = OnDialog;
                if (h == null || !h(f)) f.Close();
            }
            var main = Application.OpenForms.OfType<MapTilesForm>().FirstOrDefault();
            if (Environment.GetEnvironmentVariable("DRIVER_TRACE") != null)
                Console.WriteLine("tick " + string.Join(",", Application.OpenForms.Cast<Form>().Select(x => x.GetType().Name + ":" + x.Visible + ":" + x.IsHandleCreated + ":" + started + ":" + done + ":" + x.IsDisposed)));
            // (after a dialog during the start, Mono leaves the main window hidden: the scenario then runs on the hidden form)
            if (!started && main != null && main.IsHandleCreated && (main.Visible || handled.Count > 0) && Application.OpenForms.Count == 1)
            {
                started = true;
                // Run outside the tick: Mono's timer does not tick again while its handler runs (modal dialogs inside).
                main.BeginInvoke((Action)(() =>
                {
                    try { typeof(Scenarios).GetMethod(scenario).Invoke(null, new object[] { main }); done = true; }
                    catch (TargetInvocationException ex) { failure = ex.InnerException; }
                    catch (Exception ex) { failure = ex; }
                    if (!main.IsDisposed) main.Close();
                    Application.ExitThread();   // Mono does not end the loop by itself when the main window was left hidden
                }));
            }
        };
        timer.Start();
        typeof(MapTilesForm).Assembly.EntryPoint.Invoke(null, new object[] { programArgs });
        Console.WriteLine("dialogs: " + string.Join(" | ", Seen));
        if (failure != null) { Console.Error.WriteLine(failure); return 1; }
        if (!done) { Console.Error.WriteLine("scenario did not run"); return 2; }
        return 0;
    }

    /// <summary>A MessageBox's message (Mono keeps it in a field), else the window's title.</summary>
    public static string DialogText(Form f)
    {
        for (Type t = f.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo fi = t.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (fi != null) return (string)fi.GetValue(f);
        }
        return f.Text;
    }

    /// <summary>Pumps the UI until the condition holds.</summary>
    public static void Wait(Func<bool> cond, int ms = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!cond())
        {
            if (DateTime.Now > end) throw new TimeoutException("condition not met");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    public static T F<T>(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (fi != null) return (T)fi.GetValue(o);
        }
        throw new MissingFieldException(o.GetType().Name, name);
    }

    public static object Call(object o, string name, params object[] a)
    {
        return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, a);
    }

    public static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true).First(); }
}
