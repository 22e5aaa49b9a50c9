using alnevan.galnelio.entity;

namespace alnevan.galnelio.portableview
{
    /// <summary>
    /// Links an entity key to the portable view and template chosen for it.
    /// </summary>
    public class PortableViewEntitySettings
    {
        private EntityKey _key;
        private string _portableViewName;
        private string _templateName;

        public PortableViewEntitySettings()
        {
        }

        /// <summary>
        /// The key is taken over only when copyKeys is set and the source key is not null;
        /// otherwise a fresh key is made.
        /// </summary>
        public PortableViewEntitySettings(PortableViewEntitySettings settings, bool copyKeys)
        {
            this.Key = copyKeys && settings.Key != null ? settings.Key : new EntityKey();
            this.PortableViewName = settings.PortableViewName;
            this.TemplateName = settings.TemplateName;
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }
    }

}
