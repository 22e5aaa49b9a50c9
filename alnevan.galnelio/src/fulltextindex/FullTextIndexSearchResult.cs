/*
 * Search outcome: the matching entity results and the query time.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexSearchResult
    {
        //-------------
        // constructor
        //-------------
        public FullTextIndexSearchResult()
        {
            // Results starts as an empty list, so a search with no hits still has a non-null list.
            Results = new List<FullTextIndexResult>();
        }

        public List<FullTextIndexResult> Results { get; set; }
        public int QueryTime { get; set; }
    }
}
