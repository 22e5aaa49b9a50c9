using System.Collections.Generic;
using System.Xml.Serialization;
using alnevan.galnelio.capability.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.capability
{
    /// <summary>
    /// A capability required by a resource: its name (see SystemCapability), an optional reference,
    /// whether it is enabled, and its settings keyed by the setting names of the capability.
    /// </summary>
    [Loader(typeof(CapabilityLoader))]
    public class Capability
    {
        private string _name;
        private string _ref;
        private bool _enabled;
        private Dictionary<string, string> _settings;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Written by CapabilityLoader; a dictionary has no XmlSerializer form, so serializers of
        /// the types that hold capabilities leave it out.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public Capability()
        {
            Settings = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies the settings into a new dictionary, so the copy does not share them.
        /// </summary>
        public Capability(Capability capability)
        {
            Name = capability.Name;
            Ref = capability.Ref;
            Enabled = capability.Enabled;
            Settings = capability.Settings != null
                ? new Dictionary<string, string>(capability.Settings)
                : new Dictionary<string, string>();
        }
    }
}
