/*
 * PropertySet groups a name, a custom flag and a string-to-string property map that
 * Newtonsoft.Json serializes. Values, PreEditName and Changes carry JsonIgnore, so they exist only
 * in memory. PropertyValue pairs a runtime Type with an object value and an Extend flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Quatania.CDBIM_PQ_Set
{
    public class PropertySet
    {
        private string _name = "";
        private bool _isCustom = false;
        private string _preEditName = "";

        private Dictionary<string, string> _properties = new();
        private Dictionary<string, PropertyValue> _values = new();

        [JsonIgnore]
        public List<Modification> Changes { get; set; } = new();

        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// The setter replaces the whole dictionary reference, so entries added earlier through the
        /// old reference are not carried over.
        /// </summary>
        public Dictionary<string, string> Properties { get => _properties; set => _properties = value; }
        public bool IsCustom { get => _isCustom; set => _isCustom = value; }

        [JsonIgnore]
        public Dictionary<string, PropertyValue> Values { get => _values; set => _values = value; }
        [JsonIgnore]
        public string PreEditName { get => _preEditName; set => _preEditName = value; }
    }

    public class PropertyValue
    {
        public Type Type { get; set; }
        public object Value { get; set; }
        public bool Extend { get; set; } = false;
    }
}
