/*
 * String names for partition items: app, list and view names, domain and partition ids, entity def
 * data, child counts, and the item, list and key names.
 */
namespace alnevan.galnelio.partition.loader
{
    public static class PartitionXml
    {
        public const string AppName = "AppName";
        public const string ListName = "ListName";
        public const string Name = "Name";
        public const string DataViewName = "DataViewName";
        public const string DomainKey = "DomainKey";
        public const string DomainPartitionId = "DomainPartitionId";
        public const string DomainShareId = "DomainShareId";
        public const string EntityDef = "EntityDef";
        public const string EntityDefName = "EntityDefName";
        /// <summary>
        /// EntityDef, EntityDefName and EntityDefs are three separate names.
        /// </summary>
        public const string EntityDefs = "EntityDefs";
        public const string EntityId = "EntityId";
        public const string IconUri = "IconUri";
        public const string IsItemContainer = "IsItemContainer";
        /// <summary>
        /// The three child count names are the same strings as in PartitionTreeItemXml.
        /// </summary>
        public const string DomainPartitionChildCount = "DomainPartitionChildCount";
        public const string AppPartitionChildCount = "AppPartitionChildCount";
        public const string SubPartitionChildCount = "SubPartitionChildCount";
        public const string Label = "Label";
        public const string Number = "Number";
        public const string Parent = "Parent";
        public const string PartitionId = "PartitionId";
        public const string PartitionItem = "PartitionItem";
        public const string PartitionItems = "PartitionItems";
        /// <summary>
        /// PartitionKeys and PartitionKey repeat the strings defined in PartitionKeyXml.
        /// </summary>
        public const string PartitionKeys = "PartitionKeys";
        public const string PartitionKey = "PartitionKey";
        public const string Path = "Path";
        public const string Type = "Type";
    }
}
