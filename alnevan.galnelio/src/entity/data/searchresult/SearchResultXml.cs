/*
 * XML names for search results and their highlights. Several identifiers differ from their text
 * because they drop the Highlight prefix or the Attribute suffix. For example,
 * HighlightAttributeLabelAttribute is written as AttributeLabel.
 */
namespace alnevan.galnelio.entity.data.searchresult
{
    public static class SearchResultXml
    {
        public const string Highlights = "Highlights";
        public const string Highlight = "Highlight";
        public const string MaxSearchScoreAttribute = "MaxSearchScore";
        public const string HighlightSnippet = "Snippet";
        public const string HighlightAttributeLabelAttribute = "AttributeLabel";
        public const string HighlightAttributeNameAttribute = "AttributeName";
        public const string HighlightSearchScoreAttribute = "SearchScore";
        public const string SearchResult = "SearchResult";
    }
}
