/*
 * Describes a select field whose choices come from a nested ItemsSource. The source is cached in a
 * field and mirrored as a sub-collection under the ItemsSource key. Setting it writes both, and
 * onPropertiesSet rebuilds the cache when the field is loaded from stored properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Select : Field<Select>
    {
        #region Fields
        private ItemsSource _itemsSource;
        #endregion

        #region Properties


        public ItemsSource ItemsSource()
        {
            return _itemsSource;
        }

        public Select ItemsSource(ItemsSource itemsSource)
        {
            _itemsSource = itemsSource;
            // Null clears the cache and stores null under the key, so the getter and the stored
            // form stay in step.
            Properties.Properties(Names.ItemsSource, _itemsSource == null ? null : _itemsSource.Properties);
            return this;
        }
        #endregion

        #region Base class overrides
        public override string Type { get { return "Select"; } }
        #endregion

        public Select()
            : base(Names.Select)
        {
        }

        public Select(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Base class overrides
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection itemsSourcePropertyCollection = Properties.Properties(Names.ItemsSource);

            if (itemsSourcePropertyCollection != null)
                _itemsSource = new ItemsSource(itemsSourcePropertyCollection);
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Public, unlike the other Names classes here, so outside code can use these keys.
        /// </summary>
        public static class Names
        {
            public const string Select = "Select";
            public const string ItemsSource = "ItemsSource";
        }

        #endregion
    }
}
