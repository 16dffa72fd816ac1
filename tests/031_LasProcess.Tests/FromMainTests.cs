/*
 * Drives the LasProcess main window FromMain through its private fields and methods by reflection,
 * on LAS files written here in a fixed layout and read back with a small parser. Each test gets a
 * new temporary folder and a shown form; files are added to the list, one is selected, an
 * operation button is clicked and its parameters are set before b_run. Outputs are found by name
 * next to their input, with suffixes such as _filtered, _thinned or _clip, or in a folder named
 * after it for tiles. Other tests check that viewing starts lasview, that -e mode opens a file
 * browser, and that a missing wbt.exe disables the operations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LasProcess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LasProcess.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each one gets its own folder and form and
    /// Dispose removes both.
    /// </summary>
    public class FromMainTests : IDisposable
    {
        // A folder whose name has capital letters: each output is named after its input, path case kept.
        readonly string dir = Path.Combine(Path.GetTempPath(), "Dati_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly FromMain form;

        public FromMainTests()
        {
            Directory.CreateDirectory(dir);
            form = new FromMain();
            form.Show();
            // Lets the form finish loading before any test touches its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Private members are reached by name; a wrong name makes GetField or GetMethod return
        /// null and the call throw.
        /// </summary>
        T Get<T>(string name) { return (T)typeof(FromMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form); }
        void Call(string name, params object[] args) { typeof(FromMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args); }
        string Log => Get<TextBox>("tb_log").Text;

        // LAS 1.2, point format 0: a 10 x 10 grid, 1 m apart, z = x/2, class 2 on even columns and 6 on odd ones.
        string WriteLas(string name, double x0 = 0)
        {
            var pts = new List<double[]>();
            // x0 shifts the grid so two files can sit side by side: x0 = 10 gives x 10..19.
            for (int i = 0; i < 10; i++) for (int j = 0; j < 10; j++) pts.Add(new[] { x0 + i, (double)j, (x0 + i) / 2, i % 2 == 0 ? 2 : 6 });
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // Signature and version 1.2, then zeros up to byte 94.
            w.Write(Encoding.ASCII.GetBytes("LASF")); w.Write(new byte[20]); w.Write((byte)1); w.Write((byte)2); w.Write(new byte[68]);
            // From byte 94: 227 twice, a zero count, point format 0, a 20-byte record length and
            // the point count, which ReadLas takes from bytes 96, 105 and 107.
            w.Write((ushort)227); w.Write(227u); w.Write(0u); w.Write((byte)0); w.Write((ushort)20); w.Write((uint)pts.Count);
            w.Write((uint)pts.Count); w.Write(new byte[16]);
            // Scales of 0.01 at byte 131 and zero offsets at 155: a stored integer times 0.01 is
            // the coordinate.
            foreach (var s in new[] { 0.01, 0.01, 0.01, 0, 0, 0 }) w.Write(s);
            // Max and min for x, y and z; y always spans 0..9. These end at byte 131 + 48 + 48 =
            // 227, where the point records begin.
            foreach (var s in new[] { pts.Max(p => p[0]), pts.Min(p => p[0]), 9, 0, pts.Max(p => p[2]), pts.Min(p => p[2]) }) w.Write(s);
            foreach (var p in pts)
            {
                // Coordinates are stored times 100, so z = 4.5 becomes 450.
                w.Write((int)(p[0] * 100)); w.Write((int)(p[1] * 100)); w.Write((int)(p[2] * 100));
                // 12 bytes of coordinates, then 2, 1, the class at byte 15 and 4 more: 20 bytes
                // per record.
                w.Write((ushort)0); w.Write((byte)9); w.Write((byte)p[3]); w.Write(new byte[4]);
            }
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        // Points of a LAS file: x, y, z, class.
        static List<double[]> ReadLas(string path)
        {
            var b = File.ReadAllBytes(path);
            // Point-data offset, record length and point count, at the places WriteLas puts them.
            int off = BitConverter.ToInt32(b, 96), len = BitConverter.ToUInt16(b, 105), n = BitConverter.ToInt32(b, 107);
            // Coordinate k of point i: the integer at byte 4k of its record, times the scale and
            // plus the offset stored for k.
            Func<int, int, double> c = (i, k) => BitConverter.ToInt32(b, off + i * len + 4 * k) * BitConverter.ToDouble(b, 131 + 8 * k) + BitConverter.ToDouble(b, 155 + 8 * k);
            // The class is the low five bits of byte 15 of each record.
            return Enumerable.Range(0, n).Select(i => new[] { c(i, 0), c(i, 1), c(i, 2), b[off + i * len + 15] & 31 }).ToList();
        }

        void Run(string actionButton, string p1 = null, string p2 = null, string output = null, string method = null)
        {
            // The action button is clicked before the parameters are set, so anything that click
            // puts in the boxes is overwritten by the test's values.
            Get<Button>(actionButton).PerformClick();
            if (p1 != null) Get<TextBox>("tb_param1").Text = p1;
            if (p2 != null) Get<TextBox>("tb_param2").Text = p2;
            if (output != null) Get<TextBox>("tb_output").Text = output;
            if (method != null) Get<ComboBox>("cb_method").SelectedItem = method;
            Get<Button>("b_run").PerformClick();
        }

        void Select(string file)
        {
            var lb = Get<ListBox>("lb_files");
            // Clearing first leaves only the named file selected, even if the list allows several.
            lb.ClearSelected();
            lb.SelectedItem = file;
        }

        [Fact]
        public void AsciiAndLazBecomeListedLasFiles()
        {
            var txt = Path.Combine(dir, "survey.xyz");
            File.WriteAllText(txt, "100.5 200.25 10.75\n101.5 201.25 11.5\n102.5 202.25 12.25\n");
            Get<TextBox>("tb_parse").Text = "xyz";
            // With the pattern xyz each line gives x, y and z in that order; the LAS file is
            // written next to the text file under the same name.
            Call("ImportAscii", txt);
            var las = Path.Combine(dir, "survey.las");
            var pts = ReadLas(las);
            Assert.Equal(3, pts.Count);
            Assert.Equal(201.25, pts[1][1], 2);
            Assert.Equal(12.25, pts[2][2], 2);

            // An uncompressed LAZ container is what the stand-in laszip can unpack.
            var laz = Path.ChangeExtension(WriteLas("cloud.las"), ".laz");
            // WriteLas made cloud.las; renaming it to .laz means AddFiles has to unpack it back to
            // cloud.las.
            File.Move(Path.Combine(dir, "cloud.las"), laz);
            Call("AddFiles", (object)new[] { laz });
            Assert.Equal(100, ReadLas(Path.Combine(dir, "cloud.las")).Count);
            // The converted LAS files are listed, not their inputs, in the order they were added.
            Assert.Equal(new[] { las, Path.Combine(dir, "cloud.las") }, Get<ListBox>("lb_files").Items.Cast<string>());
        }

        [Fact]
        public void JoinFilterThinTileClipAndInfo()
        {
            string a = WriteLas("a.las"), b = WriteLas("b.las", 10);
            // a has x 0..9 and b has x 10..19: 200 points side by side.
            Call("AddFiles", (object)new[] { a, b });

            var joined = Path.Combine(dir, "joined.las");
            Run("b_join", output: joined);
            var all = ReadLas(joined);
            Assert.Equal(200, all.Count);
            Assert.Equal(19, all.Max(p => p[0]), 2);

            Select(joined);
            // Parameter 6 drops class 6, the odd columns, leaving the 100 class 2 points of the
            // even ones.
            Run("b_filter", "6");
            var filtered = ReadLas(Path.Combine(dir, "joined_filtered.las"));
            Assert.Equal(100, filtered.Count);
            Assert.All(filtered, p => Assert.Equal(2, p[3]));

            Select(a);
            // 5 m cells split a's 10 x 10 m grid into four; since z = x/2, the highest point of
            // each cell is the one with the largest x, 4 or 9.
            Run("b_thin", "5", method: "highest");
            var thinned = ReadLas(Path.Combine(dir, "a_thinned.las"));
            Assert.Equal(4, thinned.Count);
            Assert.All(thinned, p => Assert.Contains(p[0], new[] { 4.0, 9.0 }));   // the highest point of each 5 m cell

            Select(joined);
            // 10 x 10 m tiles cut the 20 m wide joined cloud into one row of two columns, 100
            // points each, in a folder named after the input.
            Run("b_tile", "10", "10");
            var tiles = Directory.GetFiles(Path.Combine(dir, "joined"), "*.las").Select(Path.GetFileName).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "joined_row1_col1.las", "joined_row1_col2.las" }, tiles);
            Assert.Equal(100, ReadLas(Path.Combine(dir, "joined", "joined_row1_col2.las")).Count);

            // A square polygon 1.5..5.5 x 1.5..5.5 written as a one-record polygon shapefile.
            var shp = Path.Combine(dir, "area.shp");
            WriteSquareShapefile(shp, 1.5, 1.5, 5.5, 5.5);
            Select(a);
            // For clipping, the output box holds the shapefile path; the square keeps x and y
            // 2..5, 4 x 4 = 16 points.
            Run("b_clip", output: shp);
            var clip = ReadLas(Path.Combine(dir, "a_clip.las"));
            Assert.Equal(16, clip.Count);
            Assert.All(clip, p => Assert.InRange(p[0], 2, 5));

            Run("b_info");
            var html = File.ReadAllText(Path.Combine(dir, "a_summary.html"));
            Assert.Contains("Number of Points: 100", html);
            // a has 50 class 6 points, half of its 100.
            Assert.Contains("<td>6</td><td>50</td>", html);
            Assert.Contains("INFO: " + Path.Combine(dir, "a_summary.html"), Log);
        }

        [Fact]
        public void RasterDemFromPoints()
        {
            var a = WriteLas("dem.las");
            Call("AddFiles", (object)new[] { a });
            // One-metre cells and an empty second parameter; the grid's 0..9 span gives 9 x 9
            // cells.
            Run("b_raster", "1", "");
            Assert.True(File.Exists(Path.Combine(dir, "dem.tif")), Log);
            var tif = File.ReadAllBytes(Path.Combine(dir, "dem.tif"));
            Assert.Equal((byte)'I', tif[0]);
            // Offsets as this TIFF is laid out: an 8-byte header, 9 x 9 four-byte floats, then the
            // directory, whose 2-byte entry count is followed by the first entry with its value 8
            // bytes in.
            Assert.Equal(9, BitConverter.ToInt32(tif, 8 + 9 * 9 * 4 + 2 + 8));   // ImageWidth tag value
            // Cell (row 0, col 3) has its centre at x 3.5: z = x/2.
            Assert.Equal(1.75, BitConverter.ToSingle(tif, 8 + 3 * 4), 3);
        }

        [Fact]
        public void ViewStartsLasviewOnTheListedFiles()
        {
            var a = WriteLas("v.las");
            Call("AddFiles", (object)new[] { a });
            Get<Button>("b_view").PerformClick();
            int pid = 0;
            // Polls up to 50 times every 200 ms, about 10 s, for a process whose command line
            // names lasview.exe and the file.
            for (int t = 0; t < 50 && pid == 0; t++)
            {
                System.Threading.Thread.Sleep(200);
                foreach (var p in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(s => s.All(char.IsDigit)))
                {
                    string cmd;
                    // A process can end between listing /proc and reading its cmdline; such
                    // entries are skipped.
                    try { cmd = File.ReadAllText("/proc/" + p + "/cmdline").Replace('\0', ' '); } catch { continue; }
                    if (cmd.Contains("lasview.exe") && cmd.Contains("-i " + a)) pid = int.Parse(p);
                }
            }
            Assert.NotEqual(0, pid);
            // The viewer is killed so it does not outlive the test.
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }

        [Fact]
        public void ExplorerModeOpensTheFileBrowserOnTheComputer()
        {
            // Main with "-e" second, from the program's folder; the file browser (stand-in) writes what it shows to the log.
            string bin = Path.GetDirectoryName(typeof(FromMain).Assembly.Location), log = Path.Combine(dir, "log.txt"), text;
            // exec makes the shell become mono, so Kill stops the program itself; all of its
            // output goes to log.txt.
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh", "-c 'exec mono LasProcess.exe x -e > \"" + log + "\" 2>&1'") { UseShellExecute = false, WorkingDirectory = bin }))
            {
                text = WindowsProgramsRun.LogUntil(log, "Computer", bin + "/WindowsPrograms.exe explorer ,");
                Assert.False(p.HasExited, text);   // the main window is up
                p.Kill();
            }
            // The log must show the Computer view with the root / under it.
            Assert.Contains("Computer\n  /\n", text);
        }

        [Fact]
        public void MissingToolIsReportedAndDisablesTheOperations()
        {
            var wbt = Path.Combine(Path.GetDirectoryName(typeof(FromMain).Assembly.Location), "wbt.exe");
            // The tool is renamed away and put back in finally, so later tests find it even if
            // this one fails.
            File.Move(wbt, wbt + ".off");
            try
            {
                var f = new FromMain();
                string shown = null;
                var timer = new Timer { Interval = 200 };
                // Closes every form other than the two main windows and keeps its text; the
                // message about the missing tool is expected while f is shown, before the timer
                // stops.
                timer.Tick += (s, e) =>
                {
                    foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                        if (o != f && o != form) { shown = string.Join(" ", o.Controls.Cast<Control>().Select(c => c.Text)) + o.Text; o.Close(); }
                };
                timer.Start();
                f.Show();
                timer.Stop();
                Assert.Contains("LasProcess", shown);
                // Without the tool, b_run stays disabled and the log names the missing file.
                Assert.False(((Button)typeof(FromMain).GetField("b_run", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Enabled);
                Assert.Contains("wbt.exe non trovato!", ((TextBox)typeof(FromMain).GetField("tb_log", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text);
                f.Close();
            }
            finally { File.Move(wbt + ".off", wbt); }
        }

        static void WriteSquareShapefile(string shp, double x0, double y0, double x1, double y1)
        {
            double[] ring = { x0, y0, x0, y1, x1, y1, x1, y0, x0, y0 };
            // 128 bytes in all.
            int content = 4 + 32 + 4 + 4 + 4 + 80;   // type, box, parts, points, part index, 5 points
            // Writes an int with its bytes reversed, big-endian on a little-endian machine; every
            // other value goes through BinaryWriter unchanged.
            Action<BinaryWriter, int> be = (w, v) => { var x = BitConverter.GetBytes(v); Array.Reverse(x); w.Write(x); };
            Action<BinaryWriter, int> header = (w, words) =>
            {
                // A code, five zeros and the length in 16-bit words, all big-endian, then two
                // little-endian ints and the box x0, y0, x1, y1 followed by four zeros.
                be(w, 9994); for (int i = 0; i < 5; i++) be(w, 0); be(w, words); w.Write(1000); w.Write(5);
                foreach (var d in new[] { x0, y0, x1, y1, 0, 0, 0, 0 }) w.Write(d);
            };
            using (var w = new BinaryWriter(File.Create(shp)))
            {
                // Lengths count 16-bit words: 50 for the 100-byte header, 4 for the record header
                // and 64 for the 128 content bytes, 118 in all.
                header(w, 50 + 4 + content / 2);
                // Record 1 with a content length of 64 words, then the shape type again.
                be(w, 1); be(w, content / 2); w.Write(5);
                foreach (var d in new[] { x0, y0, x1, y1 }) w.Write(d);
                // One part of five points starting at point 0; the ring repeats its first corner
                // to close.
                w.Write(1); w.Write(5); w.Write(0);
                foreach (var d in ring) w.Write(d);
            }
            using (var w = new BinaryWriter(File.Create(Path.ChangeExtension(shp, ".shx"))))
            {
                // The index: the same header at 54 words (100 + 8 bytes) and one entry, the record
                // at word 50 (byte 100) with length 64.
                header(w, 54); be(w, 50); be(w, content / 2);
            }
            using (var w = new BinaryWriter(File.Create(Path.ChangeExtension(shp, ".dbf"))))
            {
                // The table header: one record, a 65-byte header (32 plus one 32-byte field
                // descriptor plus 1) and 12-byte records (a flag byte plus the 11-character
                // field).
                w.Write((byte)3); w.Write(new byte[] { 125, 1, 1 }); w.Write(1); w.Write((short)65); w.Write((short)12); w.Write(new byte[20]);
                w.Write(Encoding.ASCII.GetBytes("ID\0\0\0\0\0\0\0\0\0")); w.Write((byte)'N'); w.Write(new byte[4]); w.Write((byte)11); w.Write(new byte[15]);
                // After the field list comes the one record: a blank flag, then the value 1
                // right-aligned in the 11-character ID field.
                w.Write((byte)13); w.Write((byte)' '); w.Write(Encoding.ASCII.GetBytes("          1")); w.Write((byte)26);
            }
        }
    }
}
