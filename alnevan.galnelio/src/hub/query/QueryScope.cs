/*
 * Query scopes with implicit values from Partition 0 to Any 3, so the default is Partition.
 */
namespace alnevan.galnelio.hub.query
{
    public enum QueryScope
    {
        Partition,
        Domain,
        DomainPartition,
        Any
    }
}
