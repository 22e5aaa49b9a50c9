/*
 * Describes one shard: its Id, active flag, data center, whether it takes new domains, and the
 * URIs, instance names, file paths and server names that locate its services and storage. Index
 * servers have separate read and write names, and data store servers have private and public
 * names. The properties carry no checks, so an unset string stays null.
 */
using alnevan.galnelio.domain;

namespace alnevan.galnelio.backend.shard
{
    public class ShardInfo
    {
        public long Id { get; set; }
        public bool IsActive { get; set; }
        public long DataCenterId { get; set; }
        public string DomainUri { get; set; }
        public string DomainResourceUri { get; set; }
        public string ServiceUri { get; set; }
        public string SqlServerInstanceName { get; set; }
        public string IndexServerInstanceNameRead { get; set; }
        public string IndexServerInstanceNameWrite { get; set; }
        public bool AllowNewDomains { get; set; }
        public string StorageRoot { get; set; }
        public string DataStoreDbDefaultDataFilePath { get; set; }
        public string DataStoreDbDefaultLogFilePath { get; set; }
        public string DataStoreDbServerNamePrivate { get; set; }
        public string DataStoreDbServerNamePublic { get; set; }
    }
}
