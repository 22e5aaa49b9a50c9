namespace alnevan.galnelio.entity.data.searchresult
{
    /// <summary>
    /// One highlighted snippet of the attribute that matched a search.
    /// </summary>
    public class SearchResultHighlight
    {
        public string Snippet { get; set; }
        public string AttributeLabel { get; set; }
        public string AttributeName { get; set; }
        public double SearchScore { get; set; }
    }
}
