// The other half of EntityUtilsMgd: drawing, erasing and selecting entities in the drawing database (stubs/CadDrawing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class EntityUtilsMgd
    {
        /// <summary>
        /// Holds the last result of Select. It is static, so it is shared by every instance, and
        /// mode "P" reads it.
        /// </summary>
        private static List<Entity> _previous = new List<Entity>();

        /// <summary>
        /// Returns null when the id is null or not a TableRecordIDMgd. That null is then passed on
        /// as the owner.
        /// </summary>
        private static TableRecord Owner(ITableRecordIDMgd blockRecordID) => (blockRecordID as TableRecordIDMgd)?.Record;

        /// <summary>Inserts the block named after the file (its name without folder and extension). The definition in the
        /// drawing is used, unless alwaysImport or it is missing: then the file (a drawing saved by the CAD program) is read
        /// and its model space becomes the block's definition. The block's attributes are created from its definitions.</summary>
        public virtual int DrawBlockRef(out IBlockRefIDMgd blockID, string blockDefFilePathName, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID, bool alwaysImport)
        {
            blockID = null;
            if (string.IsNullOrEmpty(blockDefFilePathName)) return Cv.KO;
            Drawing db = Drawing.Current;
            // Backslashes are turned into '/' before the folder and extension are cut, so
            // "lib\Door.dwg" gives "Door" on any platform.
            string name = Path.GetFileNameWithoutExtension(blockDefFilePathName.Replace('\\', '/'));
            TableRecord block = db.GetRecord(Drawing.BlockTable, name);
            if (block == null || alwaysImport)
            {
                // When the file is missing, an existing definition is still inserted, even with
                // alwaysImport. It fails only when there is no definition at all.
                if (!File.Exists(blockDefFilePathName)) return block == null ? Cv.KO : Insert(out blockID, block, datiBlock, blockRecordID);
                Drawing src;
                try
                {
                    src = Drawing.Load(blockDefFilePathName);
                }
                catch (Exception ex) when (ex is FormatException || ex is IOException || ex is IndexOutOfRangeException)
                {
                    Session.Log("cannot read " + blockDefFilePathName + ": " + ex.Message);
                    return Cv.KO;
                }
                // The loaded drawing's entities become the block's definition. Its INSBASE is the
                // base point only when it holds a point.
                block = TableUtilsMgd.DefineBlock(db, src, name, src.Entities, src.GetVar("INSBASE") as Point3DMgd);
            }
            return Insert(out blockID, block, datiBlock, blockRecordID);
        }

        public virtual int DrawBlockRef(out IBlockRefIDMgd blockID, ITableRecordIDMgd blockDefID, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID)
        {
            blockID = null;
            TableRecord block = (blockDefID as TableRecordIDMgd)?.Record;
            if (block == null || block.Table != Drawing.BlockTable) return Cv.KO;
            return Insert(out blockID, block, datiBlock, blockRecordID);
        }

        /// <summary>
        /// Builds a reference at the origin, with scales 41/42/43 of 1 and rotation 0. datiBlock
        /// then overrides these after the entity is added, and the attributes are created last.
        /// </summary>
        private static int Insert(out IBlockRefIDMgd blockID, TableRecord block, CADDatoArrayMgd datiBlock, ITableRecordIDMgd owner)
        {
            Drawing db = block.Drawing;
            var e = new Entity("INSERT");
            e.Data.Set(2, block.Name);
            e.Data.Set(10, new Point3DMgd());
            foreach (int k in new[] { 41, 42, 43 }) e.Data.Set(k, 1.0);
            e.Data.Set(50, 0.0);
            db.Add(e, Owner(owner));
            EntData.Set(e, Cv.ToItems(datiBlock));
            db.AddAttributesFromDefinition(e);
            blockID = (IBlockRefIDMgd)Cv.Id(e, Cv.BLOCKREF);
            return Cv.OK;
        }

        /// <summary>entityName: a GraphicType code (10020 LINE ... 10045 SURFACE).</summary>
        public virtual int DrawEntity(out IEntityIDMgd entityID, int entityName, CADDatoArrayMgd datiEntity, ITableRecordIDMgd blockRecordID)
        {
            entityID = null;
            // A code that Cv.TypeName does not know gives CD_KO, and entityID stays null.
            string type = Cv.TypeName(entityName);
            if (type == null) return Cv.KO;
            var e = new Entity(type);
            if (entityName == 10036) e.Data.Set(70, 2);
            if (entityName == 10037) e.Data.Set(70, 1);
            // Sets the DXF polyline flags 70: 8 for a 3D polyline (10023), 64 for a polyface mesh
            // (10043), and 0 otherwise.
            if (type == "POLYLINE") e.Data.Set(70, entityName == 10023 ? 8 : entityName == 10043 ? 64 : 0);
            List<Item> data = Cv.ToItems(datiEntity);
            // The layer is set before the entity is added. EntData.Set sets it again and creates
            // the layer when it is missing.
            if (data.Find(8) != null) e.Layer = data.Get(8) as string;
            Drawing.Current.Add(e, Owner(blockRecordID));
            EntData.Set(e, data);
            entityID = Cv.Id(e, 0);
            return Cv.OK;
        }

        /// <summary>polylineName: 10021 LWPOLYLINE, 10023 3D polyline, 10043 polyface mesh, any other a 2D polyline.
        /// The vertices come as an array of points under 10.</summary>
        public virtual int DrawPolyline(out IPolylineIDMgd polylineID, int polylineName, CADDatoArrayMgd datiPolyline, ITableRecordIDMgd blockRecordID)
        {
            // Any other code is drawn as 10022. The returned id is cast to IPolylineIDMgd.
            int code = polylineName == 10021 || polylineName == 10023 || polylineName == 10043 ? polylineName : 10022;
            int r = DrawEntity(out IEntityIDMgd id, code, datiPolyline, blockRecordID);
            polylineID = (IPolylineIDMgd)id;
            return r;
        }

        public virtual int EraseEntity(IEntityIDMgd entityID)
        {
            // Returns CD_KO when the id is not an EntityIDMgd, its entity is gone, or Erase
            // reports false.
            Entity e = (entityID as EntityIDMgd)?.Ent;
            return e != null && e.Drawing.Erase(e) ? Cv.OK : Cv.KO;
        }

        /// <summary>The user picks an entity: the answer is its handle, optionally followed by the picked point
        /// ("1A3 10,20,0"). Enter gives 0, a cancel -1.</summary>
        public virtual int SelEntity(string message, out IEntityIDMgd entityID, out Point3DMgd selPoint)
        {
            int r = Pick(message, e => true, out Entity ent, out selPoint);
            entityID = Cv.Id(ent, 0);
            return r;
        }

        public virtual int SelBlockRef(string message, out IBlockRefIDMgd entityID, out Point3DMgd selPoint)
        {
            int r = Pick(message, e => e.Type == "INSERT", out Entity ent, out selPoint);
            entityID = (IBlockRefIDMgd)Cv.Id(ent, Cv.BLOCKREF);
            return r;
        }

        public virtual int SelPolyline(string message, out IPolylineIDMgd entityID, out Point3DMgd selPoint)
        {
            int r = Pick(message, Cv.IsPolyline, out Entity ent, out selPoint);
            entityID = (IPolylineIDMgd)Cv.Id(ent, Cv.POLYLINE);
            return r;
        }

        /// <summary>
        /// Asks until an answer names an entity that passes fits. A null answer (cancel) returns
        /// CANCEL and a blank one returns CD_KO. An unknown handle or the wrong kind is logged and
        /// asked again.
        /// </summary>
        internal static int Pick(string message, Func<Entity, bool> fits, out Entity ent, out Point3DMgd point)
        {
            ent = null;
            point = null;
            while (true)
            {
                string answer = Session.Answer(message);
                if (answer == null) return Cv.CANCEL;
                answer = answer.Trim();
                if (answer.Length == 0) return Cv.KO;
                // Splits at the first space only: "1A3 10,20,0" gives the handle "1A3" and the
                // point text "10,20,0".
                string[] parts = answer.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                Entity e = Drawing.Current.GetEntity(parts[0]);
                if (e == null || !fits(e))
                {
                    Session.Log(e == null ? "No entity with handle " + parts[0] + "." : "Not an entity of the kind asked: " + e.Type + ".");
                    continue;
                }
                ent = e;
                point = parts.Length > 1 ? Drawing.ParsePoint(parts[1].Trim()) : null;
                // When no point is given or it does not parse, a copy of the entity's 10 point is
                // used, else of its first vertex, else the origin.
                if (point == null)
                {
                    var p = e.Data.Get(10) as Point3DMgd ?? e.Vertices.FirstOrDefault()?.Point ?? new Point3DMgd();
                    point = new Point3DMgd(p.x, p.y, p.z);
                }
                return Cv.OK;
            }
        }

        /// <summary>selectionMode: "_X"/"X" the whole drawing, "_W"/"_C" window/crossing pt1[0]-pt2, "_L" the last entity,
        /// "_P" the previous selection, null (or any other) the user's pick: handles separated by spaces or commas.
        /// Only entities passing the filter are taken; each is appended as an id of the kind asked (entityType).
        /// Returns the number selected; -1 when the pick is cancelled.</summary>
        public virtual int SSGetEntity(CADDatoArrayMgd entityIDArray, string selectionMode, CADDatoArrayMgd pt1, Point3DMgd pt2, CADDatoArrayMgd filter, int entityType)
        {
            return Select(entityIDArray, selectionMode, pt1, pt2, filter, entityType, Drawing.Current.Entities);
        }

        /// <summary>As above, among the entities of the block definition given (null: model space).</summary>
        public virtual int SSGetEntity(CADDatoArrayMgd entityIDArray, string selectionMode, CADDatoArrayMgd pt1, Point3DMgd pt2, CADDatoArrayMgd filter, ITableRecordIDMgd brID)
        {
            TableRecord block = Owner(brID);
            // This variant takes no entityType: it always passes Cv.ENT - 1 as the id kind.
            return Select(entityIDArray, selectionMode, pt1, pt2, filter, Cv.ENT - 1, block?.Entities ?? Drawing.Current.Entities);
        }

        private static int Select(CADDatoArrayMgd result, string mode, CADDatoArrayMgd pt1, Point3DMgd pt2, CADDatoArrayMgd filter, int kind, List<Entity> space)
        {
            List<Item> f = Cv.ToItems(filter);
            // Leading blanks and underscores are removed and case is ignored, so "_x", " X" and
            // "x" all select the whole space.
            string m = (mode ?? "").Trim().TrimStart('_').ToUpperInvariant();
            IEnumerable<Entity> found;
            switch (m)
            {
                case "X":
                    found = space;
                    break;
                case "W":
                case "C":
                    // The window uses the first item of pt1 as one corner and pt2 as the other.
                    // Either one missing gives CD_KO.
                    Point3DMgd a = pt1 != null && pt1.GetCount() > 0 ? pt1[0].GetPunto() : null;
                    if (a == null || pt2 == null) return Cv.KO;
                    found = space.Where(e => InWindow(e, a, pt2, m == "C"));
                    break;
                case "L":
                    // Takes the last non-erased entity in the order of space.
                    found = space.Where(e => !e.Erased).Reverse().Take(1);
                    break;
                case "P":
                    found = _previous.Where(e => !e.Erased);
                    break;
                default:
                    // A non-null mode the switch does not know becomes the prompt text. Unknown
                    // handles are dropped and repeated ones are counted once.
                    string answer = Session.Answer(mode == null ? "Select objects: " : mode);
                    if (answer == null) return Cv.CANCEL;
                    found = answer.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                                  .Select(h => Drawing.Current.GetEntity(h)).Where(e => e != null).Distinct();
                    break;
            }
            List<Entity> sel = Drawing.Select(found, f);
            int n = 0;
            foreach (Entity e in sel)
            {
                // Entities the requested kind cannot wrap are skipped and not counted.
                IEntityIDMgd id = Cv.Id(e, kind);
                if (id == null) continue;
                result?.Add(result.GetCount(), id);
                n++;
            }
            _previous = sel;
            return n > 0 ? Cv.OK : Cv.KO;
        }

        /// <summary>
        /// Compares only the XY of the entity's extents with the window, whose corners may come in
        /// any order. Window (0,0)-(10,10) with extents (5,5)-(12,6) passes the crossing test but
        /// not the window test.
        /// </summary>
        private static bool InWindow(Entity e, Point3DMgd a, Point3DMgd b, bool crossing)
        {
            if (!e.Drawing.GetExtents(e, out Point3DMgd lo, out Point3DMgd hi)) return false;
            double x0 = Math.Min(a.x, b.x), x1 = Math.Max(a.x, b.x), y0 = Math.Min(a.y, b.y), y1 = Math.Max(a.y, b.y);
            if (crossing) return lo.x <= x1 && hi.x >= x0 && lo.y <= y1 && hi.y >= y0;
            return lo.x >= x0 && hi.x <= x1 && lo.y >= y0 && hi.y <= y1;
        }
    }
}
