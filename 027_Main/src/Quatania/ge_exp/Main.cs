// The export's missing main class: the CAD command that gathers the drawing's entities through the CAD interface,
// transforms them from the drawing's coordinate system to WGS84 and writes them with KmlManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpKml.Base;
using SharpKml.Dom;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using CDLanguage = Quatania.CDTranslatorMix.Language;

namespace Quatania.ge_exp
{
    /// <summary>
    /// English takes the value 2, following Italian = 1.
    /// </summary>
    public enum Language { Italian = 1, English }

    /// <summary>
    /// As filled by Pt: val_X is the longitude, val_Y the latitude and val_Z the height.
    /// </summary>
    public struct PtMgd
    {
        public double val_X;
        public double val_Y;
        public double val_Z;
    }

    /// <summary>A hatch to export: its handle, colour and elevation.</summary>
    public struct PuntoMgd
    {
        /// <summary>
        /// desc holds the hatch's ASCII handle, not a description.
        /// </summary>
        public string desc;
        public int color_transparency;
        public int color_red;
        public int color_green;
        public int color_blue;
        public double val_3_Z;
    }

    public class Main
    {
        /// <summary>The drawing's coordinate system (a code of geimp.Trasformazioni: ITALY-E, WGS84-UTM32 ...).</summary>
        public string Sistema = "ITALY-E";

        /// <summary>A drawing point as longitude, latitude and height (the height is kept).</summary>
        public Vector TrasformaPunto(double x, double y, double z)
        {
            // The transformation writes back into this one-point list: X becomes the longitude and
            // Y the latitude.
            var p = new List<double[]> { new[] { x, y } };
            // A result of 0 means an unknown code or a point that failed. The exception raised
            // here is caught in GEEXP, which prints its message.
            if (geimp.Trasformazioni.Trasforma(Sistema, "WGS84", p) == 0)
                throw new ArgumentException("Sistema di coordinate non valido: " + Sistema);
            // SharpKml's Vector takes latitude first, so p[0][1] comes before p[0][0]. The height
            // z is passed through untouched.
            return new Vector(p[0][1], p[0][0], z);
        }

        PtMgd Pt(Point3DMgd p)
        {
            Vector v = TrasformaPunto(p.x, p.y, p.z);
            // Altitude is nullable, so a missing height becomes 0.
            return new PtMgd { val_X = v.Longitude, val_Y = v.Latitude, val_Z = v.Altitude ?? 0 };
        }

        /// <summary>GEEXP: asks for the drawing's coordinate system and the KML file, then exports points, lines,
        /// polylines, 3D faces, texts, blocks and hatches.</summary>
        public static void GEEXP()
        {
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            var main = new Main();
            // Any status other than 5100, such as a cancel, ends the command with no export.
            if (gu.GetString(0, "\nSistema di coordinate del disegno <" + main.Sistema + ">: ", out string sistema) != 5100) // RTNORM
                return;
            // An empty answer keeps the default ITALY-E. Answers are upper-cased so that, for
            // example, "italy-w" becomes "ITALY-W".
            if (sistema.Trim() != "") main.Sistema = sistema.Trim().ToUpperInvariant();
            string doc = gu.GetCurDocFullFileName();
            // The default output is the drawing's path with a .kml extension, or empty when the
            // current document has no file name.
            string kml = string.IsNullOrEmpty(doc) ? "" : Path.ChangeExtension(doc, ".kml");
            if (gu.GetString(1, "\nFile KML <" + kml + ">: ", out string file) != 5100)
                return;
            if (file.Trim() != "") kml = file.Trim();
            // With no default and no answer there is nowhere to write, so the command stops.
            if (kml == "") return;

            var km = new KmlManager { mainPtr = main };
            // ITA selects Italian; any other language selects English.
            km.Init(CDLanguage.Current() == CDLanguage.ITA ? Language.Italian : Language.English);
            var all = new CADDatoArrayMgd();
            eu.SSGetEntity(all, "_X", null, null, null, (int)CADDatoArrayMgd.MaxNum.LARGE);
            // Hatches are collected over the whole loop and added in a single call afterwards.
            var hatches = new List<PuntoMgd>();
            try
            {
                // The first point that fails to transform aborts the whole export: the message is
                // printed and no file is written.
                foreach (CADDatoArrayMgd.CADDato d in all)
                    main.Export(km, d.GetEntityID(), hatches);
                if (hatches.Count > 0) km.AddHatches(hatches.ToArray(), 1);
            }
            catch (ArgumentException ex)
            {
                gu.Prompt("\n" + ex.Message);
                return;
            }
            // The KML is written only after every entity has been handled.
            km.CreateKml(kml);
            gu.Prompt("\n" + km.NumEnts() + " entità esportate in " + kml);
        }

