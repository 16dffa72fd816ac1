/*
 * Describes one column of a generic table: its name, .NET type, field length, current value and
 * whether it is the tag field. Type and value are skipped by XML serialization, so the type is
 * saved and restored as text through TypeStr.
 */
using System;
using System.Xml.Serialization;
using DotSpatial.Data;

namespace DravoTro
{
    [Serializable]
    public class GenericDataRow
    {
        public GenericDataRow()
        {
            this.Name = "";
            this.Type = typeof(string);
            this.Length = 0;
            this.TypeStr = "string";
            this.IsTagField = false;
        }

        public string Name { get; set; }

        [XmlIgnore()]
        public Type Type { get; set; }

        public string TypeStr
        {
            get
            {
                return Type.Name;
            }
            set
            {
                // The comparison is exact and case-sensitive against Type.Name ("String",
                // "Int32"); any other text, including unknown names, yields double.
                if (value == typeof(string).Name)
                {
                    Type = typeof(string);
                }
                else if (value == typeof(int).Name)
                {
                    Type = typeof(int);
                }
                else
                {
                    Type = typeof(double);
                }
            }
        }

        public int Length { get; set; }

        [XmlIgnore()]
        public object value { get; set; }

        public bool IsTagField { get; set; }
    }
}
