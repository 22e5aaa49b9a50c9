/*
 * WorkBreakdownDetailItems has the same text as the container name in WorkBreakdownDetailItemXml,
 * so either constant yields the same element name.
 */
namespace alnevan.galnelio.cost.loader
{
    public static class WorkBreakdownDetailXml
    {
        public const string WorkBreakdownDetails = "WorkBreakdownDetails";
        public const string WorkBreakdownDetail = "WorkBreakdownDetail";
        public const string Label = "Label";
        public const string TotalValue = "TotalValue";
        public const string EntityDefName = "EntityDefName";
        public const string WorkBreakdownDetailItems = "WorkBreakdownDetailItems";
    }
}
