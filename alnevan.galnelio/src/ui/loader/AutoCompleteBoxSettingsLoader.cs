/*
 * Maps the four autocomplete box string settings between an XML element and an
 * AutoCompleteBoxSettings object. Reading and writing use the same AutoCompleteBoxSettingsXml
 * names, so an element written by createXml uses the names that createFromXml reads back.
 */
using alnevan.galnelio.loader;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class AutoCompleteBoxSettingsLoader : LoaderBase<AutoCompleteBoxSettings>
    {
        public AutoCompleteBoxSettingsLoader()
            : base(AutoCompleteBoxSettingsXml.AutoCompleteBoxSettings, AutoCompleteBoxSettingsXml.AutoCompleteBoxSettings)
        {
        }

        protected override void createFromXml(XElement autoCompleteBoxSettingsXml, AutoCompleteBoxSettings autoComplete)
        {
            // Each value is read with no default argument, unlike the enum and bool settings in
            // the other loaders, so what an absent value yields depends on GetString.
            autoComplete.DataSource = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.DataSource);
            autoComplete.FilterParameter = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.FilterParameter);
            autoComplete.ValueAttribute = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.ValueAttribute);
            autoComplete.WatermarkText = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.WatermarkText);
        }

        protected override void createXml(AutoCompleteBoxSettings autoComplete, XElement autoCompleteBoxSettingsXml)
        {
            // Writes with the two-argument SetValue, matching the default-free reads in
            // createFromXml.
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.DataSource, autoComplete.DataSource);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.FilterParameter, autoComplete.FilterParameter);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.ValueAttribute, autoComplete.ValueAttribute);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.WatermarkText, autoComplete.WatermarkText);
        }
    }
}
