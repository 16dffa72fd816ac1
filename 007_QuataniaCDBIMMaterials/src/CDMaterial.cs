using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace Quatania.CDBIM_Materials
{
    /// <summary>A material of the scenario's library: name unique in its category, colour (or the entity's colour),
    /// the BIM_ layers whose objects take it, and its property sets.</summary>
    public class CDMaterial
    {
        public string Name { get; set; } = "";
        public string Category { get; set; } = "";
        public string Descriprion { get; set; } = "";
        public int ColorRED { get; set; }
        public int ColorGREEN { get; set; }
        public int ColorBLUE { get; set; }
        public bool ColorByEnt { get; set; }
        public bool IsEditable { get; set; } = true;
        public List<string> Layers { get; set; } = new List<string>();
        [XmlIgnore]
        public Dictionary<string, List<CDMaterialProperty>> Properties { get; set; } = new Dictionary<string, List<CDMaterialProperty>>();

        [XmlIgnore]
        public Color Color
        {
            get { return Color.FromArgb(ColorRED, ColorGREEN, ColorBLUE); }
            set { ColorRED = value.R; ColorGREEN = value.G; ColorBLUE = value.B; }
        }

        public CDMaterial()
        {
        }

        public CDMaterial(string name, string category, string description, Color color, bool isEditable)
        {
            Name = name;
            Category = category;
            Descriprion = description;
            Color = color;
            IsEditable = isEditable;
        }
    }

    /// <summary>A property of a material's property set: name, unit, value type and value (as text).</summary>
    public class CDMaterialProperty
    {
        /// <summary>The order is the order of FormProperty's type combo.</summary>
        public enum VAL_TYPE { REAL = 0, STRING = 1, INT = 2, BOOL = 3 }

        public string Name { get; set; }
        public string Unit { get; set; }
        public VAL_TYPE UnitType { get; set; }
        public string Value { get; set; }

        public CDMaterialProperty(string name, string unit, VAL_TYPE type, string value)
        {
            Name = name;
            Unit = unit;
            UnitType = type;
            Value = value;
        }
    }
}
