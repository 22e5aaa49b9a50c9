/*
 * Element names for context parameter lists. AppName and PartitionId share their text with
 * GalnelioXmlConstants, each as a separate literal.
 */
namespace alnevan.galnelio.context.loader
{
    public static class ContextParameterCollectionXml
    {
        public const string ContextParameters = "ContextParameters";
        public const string ContextParameter = "ContextParameter";
        public const string AppName = "AppName";
        public const string ViewName = "ViewName";
        public const string PartitionId = "PartitionId";
        public const string EntityFlowInstance = "EntityFlowInstance";
    }
}
