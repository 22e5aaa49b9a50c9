namespace alnevan.galnelio.partition
{
    /// <summary>
    /// Implicit values; App is zero and None is 4, so an unset field reads as App, not None.
    /// </summary>
    public enum PartitionItemType
    {
        App,
        Folder,

        /// <summary>
        /// List of items that are the search results.
        /// </summary>
        Index,
        List,
        None,
        Partition,
        RootFolder,

        /// <summary>
        /// Entities are items within a List, such as a Change Order
        /// </summary>
        Entity,
        Project
    }
}
