/*
 * Converts border appearance settings between XML and BorderControlSettings. Unlike the other
 * loaders here it is internal, so only this assembly can create it.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    internal class BorderControlSettingsLoader : LoaderBase<BorderControlSettings>
    {
        public BorderControlSettingsLoader()
            : base(BorderControlSettingsXml.BorderSettings, BorderControlSettingsXml.BorderSettings)
        {
        }

        protected override void createFromXml(XElement borderSettingsXml, BorderControlSettings borderSettings)
        {
            // All four values stay strings, so text such as a thickness or a corner radius is
            // stored as written and is not parsed here.
            borderSettings.Background = borderSettingsXml.GetString(BorderControlSettingsXml.Background);
            borderSettings.BorderBrush = borderSettingsXml.GetString(BorderControlSettingsXml.BorderBrush);
            borderSettings.BorderThickness = borderSettingsXml.GetString(BorderControlSettingsXml.BorderThickness);
            borderSettings.CornerRadius = borderSettingsXml.GetString(BorderControlSettingsXml.CornerRadius);
        }

        protected override void createXml(BorderControlSettings borderSettings, XElement borderSettingsXml)
        {
            // The write order matches the read order in createFromXml, and each name comes from
            // BorderControlSettingsXml, so the two methods stay symmetric.
            borderSettingsXml.SetValue(BorderControlSettingsXml.Background, borderSettings.Background);
            borderSettingsXml.SetValue(BorderControlSettingsXml.BorderBrush, borderSettings.BorderBrush);
            borderSettingsXml.SetValue(BorderControlSettingsXml.BorderThickness, borderSettings.BorderThickness);
            borderSettingsXml.SetValue(BorderControlSettingsXml.CornerRadius, borderSettings.CornerRadius);
        }

    }
}
