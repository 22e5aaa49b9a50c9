/*
 * Collection of LookupList items under a "LookupLists" node, where createLookupList wraps each
 * child node as a LookupList.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListCollection : PropertiedCollection<LookupList>
    {
        #region Names

        private static class Names
        {
            public const string LookupLists = "LookupLists";
        }

        #endregion

        public LookupListCollection() : base(Names.LookupLists, createLookupList)
        {
        }

        public LookupListCollection(PropertyCollection properties) : base(properties, createLookupList)
        {
        }

        /// <summary>
        /// The node name is not checked, so any child, whatever it is called, becomes a LookupList.
        /// </summary>
        private static LookupList createLookupList(PropertyCollection properties)
        {
            return new LookupList(properties);
        }
    }
}
