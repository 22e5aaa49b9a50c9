/*
 * Converts portable view entity settings to and from XML. The settings are an optional key plus a
 * portable view name and a template name, and the key goes through a shared EntityKeyLoader.
 */
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
	public class PortableViewEntitySettingsLoader : LoaderBase<PortableViewEntitySettings>
	{
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public PortableViewEntitySettingsLoader()
            : this(null)
        {
        }

        /// <summary>
        /// The singular and plural element names are the same constant, so a single settings
        /// element and a list of them use one tag name.
        /// </summary>
        public PortableViewEntitySettingsLoader(SessionInstance session)
            : base(PortableViewEntitySettingsXml.PortableViewEntitySettings, PortableViewEntitySettingsXml.PortableViewEntitySettings, session)
        {
        }

        protected override void  createFromXml(XElement settingsXml, PortableViewEntitySettings settings)
        {
 	        // When there is no Key element, settings.Key is left as it was; createXml only writes
 	        // one when the key is non-null.
 	        XElement keyXml = settingsXml.Element(PortableViewEntitySettingsXml.Key);

            if (keyXml != null)
            {
                settings.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            settings.PortableViewName = settingsXml.GetString(PortableViewEntitySettingsXml.PortableViewName);
            settings.TemplateName = settingsXml.GetString(PortableViewEntitySettingsXml.TemplateName);
        }


        protected override void createXml(PortableViewEntitySettings settings, XElement settingsXml)
        {
            if (settings.Key != null)
            {
                settingsXml.Add(_entityKeyLoader.CreateXml(settings.Key, PortableViewEntitySettingsXml.Key));
            }

            settingsXml.SetValue(PortableViewEntitySettingsXml.PortableViewName, settings.PortableViewName);
            settingsXml.SetValue(PortableViewEntitySettingsXml.TemplateName, settings.TemplateName);
        }
    }
}
