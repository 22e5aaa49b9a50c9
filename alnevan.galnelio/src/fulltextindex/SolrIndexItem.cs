/*
 * Flat Solr document for one index item, keyed by id, with domain, entity, partition and
 * definition fields and the indexed text in valueString_t.
 */
namespace alnevan.galnelio.fulltextindex
{
    public class SolrIndexItem
    {
        public string id { get; set; }
        public long domainId_l { get; set; }
        public long entityId_l { get; set; }
        public long partitionId_l { get; set; }
        public long domainPartitionId_l { get; set; }
        public string entityDefName_s { get; set; }
        public string valueString_t { get; set; }
    }
}
