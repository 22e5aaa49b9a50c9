/*
 * String names for navigation path results: one result, the list of them, the app, domain and sub
 * partition ids, and the sub partition path.
 */
namespace alnevan.galnelio.navigation.loader
{
    public static class NavigationPathResultXml
    {
        public const string NavigationPathResult    = "NavigationPathResult";        
        public const string NavigationPathResults   = "NavigationPathResults";
        
        public const string AppPartitionId          = "AppPartitionId";
        public const string DomainPartitionId       = "DomainPartitionId";
        public const string SubPartitionId          = "SubPartitionId";
        public const string SubPartitionPath        = "SubPartitionPath";
    }
}
