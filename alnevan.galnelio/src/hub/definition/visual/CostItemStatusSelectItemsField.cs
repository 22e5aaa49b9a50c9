/*
 * Items field for choosing a cost item status. It keeps an ItemsSource both as an object and as
 * nested properties under "ItemsSource". The setter writes both, and onPropertiesSet rebuilds the
 * object from the stored properties.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public class CostItemStatusSelectItemsField : ItemsField<CostItemStatusSelectItemsField>
    {
        /// <summary>
        /// Cached wrapper over the nested ItemsSource properties. The setter and onPropertiesSet
        /// keep it in step with the collection.
        /// </summary>
        private ItemsSource _itemsSource;

        #region ItemsSource property behaviors

        public ItemsSource ItemsSource()
        {
            return _itemsSource;
        }

        public CostItemStatusSelectItemsField ItemsSource(ItemsSource itemsSource)
        {
            _itemsSource = itemsSource;
            // A null itemsSource stores null under the key instead of dereferencing
            // itemsSource.Properties.
            Properties.Properties(Names.ItemsSource, itemsSource == null ? null : itemsSource.Properties);
            return this;
        }
        #endregion

        public CostItemStatusSelectItemsField()
            : base(Names.CostItemStatusSelect)
        {
        }

        public CostItemStatusSelectItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var propertiesResult = Properties.Properties(Names.ItemsSource);

            // When no nested properties are stored, _itemsSource keeps its previous value, which
            // is null right after construction.
            if (propertiesResult != null)
            {
                _itemsSource = new ItemsSource(propertiesResult);
            }
        }

        public static class Names
        {
            public const string CostItemStatusSelect = "CostItemStatusSelect";
            public const string ItemsSource = "ItemsSource";
        }
    }
}
