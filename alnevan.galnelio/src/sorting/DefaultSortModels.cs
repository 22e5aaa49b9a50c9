/*
 * Wraps a property collection in typed accessors for sort settings. A Sort holds a path and a
 * direction. A DefaultSort groups a label, an entity definition, its Sorts and attribute names. A
 * DefaultSortConfiguration holds DefaultSorts under a partition id. Each setter writes straight
 * into the underlying properties and returns the same object, so calls chain. Nested lists live in
 * their own child property collection, which is created on the first add or rewrapped in
 * onPropertiesSet when a child collection is already stored. The typed collection classes differ
 * only in the factory that turns each child PropertyCollection into its wrapper type.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.data;
using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting
{
    public class Sort : Propertied
    {
        /// <summary>
        /// These are the names the values are stored under, so renaming one stops existing property
        /// data from being read back under the new name.
        /// </summary>
        public static class Names
        {
            public const string Sort = "Sort";
            public const string Path = "Path";
            public const string Direction = "Direction";
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public Sort Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }

        /// <summary>
        /// Passes Ascending as the fallback, so a Sort whose direction was never set reads as
        /// ascending.
        /// </summary>
        public data.Sort.SortOrder Direction()
        {
            return Properties.EnumOrDefault<data.Sort.SortOrder>(
                Names.Direction, data.Sort.SortOrder.Ascending);
        }

        public Sort Direction(data.Sort.SortOrder direction)
        {
            Properties.Enum<data.Sort.SortOrder>(
                Names.Direction, direction);

            return this;
        }

        /// <summary>
        /// Starts a new wrapper whose root is named Sort; the other constructor wraps an existing
        /// collection, such as one handed out by SortCollection's factory.
        /// </summary>
        public Sort() : base(Names.Sort)
        {
        }

        public Sort(PropertyCollection properties) : base(properties)
        {
        }
    }

    public class SortCollection : PropertiedCollection<Sort>
    {
        public SortCollection(string name) : base(name, createSort)
        {
        }

        public SortCollection(PropertyCollection properties) : 
            base(properties, createSort)
        {
        }

        /// <summary>
        /// Factory given to the base collection so that each child property collection comes back
        /// wrapped as a Sort.
        /// </summary>
        private static Sort createSort(PropertyCollection properties)
        {
            return new Sort(properties);
        }
    }

    public class DefaultSort : Propertied
    {
        public static class Names
        {
            public const string DefaultSort = "DefaultSort";
            public const string Label = "Label";
            public const string EntityDef = "EntityDef";
            public const string Sorts = "Sorts";
            public const string Attributes = "Attributes";
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public DefaultSort EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);

            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public DefaultSort Label(string label)
        {
            Properties.String(Names.Label, label);
            
            return this;
        }

        /// <summary>
        /// Returns the shared empty array until a sort has been added or loaded, so callers can
        /// enumerate without a null check.
        /// </summary>
        public IEnumerable<Sort> Sorts()
        {
            return _sorts ?? _emptySorts;
        }

        /// <summary>
        /// The first call creates the Sorts child through Properties.New; this class creates no
        /// Sorts child before then, and later calls append to the same collection.
        /// </summary>
        public DefaultSort Sort(Sort sort)
        {
            if (_sorts == null)
            {
                _sorts = new SortCollection(Properties.New(Names.Sorts));
            }

            _sorts.Add(sort);

            return this;
        }

        public IEnumerable<DefaultSortAttribute> Attributes()
        {
            return _attributes ?? _emptySortAttributes;
        }

        /// <summary>
        /// Follows the same lazy pattern as Sort: the Attributes child collection is created once,
        /// on the first add.
        /// </summary>
        public DefaultSort Attribute(DefaultSortAttribute attribute)
        {
            if (_attributes == null)
            {
                _attributes = new DefaultSortAttributeCollection(
                    Properties.New(Names.Attributes));
            }

            _attributes.Add(attribute);

            return this;
        }

        /// <summary>
        /// Rewraps child collections already stored under Sorts and Attributes, so a DefaultSort
        /// built over loaded properties exposes them through Sorts() and Attributes(). A missing
        /// child leaves its field as it was, and the accessor then falls back to the empty array.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection sorts = 
                Properties.Properties(Names.Sorts);

            if (sorts != null)
            {
                _sorts = new SortCollection(sorts);
            }

            PropertyCollection attributes =
                Properties.Properties(Names.Attributes);

            if (attributes != null)
            {
                _attributes = new 
                    DefaultSortAttributeCollection(attributes);
            }
        }

        public DefaultSort() : base(Names.DefaultSort)
        {
        }

        public DefaultSort(PropertyCollection properties) : base(properties)
        {
        }

        private SortCollection _sorts;
        private DefaultSortAttributeCollection _attributes;
        /// <summary>
        /// Static and shared by every instance; both are zero-length arrays, so nothing can be
        /// added through these references.
        /// </summary>
        private static readonly IEnumerable<Sort> _emptySorts = new Sort[] { };
        private static readonly IEnumerable<DefaultSortAttribute> _emptySortAttributes = new DefaultSortAttribute[] { };
    }

    /// <summary>
    /// Holds one attribute name for a DefaultSort; a new instance gets the root name DefaultSort,
    /// the same name DefaultSort itself uses.
    /// </summary>
    public class DefaultSortAttribute : Propertied
    {
        private static class Names
        {
            public const string DefaultSort = "DefaultSort";
            public const string Name = "Name";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public DefaultSortAttribute Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        public DefaultSortAttribute() : base(Names.DefaultSort)
        {
        }

        public DefaultSortAttribute(PropertyCollection properties) : base(properties)
        {
        }
    }

    public class DefaultSortAttributeCollection : PropertiedCollection<DefaultSortAttribute>
    {
        public DefaultSortAttributeCollection(string name) : base(name, createDefaultSort)
        {
        }

        public DefaultSortAttributeCollection(PropertyCollection properties) : 
            base(properties, createDefaultSort)
        {
        }

        private static DefaultSortAttribute createDefaultSort(
            PropertyCollection properties)
        {
            return new DefaultSortAttribute(properties);
        }
    }

    /// <summary>
    /// Typed list of DefaultSort entries held by DefaultSortConfiguration; its factory wraps each
    /// child collection as a DefaultSort.
    /// </summary>
    public class DefaultSortCollection : PropertiedCollection<DefaultSort>
    {
        public DefaultSortCollection(string name) : base(name, createDefaultSort)
        {
        }

        public DefaultSortCollection(PropertyCollection properties) : 
            base(properties, createDefaultSort)
        {
        }

        private static DefaultSort createDefaultSort(PropertyCollection properties)
        {
            return new DefaultSort(properties);
        }
    }

    /// <summary>
    /// Top-level settings object: a partition id plus the DefaultSorts that apply to it, kept in
    /// the DefaultSorts child collection.
    /// </summary>
    public class DefaultSortConfiguration : Propertied
    {
        private static class Names
        {
            public const string DefaultSortConfiguration = "DefaultSortConfiguration";
            public const string PartitionId = "PartitionId";
            public const string DefaultSorts = "DefaultSorts";
        }

        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public DefaultSortConfiguration PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);

            return this;
        }

        public IEnumerable<DefaultSort> DefaultSorts()
        {
            return _defaultSorts ?? _empty;
        }

        /// <summary>
        /// Creates the DefaultSorts child on the first add and then appends; DefaultSorts() returns
        /// the shared empty array until then.
        /// </summary>
        public DefaultSortConfiguration DefaultSort(DefaultSort defaultSort)
        {
            if (_defaultSorts == null)
            {
                _defaultSorts = new DefaultSortCollection(Properties.New(Names.DefaultSorts));
            }

            _defaultSorts.Add(defaultSort);

            return this;
        }

        /// <summary>
        /// Rewraps an already stored DefaultSorts child so that a loaded configuration exposes its
        /// entries; with no such child the field is left unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection defaultSorts =
                Properties.Properties(Names.DefaultSorts);

            if (defaultSorts != null)
            {
                _defaultSorts = new DefaultSortCollection(defaultSorts);
            }
        }

        public DefaultSortConfiguration() : base(Names.DefaultSortConfiguration)
        {
        }

        public DefaultSortConfiguration(PropertyCollection properties) : 
            base(properties)
        {
        }

        private DefaultSortCollection _defaultSorts;
        private static readonly IEnumerable<DefaultSort> _empty = new DefaultSort[] { };
    }
}
