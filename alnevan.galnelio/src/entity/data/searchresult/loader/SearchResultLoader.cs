/*
 * Maps a SearchResult to and from XML through the shared LoaderBase. The maximum score and each
 * highlight's label, name and score go through the GetDouble, GetString and SetValue helpers,
 * while the snippet travels as the text of its own child element. Reading appends highlights to
 * Highlights in document order, and writing emits the Highlights wrapper only when there is at
 * least one highlight.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.searchresult.loader
{
    /// <summary>
    /// Reads and writes a SearchResult element: the score as an attribute and each highlight as a
    /// Highlight element whose text is the snippet.
    /// </summary>
    public class SearchResultLoader : LoaderBase<SearchResult>
    {
        /// <summary>
        /// The same SearchResultXml.SearchResult name is passed to the base for both the single
        /// element and the collection.
        /// </summary>
        public SearchResultLoader() : base(SearchResultXml.SearchResult, SearchResultXml.SearchResult)
        {
        }

        protected override void createFromXml(XElement searchResultXml, SearchResult searchResult)
        {
            // A missing score reads as 0, the same value passed as the default when writing.
            searchResult.MaxSearchScore = searchResultXml.GetDouble(SearchResultXml.MaxSearchScoreAttribute, 0d);

            var highlightsXml = searchResultXml.Element(SearchResultXml.Highlights);
            if (highlightsXml != null)
            {
                foreach (var highlightXml in highlightsXml.Elements(SearchResultXml.Highlight))
                {
                    // A highlight without a snippet element gets a null Snippet, and writing skips
                    // the element for a null snippet, so null survives a round trip; an empty
                    // snippet is written as an empty element and reads back as an empty string.
                    var snippetXml = highlightXml.Element(SearchResultXml.HighlightSnippet);
                    searchResult.Highlights.Add(new SearchResultHighlight()
                    {
                        Snippet = snippetXml != null ? snippetXml.Value : null,
                        AttributeLabel = highlightXml.GetString(SearchResultXml.HighlightAttributeLabelAttribute, null),
                        AttributeName = highlightXml.GetString(SearchResultXml.HighlightAttributeNameAttribute, null),
                        SearchScore = highlightXml.GetDouble(SearchResultXml.HighlightSearchScoreAttribute, 0d)
                    });
                }
            }
        }

        protected override void createXml(SearchResult searchResult, XElement searchResultXml)
        {
            searchResultXml.SetValue(SearchResultXml.MaxSearchScoreAttribute, searchResult.MaxSearchScore, 0d);

            if (searchResult.Highlights.Count > 0)
            {
                var highlightsXml = new XElement(SearchResultXml.Highlights);
                foreach (var highlight in searchResult.Highlights)
                {
                    var highlightXml = new XElement(SearchResultXml.Highlight);
                    highlightXml.SetValue(SearchResultXml.HighlightAttributeLabelAttribute, highlight.AttributeLabel);
                    highlightXml.SetValue(SearchResultXml.HighlightAttributeNameAttribute, highlight.AttributeName);
                    highlightXml.SetValue(SearchResultXml.HighlightSearchScoreAttribute, highlight.SearchScore, 0d);
                    if (highlight.Snippet != null)
                    {
                        highlightXml.Add(new XElement(SearchResultXml.HighlightSnippet, highlight.Snippet));
                    }
                    highlightsXml.Add(highlightXml);
                }
                searchResultXml.Add(highlightsXml);
            }
        }
    }
}
