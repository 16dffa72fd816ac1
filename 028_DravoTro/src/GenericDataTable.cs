using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using DotSpatial.Data;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;

namespace DravoTro
{
    /// <summary>
    /// Persisted to .xgdt files by XmlSerializer. Name, EntID and each row's value are XmlIgnore,
    /// so a file holds only the column layout, and Name is taken from the file name on load.
    /// </summary>
    [Serializable]
    public class GenericDataTable
    {
        private string name = "";

        private IEntityIDMgd entID = null;

        private List<GenericDataRow> rows = new List<GenericDataRow>();

        public GenericDataTable() { }

        /// <summary>
        /// Constructor of GenericDataTable.
        /// </summary>
        /// <param name="nome">Name of GenericDataTable</param>
        public GenericDataTable(string nome)
        {
            name = nome;
        }
        /// <summary>
        /// Constructor of GenericDataTable.
        /// </summary>
        /// <param name="_entID">Entity</param>
        public GenericDataTable(IEntityIDMgd _entID, IDizionarioMgd diz)
        {
            EntID = _entID;
            int count = 1;
            CADFactory.GetEntityUtils();
            CADDatoArrayMgd ctabella = new CADDatoArrayMgd();
            // The DATA_TABLE_Name xdata is used only if it has more than 2 items: item 1 is the
            // table name, item 2 the 1-based position of the tag column. If it is absent, count
            // stays 1 and the first column is the tag.
            EntID.GetXData(ShapeIO.DATA_TABLE_Name, ctabella);
            if (ctabella.GetCount() > 2)
            {
                name = ctabella[1].GetStringa();
                count = ctabella[2].GetIntero();
            }

            CADDatoArrayMgd data = new CADDatoArrayMgd();
            EntID.GetXData(ShapeIO.SHP_Application_Name, data);

            FeatureSet fs = new FeatureSet();
            Feature f = new Feature();
            ShapeIO shapeio = new ShapeIO(diz);

            // Columns are built only when CreateDataTable returns non-zero; otherwise the table
            // keeps no rows.
            if (shapeio.CreateDataTable(data, fs) != 0)
            {
                // f is added to fs before SetDataRow so that SetDataRow can fill the row that
                // belongs to fs.
                fs.Features.Add(f);
                shapeio.SetDataRow(data, f, fs);

                if (fs.DataTable.Columns.Count > 0)
                {
                    for (int i = 0; i < fs.DataTable.Columns.Count; i++)
                    {
                        GenericDataRow row = new GenericDataRow();
                        row.Name = fs.DataTable.Columns[i].ColumnName;
                        Type tipo = fs.DataTable.Columns[i].DataType;
                        // string maps to length 255 and int to 10. Any other column type is stored
                        // as double with length 20.
                        if (tipo == typeof(string))
                        {
                            row.Type = typeof(string);
                            row.Length = 255;
                        }
                        else if (tipo == typeof(int))
                        {
                            row.Type = typeof(int);
                            row.Length = 10;
                        }
                        else
                        {
                            row.Type = typeof(double);
                            row.Length = 20;
                        }

                        // The value is copied only when the feature's row has the same column
                        // count; otherwise value stays null.
                        if (f.DataRow.Table.Columns.Count == fs.DataTable.Columns.Count)
                        {
                            row.value = f.DataRow[i];
                        }
                        // count is 1-based, e.g. count 3 flags the column at index 2.
                        if (i == count - 1)
                        {
                            row.IsTagField = true;
                        }

                        this.rows.Add(row);
                    }
                }
            }
        }

