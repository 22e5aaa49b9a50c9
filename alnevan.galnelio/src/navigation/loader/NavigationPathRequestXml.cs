/*
 * String names for navigation path requests: one request, the list of them, and the entity def and
 * key fields.
 */
namespace alnevan.galnelio.navigation.loader
{
    public static class NavigationPathRequestXml
    {
        public const string NavigationPathRequest   = "NavigationPathRequest";        
        public const string NavigationPathRequests  = "NavigationPathRequests";
        
        public const string EntityDef               = "EntityDef";
        public const string Key                     = "Key";
    }
}
