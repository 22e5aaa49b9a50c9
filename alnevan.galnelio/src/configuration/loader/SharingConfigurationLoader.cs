/*
 * Reads and writes a SharingConfiguration as XML on top of AppResourceLoaderBase. Both directions
 * call the base hook first, so the shared app resource fields are handled before the
 * sharing-specific ones. The key, data source, exchange flag and filter columns each go through
 * their own loader or helper. On write the child order is base content, key, data source,
 * ExchangeEnabled, then FilterColumns.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class SharingConfigurationLoader : AppResourceLoaderBase<SharingConfiguration>
    {
        public SharingConfigurationLoader() : base("SharingConfiguration", "SharingConfigurations") { }

        protected override void createFromXml(XElement sharingConfigurationXml, SharingConfiguration sharingConfiguration)
        {
            base.createFromXml(sharingConfigurationXml, sharingConfiguration);

            var keyLoader = new EntityKeyLoader();
            // Without a Key element, the configuration keeps whatever key it already had.
            if (sharingConfigurationXml.Element("Key") != null)
            {
                sharingConfiguration.Key = keyLoader.CreateFromXml(sharingConfigurationXml.Element("Key"));
            }

            // Like the data source in the exchange settings, this takes the first DataSource at
            // any depth, not just a direct child.
            var dataSourceXml = sharingConfigurationXml.Descendants("DataSource").FirstOrDefault();
            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                sharingConfiguration.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            sharingConfiguration.ExchangeEnabled = sharingConfigurationXml.GetBool("ExchangeEnabled");

            var filterColumnsXml = sharingConfigurationXml.Element("FilterColumns");
            if (filterColumnsXml != null)
            {
                var filterColumnLoader = new FilterColumnLoader();
                // Loaded columns are appended to the existing collection rather than replacing it.
                foreach (var filterColumn in filterColumnLoader.CreateListFromXml(filterColumnsXml).ToList())
                {
                    sharingConfiguration.FilterColumns.Add(filterColumn);
                }
            }
        }

        protected override void createXml(SharingConfiguration sharingConfiguration, XElement sharingConfigurationXml)
        {
            base.createXml(sharingConfiguration, sharingConfigurationXml);

            var keyLoader = new EntityKeyLoader();
            sharingConfigurationXml.Add(keyLoader.CreateXml(sharingConfiguration.Key));

            var dataSourceLoader = new DataSourceLoader();
            sharingConfigurationXml.Add(dataSourceLoader.CreateXml(sharingConfiguration.DataSource));

            sharingConfigurationXml.SetValue("ExchangeEnabled", sharingConfiguration.ExchangeEnabled);

            // An empty column list writes no FilterColumns element, and reading that back adds
            // nothing to the list.
            if (sharingConfiguration.FilterColumns.Any())
            {
                var filterColumnLoader = new FilterColumnLoader();
                sharingConfigurationXml.Add(filterColumnLoader.CreateListXml(sharingConfiguration.FilterColumns));
            }
        }
    }
}
