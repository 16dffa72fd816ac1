// Stands in for the CAD program's .NET API, database services (Database, Transaction, ObjectId, entities, xdata): over CadDrawing's drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
#if BRICSCAD
namespace Teigha.DatabaseServices
#else
namespace Autodesk.AutoCAD.DatabaseServices
#endif
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    /// <summary>An entity of the drawing, by reference.</summary>
    public struct ObjectId
    {
        internal ObjectId(CadDrawing.Entity entity) { Entity = entity; }
        internal CadDrawing.Entity Entity { get; }

        /// <summary>The id of the drawing's entity with this handle (null id when there is none).</summary>
        public static ObjectId FromHandle(Drawing drawing, string handle) => new ObjectId(drawing.GetEntity(handle));
    }

    public class Database
    {
        internal Database(Drawing drawing)
        {
            Drawing = drawing;
            TransactionManager = new TransactionManager(drawing);
        }

        internal Drawing Drawing { get; }
        public TransactionManager TransactionManager { get; }
    }

    public class TransactionManager
    {
        readonly Drawing drawing;
        internal TransactionManager(Drawing drawing) { this.drawing = drawing; }
        public Transaction StartTransaction() => new Transaction();
    }

    /// <summary>Objects are read live from the drawing; nothing is held back, so Abort and Commit only end it.</summary>
    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            CadDrawing.Entity e = id.Entity;
            if (e == null || e.Erased) throw new InvalidOperationException("eWasErased");
            switch (e.Type)
            {
                case "INSERT": return new BlockReference(e);
                case "POLYLINE": return new Polyline2d(e);
                default: return new Entity(e);
            }
        }

        public void Abort() { }
        public void Commit() { }
        public void Dispose() { }
    }

    public class DBObject
    {
        internal DBObject(CadDrawing.Entity entity) { Live = entity; }
        internal CadDrawing.Entity Live { get; }
        public ObjectId ObjectId => new ObjectId(Live);
    }

    public class Entity : DBObject
    {
        internal Entity(CadDrawing.Entity entity) : base(entity) { }

        public string Layer => Live.Layer;

        /// <summary>The application's xdata: the application name (1001) first, then its items; null when it has none.</summary>
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            List<Item> x = Live.GetXData(applicationName);
            if (x == null) return null;
            return new ResultBuffer(new[] { new TypedValue(1001, applicationName) }.Concat(x.Select(i => new TypedValue(i.Code, i.Value))));
        }
    }

    public class BlockReference : Entity
    {
        internal BlockReference(CadDrawing.Entity entity) : base(entity) { }
    }

    public class Polyline2d : Entity
    {
        internal Polyline2d(CadDrawing.Entity entity) : base(entity) { }
    }

    public class ResultBuffer
    {
        readonly TypedValue[] values;
        internal ResultBuffer(IEnumerable<TypedValue> values) { this.values = values.ToArray(); }
        public TypedValue[] AsArray() => (TypedValue[])values.Clone();
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
    }
}
