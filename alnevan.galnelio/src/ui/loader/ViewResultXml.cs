/*
 * Holds name constants for a view result: domain, profile and partition keys, the view, data
 * sources, compiled and block scripts, entities, workflow context, auto numbers, read-only and
 * task settings, currency definitions, lookup lists, and hub, step and list information. Because
 * they are const, each value is copied into compiled callers, so changing one means rebuilding
 * them.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ViewResultXml
    {
        public const string ViewResult = "ViewResult";
        public const string DomainKey = "DomainKey";
        public const string DomainProfileKey = "DomainProfileKey";
        public const string DomainCode = "DomainCode";
        public const string PartitionId = "PartitionId";
        public const string View = "View";
        public const string DataSources = "DataSources";
        public const string DataSource = "DataSource";
        public const string CompiledScripts = "CompiledScripts";
        public const string CompiledScript = "CompiledScript";
        public const string Entity = "Entity";
        /// <summary>
        /// Entity and SourceEntity are separate names with separate texts.
        /// </summary>
        public const string SourceEntity = "SourceEntity";
        public const string BlockScripts = "BlockScripts";
        public const string WorkflowContext = "WorkflowContext";
        public const string DataSourceAutoNumbers = "DataSourceAutoNumbers";
        /// <summary>
        /// The member is named ViewEntities, but its text is KeyedEntitySets, so any lookup through
        /// this constant matches KeyedEntitySets.
        /// </summary>
        public const string ViewEntities = "KeyedEntitySets";
        public const string IsReadonly = "IsReadonly";
        public const string IsTask = "IsTask";
        public const string CurrencyDefinition = "CurrencyDefinition";
        public const string CurrencyDefinitions = "CurrencyDefinitions";
        public const string DomainCurrency = "DomainCurrency";
        public const string ProjectCurrency = "ProjectCurrency";
        public const string LookupLists = "LookupLists";
        /// <summary>
        /// HubViewResult is a distinct name from ViewResult and does not contain it as a separate
        /// token.
        /// </summary>
        public const string HubViewResult = "HubViewResult";
		public const string Step = "Step";
		public const string HubInfo = "HubInfo";
		public const string ListInfo = "ListInfo";
    }
}
