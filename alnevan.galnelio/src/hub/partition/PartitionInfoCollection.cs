/*
 * Holds PartitionInfo records under a caller-chosen collection name. createPartitionInfo is the
 * factory the base collection uses to rebuild each stored entry.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class PartitionInfoCollection : PropertiedCollection<PartitionInfo>
    {
        public PartitionInfoCollection(string name) : base(name, createPartitionInfo) { }

        public PartitionInfoCollection(PropertyCollection properties) : base(properties, createPartitionInfo) { }

        private static PartitionInfo createPartitionInfo(PropertyCollection properties)
        {
            return new PartitionInfo(properties);
        }
    }
}
