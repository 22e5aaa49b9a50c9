/*
 * String names for partition tree items: ids, parent links, app and entity def names, created
 * time, and child counts.
 */
namespace alnevan.galnelio.partition.loader
{
    public static class PartitionTreeItemXml
    {
        public const string ParentPartitionId = "ParentPartitionId";
        public const string IsActive = "IsActive";
        public const string Id = "Id";
        public const string PartitionType = "PartitionType";
        public const string ParentAppName = "ParentAppName";
        public const string EntityDefName = "EntityDefName";
        public const string UnqualifiedEntityDefName = "UnqualifiedEntityDefName";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string Number = "Number";
        public const string DomainShareId = "DomainShareId";
        /// <summary>
        /// Two Has names have a matching count name, HasPartitionChildren with PartitionChildCount
        /// and HasDomainPartitionChildren with DomainPartitionChildCount; SubPartitionChildCount
        /// and AppPartitionChildCount have no Has counterpart.
        /// </summary>
        public const string HasPartitionChildren = "HasPartitionChildren";
        public const string PartitionChildCount = "PartitionChildCount";
        public const string HasDomainPartitionChildren = "HasDomainPartitionChildren";
        public const string DomainPartitionChildCount = "DomainPartitionChildCount";
        public const string SubPartitionChildCount = "SubPartitionChildCount";
        public const string AppPartitionChildCount = "AppPartitionChildCount";
        /// <summary>
        /// The item and list names come last in this class; the order of lines has no effect on the
        /// values.
        /// </summary>
        public const string PartitionTreeItem = "PartitionTreeItem";
        public const string PartitionTreeItems = "PartitionTreeItems";
    }
}
