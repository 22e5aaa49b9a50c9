/*
 * Loads and saves the multi-selector control's single setting, EnableSelectAll, using the element
 * names kept in MultiSelectorControlSettingsXml.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class MultiSelectorControlSettingsLoader : LoaderBase<MultiSelectorControlSettings>
    {

        /// <summary>
        /// The same root name is passed for both base names.
        /// </summary>
        public MultiSelectorControlSettingsLoader()
            : base(MultiSelectorControlSettingsXml.MultiSelectorControlSettings, MultiSelectorControlSettingsXml.MultiSelectorControlSettings)
        {
        }

        protected override void createFromXml(XElement multiSelectorControlSettingsXml, MultiSelectorControlSettings multiSelectorControlSettings)
        {
            multiSelectorControlSettings.EnableSelectAll = multiSelectorControlSettingsXml.GetBool(MultiSelectorControlSettingsXml.EnableSelectAll);
        }

        protected override void createXml(MultiSelectorControlSettings multiSelectorControlSettings, XElement multiSelectorControlSettingsXml)
        {
            // false is the write default here, while the read line above calls GetBool without a
            // default. Any change to one side should be checked against the other so an unset
            // value reads back the same.
            multiSelectorControlSettingsXml.SetValue(MultiSelectorControlSettingsXml.EnableSelectAll, multiSelectorControlSettings.EnableSelectAll, false);
        }
    }
}
