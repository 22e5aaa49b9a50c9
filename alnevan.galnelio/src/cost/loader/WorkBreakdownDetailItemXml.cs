/*
 * Element names for work breakdown detail items; Label, TotalValue and EntityDefName match the
 * text in WorkBreakdownDetailXml.
 */
namespace alnevan.galnelio.cost.loader
{
    public static class WorkBreakdownDetailItemXml
    {
        public const string WorkBreakdownDetailItems = "WorkBreakdownDetailItems";
        public const string WorkBreakdownDetailItem = "WorkBreakdownDetailItem";
        public const string Label = "Label";
        public const string TotalValue = "TotalValue";
        public const string EntityDefName = "EntityDefName";
    }
}
