/*
 * Converts a DataTagConfiguration to and from a DataTagConfiguration XML element by hand, without
 * LoaderBase. The optional Key child goes through EntityKeyLoader and the DataTags child list
 * through DataTagLoader, while AppName and ListName are plain values. Reading appends tags to the
 * new object's DataTags list. Writing emits a DataTags element only when there is at least one
 * tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class DataTagConfigurationLoader
    {
        public DataTagConfiguration CreateFromXml(XElement dataTagConfigurationXml)
        {
            DataTagConfiguration dataTagConfiguration = new DataTagConfiguration();

            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            // Key is optional on read; when it is missing, the new object's Key is left as
            // constructed.
            if (dataTagConfigurationXml.Element("Key") != null)
            {
                dataTagConfiguration.Key = entityKeyLoader.CreateFromXml(dataTagConfigurationXml.Element("Key"));
            }

            dataTagConfiguration.AppName = dataTagConfigurationXml.GetString("AppName");
            dataTagConfiguration.ListName = dataTagConfigurationXml.GetString("ListName");

            XElement dataTagsXml = dataTagConfigurationXml.Element("DataTags");
            if (dataTagsXml != null)
            {
                DataTagLoader loader = new DataTagLoader();
                // The loaded tags are appended with AddRange, so they join whatever DataTags
                // already holds rather than replacing the list.
                List<DataTag> dataTags = loader.CreateListFromXml(dataTagsXml).ToList();
                dataTagConfiguration.DataTags.AddRange(dataTags);
            }

            return dataTagConfiguration;
        }

        public XElement CreateXml(DataTagConfiguration dataTagConfiguration)
        {
            XElement dataTagConfigurationXml = new XElement("DataTagConfiguration");

            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            // The key element is always added here, while CreateFromXml treats Key as optional.
            dataTagConfigurationXml.Add(entityKeyLoader.CreateXml(dataTagConfiguration.Key));

            dataTagConfigurationXml.SetValue("AppName", dataTagConfiguration.AppName);
            dataTagConfigurationXml.SetValue("ListName", dataTagConfiguration.ListName);

            List<DataTag> dataTags = dataTagConfiguration.DataTags;
            // An empty list writes no DataTags element, so CreateFromXml skips the list and leaves
            // DataTags as constructed.
            if (dataTags.Any())
            {
                XElement dataTagsXml = new XElement("DataTags");
                DataTagLoader loader = new DataTagLoader();

                // Tags are written in list order, each through the same DataTagLoader.
                foreach (DataTag dataTag in dataTags)
                {
                    XElement dataTagXml = loader.CreateXml(dataTag);
                    dataTagsXml.Add(dataTagXml);
                }

                dataTagConfigurationXml.Add(dataTagsXml);
            }

            return dataTagConfigurationXml;
        }
    }
}
