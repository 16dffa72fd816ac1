using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Q-SEM through its own Main: the window runs on an STA thread (under Xvfb) and is driven by
// setting the boxes and validating them as the user's tabbing does; the batch runs as a process.
public class RationalTests : IDisposable
{
    static readonly string Home = Path.Combine(Path.GetTempPath(), "qsem-home-" + Process.GetCurrentProcess().Id);

    static RationalTests()
    {
        // The saved a and n (user settings) go to a folder of the test's own.
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
    }

    public void Dispose()
    {
        try { Directory.Delete(Home, true); } catch (Exception) { }
    }

    static Form WaitForm(string name)
    {
        for (int i = 0; i < 300; i++)
        {
            try
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Name == name && x.IsHandleCreated && x.Visible);
                if (f != null) return f;
            }
            catch (InvalidOperationException) { }
            Thread.Sleep(100);
        }
        throw new TimeoutException(name + " did not open");
    }

    // Program.Main with no arguments (Application.Run(new MainForm())); drive, then close the window.
    static void RunWindow(Action<Form> drive)
    {
        MethodInfo main = typeof(Rational.MainForm).Assembly.GetType("Rational.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        Exception err = null;
        Thread t = new Thread(() => { try { main.Invoke(null, new object[] { new string[0] }); } catch (Exception e) { err = e; } });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        Form f = WaitForm("MainForm");
        try { drive(f); }
        finally
        {
            f.Invoke((Action)f.Close);
            Assert.True(t.Join(30000), "Main did not return");
        }
        if (err != null) throw err;
    }

    static T On<T>(Form f, Func<T> a) => (T)f.Invoke(a);
    static void On(Form f, Action a) => f.Invoke(a);
    static Control C(Form f, string name) => f.Controls.Find(name, true)[0];
    static string Text(Form f, string name) => On(f, () => C(f, name).Text);

    // Types into each box in turn and leaves it: its Validating and (unless cancelled) Validated run.
    static bool Type(Form f, params string[] nameValue)
    {
        return On(f, () =>
        {
            bool ok = true;
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                Control c = C(f, nameValue[i]);
                f.ActiveControl = c;
                c.Text = nameValue[i + 1];
                f.ActiveControl = C(f, "buttonSplit");
                ok &= f.ActiveControl != c;
            }
            return ok;
        });
    }

    static readonly string[] Giandotti = { "tb_S", "100", "tb_cd", "0.5", "tb_a", "40", "tb_n", "0.5", "tb_L", "20", "tb_Hm", "400" };

    [Fact]
    public void Giandotti_gives_Tc_Q_and_Qsl()
    {
        RunWindow(f =>
        {
            Assert.Equal(0, On(f, () => ((ComboBox)C(f, "cb_tc")).SelectedIndex));
            Assert.True(Type(f, Giandotti));
            // Tc = (4*sqrt(100) + 1.5*20) / (0.8*sqrt(400)) = 70/16 = 4.375 h
            Assert.Equal("Tc = 4.375 h", Text(f, "l_tc"));
            // Q = 0.5*100*40*4.375^-0.5 / 3.6 = 265.606 ; Qsl = 0.65*0.5*100*40*(0.7*4.375)^-0.5 / 3.6 = 1300/1.75/3.6
            Assert.Equal("Q = 265.606", Text(f, "l_Q"));
            Assert.Equal("Q = 206.349", Text(f, "l_Qsl"));
        });
    }

    [Fact]
    public void Tutte_lists_every_formula_in_ListTcQForm()
    {
        RunWindow(f =>
        {
            Type(f, "tb_S", "4", "tb_cd", "0.5", "tb_a", "40", "tb_n", "0.5");
            On(f, () => ((ComboBox)C(f, "cb_tc")).SelectedIndex = 13);
            Assert.Equal("0.5", Text(f, "tb_L"));
            f.BeginInvoke((Action)(() => ((Button)C(f, "b_info")).PerformClick()));
            Form list = WaitForm("ListTcQForm");
            string[][] rows = On(list, () => ((DataGridView)list.Controls[0]).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray());
            On(list, list.Close);
            Assert.Equal(13, rows.Length);
            // Turazza: Tc = 1.085*sqrt(4)*24 = 52.08 h ; Q = 0.5*4*40*52.08^-0.5/3.6 = 3.079
            Assert.Equal(new[] { "Turazza (Bonifiche)", "52.080", "3.079" }, rows[3]);
            // Pezzoli with the default L = 0.5 km, ia = 0.01: Tc = 0.055*0.5/0.1 = 0.275 h
            Assert.Equal("0.275", rows[4][1]);
            Assert.Equal("SETRA (Assainessement Routier)", rows[12][0]);
        });
    }

    [Fact]
    public void Tutte_uses_the_cover_picked_for_Giandotti2_and_Kirpich()
    {
        RunWindow(f =>
        {
            Type(f, "tb_S", "4", "tb_cd", "0.5", "tb_a", "40", "tb_n", "0.5");
            On(f, () => ((ComboBox)C(f, "cb_tc")).SelectedIndex = 13);
            On(f, () => ((ComboBox)C(f, "cb_M")).SelectedIndex = 1);
            f.BeginInvoke((Action)(() => ((Button)C(f, "b_info")).PerformClick()));
            Form list = WaitForm("ListTcQForm");
            string[][] rows = On(list, () => ((DataGridView)list.Controls[0]).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray());
            On(list, list.Close);
            // The dialog's modal loop ends before the window closes.
            while (On(f, () => list.Modal)) Thread.Sleep(50);
            // Erbe, SemiImp: Tc = (2/(0.25*1.27) + 1.5*0.5)/(0.8*sqrt(100)) = 0.881 h
            Assert.Equal("0.881", rows[1][1]);
            // Erbe: Tc = 0.000325*(500/sqrt(0.01))^0.77*1.5 = 0.344 h
            Assert.Equal("0.344", rows[5][1]);
        });
    }

    [Fact]
    public void Crupedix_transition_and_its_messages()
    {
        RunWindow(f =>
        {
            On(f, () => ((Button)C(f, "buttonSplit")).PerformClick());
            Assert.Equal("^", Text(f, "buttonSplit"));
            // Mediterranean zone, S below 10 kmq.
            Type(f, "tb_S", "5", "tb_p10", "80", "tb_a", "");
            Assert.Equal("Usare il metodo razionale", Text(f, "l_Qcx"));
            // In the 10-50 band with no rational Q yet.
            Type(f, "tb_S", "32", "tb_p10", "80");
            Assert.Equal("Calcola prima Q(razionale)", Text(f, "l_Qcx"));
            // Rational Q (Giandotti) for S = 32, then the blend: alfa = (50-32)/40 = 0.45,
            // Q100 = 2 * 1*(80/80)^2 * 32^0.8 = 32, Qcx = 0.45*98.024 + 0.55*32 = 61.711
            Type(f, "tb_cd", "0.5", "tb_a", "40", "tb_n", "0.5", "tb_L", "20", "tb_Hm", "400", "tb_p10", "80");
            Assert.Equal("Q = 98.024", Text(f, "l_Q"));
            Assert.Equal("Q = 61.711", Text(f, "l_Qcx"));
            // Above 50 kmq: Q100 = 2 * 64^0.8 = 55.715
            Type(f, "tb_S", "64", "tb_p10", "80");
            Assert.Equal("Q = 55.715", Text(f, "l_Qcx"));
        });
    }

    [Fact]
    public void Empty_or_non_numeric_field()
    {
        RunWindow(f =>
        {
            Assert.True(Type(f, Giandotti));
            Assert.Equal("Q = 265.606", Text(f, "l_Q"));
            // Non-numeric: Validating cancels, nothing is recomputed.
            Assert.False(Type(f, "tb_S", "abc"));
            Assert.Equal("Q = 265.606", Text(f, "l_Q"));
            // Empty: accepted, and Tc/Q cannot be computed.
            Assert.True(Type(f, "tb_S", ""));
            Assert.Equal("Q = -", Text(f, "l_Q"));
            Assert.Equal("Q = -", Text(f, "l_Qsl"));
        });
    }

    [Fact]
    public void Help_writes_and_removes_the_pdfs()
    {
        string dir = Path.Combine(Home, "help");
        Directory.CreateDirectory(dir);
        string oldDir = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(dir);
        try
        {
            RunWindow(f =>
            {
                On(f, () => ((Button)C(f, "b_info")).PerformClick());
                On(f, () => ((Button)C(f, "help_setra")).PerformClick());
                foreach (string pdf in new[] { "Tc.pdf", "Help_SETRA.pdf" })
                    Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(dir, pdf)));
            });
            Assert.False(File.Exists(Path.Combine(dir, "Tc.pdf")));
            Assert.False(File.Exists(Path.Combine(dir, "Help_SETRA.pdf")));
        }
        finally
        {
            Directory.SetCurrentDirectory(oldDir);
        }
    }

    [Fact]
    public void Batch_writes_TcQResults_beside_the_program()
    {
        // The program in <root>\bin, as installed; it writes <root>\Temp\TcQResults.txt.
        string root = Path.Combine(Home, "batch");
        Directory.CreateDirectory(Path.Combine(root, "bin"));
        Directory.CreateDirectory(Path.Combine(root, "Temp"));
        string exe = Path.Combine(root, "bin", "Rational.exe");
        File.Copy(typeof(Rational.MainForm).Assembly.Location, exe, true);
        // S[m2] L[m] ia[%] im[%] zmax zmin Cd a n ks CN copertura permeabilita coperturaKirpich
        ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" 2500000 1200 3 2 500 100 0.5 40 0.5 15 70 0 0 0")
        { UseShellExecute = false };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process p = Process.Start(psi))
        {
            Assert.True(p.WaitForExit(60000));
            Assert.Equal(0, p.ExitCode);
        }
        string[] lines = File.ReadAllLines(Path.Combine(root, "Temp", "TcQResults.txt"));
        Assert.Equal(12, lines.Length);
        // Giandotti, S = 2.5 kmq, L = 1.2 km, Hm = 500-100 = 400 m:
        // Tc = (4*sqrt(2.5) + 1.8)/16 = 0.50778 h ; Q = 0.5*2.5*40*Tc^-0.5/3.6 = 19.491
        Assert.Equal("Giandotti (S: 170-70000 kmq);0.50778;19.491", lines[0]);
        Assert.StartsWith("Maryland (Drenaggio stradale);", lines[11]);
        Assert.DoesNotContain(lines, l => l.Contains("NaN"));
    }
}
