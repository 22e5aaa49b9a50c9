/*
 * Maps a SearchResultCriteria's search text and highlight flag to and from XML. LoaderBase
 * supplies the element names and the session.
 */
namespace alnevan.galnelio.data.loader {
    using alnevan.galnelio.loader;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;
    using System.Xml.Linq;



    public class SearchResultCriteriaLoader : LoaderBase<SearchResultCriteria> {

        public SearchResultCriteriaLoader(SessionInstance session)
            : base("SearchResultCriteria", "SearchResultCriterias", session) {
        }


        protected override void createFromXml(XElement criteriaXml, SearchResultCriteria criteria) {

            criteria.SearchText = criteriaXml.GetString("SearchText");
            // IncludeHighlights is read with no explicit default and written with false as its
            // default value.
            criteria.IncludeHighlights = criteriaXml.GetBool("IncludeHighlights");
        }

        protected override void createXml(SearchResultCriteria criteria, XElement criteriaXml) {

            criteriaXml.SetValue("SearchText", criteria.SearchText);
            criteriaXml.SetValue("IncludeHighlights", criteria.IncludeHighlights, false);
        }
    }
}
