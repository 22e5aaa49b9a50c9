/*
 * Collection of LookupListValue entries whose default node is named "Values", the same name
 * LookupList uses for the node that holds its values.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListValueCollection : PropertiedCollection<LookupListValue>
    {
        #region Names

        private static class Names
        {
            public const string Values = "Values";
        }

        #endregion

        public LookupListValueCollection() : base(Names.Values, createLookupListValue)
        {
        }

        public LookupListValueCollection(PropertyCollection properties)
            : base(properties, createLookupListValue)
        {
        }

        /// <summary>
        /// Wraps every child node as a LookupListValue without checking its name.
        /// </summary>
        private static LookupListValue createLookupListValue(PropertyCollection properties)
        {
            return new LookupListValue(properties);
        }
    }
}
