/*
 * One entry of a lookup list: its key field, value, label and display order are stored as
 * properties of a node named "Value".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListValue : Propertied
    {
        #region Names

        private static class Names
        {
            public const string KeyField = "KeyField";
            public const string Value = "Value";
            public const string Label = "Label";
            public const string DisplayOrder = "DisplayOrder";
        }

        #endregion

        /// <summary>
        /// The node name is a literal equal to Names.Value, the same string that is also used as
        /// the key for the entry's value property.
        /// </summary>
        public LookupListValue() : base("Value")
        {
        }

        public LookupListValue(PropertyCollection properties) : base(properties)
        {
        }

        public string KeyField()
        {
            return Properties.String(Names.KeyField);
        }

        public LookupListValue KeyField(string keyField)
        {
            Properties.String(Names.KeyField, keyField);
            return this;
        }

        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public LookupListValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LookupListValue Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public int DisplayOrder()
        {
            // An entry without DisplayOrder reads as 0, so unset entries tie with any entry
            // explicitly set to 0.
            return Properties.IntOrDefault(Names.DisplayOrder, 0).Value;
        }

        public LookupListValue DisplayOrder(int displayOrder)
        {
            Properties.Int(Names.DisplayOrder, displayOrder);
            return this;
        }
    }
}
