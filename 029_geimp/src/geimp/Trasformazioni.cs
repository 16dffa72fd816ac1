// The suite's coordinate transformation library (the native module behind TrasformaPtArray, InizializzaDesc and
// gestioneQuote), over ProjNET: the systems by their codes, points transformed in plan with heights kept.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace geimp
{
    public static class Trasformazioni
    {
        const string MonteMario = "GEOGCS[\"Monte Mario\",DATUM[\"Monte_Mario\",SPHEROID[\"International 1924\",6378388,297],TOWGS84[-104.1,-49.1,-9.9,0.971,-2.917,0.714,-11.68]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";

        /// <summary>Code and description of every system offered.</summary>
        public static readonly string[][] Sistemi =
        {
            new[] { "WGS84", "WGS84 (longitudine, latitudine)" },
            new[] { "WGS84-UTM", "WGS84, UTM" },
            new[] { "ITALY-W", "Italy, Gauss-Boaga, Fuso Ovest" },
            new[] { "ITALY-E", "Italy, Gauss-Boaga, Fuso Est" },
        };

        /// <summary>Height systems: only a geoid is a valid destination (ellipsoid and local heights are refused by the callers).</summary>
        public static readonly string[][] Geoidi =
        {
            new[] { "WGS84", "Ellissoide WGS84" },
            new[] { "EGM96", "geoide EGM96" },
            new[] { "LOC", "Quote locali" },
        };

        /// <summary>The system of a code; WGS84-UTM takes the zone of the longitude given, WGS84-UTMnn zone nn.</summary>
        static CoordinateSystem Sistema(string code, double lon)
        {
            var f = new CoordinateSystemFactory();
            switch (code)
            {
                case "WGS84": return GeographicCoordinateSystem.WGS84;
                case "WGS84-UTM": return ProjectedCoordinateSystem.WGS84_UTM((int)Math.Floor((lon + 180) / 6) % 60 + 1, true);
                case "ITALY-W": return GaussBoaga(f, 9, 1500000);
                case "ITALY-E": return GaussBoaga(f, 15, 2520000);
                default:
                    // WGS84-UTMnn: UTM zone nn north, as a source as well
                    return code.StartsWith("WGS84-UTM") && int.TryParse(code.Substring(9), out int zone) && zone >= 1 && zone <= 60
                        ? ProjectedCoordinateSystem.WGS84_UTM(zone, true) : null;
            }
        }

        static CoordinateSystem GaussBoaga(CoordinateSystemFactory f, double meridian, double falseEasting)
        {
            return f.CreateFromWkt("PROJCS[\"Monte Mario / Italy\"," + MonteMario + ",PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\"," + meridian + "],PARAMETER[\"scale_factor\",0.9996],PARAMETER[\"false_easting\"," + falseEasting + "],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]");
        }

        /// <summary>Transforms the points in place from one system to the other (WGS84: X longitude, Y latitude);
        /// 0 when a code is unknown or a point fails, 1 otherwise.</summary>
        public static int Trasforma(string source, string target, IList<double[]> points)
        {
            if (points.Count == 0) return 1;
            double lon = points[0][0];
            CoordinateSystem src = Sistema(source, lon);
            if (src == null || source == "WGS84-UTM") return 0;
            if (!(src is GeographicCoordinateSystem))
            {
                var toGeo = new CoordinateTransformationFactory().CreateFromCoordinateSystems(src, GeographicCoordinateSystem.WGS84).MathTransform;
                lon = toGeo.Transform(new[] { points[0][0], points[0][1] })[0];
            }
            CoordinateSystem dst = Sistema(target, lon);
            if (dst == null) return 0;
            try
            {
                MathTransform t = new CoordinateTransformationFactory().CreateFromCoordinateSystems(src, dst).MathTransform;
                foreach (double[] p in points)
                {
                    double[] r = t.Transform(new[] { p[0], p[1] });
                    if (double.IsNaN(r[0]) || double.IsNaN(r[1])) return 0;
                    p[0] = r[0];
                    p[1] = r[1];
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>Lets the user pick one of the rows (code, description); false when cancelled.</summary>
        public static bool Scegli(string title, string[][] rows, out string code, out string description)
        {
            code = description = "";
            using (var form = new Form { Name = "SceltaSistema", Text = title, Width = 380, Height = 240, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListBox { Name = "lb_sistemi", Left = 8, Top = 8, Width = 350, Height = 150 };
                foreach (string[] r in rows) list.Items.Add(r[1]);
                list.SelectedIndex = 0;
                var ok = new Button { Name = "b_OK", Text = "OK", Left = 200, Top = 168, DialogResult = DialogResult.OK };
                var cancel = new Button { Name = "b_annulla", Text = "Annulla", Left = 283, Top = 168, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0) return false;
                code = rows[list.SelectedIndex][0];
                description = rows[list.SelectedIndex][1];
                return true;
            }
        }
    }
}
