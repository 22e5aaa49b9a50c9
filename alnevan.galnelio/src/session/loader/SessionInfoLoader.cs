/*
 * Builds a SessionInfo from one XML element by reading three child values through the utility
 * extension methods. The community id is read from the element named UserCommunityContactEntityId.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session.loader
{
    public class SessionInfoLoader
    {
        public SessionInfo CreateFromXml(XElement sessionInfoXml)
        {
            return new SessionInfo
            {
                UserLabel = sessionInfoXml.GetElementString("UserLabel"),
                CommunityContactEntityId = sessionInfoXml.GetElementLong("UserCommunityContactEntityId"),
                DomainContactEntityId = sessionInfoXml.GetElementLong("DomainContactEntityId")
            };
        }
    }
}
