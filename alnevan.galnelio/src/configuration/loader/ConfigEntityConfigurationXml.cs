/*
 * Element names for config entity records. Each is a separate literal, so editing one here leaves
 * the matching GalnelioXmlConstants member unchanged.
 */
namespace alnevan.galnelio.configuration.loader
{
    /// <summary>
    /// Element names for config entity records. Several values repeat names found in
    /// GalnelioXmlConstants.
    /// </summary>
    public static class ConfigEntityConfigurationXml
    {
        public const string ConfigEntity = "ConfigEntity";
        public const string ConfigEntities = "ConfigEntities";

        public const string AppName = "AppName";
        public const string EntityDefName = "EntityDefName";
        public const string IsVisibleInConfiguration = "IsVisibleInConfiguration";
        public const string OverrideView = "OverrideView";
        public const string PreviewView = "PreviewView";
        public const string ConfigurationLabel = "ConfigurationLabel";
        public const string EntityDataSource = "EntityDataSource";

        /// <summary>
        /// Key, CurrentKey and CurrentEntity are distinct strings, so matching on the exact name
        /// Key will not pick up CurrentKey elements.
        /// </summary>
        public const string Key = "Key";
        public const string CurrentKey = "CurrentKey";
        public const string CurrentEntity = "CurrentEntity";
    }
}
