/*
 * Converts an ApiServiceRequest to and from XML by handing its three lists of requests to the
 * execute, save and get loaders. Each list sits under its own plural element, Executes, Saves and
 * Gets. They are written in that order and only when the list has items. On reading, a missing
 * element simply adds nothing.
 */
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.service.save;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.xml;
using System.Xml.Linq;

namespace alnevan.galnelio.service.loader
{
    /// <summary>
    /// A converter between strongly typed ApiServiceRequests and Xml
    /// </summary>
    public class ServiceRequestLoader : LoaderBase<ApiServiceRequest>
    {
        #region Fields
        /// <summary>
        /// Static loaders built once and shared by every instance; the save and get loaders are
        /// constructed with a null session argument.
        /// </summary>
        private static ExecuteRequestLoader _executeRequestLoader;
        private static SaveRequestLoader _saveRequestLoader;
        private static GetRequestLoader _getRequestLoader;
        #endregion

        #region Constructors
        static ServiceRequestLoader()
        {
            _executeRequestLoader = new ExecuteRequestLoader();
            _saveRequestLoader = new SaveRequestLoader(null);
            _getRequestLoader = new GetRequestLoader(null);
        }

        public ServiceRequestLoader()
            : base("Request", "Requests")
        {
        }
        #endregion

        #region Methods
        protected override void createFromXml(XElement serviceRequestXml, ApiServiceRequest serviceRequest)
        {
            // Read executes
            var executesXml = serviceRequestXml.Element("Executes");

            if (executesXml != null)
            {
                // AddRange appends to the lists the request already holds, so items present before
                // the call stay ahead of the parsed ones.
                serviceRequest.Executes.AddRange(_executeRequestLoader.CreateListFromXml(executesXml));
            }

            // Read saves
            var savesXml = serviceRequestXml.Element("Saves");

            if (savesXml != null)
            {
                serviceRequest.Saves.AddRange(_saveRequestLoader.CreateListFromXml(savesXml));              
            }

            var getsXml = serviceRequestXml.Element("Gets");

            if (getsXml != null)
            {
                serviceRequest.Gets.AddRange(_getRequestLoader.CreateListFromXml(getsXml));
            }
        }

        /// <summary>
        /// A null or empty list produces no element, which reads back as no items added.
        /// </summary>
        protected override void createXml(ApiServiceRequest serviceRequest, XElement serviceRequestXml)
        {
            // Write executes
            if (serviceRequest.Executes != null && serviceRequest.Executes.Any())
            {
                // The plural name is given explicitly so that it matches the element createFromXml
                // looks for.
                serviceRequestXml.Add(_executeRequestLoader.CreateListXml(serviceRequest.Executes, "Executes"));
            }

            // Write saves
            if (serviceRequest.Saves != null && serviceRequest.Saves.Any())
            {
                serviceRequestXml.Add(_saveRequestLoader.CreateListXml(serviceRequest.Saves, "Saves"));
            }

            // Write gets
            if (serviceRequest.Gets != null && serviceRequest.Gets.Any())
            {
                serviceRequestXml.Add(_getRequestLoader.CreateListXml(serviceRequest.Gets, "Gets"));
            }
        }
        #endregion
    }
}
