/*
 * Converts a portable view template configuration to and from XML; a configuration is an app name
 * and partition id with a list of template configuration items. The items are handed as a block to
 * a shared PortableViewTemplateConfigurationItemLoader, which reads and writes the list element
 * and every item in it. The key goes through a shared EntityKeyLoader.
 */
using System.Linq;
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
    public class PortableViewTemplateConfigurationLoader : LoaderBase<PortableViewTemplateConfiguration>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        private static PortableViewTemplateConfigurationItemLoader _itemLoader = new PortableViewTemplateConfigurationItemLoader();

        public PortableViewTemplateConfigurationLoader()
            : this(null)
        {
        }

        public PortableViewTemplateConfigurationLoader(SessionInstance session)
            : base(PortableViewTemplateConfigurationXml.PortableViewTemplateConfiguration,
            PortableViewTemplateConfigurationXml.PortableViewTemplateConfigurations, session)
        {
        }

        protected override void createFromXml(XElement configurationXml, PortableViewTemplateConfiguration configuration)
        {
            XElement keyXml = configurationXml.Element(PortableViewTemplateConfigurationXml.Key);

            if (keyXml != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            configuration.AppName = configurationXml.GetString(PortableViewTemplateConfigurationXml.AppName);
            configuration.PartitionId = configurationXml.GetLong(PortableViewTemplateConfigurationXml.PartitionId);

            // The items are looked up by PortableViewTemplateConfigurationXml's plural name, while
            // createXml lets the item loader name the list element, so those names must agree for
            // items to load back. A missing element leaves Items as it was.
            XElement itemsXml = configurationXml.Element(PortableViewTemplateConfigurationXml.PortableViewTemplateConfigurationItems);

            if (itemsXml != null)
            {
                configuration.Items = _itemLoader.CreateListFromXml(itemsXml).ToList();
            }
        }


        protected override void createXml(PortableViewTemplateConfiguration configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, PortableViewTemplateConfigurationXml.Key));
            }

            configurationXml.SetValue(PortableViewTemplateConfigurationXml.AppName, configuration.AppName);
            configurationXml.SetValue(PortableViewTemplateConfigurationXml.PartitionId, configuration.PartitionId);

            // A null list and an empty list both write nothing. After a round trip, an empty list
            // may therefore come back as whatever Items held when the object was created.
            if (configuration.Items != null && configuration.Items.Any())
            {
                XElement itemsXml = _itemLoader.CreateListXml(configuration.Items);
                configurationXml.Add(itemsXml);
            }
        }
    }
}
