// The CAD commands that hand the drawing to ShapeIO and GenericDataTable (the module calling them is missing).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;

namespace DravoTro
{
    public static class Comandi
    {
        const int RTNORM = 5100;
        /// <summary>
        /// Both are properties, so the dictionary and the utilities are fetched again on every use.
        /// </summary>
        static IDizionarioMgd Diz => IDizionarioFactoryMgd.getFactory().getDizionario("DravoTro.dll");
        static IGeneralUtilsMgd Gu => CADFactory.GetGeneralUtils();

        static string Ask(string msg, string def)
        {
            // Returns null when the user cancels. An empty answer yields the default: for example,
            // def "Linea" with answer "" returns "Linea". Any other answer is returned trimmed.
            if (Gu.GetString(1, "\n" + msg + " <" + def + ">: ", out string s) != RTNORM) return null;
            return s.Trim() == "" ? def : s.Trim();
        }

        /// <summary>SHPEXP: the selected entities to a shapefile of points, lines or polygons.</summary>
        public static void SHPEXP()
        {
            // Any answer starting with "PU" (any case) means points, "PO" means polygons, and
            // anything else means lines; for example, "L" gives LINEA.
            string tipo = Ask(Diz.TrMsg("Tipo shape [Punto/Linea/Poligono]"), "Linea");
            if (tipo == null) return;
            var ents = new CADDatoArrayMgd();
            // Without a selection (a result other than 1), the command ends before asking anything
            // else.
            if (CADFactory.GetEntityUtils().SSGetEntity(ents, null, null, null, null, (int)CADDatoArrayMgd.MaxNum.LARGE) != 1) return;
            // The default is the drawing's path with .shp, or "export.shp" when the document name
            // is null.
            string file = Ask(Diz.TrMsg("File shape"), Path.ChangeExtension(Gu.GetCurDocFullFileName() ?? "export", ".shp"));
            string epsg = Ask(Diz.TrMsg("Codice EPSG del sistema di coordinate (0 nessuno)"), "0");
            if (file == null || epsg == null) return;
            var shp = new ShapeIO(Diz)
            {
                EntIDarray = ents,
                Shp_filename = file,
                Tipo = tipo.ToUpperInvariant().StartsWith("PU") ? TIPO_SHAPE.PUNTO : tipo.ToUpperInvariant().StartsWith("PO") ? TIPO_SHAPE.POLIGONO : TIPO_SHAPE.LINEA,
                ProjInfo = int.TryParse(epsg, out int code) && code > 0 ? ProjectionInfo.FromEpsgCode(code) : null,
            };
            shp.ExportSHP();
            // Success is judged by whether the file exists afterwards; MsgErr is appended in both
            // cases.
            Gu.Prompt("\n" + (File.Exists(file) ? Diz.TrMsg("Creato") + " " + file : Diz.TrMsg("File non creato")) + shp.MsgErr);
        }

        /// <summary>The table templates (*.xgdt) of the install folder's DataTable folder.</summary>
        static GenericDataTable Template(string name)
        {
            var list = new List<GenericDataTable>();
            // The install path is joined directly to "DataTable", so it has to end with a
            // separator.
            GenericDataTable.LoadGenericDataTable(ref list, Gu.GetCDPath() + "DataTable");
            // Returns the first template whose name matches exactly (case-sensitive), or null when
            // none does.
            return list.FirstOrDefault(t => t.Name == name);
        }

        /// <summary>DTASSOCIA: a table template given to one entity, its values asked field by field.</summary>
        public static void DTASSOCIA()
        {
            string name = Ask(Diz.TrMsg("Tabella"), "");
            // A cancelled prompt and an unknown name both end at the "not found" message.
            GenericDataTable table = name == null ? null : Template(name);
            if (table == null) { Gu.Prompt("\n" + Diz.TrMsg("Tabella non trovata")); return; }
            if (CADFactory.GetEntityUtils().SelEntity(Diz.TrMsg("Selezionare l'entità: "), out IEntityIDMgd ent, out _) != 1) return;
            foreach (GenericDataRow row in table.Rows)
            {
                string v = Ask(row.Name, "");
                // Cancelling any field ends the command without saving; nothing reaches the
                // entity.
                if (v == null) return;
                // int and double fields are parsed with the invariant culture, and an empty answer
                // becomes 0. Text that is not a number, such as "abc", throws. Other field types
                // keep the string as entered.
                row.value = row.Type == typeof(int) ? (object)int.Parse(v == "" ? "0" : v, CultureInfo.InvariantCulture)
                    : row.Type == typeof(double) ? double.Parse(v == "" ? "0" : v, CultureInfo.InvariantCulture) : v;
            }
            table.EntID = ent;
            // EntID must be set before the save, since it tells the save which entity receives the
            // values.
            table.SaveEntDataTable();
        }

        /// <summary>DTELIMINA: removes the table from the selected entity, or with "Tutte" from every entity holding it.</summary>
        public static void DTELIMINA()
        {
            if (CADFactory.GetEntityUtils().SelEntity(Diz.TrMsg("Selezionare l'entità: "), out IEntityIDMgd ent, out _) != 1) return;
            string all = Ask(Diz.TrMsg("Eliminare da [Entità/Tutte]"), "Entità");
            if (all == null) return;
            // An answer starting with "T", such as "Tutte", removes the table from every entity;
            // anything else affects only the selected one.
            new GenericDataTable(ent, Diz).DeleteEntDataTable(all.ToUpperInvariant().StartsWith("T"), Diz);
        }

        /// <summary>DTXLS: the entities' values of a table to an Excel workbook.</summary>
        public static void DTXLS()
        {
            string name = Ask(Diz.TrMsg("Tabella"), "");
            // Each prompt is skipped once an earlier one has been cancelled, so checking the last
            // value covers all of them. The default workbook name comes from the drawing, or from
            // the table name when there is no document name.
            string file = name == null ? null : Ask(Diz.TrMsg("File Excel"), Path.ChangeExtension(Gu.GetCurDocFullFileName() ?? name, ".xlsx"));
            if (file == null) return;
            // The export reports success with 1; any other value prints the failure message.
            Gu.Prompt("\n" + (ShapeIO.ExportDataTableToXLS(name, file, Diz) == 1 ? Diz.TrMsg("Creato") + " " + file : Diz.TrMsg("Esportazione non riuscita")));
        }

        /// <summary>DTDOCX: one Word document per entity of a table, from a model with &lt;#FIELD#&gt; fields.</summary>
        public static void DTDOCX()
        {
            string name = Ask(Diz.TrMsg("Tabella"), "");
            string model = name == null ? null : Ask(Diz.TrMsg("Documento modello"), "");
            // The default folder is the one that holds the model document.
            string folder = model == null ? null : Ask(Diz.TrMsg("Cartella dei documenti"), Path.GetDirectoryName(model));
            if (folder == null) return;
            Gu.Prompt("\n" + (ShapeIO.ExportDataTableToDOCX(name, model, folder, Diz) == 1 ? Diz.TrMsg("Documenti creati in") + " " + folder : Diz.TrMsg("Esportazione non riuscita")));
        }
    }
}
