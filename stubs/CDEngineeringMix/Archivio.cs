// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): objects and groups kept with drawing entities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix
{
    /// <summary>An object of the engine: values by data code (as CDObjectMgd holds them), remembering which codes were set
    /// so it can be written to the drawing and read back.</summary>
    public class OggettoCD : CDObjectMgd
    {
        private SortedSet<int> _codiciImpostati = new SortedSet<int>();

        public OggettoCD(int interfaceType, int istanceType, string descrizioneTipo)
            : base(interfaceType, istanceType, descrizioneTipo)
        {
        }

        /// <summary>The codes that hold a value.</summary>
        public IEnumerable<int> CodiciImpostati => _codiciImpostati;

        public override int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            _codiciImpostati.Add(dato.tipo);
            return base.setDato(dato, ricalcola_tutto);
        }

        /// <summary>A declared text code that holds no value reads "" (as the engine gives it).</summary>
        public override int getDato(int tipo_dato, DatoMgd dato)
        {
            int r = base.getDato(tipo_dato, dato);
            if (r == 0 && dato.stringa == null)
            {
                var a = new ArrayList();
                base.getCodici(a);
                if (a.OfType<DatoMgd>().Any(c => c.intero == tipo_dato && c.tipo == (int)DatoMgd.tipi.STRINGA)) dato.stringa = "";
            }
            return r;
        }

        /// <summary>A declared yes/no code reads "1" or "0" (as the grids' check boxes take it).</summary>
        public override string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
        {
            var a = new ArrayList();
            base.getCodici(a);
            var d = new DatoMgd();
            if (tipo_descrizione != 0 && a.OfType<DatoMgd>().Any(c => c.intero == tipo_dato && c.tipo == (int)DatoMgd.DatoTipo.Boolean) && base.getDato(tipo_dato, d) != 0)
                return d.booleano ? "1" : "0";
            return base.getDescrizioneDato(tipo_dato, tipo_descrizione, decimali);
        }

        public override ICDObjectMgd getCopia()
        {
            var c = (OggettoCD)base.getCopia();
            c._codiciImpostati = new SortedSet<int>(_codiciImpostati);
            return c;
        }

        public override ICDFactory getCDObjectFactory() => new CDEngineeringFactory();
    }

    /// <summary>A group of the engine (a container, code 1400): its members are made by the engine's factory, and it is
    /// described by its name (AltriDati.DESCRIZIONE, 22450) when one is set.</summary>
    public class GruppoCD : CDGroup
    {
        public GruppoCD(string descrizione, int tipoContenuto)
            : base(descrizione, tipoContenuto)
        {
            CDObjectFactory = new CDEngineeringFactory();
        }

        public override string getDescrizioneTipo()
        {
            var d = new DatoMgd();
            return base.getDato((int)AltriDati.DESCRIZIONE, d) != 0 && !string.IsNullOrEmpty(d.stringa) ? d.stringa : base.getDescrizioneTipo();
        }

        public override ICDObjectMgd getCopia()
        {
            var c = new GruppoCD(base.getDescrizioneTipo(), getTipo()) { CDObjectFactory = CDObjectFactory };
            var d = new DatoMgd();
            if (base.getDato((int)AltriDati.DESCRIZIONE, d) != 0) c.setDato(d);
            foreach (IGroupMember m in this) c.addNew(m.getContenuto(), null);
            c.setOrdinato(-1, getSensoOrdinamento());
            return c;
        }
    }

    /// <summary>Writing objects and groups into an entity's extension dictionary, and the ids of the CAD interface.</summary>
    internal static class Archivio
    {
        // Item codes of a stored value (one nested list per data code).
        private const int INTERO = 70, REALE = 40, STRINGA = 1, PUNTO = 10, BOOLEANO = 290;
        // Item codes of a stored group.
        private const int DESCRIZIONE = 3, TIPO = 71, NOME = 1000;

        /// <summary>The codes an object holds: those set on it, else those it declares.</summary>
        public static IEnumerable<int> Codici(ICDObjectMgd o)
        {
            if (o is OggettoCD oc) return oc.CodiciImpostati.ToList();
            var a = new ArrayList();
            o.getCodici(a);
            return a.OfType<DatoMgd>().Select(d => d.intero).ToList();
        }

        public static List<Item> Scrivi(ICDObjectMgd o, IEnumerable<int> codici)
        {
            var items = new List<Item>();
            foreach (int c in codici)
            {
                var d = new DatoMgd(c);
                if (o.getDato(c, d) == 0) continue;
                var v = new List<Item>();
                if (d.intero != 0) v.Add(new Item(INTERO, d.intero));
                if (d.reale != 0) v.Add(new Item(REALE, d.reale));
                if (d.stringa != null) v.Add(new Item(STRINGA, d.stringa));
                if (d.punto != null) v.Add(new Item(PUNTO, new Point3DMgd(d.punto.x, d.punto.y, d.punto.z)));
                if (d.booleano) v.Add(new Item(BOOLEANO, 1));
                items.Add(new Item(c, v));
            }
            return items;
        }

        public static void Leggi(ICDObjectMgd o, IEnumerable<Item> items)
        {
            foreach (Item i in items)
            {
                if (!(i.Value is List<Item> v)) continue;
                var d = new DatoMgd(i.Code);
                foreach (Item x in v)
                {
                    switch (x.Code)
                    {
                        case INTERO: d.intero = Convert.ToInt32(x.Value); break;
                        case REALE: d.reale = Convert.ToDouble(x.Value); break;
                        case STRINGA: d.stringa = x.Value as string; break;
                        case PUNTO: d.punto = Item.CopyValue(x.Value) as Point3DMgd; break;
                        case BOOLEANO: d.booleano = Convert.ToInt32(x.Value) != 0; break;
                    }
                }
                o.setDato(d, (int)Util.NO_RICALCOLA_TUTTO);
            }
        }

        /// <summary>A group as items: its name, the kind of its members, then one nested list per member
        /// (code = the member's instance type).</summary>
        public static List<Item> ScriviGruppo(IGroup g)
        {
            var items = new List<Item> { new Item(DESCRIZIONE, g.getDescrizioneTipo() ?? ""), new Item(TIPO, g.getTipo()) };
            var nome = new DatoMgd();
            if (g.getDato((int)AltriDati.DESCRIZIONE, nome) != 0 && nome.stringa != null) items.Add(new Item(NOME, nome.stringa));
            foreach (IGroupMember m in g)
            {
                ICDObjectMgd c = m.getContenuto();
                items.Add(new Item(TipoMembro(c), Scrivi(c, Codici(c))));
            }
            return items;
        }

        private static int TipoMembro(ICDObjectMgd c) => c.getCDIstanceType() == TIPO || c.getCDIstanceType() == DESCRIZIONE || c.getCDIstanceType() == NOME ? 0 : c.getCDIstanceType();

        public static GruppoCD LeggiGruppo(List<Item> items, int tipoDefault)
        {
            var g = new GruppoCD(items.Get(DESCRIZIONE) as string ?? "", items.Get(TIPO) is object t ? Convert.ToInt32(t) : tipoDefault);
            if (items.Get(NOME) is string n) g.setDato(new DatoMgd((int)AltriDati.DESCRIZIONE) { stringa = n });
            foreach (Item i in items.Where(i => i.Code != DESCRIZIONE && i.Code != TIPO && i.Code != NOME))
            {
                ICDObjectMgd c = CDEngineeringFactory.allocaICDObject(i.Code == 0 ? g.getTipo() : i.Code) ?? new OggettoCD(0, i.Code, "");
                Leggi(c, i.Value as List<Item> ?? new List<Item>());
                g.addRiferimento(c, null);
            }
            return g;
        }

        // ---- the CAD interface's ids and the drawing's entities ----

        public static Entity Entita(IEntityIDMgd id)
        {
            if (id == null || id.IsNull()) return null;
            string h = "";
            id.GetAsciiHandle(ref h);
            return Drawing.Current.GetEntity(h);
        }

        public static IEntityIDMgd Id(Entity e)
        {
            if (e == null) return null;
            CADFactory.GetGeneralUtils().GetCurDb(out IDatabaseMgd db);
            if (e.Type == "LWPOLYLINE" || e.Type == "POLYLINE")
            {
                db.GetEntityID(out IPolylineIDMgd p, e.Handle);
                return p;
            }
            db.GetEntityID(out IEntityIDMgd id, e.Handle);
            return id;
        }

        public static Point3DMgd Copia(Point3DMgd p) => p == null ? null : new Point3DMgd(p.x, p.y, p.z);

        public static Point3DMgd Punto(IPoint3DMgd p) => p as Point3DMgd;
    }
}
