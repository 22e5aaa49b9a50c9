using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace alnevan.galnelio.property
{
    /// <summary>
    /// base class for classes with properties.
    /// </summary>
    public class Propertied : IPropertied
    {
        /// <summary>
        /// Changed only through the Properties setter, so onPropertiesSet runs on each replacement.
        /// </summary>
        private PropertyCollection _properties;

        /// <summary>
        /// The properties
        /// </summary>
        [JsonIgnore]
        public virtual PropertyCollection Properties
        {
            get { return _properties; }

            // Derived classes can react to a replacement collection by overriding onPropertiesSet,
            // which runs after the new value is stored.
            protected set
            {
                _properties = value;
                onPropertiesSet();
            }
        }



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public Propertied(string name)
        {
            // This runs from the base constructor, before any derived constructor body, so derived
            // overrides of onPropertiesSet see their fields not yet initialised.
            Properties = new PropertyCollection(name);
        }

        /// <summary>
        /// Construct from existing properties
        /// </summary>
        /// <param name="properties">The existing properties</param>
        public Propertied(PropertyCollection properties)
        {
            Properties = properties;
        }

        /// <summary>
        /// Called when <see cref="Properties"/> are set
        /// </summary>
        protected virtual void onPropertiesSet()
        { }

        /// <summary>
        /// Get or set a dehydrated representation of the receiver
        /// </summary>
        public string Definition
        {
            get
            {
                // Serialises the whole property collection to XML text.
                return Properties.CreateXml().ToString();
            }
            set
            {
                // Invalid XML throws from XElement.Parse before Properties is touched, so the old
                // collection stays in place.
                XElement xml = XElement.Parse(value);
                // Replacing Properties runs onPropertiesSet, so derived classes rebuild from the
                // parsed data.
                Properties = new PropertyCollection(xml, "");
            }
        }
    }
}
