/*
 * Records an exchange rate for a currency code, together with its own id, a partition id and a
 * currency rate partition id, each kept as a named entry in a property collection. Getters and
 * same-named setters read and write those entries, and setters return the same instance for
 * chaining.
 */
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyRate : Propertied
    {
        private static class Names
        {
            public const string CurrencyRate = "CurrencyRate";
            public const string CurrencyCode = "CurrencyCode";
            public const string Rate = "Rate";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
            public const string CurrencyRatePartitionId = "CurrencyRatePartitionId";
        }

        public string CurrencyCode()
        {
            return Properties.String(Names.CurrencyCode);
        }

        public CurrencyRate CurrencyCode(string currencyCode)
        {
            Properties.String(Names.CurrencyCode, currencyCode);
            return this;
        }

        /// <summary>
        /// Read through LongOrDefault, so the result can be null, unlike the other ids here.
        /// </summary>
        public long? Id()
        {
            return Properties.LongOrDefault(Names.Id);
        }

        public CurrencyRate Id(long? Id)
        {
            Properties.Long(Names.Id, Id);
            return this;
        }

        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public CurrencyRate PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// Kept under its own key, separate from PartitionId, so the two ids can differ.
        /// </summary>
        public long CurrencyRatePartitionId()
        {
            return Properties.Long(Names.CurrencyRatePartitionId);
        }

        public CurrencyRate CurrencyRatePartitionId(long currencyRatePartitionId)
        {
            Properties.Long(Names.CurrencyRatePartitionId, currencyRatePartitionId);
            return this;
        }

        /// <summary>
        /// Rate is a decimal, so a value such as 1.0825 keeps its exact decimal digits.
        /// </summary>
        public decimal Rate()
        {
            return Properties.Decimal(Names.Rate);
        }

        public CurrencyRate Rate(decimal rate)
        {
            Properties.Decimal(Names.Rate, rate);
            return this;
        }

        public CurrencyRate() : base(Names.CurrencyRate)
        {
        }

        public CurrencyRate(PropertyCollection properties) : base(properties)
        {
        }
    }
}
