/*
 * Two loaders convert data store settings between objects and XML. DataStoreConfigurationLoader
 * handles the top-level element and hands each nested DataStoreAppConfiguration element to
 * DataStoreAppConfigurationLoader. Both pass their Key element to EntityKeyLoader. Reading always
 * produces an object with a key, using a new EntityKey when no Key element exists. When the
 * top-level configuration is written, a null key, blank database strings and an empty app list
 * produce no element at all.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;


namespace alnevan.galnelio.datastore.loader
{
    public class DataStoreAppConfigurationLoader
    {
        public DataStoreAppConfiguration CreateFromXml(XElement dataStoreAppConfigurationXml)
        {
            DataStoreAppConfiguration dataStoreAppConfiguration =  new DataStoreAppConfiguration();

            XElement keyXml = dataStoreAppConfigurationXml.Element("Key");
            // A missing Key element gives a fresh EntityKey rather than null, so code reading Key
            // after loading need not check for null.
            dataStoreAppConfiguration.Key = keyXml != null ? (new EntityKeyLoader()).CreateFromXml(keyXml) : new EntityKey();

            dataStoreAppConfiguration.AppName = dataStoreAppConfigurationXml.GetString("AppName");
            dataStoreAppConfiguration.AppLabel = dataStoreAppConfigurationXml.GetString("AppLabel");
            dataStoreAppConfiguration.IsEnabled = dataStoreAppConfigurationXml.GetBool("IsEnabled");

            return dataStoreAppConfiguration;
        }

        public XElement CreateXml(DataStoreAppConfiguration dataStoreAppConfiguration)
        {
            XElement dataStoreAppConfigurationXml = new XElement("DataStoreAppConfiguration");

            // A null key writes no Key element; reading that XML back gives a new EntityKey
            // instead of null.
            if (dataStoreAppConfiguration.Key != null)
            {
                dataStoreAppConfigurationXml.Add((new EntityKeyLoader()).CreateXml(dataStoreAppConfiguration.Key));
            }

            dataStoreAppConfigurationXml.SetValue("AppName", dataStoreAppConfiguration.AppName);
            dataStoreAppConfigurationXml.SetValue("AppLabel", dataStoreAppConfiguration.AppLabel);
            dataStoreAppConfigurationXml.SetValue("IsEnabled", dataStoreAppConfiguration.IsEnabled, false);

            return dataStoreAppConfigurationXml;
        }
    }

    public class DataStoreConfigurationLoader
    {
        public DataStoreConfiguration CreateFromXml(XElement dataStoreConfigurationXml)
        {
            DataStoreConfiguration dataStoreConfiguration = new DataStoreConfiguration();

            XElement keyXml = dataStoreConfigurationXml.Element("Key");
            // As with app entries, a missing Key gives a new EntityKey.
            dataStoreConfiguration.Key = keyXml != null ? (new EntityKeyLoader()).CreateFromXml(keyXml) : new EntityKey();

            dataStoreConfiguration.IsEnabled = dataStoreConfigurationXml.GetBool("IsEnabled");
            // Null is passed as the fallback for each database value. Since CreateXml skips null
            // or empty strings, a value saved as an empty string is absent in the XML and comes
            // back through this fallback.
            dataStoreConfiguration.DatabaseServerNamePublic = dataStoreConfigurationXml.GetString("DatabaseServerNamePublic", null);
            dataStoreConfiguration.DatabaseName = dataStoreConfigurationXml.GetString("DatabaseName", null);
            dataStoreConfiguration.DatabaseUserName = dataStoreConfigurationXml.GetString("DatabaseUserName", null);
            dataStoreConfiguration.DatabasePassword = dataStoreConfigurationXml.GetString("DatabasePassword", null);

            // Only direct DataStoreAppConfiguration children of DataStoreAppConfigurations are
            // read, in document order. They are appended to the list the constructor created; with
            // no wrapper element the list stays empty.
            XElement dataStoreAppConfigurationsXml = dataStoreConfigurationXml.Element("DataStoreAppConfigurations");
            if (dataStoreAppConfigurationsXml != null)
            {
                DataStoreAppConfigurationLoader dataStoreAppConfigurationLoader =
                    new DataStoreAppConfigurationLoader();

                foreach (var dssXml in dataStoreAppConfigurationsXml.Elements("DataStoreAppConfiguration"))
                {
                    dataStoreConfiguration.DataStoreAppConfigs.Add(
                        dataStoreAppConfigurationLoader.CreateFromXml(dssXml));
                }
            }

            return dataStoreConfiguration;
        }

        public XElement CreateXml(DataStoreConfiguration dataStoreConfiguration)
        {
            XElement dataStoreConfigurationXml = new XElement("DataStoreConfiguration");

            if (dataStoreConfiguration.Key != null)
            {
                dataStoreConfigurationXml.Add((new EntityKeyLoader()).CreateXml(dataStoreConfiguration.Key));
            }

            // IsEnabled is written with false passed as its default value, while reading uses
            // GetBool.
            dataStoreConfigurationXml.SetValue("IsEnabled", dataStoreConfiguration.IsEnabled, false);

            // Database strings that are null or empty are not written.
            if (!String.IsNullOrEmpty(dataStoreConfiguration.DatabaseServerNamePublic))
            {
                dataStoreConfigurationXml.SetValue("DatabaseServerNamePublic", dataStoreConfiguration.DatabaseServerNamePublic);
            }

            if (!String.IsNullOrEmpty(dataStoreConfiguration.DatabaseName))
            {
                dataStoreConfigurationXml.SetValue("DatabaseName", dataStoreConfiguration.DatabaseName);
            }

            if (!String.IsNullOrEmpty(dataStoreConfiguration.DatabaseUserName))
            {
                dataStoreConfigurationXml.SetValue("DatabaseUserName", dataStoreConfiguration.DatabaseUserName);
            }

            if (!String.IsNullOrEmpty(dataStoreConfiguration.DatabasePassword))
            {
                dataStoreConfigurationXml.SetValue("DatabasePassword", dataStoreConfiguration.DatabasePassword);
            }

            // The wrapper element is written only when there is at least one app entry, so a null
            // list and an empty list save the same way and both load back as an empty list.
            if (dataStoreConfiguration.DataStoreAppConfigs != null && dataStoreConfiguration.DataStoreAppConfigs.Any())
            {
                XElement dataStoreAppConfigurationsXml = new XElement("DataStoreAppConfigurations");
                DataStoreAppConfigurationLoader dataStoreAppConfigurationLoader = new DataStoreAppConfigurationLoader();
                foreach (var dssConfig in dataStoreConfiguration.DataStoreAppConfigs)
                {
                    dataStoreAppConfigurationsXml.Add(dataStoreAppConfigurationLoader.CreateXml(dssConfig));
                }
                dataStoreConfigurationXml.Add(dataStoreAppConfigurationsXml);
            }

            return dataStoreConfigurationXml;
        }
    }
}
