/*
 * Plain data holder for one node of a partition tree: its id and parent id, state flags, scope,
 * app and entity-definition names, creation time, label fields and share id.
 * PartitionTreeItemLoader fills and writes most of these, but not IsArchived, IsPending, Instance
 * or InstanceId, which stay at their defaults after loading.
 */
using System;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.partition
{
    public class PartitionTreeItem
    {
        public long ParentPartitionId { get; set; }
        public bool IsActive { get; set; }
        public bool IsArchived { get; set; }
        public bool IsPending { get; set; }
        public long Id { get; set; }
        public int Instance { get; set; }
        public long InstanceId { get; set; }
        public PartitionScope PartitionType { get; set; }
        public string ParentAppName { get; set; }
        public string UnqualifiedEntityDefName { get; set; }
        public string EntityDefName { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string AppName { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public Guid DomainShareId { get; set; }
    }
}
