/*
 * Converts a portable view configuration to and from XML; a configuration is an app name and
 * partition id with a list of configuration items. The items are handed as a block to a shared
 * PortableViewConfigurationItemLoader, which builds or reads the list element and each item inside
 * it. The optional key goes through a shared EntityKeyLoader.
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
	public class PortableViewConfigurationLoader : LoaderBase<PortableViewConfiguration>
	{
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        private static PortableViewConfigurationItemLoader _itemLoader = new PortableViewConfigurationItemLoader();

        public PortableViewConfigurationLoader()
            : this(null)
        {
        }

        public PortableViewConfigurationLoader(SessionInstance session)
            : base(PortableViewConfigurationXml.PortableViewConfiguration, PortableViewConfigurationXml.PortableViewConfigurations, session)
        {
        }

        protected override void  createFromXml(XElement configurationXml, PortableViewConfiguration configuration)
        {
 	        XElement keyXml = configurationXml.Element(PortableViewConfigurationXml.Key);

            if (keyXml != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            configuration.AppName = configurationXml.GetString(PortableViewConfigurationXml.AppName);
            configuration.PartitionId = configurationXml.GetLong(PortableViewConfigurationXml.PartitionId);

            // The reader finds the items by PortableViewConfigurationXml's plural name, while the
            // writer lets the item loader name the list element. Those two plural names have to
            // agree for saved items to load back.
            XElement itemsXml = configurationXml.Element(PortableViewConfigurationXml.PortableViewConfigurationItems);

            if (itemsXml != null)
            {
                configuration.Items = _itemLoader.CreateListFromXml(itemsXml).ToList();
            }
        }


        protected override void createXml(PortableViewConfiguration configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, PortableViewConfigurationXml.Key));
            }

            configurationXml.SetValue(PortableViewConfigurationXml.AppName, configuration.AppName);
            configurationXml.SetValue(PortableViewConfigurationXml.PartitionId, configuration.PartitionId);

            // Null and empty lists both write no items element. On reading, a missing element
            // leaves Items as it was, so an empty list may come back as whatever the object held
            // when it was created.
            if (configuration.Items != null && configuration.Items.Any())
            {
                XElement itemsXml = _itemLoader.CreateListXml(configuration.Items);
                configurationXml.Add(itemsXml);
            }
        }
    }
}
