/*
 * Reads and writes assemble settings (the pinning flag and the title attribute name) between an
 * XML element and an AssembleSettings object through the LoaderBase hooks. createFromXml fills the
 * object from named values, and createXml writes them back under the same AssembleSettingsXml
 * names.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class AssembleSettingsLoader : LoaderBase<AssembleSettings>
    {
        public AssembleSettingsLoader()
            : base(AssembleSettingsXml.AssembleSettings, AssembleSettingsXml.AssembleSettings)
        {
        }

        protected override void createFromXml(XElement assembleSettingsXml, AssembleSettings assembleSettings)
        {
            // Pinning is a three-state BooleanType, not a bool. BooleanType.Default is the
            // fallback when reading, and its string form is the default that createXml passes when
            // writing.
            assembleSettings.PinningEnabled = assembleSettingsXml.GetEnum<BooleanType>(AssembleSettingsXml.PinningEnabled, BooleanType.Default);
            assembleSettings.TitleAttributeName = assembleSettingsXml.GetString(AssembleSettingsXml.TitleAttributeName);
        }

        protected override void createXml(AssembleSettings assembleSettings, XElement assembleSettingsXml)
        {
            assembleSettingsXml.SetValue(AssembleSettingsXml.PinningEnabled, assembleSettings.PinningEnabled.ToString(), BooleanType.Default.ToString());
            assembleSettingsXml.SetValue(AssembleSettingsXml.TitleAttributeName, assembleSettings.TitleAttributeName);
        }
    }
}
