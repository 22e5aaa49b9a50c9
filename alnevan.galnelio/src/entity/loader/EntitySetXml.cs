/*
 * XML names for entity sets and their paging fields: page, page size, page records and total
 * records. Each value matches its identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntitySetXml
    {
        public const string EntitySet = "EntitySet";
        public const string EntitySets = "EntitySets";
        public const string Pack = "Pack";
        public const string Strings = "Strings";
        public const string Name = "Name";
        public const string DefaultPartitionId = "DefaultPartitionId";
        public const string PartitionName = "PartitionName";
        public const string DataSource = "DataSource";
        public const string Page = "Page";
        public const string PageSize = "PageSize";
        public const string PageRecords = "PageRecords";
        public const string TotalRecords = "TotalRecords";
        /// <summary>
        /// ExecutionTimestamp also has a byte code in FieldStructure.EntitySet, which is separate
        /// from this XML text.
        /// </summary>
        public const string ExecutionTimestamp = "ExecutionTimestamp";
        public const string DeploymentType = "DeploymentType";
    }
}
