/*
 * An ordered list of pairs, each an int key ("tipo") and a value that is a double, int, string,
 * point, entity ID or nested array. Add appends without checking for duplicates, and the lookup
 * getters read the first entry that has the key. Every entry is a CADDatoEnumerator, and the same
 * class is the foreach cursor. While iterating, each CADDato accessor on the cursor redirects to
 * the list entry at its index, so the loop variable reads and writes the array in place. The
 * indexer hands out the stored entries themselves, so a Set through it also changes the array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    public partial class CADDatoArrayMgd : System.Collections.IEnumerable
    {
        /// <summary>
        /// The physical kind of a stored value, as reported by CADDato.TipoFisico; NON_DEFINITO
        /// covers both a null value and a type outside this list.
        /// </summary>
        public enum TipoFisico
        {
            NON_DEFINITO = 0,
            REALE = 1,
            INTERO = 2,
            STRINGA = 3,
            PUNTO = 4,
            ARRAY = 5,
            ENTITYID = 6
        }

        /// <summary>
        /// One pair seen from outside. Tipo is the key and TipoFisico tells which getter fits. Each
        /// Set replaces the value, possibly with one of a different type, while the key stays the
        /// same.
        /// </summary>
        public interface CADDato
        {
            void Set(double value);
            void Set(int value);
            void Set(string value);
            void Set(Point3DMgd value);
            void Set(CADDatoArrayMgd value);
            void Set(IEntityIDMgd value);
            int Tipo { get; }
            int TipoFisico { get; }
            double GetDouble();
            int GetIntero();
            string GetStringa();
            Point3DMgd GetPunto();
            CADDatoArrayMgd GetArray();
            IEntityIDMgd GetEntityID();
        }

        /// <summary>
        /// Has two roles. Built with a key and a value, it is a stored entry with no list and index
        /// -1, so the accessors use its own fields. Built with a list, it is a cursor: once
        /// MoveNext has moved the index to 0 or more, the accessors read and write the list entry
        /// at that index instead.
        /// </summary>
        private class CADDatoEnumerator : System.Collections.IEnumerator, CADDato
        {
            public CADDatoEnumerator(List<CADDatoEnumerator> list)
            {
                this._iterIndex = -1;
                this._iterListRef = list;
                this._key = 0;
                this._value = null;
            }

            public CADDatoEnumerator(int key, object value)
            {
                this._iterListRef = null;
                this._iterIndex = -1;
                this._key = key;
                this._value = value;
            }

            /// <summary>
            /// Writes to the list entry under the cursor while iterating, and otherwise to this
            /// object's own field.
            /// </summary>
            private void SetValueObject(object value)
            {
                if (_iterIndex >= 0) 
                {
                    this._iterListRef[_iterIndex]._value = value;
                }
                else
                {
                    this._value = value;
                }
            }

            private object GetValueObject()
            {
                if (_iterIndex >= 0)
                {
                    return this._iterListRef[_iterIndex]._value;
                }
                else
                {
                    return this._value;
                }
            }

            public void Set(double value)
            {
                this.SetValueObject(value);
            }

            public void Set(int value)
            {
                this.SetValueObject(value);
            }
            
            public void Set(string value)
            {
                this.SetValueObject(value);
            }

            public void Set(Point3DMgd value)
            {
                this.SetValueObject(value);
            }

            public void Set(CADDatoArrayMgd value)
            {
                this.SetValueObject(value);
            }

            public void Set(IEntityIDMgd value)
            {
                this.SetValueObject(value);
            }

            /// <summary>
            /// Returns the key; a cursor that has not yet moved reports its own key, 0.
            /// </summary>
            public int Tipo
            {
                get
                {
                    if (_iterIndex >= 0) 
                    {
                        return _iterListRef[_iterIndex]._key;
                    }
                    else
                    {
                        return _key;
                    }
                }
            }
            
            /// <summary>
            /// Maps the value's runtime type to TipoFisico. Null gives NON_DEFINITO. Double, int,
            /// Point3DMgd and string are matched by exact type, while IEntityIDMgd and
            /// CADDatoArrayMgd are matched with is, so derived types and implementers also count.
            /// </summary>
            public int TipoFisico
            {
                get
                {
                    object valuePrivate = null;
                    if (_iterIndex >= 0) 
                    {
                        valuePrivate = _iterListRef[_iterIndex]._value;
                    }
                    else
                    {
                        valuePrivate = _value;
                    }
                    if (valuePrivate == null)
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.NON_DEFINITO;
                    }
                    Type valueType = valuePrivate.GetType();
                    // A boxed int is not a double here, so 3 stored with Set(int) reports INTERO
                    // even though GetDouble reads it as 3.0.
                    if (valueType == typeof(double))
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.REALE;
                    }
                    if (valueType == typeof(int))
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.INTERO;
                    }
                    if (valueType == typeof(Point3DMgd))
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.PUNTO;
                    }
                    else
                    if (valueType == typeof(string))
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.STRINGA;
                    }
                    if (valuePrivate is IEntityIDMgd)
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.ENTITYID;
                    }
                    if (valuePrivate is CADDatoArrayMgd)
                    {
                        return (int)CADDatoArrayMgd.TipoFisico.ARRAY;
                    }
                    return (int)CADDatoArrayMgd.TipoFisico.NON_DEFINITO;
                }
            }
            public double GetDouble()
            {
                return Convert.ToDouble(this.GetValueObject());
            }
            /// <summary>
            /// Convert.ToInt32 rounds a double to the nearest integer with ties to even, so 2.5
            /// gives 2 and 3.5 gives 4; null gives 0.
            /// </summary>
            public int GetIntero()
            {
                return Convert.ToInt32(this.GetValueObject());
            }
            /// <summary>
            /// This getter and the next ones cast with as, so they return null rather than throw
            /// when the value has another type.
            /// </summary>
            public string GetStringa()
            {
                return this.GetValueObject() as string;
            }

            public Point3DMgd GetPunto()
            {
                return this.GetValueObject() as Point3DMgd ;
            }
            public CADDatoArrayMgd GetArray()
            {
                return this.GetValueObject() as CADDatoArrayMgd;
            }

            public IEntityIDMgd GetEntityID()
            {
                return this.GetValueObject() as IEntityIDMgd;
            }

            /// <summary>
            /// The outer class reads these fields directly in its lookups, bypassing the cursor
            /// redirection.
            /// </summary>
            public int _key;
            public object _value;
            private List<CADDatoEnumerator> _iterListRef;
            /// <summary>
            /// -1 means no list entry is selected; MoveNext raises it to 0 for the first entry.
            /// </summary>
            private int _iterIndex = -1;
            // Enumerator
            public object Current
            {
                // Returns the cursor and not the entry, so a reference kept from one loop step
                // follows later MoveNext calls and reads the new position.
                get { return this; }
            }

            /// <summary>
            /// Advances before testing, so the first call selects entry 0 and an empty list returns
            /// false at once.
            /// </summary>
            public bool MoveNext()
            {
                _iterIndex += 1;
                if (_iterIndex < _iterListRef.Count)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Returns to -1, so the next MoveNext starts again at entry 0.
            /// </summary>
            public void Reset()
            {
                _iterIndex = -1;
            }
        }

        /// <summary>
        /// Scans from the front and returns the first index whose key matches, or -1, so with
        /// duplicate keys the earlier entry wins.
        /// </summary>
        private int GetFirstIndexOf(int tipo)
        {
            int i = 0;
            for (
                i = 0;
                i < this._list.Count;
                i += 1)
            {
                if (_list[i]._key == tipo) 
                {
                    return i;
                }

            }
            return -1;
        }

        /// <summary>
        /// Storage in insertion order; each element is a stored entry and never a cursor.
        /// </summary>
        private List<CADDatoEnumerator> _list = new List<CADDatoEnumerator>();

        public CADDatoArrayMgd()
        {
        }

        /// <summary>
        /// Each of these constructors starts the array with one entry; this one adds the key with a
        /// null value.
        /// </summary>
        public CADDatoArrayMgd(int tipo)
        {
            this.Add(tipo);
        }
        public CADDatoArrayMgd(int tipo, double value)
        {
            this.Add(tipo, value);
        }
        public CADDatoArrayMgd(int tipo, int value)
        {
            this.Add(tipo, value);
        }
        public CADDatoArrayMgd(int tipo, string value)
        {
            this.Add(tipo, value);
        }
        public CADDatoArrayMgd(int tipo, Point3DMgd value)
        {
            this.Add(tipo, value);
        }
        public CADDatoArrayMgd(int tipo, CADDatoArrayMgd value)
        {
            this.Add(tipo, value);
        }
        public CADDatoArrayMgd(int tipo, IEntityIDMgd value)
        {
            this.Add(tipo, value);
        }

        /// <summary>
        /// A key with no value reports NON_DEFINITO, reads 0 from GetDouble and GetIntero, and
        /// reads null from the other getters.
        /// </summary>
        public void Add(int tipo)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, null);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, double value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, int value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, string value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, Point3DMgd value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, CADDatoArrayMgd value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        public void Add(int tipo, IEntityIDMgd value)
        {
            CADDatoEnumerator datoPrivate = new CADDatoEnumerator(tipo, value);
            this._list.Add(datoPrivate);
        }

        /// <summary>
        /// When the key is absent, the index is -1 and the list indexer throws
        /// ArgumentOutOfRangeException. The same holds for the next four getters, while GetEntityID
        /// returns null.
        /// </summary>
        public double GetDouble(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);            
            return Convert.ToDouble(this._list[index1]._value);
        }
        public int GetIntero(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);
            return Convert.ToInt32(this._list[index1]._value);
        }
        public string GetStringa(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);
            return this._list[index1]._value as string;
        }
        
        public Point3DMgd GetPunto(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);
            return this._list[index1]._value as Point3DMgd;
        }

        public CADDatoArrayMgd GetArray(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);
            return this._list[index1]._value as CADDatoArrayMgd;
        }
        
        public IEntityIDMgd GetEntityID(int tipo)
        {
            int index1 = GetFirstIndexOf(tipo);
            // Only this getter checks for a missing key, and it returns null, as it also does for
            // a value of another type.
            if (index1 < 0)
            {
                return null;
            }
            return this._list[index1]._value as IEntityIDMgd;
        }
        
        public int GetCount() 
        {
            return this._list.Count;
        }

        public void Clear()
        {
            this._list.Clear();
        }

        /// <summary>
        /// Returns the stored entry itself, in insertion order. Set calls on it change the array,
        /// and an index outside 0 to GetCount()-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public CADDato this[int index]
        {
            get 
            {
                return this._list[index];
            }
        }

        /// <summary>
        /// Walks the array through a fresh cursor, so Tipo is read from each list entry in turn.
        /// </summary>
        public bool HasTipo(int tipo)
        {
            foreach (CADDato iter in this)
            {
                if (iter.Tipo == tipo) 
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches from index when it is above 0, and otherwise from 0, then stores the position
        /// of the match back into index; a miss leaves index unchanged. The start is inclusive, so
        /// to find the next duplicate the caller passes the last hit plus one. For keys 10, 42, 10
        /// and tipo 10, index 0 finds 0 and index 1 finds 2.
        /// </summary>
        public bool HasTipo(int tipo, ref int index)
        {
            int start = 0;
            if (index > 0)
            {
                start = index;
            }
            int i = 0;
            for (
                i = start;
                i < this._list.Count;
                i += 1)
            {
                if (_list[i]._key == tipo)
                {
                    index = i;
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Each call makes a new cursor, so nested or repeated loops do not share a position.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new CADDatoEnumerator(this._list);
        }
    }
}
