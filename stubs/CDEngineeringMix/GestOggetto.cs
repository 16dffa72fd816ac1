// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): title blocks of profiles and sections.
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.GestOggetto
{
    /// <summary>The object that frames a view of an alignment: the title block ("cartiglio") of a longitudinal profile
    /// or of a cross section, or the alignment itself for the plan.</summary>
    public interface IGestioneOggettoMgd : ICDObjectMgd
    {
        int caricaDaId(IEntityIDMgd id);
        string getNome();
        Point3DMgd getOrigine();
        double getProgressivaIniziale();
        double getProgressivaFinale();
        ITracciato getTracciatoAssociato();
        IGroup GetGruppoICPolilinee();
        int Attiva();
        int AttivaWCS();
    }

    /// <summary>Makes title-block objects, to be loaded with caricaDaId.</summary>
    public class IGestioneOggettoFactoryMgd
    {
        private IGestioneOggettoFactoryMgd()
        {
        }

        public static IGestioneOggettoFactoryMgd getFactory(int tipo) => new IGestioneOggettoFactoryMgd();

        public object getGestioneOggetto(int tipo) => new Cartiglio();
    }

    /// <summary>A title block of the stand-in engine: a block reference CD-CARTIGLIO (a section's: CD-SEZIONE, as the suite
    /// picks it by CD-SE*) (layer CD-RR for a profile, CD-SE for a section; attributes OBJ1 = alignment name, OBJ2 = object name) whose extension dictionary CD-CARTIGLIO holds the
    /// alignment's internal name, the origin, the scales, the chainage range and the reference elevation. A drawing point
    /// (x, y) of the block stands for chainage progIni + (x - origin.x) / scaleX (a section: side offset (x - origin.x) /
    /// scaleX) and elevation quotaRif + (y - origin.y) / scaleY. Loaded from an alignment it frames the plan.</summary>
    public class Cartiglio : OggettoCD, IGestioneOggettoMgd
    {
        public const int PIANTA = 0, PROFILO = 1, SEZIONE = 2;
        public const string BLOCCO = "CD-CARTIGLIO", BLOCCO_SEZIONE = "CD-SEZIONE";
        internal const string DIZ = "CD-CARTIGLIO";
        /// <summary>Application data that ties a polyline to its title block (1000 = the block's handle): profile, section.</summary>
        public const string APP_PROFILO = "CD-CIVIL_DESIGN-CD-POLRR", APP_SEZIONE = "CD-CIVIL_DESIGN-CD-POLSE";

        // Data codes of a title block.
        internal const int TIPO = 22452, NOME = 22471, TRACCIATO = 22403, ORIGINE = 22159, SCALA_X = 22178, SCALA_Y = 22179,
            PROG_INI = 22153, PROG_FIN = 22154, QUOTA_RIF = 22182;

        private Entity _ent;

        public Cartiglio()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICGESTIONEOGGETTO, (int)ICDObjectMgd.CdInterfaceTypes.OT_ICGESTIONEOGGETTO, "Cartiglio")
        {
        }

        internal Entity Entita => _ent;

        /// <summary>Draws the title block of a profile (tipo 1) or of a section (tipo 2) of the alignment and returns it loaded.</summary>
        public static IGestioneOggettoMgd Crea(ITracciato tracciato, int tipo, string nome, Point3DMgd origine, double scalaX, double scalaY,
            double progIniziale, double progFinale, double quotaRiferimento)
        {
            var t = (Tracciato.Tracciato)tracciato;
            Drawing db = t.Entita.Drawing;
            var e = new Entity("INSERT");
            e.Data.Set(2, tipo == SEZIONE ? BLOCCO_SEZIONE : BLOCCO);
            e.Data.Set(10, Archivio.Copia(origine));
            e.Layer = tipo == SEZIONE ? "CD-SE" : "CD-RR";
            db.Add(e);
            e.AddAttribute("OBJ1", t.Nome);
            e.AddAttribute("OBJ2", nome ?? "");
            var c = new Cartiglio { _ent = e };
            c.setDato(new DatoMgd(TIPO) { intero = tipo });
            c.setDato(new DatoMgd(NOME) { stringa = nome ?? "" });
            c.setDato(new DatoMgd(TRACCIATO) { stringa = t.NomeInterno });
            c.setDato(new DatoMgd(ORIGINE) { punto = Archivio.Copia(origine) });
            c.setDato(new DatoMgd(SCALA_X) { reale = scalaX });
            c.setDato(new DatoMgd(SCALA_Y) { reale = scalaY });
            c.setDato(new DatoMgd(PROG_INI) { reale = progIniziale });
            c.setDato(new DatoMgd(PROG_FIN) { reale = progFinale });
            c.setDato(new DatoMgd(QUOTA_RIF) { reale = quotaRiferimento });
            e.Dictionaries[DIZ] = Archivio.Scrivi(c, c.CodiciImpostati);
            return c;
        }

        /// <summary>The title block of this kind for the alignment (internal name), with this name when one is given.</summary>
        internal static Entity Trova(Drawing db, int tipo, string nomeInterno, string nome)
        {
            foreach (Entity e in db.Entities)
            {
                if (!e.Dictionaries.TryGetValue(DIZ, out List<Item> d)) continue;
                var c = new Cartiglio();
                Archivio.Leggi(c, d);
                if (c.Intero(TIPO) == tipo && c.Stringa(TRACCIATO) == nomeInterno && (nome == null || c.Stringa(NOME) == nome)) return e;
            }
            return null;
        }

        public int caricaDaId(IEntityIDMgd id) => Carica(Archivio.Entita(id));

        internal int Carica(Entity e)
        {
            if (e == null) return 0;
            if (e.Dictionaries.TryGetValue(DIZ, out List<Item> d))
            {
                _ent = e;
                Archivio.Leggi(this, d);
                return 1;
            }
            var t = new Tracciato.Tracciato();
            if (t.Carica(e) == 0) return 0;
            // The plan of an alignment: origin 0,0,0, scale 1, its chainage range.
            _ent = e;
            setDato(new DatoMgd(TIPO) { intero = PIANTA });
            setDato(new DatoMgd(NOME) { stringa = t.Nome });
            setDato(new DatoMgd(TRACCIATO) { stringa = t.NomeInterno });
            setDato(new DatoMgd(ORIGINE) { punto = new Point3DMgd() });
            setDato(new DatoMgd(SCALA_X) { reale = 1 });
            setDato(new DatoMgd(SCALA_Y) { reale = 1 });
            setDato(new DatoMgd(PROG_INI) { reale = Reale(t, PROG_INI) });
            setDato(new DatoMgd(PROG_FIN) { reale = Reale(t, PROG_FIN) });
            return 1;
        }

        private static double Reale(ICDObjectMgd o, int code)
        {
            var d = new DatoMgd();
            o.getDato(code, d);
            return d.reale;
        }

        internal double Reale(int code) => Reale(this, code);

        internal int Intero(int code)
        {
            var d = new DatoMgd();
            getDato(code, d);
            return d.intero;
        }

        internal string Stringa(int code)
        {
            var d = new DatoMgd();
            return getDato(code, d) != 0 ? d.stringa ?? "" : "";
        }

        internal double ScalaX => Reale(SCALA_X) is double s && s != 0 ? s : 1;

        internal double ScalaY => Reale(SCALA_Y) is double s && s != 0 ? s : 1;

        public override bool isValido() => _ent != null && !_ent.Erased;

        /// <summary>A value set on a loaded title block is kept with it in the drawing.</summary>
        public override int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            int r = base.setDato(dato, ricalcola_tutto);
            if (_ent != null && _ent.Dictionaries.ContainsKey(DIZ)) _ent.Dictionaries[DIZ] = Archivio.Scrivi(this, CodiciImpostati);
            return r;
        }

        public string getNome() => Stringa(NOME);

        public Point3DMgd getOrigine()
        {
            var d = new DatoMgd();
            getDato(ORIGINE, d);
            return d.punto ?? new Point3DMgd();
        }

        public double getProgressivaIniziale() => Reale(PROG_INI);

        public double getProgressivaFinale() => Reale(PROG_FIN);

        /// <summary>The alignment the title block belongs to; null when it is not in the drawing.</summary>
        public ITracciato getTracciatoAssociato()
        {
            if (_ent == null) return null;
            string nome = Stringa(TRACCIATO);
            foreach (Entity e in _ent.Drawing.Entities)
            {
                if (!Tracciato.Tracciato.IsTracciato(e)) continue;
                var t = new Tracciato.Tracciato();
                if (t.Carica(e) > 0 && t.NomeInterno == nome) return t;
            }
            return null;
        }

        /// <summary>The polylines drawn in the title block (tied to it by the CD-POLRR or CD-POLSE application data).</summary>
        public IGroup GetGruppoICPolilinee()
        {
            var g = new GruppoCD("Polilinee", (int)ICDObjectMgd.CdIstanceTypes.IS_CPOLILINEA);
            if (_ent == null) return g;
            foreach (Entity e in _ent.Drawing.Entities)
            {
                List<Item> x = e.GetXData(APP_PROFILO) ?? e.GetXData(APP_SEZIONE);
                if (x == null || !string.Equals(x.Get(1000) as string, _ent.Handle, StringComparison.OrdinalIgnoreCase)) continue;
                var p = new Polilinea();
                if (p.Carica(e) > 0) g.addRiferimento(p, null);
            }
            return g;
        }

        /// <summary>Makes the title block the active environment (profile or section) and puts the user coordinate
        /// system's origin at its origin.</summary>
        public int Attiva()
        {
            if (!isValido()) return 0;
            int tipo = Intero(TIPO);
            Session.Ambiente = tipo == SEZIONE ? (int)CDAmbienti.CDAMBIENTE_SE : tipo == PROFILO ? (int)CDAmbienti.CDAMBIENTE_RR : (int)CDAmbienti.CDAMBIENTE_PX;
            Session.OggettoAttivo = _ent.Handle;
            _ent.Drawing.SetVar("UCSORG", Archivio.Copia(getOrigine()));
            return 1;
        }

        /// <summary>Makes the plan the active environment, in the world coordinate system.</summary>
        public int AttivaWCS()
        {
            if (!isValido()) return 0;
            Session.Ambiente = (int)CDAmbienti.CDAMBIENTE_PX;
            Session.OggettoAttivo = _ent.Handle;
            _ent.Drawing.SetVar("UCSORG", new Point3DMgd());
            return 1;
        }
    }
}
