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
    /// with the alignment (extension dictionary CD-SEZAUT3D). Perform3DSezAut builds, for every interval given, the
    /// model along the axis: at every step (1 m at most) the points of the interval's central section and of its edge
    /// elements are placed across the axis (x to the right) at the elevation of its profile (the axis' own without one)
    /// plus their own, then the slopes in force there (groups 1520 left, 1519 right: from a chainage on, cut and fill
    /// slopes and berms) run from the outermost point to the ground (the 3D faces on the slope layers); each point's run
    /// along the axis becomes a 3D polyline, as the axis itself ("ASSE"), tagged CD-C_SEZAUTPOL3D+internal name
    /// (internal name, style, start, end, point name). A section block (CD-T...) is the drawing's block of that name,
    /// else the drawing file given (its path, the one listed by AggiornaListaBlocchi, or Section_templates in the suite's
    /// folder): its points are the vertices of its polylines, x and y from its base point. An edge element hangs on the
    /// outermost point of the central section on its side, drawn with x outwards (mirrored on the left). The problems
    /// met are written to LASTSEZAUTERRORS.TXT in the suite's folder. The dynamic update flag is the drawing's setting
    /// CD-SEZAUT3D (named dictionary, code 70).</summary>
    public class SezAut3D : OggettoCD, ISezAut3DMgd
    {
        public const string APP_POL3D = "CD-C_SEZAUTPOL3D";
        private const string DIZ = "CD-SEZAUT3D", DIZ_BLOCCHI = "CD-SEZAUT3D-BLOCCHI", DIZ_LAYER = "CD-SEZAUT3D-LAYER";

        private Tracciato.Tracciato _tracciato;
        private string _cdPath = "";
        private readonly List<(string Stile, double ProgI, double ProgF, string EmSx, string PathEmSx, string Sc, string PathSc, string EmDx, string PathEmDx)> _intervalli =
            new List<(string, double, double, string, string, string, string, string, string)>();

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
            _intervalli.Add((stile ?? "", Math.Min(progI, progF), Math.Max(progI, progF), emSx, pathEmSx, sc, pathSc, emDx, pathEmDx));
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
            var intervalli = _intervalli.Count > 0 ? _intervalli.ToList()
                : new List<(string, double, double, string, string, string, string, string, string)> { ("", pi.reale, pf.reale, "", "", "", "", "", "") };
            IProfilo profilo = Profilo(errori);
            var blocchi = new Dictionary<string, List<Point3DMgd>>(StringComparer.OrdinalIgnoreCase);
            var scarpate = new[] { Scarpate(1520), Scarpate(1519) };
            List<Point3DMgd[]> terreno = Terreno();
            int disegnate = 0;
            foreach (var (stile, da, a, emSx, pathEmSx, sc, pathSc, emDx, pathEmDx) in intervalli)
            {
                List<Point3DMgd> centrale = Blocco(blocchi, sc, pathSc, errori), bordoSx = Blocco(blocchi, emSx, pathEmSx, errori), bordoDx = Blocco(blocchi, emDx, pathEmDx, errori);
                // The runs of the points along the axis, by point name, in order across.
                var linee = new Dictionary<string, List<Vertex>>();
                int passi = Math.Max(1, (int)Math.Ceiling(a - da));
                for (int i = 0; i <= passi; i++)
                {
                    double prog = da + (a - da) * i / passi;
                    var p = new Point3DMgd();
                    if (_tracciato.getDatiAProg(prog, p, out double dir, null, out double an) == 0) continue;
                    var q = new DatoMgd();
                    if (profilo != null && profilo.getDato(prog, q) != 0) p.z = q.reale;
                    double rx = Math.Cos(dir - Math.PI / 2), ry = Math.Sin(dir - Math.PI / 2);
                    var punti = new List<(string Nome, double X, double Y)> { ("ASSE", 0, 0) };
                    punti.AddRange(centrale.Select((c, k) => ("SC" + (k + 1), c.x, c.y)));
                    for (int lato = 0; lato < 2; lato++)
                    {
                        int verso = lato == 0 ? -1 : 1;
                        string sigla = lato == 0 ? "SX" : "DX";
                        var (x0, y0) = Esterno(punti, verso);
                        punti.AddRange((lato == 0 ? bordoSx : bordoDx).Select((c, k) => ("EM" + sigla + (k + 1), x0 + verso * c.x, y0 + c.y)));
                        (x0, y0) = Esterno(punti, verso);
                        double[] scarpata = scarpate[lato].LastOrDefault(c => c.Key <= prog + 1e-9).Value;
                        if (scarpata == null) continue;
                        List<Point3DMgd> piede = Scarpata(scarpata, p.x + x0 * rx, p.y + x0 * ry, p.z + y0, verso * rx, verso * ry, terreno);
                        if (piede == null) errori.Add("Scarpata " + sigla + ": nessun terreno da raggiungere");
                        // The berms' points by their order, the slope's end on the ground by the side alone.
                        else punti.AddRange(piede.Select((c, k) => ("SCARP" + sigla + (k + 1 < piede.Count ? (k + 1).ToString(CultureInfo.InvariantCulture) : ""), x0 + verso * c.x, y0 + c.y)));
                    }
                    foreach (var (nome, x, y) in punti)
                    {
                        if (!linee.TryGetValue(nome, out List<Vertex> v)) linee[nome] = v = new List<Vertex>();
                        v.Add(new Vertex(new Point3DMgd(p.x + x * rx, p.y + x * ry, p.z + y)));
                    }
                }
                if (linee.Count == 0 || linee["ASSE"].Count < 2)
                {
                    errori.Add(string.Format(CultureInfo.InvariantCulture, "Intervallo {0:F3}-{1:F3} fuori dal tracciato", da, a));
                    continue;
                }
                foreach (var kv in linee.Where(l => l.Value.Count > 1))
                {
                    var e = new Entity("POLYLINE") { Vertices = kv.Value };
                    e.Data.Set(70, 8);
                    e.Layer = "CD-SEZAUT3D";
                    db.Add(e);
                    e.SetXData(app, new List<Item> { new Item(1000, _tracciato.NomeInterno), new Item(1000, stile), new Item(1040, da), new Item(1040, a), new Item(1000, kv.Key) });
                }
                disegnate++;
            }
            try
            {
                File.WriteAllLines(Path.Combine(_cdPath, "LASTSEZAUTERRORS.TXT"), errori.Distinct());
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                Session.Log(ex.Message);
            }
            return disegnate > 0 ? 1 : 0;
        }

        /// <summary>The outermost point on a side (-1 left, 1 right): its offset and elevation.</summary>
        private static (double, double) Esterno(List<(string Nome, double X, double Y)> punti, int verso)
        {
            var p = punti.OrderBy(c => -verso * c.X).First();
            return (p.X, p.Y);
        }

        /// <summary>The slopes of a group (1520 left, 1519 right): from each member's chainage on, its values 0-10 (booleans 1).</summary>
        private List<KeyValuePair<double, double[]>> Scarpate(int gruppo)
        {
            var l = new List<KeyValuePair<double, double[]>>();
            foreach (Quatania.CDFoundationMix.Group.IGroupMember m in _tracciato.getGroup(gruppo))
            {
                var v = new double[11];
                for (int i = 0; i < v.Length; i++)
                {
                    var d = new DatoMgd();
                    m.getDato(i, d);
                    v[i] = i == 2 || i == 7 ? (d.booleano ? 1 : 0) : d.reale;
                }
                l.Add(new KeyValuePair<double, double[]>(v[0], v));
            }
            return l.OrderBy(c => c.Key).ToList();
        }

        /// <summary>The ground: the triangles of the 3D faces on the slope layers (on any layer while none is chosen).</summary>
        private List<Point3DMgd[]> Terreno()
        {
            List<string> layer = (_tracciato.Entita.Dictionaries.TryGetValue(DIZ_LAYER, out List<Item> l) ? l : new List<Item>()).Select(i => i.Value as string).ToList();
            var t = new List<Point3DMgd[]>();
            foreach (Entity e in _tracciato.Entita.Drawing.Entities.Where(e => e.Type == "3DFACE" && (layer.Count == 0 || layer.Contains(e.Layer, StringComparer.OrdinalIgnoreCase))))
            {
                var v = new[] { 10, 11, 12, 13 }.Select(c => e.Data.Get(c) as Point3DMgd).ToArray();
                if (v[0] == null || v[1] == null || v[2] == null) continue;
                t.Add(new[] { v[0], v[1], v[2] });
                if (v[3] != null && (v[3].x != v[2].x || v[3].y != v[2].y)) t.Add(new[] { v[0], v[2], v[3] });
            }
            return t;
        }

        /// <summary>The ground's elevation at a point in plan; null off the ground.</summary>
        private static double? Quota(List<Point3DMgd[]> terreno, double x, double y)
        {
            foreach (Point3DMgd[] t in terreno)
            {
                double d = (t[1].y - t[2].y) * (t[0].x - t[2].x) + (t[2].x - t[1].x) * (t[0].y - t[2].y);
                if (Math.Abs(d) < 1e-12) continue;
                double a = ((t[1].y - t[2].y) * (x - t[2].x) + (t[2].x - t[1].x) * (y - t[2].y)) / d;
                double b = ((t[2].y - t[0].y) * (x - t[2].x) + (t[0].x - t[2].x) * (y - t[2].y)) / d;
                if (a >= -1e-9 && b >= -1e-9 && a + b <= 1 + 1e-9) return a * t[0].z + b * t[1].z + (1 - a - b) * t[2].z;
            }
            return null;
        }

        /// <summary>The slope from the point (x, y, z) outwards (ux, uy) to the ground: above the ground it falls at the fill
        /// slope (values 6 [%]; with berms 7, a berm 8 wide every 9 of height, falling 10 [%] outwards), below it rises at the
        /// cut slope (1; berms 2, 3, 4, 5). Its points (outward distance, rise) after the start, the last on the ground; null
        /// when the ground is not under the start or not met within 100 m.</summary>
        private static List<Point3DMgd> Scarpata(double[] v, double x, double y, double z, double ux, double uy, List<Point3DMgd[]> terreno)
        {
            double? suolo = Quota(terreno, x, y);
            if (suolo == null) return null;
            int k = z >= suolo ? 6 : 1, su = z >= suolo ? -1 : 1;
            if (v[k] <= 0) return null;
            var punti = new List<Point3DMgd>();
            double t = 0, dz = 0;
            while (t < 100)
            {
                bool banca = v[k + 1] != 0 && v[k + 3] > 0;
                double h = banca ? v[k + 3] : 100;
                // The slope, then the berm: each walked in steps of 0.5 m until it meets the ground.
                foreach (var (t1, dz1) in new[] { (t + h / (v[k] / 100), dz + su * h), (t + h / (v[k] / 100) + (banca ? v[k + 2] : 0), dz + su * h - (banca ? v[k + 2] * v[k + 4] / 100 : 0)) })
                {
                    int passi = Math.Max(1, (int)Math.Ceiling((t1 - t) / 0.5));
                    // fa, fb: the height above the ground at ta, tb.
                    double ta = t, za = dz, fa = z + dz - (Quota(terreno, x + t * ux, y + t * uy) ?? suolo.Value);
                    for (int i = 1; i <= passi; i++)
                    {
                        double tb = t + (t1 - t) * i / passi, zb = dz + (dz1 - dz) * i / passi;
                        double? g = Quota(terreno, x + tb * ux, y + tb * uy);
                        if (g == null) return null;
                        double fb = z + zb - g.Value;
                        if (su * fb >= 0)
                        {
                            double f = Math.Abs(fb - fa) < 1e-12 ? 1 : fa / (fa - fb);
                            punti.Add(new Point3DMgd(ta + (tb - ta) * f, za + (zb - za) * f, 0));
                            return punti;
                        }
                        (ta, za, fa) = (tb, zb, fb);
                    }
                    if (t1 > t) punti.Add(new Point3DMgd(t1, dz1, 0));
                    (t, dz) = (t1, dz1);
                }
            }
            return null;
        }

        /// <summary>The points of a section block (none for no name; a problem when it is nowhere to be found).</summary>
        private List<Point3DMgd> Blocco(Dictionary<string, List<Point3DMgd>> letti, string nome, string percorso, List<string> errori)
        {
            if (string.IsNullOrEmpty(nome)) return new List<Point3DMgd>();
            if (letti.TryGetValue(nome, out List<Point3DMgd> punti)) return punti;
            letti[nome] = punti = new List<Point3DMgd>();
            Drawing db = _tracciato.Entita.Drawing;
            IEnumerable<Entity> entita = null;
            Point3DMgd origine = null;
            TableRecord b = db.GetRecord(Drawing.BlockTable, nome);
            if (b != null)
            {
                entita = b.Entities;
                origine = b.Data.Get(10) as Point3DMgd;
            }
            else
            {
                List<Item> l = _tracciato.Entita.Dictionaries.TryGetValue(DIZ_BLOCCHI, out List<Item> elenco) ? elenco : new List<Item>();
                int k = l.FindIndex(i => i.Code == 1000 && string.Equals(i.Value as string, nome, StringComparison.OrdinalIgnoreCase));
                string file = new[] { percorso, k >= 0 && k + 1 < l.Count ? l[k + 1].Value as string : null, _cdPath + "Section_templates\\" + nome + ".dwg" }
                    .FirstOrDefault(f => !string.IsNullOrEmpty(f) && File.Exists(f));
                try
                {
                    Drawing src = file == null ? null : Drawing.Load(file);
                    entita = src?.Entities;
                    origine = src?.GetVar("INSBASE") as Point3DMgd;
                }
                catch (Exception ex) when (ex is FormatException || ex is IOException || ex is IndexOutOfRangeException)
                {
                    errori.Add("Blocco " + nome + " illeggibile: " + ex.Message);
                    return punti;
                }
            }
            if (entita == null)
            {
                errori.Add("Blocco " + nome + " non trovato");
                return punti;
            }
            origine = origine ?? new Point3DMgd();
            foreach (Entity e in entita.Where(e => e.Type == "LWPOLYLINE" || e.Type == "POLYLINE"))
                punti.AddRange(e.Vertices.Select(v => new Point3DMgd(v.Point.x - origine.x, v.Point.y - origine.y, 0)));
            return punti;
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
