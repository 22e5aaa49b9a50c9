/*
 * A named lookup list whose entries are LookupListValue items held in a lazily created "Values"
 * node. onPropertiesSet rebuilds the value collection when the list is loaded from existing
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    using System.Collections.Generic;

    public class LookupList : Propertied
    {
        private LookupListValueCollection _values;
        #region Names

        private static class Names
        {
            public const string LookupList = "LookupList";
            public const string Name = "Name";
            public const string Values = "Values";
        }

        #endregion

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LookupList Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public IEnumerable<LookupListValue> Values()
        {
            // Returns null, not an empty sequence, when no value has been added or loaded, so
            // callers must check before enumerating.
            return _values;
        }

        public LookupList Value(LookupListValue value)
        {
            // The first Value call creates the Values node; later calls append to it.
            if (_values == null)
                _values = new LookupListValueCollection(Properties.New(Names.Values));

            _values.Add(value);
            return this;
        }

        public LookupList() : base(Names.LookupList)
        {
        }

        public LookupList(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var propertyCollection = Properties.Properties(Names.Values);
            if (propertyCollection != null)
                _values = new LookupListValueCollection(propertyCollection);
        }
    }
}
