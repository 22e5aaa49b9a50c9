/*
 * String names for navigation link results: one result, the list of them, and the link field.
 */
namespace alnevan.galnelio.navigation.loader
{
    public static class NavigationLinkResultXml
    {
        public const string NavigationLinkResult    = "NavigationLinkResult";        
        public const string NavigationLinkResults   = "NavigationLinkResults";
        
        public const string Link                    = "Link";
    }
}
