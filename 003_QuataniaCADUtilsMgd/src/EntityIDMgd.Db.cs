// The other half of the entity id wrappers: each member works on the entity of the drawing database (stubs/CadDrawing).
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    internal unsafe partial class EntityIDMgd
    {
        internal Entity Ent => Native.Target(_entID) as Entity;

        private void ReleaseNative()
        {
            Native.Free(_entID);
            _entID = null;
        }

        private Entity Live => Ent is Entity e && !e.Erased ? e : null;

        public virtual bool IsValid() => Live != null;

        public virtual bool IsNull() => _entID == null;

        /// <summary>Request by key: each entry's value is filled in place (the n-th entry of a key gets the n-th value).</summary>
        public virtual int GetDato(CADDatoArrayMgd dati)
        {
            Entity e = Live;
            if (e == null || dati == null) return Cv.KO;
            int found = 0;
            var seen = new Dictionary<int, int>();
            for (int i = 0; i < dati.GetCount(); i++)
            {
                int k = dati[i].Tipo;
                seen.TryGetValue(k, out int n);
                seen[k] = n + 1;
                object v = EntData.Get(e, k, n);
                if (v == null) continue;
                Cv.Set(dati[i], v);
                found++;
            }
            return found > 0 || dati.GetCount() == 0 ? Cv.OK : Cv.KO;
        }

        public virtual int SetDato(CADDatoArrayMgd dati)
        {
            Entity e = Live;
            if (e == null) return Cv.KO;
            EntData.Set(e, Cv.ToItems(dati));
            return Cv.OK;
        }

        public virtual int GetLayer(ref string layer)
        {
            if (Live == null) return Cv.KO;
            layer = Live.Layer;
            return Cv.OK;
        }

        public virtual int SetLayer(string layer)
        {
            if (Live == null || string.IsNullOrEmpty(layer)) return Cv.KO;
            EntData.Set(Live, new List<Item> { new Item(8, layer) });
            return Cv.OK;
        }

        public virtual int SetColor(int color)
        {
            if (Live == null) return Cv.KO;
            Live.Color = color;
            return Cv.OK;
        }

        /// <summary>All the entity's xdata (each application's name, code 1001, then its items), or, when the array
        /// starts with an application name, that application's items after it.</summary>
        public virtual int GetXData(CADDatoArrayMgd xData)
        {
            Entity e = Live;
            if (e == null || xData == null) return Cv.KO;
            if (xData.GetCount() > 0 && xData[0].Tipo == 1001 && xData[0].GetStringa() != null)
                return GetXData(xData[0].GetStringa(), xData);
            foreach (var kv in e.XData)
            {
                xData.Add(1001, kv.Key);
                foreach (Item i in kv.Value) Append(xData, i);
            }
            return e.XData.Count > 0 ? Cv.OK : Cv.KO;
        }

        /// <summary>Appends the application's name (code 1001) and its items; CD_KO when the entity has none.</summary>
        public virtual int GetXData(string nomeApp, CADDatoArrayMgd xData)
        {
            Entity e = Live;
            List<Item> items = e?.GetXData(nomeApp);
            if (items == null || xData == null) return Cv.KO;
            int n = xData.GetCount();
            if (!(n > 0 && xData[n - 1].Tipo == 1001 && string.Equals(xData[n - 1].GetStringa(), nomeApp, StringComparison.OrdinalIgnoreCase)))
                xData.Add(1001, nomeApp);
            foreach (Item i in items) Append(xData, i);
            return Cv.OK;
        }

        private static void Append(CADDatoArrayMgd a, Item i)
        {
            a.Add(i.Code);
            Cv.Set(a[a.GetCount() - 1], i.Value);
        }

        /// <summary>Each application name (1001) starts that application's xdata; its items replace what it held.</summary>
        public virtual int SetXData(CADDatoArrayMgd xdata)
        {
            Entity e = Live;
            if (e == null) return Cv.KO;
            return EntData.SetXData(e, Cv.ToItems(xdata)) ? Cv.OK : Cv.KO;
        }

        public virtual int GetAsciiHandle(ref string asciiHandle)
        {
            if (Ent == null) return Cv.KO;
            asciiHandle = Ent.Handle;
            return Cv.OK;
        }

        public virtual int GetBlockIDOwner(out IBlockIDMgd blockId)
        {
            blockId = Live?.Block != null ? Cv.RecordId(Live.Block) as IBlockIDMgd : null;
            return blockId != null ? Cv.OK : Cv.KO;
        }

        public virtual int GetGraphicalType() => Live == null ? 0 : Cv.TypeCode(Live);

        /// <summary>matrix: 4x4, row-major, applied to column vectors.</summary>
        public virtual int TransformBy(double[,] matrix)
        {
            if (Live == null || matrix == null || matrix.GetLength(0) < 3 || matrix.GetLength(1) < 4) return Cv.KO;
            var m = Drawing.Identity();
            for (int r = 0; r < Math.Min(4, matrix.GetLength(0)); r++)
                for (int c = 0; c < 4; c++) m[r, c] = matrix[r, c];
            Live.Drawing.Transform(Live, m);
            return Cv.OK;
        }

        public virtual int GetGeomExtents(out Point3DMgd bottomLeftBack, out Point3DMgd upperRightFront)
        {
            if (Live == null)
            {
                bottomLeftBack = new Point3DMgd();
                upperRightFront = new Point3DMgd();
                return Cv.KO;
            }
            return Live.Drawing.GetExtents(Live, out bottomLeftBack, out upperRightFront) ? Cv.OK : Cv.KO;
        }

        /// <summary>Highlights the entity (the host logs it).</summary>
        public virtual int Select()
        {
            if (Live == null) return Cv.KO;
            Session.Log("selected: " + Live.Type + " " + Live.Handle);
            return Cv.OK;
        }

        public virtual IEntityIDMgd GetCopiaAs(int newEntityType) => Cv.Id(Live, newEntityType);

        public virtual int GetDictionary(string key, CADDatoArrayMgd dictData)
        {
            if (Live == null || key == null || !Live.Dictionaries.TryGetValue(key, out List<Item> d)) return Cv.KO;
            foreach (Item i in d) Append(dictData, i);
            return Cv.OK;
        }

        public virtual int HasDictionary(string key) => Live != null && key != null && Live.Dictionaries.ContainsKey(key) ? Cv.OK : Cv.KO;

        public virtual int SetDictionary(string key, CADDatoArrayMgd dictData)
        {
            if (Live == null || key == null) return Cv.KO;
            Live.Dictionaries[key] = Cv.ToItems(dictData);
            return Cv.OK;
        }
    }

    internal unsafe partial class PolylineIDMgd
    {
        /// <summary>Appends one vertex: 10 point, 42 bulge, 40/41 widths.</summary>
        public virtual int AppendVertex(CADDatoArrayMgd dati)
        {
            Entity e = Ent;
            if (e == null || e.Erased || dati == null || !dati.HasTipo(10)) return Cv.KO;
            List<Item> d = Cv.ToItems(dati);
            e.Vertices.Add(new Vertex(d.Get(10) as Point3DMgd ?? new Point3DMgd(), D(d.Get(42)), D(d.Get(40)), D(d.Get(41))));
            return Cv.OK;
        }

        private static double D(object v) => v == null ? 0 : Convert.ToDouble(v);

        /// <summary>For each requested key, one array over the vertices: 10 points, 42 bulges, 40/41 widths,
        /// -3 each vertex's data (an array per vertex).</summary>
        public virtual int GetVertexes(CADDatoArrayMgd dati)
        {
            Entity e = Ent;
            if (e == null || e.Erased || dati == null) return Cv.KO;
            if (dati.GetCount() == 0) dati.Add(10);
            for (int i = 0; i < dati.GetCount(); i++) Cv.Set(dati[i], EntData.VertexList(e, dati[i].Tipo, false));
            return Cv.OK;
        }

        /// <summary>As GetVertexes; the points of a polyline with an elevation or a plane come in world coordinates.</summary>
        public virtual int GetVertexesWCS(CADDatoArrayMgd dati)
        {
            Entity e = Ent;
            if (e == null || e.Erased || dati == null) return Cv.KO;
            if (dati.GetCount() == 0) dati.Add(10);
            for (int i = 0; i < dati.GetCount(); i++) Cv.Set(dati[i], EntData.VertexList(e, dati[i].Tipo, true));
            return Cv.OK;
        }

        /// <summary>Each key with an array replaces that property of the vertices (10 replaces the vertices themselves).</summary>
        public virtual int SetVertexes(CADDatoArrayMgd dati)
        {
            Entity e = Ent;
            if (e == null || e.Erased) return Cv.KO;
            EntData.Set(e, Cv.ToItems(dati));
            return Cv.OK;
        }
    }

    internal unsafe partial class BlockRefIDMgd
    {
        private Entity Insert => Ent is Entity e && !e.Erased && e.Type == "INSERT" ? e : null;

        /// <summary>For each requested key, one array over the attributes (2 tag, 1 value, 10 position, 8 layer ...).</summary>
        public virtual int GetAttributes(CADDatoArrayMgd datiMgd)
        {
            Entity e = Insert;
            if (e == null || datiMgd == null) return Cv.KO;
            for (int i = 0; i < datiMgd.GetCount(); i++)
            {
                int k = datiMgd[i].Tipo;
                Cv.Set(datiMgd[i], e.Attributes.Select(a => new Item(k, EntData.Get(a, k, 0))).ToList());
            }
            return e.Attributes.Count > 0 ? Cv.OK : Cv.KO;
        }

        /// <summary>Request by key on the attribute with this tag.</summary>
        public virtual int GetAttribute(string tag, CADDatoArrayMgd datiMgd)
        {
            Entity a = Insert?.GetAttribute(tag);
            if (a == null || datiMgd == null) return Cv.KO;
            for (int i = 0; i < datiMgd.GetCount(); i++) Cv.Set(datiMgd[i], EntData.Get(a, datiMgd[i].Tipo, 0));
            return Cv.OK;
        }

        /// <summary>Parallel arrays by key (2 tags, 1 values, ...): each attribute named in the tag array gets the other
        /// arrays' values at its index. Without a tag array, the arrays apply to the attributes in order.</summary>
        public virtual int SetAttributes(CADDatoArrayMgd datiMgd)
        {
            Entity e = Insert;
            if (e == null) return Cv.KO;
            List<Item> d = Cv.ToItems(datiMgd);
            var tags = d.Get(2) as List<Item>;
            int count = tags?.Count ?? e.Attributes.Count;
            int done = 0;
            for (int j = 0; j < count; j++)
            {
                Entity a = tags != null ? e.GetAttribute(tags[j].Value as string) : e.Attributes[j];
                if (a == null) continue;
                var values = d.Where(i => i.Code != 2 && i.Value is List<Item> l && l.Count > j)
                              .Select(i => new Item(i.Code, ((List<Item>)i.Value)[j].Value)).ToList();
                EntData.Set(a, values);
                done++;
            }
            return done > 0 ? Cv.OK : Cv.KO;
        }

        /// <summary>Sets the data of the attribute with this tag (1 value, 8 layer, 10 position ...).</summary>
        public virtual int SetAttribute(string tag, CADDatoArrayMgd datiMgd)
        {
            Entity a = Insert?.GetAttribute(tag);
            if (a == null) return Cv.KO;
            EntData.Set(a, Cv.ToItems(datiMgd));
            return Cv.OK;
        }

        public virtual int GetBlockID(out IBlockIDMgd blockId)
        {
            Entity e = Insert;
            blockId = e == null ? null : Cv.RecordId(e.Drawing.GetRecord(Drawing.BlockTable, e.BlockName)) as IBlockIDMgd;
            return blockId != null ? Cv.OK : Cv.KO;
        }

        public virtual int Explode() => Explode(null);

        /// <summary>Replaces the block reference with copies of the block's entities (placed by the reference) and
        /// its attributes as texts; the new entities' ids are appended to resEnts.</summary>
        public virtual int Explode(CADDatoArrayMgd resEnts)
        {
            Entity e = Insert;
            if (e == null) return Cv.KO;
            Drawing db = e.Drawing;
            TableRecord block = db.GetRecord(Drawing.BlockTable, e.BlockName);
            double[,] m = db.InsertMatrix(e);
            var made = new List<Entity>();
            foreach (Entity b in block?.Entities.Where(x => x.Type != "ATTDEF").ToList() ?? new List<Entity>())
            {
                Entity c = db.Clone(b);
                if (c.Layer == "0") c.Layer = e.Layer;
                db.Transform(c, m);
                made.Add(c);
            }
            foreach (Entity a in e.Attributes.ToList())
            {
                var t = new Entity("TEXT") { Data = Item.Copy(a.Data.Where(i => i.Code != 2 && i.Code != 70)) };
                made.Add(db.Add(t));
            }
            db.Erase(e);
            if (resEnts != null)
                foreach (Entity c in made) resEnts.Add(resEnts.GetCount(), Cv.Id(c, 0));
            return Cv.OK;
        }
    }
}
