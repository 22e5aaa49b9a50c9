using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Items-field version of the lookup; it registers the same "AutoCompleteLookup" name, so the
    /// two types share one name for the client.
    /// </summary>
    public class AutoCompleteLookupItemsField : ItemsField<AutoCompleteLookupItemsField>
    {
        /// <summary>
        /// Gets the name of the list
        /// </summary>
        /// <returns>The list.</returns>
        public string List()
        {
            return Properties.String(Names.List);
        }

        /// <summary>
        /// Sets the name of the list
        /// </summary>
        /// <param name="list">The list.</param>
        public AutoCompleteLookupItemsField List(string list)
        {
            Properties.String(Names.List, list);
            return this;
        }

        public AutoCompleteLookupItemsField()
            : base(Names.AutoCompleteLookup) {}

        public AutoCompleteLookupItemsField(property.PropertyCollection properties)
            : base(properties) {}

        private static class Names
        {
            public const string AutoCompleteLookup = "AutoCompleteLookup";
            public const string List = "List";
        }
    }
}
