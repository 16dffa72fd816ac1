// Stands in for the PropertyGridEx control library (a PropertyGrid showing a collection of custom properties bound to objects' members): the members its callers use, over WinForms' PropertyGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PropertyGridEx
{
    /// <summary>A property grid with its own tool strip (items 0-4: categorized, alphabetical, separator, property pages,
    /// separator; callers add theirs after them) that shows Item, the custom properties, when ShowCustomProperties is set.</summary>
    public class PropertyGridEx : PropertyGrid
    {
        readonly CustomPropertyCollection item = new CustomPropertyCollection();
        readonly ToolStrip strip = new ToolStrip();
        bool showCustom;

        public PropertyGridEx()
        {
            ToolbarVisible = false;
            var categorized = new ToolStripButton("Categorized");
            categorized.Click += (s, e) => PropertySort = PropertySort.Categorized;
            var alphabetical = new ToolStripButton("Alphabetical");
            alphabetical.Click += (s, e) => PropertySort = PropertySort.Alphabetical;
            strip.Items.AddRange(new ToolStripItem[] { categorized, alphabetical, new ToolStripSeparator(), new ToolStripButton("Property Pages") { Visible = false }, new ToolStripSeparator() });
            strip.Dock = DockStyle.Top;
            Controls.Add(strip);
        }

        public CustomPropertyCollection Item => item;
        public ToolStrip ToolStrip => strip;
        public Label DocCommentTitle { get; } = new Label();
        public Label DocCommentDescription { get; } = new Label();
        public Image DocCommentImage { get; set; }

        /// <summary>Colours and glyph style the framework's grid has and Mono's does not: kept, the grid draws with its own.</summary>
        public new Color CategorySplitterColor { get; set; }
        public new bool CanShowVisualStyleGlyphs { get; set; }

        /// <summary>When set, the grid shows the custom properties (the visible ones, read anew on Refresh).</summary>
        public bool ShowCustomProperties
        {
            get => showCustom;
            set
            {
                showCustom = value;
                SelectedObject = value ? new CustomPropertyView(item) : null;
            }
        }

        public override void Refresh()
        {
            if (showCustom) SelectedObject = new CustomPropertyView(item);
            base.Refresh();
        }

        /// <summary>Moves the splitter between names and values: the grid here lays its columns out itself.</summary>
        public void MoveSplitterTo(int x) { }
    }

    /// <summary>The rows of the grid: each binds to a member (property or field) of an object.</summary>
    public class CustomPropertyCollection : CollectionBase
    {
        public int Add(string text, ref object objRef, string propName, bool readOnly, string category, string description, bool visible) =>
            List.Add(new CustomProperty(text, objRef, propName, readOnly, category, description, visible));

        public CustomProperty this[int index] => (CustomProperty)List[index];
    }

    public class CustomProperty
    {
        readonly object target;
        readonly string member;

        public CustomProperty(string name, object objRef, string propName, bool readOnly, string category, string description, bool visible)
        {
            Name = name;
            target = objRef;
            member = propName;
            IsReadOnly = readOnly;
            Category = category;
            Description = description;
            Visible = visible;
        }

        public string Name { get; }
        public string Category { get; }
        public string Description { get; }
        public bool IsReadOnly { get; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public CustomChoices Choices { get; set; }

        MemberInfo Member => (MemberInfo)target.GetType().GetProperty(member) ?? target.GetType().GetField(member);

        internal Type ValueType => Member is PropertyInfo p ? p.PropertyType : ((FieldInfo)Member).FieldType;

        /// <summary>The bound member's value; setting it writes the member.</summary>
        public object Value
        {
            get => Member is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)Member).GetValue(target);
            set
            {
                if (Member is PropertyInfo p) p.SetValue(target, value);
                else ((FieldInfo)Member).SetValue(target, value);
            }
        }

        public class CustomPropertyDescriptor : PropertyDescriptor
        {
            readonly CustomProperty property;

            public CustomPropertyDescriptor(CustomProperty property, Attribute[] attributes) : base(property.Name, attributes) { this.property = property; }

            public object CustomProperty => property;
            public override string Category => property.Category;
            public override string Description => property.Description;
            public override Type ComponentType => typeof(CustomPropertyView);
            public override bool IsReadOnly => property.IsReadOnly;
            public override Type PropertyType => property.ValueType;
            public override TypeConverter Converter => property.Choices != null ? new ChoicesConverter(property.Choices) : base.Converter;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => property.Value;
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { property.Value = value; OnValueChanged(component, EventArgs.Empty); }
            public override bool ShouldSerializeValue(object component) => false;
        }

        class ChoicesConverter : StringConverter
        {
            readonly CustomChoices choices;
            public ChoicesConverter(CustomChoices choices) { this.choices = choices; }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(choices.ToArray());
        }
    }

    /// <summary>The values a property may take (sorted unless told not to).</summary>
    public class CustomChoices : ArrayList
    {
        public CustomChoices(string[] items, bool sort = true)
        {
            AddRange(items);
            if (sort) Sort();
        }
    }

    /// <summary>What the grid shows: the visible rows of a collection, as properties.</summary>
    public class CustomPropertyView : ICustomTypeDescriptor
    {
        readonly CustomPropertyCollection rows;
        public CustomPropertyView(CustomPropertyCollection rows) { this.rows = rows; }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
            new PropertyDescriptorCollection(rows.Cast<CustomProperty>().Where(r => r.Visible)
                .Select(r => (PropertyDescriptor)new CustomProperty.CustomPropertyDescriptor(r, null)).ToArray());
        public PropertyDescriptorCollection GetProperties() => GetProperties(null);
        public AttributeCollection GetAttributes() => AttributeCollection.Empty;
        public string GetClassName() => null;
        public string GetComponentName() => null;
        public TypeConverter GetConverter() => new TypeConverter();
        public EventDescriptor GetDefaultEvent() => null;
        public PropertyDescriptor GetDefaultProperty() => null;
        public object GetEditor(Type editorBaseType) => null;
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        public EventDescriptorCollection GetEvents() => EventDescriptorCollection.Empty;
        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
