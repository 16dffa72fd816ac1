using SharpKml.Base;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.cdrilievo
{
    /// <summary>
    /// queste classi mi servono per sopperire alla mancanza di GetAttribute per i punti del DB
    /// il problema è individuare se un punto è una stazione o un punto di lettura
    /// e individuare la stazione padre di quel punto
    /// </summary>
    public class KMLPunto
    {
        /// <summary>
        /// Set when the point is a station. Stations get the triangle style and anchor the
        /// observation lines of the survey diagram.
        /// </summary>
        public bool IsStazione { get; set; } = false;
        /// <summary>
        /// Marks a reference point. A name starting with "PF" has the same effect even when this
        /// flag is false.
        /// </summary>
        public bool IsPuntoNoto { get; set; } = false;
        public Point3DMgd wgs84 { get; set; } = new Point3DMgd();
        public string Nome { get; set; } = "";
        public string Codice { get; set; } = "";
        public string Note { get; set; } = "";

        /// <summary>
        /// Name of the station that measured this point. ExportKML looks it up by exact match
        /// against Nome; if no point has that name, no observation line is drawn.
        /// </summary>
        public string StGpsParent { get; set; } = "";
        public KMLPunto()
        {
        }
        /// <summary>
        /// Plain field copy with no validation. Null strings are stored as given, and a null Nome
        /// would make the StartsWith checks in ExportKML throw.
        /// </summary>
        public KMLPunto(Point3DMgd pos, string _nome, string _cod, string _note, bool _isStazione, string _stgps, bool _isPnoto)
        {
            wgs84 = pos;
            Nome = _nome;
            Codice = _cod;
            Note = _note;
            IsStazione = _isStazione;
            StGpsParent = _stgps;
            IsPuntoNoto = _isPnoto;

        }
    }
    /// <summary>
    /// A named chain of vertices given by point names, resolved against KMLUtility.Punti at export
    /// time.
    /// </summary>
    public class KMLLinea
    {
        public enum CONT_COLOR
        {
            ROSSO,
            NERO,
            VERDE
        }
        public string Nome { get; set; } = "";
        public string Descrizione { get; set; } = "";

        /// <summary>
        /// Point names, in drawing order. When names repeat in Punti, the first matching point is
        /// used.
        /// </summary>
        public List<string> Vertici { get; set; } = new List<string>();
        /// <summary>
        /// Only used for boundaries, one colour per segment. Entry i colours the segment from
        /// vertex i to vertex i+1, so it needs at least Vertici.Count - 1 entries or indexing
        /// throws.
        /// </summary>
        public List<CONT_COLOR> Colori { get; set; } = new List<CONT_COLOR>();
        public KMLLinea()
        {
        }
    }

    /// <summary>
    /// Collects points, lines and boundaries, then writes them all to one KML file in a single call
    /// to ExportKML.
    /// </summary>
    public class KMLUtility
    {
        IDizionarioMgd diz;
        //icona delle Stazioni
        const string stazSymbol = "http://maps.google.com/mapfiles/kml/shapes/triangle.png";

        //icona dei vertici delle linee
        const string lettSymbol = "http://maps.google.com/mapfiles/kml/shapes/placemark_circle.png";

        //lista di Linee
        public List<KMLLinea> Linee { get; set; } = new List<KMLLinea>();
        public List<KMLLinea> Contorni { get; set; } = new List<KMLLinea>();

        //nome del file KML di output
        string pathKml = "";

        //lo stile delle stazioni
        Style stazStyle = new Style();

        //lo stile delle letture
        Style lettStyle = new Style();

        //lo stile dei punti di riferimento
        Style lettStylePN = new Style();

        //lo stile delle linee dei punti di riferimento
        Style linePFStyle = new Style();

        //lo stile delle linee di collegamento
        Style obsStyle = new Style();
        Style contNero = new Style();
        Style contVerde = new Style();
        Style contRosso = new Style();
        /// <summary>
        /// Styles are built once here and referenced by id from placemarks. Each Id string must
        /// match the "#id" used in StyleUrl, or viewers fall back to their default style.
        /// </summary>
        public KMLUtility(string _pathKml, IDizionarioMgd _diz)
        {
            diz = _diz;
            this.pathKml = _pathKml;

            //stile delle stazioni
            stazStyle.Id = "stazId";
            stazStyle.Icon = new IconStyle();
            // KML colours are ordered alpha, blue, green, red, so this value is opaque red, not
            // blue.
            stazStyle.Icon.Color = new Color32(255, 0, 0, 255);
            stazStyle.Icon.ColorMode = ColorMode.Normal;
            stazStyle.Icon.Icon = new IconStyle.IconLink(new Uri(stazSymbol));
            stazStyle.Icon.Scale = 1.1;

            //stile dei vertici
            lettStyle.Id = "lettId";
            lettStyle.Icon = new IconStyle();
            lettStyle.Icon.Color = new Color32(255, 255, 255, 255);
            lettStyle.Icon.ColorMode = ColorMode.Normal;
            lettStyle.Icon.Icon = new IconStyle.IconLink(new Uri(lettSymbol));
            lettStyle.Icon.Scale = 1.1;

            //stile dei punti di riferimento (PN)
            lettStylePN = lettStyle.Clone();
            lettStylePN.Id = "pnotoId";
            // Opaque green in alpha, blue, green, red order.
            lettStylePN.Icon.Color = new Color32(255, 0, 255, 0);

            //stile per le linee dei punti di riferimento
            linePFStyle.Id = "linePFId";
            LineStyle ls = new LineStyle();
            ls.Color = new Color32(255, 0, 255, 0);
            ls.Width = 2;
            linePFStyle.Line = ls;

            //stile per le linee delle osservazioni
            obsStyle.Id = "obsId";
            LineStyle ws = new LineStyle();
            ws.Color = new Color32(255, 0, 0, 255);
            ws.Width = 2;
            obsStyle.Line = ws;

            //linea nera contorni
            contNero.Id = "contNero";
            LineStyle cn = new LineStyle();
            cn.Color = new Color32(255, 255, 255, 255);
            contNero.Line = cn;

            //lineaVerde
            contVerde.Id = "contVerde";
            LineStyle cv = new LineStyle();
            cv.Color = new Color32(255, 0, 255, 0);
            contVerde.Line = cv;

            //lineaRossa
            contRosso.Id = "contRosso";
            LineStyle cr = new LineStyle();
            cr.Color = new Color32(255, 0, 0, 255);
            contRosso.Line = cr;

        }

        public List<KMLPunto> Punti { get; set; } = new List<KMLPunto>();

        /// <summary>
        /// Builds the whole document in memory, then writes it. Any existing file at pathKml is
        /// replaced.
        /// </summary>
        public void ExportKML()
        {
            // Create a KML document
            Document document = new Document();
            document.Address = "CIVIL Design - Example Engineering Ltd";
            // All styles are added to the document first so the relative "#id" StyleUrls below
            // resolve inside the same file.
            document.AddStyle(stazStyle);
            document.AddStyle(lettStyle);
            document.AddStyle(lettStylePN);
            document.AddStyle(linePFStyle);
            document.AddStyle(obsStyle);
            document.AddStyle(contNero);
            document.AddStyle(contVerde);
            document.AddStyle(contRosso);

            var _punti = new Folder();
            var _linee = new Folder();
            var _contorni = new Folder();
            var _schema = new Folder();

            _punti.Name = diz.TrMsg("Punti");
            _linee.Name = diz.TrMsg("Linee");
            _contorni.Name = diz.TrMsg("Contorni");
            _schema.Name = diz.TrMsg("Schema del rilievo");


            document.AddFeature(_punti);
            document.AddFeature(_linee);
            document.AddFeature(_contorni);
            document.AddFeature(_schema);

            // scrive i Punti (di lettura e le stazioni)
            foreach (KMLPunto p in Punti)
            {
                //una point è la geometria
                var point = new SharpKml.Dom.Point();

                //sono in Long, Lat
                point.Coordinate = new SharpKml.Base.Vector(p.wgs84.y, p.wgs84.x, p.wgs84.z);
                // Clamped to the ground, so the z value is written but ignored by viewers when
                // drawing.
                point.AltitudeMode = AltitudeMode.ClampToGround;

                //un placeMark è un punto vero e proprio
                var placemark = new SharpKml.Dom.Placemark();
                placemark.Name = p.Nome;

                //posso aggiungere una note alla descrizione
                placemark.Description = new Description();
                // Labels go through the dictionary so they come out in the user's language. The
                // "\n" is part of the translation key.
                placemark.Description.Text = diz.TrMsg("Nome: ") + p.Nome + diz.TrMsg("\nCodice: ") + p.Codice + diz.TrMsg("\nNote: ") + p.Note;
                placemark.Geometry = point;

                //se è una stazione
                if (p.IsStazione)
                {
                    placemark.StyleUrl = new Uri("#stazId", UriKind.Relative);
                }
                else
                {
                    // Reference points are recognised either by the "PF" name prefix or by the
                    // flag. The same test selects the points for the diagram below, so keep the
                    // two in step.
                    if (p.Nome.StartsWith("PF") || p.IsPuntoNoto)
                        placemark.StyleUrl = new Uri("#pnotoId", UriKind.Relative);
                    else
                        placemark.StyleUrl = new Uri("#lettId", UriKind.Relative);
                }
                _punti.AddFeature(placemark);
            }


            // scrive le Linee
            foreach (KMLLinea l in Linee)
            {
                //una LineString è la geometria
                var lettureLine = new LineString();
                lettureLine.Id = l.Nome;
                lettureLine.AltitudeMode = AltitudeMode.ClampToGround;
                var linea = lettureLine;
                linea.Coordinates = new CoordinateCollection();

                List<Point3DMgd> vertici = new List<Point3DMgd>();

                l.Vertici.ForEach(t =>
                {
                    // A vertex whose name has no point is skipped, so the line is drawn with fewer
                    // vertices instead of failing.
                    KMLPunto vert = Punti.FirstOrDefault(a => a.Nome == t);

                    if (vert != null)
                    {
                        vertici.Add(vert.wgs84);
                    }
                });

                vertici.ForEach(t =>
                {
                    linea.Coordinates.Add(new Vector(t.y, t.x, t.z));
                });

                //un placeMark è un punto vero e proprio
                var placemark = new SharpKml.Dom.Placemark();
                placemark.Name = l.Nome;

                placemark.Geometry = linea;

                placemark.Description = new Description() { Text = l.Nome };
                _linee.AddFeature(placemark);
            }

            // scrive le Linee di contorno
            foreach (KMLLinea l in Contorni)
            {
                List<Point3DMgd> vertici = new List<Point3DMgd>();

                //aggiungo i punti
                l.Vertici.ForEach(t =>
                {
                    KMLPunto vert = Punti.FirstOrDefault(a => a.Nome == t);

                    if (vert != null)
                    {
                        vertici.Add(vert.wgs84);
                    }
                });
                //se ho tutti i pnti procedo
                if (vertici.Count == l.Vertici.Count)
                {
                    //creo un folder
                    var fold = new Folder();
                    fold.Name = l.Nome;
                    //aggiungo tanti segmenti quanti vertici
                    for (int i = 0; i < l.Vertici.Count - 1; i++)
                    {
                        var p1 = vertici[i];
                        var p2 = vertici[i + 1];
                        var col = l.Colori[i];

                        //segmento tra due vertici
                        var line = new LineString();
                        line.Coordinates = new CoordinateCollection();
                        line.Coordinates.Add(new Vector(p1.y, p1.x, p1.z));
                        line.Coordinates.Add(new Vector(p2.y, p2.x, p2.z));

                        //segmento di segmento contorno
                        var placemark = new SharpKml.Dom.Placemark();
                        placemark.Name = l.Nome;
                        placemark.Geometry = line;
                        placemark.Description = new Description() { Text = l.Descrizione };

                        string stile = "";
                        // Any colour other than NERO or ROSSO falls through to green.
                        if (col == KMLLinea.CONT_COLOR.NERO) stile = "#contNero";
                        else if (col == KMLLinea.CONT_COLOR.ROSSO) stile = "#contRosso";
                        else stile = "#contVerde";

                        placemark.StyleUrl = new Uri(stile, UriKind.Relative);

                        fold.AddFeature(placemark);
                    }
                    //il folder delle linee di contorno
                    _contorni.AddFeature(fold);

                }
            }

            //scrivo un segmento che mi collega i punti di riferimento
            List<KMLPunto> pnoto = Punti.Where(t => t.Nome.StartsWith("PF") || t.IsPuntoNoto).ToList();
            for (int i = 0; i < pnoto.Count; i++)
            {
                // The last point has no later partner, so it starts no pairs.
                if (i < pnoto.Count - 1)
                {
                    for (int j = i + 1; j < pnoto.Count; j++)
                    {
                        LineString p2pLine = new LineString() { AltitudeMode = AltitudeMode.ClampToGround };
                        p2pLine.Coordinates = new CoordinateCollection();
                        p2pLine.Coordinates.Add(new Vector(pnoto[i].wgs84.y, pnoto[i].wgs84.x, pnoto[i].wgs84.z));
                        p2pLine.Coordinates.Add(new Vector(pnoto[j].wgs84.y, pnoto[j].wgs84.x, pnoto[j].wgs84.z));

                        //un placeMark è un punto vero e proprio
                        var placemark = new SharpKml.Dom.Placemark();

                        placemark.Name = pnoto[i].Nome + " - " + pnoto[j].Nome;
                        placemark.Geometry = p2pLine;
                        placemark.StyleUrl = new Uri("#linePFId", UriKind.Relative);
                        _schema.AddFeature(placemark);
                    }
                }

            }

            //scrivo lo schema del rilievo lo prendo dai PF, devo quindi cercare la stazione padre del PFn
            foreach (KMLPunto p in pnoto)
            {
                // Draws the observation from the parent station to each reference point. Points
                // with an empty or unknown parent get no line.
                string staz = p.StGpsParent;

                KMLPunto pstaz = Punti.FirstOrDefault(t => t.Nome == staz);


                if (pstaz != null)
                {
                    LineString osLine = new LineString();
                    // The Id is built from names, so duplicate names across stations and points
                    // can produce duplicate ids in the file.
                    osLine.Id = pstaz.Nome + " -> " + p.Nome;
                    osLine.AltitudeMode = AltitudeMode.ClampToGround;
                    osLine.Coordinates = new CoordinateCollection();
                    osLine.Coordinates.Add(new Vector(pstaz.wgs84.y, pstaz.wgs84.x, pstaz.wgs84.z));
                    osLine.Coordinates.Add(new Vector(p.wgs84.y, p.wgs84.x, p.wgs84.z));

                    //un placeMark è un punto vero e proprio
                    var placemark = new SharpKml.Dom.Placemark();

                    placemark.Name = osLine.Id;
                    placemark.Geometry = osLine;
                    placemark.StyleUrl = new Uri("#obsId", UriKind.Relative);
                    _schema.AddFeature(placemark);
                }
            }

            //scrivo lo schema del rilievo lo prendo dai punti di lettura, devo quindi cercare la stazione padre del PFn
            List<KMLPunto> stazioni = Punti.Where(t => t.IsStazione == true).ToList();
            List<KMLPunto> lettureStaz = new List<KMLPunto>();

            stazioni.ForEach(t =>
            {
                Punti.ForEach(u =>
                {
                    //faccio una copia di tutte le letture in un piccolo ELENCO DI LETTUTE che sono della stazione slezionata
                    if (!u.IsStazione && !pnoto.Contains(u) && u.StGpsParent == t.Nome)
                    {
                        lettureStaz.Add(u);
                    }
                });
            });
            //scrivo le linee
            foreach (KMLPunto s in stazioni)
            {
                //mi vado a cercare tutte le letture della stazione s
                foreach (KMLPunto lett in lettureStaz)
                {
                    // A line is drawn only when the collected point both differs in name from the
                    // station and names that station as its parent.
                    if (lett.Nome != s.Nome && lett.StGpsParent == s.Nome)
                    {
                        LineString osLine = new LineString();
                        osLine.Id = s.Nome + " -> " + lett.Nome;
                        osLine.AltitudeMode = AltitudeMode.ClampToGround;
                        osLine.Coordinates = new CoordinateCollection();
                        osLine.Coordinates.Add(new Vector(s.wgs84.y, s.wgs84.x, s.wgs84.z));
                        osLine.Coordinates.Add(new Vector(lett.wgs84.y, lett.wgs84.x, lett.wgs84.z));

                        //un placeMark è un punto vero e proprio
                        var placemark = new SharpKml.Dom.Placemark();

                        placemark.Name = osLine.Id;
                        placemark.Geometry = osLine;
                        placemark.StyleUrl = new Uri("#obsId", UriKind.Relative);
                        _schema.AddFeature(placemark);
                    }
                }
            }

            //SALVO
            using (var stream = new FileStream(pathKml, FileMode.Create))
            {
                // Serialize the KML document into a Stream that can be read later
                new Serializer().Serialize(document, stream);
            }
        }



    }
}
