using System.Collections.Generic;

namespace alnevan.galnelio.entity.data.searchresult
{
    /// <summary>
    /// How well an entity matched a full-text search, with the highlighted snippets per attribute.
    /// </summary>
    public class SearchResult
    {
        public double MaxSearchScore { get; set; }
        public List<SearchResultHighlight> Highlights { get; private set; }

        public SearchResult()
        {
            Highlights = new List<SearchResultHighlight>();
        }
    }
}
