/*
 * A hub event carrying a parent partition item, an item type and a list of partition item records.
 * The item type is stored directly in Properties. The parent and the items are held both as typed
 * objects and as child property collections, so edits through the setters reach the stored tree.
 * onPropertiesSet rebuilds the typed parent and items when the event is read back from properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class GetPartitionItemsEvent : HubEvent<GetPartitionItemsEvent>
    {
        private PartitionItemInfoCollection _items;
        private PartitionItemInfo _parent;

        public override string EventName { get { return "GetPartitionItems"; } }

        public IOrdered<PartitionItemInfo> Items()
        {
            // Returns an empty ordered sequence rather than null when no items exist.
            return _items ?? OrderedHelper<PartitionItemInfo>.Empty;
        }

        public GetPartitionItemsEvent Item(PartitionItemInfo item)
        {
            // The Items child is created in the property tree only on the first add.
            if (_items == null)
                _items = new PartitionItemInfoCollection(Properties.New(Names.Items));

            _items.Add(item);
            return this;
        }

        public PartitionItemType ItemType()
        {
            // Falls back to PartitionItemType.None when no type is stored.
            return Properties.EnumOrDefault(Names.ItemType, PartitionItemType.None);
        }

        public GetPartitionItemsEvent ItemType(PartitionItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);
            return this;
        }

        public PartitionItemInfo Parent()
        {
            return _parent;
        }

        /// <summary>
        /// Stores the parent's own property collection under Parent alongside the typed reference;
        /// null clears both.
        /// </summary>
        public GetPartitionItemsEvent Parent(PartitionItemInfo parent)
        {
            _parent = parent;
            Properties.Properties(Names.Parent, parent?.Properties);
            return this;
        }

        public GetPartitionItemsEvent() : base(Names.GetPartitionItemsEvent) { }

        public GetPartitionItemsEvent(HubPath hubPath) : base(Names.GetPartitionItemsEvent, hubPath) { }

        public GetPartitionItemsEvent(PropertyCollection properties) : base(properties) {}

        public override string GetEventLabel()
        {
            // Hub path and parent label joined by a hyphen; a missing parent leaves the text after
            // the hyphen empty.
            return $"{this.HubPath()?.ToString()}-{Parent()?.Label()}";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the typed views only for the children that exist in the stored tree.
            var items = Properties.Properties(Names.Items);
            if (items != null)
                _items = new PartitionItemInfoCollection(items);

            var parent = Properties.Properties(Names.Parent);
            if (parent != null)
                _parent = new PartitionItemInfo(parent);
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string GetPartitionItemsEvent = "GetPartitionItemsEvent";
            public const string Items = "Items";
            public const string ItemType = "ItemType";
            public const string Parent = "Parent";
        }

        #endregion

    }
}
