/*
 * Maps ActionFlyoutControlSettings to and from XML through the shared loader base. The default
 * constructor uses ActionFlyoutSettings as both the singular and the plural element name; the
 * second constructor lets a caller choose them. createFromXml fills an existing settings object,
 * and createXml writes the inherited ValidateOnSubmit and DisplayType along with the three
 * persistence fields.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.preferences.loader
{
    public class ActionFlyoutControlSettingsLoader : LoaderBase<ActionFlyoutControlSettings>
    {
        /// <summary>
        /// Uses the same name for one item and for the list, so single and list elements are both
        /// named ActionFlyoutSettings.
        /// </summary>
        public ActionFlyoutControlSettingsLoader() : base("ActionFlyoutSettings", "ActionFlyoutSettings")
        {}

        public ActionFlyoutControlSettingsLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName)
        {            
        }

        protected override void createFromXml(XElement actionFlyoutSettingXml, ActionFlyoutControlSettings actionFlyoutSettings)
        {
            // A missing ValidateOnSubmit reads as true; createXml leaves out only true.
            actionFlyoutSettings.ValidateOnSubmit = actionFlyoutSettingXml.GetBool("ValidateOnSubmit", true);
            // A missing DisplayType falls back to the text Default, the same value createXml
            // passes as the default for this field.
            actionFlyoutSettings.DisplayType = EnumHelper<ActionDisplayType>.Parse(actionFlyoutSettingXml.GetString("DisplayType", "Default"));
            actionFlyoutSettings.PersistenceEnabled = actionFlyoutSettingXml.GetBool("PersistenceEnabled");
            // A missing PersistenceScope reads as App, the same scope the settings constructor
            // sets.
            actionFlyoutSettings.PersistenceScope = actionFlyoutSettingXml.GetEnum("PersistenceScope", PersistenceScope.App);
            actionFlyoutSettings.PersistenceName = actionFlyoutSettingXml.GetString("PersistenceName");
        }

        protected override void createXml(ActionFlyoutControlSettings actionFlyoutSettings, XElement actionFlyoutSettingXml)
        {
            actionFlyoutSettingXml.SetValue("ValidateOnSubmit", actionFlyoutSettings.ValidateOnSubmit, true);
            actionFlyoutSettingXml.SetValue("DisplayType", actionFlyoutSettings.DisplayType.ToString(), "Default");
            actionFlyoutSettingXml.SetValue("PersistenceEnabled", actionFlyoutSettings.PersistenceEnabled, false);
            actionFlyoutSettingXml.SetValue("PersistenceScope", actionFlyoutSettings.PersistenceScope.ToString(), null);
            actionFlyoutSettingXml.SetValue("PersistenceName", actionFlyoutSettings.PersistenceName, null);
        }
    }    
}
