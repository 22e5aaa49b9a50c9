/*
 * Holds six name strings for capability entries; Capabilities has the same text as
 * AppXml.Capabilities and AppResourceXml.Capabilities.
 */
namespace alnevan.galnelio.capability.loader {
    public static class CapabilityXml {
        public const string Capability = "Capability";
        public const string Capabilities = "Capabilities";
        public const string Name = "Name";
        public const string Ref = "Ref";
        public const string Enabled = "Enabled";
        public const string Settings = "Settings";
    }
}
