/*
 * Converts the portable view template selector settings to and from XML. It covers the app name,
 * the portable view name and label, and the ShowLabel, ReadOnly and HideForSingleTemplate flags.
 * All value names come from PortableViewTemplateSelectorControlSettingsXml, and the same root name
 * is given for both base names.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class PortableViewTemplateSelectorControlSettingsLoader : LoaderBase<PortableViewTemplateSelectorControlSettings>
    {

        public PortableViewTemplateSelectorControlSettingsLoader()
            : base(PortableViewTemplateSelectorControlSettingsXml.PortableViewTemplateSelectorSettings, PortableViewTemplateSelectorControlSettingsXml.PortableViewTemplateSelectorSettings)
        {
        }

        protected override void createFromXml(XElement appResourceXml, PortableViewTemplateSelectorControlSettings settings)
        {
            settings.AppName = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.AppName);
            settings.PortableViewLabel = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.PortableViewLabel);
            settings.PortableViewName = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.PortableViewName);
            // ShowLabel and ReadOnly fall back to GetBool's own default when absent.
            // HideForSingleTemplate falls back to true, so an empty settings element yields
            // HideForSingleTemplate = true with the other two flags at GetBool's default.
            settings.ShowLabel = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.ShowLabel);
            settings.ReadOnly = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.ReadOnly);
            settings.HideForSingleTemplate = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.HideForSingleTemplate, true);
        }

        protected override void createXml(PortableViewTemplateSelectorControlSettings settings, XElement appResourceXml)
        {
            // The three text values are written without a default.
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.AppName, settings.AppName);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.PortableViewLabel, settings.PortableViewLabel);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.PortableViewName, settings.PortableViewName);
            // Here false is passed for ShowLabel and ReadOnly, and true for HideForSingleTemplate to match its read default.
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.ShowLabel, settings.ShowLabel, false);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.ReadOnly, settings.ReadOnly, false);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.HideForSingleTemplate, settings.HideForSingleTemplate, true);
        }

    }
}
