// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): polylines as engine objects.
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDGeometryMix
{
    /// <summary>A polyline of the drawing as an engine object: its vertices as a group, and its geometry by distance
    /// along it (progressiva).</summary>
    public interface IPolilinea : ICDObjectMgd
    {
        IGroup getVertexGroup();
        int GetEntityId(ref IEntityIDMgd id);
        int XYdaProgsuPoli(double prog, Point3DMgd punto, ref ValueType direzione);
        int DistPtPoly(Point3DMgd punto, ref ValueType distanza, Point3DMgd piede, ref ValueType prog, int in3D);
        int DistPtPoly(Point3DMgd punto, ref double distanza, Point3DMgd piede, ref double prog);
        int InterSegPolilinea(CADDatoArrayMgd punti, Point3DMgd p1, Point3DMgd p2);
    }

    /// <summary>What CDSelector.SelICDObject accepts.</summary>
    public enum CdSelCaratteristiche
    {
        /// <summary>Lightweight (2D) polylines.</summary>
        scl_LWP = 1,
    }

    /// <summary>Picks engine objects in the drawing.</summary>
    public static class CDSelector
    {
        /// <summary>Asks the user to pick a polyline (scl_LWP: a lightweight one) and gives it as an engine object; returns
        /// the entity, null when the pick is cancelled or ends empty. punto receives the picked point.</summary>
        public static IEntityIDMgd SelICDObject(int filtro, string messaggio, Point3DMgd punto, out ICDObjectMgd oggetto, IGestioneOggettoMgd cartiglio)
        {
            oggetto = null;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            while (eu.SelEntity(messaggio, out IEntityIDMgd id, out Point3DMgd p) > 0 && id != null)
            {
                Entity e = Archivio.Entita(id);
                if (e != null && (e.Type == "LWPOLYLINE" || (filtro != (int)CdSelCaratteristiche.scl_LWP && e.Type == "POLYLINE")))
                {
                    var pl = new Polilinea();
                    pl.Carica(e);
                    oggetto = pl;
                    if (punto != null && p != null) { punto.x = p.x; punto.y = p.y; punto.z = p.z; }
                    return Archivio.Id(e);
                }
                Session.Log("L'entita' selezionata non e' una polilinea.");
            }
            return null;
        }
    }

    /// <summary>The polyline object of the stand-in engine. Data: 22155 length (CDPOLILINEA.COMPRISO), 22461 layer,
    /// 22472 graphical type (10021 2D light, 10022 2D, 10023 3D). Its vertex group: 22167 point, 22171 bulge,
    /// 22150 distance from the start, 22470 the polyline's handle (stringa) and the vertex's start width (reale).</summary>
    public class Polilinea : OggettoCD, IPolilinea
    {
        private Entity _ent;
        private Asse _asse;

        public Polilinea()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICPOLILINEA, (int)ICDObjectMgd.CdIstanceTypes.IS_CPOLILINEA, "Polilinea")
        {
        }

        internal int Carica(Entity e)
        {
            if (e == null || !(e.Type == "LWPOLYLINE" || e.Type == "POLYLINE") || e.Vertices.Count == 0) return 0;
            _ent = e;
            _asse = new Asse(e.Vertices, e.Data.Get(70) is object f && (Convert.ToInt32(f) & 1) != 0);
            return 1;
        }

        private bool Is3D => _ent != null && _ent.Type == "POLYLINE" && _ent.Data.Get(70) is object f && (Convert.ToInt32(f) & 8) != 0;

        public override bool isValido() => _ent != null && !_ent.Erased;

        public override int getDato(int tipo_dato, DatoMgd datoMgd)
        {
            if (!isValido()) return base.getDato(tipo_dato, datoMgd);
            switch (tipo_dato)
            {
                case (int)CDPOLILINEA.COMPRISO: datoMgd.reale = _asse.Lunghezza; break;
                case (int)CDAttributo.POLILINEA_LAYER: datoMgd.stringa = _ent.Layer; break;
                case (int)CDAttributo.POLILINEA_TIPO: datoMgd.intero = _ent.Type == "LWPOLYLINE" ? 10021 : Is3D ? 10023 : 10022; break;
                default: return base.getDato(tipo_dato, datoMgd);
            }
            datoMgd.tipo = tipo_dato;
            return (int)DatoMgd.RES.VALIDAZIONE_OK;
        }

        public int GetEntityId(ref IEntityIDMgd id)
        {
            id = Archivio.Id(_ent);
            return id != null ? 1 : 0;
        }

        public IGroup getVertexGroup()
        {
            var g = new GruppoCD("Vertici", (int)ICDObjectMgd.CdIstanceTypes.IS_CVERTEX);
            if (!isValido()) return g;
            for (int i = 0; i < _ent.Vertices.Count; i++)
            {
                Vertex v = _ent.Vertices[i];
                var o = new OggettoCD((int)ICDObjectMgd.CdInterfaceTypes.OT_ICVERTEX, (int)ICDObjectMgd.CdIstanceTypes.IS_CVERTEX, "Vertice");
                o.setDato(new DatoMgd((int)Geometria.PUNTO) { punto = Archivio.Copia(v.Point) });
                o.setDato(new DatoMgd((int)Geometria.BULGE) { reale = v.Bulge });
                o.setDato(new DatoMgd((int)Geometria.PROGRESSIVA) { reale = _asse.InizioVertice(i) });
                o.setDato(new DatoMgd((int)CDPUNTOPOLII.NOMEPOLIINT) { stringa = _ent.Handle, reale = v.StartWidth });
                g.addRiferimento(o, null);
            }
            return g;
        }

        /// <summary>The point at a distance from the start and the direction there (radians); 0 beyond the ends.</summary>
        public int XYdaProgsuPoli(double prog, Point3DMgd punto, ref ValueType direzione)
        {
            if (!isValido()) return 0;
            Point3DMgd p = _asse.PuntoA(prog, out double dir);
            if (punto != null) { punto.x = p.x; punto.y = p.y; punto.z = p.z; }
            direzione = dir;
            return prog < -1e-9 || prog > _asse.Lunghezza + 1e-9 ? 0 : 1;
        }

        /// <summary>The nearest point of the polyline in plan, with the polyline's level there (the callers' points lie at
        /// level 0, in3D or not): the distance to it, the point and its distance from the start.</summary>
        public int DistPtPoly(Point3DMgd punto, ref ValueType distanza, Point3DMgd piede, ref ValueType prog, int in3D)
        {
            if (!isValido() || punto == null || !_asse.Proietta(punto, false, out double s, out Point3DMgd f, out double d, out _)) return 0;
            distanza = d;
            prog = s;
            if (piede != null) { piede.x = f.x; piede.y = f.y; piede.z = f.z; }
            return 1;
        }

        public int DistPtPoly(Point3DMgd punto, ref double distanza, Point3DMgd piede, ref double prog)
        {
            ValueType d = distanza, s = prog;
            int r = DistPtPoly(punto, ref d, piede, ref s, 0);
            distanza = (double)d;
            prog = (double)s;
            return r;
        }

        /// <summary>The points where the segment p1-p2 crosses the polyline in plan (z from the polyline), from p1 on;
        /// returns their number.</summary>
        public int InterSegPolilinea(CADDatoArrayMgd punti, Point3DMgd p1, Point3DMgd p2)
        {
            if (!isValido()) return 0;
            List<Point3DMgd> x = _asse.Intersezioni(p1, p2);
            for (int i = 0; i < x.Count; i++) punti.Add(i, x[i]);
            return x.Count;
        }
    }
}
