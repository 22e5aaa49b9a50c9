/*
 * Links a currency code to a partition id, stored as two named entries in a property collection.
 * Setters return the same instance for chaining. The parameterless constructor starts a collection
 * named CurrencyPartition, while the other wraps an existing one.
 */
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyPartition : Propertied
    {
        private static class Names
        {
            public const string CurrencyPartition = "CurrencyPartition";
            public const string CurrencyCode = "CurrencyCode";
            public const string PartitionId = "PartitionId";
        }

        public string CurrencyCode()
        {
            return Properties.String(Names.CurrencyCode);
        }

        public CurrencyPartition CurrencyCode(string currencyCode)
        {
            Properties.String(Names.CurrencyCode, currencyCode);
            return this;
        }

        /// <summary>
        /// The partition id is read as a non-nullable long, unlike the nullable Id on CurrencyRate.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public CurrencyPartition PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public CurrencyPartition() : base(Names.CurrencyPartition)
        { }

        public CurrencyPartition(PropertyCollection properties) : base(properties)
        { }
    }
}