        public List<GenericDataRow> Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        [XmlIgnore()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlIgnore()]
        public IEntityIDMgd EntID
        {
            get { return entID; }
            set { entID = value; }
        }
        /// <summary>
        /// Delete GenericDataTable from entity.
        /// </summary>
        /// <param name="all">If true, Delete all GenericDataTable from drawing.</param>
        /// <returns>-1=error.>0=number of cancelled table.</returns>
        public int DeleteEntDataTable(bool all, IDizionarioMgd diz)
        {
            int ncancel = 0;
            // A null entity asks DeleteDataTableFromEntity to act on every entity in the drawing.
            if (all)
            {
                ncancel = ShapeIO.DeleteDataTableFromEntity(null, Name, diz);
            }
            else
            {
                ncancel = ShapeIO.DeleteDataTableFromEntity(EntID, Name, diz);
            }
            return ncancel;
        }
        /// <summary>
        /// Save GenericDataTable to entity.
        /// </summary>
        /// <returns>1=OK. -1=Error.</returns>
        public int SaveEntDataTable()
        {
            return ShapeIO.SaveDataTableToEntity(this, EntID);
        }
        /// <summary>
        /// Link DataTable .
        /// </summary>
        /// <param name="linkdt">GenericDataTable to link</param>
        /// <param name="all_ents">If true, Set all_ents entities.</param>
        /// <returns>-2 = all_ents=false and EntID=null. 1 = OK. 0 = Error.</returns>
        public int LinkTableToEnt(GenericDataTable linkdt, bool all_ents, IDizionarioMgd diz)
        {
            // Values are matched by position, not by name, so linkdt needs at least as many rows
            // as this table.
            for (int i = 0; i < this.rows.Count; i++)
            {
                linkdt.Rows[i].value = this.rows[i].value;
            }
            if (!all_ents)
            {
                return ShapeIO.LinkDataTableToEntity(linkdt, EntID, diz);
            }
            else
            {
                return ShapeIO.LinkDataTableToEntity(linkdt, null, diz);
            }
        }
        /// <summary>
        /// Export GenericDataTables to .xls file.
        /// </summary>
        /// <param name="pathXLS">Path of file xls.</param>
        /// <returns>-2 = file xls already open (free an restart function), -1 = error, 1 = OK</returns>
        public int ExportTablesXLS(string pathXLS, IDizionarioMgd diz)
        {
            return ShapeIO.ExportDataTableToXLS(Name, pathXLS, diz);
        }
        /// <summary>
        /// Export GenericDataTable to .docx file.
        /// </summary>
        /// <param name="pathModel">Path of model file.</param>
        /// <param name="folderRTF">Folder of command.rtf files.</param>
        /// <returns>-1 = error, 1 = OK</returns>
        public int ExportTablesDOCX(string pathModel, string folderRTF, IDizionarioMgd diz)
        {
            return ShapeIO.ExportDataTableToDOCX(Name, pathModel, folderRTF, diz);
        }

        /// <summary>
        /// Load list of GenericDataTable from .xgdt files.
        /// </summary>
        /// <param name="list">List to fill</param>
        /// <param name="folderDT">GenericDataTable path</param>
        /// <returns>1 = OK, -1 = names not unique, -2 = no table found, 0 = error</returns>
        public static int LoadGenericDataTable(ref List<GenericDataTable> list, string folderDT)
        {
            // Tables are appended to the caller's list, which is not cleared. On an exception the
            // method returns 0, and tables already added stay in the list.
            try
            {
                string[] fields = Directory.GetFiles(folderDT, "*.xgdt");
                if (fields.Count() != fields.Distinct().Count())
                {
                    return -1;//...all names must be unique
                }
                foreach (string file in fields)
                {
                    string filename = Path.GetFileNameWithoutExtension(file);
                    GenericDataTable cCT = (GenericDataTable)ObjectSerializer.ReadXML(new GenericDataTable(), file);
                    // The name comes from the file name because Name is not serialized.
                    cCT.Name = filename;
                    list.Add(cCT);
                }
                // This tests the whole list, so a list that was already filled returns 1 even if
                // the folder has no files.
                if (list.Count == 0)
                {
                    return -2;//...no table defined
                }
                return 1;
            }
            catch
            {
                return 0;
            }
        }
    }
}
