// The other half of TableUtilsMgd, TableRecordIDMgd, LayerIDMgd and DatabaseMgd: symbol tables and drawings of the
// drawing database (stubs/CadDrawing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class TableUtilsMgd
    {
        /// <summary>Returns the layer, creating it when missing; dati sets its data (62 colour, 6 linetype, 10207 locked ...).</summary>
        public virtual int AddLayer(out ILayerIDMgd layerID, string layerName, CADDatoArrayMgd dati, IDatabaseMgd databaseID)
        {
            // Delegates to AddTableRecord with 10051, the layer table code in Cv.TableName.
            int r = AddTableRecord(out ITableRecordIDMgd rec, 10051, layerName, dati, databaseID);
            layerID = rec as ILayerIDMgd;
            return r;
        }

        public virtual int AddTableRecord(out ITableRecordIDMgd tableRecord, int tableType, string name, CADDatoArrayMgd dati, IDatabaseMgd databaseID)
        {
            // The out value is cleared first, so every failure returns KO with a null record.
            tableRecord = null;
            string table = Cv.TableName(tableType);
            if (table == null || string.IsNullOrEmpty(name)) return Cv.KO;
            Drawing db = Cv.Db(databaseID);
            // Checked before AddRecord, because once it has run the record always exists; this way
            // only a newly created layer gets colour 7, and a 62 in dati still overrides it
            // because the data is applied afterwards.
            bool isNew = db.GetRecord(table, name) == null;
            TableRecord r = db.AddRecord(table, name);
            if (isNew && table == Drawing.LayerTable) r.Data.Set(62, 7);
            // A code 2 entry in dati renames the record, as handled by SetData.
            TableRecordIDMgd.SetData(r, Cv.ToItems(dati));
            tableRecord = Cv.RecordId(r);
            return Cv.OK;
        }

        public virtual int EraseTableRecord(ITableRecordIDMgd tableRecordID)
        {
            TableRecord r = (tableRecordID as TableRecordIDMgd)?.Record;
            // An unknown, foreign or erased id has no Record and gives KO; otherwise the result of
            // EraseRecord decides.
            return r != null && r.Drawing.EraseRecord(r) ? Cv.OK : Cv.KO;
        }

        public virtual int FindLayerByName(out ILayerIDMgd layerID, string layerName, IDatabaseMgd databaseID)
        {
            int r = FindTableRecord(out ITableRecordIDMgd rec, 10051, layerName, databaseID);
            layerID = rec as ILayerIDMgd;
            return r;
        }

        public virtual int FindTableRecord(out ITableRecordIDMgd tableRecordID, int tableType, string tableRecordName, IDatabaseMgd databaseID)
        {
            string table = Cv.TableName(tableType);
            // An unknown table code skips the lookup, so both the id and the result report
            // failure.
            TableRecord r = table == null ? null : Cv.Db(databaseID).GetRecord(table, tableRecordName);
            tableRecordID = Cv.RecordId(r);
            return r != null ? Cv.OK : Cv.KO;
        }

        /// <summary>Appends the names (code 2) of the table's records that start with the prefix; returns how many.</summary>
        public virtual int FindTableRecordsByNamePrefix(CADDatoArrayMgd tableRecordNames, int tableType, string tableRecordNamePrefix, IDatabaseMgd database)
        {
            string table = Cv.TableName(tableType);
            if (table == null || tableRecordNames == null) return 0;
            int n = 0;
            // Names are appended after any entries already in the array, and only the matches are
            // counted.
            foreach (TableRecord r in Cv.Db(database).Records(table))
            {
                // A null prefix matches every record, and case is ignored, so "ab" matches "ABC".
                if (!r.Name.StartsWith(tableRecordNamePrefix ?? "", StringComparison.OrdinalIgnoreCase)) continue;
                tableRecordNames.Add(2, r.Name);
                n++;
            }
            return n;
        }

        public virtual int Insert(out IBlockIDMgd blockId, string blockName, IDatabaseMgd dbSource, IDatabaseMgd dbDestination, bool preserveSourceDatabase)
        {
            // Uses the same block name in both drawings.
            return Insert(out blockId, blockName, blockName, dbSource, dbDestination, preserveSourceDatabase);
        }

        /// <summary>Copies the block definition (with the blocks and layers it uses) from one drawing to the other.</summary>
        public virtual int Insert(out IBlockIDMgd blockId, string sourceBlockName, string destinationBlockName, IDatabaseMgd dbSource, IDatabaseMgd dbDestination, bool preserveSourceDatabase)
        {
            blockId = null;
            Drawing src = Cv.Db(dbSource), dst = Cv.Db(dbDestination);
            TableRecord b = src.GetRecord(Drawing.BlockTable, sourceBlockName);
            if (b == null || string.IsNullOrEmpty(destinationBlockName)) return Cv.KO;
            // Within one drawing under the same name, the existing block is returned without
            // copying.
            TableRecord r = src == dst && string.Equals(sourceBlockName, destinationBlockName, StringComparison.OrdinalIgnoreCase)
                ? b : DefineBlock(dst, src, destinationBlockName, b.Entities, b.Data.Get(10) as Point3DMgd);
            blockId = Cv.RecordId(r) as IBlockIDMgd;
            return Cv.OK;
        }

        /// <summary>Defines (or redefines) a block in dst from entities of src, bringing the layers and nested blocks they use.</summary>
        internal static TableRecord DefineBlock(Drawing dst, Drawing src, string name, IEnumerable<Entity> entities, Point3DMgd origin)
        {
            // AddRecord gives the existing block when the name is present, so its old entities are
            // erased before copying; the list is taken as a snapshot so that erasing does not
            // change the collection being walked.
            TableRecord block = dst.AddRecord(Drawing.BlockTable, name);
            foreach (Entity old in block.Entities.ToList()) dst.Erase(old);
            // The origin is copied into a new point, and a null origin leaves the block's current
            // one.
            if (origin != null) block.Data.Set(10, new Point3DMgd(origin.x, origin.y, origin.z));
            foreach (Entity e in entities.ToList())
            {
                // A nested block is defined first, recursively with its own origin, only when dst
                // lacks it; a block already present in dst is kept as it is, not redefined.
                if (e.Type == "INSERT" && dst.GetRecord(Drawing.BlockTable, e.BlockName) == null && src.GetRecord(Drawing.BlockTable, e.BlockName) is TableRecord nested && nested != block)
                    DefineBlock(dst, src, nested.Name, nested.Entities, nested.Data.Get(10) as Point3DMgd);
                if (dst.GetRecord(Drawing.LayerTable, e.Layer) == null && src.GetRecord(Drawing.LayerTable, e.Layer) is TableRecord lay)
                    dst.AddRecord(Drawing.LayerTable, lay.Name).Data = Item.Copy(lay.Data);
                dst.Clone(e, block);
            }
            return block;
        }
    }

    internal unsafe partial class TableRecordIDMgd
    {
        /// <summary>
        /// An erased record reads as null here, so every method below treats an erased record like
        /// a freed one.
        /// </summary>
        internal TableRecord Record => Native.Target(_trID) is TableRecord r && !r.Erased ? r : null;

        internal void Attach(ITableRecordID* p) => _trID = p;

        private void ReleaseNative()
        {
            // The pointer is cleared after freeing, so Record later returns null and a second
            // release frees nothing.
            Native.Free(_trID);
            _trID = null;
        }

        public virtual int IsValid() => Record != null ? Cv.OK : Cv.KO;

        /// <summary>Request by key: 2 name; a layer's 62 colour, 6 linetype, 10201-10203 colour parts, 10207 locked,
        /// 10208 frozen, 10209 off; a block's 10 origin; other keys by code.</summary>
        public virtual int GetDato(CADDatoArrayMgd dati)
        {
            TableRecord r = Record;
            if (r == null || dati == null) return Cv.KO;
            for (int i = 0; i < dati.GetCount(); i++)
            {
                // Each entry's Tipo is the key, and its value is written back into that same
                // entry.
                int k = dati[i].Tipo;
                // Stored values win, and the layer and block defaults below apply only to keys
                // that have no value.
                object v = k == 2 ? r.Name : r.Data.Get(k);
                if (v == null && r.Table == Drawing.LayerTable)
                {
                    // A negative colour means off. Example: with 62 = -3 the aci is 3, key 10209
                    // gives 1, and keys 10201, 10202 and 10203 give 0, 255 and 0 from 0x00FF00
                    // shifted by 16, 8 and 0 bits.
                    int aci = r.Data.Get(62) is object c ? Math.Abs(Convert.ToInt32(c)) : 7;
                    if (k == 10207 || k == 10208) v = 0;
                    else if (k == 10209) v = r.Data.Get(62) is object c2 && Convert.ToInt32(c2) < 0 ? 1 : 0;
                    else if (k == 6) v = "CONTINUOUS";
                    else if (k >= 10201 && k <= 10203) v = (Cv.AciToRgb(aci) >> (8 * (10203 - k))) & 0xFF;
                }
                // A block without an origin reports a Point3DMgd built with the default
                // constructor.
                if (v == null && r.Table == Drawing.BlockTable && k == 10) v = new Point3DMgd();
                // Entries still without a value are left unchanged, because Set ignores null.
                Cv.Set(dati[i], v);
            }
            return Cv.OK;
        }

        public virtual int SetDato(CADDatoArrayMgd dati)
        {
            TableRecord r = Record;
            if (r == null) return Cv.KO;
            // A null dati gives an empty list, so the call returns OK and changes nothing.
            SetData(r, Cv.ToItems(dati));
            return Cv.OK;
        }

        internal static void SetData(TableRecord r, List<Item> items)
        {
            foreach (Item i in items)
            {
                if (i.Code == 2)
                {
                    // A name that is empty or not a string is ignored, so a record is never left
                    // unnamed by this path.
                    if (i.Value is string name && name.Length > 0) r.Name = name;
                }
                else r.Data.Set(i.Code, i.Value);
            }
        }
    }

    internal unsafe partial class LayerIDMgd
    {
        public virtual int GetIsLocked(ref bool isLocked)
        {
            if (Record == null) return Cv.KO;
            // Any nonzero stored value counts as locked, and a missing 10207 reads as unlocked.
            isLocked = Record.Data.Get(10207) is object l && Convert.ToInt32(l) != 0;
            return Cv.OK;
        }

        public virtual int SetIsLocked(bool isLocked)
        {
            if (Record == null) return Cv.KO;
            // Stored as 1 or 0 under the same key that GetDato reads.
            Record.Data.Set(10207, isLocked ? 1 : 0);
            return Cv.OK;
        }
    }

    internal unsafe partial class DatabaseMgd
    {
        /// <summary>
        /// Null once the handle has been released, or when its target is not a Drawing.
        /// </summary>
        internal Drawing Drawing => Native.Target(_db) as Drawing;

        /// <summary>
        /// Each call allocates a new handle, which the wrapper frees in ReleaseNative.
        /// </summary>
        internal static DatabaseMgd Of(Drawing d) => new DatabaseMgd((IDatabase*)Native.Alloc(d));

        private void ReleaseNative()
        {
            Native.Free(_db);
            _db = null;
        }

        public virtual int IsValid() => Drawing != null ? Cv.OK : Cv.KO;

        public virtual int GetLuprec(ref int luprec)
        {
            // luprec keeps its old value when the variable is missing, yet the result is still OK
            // as long as the drawing exists.
            if (Drawing?.GetVar("LUPREC") is object v) luprec = Convert.ToInt32(v);
            return Drawing != null ? Cv.OK : Cv.KO;
        }

        public virtual int GetVar(string name, CADDatoArrayMgd var) => Drawing == null ? Cv.KO : GeneralUtilsMgd.GetVar(Drawing, name, var);

        public virtual int SetVar(string name, CADDatoArrayMgd var) => Drawing == null ? Cv.KO : GeneralUtilsMgd.SetVar(Drawing, name, var);

        public virtual int GetEntityID(out IEntityIDMgd entID, string asciiHandle)
        {
            // Kind ENT wraps any entity that is found as a plain EntityIDMgd; an unknown handle or
            // a released drawing gives null and KO.
            entID = Cv.Id(Drawing?.GetEntity(asciiHandle), Cv.ENT);
            return entID != null ? Cv.OK : Cv.KO;
        }

        public virtual int GetEntityID(out IPolylineIDMgd entID, string asciiHandle)
        {
            // Kind POLYLINE gives null for an entity that is not a polyline, so the result is KO.
            entID = (IPolylineIDMgd)Cv.Id(Drawing?.GetEntity(asciiHandle), Cv.POLYLINE);
            return entID != null ? Cv.OK : Cv.KO;
        }

        public virtual int GetEntityID(ref IBlockRefIDMgd entID, string asciiHandle)
        {
            // The ref value is overwritten, and on failure it is set to null.
            entID = (IBlockRefIDMgd)Cv.Id(Drawing?.GetEntity(asciiHandle), Cv.BLOCKREF);
            return entID != null ? Cv.OK : Cv.KO;
        }

        public virtual void Libera()
        {
            Dispose();
        }

        public virtual int SaveAs(string fullFileName)
        {
            if (Drawing == null || string.IsNullOrEmpty(fullFileName)) return Cv.KO;
            Drawing.Save(fullFileName);
            return Cv.OK;
        }

        public virtual int GetFileName(ref string fileName)
        {
            if (Drawing == null) return Cv.KO;
            // A drawing that has never been saved reports an empty string.
            fileName = Drawing.FileName ?? "";
            return Cv.OK;
        }

        public virtual int GetOriginalFileName(ref string fileName) => GetFileName(ref fileName);

        /// <summary>A new drawing holding copies of the entities given (ids in IDsMgd), moved so that basePoint is its origin.</summary>
        public virtual int WBlock(out IDatabaseMgd outputDbMgd, CADDatoArrayMgd IDsMgd, Point3DMgd basePoint)
        {
            outputDbMgd = null;
            if (Drawing == null || IDsMgd == null) return Cv.KO;
            var dst = new Drawing();
            // Entries that do not resolve to a live entity, such as other id kinds or erased
            // entities, are dropped without error.
            var ents = Cv.ToItems(IDsMgd).Select(i => i.Value as Entity).Where(e => e != null && !e.Erased).ToList();
            // A temporary "*WBLOCK" block collects the copies, so DefineBlock brings the layers
            // and nested blocks they use into the new drawing.
            TableRecord tmp = TableUtilsMgd.DefineBlock(dst, Drawing, "*WBLOCK", ents, null);
            double[,] move = Drawing.Identity();
            if (basePoint != null)
            {
                // Example: basePoint (10, 5, 0) shifts every copy by (-10, -5, 0), so that point
                // lands on the origin.
                move[0, 3] = -basePoint.x;
                move[1, 3] = -basePoint.y;
                move[2, 3] = -basePoint.z;
            }
            // Each entity of the temporary block is cloned with Clone(e) and the copy is moved.
            foreach (Entity e in tmp.Entities.ToList())
            {
                Entity c = dst.Clone(e);
                dst.Transform(c, move);
            }
            // The temporary block's entities and record are then erased, so only the moved copies
            // remain.
            foreach (Entity e in tmp.Entities.ToList()) dst.Erase(e);
            dst.EraseRecord(tmp);
            // The new drawing gets its own handle, owned by the returned wrapper.
            outputDbMgd = Of(dst);
            return Cv.OK;
        }
    }
}
