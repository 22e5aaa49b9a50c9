using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Responsible to create address control settings from xml and vice versa
    /// </summary>
    public class AddressControlSettingsLoader : LoaderBase<AddressControlSettings>
    {

        #region Construction
        /// <summary>
        /// Loads the class construction
        /// </summary>
        public AddressControlSettingsLoader()
            : base(AddressControlSettingsXml.AddressControlSettings, AddressControlSettingsXml.AddressControlSettings)
        {
        }
        #endregion

        #region Class methods
        /// <summary>
        /// Function to create address control settings from xml
        /// </summary>
        /// <param name="addressControlSettingsXml">xml element to be process</param>
        /// <param name="addressControlSettings">address control settings to be filled up</param>
        protected override void createFromXml(XElement addressControlSettingsXml, AddressControlSettings addressControlSettings)
        {
            // A missing DefaultToHostCountry loads as true.
            addressControlSettings.DefaultToHostCountry = addressControlSettingsXml.GetBool(AddressControlSettingsXml.DefaultToHostCountry, true);
            // A missing Mode loads as AddressControlMode.Both.
            addressControlSettings.Mode = addressControlSettingsXml.GetEnum<AddressControlMode>(AddressControlSettingsXml.Mode, AddressControlMode.Both);
        }

        /// <summary>
        /// Function to create xml address control settings
        /// </summary>
        /// <param name="addressControlSettings">address control settings to be processed</param>
        /// <param name="addressControlSettingsXml">xml element to be filled</param>
        protected override void createXml(AddressControlSettings addressControlSettings, XElement addressControlSettingsXml)
        {
            // The third argument, true, is the same value createFromXml uses as its default.
            addressControlSettingsXml.SetValue(AddressControlSettingsXml.DefaultToHostCountry, addressControlSettings.DefaultToHostCountry, true);
            // The third argument, Both, is the same value createFromXml uses as its default for
            // Mode.
            addressControlSettingsXml.SetValue(AddressControlSettingsXml.Mode, addressControlSettings.Mode, AddressControlMode.Both);
        }
        #endregion
    }
}
