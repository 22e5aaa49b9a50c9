/*
 * String names for navigation link requests: one request, the list of them, and the link, domain
 * key and entity id fields.
 */
namespace alnevan.galnelio.navigation.loader
{
    public static class NavigationLinkRequestXml
    {
        public const string NavigationLinkRequest   = "NavigationLinkRequest";        
        public const string NavigationLinkRequests  = "NavigationLinkRequests";
        
        public const string Link                    = "Link";
        public const string DomainKey               = "DomainKey";        
        public const string EntityId                = "EntityId";
    }
}
