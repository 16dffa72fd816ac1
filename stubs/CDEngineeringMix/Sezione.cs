// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): plan sections of an alignment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CadDrawing;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Sezione
{
    /// <summary>Data codes of a section.</summary>
    public enum CDObjectDataKeyMgd
    {
        DATA_SECTION_NAME = 22471,
        DATA_SECTION_PROG = 22150,
    }

    /// <summary>A cross section of an alignment at a chainage.</summary>
    public interface ISezioneMgd : ICDObjectMgd
    {
        int GetMatrix3DSezTr(out double[,] matrice);
    }

    /// <summary>The plan sections of an alignment (ITracciato.caricaSezioniPlanimetriche fills them).</summary>
    public interface ISezioniMgd : ICDObjectMgd
    {
        int Inizializza(int tipo);
        IGroup getSezioniGroup();
    }

    /// <summary>A typical section (its use is as a type only).</summary>
    public interface ISezioneTipo : ICDObjectMgd
    {
    }

    /// <summary>A block of a typical section (its use is as a type only).</summary>
    public interface ISezioneTipoBlocco : ICDObjectMgd
    {
    }

    /// <summary>A plan section of the stand-in engine: a line across the axis tagged CD-C_SEZIONEPLAN (1000 alignment's
    /// internal name, 1000 section name, 1040 chainage) and CD-CIVIL_DESIGN-CD-PD (1070 200, alignment name, internal
    /// name, section name, 1040 chainage). Its data: 22471 name, 22150 chainage.</summary>
    public class Sezione : OggettoCD, ISezioneMgd
    {
        public const string APP = "CD-C_SEZIONEPLAN";
        private Tracciato.Tracciato _tracciato;

        public Sezione()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICSEZIONE, (int)ICDObjectMgd.CdIstanceTypes.IS_CSEZIONE, "Sezione")
        {
        }

        /// <summary>Draws a plan section of the alignment: a line square to the axis at the chainage, semiLarghezza either side.</summary>
        public static ISezioneMgd CreaSezionePlanimetrica(ITracciato tracciato, string nome, double prog, double semiLarghezza)
        {
            var t = (Tracciato.Tracciato)tracciato;
            var p = new Point3DMgd();
            if (t.getDatiAProg(prog, p, out double dir, null, out double an) == 0) return null;
            var e = new Entity("LINE");
            e.Data.Set(10, new Point3DMgd(p.x - semiLarghezza * Math.Cos(an), p.y - semiLarghezza * Math.Sin(an), 0));
            e.Data.Set(11, new Point3DMgd(p.x + semiLarghezza * Math.Cos(an), p.y + semiLarghezza * Math.Sin(an), 0));
            e.Layer = "CD-PX-SEZIONI";
            t.Entita.Drawing.Add(e);
            e.SetXData(APP, new List<Item> { new Item(1000, t.NomeInterno), new Item(1000, nome ?? ""), new Item(1040, prog) });
            // The suite's section record (200), by which its palette finds the section's line.
            e.SetXData(Tracciato.Tracciato.APP, new List<Item> { new Item(1070, 200), new Item(1000, t.Nome), new Item(1000, t.NomeInterno), new Item(1000, nome ?? ""), new Item(1040, prog) });
            return Da(t, nome, prog);
        }

        internal static Sezione Da(Tracciato.Tracciato t, string nome, double prog)
        {
            var s = new Sezione { _tracciato = t };
            s.setDato(new DatoMgd((int)CDObjectDataKeyMgd.DATA_SECTION_NAME) { stringa = nome ?? "" });
            s.setDato(new DatoMgd((int)CDObjectDataKeyMgd.DATA_SECTION_PROG) { reale = prog });
            return s;
        }

        /// <summary>The matrix (4x4) that takes a point of the section's drawing, relative to its title block's origin
        /// (x: side offset, y: elevation), to its place in space: x along the axis' right normal at the section's chainage,
        /// y up; the section title block's scales and reference elevation apply (1, 1, 0 without a title block).</summary>
        public int GetMatrix3DSezTr(out double[,] matrice)
        {
            matrice = null;
            if (_tracciato == null) return 0;
            var dn = new DatoMgd();
            var dp = new DatoMgd();
            getDato((int)CDObjectDataKeyMgd.DATA_SECTION_NAME, dn);
            getDato((int)CDObjectDataKeyMgd.DATA_SECTION_PROG, dp);
            var p = new Point3DMgd();
            if (_tracciato.getDatiAProg(dp.reale, p, out double dir, null, out double an) == 0) return 0;
            double sx = 1, sy = 1, q = 0;
            Entity ce = Cartiglio.Trova(_tracciato.Entita.Drawing, Cartiglio.SEZIONE, _tracciato.NomeInterno, dn.stringa);
            var c = new Cartiglio();
            if (ce != null && c.Carica(ce) > 0)
            {
                sx = c.ScalaX;
                sy = c.ScalaY;
                q = c.Reale(Cartiglio.QUOTA_RIF);
            }
            double rx = Math.Cos(dir - Math.PI / 2), ry = Math.Sin(dir - Math.PI / 2);
            matrice = new double[,]
            {
                { rx / sx, 0, Math.Cos(dir), p.x },
                { ry / sx, 0, Math.Sin(dir), p.y },
                { 0, 1 / sy, 0, q },
                { 0, 0, 0, 1 },
            };
            return 1;
        }
    }

    /// <summary>The plan sections object of the stand-in engine: a group of Sezione ordered by chainage.</summary>
    public class Sezioni : OggettoCD, ISezioniMgd
    {
        private readonly GruppoCD _gruppo = new GruppoCD("Sezioni", (int)ICDObjectMgd.CdIstanceTypes.IS_CSEZIONE);
        private int _tipo;

        public Sezioni()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICSEZIONI, (int)ICDObjectMgd.CdIstanceTypes.IS_CSEZIONI, "Sezioni")
        {
        }

        public int Inizializza(int tipo)
        {
            _tipo = tipo;
            foreach (IGroupMember m in _gruppo.Cast<IGroupMember>().ToList()) _gruppo.Remove(m);
            return 1;
        }

        public IGroup getSezioniGroup() => _gruppo;

        internal void Carica(Tracciato.Tracciato t)
        {
            Inizializza(_tipo);
            var trovate = new List<Sezione>();
            foreach (Entity e in t.Entita.Drawing.Entities)
            {
                List<Item> x = e.GetXData(Sezione.APP);
                if (x == null || (x.Get(1000) as string) != t.NomeInterno) continue;
                trovate.Add(Sezione.Da(t, x.Get(1000, 1) as string, x.Get(1040) is object p ? Convert.ToDouble(p, CultureInfo.InvariantCulture) : 0));
            }
            foreach (Sezione s in trovate.OrderBy(s => { var d = new DatoMgd(); s.getDato((int)CDObjectDataKeyMgd.DATA_SECTION_PROG, d); return d.reale; }))
                _gruppo.addRiferimento(s, null);
        }
    }
}
