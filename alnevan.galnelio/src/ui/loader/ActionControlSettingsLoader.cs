using alnevan.galnelio.loader;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Responsible to create action control settings from xml and vice versa
    /// </summary>
    public class ActionControlSettingsLoader : LoaderBase<ActionControlSettings>
    {
        /// <summary>
        /// Function to load all class member variables
        /// </summary>
        public ActionControlSettingsLoader()
            : base(ActionControlSettingsXml.ActionSettings, ActionControlSettingsXml.ActionSettings)
        {
        }

        /// <summary>
        /// Function to create action control settings from an xml element
        /// </summary>
        /// <param name="actionSettingsXml">xml element to be process</param>
        /// <param name="actionSettings">actioncontrol settings to be filled up</param>
        protected override void createFromXml(XElement actionSettingsXml, ActionControlSettings actionSettings)
        {
            // When ValidateOnSubmit is absent, the loaded value is true.
            actionSettings.ValidateOnSubmit = actionSettingsXml.GetBool(ActionControlSettingsXml.ValidateOnSubmit, true);
            // An absent DisplayType becomes the text "Default" before parsing, so
            // ActionDisplayType needs a member with that name.
            actionSettings.DisplayType = EnumHelper<ActionDisplayType>.Parse(actionSettingsXml.GetString(ActionControlSettingsXml.DisplayType, "Default"));
        }


        /// <summary>
        /// Function to create xml element from action control settings
        /// </summary>
        /// <param name="actionSettings">action control settings to be process</param>
        /// <param name="actionSettingsXml">xml element generated from the settings</param>
        protected override void createXml(ActionControlSettings actionSettings, XElement actionSettingsXml)
        {
            // This passes true as the third argument, the same default that loading uses
            // for the same element.
            actionSettingsXml.SetValue(ActionControlSettingsXml.ValidateOnSubmit, actionSettings.ValidateOnSubmit, true);
            // Writes the enum member name as text, the form EnumHelper parses on load.
            actionSettingsXml.SetValue(ActionControlSettingsXml.DisplayType, actionSettings.DisplayType.ToString(), "Default");
        }
    }
}
