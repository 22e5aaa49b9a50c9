namespace alnevan.galnelio.partition
{
    /// <summary>
    /// Names of partition path attributes.
    /// </summary>
    public static class PartitionAttribute
    {
        /// <summary>
        /// Identifies the path to the domain partition
        /// </summary>
        public const string DomainPartitionPath               = "DomainPartitionPath";

        /// <summary>
        /// Identifies the path to the partition
        /// </summary>
        public const string PartitionPath                     = "PartitionPath";

        /// <summary>
        /// The full path to the item, including the app and list
        /// </summary>
        public const string Path                              = "Path";
    }
}
