/*
 * XML names for lookup lists and their values. Every value equals its identifier except
 * LookupListId.
 */
namespace alnevan.galnelio.entity.data.lookup
{
    public static class LookupListXml
    {
        public const string Description = "Description";
        public const string Id = "Id";
        public const string KeyField = "KeyField";
        public const string Label = "Label";
        public const string LookupList = "LookupList";
        /// <summary>
        /// LookupListId holds a dotted path rather than its identifier. Its first segment is the
        /// type part of the LookupListValue definition name.
        /// </summary>
        public const string LookupListId = "alnevan_LookupListValue.LookupList.Id";
        public const string LookupLists = "LookupLists";
        public const string LookupListValues = "LookupListValues";
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string PartitionId = "PartitionId";
        public const string Value = "Value";
        public const string Version = "Version";
        public const string DisplayOrder = "DisplayOrder";
        public const string ParentValue = "ParentValue";
        public const string ChildLevels = "ChildLevels";
    }
}
