/*
 * Converts a PublishItemConfiguration to and from XML. The XML holds a Label value and an optional
 * DataSources element with one DataSource child per data source, each converted by
 * DataSourceLoader. Reading appends the data sources to the configuration's DataSources collection
 * in document order. Writing omits the wrapper element when that collection is null or empty.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publishing.loader
{
    public class PublishItemConfigurationLoader
    {
        public PublishItemConfiguration CreateFromXml(XElement publishItemConfigXml)
        {
            var publishItemConfig = new PublishItemConfiguration();

            publishItemConfig.Label = publishItemConfigXml.GetString(PublishingXml.Label);

            var dataSourcesXml = publishItemConfigXml.Element(PublishingXml.DataSources);
            // Without a DataSources child, DataSources stays as the constructor left it.
            if (dataSourcesXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                // Only children named PublishingXml.DataSource are read, and children with other
                // names are skipped.
                foreach (var dataSourceXml in dataSourcesXml.Elements(PublishingXml.DataSource))
                {
                    publishItemConfig.DataSources.Add(dataSourceLoader.CreateFromXml(dataSourceXml));
                }
            }

            return publishItemConfig;
        }

        public XElement CreateXml(PublishItemConfiguration publishItemConfig)
        {
            var publishItemConfigXml = new XElement(PublishingXml.PublishItemConfiguration);

            publishItemConfigXml.SetValue(PublishingXml.Label, publishItemConfig.Label);
            
            // A null or empty DataSources writes no wrapper, so reading the result back adds no
            // data sources.
            if (publishItemConfig.DataSources != null && publishItemConfig.DataSources.Any())
            {
                var dataSourcesXml = new XElement(PublishingXml.DataSources);
                var dataSourceLoader = new DataSourceLoader();
                foreach (var dataSource in publishItemConfig.DataSources)
                {
                    dataSourcesXml.Add(dataSourceLoader.CreateXml(dataSource));
                }
                publishItemConfigXml.Add(dataSourcesXml);
            }

            return publishItemConfigXml;
        }
    }
}
