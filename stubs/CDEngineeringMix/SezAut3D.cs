// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): the 3D automatic section.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.SezAut3D
{
    /// <summary>The 3D comparison object (its use is as a type only).</summary>
    public interface IConfronto3DMgd : ICDObjectMgd
    {
    }

    /// <summary>The 3D model of an alignment built from its section styles along chainage intervals.</summary>
    public interface ISezAut3DMgd : ICDObjectMgd
    {
        int GetDynamicUpdateFlag();
        int Inizializza(ITracciato tracciato, string cdPath);
        int AggiungiStileScriviSAU(string stile, double progI, double progF, string emSx, string pathEmSx, string sc, string pathSc, string emDx, string pathEmDx);
        int Perform3DSezAut();
        int AggiornaListaBlocchi(string dwgPath);
        bool ExistBlockName(string nome);
        int GetListaLayerScarpate(CADDatoArrayMgd lista);
        int SetListaLayerScarpate(CADDatoArrayMgd lista);
    }

    /// <summary>The 3D automatic section of the stand-in engine. Its settings (codes 1 search distance, 7 edge flag,
    /// 18 project flag, 19-22 superelevation blocks and values), its list of section blocks and of slope layers are kept
    /// with the alignment (extension dictionary CD-SEZAUT3D). Perform3DSezAut draws, for every interval given, the
    /// alignment's axis as a 3D polyline with the elevations of its profile (0 without one), tagged
    /// CD-C_SEZAUTPOL3D+internal name (internal name, style, start, end, point name "ASSE"), and writes the problems
    /// met to LASTSEZAUTERRORS.TXT in the suite's folder. The dynamic update flag is the drawing's setting CD-SEZAUT3D
    /// (named dictionary, code 70).</summary>
    public class SezAut3D : OggettoCD, ISezAut3DMgd
    {
        public const string APP_POL3D = "CD-C_SEZAUTPOL3D";
        private const string DIZ = "CD-SEZAUT3D", DIZ_BLOCCHI = "CD-SEZAUT3D-BLOCCHI", DIZ_LAYER = "CD-SEZAUT3D-LAYER";

        private Tracciato.Tracciato _tracciato;
        private string _cdPath = "";
        private readonly List<(string Stile, double ProgI, double ProgF)> _intervalli = new List<(string, double, double)>();

        public SezAut3D()
            : base((int)ICDObjectMgd.CdInterfaceTypes.OT_IC3DSEZAUT, (int)ICDObjectMgd.CdIstanceTypes.IS_C3DSEZAUT, "Sezione automatica 3D")
        {
        }

        public int GetDynamicUpdateFlag() =>
            Drawing.Current.Dictionaries.TryGetValue(DIZ, out List<Item> d) && d.Get(70) is object f ? Convert.ToInt32(f) : 0;

        public int Inizializza(ITracciato tracciato, string cdPath)
        {
            _tracciato = tracciato as Tracciato.Tracciato;
            _cdPath = cdPath ?? "";
            _intervalli.Clear();
            if (_tracciato?.Entita == null) return 0;
            if (_tracciato.Entita.Dictionaries.TryGetValue(DIZ, out List<Item> dati)) Archivio.Leggi(this, dati);
            return 1;
        }

        public override int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            int r = base.setDato(dato, ricalcola_tutto);
            if (_tracciato?.Entita != null) _tracciato.Entita.Dictionaries[DIZ] = Archivio.Scrivi(this, CodiciImpostati);
            return r;
        }

        public int AggiungiStileScriviSAU(string stile, double progI, double progF, string emSx, string pathEmSx, string sc, string pathSc, string emDx, string pathEmDx)
        {
            if (_tracciato == null) return 0;
            _intervalli.Add((stile ?? "", Math.Min(progI, progF), Math.Max(progI, progF)));
            return 1;
        }

        public int Perform3DSezAut()
        {
            if (_tracciato?.Entita == null) return 0;
            Drawing db = _tracciato.Entita.Drawing;
            string app = APP_POL3D + _tracciato.NomeInterno;
            foreach (Entity e in db.Entities.Where(e => e.GetXData(app) != null).ToList()) db.Erase(e);
            var errori = new List<string>();
            var pi = new DatoMgd();
            var pf = new DatoMgd();
            _tracciato.getDato((int)Geometria.PROGRESSIVA_INIZIALE, pi);
            _tracciato.getDato((int)Geometria.PROGRESSIVA_FINALE, pf);
            var intervalli = _intervalli.Count > 0 ? _intervalli.ToList() : new List<(string, double, double)> { ("", pi.reale, pf.reale) };
            IProfilo profilo = Profilo(errori);
            int disegnate = 0;
            foreach (var (stile, da, a) in intervalli)
            {
                var vertici = new List<Vertex>();
                int passi = Math.Max(1, (int)Math.Ceiling(a - da));
                for (int i = 0; i <= passi; i++)
                {
                    double prog = da + (a - da) * i / passi;
                    var p = new Point3DMgd();
                    if (_tracciato.getDatiAProg(prog, p, out double dir, null, out double an) == 0) continue;
                    var q = new DatoMgd();
                    if (profilo != null && profilo.getDato(prog, q) != 0) p.z = q.reale;
                    vertici.Add(new Vertex(p));
                }
                if (vertici.Count < 2)
                {
                    errori.Add(string.Format(CultureInfo.InvariantCulture, "Intervallo {0:F3}-{1:F3} fuori dal tracciato", da, a));
                    continue;
                }
                var e = new Entity("POLYLINE") { Vertices = vertici };
                e.Data.Set(70, 8);
                e.Layer = "CD-SEZAUT3D";
                db.Add(e);
                e.SetXData(app, new List<Item> { new Item(1000, _tracciato.NomeInterno), new Item(1000, stile), new Item(1040, da), new Item(1040, a), new Item(1000, "ASSE") });
                disegnate++;
            }
            try
            {
                File.WriteAllLines(Path.Combine(_cdPath, "LASTSEZAUTERRORS.TXT"), errori);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                Session.Log(ex.Message);
            }
            return disegnate > 0 ? 1 : 0;
        }

        private IProfilo Profilo(List<string> errori)
        {
            IGestioneOggettoMgd c = _tracciato.getCartiglioProfilo();
            if (c.isValido())
            {
                foreach (Quatania.CDFoundationMix.Group.IGroupMember m in c.GetGruppoICPolilinee())
                {
                    var pol = (Quatania.CDGeometryMix.IPolilinea)m.getContenuto();
                    IEntityIDMgd id = null;
                    pol.GetEntityId(ref id);
                    var prof = new Profilo.Profilo();
                    if (Archivio.Entita(id)?.GetXData(Cartiglio.APP_PROFILO) != null && prof.caricaDaId(id) > 0) return prof;
                }
            }
            errori.Add("Profilo di progetto assente: quote 0");
            return null;
        }

        private List<Item> Lista(string chiave)
        {
            if (_tracciato?.Entita == null) return new List<Item>();
            if (!_tracciato.Entita.Dictionaries.TryGetValue(chiave, out List<Item> l)) _tracciato.Entita.Dictionaries[chiave] = l = new List<Item>();
            return l;
        }

        /// <summary>Adds the section block of a drawing file (its name without extension): 0 when the file is missing,
        /// -1 when the block is already listed, 1 when added.</summary>
        public int AggiornaListaBlocchi(string dwgPath)
        {
            if (string.IsNullOrEmpty(dwgPath) || !File.Exists(dwgPath) || _tracciato == null) return 0;
            string nome = Path.GetFileNameWithoutExtension(dwgPath.Replace('\\', '/'));
            List<Item> l = Lista(DIZ_BLOCCHI);
            if (l.Any(i => string.Equals(i.Value as string, nome, StringComparison.OrdinalIgnoreCase))) return -1;
            l.Add(new Item(1000, nome));
            l.Add(new Item(1001, dwgPath));
            return 1;
        }

        public bool ExistBlockName(string nome) =>
            Lista(DIZ_BLOCCHI).Any(i => i.Code == 1000 && string.Equals(i.Value as string, nome, StringComparison.OrdinalIgnoreCase));

        /// <summary>The slope layers: one entry per layer of the drawing, an array [layer name, 1 to extend / 0 not].</summary>
        public int GetListaLayerScarpate(CADDatoArrayMgd lista)
        {
            if (_tracciato?.Entita == null) return 0;
            List<Item> scelti = Lista(DIZ_LAYER);
            foreach (TableRecord r in _tracciato.Entita.Drawing.Records(Drawing.LayerTable))
            {
                var voce = new CADDatoArrayMgd();
                voce.Add(1000, r.Name);
                voce.Add(1070, scelti.Any(i => string.Equals(i.Value as string, r.Name, StringComparison.OrdinalIgnoreCase)) ? 1 : 0);
                lista.Add(lista.GetCount(), voce);
            }
            return lista.GetCount();
        }

        public int SetListaLayerScarpate(CADDatoArrayMgd lista)
        {
            if (_tracciato?.Entita == null) return 0;
            List<Item> scelti = Lista(DIZ_LAYER);
            scelti.Clear();
            for (int i = 0; i < lista.GetCount(); i++)
            {
                CADDatoArrayMgd voce = lista[i].GetArray();
                if (voce != null && voce.GetCount() > 1 && voce[1].GetIntero() != 0) scelti.Add(new Item(1000, voce[0].GetStringa()));
            }
            return 1;
        }
    }
}
