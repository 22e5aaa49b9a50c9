/*
 * Converts GetRequest objects to and from XML: the Id, optional context parameters, optional
 * criteria and the data source. The session given to the constructor goes to the criteria and data
 * source loaders, which are created anew on each call, while the context loader is one static
 * instance. The data source can be read either as a full element or as a bare name, but writing
 * emits only the full element form.
 */
using alnevan.galnelio.context.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.get.loader
{
    /// <summary>
    /// A converter between strongly typed GetRequests and Xml
    /// </summary>
    public class GetRequestLoader : LoaderBase<GetRequest>
    {
        #region Fields

        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;
        #endregion

        #region Constructors
        static GetRequestLoader()
        {
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
        }

        public GetRequestLoader(SessionInstance session)
            : base("Get", "Gets", session)
        {
        }
        #endregion

        #region Methods

        protected override void createFromXml(XElement getXml, GetRequest get)
        {
            get.Id = getXml.GetString("Id");

            var contextParametersXml = getXml.Element("ContextParameters");

            if (contextParametersXml != null)
            {
                get.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParametersXml);
            }

            // Read the PropertyCriteria
            XElement criteriaXml = getXml.Element("Criteria");
            if (criteriaXml != null)
            {
                var dataSourceCriteriaLoader = new DataSourceCriteriaLoader(Session);

                get.Criteria = dataSourceCriteriaLoader.CreateFromXml(criteriaXml);
            }

            // Read the datasource object embedded within the request
            XElement dataSourceXml = getXml.Element("DataSource");
            // A full DataSource element takes precedence, and the bare name is tried only when
            // that element is missing.
            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader(Session);

                get.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }
            else
            {
                // Try loading the value directly
                string dataSourceName = getXml.GetString("DataSource");

                // A missing or empty name leaves DataSource unset.
                if (!string.IsNullOrEmpty(dataSourceName))
                {
                    // The name serves as both the constructor argument and Ref, so a value of
                    // Orders yields a DataSource whose Ref is Orders.
                    get.DataSource = new DataSource(dataSourceName) { Ref = dataSourceName };
                }
            }
        }

        protected override void createXml(GetRequest get, XElement getXml)
        {
            getXml.SetValue("Id", get.Id);

            // Context is written only when present and HasContext is true, under the same name
            // that createFromXml reads.
            if (get.ContextParameters != null && get.ContextParameters.HasContext)
            {
                getXml.Add(_contextParameterCollectionLoader.CreateXml(get.ContextParameters, "ContextParameters"));
            }

            // Null criteria or a null data source write nothing, which matches the reader: it
            // leaves those properties unset when their elements are absent.
            if (get.Criteria != null)
            {
                var criteriaXml = new DataSourceCriteriaLoader(Session);

                getXml.Add(criteriaXml.CreateXml(get.Criteria));
            }

            if (get.DataSource != null)
            {
                var dataSourceLoader = new DataSourceLoader(Session);

                getXml.Add(dataSourceLoader.CreateXml(get.DataSource));
            }
        }
        #endregion
    }
}
