/*
 * Two plain data holders: PropertyInfo carries an integer type code, its type name and a priority,
 * set either by the three-argument constructor or later through setters. Modification keeps a
 * field and type as first given, alongside their edited counterparts.
 */
using System;
using System.Collections.Concurrent;

namespace Quatania.CDBIM_PQ_Set
{
    public class PropertyInfo
    {
        public int Type { get; set; }
        public string TypeName { get; set; }

        public int Priority { get; set; }

        public PropertyInfo()
        {
        }

        public PropertyInfo(int _type, string _typeName, int _priority)
        {
            Type = _type;
            TypeName = _typeName;
            Priority = _priority;
        }
    }
    public class Modification
    {
        private string originalFiled = "";
        private string originalType = "";
        /// <summary>
        /// The original pair is fixed here because its properties have no setters; ModifiedField
        /// and ModifiedType stay null until assigned.
        /// </summary>
        public Modification(string _originalField,string _originalType)
        {
            originalFiled = _originalField;
            originalType = _originalType;
        }
        public string ModifiedField { get; set; }
        public string ModifiedType { get; set; }

        public string OriginalField { get => originalFiled; }
        public string OriginalType { get => originalType; }
    }
}
