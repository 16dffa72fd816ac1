/*
 * QuantitySet mirrors PropertySet for quantities: a name, a custom flag and a serialized string
 * map. Values, PreEditName and Changes are excluded from JSON. QuantityValue has no Type member,
 * only an object value and an Extend flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Quatania.CDBIM_PQ_Set
{
    public class QuantitySet
    {
        private string _name = "";
        private bool _isCustom = false;
        private string _preEditName = "";

        private Dictionary<string, string> _quantities = new();
        private Dictionary<string, QuantityValue> _values = new();
        public string Name { get => _name; set => _name = value; }
        public Dictionary<string, string> Quantities { get => _quantities; set => _quantities = value; }
        public bool IsCustom { get => _isCustom; set => _isCustom = value; }
        [JsonIgnore]
        public Dictionary<string, QuantityValue > Values { get => _values; set => _values = value; }
        [JsonIgnore]
        public string PreEditName { get => _preEditName; set => _preEditName = value; }

        /// <summary>
        /// Changes is a public field, and Newtonsoft.Json serializes public fields by default just
        /// like properties, so this attribute is what keeps it out of the output.
        /// </summary>
        [JsonIgnore]
        public List<Modification> Changes = new List<Modification>();
    }

    public class QuantityValue
    {
        public object Value { get; set; }
        public bool Extend { get; set; } = false;
    }
}
