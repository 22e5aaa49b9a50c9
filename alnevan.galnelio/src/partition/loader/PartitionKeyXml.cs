/*
 * String names for partition keys: the list, one key, and its domain key and id.
 */
namespace alnevan.galnelio.partition.loader
{
    public static class PartitionKeyXml
    {
        public const string PartitionKeys = "PartitionKeys";
        public const string PartitionKey = "PartitionKey";
        public const string DomainKey = "DomainKey";
        public const string Id = "Id";
    }
}
