using System;
using System.Dynamic;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.get
{
    /// <summary>
    /// A request to fetch data from a data source, optionally with criteria and context parameters.
    /// </summary>
    public class GetRequest : IRequest
    {
        #region Properties

        public string Id { get; set; }

        public ContextParameterCollection ContextParameters { get; set; }

        /// <summary>
        /// Gets or sets the criteria.
        /// </summary>
        /// <value>
        /// The criteria.
        /// </value>
        public DataSourceCriteria Criteria { get; set; }

        /// <summary>
        /// Used to retrieve an instance of a DataSource using types or a guid
        /// </summary>
        public DataSource DataSource { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// A fresh GUID gives each request a distinct id, so its result can be matched back.
        /// </summary>
        public GetRequest()
        {
            // Assign an id by default
            Id = Guid.NewGuid().ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serializes this to xml.
        /// </summary>
        /// <returns>The xml string.</returns>
        public string ToXml(SessionInstance session)
        {
            // The session is handed to the loader, which uses it for the criteria and data source
            // loaders.
            GetRequestLoader loader = new GetRequestLoader(session);

            return loader.CreateXml(this).ToString();
        }
        #endregion
    }
}
