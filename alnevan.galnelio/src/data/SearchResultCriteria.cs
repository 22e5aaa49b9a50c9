using System.Runtime.Serialization;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// The SearchResultCriteria class is used by the Keyfolder service to provide search results
    /// </summary>
    [DataContract]
    public class SearchResultCriteria
    {
        /// <summary>
        /// Empty constructor for SearchResultCriteria
        /// </summary>
        public SearchResultCriteria()
        {   
        }

        /// <summary>
        /// Copy constructor for SearchResultCriteria
        /// </summary>
        /// <param name="searchResultCriteria">SearchResultCriteria object to copy</param>
        public SearchResultCriteria(SearchResultCriteria searchResultCriteria) : this()
        {
            SearchText = searchResultCriteria.SearchText;
            IncludeHighlights = searchResultCriteria.IncludeHighlights;
        }

        /// <summary>
        /// The [SearchText] represents the text to search for.  For the Keyfolder service this text will be passed to the provisioned
        /// search engine to find requested records
        /// </summary>
        [DataMember]
        public string SearchText { get; set; }

        /// <summary>
        /// The [IncludeHighlights] toggles whether to include the highlight tags in the result records.
        /// </summary>
        [DataMember]
        public bool IncludeHighlights { get; set; }
    }
}
