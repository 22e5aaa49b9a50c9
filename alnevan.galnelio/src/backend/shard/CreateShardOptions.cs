/*
 * Options for creating a shard: whether it is active and takes new domains, its DomainType, its
 * SQL Server instance name and a backup flag.
 */
using alnevan.galnelio.domain;

namespace alnevan.galnelio.backend.shard
{
    public class CreateShardOptions
    {
        public bool IsActive { get; set; }
        public bool AllowNewDomains { get; set; }
        public DomainType DomainType { get; set; }
        public string SqlServerInstanceName { get; set; }
        public bool BackupShardModel { get; set; }
    }
}
