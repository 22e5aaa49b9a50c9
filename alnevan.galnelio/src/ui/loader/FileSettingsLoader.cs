using alnevan.galnelio.loader;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Responsible to create control settings from xml
    /// </summary>
    public class FileSettingsLoader : LoaderBase<FileSettings>
    {
        /// <summary>
        /// Load all class variables
        /// </summary>
        public FileSettingsLoader()
            : base(FileSettingsXml.File, FileSettingsXml.File)
        {
        }

        /// <summary>
        /// Function to create action control settings from an xml element
        /// </summary>
        /// <param name="fileSettingsXml">xml element of the settings</param>
        /// <param name="fileSettings">filesettings to be filled with</param>
        protected override void createFromXml(XElement fileSettingsXml, FileSettings fileSettings)
        {
            // Filter is the only value read. The name comes from FileSettingsXml so reading and
            // writing use the same element.
            fileSettings.Filter = fileSettingsXml.GetString(FileSettingsXml.Filter);
        }


        /// <summary>
        /// Function to create xml element from action control settings
        /// </summary>
        /// <param name="fileSettings">filesettings to be process</param>
        /// <param name="fileSettingsXml">xml element generated from the settings</param>
        protected override void createXml(FileSettings fileSettings, XElement fileSettingsXml)
        {
            // Writes under the same Filter name that createFromXml reads, so a saved filter loads
            // back unchanged.
            fileSettingsXml.SetValue(FileSettingsXml.Filter, fileSettings.Filter);
        }
    }
}
