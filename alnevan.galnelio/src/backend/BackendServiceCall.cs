/*
 * Builds a ServiceCall whose base address is the server URL, a slash and the service type's enum
 * name; for example, "srv" with Backend gives "srv/Backend".
 */
using System.Xml.Serialization;

namespace alnevan.galnelio.backend
{
    public class BackendServiceCall : alnevan.galnelio.service.ServiceCall
    {
        public BackendServiceCall(string serverUrl, BackendServiceType serviceType, string method)
            : base(
            string.Format(string.Format("{0}/{1}", serverUrl, serviceType.ToString())),
            method)
        { }
    }
}
