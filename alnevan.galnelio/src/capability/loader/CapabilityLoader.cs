/*
 * Maps a Capability to and from XML through the element helper methods. Name, ref and enabled are
 * read and written directly, and the settings dictionary round-trips through a Settings child that
 * is built only when there are settings.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.capability.loader
{
    /// <summary>
    /// Reads and writes a Capability. Settings are the attributes of a Settings child element, one
    /// attribute per setting name.
    /// </summary>
    public class CapabilityLoader : LoaderBase<Capability>
    {
        public CapabilityLoader()
            : base(CapabilityXml.Capability, CapabilityXml.Capabilities)
        {
        }

        protected override void createFromXml(XElement capabilityXml, Capability capability)
        {
            capability.Name = capabilityXml.GetString(CapabilityXml.Name);
            capability.Ref = capabilityXml.GetString(CapabilityXml.Ref);
            capability.Enabled = capabilityXml.GetBool(CapabilityXml.Enabled);
            var settingsXml = capabilityXml.Element(CapabilityXml.Settings);
            if (settingsXml != null)
            {
                foreach (var settingXml in settingsXml.Attributes())
                {
                    // The indexer overwrites rather than throws, so a value added earlier under
                    // the same name is replaced. The local name is used, so any namespace on the
                    // attribute is dropped.
                    capability.Settings[settingXml.Name.LocalName] = settingXml.Value;
                }
            }
        }

        protected override void createXml(Capability capability, XElement capabilityXml)
        {
            capabilityXml.SetValue(CapabilityXml.Name, capability.Name);
            capabilityXml.SetValue(CapabilityXml.Ref, capability.Ref);
            capabilityXml.SetValue(CapabilityXml.Enabled, capability.Enabled, false);
            // Null or empty settings write no Settings child, which reads back as the empty
            // dictionary the Capability constructor creates.
            if (capability.Settings != null && capability.Settings.Count > 0)
            {
                var settingsXml = new XElement(CapabilityXml.Settings);
                foreach (var setting in capability.Settings)
                {
                    settingsXml.SetValue(setting.Key, setting.Value);
                }
                capabilityXml.Add(settingsXml);
            }
        }
    }
}
