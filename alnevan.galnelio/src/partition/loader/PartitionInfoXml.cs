/*
 * String names for partition info: the list, one item, its menu and its partition id.
 */
namespace alnevan.galnelio.partition.loader
{
    public static class PartitionInfoXml
    {
        public const string PartitionInfos = "PartitionInfos";
        public const string PartitionInfo = "PartitionInfo";
        public const string Menu = "Menu";
        public const string PartitionId = "PartitionId";
    }
}
