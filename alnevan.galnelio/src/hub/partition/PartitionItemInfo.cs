/*
 * Describes one item inside a partition: its entity id, partition id, label, type, share id and
 * two child counts. Every value is kept directly in the underlying property collection with no
 * cached fields. Each setter writes its value and returns this for chaining. Each reader falls
 * back to a fixed default when the value is missing.
 */
using System;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class PartitionItemInfo : Propertied
    {
        public long DomainPartitionChildCount()
        {
            // Returns 0 when no count is stored; the other counts and ids in this class use the
            // same default.
            return Properties.LongOrDefault(Names.DomainPartitionChildCount, 0).Value;
        }

        public PartitionItemInfo DomainPartitionChildCount(long domainPartitionChildCount)
        {
            Properties.Long(Names.DomainPartitionChildCount, domainPartitionChildCount);
            return this;
        }

        public Guid DomainShareId()
        {
            // Returns Guid.Empty when no share id is stored.
            return Properties.GuidOrDefault(Names.DomainShareId, Guid.Empty).Value;
        }

        public PartitionItemInfo DomainShareId(Guid domainShareId)
        {
            Properties.Guid(Names.DomainShareId, domainShareId);
            return this;
        }

        public long EntityId()
        {
            return Properties.LongOrDefault(Names.EntityId, 0).Value;
        }

        public PartitionItemInfo EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PartitionItemInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public long PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId, 0).Value;
        }

        public PartitionItemInfo PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long SubPartitionChildCount()
        {
            return Properties.LongOrDefault(Names.SubPartitionChildCount, 0).Value;
        }

        public PartitionItemInfo SubPartitionChildCount(long subPartitionChildCount)
        {
            Properties.Long(Names.SubPartitionChildCount, subPartitionChildCount);
            return this;
        }

        public PartitionItemType Type()
        {
            // Returns PartitionItemType.None when no type is stored.
            return Properties.EnumOrDefault(Names.Type, PartitionItemType.None);
        }

        public PartitionItemInfo Type(PartitionItemType type)
        {
            Properties.Enum(Names.Type, type);
            return this;
        }

        public PartitionItemInfo() : base(Names.PartitionItemInfo) { }

        public PartitionItemInfo(PropertyCollection properties) : base(properties) {}

        #region ProtocolProperties

        private static class Names
        {
            public const string PartitionItemInfo = "PartitionItemInfo";

            public const string DomainPartitionChildCount = "DomainPartitionChildCount";
            public const string DomainShareId = "DomainShareId";
            public const string EntityId = "EntityId";
            public const string Label = "Label";
            public const string PartitionId = "PartitionId";
            public const string SubPartitionChildCount = "SubPartitionChildCount";
            public const string Type = "Type";
        }

        #endregion
    }
}
