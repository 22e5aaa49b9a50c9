/*
 * Pairs an id with a partition id, both stored as non-nullable long entries in a property
 * collection. Setters return the same instance for chaining. The parameterless constructor starts
 * a collection named CurrencyRatePartition, while the other wraps an existing property collection.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyRatePartition : Propertied
    {
        private static class Names
        {
            public const string CurrencyRatePartition = "CurrencyRatePartition";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
        }

        public long Id()
        {
            return Properties.Long(Names.Id);
        }

        public CurrencyRatePartition Id(long Id)
        {
            Properties.Long(Names.Id,Id);
            return this;
        }


        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public CurrencyRatePartition PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public CurrencyRatePartition() : base(Names.CurrencyRatePartition)
        {
        }

        public CurrencyRatePartition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
