/*
 * Holds PartitionItemInfo records under a caller-chosen collection name. createPartitionItemInfo
 * is the factory the base collection uses to turn each stored entry back into a typed record.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class PartitionItemInfoCollection : PropertiedCollection<PartitionItemInfo>
    {
        public PartitionItemInfoCollection(string name) : base(name, createPartitionItemInfo) { }

        public PartitionItemInfoCollection(PropertyCollection properties) : base(properties, createPartitionItemInfo)
        {
        }

        private static PartitionItemInfo createPartitionItemInfo(PropertyCollection properties)
        {
            return new PartitionItemInfo(properties);
        }
    }
}
