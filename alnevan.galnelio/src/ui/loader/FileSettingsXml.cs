namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides the xml element structure and default values
    /// </summary>
    public class FileSettingsXml
    {
        /// <summary>
        /// Provides the string value of file
        /// </summary>
        public const string File = "File";
        
        /// <summary>
        /// Provides the string value for the filter
        /// </summary>
        public const string Filter = "Filter";
    }
}
