/*
 * Parameters for a full-text search: domain and partition scope, child-partition mode, index
 * server instance, search text, an optional entity definition name and two output options.
 */
using alnevan.galnelio.data;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexSearchCriteria
    {
        //-----------
        // constructor
        //-----------
        public FullTextIndexSearchCriteria()
        {
            // Highlights and debugging output both start off, so a caller must opt in to either
            // one.
            this.IncludeHighlights = false;
            this.IncludeDebugging = false;
        }

        public long DomainId { get; set; }
        public long PartitionId { get; set; }
        public PartitionScope PartitionType { get; set; }
        public DataSourceChildPartitionMode ChildPartitionMode { get; set; }
        public string IndexServerInstanceName { get; set; }
        public string SearchText { get; set; }
        public string EntityDefName { get; set; }
        public bool IncludeHighlights { get; set; }
        public bool IncludeDebugging { get; set; }
    }
}
