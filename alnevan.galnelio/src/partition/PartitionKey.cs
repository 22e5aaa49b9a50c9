/*
 * Identifies a partition by a domain key string and a numeric id; the id starts at zero, the key
 * at null, and nothing validates either.
 */
using System;

namespace alnevan.galnelio.partition
{
    public class PartitionKey
    {
        #region Fields
        private String _domainKey;
        private Int64 _id = default(Int64);
        #endregion Fields

        #region Properties
        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion Properties
    }
}
