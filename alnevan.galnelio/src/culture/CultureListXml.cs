/*
 * Element names for culture lists and their values, most of them spelled as their identifiers.
 */
namespace alnevan.galnelio.culture
{
    public static class CultureListXml
    {
        public const string Description = "Description";
        public const string Id = "Id";
        public const string KeyField = "KeyField";
        public const string Label = "Label";
        public const string CultureList = "CultureList";
        /// <summary>
        /// CultureListId differs: its value is a dotted path of three parts rather than a single
        /// name, so matching on it needs the full string.
        /// </summary>
        public const string CultureListId = "alnevan_CultureListValue.CultureList.Id";
        public const string CultureLists = "CultureLists";
        public const string CultureListValues = "CultureListValues";
        public const string Name = "Name";
        public const string PartitionId = "PartitionId";
        public const string Value = "Value";
        public const string Version = "Version";
        public const string DisplayOrder = "DisplayOrder";
    }
}
