/*
 * Checks a record object built by the local factory and a group of such records. Add inserts a
 * record through addNew and then sets its real, and Progs reads that real from each member in
 * enumeration order. Each asserted list is therefore the group's order at that point, after
 * inserts, moves, sorting and removal.
 */
using System.Collections;
using System.Collections.Generic;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Xunit;

public class GroupTests
{
    const int PROG = 22150, NOME = 22400;

    class Factory : ICDFactory
    {
        public ICDObjectMgd AllocaICDObject(int tipo)
        {
            var o = new CDObjectMgd(5000, tipo, "punto");
            o.addCodice(PROG, "Progressiva", DatoMgd.tipi.REALE);
            o.addCodice(NOME, "Nome", DatoMgd.tipi.STRINGA);
            return o;
        }
    }

    /// <summary>
    /// A null before lets the group place the record itself. The separate setDato raises its own
    /// changed event, so every add in the event list is followed by a changed for PROG.
    /// </summary>
    static IDatiRecord Add(IGroup g, double prog, IDatiRecord before = null)
    {
        IDatiRecord r = g.addNew(before);
        r.setDato(new DatoMgd(PROG) { reale = prog });
        return r;
    }

    static List<double> Progs(IGroup g)
    {
        var l = new List<double>();
        foreach (IGroupMember m in g)
        {
            var d = new DatoMgd();
            m.getDato(PROG, d);
            l.Add(d.reale);
        }
        return l;
    }

    [Fact]
    public void ValuesAreFoundByCodeAndDescribedByTheirKind()
    {
        ICDObjectMgd o = new Factory().AllocaICDObject(1505);
        var d = new DatoMgd();
        // Before any value is set, getDato returns 0; after a set, its result carries the
        // VALIDAZIONE_OK bit.
        Assert.Equal(0, o.getDato(PROG, d));
        Assert.Equal((int)IDatiRecord.SetDato.Correct, o.setDato(new DatoMgd(PROG) { reale = 12.5 }));
        Assert.Equal(1, o.getDato(PROG, d) & (int)DatoMgd.RES.VALIDAZIONE_OK);
        Assert.Equal(12.5, d.reale);
        // DISPLAY formats the real with three decimals in the current culture, while mode 0 gives
        // the code's name.
        Assert.Equal(12.5.ToString("F3"), o.getDescrizioneDato(PROG, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY));
        Assert.Equal("Progressiva", o.getDescrizioneDato(PROG, 0));
        var codici = new ArrayList();
        IParametri p;
        // The codes come back in the order the factory added them, each as the intero of a
        // DatoMgd.
        Assert.Equal(1, o.getCodici(codici, out p, 0));
        Assert.Equal(new[] { PROG, NOME }, new[] { ((DatoMgd)codici[0]).intero, ((DatoMgd)codici[1]).intero });
    }

    [Fact]
    public void GroupKeepsOrderAndRaisesRecordEvents()
    {
        IGroup g = new CDGroup("Rotazioni", 1500) { CDObjectFactory = new Factory() };
        var events = new List<string>();
        g.RecordAdded += (s, e) => events.Add("added");
        g.RecordChanged += (s, e) => events.Add("changed " + e.Dato?.tipo);
        g.RecordRemoved += (s, e) => events.Add("removed");

        IDatiRecord a = Add(g, 30);
        IDatiRecord b = Add(g, 10, a);
        Assert.Equal(new List<double> { 10, 30 }, Progs(g));
        Assert.Same(a, ((IGroupMember)b).getNext());
        Assert.Null(((IGroupMember)a).getNext());

        b.moveAfter(a);
        Assert.Equal(new List<double> { 30, 10 }, Progs(g));

        g.setOrdinato(PROG, ORDINAMENTO.UP);
        Add(g, 20);
        Assert.Equal(new List<double> { 10, 20, 30 }, Progs(g));
        a.setDato(new DatoMgd(PROG) { reale = 5 });
        Assert.Equal(new List<double> { 5, 10, 20 }, Progs(g));
        // With -1 the order still follows PROG, now descending.
        g.setOrdinato(-1, ORDINAMENTO.DOWN);
        Assert.Equal(new List<double> { 20, 10, 5 }, Progs(g));

        Assert.Equal(1, g.Remove(b));
        Assert.Equal(0, g.Remove(b));
        var n = new DatoMgd();
        g.getDato((int)Dato.NUMERO_ELEMENTI_GRUPPO, n);
        Assert.Equal(2, n.intero);
        // Trace: add 30, add 10, the move (a changed event with no Dato, hence the bare text), add
        // 20, a set to 5, then one removal; sorting raises nothing.
        Assert.Equal(new[] { "added", "changed " + PROG, "added", "changed " + PROG, "changed ", "added", "changed " + PROG, "changed " + PROG, "removed" }, events);
    }
}
