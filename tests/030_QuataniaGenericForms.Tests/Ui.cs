using System;
using System.Threading;
using System.Windows.Forms;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

// Mono's WinForms talks to X11 from one thread at a time: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a test's window work on its own STA thread, failing after a time limit instead of hanging.</summary>
static class Ui
{
    public static void Run(Action action, int seconds = 60)
    {
        Exception error = null;
        var t = new Thread(() =>
        {
            try { action(); }
            catch (Exception e) { error = e; }
        });
        t.IsBackground = true;
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        if (!t.Join(seconds * 1000))
            throw new TimeoutException("the window work did not finish");
        if (error != null)
            throw new Exception(error.Message, error);
    }

    /// <summary>Lets the window handle what was posted to it (BeginInvoke reloads, painting).</summary>
    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    public const int NOME = 101, LUNGHEZZA = 102, PEZZI = 103;

    /// <summary>A design object with a name, a length and a count, as 012 declares them.</summary>
    public static CDObjectMgd Oggetto(string nome, double lunghezza, int pezzi)
    {
        var o = new CDObjectMgd(5000, 1505, "tratto");
        o.addCodice(NOME, "Nome", DatoMgd.tipi.STRINGA);
        o.addCodice(LUNGHEZZA, "Lunghezza", DatoMgd.tipi.REALE);
        o.addCodice(PEZZI, "Pezzi", DatoMgd.tipi.INTERO);
        o.setDato(new DatoMgd(NOME) { stringa = nome });
        o.setDato(new DatoMgd(LUNGHEZZA) { reale = lunghezza });
        o.setDato(new DatoMgd(PEZZI) { intero = pezzi });
        return o;
    }

    /// <summary>A group (012's table of records) holding two objects.</summary>
    public static CDGroup Tabella()
    {
        var g = new CDGroup("Tratti", 1505);
        g.addRiferimento(Oggetto("A", 10, 1), null);
        g.addRiferimento(Oggetto("B", 20, 2), null);
        return g;
    }

    public static Form Finestra(Control c)
    {
        var f = new Form { Width = 600, Height = 400, StartPosition = FormStartPosition.Manual };
        c.Dock = DockStyle.Fill;
        f.Controls.Add(c);
        f.Show();
        Pump();
        return f;
    }
}
