/*
 * Converts one portable view template configuration item to and from XML. An item holds an
 * optional key, the portable view name and label, a template name, a source partition id and a
 * selected flag. The key goes through a shared EntityKeyLoader. Every other field is one element
 * named in PortableViewTemplateConfigurationItemXml, and there is no base step or nested object.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.portableview.loader
{
	public class PortableViewTemplateConfigurationItemLoader : LoaderBase<PortableViewTemplateConfigurationItem>
	{
        /// <summary>
        /// Static, so one key loader is shared by every instance of this loader.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public PortableViewTemplateConfigurationItemLoader()
            : this(null)
        {
        }

        public PortableViewTemplateConfigurationItemLoader(SessionInstance session)
            : base(PortableViewTemplateConfigurationItemXml.PortableViewTemplateConfigurationItem,
            PortableViewTemplateConfigurationItemXml.PortableViewTemplateConfigurationItems, session)
        {
        }

        protected override void createFromXml(XElement configurationXml, PortableViewTemplateConfigurationItem configuration)
        {
            // A missing Key element leaves configuration.Key untouched, matching createXml, which
            // skips the element for a null key.
            XElement keyXml = configurationXml.Element(PortableViewTemplateConfigurationItemXml.Key);

            if (keyXml != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            configuration.PortableViewName = configurationXml.GetString(PortableViewTemplateConfigurationItemXml.PortableViewName);
            configuration.PortableViewLabel = configurationXml.GetString(PortableViewTemplateConfigurationItemXml.PortableViewLabel);
            configuration.TemplateName = configurationXml.GetString(PortableViewTemplateConfigurationItemXml.TemplateName);
            // FromPartitionId is a long and Selected a bool on both sides; createXml writes them
            // with SetValue under the same names.
            configuration.FromPartitionId = configurationXml.GetLong(PortableViewTemplateConfigurationItemXml.FromPartitionId);
            configuration.Selected = configurationXml.GetBool(PortableViewTemplateConfigurationItemXml.Selected);
        }


        protected override void createXml(PortableViewTemplateConfigurationItem configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, PortableViewTemplateConfigurationItemXml.Key));
            }

            configurationXml.SetValue(PortableViewTemplateConfigurationItemXml.PortableViewName, configuration.PortableViewName);
            configurationXml.SetValue(PortableViewTemplateConfigurationItemXml.PortableViewLabel, configuration.PortableViewLabel);
            configurationXml.SetValue(PortableViewTemplateConfigurationItemXml.TemplateName, configuration.TemplateName);
            configurationXml.SetValue(PortableViewTemplateConfigurationItemXml.FromPartitionId, configuration.FromPartitionId);
            configurationXml.SetValue(PortableViewTemplateConfigurationItemXml.Selected, configuration.Selected);
        }
    }
}
