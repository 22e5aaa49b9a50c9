using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemsaction
{
    /// <summary>
    /// Represents a list of <see cref="ItemsActionInfo"/>.
    /// </summary>
    public class ItemsActionInfoCollection : PropertiedCollection<ItemsActionInfo>
    {
        /// <summary>
        /// Name of the array property.
        /// </summary>
        private static class Names
        {
            public const string ItemsActionInfos = "ItemsActionInfos";
        }

        /// <summary>
        /// Initializes an empty collection.
        /// </summary>
        public ItemsActionInfoCollection()
            : base( Names.ItemsActionInfos, createItemAction )
        {
        }

        /// <summary>
        /// Initializes a collection from existing (rehydrated) properties.
        /// </summary>
        /// <param name="properties">Collection properties with which to initialize.</param>
        public ItemsActionInfoCollection( PropertyCollection properties )
            : base( properties, createItemAction )
        {
        }

        /// <summary>
        /// Given some properties, instantiates a concrete <see cref="ItemsActionInfo"/> type.
        /// </summary>
        /// <param name="properties">Indicates the type of action to create.</param>
        /// <returns>Concrete instance of the implied action type.</returns>
        private static ItemsActionInfo createItemAction( PropertyCollection properties )
        {
            // The stored property name selects the concrete action type. Any name other than
            // "ProcessItemsActionInfo" throws DefinitionException, so a new subtype must be added
            // to this switch before it can be rehydrated.
            switch (properties.PropertyName)
            {
                case "ProcessItemsActionInfo": return new ProcessItemsActionInfo( properties );
                default:
                    throw new DefinitionException( string.Format( "Unknown ItemsActionInfo {0}", properties.PropertyName ) );
            }
        }
    }
}
