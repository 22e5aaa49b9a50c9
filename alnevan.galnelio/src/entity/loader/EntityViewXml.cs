/*
 * XML names for entity views, their reports and invalidations, with each value matching its
 * identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityViewXml
    {
        public const string EntityDef = "EntityDef";
        public const string EntityPath = "EntityPath";
        public const string EntityView = "EntityView";
        public const string EntityViews = "EntityViews";
        /// <summary>
        /// Invalidation, Invalidations, Ref and Where have the same text as the names in
        /// EntityDefXml.
        /// </summary>
        public const string Invalidation = "Invalidation";
        public const string Invalidations = "Invalidations";
        public const string IsDefault = "IsDefault";
        public const string Name = "Name";
        public const string Path = "Path";
        public const string PrintableReport = "PrintableReport";
        public const string Ref = "Ref";
        public const string Report = "Report";
        public const string Type = "Type";
        public const string View = "View";
        public const string Where = "Where";
        public const string WeightedRank = "WeightedRank";
        public const string Reports = "Reports";
    }
}
