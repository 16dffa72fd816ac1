/*
 * Supports the galriDor tests in three parts, with test parallelization off for the whole
 * assembly. Child starts this test assembly again under mono with a scenario name and returns the
 * lines it printed with the MSG prefix. Driver, running inside such a process, invokes the
 * program's entry point and drives its forms from a UI timer, answering message boxes and
 * reporting exceptions. Data writes input rasters and shapes to a shared temporary folder and
 * finds saved data beside the assembly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace galriDor.Tests
{
    /// <summary>
    /// Each program start runs in a child process (this test assembly's own Main), so the
    /// program's folder (Application.StartupPath) is the test output folder.
    /// </summary>
    static class Child
    {
        /// <summary>
        /// The executable and each argument are quoted, but the scenario is not. A nonzero exit
        /// fails with both output streams, and after 60 s the process is killed. Only lines
        /// starting with MSG are returned, with the prefix and a trailing CR removed: "MSG done\r"
        /// gives "done".
        /// </summary>
        public static List<string> Run(string scenario, params string[] args)
        {
            var psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Data.Exe + "\" " + scenario + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Mono's file dialog opens in $HOME/Desktop and warns when it is missing
            psi.EnvironmentVariables["HOME"] = Path.GetDirectoryName(Data.Temp("Desktop"));
            Directory.CreateDirectory(Data.Temp("Desktop"));
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Both streams are read asynchronously before the wait, so a child that fills one
                // pipe cannot block while the test waits for it to exit.
                var err = p.StandardError.ReadToEndAsync();
                var outTask = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(scenario + " did not finish"); }
                string output = outTask.Result;
                if (p.ExitCode != 0) throw new Exception(scenario + " failed: " + output + err.Result);
                return output.Split('\n').Where(l => l.StartsWith("MSG ")).Select(l => l.Substring(4).TrimEnd('\r')).ToList();
            }
        }
    }

    /// <summary>
    /// Drives the program's windows from a timer on the UI thread: each step waits for its
    /// condition, then acts. Message boxes are answered Yes/OK and their texts kept.
    /// </summary>
    class Driver
    {
        /// <summary>
        /// Steps run in queue order. A step whose condition is false stays at the head and holds
        /// back every later one.
        /// </summary>
        readonly Queue<Tuple<Func<bool>, Action>> steps = new Queue<Tuple<Func<bool>, Action>>();
        public List<string> Messages { get; } = new List<string>();
        System.Windows.Forms.Timer timer;
        Control invoker;
        System.Threading.ThreadExceptionEventHandler onError;

        public Driver When<T>(Action<T> act) where T : Form { return When(() => Find<T>() != null, () => act(Find<T>())); }
        public Driver When(Func<bool> cond, Action act) { steps.Enqueue(Tuple.Create(cond, act)); return this; }
        /// <summary>
        /// Returns the last visible form of the type in OpenForms, or null while none is shown.
        /// </summary>
        public static T Find<T>() where T : Form { return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible); }

        /// <summary>Runs galriDor's Main with the arguments, driving its windows until it returns.</summary>
        public void RunMain(params string[] args)
        {
            {
                // The control's handle is made on this thread, so BeginInvoke in Tick posts
                // actions to this thread's message loop, where Main's forms run.
                invoker = new Control();
                invoker.CreateControl();
                timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += Tick;
                timer.Start();
                // Records the exception and closes every open form so the program's Main can
                // return. After it does, the first recorded exception fails the run.
                onError = (s, e) => { Messages.Add("EXC " + e.Exception); foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
                Application.ThreadException += onError;
                // Unwrapping TargetInvocationException lets the program's own exception reach the
                // test. The finally removes the timer, control and handler even when Main throws.
                try { typeof(ImportForm).Assembly.EntryPoint.Invoke(null, new object[] { args }); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                finally { timer.Stop(); timer.Dispose(); invoker.Dispose(); Application.ThreadException -= onError; }
                var exc = Messages.FirstOrDefault(m => m.StartsWith("EXC "));
                if (exc != null) throw new Exception(exc);
            }
        }

        void Tick(object sender, EventArgs e)
        {
            // A visible message box is handled before any step. Its private text field, or else
            // its title, is kept, Yes closes it, and the tick ends so no step acts while a box is
            // up.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    var fld = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(fld?.GetValue(f) as string ?? f.Text);
                    f.DialogResult = DialogResult.Yes;
                    return;
                }
            if (steps.Count > 0 && steps.Peek().Item1())
            {
                var act = steps.Dequeue().Item2;
                // posted, so a modal dialog it opens leaves the timer ticking; Mono keeps a posted call's exception to itself, so it is reported here
                invoker.BeginInvoke(new Action(() => { try { act(); } catch (Exception ex) { onError(this, new System.Threading.ThreadExceptionEventArgs(ex is TargetInvocationException ? ex.InnerException : ex)); } }));
            }
        }

        public static T Get<T>(object o, string field)
        {
            var f = o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)f.GetValue(o);
        }
        /// <summary>Runs a button's Click handler, then closes the dialog with the button's DialogResult as a click would.</summary>
        public static void Click(Form f, string button, string handler)
        {
            // The Visible check leaves a dialog that the handler already closed as it is.
            Call(f, handler);
            var b = Get<Button>(f, button);
            if (b.DialogResult != DialogResult.None && f.Visible) f.DialogResult = b.DialogResult;
        }

        public static void Call(object o, string method)
        {
            // The handler is called with a null sender and EventArgs.Empty, so it must take
            // exactly those two parameters.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }
    }

    static class Data
    {
        /// <summary>The test program's own file (not a shadow copy): the child process starts it.</summary>
        public static string Exe { get { return new Uri(typeof(Data).Assembly.CodeBase).LocalPath; } }
        public static string Dir { get { return Path.GetDirectoryName(Exe); } }
        public static string Saved(string name) { return Path.Combine(Dir, "SavedData", name); }

        public static string Temp(string name)
        {
            // One folder under the system temp path is shared by all tests; nothing here removes
            // its files.
            string d = Path.Combine(Path.GetTempPath(), "galriDorTests");
            Directory.CreateDirectory(d);
            return Path.Combine(d, name);
        }

        /// <summary>A 10 x 8 float DEM in EPSG:3004 with 10 m cells; z = col * 2 + row.</summary>
        public static string Dem(string name = "dem.tif", int cols = 10, int rows = 8)
        {
            string file = Temp(name);
            var r = Raster.CreateRaster(file, null, cols, rows, 1, typeof(float), new string[0]);
            // The affine terms give a left edge at x 2380000 with 10 m columns and a top edge at y
            // 5060080 with -10 m rows, with no rotation. The 8 rows therefore reach down to
            // 5060000 and the 10 columns across to 2380100.
            r.Bounds = new RasterBounds(rows, cols, new double[] { 2380000, 10, 0, 5060080, 0, -10 });
            r.Projection = ProjectionInfo.FromEpsgCode(3004);
            r.NoDataValue = -9999;
            // For example, row 3, column 4 holds 4 * 2 + 3 = 11.
            for (int i = 0; i < rows; i++) for (int j = 0; j < cols; j++) r.Value[i, j] = j * 2 + i;
            r.Save();
            return file;
        }

        public static string Shape(string file, bool polygon)
        {
            var fs = new FeatureSet(polygon ? FeatureType.Polygon : FeatureType.Line);
            fs.Projection = ProjectionInfo.FromEpsgCode(3004);
            fs.DataTable.Columns.Add("NAME", typeof(string));
            // Both shapes lie inside the default DEM's extent. The square spans x 2380010 to
            // 2380050 and y 5060010 to 5060050; the line runs east along y 5060075, then south to
            // 5060005.
            IBasicGeometry g = polygon
                ? (IBasicGeometry)new Polygon(new[] { new Coordinate(2380010, 5060010), new Coordinate(2380050, 5060010), new Coordinate(2380050, 5060050), new Coordinate(2380010, 5060050) })
                : new LineString(new[] { new Coordinate(2380005, 5060075), new Coordinate(2380095, 5060075), new Coordinate(2380095, 5060005) });
            var f = fs.AddFeature(g);
            f.DataRow["NAME"] = "one";
            fs.SaveAs(file, true);
            return file;
        }

        /// <summary>A 4 x 3 RGB GeoTIFF (an image, not a grid).</summary>
        public static string Rgb(string name)
        {
            string file = Temp(name);
            Raster.RegisterGeoTiffTags();
            using (var t = Tiff.Open(file, "w"))
            {
                t.SetField(TiffTag.IMAGEWIDTH, 4); t.SetField(TiffTag.IMAGELENGTH, 3);
                t.SetField(TiffTag.BITSPERSAMPLE, 8); t.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                t.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB); t.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                t.SetField(TiffTag.ROWSPERSTRIP, 3);
                // A pixel scale of 5 x 5 and one tie point mapping pixel (0, 0) to (1000, 2000)
                // make the 4 x 3 pixels cover x 1000 to 1020 and y 2000 down to 1985.
                t.SetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG, 3, new double[] { 5, 5, 0 });
                t.SetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG, 6, new double[] { 0, 0, 0, 1000, 2000, 0 });
                // Each scanline is 12 bytes, 4 pixels of 3 samples, all set to 60 * row: rows 0, 1
                // and 2 hold 0, 60 and 120.
                for (int r = 0; r < 3; r++) t.WriteScanline(Enumerable.Repeat((byte)(60 * r), 12).ToArray(), r);
            }
            return file;
        }

        public static string[] Interop() { return File.ReadAllLines(Saved("interop.set")); }
    }
}
