/*
 * Maps a ServiceUri to and from XML, copying its Name and Uri as plain strings with no check that
 * the Uri is well formed.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.loader
{
    public class ServiceUriLoader : LoaderBase<ServiceUri>
    {
        #region Constructors
        public ServiceUriLoader()
            : base("ServiceUri", "ServiceUris")
        {
        }
        #endregion

        #region Methods
        protected override void createFromXml(XElement serviceUriXml, ServiceUri serviceUri)
        {
            serviceUri.Name = serviceUriXml.GetString("Name");
            serviceUri.Uri = serviceUriXml.GetString("Uri");
        }

        /// <summary>
        /// Writes the same two names the reader takes, so a round trip keeps both values.
        /// </summary>
        protected override void createXml(ServiceUri serviceUri, XElement serviceUriXml)
        {
            serviceUriXml.SetValue("Name", serviceUri.Name);
            serviceUriXml.SetValue("Uri", serviceUri.Uri);
        }
        #endregion
    }
}
