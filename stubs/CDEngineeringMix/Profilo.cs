// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): longitudinal profiles.
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Profilo
{
    /// <summary>A longitudinal profile: a polyline drawn in a profile title block.</summary>
    public interface IProfilo : ICDObjectMgd
    {
        int caricaDaId(IEntityIDMgd id);
        int seleziona(out IEntityIDMgd id, string messaggio);
        IGestioneOggettoMgd getCartiglio();
        int getDato(double prog, DatoMgd dato);
        string getLayer();
    }

    /// <summary>Profile kinds (033).</summary>
    public enum IProfiloTipoMgd
    {
        DIZ_UNITA_IMPIEGO = 3100,
        DIZ_GALLERIA_PROG = 3101,
    }

    /// <summary>Makes profile objects, to be loaded with caricaDaId or seleziona.</summary>
    public class IProfiloFactoryMgd
    {
        private IProfiloFactoryMgd()
        {
        }

        public static IProfiloFactoryMgd getFactory(int tipo) => new IProfiloFactoryMgd();

        public IProfilo getProfilo(int tipo) => new Profilo();
    }

    /// <summary>The profile object of the stand-in engine: a polyline tied to a title block by the CD-CIVIL_DESIGN-CD-POLRR
    /// application data (1000 = the title block's handle). Its elevation at a chainage is read off the polyline through
    /// the title block's origin, scales and reference elevation.</summary>
    public class Profilo : OggettoCD, IProfilo
    {
        private Entity _ent;
        private Cartiglio _cartiglio;

        public Profilo()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_CPROFILO, (int)ICDObjectMgd.CdIstanceTypes.IS_CPROFILO, "Profilo")
        {
        }

        /// <summary>Draws the profile through (chainage, elevation) points (x, y of each) in the title block and returns it loaded.</summary>
        public static IProfilo Disegna(IGestioneOggettoMgd cartiglio, IList<Point3DMgd> progQuote)
        {
            var c = (Cartiglio)cartiglio;
            Point3DMgd o = c.getOrigine();
            double pi = c.getProgressivaIniziale(), q = c.Reale(Cartiglio.QUOTA_RIF);
            var e = new Entity("LWPOLYLINE");
            e.Vertices = progQuote.Select(p => new Vertex(new Point3DMgd(o.x + (p.x - pi) * c.ScalaX, o.y + (p.y - q) * c.ScalaY, 0))).ToList();
            e.Layer = c.Entita.Layer;
            c.Entita.Drawing.Add(e);
            e.SetXData(Cartiglio.APP_PROFILO, new List<Item> { new Item(1000, c.Entita.Handle) });
            var prof = new Profilo();
            prof.Carica(e);
            return prof;
        }

        /// <summary>Loads the profile from an entity drawn in a title block; 0 when the entity belongs to none.</summary>
        public int caricaDaId(IEntityIDMgd id) => Carica(Archivio.Entita(id));

        internal int Carica(Entity e)
        {
            List<Item> x = e?.GetXData(Cartiglio.APP_PROFILO) ?? e?.GetXData(Cartiglio.APP_SEZIONE);
            Entity blocco = x == null ? null : e.Drawing.GetEntity(x.Get(1000) as string);
            var c = new Cartiglio();
            if (blocco == null || c.Carica(blocco) == 0) return 0;
            _ent = e;
            _cartiglio = c;
            return 1;
        }

        public override bool isValido() => _ent != null && !_ent.Erased;

        /// <summary>Asks the user to pick a profile polyline; id is null when the pick is cancelled.</summary>
        public int seleziona(out IEntityIDMgd id, string messaggio)
        {
            id = null;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            while (eu.SelEntity(messaggio, out IEntityIDMgd scelto, out Point3DMgd p) > 0 && scelto != null)
            {
                Entity e = Archivio.Entita(scelto);
                if (e?.GetXData(Cartiglio.APP_PROFILO) != null)
                {
                    id = scelto;
                    return 1;
                }
                Session.Log("L'entita' selezionata non e' un profilo.");
            }
            return 0;
        }

        public IGestioneOggettoMgd getCartiglio() => _cartiglio;

        public string getLayer() => _ent?.Layer ?? "";

        /// <summary>The profile at a chainage: reale = its elevation there, punto = (chainage, elevation, 0), intero = the
        /// polyline's vertex count; 0 when the chainage is outside the profile.</summary>
        public int getDato(double prog, DatoMgd dato)
        {
            if (!isValido()) return 0;
            Point3DMgd o = _cartiglio.getOrigine();
            double x = o.x + (prog - _cartiglio.getProgressivaIniziale()) * _cartiglio.ScalaX;
            var asse = new Asse(_ent.Vertices);
            double ymin = _ent.Vertices.Min(v => v.Point.y) - 1, ymax = _ent.Vertices.Max(v => v.Point.y) + 1;
            List<Point3DMgd> punti = asse.Intersezioni(new Point3DMgd(x, ymin, 0), new Point3DMgd(x, ymax, 0));
            if (punti.Count == 0) return 0;
            double quota = _cartiglio.Reale(Cartiglio.QUOTA_RIF) + (punti[0].y - o.y) / _cartiglio.ScalaY;
            dato.reale = quota;
            dato.punto = new Point3DMgd(prog, quota, 0);
            dato.intero = _ent.Vertices.Count;
            return (int)DatoMgd.RES.VALIDAZIONE_OK;
        }
    }
}
