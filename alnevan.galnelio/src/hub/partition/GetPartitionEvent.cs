/*
 * A hub event carrying a partition Id, two include flags named for children and info, an info
 * record and a list of child partition records. Scalar values live directly in Properties. The
 * info record and the children are kept both as typed objects and as child property collections,
 * so the typed view and the stored tree stay in step. When the event is rebuilt from properties,
 * onPropertiesSet restores the typed views from the stored children.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class GetPartitionEvent : HubEvent<GetPartitionEvent>
    {
        private PartitionInfoCollection _children;
        private PartitionInfo _info;

        public override string EventName { get { return "GetPartition"; } }

        public IOrdered<PartitionInfo> Children()
        {
            // Never returns null: if no children were added or read, it returns an empty ordered
            // sequence.
            return _children ?? OrderedHelper<PartitionInfo>.Empty;
        }

        public GetPartitionEvent Child(PartitionInfo child)
        {
            // The stored Children collection is created only on the first add, so an event without
            // children carries no Children entry.
            if (_children == null)
                _children = new PartitionInfoCollection(Properties.New(Names.Children));

            _children.Add(child);
            return this;
        }

        public long Id()
        {
            // Returns 0 when no Id is stored, as do both include flags below with false.
            return Properties.LongOrDefault(Names.Id, 0).Value;
        }

        public GetPartitionEvent Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public bool IncludeChildren()
        {
            return Properties.BoolOrDefault(Names.IncludeChildren, false).Value;
        }

        public GetPartitionEvent IncludeChildren(bool includeChildren)
        {
            Properties.Bool(Names.IncludeChildren, includeChildren);
            return this;
        }

        public bool IncludeInfo()
        {
            return Properties.BoolOrDefault(Names.IncludeInfo, false).Value;
        }

        public GetPartitionEvent IncludeInfo(bool includeInfo)
        {
            Properties.Bool(Names.IncludeInfo, includeInfo);
            return this;
        }

        public PartitionInfo Info()
        {
            return _info;
        }

        /// <summary>
        /// Keeps the typed object and stores its property collection under Info; passing null
        /// clears the typed field and hands null to the store.
        /// </summary>
        public GetPartitionEvent Info(PartitionInfo info)
        {
            _info = info;
            Properties.Properties(Names.Info, info?.Properties);
            return this;
        }

        public GetPartitionEvent() : base(Names.GetPartitionEvent) { }

        public GetPartitionEvent(HubPath hubPath) : base(Names.GetPartitionEvent, hubPath) { }

        public GetPartitionEvent(PropertyCollection properties) : base(properties) {}

        public override string GetEventLabel()
        {
            // Joins the hub path and the info label with a hyphen. A missing part becomes empty,
            // so path P with no info gives "P-".
            return $"{this.HubPath()?.ToString()}-{this.Info()?.Label()}";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Restores the typed children and info from the stored child collections; a missing
            // child leaves its field unchanged.
            var children = Properties.Properties(Names.Children);
            if (children != null)
                _children = new PartitionInfoCollection(children);

            var info = Properties.Properties(Names.Info);
            if (info != null)
                _info = new PartitionInfo(info);
        }

        #region ProtocolProperties

        private static class Names
        {
            public const string GetPartitionEvent = "GetPartitionEvent";
            public const string Children = "Children";
            public const string Id = "Id";
            public const string IncludeChildren = "IncludeChildren";
            public const string IncludeInfo = "IncludeInfo";
            public const string Info = "Info";
        }

        #endregion

    }
}
