/*
 * Object tree mirroring a grouped Solr query response: a header with status and query time, and
 * the matches grouped by the entityId_l field. Each group holds a document list with the hit
 * count, start offset, maximum score and the documents themselves. Property names follow the
 * response's field names rather than C# casing.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.fulltextindex
{
    public class SolrResponse
    {
        public SolrResponseHeader responseHeader { get; set; }
        public SolrGroupedHeader grouped { get; set; }
    }

    public class SolrResponseHeader
    {
        public int status { get; set; }
        public int QTime { get; set; }
    }

    public class SolrGroupedHeader
    {
        public SolrGroup entityId_l { get; set; }
    }

    public class SolrGroup
    {
        public int matches { get; set; }
        public List<SolrGroupItem> groups { get; set; }
    }

    public class SolrGroupItem
    {
        /// <summary>
        /// The entityId_l value shared by every document in this group.
        /// </summary>
        public long groupValue { get; set; }
        public SolrDocList docList { get; set; }
    }

    public class SolrDocList
    {
        public int numFound { get; set; }
        public int start { get; set; }
        public decimal maxScore { get; set; }
        public List<SolrDoc> docs { get; set; }
    }

    public class SolrDoc
    {
        public string id { get; set; }
        public long partitionId_l { get; set; }
        public decimal score { get; set; }
    }
}
