/*
 * Partition tree commands with implicit values from FindPartition 0 to GetParent 4.
 */
namespace alnevan.galnelio.partition
{
    public enum PartitionTreeCommand
    {
        FindPartition,
        FindPartitionByPath,
        GetRoot,
        GetChildren,
        GetParent
    }
}
