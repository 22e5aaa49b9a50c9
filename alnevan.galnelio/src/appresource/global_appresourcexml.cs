/*
 * Holds the name strings for app resources together with the ExtensionMode enum, which has the
 * same name as the ExtensionMode key; Default is 0, then Merge and Override.
 */
namespace alnevan.galnelio.appresource
{
    public static class AppResourceXml {
        public const string IsProtected = "IsProtected";
        public const string AppHostType = "AppHostType";
        public const string Name = "Name";
        public const string WorkflowDefName = "WorkflowDefName";
        public const string ExtensionMode = "ExtensionMode";
        public const string Capabilities = "Capabilities";
        public const string AutomationId = "AutomationId";
    }
    
    public enum ExtensionMode {
        Default,
        Merge,
        Override,
    }
}
