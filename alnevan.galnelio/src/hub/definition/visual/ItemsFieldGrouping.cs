using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// HUB representation of a group to which fields are added in an items field
    /// </summary>
    public class ItemsFieldGrouping : property.Propertied
    {
        /// <summary>
        /// Gets the header label.
        /// </summary>
        /// <returns>The header label.</returns>
        public string HeaderLabel()
        {
            return this.Properties.String(Names.HeaderLabel);
        }

        /// <summary>
        /// Sets the header label.
        /// </summary>
        /// <param name="headerLabel">Header label.</param>
        public ItemsFieldGrouping HeaderLabel(string headerLabel)
        {
            this.Properties.String(Names.HeaderLabel, headerLabel);

            return this;
        }

        /// <summary>
        /// Gets the name
        /// </summary>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name
        /// </summary>
        public ItemsFieldGrouping Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        /// <summary>
        /// Unlike other propertied types, the caller supplies the property set name.
        /// </summary>
        public ItemsFieldGrouping(string name)
            : base(name)
        {
        }

        public ItemsFieldGrouping(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Only the header label is localized; the name acts as an identifier and is left as it is.
        /// </summary>
        internal void culturize(Func<string, string> tokenizer)
        {
            HeaderLabel(tokenizer(HeaderLabel()));
        }

        protected static class Names
        {
            public const string HeaderLabel = "HeaderLabel";
            public const string Name = "Name";
        }
    }
}