        void Export(KmlManager km, IEntityIDMgd id, List<PuntoMgd> hatches)
        {
            string layer = "";
            id.GetLayer(ref layer);
            var data = new CADDatoArrayMgd();
            // All eight codes are read in one GetDato call, and the switch uses them by position:
            // 0–3 are points, 4 is a string, and 5–7 are integers used as red, green and blue.
            foreach (int code in new[] { 10, 11, 12, 13, 1, 10201, 10202, 10203 }) data.Add(code);
            id.GetDato(data);
            // The colour is read for every entity, before its type is known.
            int r = data[5].GetIntero(), g = data[6].GetIntero(), b = data[7].GetIntero();
            switch (id.GetGraphicalType())
            {
                case 10029: // POINT
                    PtMgd p = Pt(data[0].GetPunto());
                    km.AddPoint(p.val_X, p.val_Y, p.val_Z, layer, 1);
                    break;
                case 10020: // LINE
                    km.AddLine(new[] { Pt(data[0].GetPunto()), Pt(data[1].GetPunto()) }, 255, r, g, b, layer, 1);
                    break;
                case 10021: // LWPOLYLINE
                case 10022: // POLYLINE
                case 10023: // 3D POLYLINE
                    // Asks for the vertices with code 10 in world coordinates; vx[0] then holds
                    // the vertex array.
                    var vx = new CADDatoArrayMgd();
                    vx.Add(10);
                    ((IPolylineIDMgd)id).GetVertexesWCS(vx);
                    var coords = new CoordinateCollection();
                    foreach (CADDatoArrayMgd.CADDato v in vx[0].GetArray())
                        coords.Add(TrasformaPunto(v.GetPunto().x, v.GetPunto().y, v.GetPunto().z));
                    // 10021 maps to LWPOLY and 10022 to POLY2D; anything else in this case (10023)
                    // maps to POLY3D.
                    KmlManager.POLYTYPE type = id.GetGraphicalType() == 10021 ? KmlManager.POLYTYPE.LWPOLY : id.GetGraphicalType() == 10022 ? KmlManager.POLYTYPE.POLY2D : KmlManager.POLYTYPE.POLY3D;
                    km.AddPolyline(coords, 255, r, g, b, layer, 1, type);
                    break;
                case 10024: // 3DFACE
                    var face = new CoordinateCollection();
                    for (int i = 0; i < 4; i++) face.Add(TrasformaPunto(data[i].GetPunto().x, data[i].GetPunto().y, data[i].GetPunto().z));
                    // Repeating the first corner closes the ring, as a KML polygon boundary
                    // requires, which gives 5 coordinates.
                    face.Add(face.First());
                    km.AddPolygon(face, 255, r, g, b, layer, 1);
                    break;
                case 10025: // TEXT
                case 10034: // MTEXT
                    PtMgd t = Pt(data[0].GetPunto());
                    // The text comes from position 4, and the last argument is true only for
                    // MTEXT.
                    km.AddText(t.val_X, t.val_Y, t.val_Z, data[4].GetStringa(), 255, r, g, b, layer, 1, id.GetGraphicalType() == 10034);
                    break;
                case 10032: // INSERT: its attribute values, joined as the export takes them
                    PtMgd ins = Pt(data[0].GetPunto());
                    var att = new CADDatoArrayMgd();
                    att.Add(1);
                    var values = new List<string>();
                    // When GetAttributes does not return 1, values stays empty and the block is
                    // exported with an empty string. For example, values "A" and "B" are joined as
                    // "A\PB".
                    if (((IBlockRefIDMgd)id).GetAttributes(att) == 1)
                        foreach (CADDatoArrayMgd.CADDato a in att[0].GetArray()) values.Add(a.GetStringa());
                    km.AddBlock(ins.val_X, ins.val_Y, ins.val_Z, string.Join("\\P", values), layer, 1);
                    break;
                case 10035: // HATCH
                    string handle = "";
                    // The handle identifies the hatch. Its outline is not transformed here; only
                    // the elevation from code 38 is read.
                    id.GetAsciiHandle(ref handle);
                    var elev = new CADDatoArrayMgd();
                    elev.Add(38);
                    id.GetDato(elev);
                    hatches.Add(new PuntoMgd { desc = handle, color_transparency = 255, color_red = r, color_green = g, color_blue = b, val_3_Z = elev[0].GetDouble() });
                    break;
            }
        }
    }
}
