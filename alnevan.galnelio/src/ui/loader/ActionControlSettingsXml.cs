namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides the xml element structure and default values
    /// </summary>
    public class ActionControlSettingsXml
    {
        /// <summary>
        /// Provides the string value of action settings
        /// </summary>
        public const string ActionSettings = "ActionSettings";
        
        /// <summary>
        /// Provides the string value for validate on submit
        /// </summary>
        public const string ValidateOnSubmit = "ValidateOnSubmit";
        
        /// <summary>
        /// Provides the string value for display type
        /// </summary>
        public const string DisplayType = "DisplayType";
    }
}
