// The other half of GeneralUtilsMgd: the current drawing, system variables, the user's answers (through the host's
// session, stubs/CadDrawing/Session.cs) and commands sent to the CAD program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class GeneralUtilsMgd
    {
        /// <summary>The AutoLISP symbols set through PutSym.</summary>
        private static readonly Dictionary<string, List<Item>> _symbols = new Dictionary<string, List<Item>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Each call wraps a new, separate Drawing, so two calls give two independent databases.
        /// The method returns OK unless the constructor throws.
        /// </summary>
        public virtual int CreateDatabase(out IDatabaseMgd db)
        {
            db = DatabaseMgd.Of(new Drawing());
            return Cv.OK;
        }

        /// <summary>
        /// Nothing is locked whatever locDoc is, and the result is OK.
        /// </summary>
        public virtual int LockCurDoc(bool locDoc) => Cv.OK;

        public virtual int ReadDbFromFile(out IDatabaseMgd database, string fileName)
        {
            database = null;
            // An empty name or a missing file gives KO before Drawing.Load is tried, with database
            // left null.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName)) return Cv.KO;
            try
            {
                database = DatabaseMgd.Of(Drawing.Load(fileName));
                return Cv.OK;
            }
            catch (Exception ex) when (ex is FormatException || ex is IOException || ex is IndexOutOfRangeException)
            {
                // Only FormatException, IOException and IndexOutOfRangeException are turned into a
                // log line and KO. Any other exception from Drawing.Load reaches the caller.
                Session.Log("cannot read " + fileName + ": " + ex.Message);
                return Cv.KO;
            }
        }

        public virtual int GetCurDb(out IDatabaseMgd db)
        {
            // Drawing.Current is wrapped afresh on each call.
            db = DatabaseMgd.Of(Drawing.Current);
            return Cv.OK;
        }

        /// <summary>Asks until the answer is a point "x,y[,z]"; Enter gives 5000 (RTNONE), a cancel -1, a point 5100 (RTNORM).</summary>
        public virtual int GetPoint(Point3DMgd pt, string msg, out Point3DMgd result)
        {
            result = null;
            // The loop ends only on a cancel (null answer), a blank answer or a parsed point. Text
            // that ParsePoint rejects is logged and the question is asked again.
            while (true)
            {
                string a = Session.Answer(msg);
                if (a == null) return Cv.CANCEL;
                // On Enter, result stays null, so callers must check for RTNONE before using it.
                if (a.Trim().Length == 0) return Cv.RTNONE;
                result = Drawing.ParsePoint(a.Trim());
                if (result != null) return Cv.RTNORM;
                Session.Log("Point or option keyword required.");
            }
        }

        /// <summary>cronly 0: the text ends at the first space. A cancel gives -1; any text (also empty) 5100 (RTNORM).</summary>
        public virtual int GetString(int cronly, string msg, out string result)
        {
            result = "";
            string a = Session.Answer(msg);
            if (a == null) return Cv.CANCEL;
            // With cronly 0, the answer "  abc def " is trimmed to "abc def" and split, which
            // gives "abc". With any other cronly the raw answer, spaces included, is returned.
            result = cronly == 0 ? a.Trim().Split(' ')[0] : a;
            return Cv.RTNORM;
        }

        public virtual int GetReal(string msg, ref double result)
        {
            while (true)
            {
                string a = Session.Answer(msg);
                // result is ref and is written only on a valid number, so a cancel or Enter keeps
                // the caller's default.
                if (a == null) return Cv.CANCEL;
                if (a.Trim().Length == 0) return Cv.RTNONE;
                // The invariant culture with NumberStyles.Float accepts "2.5" and "1e3" but
                // rejects "2,5". A rejected answer is logged and the question is asked again.
                if (double.TryParse(a.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                {
                    result = v;
                    return Cv.RTNORM;
                }
                Session.Log("Requires numeric value.");
            }
        }

        public virtual int GetInt(string msg, ref int result)
        {
            while (true)
            {
                string a = Session.Answer(msg);
                if (a == null) return Cv.CANCEL;
                if (a.Trim().Length == 0) return Cv.RTNONE;
                // NumberStyles.Integer allows a sign and surrounding spaces but no decimals. "-12"
                // parses, while "1.5" fails and the question is asked again.
                if (int.TryParse(a.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                {
                    result = v;
                    return Cv.RTNORM;
                }
                Session.Log("Requires an integer value.");
            }
        }

        /// <summary>
        /// Both this and GetVar act on Drawing.Current through the internal static overloads below.
        /// </summary>
        public virtual int SetVar(string name, CADDatoArrayMgd varMgd) => SetVar(Drawing.Current, name, varMgd);

        public virtual int GetVar(string name, CADDatoArrayMgd varMgd) => GetVar(Drawing.Current, name, varMgd);

        /// <summary>The variable's value goes into the array's first entry in place, or is appended (code 5001 real,
        /// 5005 text, 5009 point, 5010 integer) when the array is empty. CD_KO for an unknown variable.</summary>
        internal static int GetVar(Drawing d, string name, CADDatoArrayMgd arr)
        {
            // A null value from the drawing marks an unknown variable, and the array is left
            // untouched.
            object v = d.GetVar(name);
            if (v == null || arr == null) return Cv.KO;
            // The code is chosen by the value's runtime type. An int 3 gets 5010, and so does
            // anything not double, string or Point3DMgd. A non-empty array keeps its first entry's
            // code and only has its value written.
            if (arr.GetCount() == 0) arr.Add(v is double ? 5001 : v is string ? 5005 : v is Point3DMgd ? 5009 : 5010);
            Cv.Set(arr[0], v);
            return Cv.OK;
        }

        internal static int SetVar(Drawing d, string name, CADDatoArrayMgd arr)
        {
            // Only the first entry is read, and any further entries are ignored.
            if (string.IsNullOrEmpty(name) || arr == null || arr.GetCount() == 0) return Cv.KO;
            object v = Cv.ToValue(arr[0]);
            // A first entry that Cv.ToValue turns into null gives KO without touching the drawing.
            if (v == null) return Cv.KO;
            d.SetVar(name, v);
            return Cv.OK;
        }

        public virtual void UpdateDisplay()
        {
            // The change is only logged.
            Session.Log("(display updated)");
        }

        public virtual void PostCommand(string message)
        {
            // The text goes to Session.Execute as given, with no result reported. SendToExecute
            // does the same but returns OK.
            Session.Execute(message);
        }

        public virtual int GrDraw(CADDatoArrayMgd points, int color, int hl, int redraw)
        {
            // Only entries holding a Point3DMgd are kept. Each is logged as x,y in the invariant
            // culture, so (1.5, 2, 7) shows as "1.5,2".
            var p = Cv.ToItems(points).Select(i => i.Value).OfType<Point3DMgd>().ToList();
            Session.Log("(temporary vectors: " + string.Join(" ", p.Select(q => q.x.ToString(CultureInfo.InvariantCulture) + "," + q.y.ToString(CultureInfo.InvariantCulture))) + ", colour " + color + ")");
            return Cv.OK;
        }

        public virtual int Zoom(Point3DMgd bottomLeftBack, Point3DMgd upperRightFront, string zoomType)
        {
            Session.Log("(zoom " + (zoomType ?? "") + ")");
            return Cv.OK;
        }

        /// <summary>The text's box: height of the style (1 when it has none), 0.6 of it per character.</summary>
        public virtual int TextExtentsBox(out Point3DMgd bottomLeft, out Point3DMgd upperRight, string str, string styleName)
        {
            // A null or empty style name looks up STANDARD. If no record is found, style is null
            // and both factors fall back to 1.
            TableRecord style = Drawing.Current.GetRecord(Drawing.StyleTable, string.IsNullOrEmpty(styleName) ? "STANDARD" : styleName);
            // The height comes from group 40 only when it is positive, and the width factor from
            // group 41 when present. With height 2.5, factor 0.8 and text "ABC", upperRight is
            // 0.6*2.5*0.8*3 = 3.6 wide and 2.5 high.
            double h = style?.Data.Get(40) is object s && Convert.ToDouble(s) > 0 ? Convert.ToDouble(s) : 1.0;
            double w = style?.Data.Get(41) is object x ? Convert.ToDouble(x) : 1.0;
            bottomLeft = new Point3DMgd();
            upperRight = new Point3DMgd(0.6 * h * w * (str ?? "").Length, h, 0);
            return Cv.OK;
        }

        /// <summary>Asks for a colour (a number); Enter keeps rgb, a cancel gives -1.</summary>
        public virtual int SetColorDialog(ref int rgb, bool allowMetaColor, int currLayerColor, int tabs)
        {
            string a = Session.Answer("Color:");
            if (a == null) return Cv.CANCEL;
            // No culture is passed, so parsing follows the current culture. A blank or non-numeric
            // answer leaves rgb unchanged and still returns OK.
            if (int.TryParse(a.Trim(), out int c)) rgb = c;
            return Cv.OK;
        }

        public virtual int Prompt(string str)
        {
            Session.Log(str);
            return Cv.OK;
        }

        /// <summary>Layouts are listed in the drawing's ACAD_LAYOUT dictionary; CTAB names the current one.</summary>
        public virtual int AddLayout(string layoutName)
        {
            if (string.IsNullOrEmpty(layoutName)) return Cv.KO;
            List<Item> layouts = Layouts(Drawing.Current);
            // Names compare case-insensitively, so adding "Layout1" when "LAYOUT1" exists changes
            // nothing and still returns OK. New names are stored as code 3 items.
            if (!layouts.Any(i => string.Equals(i.Value as string, layoutName, StringComparison.OrdinalIgnoreCase))) layouts.Add(new Item(3, layoutName));
            return Cv.OK;
        }

        public virtual int SetCurrentLayout(string layoutName)
        {
            // "Model" is accepted in any case without being listed. Other names must be in
            // ACAD_LAYOUT, otherwise the result is KO and CTAB is unchanged. CTAB receives the
            // name exactly as passed.
            if (!string.Equals(layoutName, "Model", StringComparison.OrdinalIgnoreCase)
                && !Layouts(Drawing.Current).Any(i => string.Equals(i.Value as string, layoutName, StringComparison.OrdinalIgnoreCase))) return Cv.KO;
            Drawing.Current.SetVar("CTAB", layoutName);
            return Cv.OK;
        }

        private static List<Item> Layouts(Drawing d)
        {
            // On first use an empty list is stored under ACAD_LAYOUT, so callers always get the
            // live list that AddLayout appends to.
            if (!d.Dictionaries.TryGetValue("ACAD_LAYOUT", out List<Item> l)) d.Dictionaries["ACAD_LAYOUT"] = l = new List<Item>();
            return l;
        }

        public virtual int SendToExecute(string message)
        {
            Session.Execute(message);
            return Cv.OK;
        }

        /// <summary>
        /// The suite counts as initialised only when CDPath is non-empty and names an existing
        /// directory.
        /// </summary>
        public virtual bool IsCDInizializzato() => !string.IsNullOrEmpty(Session.CDPath) && Directory.Exists(Session.CDPath);

        public virtual string GetCDPath() => Session.CDPath;

        /// <summary>The suite's object kind: 1300 (CDTipoOBJ.CLOTO) for an alignment (a CDTRACCIATO entity, or a polyline
        /// holding the CD-CIVIL_DESIGN-CD-PD data), 0 for any other entity.</summary>
        public virtual int Cd_isA(IEntityIDMgd id)
        {
            // An id that is not an EntityIDMgd, or an erased entity, gives 0. The type test is
            // case-sensitive.
            Entity e = (id as EntityIDMgd)?.Ent;
            return e != null && !e.Erased && (e.Type == "CDTRACCIATO" || e.GetXData("CD-CIVIL_DESIGN-CD-PD") != null) ? 1300 : 0;
        }

        public virtual int GetSym(string name, CADDatoArrayMgd sym)
        {
            // An unknown name leaves sym unchanged and gives KO. Otherwise the stored items are
            // appended after any existing entries: each code is added first, then its value is
            // written into the new last entry.
            if (name == null || sym == null || !_symbols.TryGetValue(name, out List<Item> v)) return Cv.KO;
            foreach (Item i in v)
            {
                sym.Add(i.Code);
                Cv.Set(sym[sym.GetCount() - 1], i.Value);
            }
            return Cv.OK;
        }

        public virtual int PutSym(string name, CADDatoArrayMgd sym)
        {
            if (string.IsNullOrEmpty(name)) return Cv.KO;
            // The whole list for the name is replaced. _symbols is static and case-insensitive, so
            // "abc" and "ABC" share one entry for every instance.
            _symbols[name] = Cv.ToItems(sym);
            return Cv.OK;
        }

        /// <summary>
        /// An unsaved drawing with a null FileName gives "".
        /// </summary>
        public virtual string GetCurDocFullFileName() => Drawing.Current.FileName ?? "";

        public virtual int GetAmbienteAttivo() => Session.Ambiente;

        public virtual IEntityIDMgd GetOggettoAttivo() => Cv.Id(Drawing.Current.GetEntity(Session.OggettoAttivo), 0);
    }
}
