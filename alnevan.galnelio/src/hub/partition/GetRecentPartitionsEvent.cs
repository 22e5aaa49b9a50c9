/*
 * A hub event holding a list of partition records next to its hub path. Partitions are added one
 * at a time through Partition, which creates the stored child collection on first use. On reading,
 * onPropertiesSet rebuilds the typed list from that child.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class GetRecentPartitionsEvent : HubEvent<GetRecentPartitionsEvent>
    {
        private PartitionInfoCollection _partitions;

        public override string EventName { get { return "GetRecentPartitions"; } }

        public IOrdered<PartitionInfo> Partitions()
        {
            // Yields an empty ordered sequence when nothing was added or read, so callers can
            // enumerate without a null check.
            return _partitions ?? OrderedHelper<PartitionInfo>.Empty;
        }

        public GetRecentPartitionsEvent Partition(PartitionInfo partition)
        {
            // The Partitions child appears in the tree only once a partition is added.
            if (_partitions == null)
                _partitions = new PartitionInfoCollection(Properties.New(Names.Partitions));

            _partitions.Add(partition);
            return this;
        }

        public GetRecentPartitionsEvent() : base(Names.GetRecentPartitionsEvent) { }

        public GetRecentPartitionsEvent(HubPath hubPath) : base(Names.GetRecentPartitionsEvent, hubPath) { }

        public GetRecentPartitionsEvent(PropertyCollection properties) : base(properties) { }

        public override string GetEventLabel()
        {
            // The label is only the hub path text, or empty when no path is set.
            return $"{this.HubPath()?.ToString()}";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Without a stored Partitions child, the cached list keeps its current value.
            var partitions = Properties.Properties(Names.Partitions);
            if (partitions != null)
                _partitions = new PartitionInfoCollection(partitions);
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string GetRecentPartitionsEvent = "GetRecentPartitionsEvent";
            public const string Partitions = "Partitions";
        }
        #endregion
    }
}
