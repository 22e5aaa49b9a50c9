/*
 * Converts a PublishingConfiguration to and from XML. The root is a PublishingConfiguration
 * element that holds a PublishItemConfigurations wrapper of PublishItemConfiguration children.
 * Each child is handed to PublishItemConfigurationLoader, and this loader only walks the list in
 * document order.
 */
using System.Linq;
using System.Xml.Linq; 

namespace alnevan.galnelio.publishing.loader
{
    public class PublishingConfigurationLoader
    {
        public PublishingConfiguration CreateFromXml(XElement publishingConfigXml)
        {
            var item = new PublishingConfiguration();

            // The root element's own name is never checked; a missing wrapper leaves the item list
            // empty.
            var publishItemsConfigsElement = publishingConfigXml.Element(PublishingXml.PublishItemConfigurations);
            if (publishItemsConfigsElement != null)
            {
                var loader = new PublishItemConfigurationLoader();
                foreach (var pubItemConfigEle in publishItemsConfigsElement.Elements(PublishingXml.PublishItemConfiguration))
                {
                    item.PublishItemConfigs.Add(loader.CreateFromXml(pubItemConfigEle));
                }
            }
            return item; 
        }

        public XElement CreateXml(PublishingConfiguration publishingConfig)
        {
            var publishEle = new XElement(PublishingXml.PublishingConfiguration);

            // A null or empty list writes no wrapper at all, which CreateFromXml reads back as an
            // empty list.
            if (publishingConfig.PublishItemConfigs != null && publishingConfig.PublishItemConfigs.Any())
            {
                var subPublishEle = new XElement(PublishingXml.PublishItemConfigurations);
                var loader = new PublishItemConfigurationLoader();
                foreach (var pubItemConfig in publishingConfig.PublishItemConfigs)
                {
                    subPublishEle.Add(loader.CreateXml(pubItemConfig));
                }
                publishEle.Add(subPublishEle);
            }
            return publishEle; 
        }
    }
}
