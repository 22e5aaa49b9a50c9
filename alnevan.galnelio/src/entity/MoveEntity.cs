/*
 * Names an entity by domain key and id together with a target partition id.
 */
namespace alnevan.galnelio.entity
{
    public class MoveEntity
    {
        public string DomainKey { get; set; }

        public long EntityId { get; set; }

        public long TargetPartitionId { get; set; }
    }
}
