/*
 * Converts SharingConfigurationExchangeSettings to and from an ExchangeSettings element by handing
 * each part to its own loader: DataSourceLoader, DataViewDefLoader and DataViewLoader. Reading
 * skips any part whose element is missing and leaves that property as the new object had it.
 * Writing always adds the data source, and adds the view definition and the view only when they
 * are not null.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.dataview.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class SharingConfigurationExchangeSettingsLoader
    {
        public SharingConfigurationExchangeSettings CreateFromXml(XElement exchangeSettingsXml)
        {
            var result = new SharingConfigurationExchangeSettings();
            // Descendants searches at any depth and takes the first DataSource in document order,
            // so a DataSource nested inside a preceding DataViewDef or DataView element would be
            // picked up; the other two parts are looked up only as direct children.
            var dataSourceXml = exchangeSettingsXml.Descendants("DataSource").FirstOrDefault();

            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                result.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            var dataViewDefXml = exchangeSettingsXml.Element("DataViewDef");
            if (dataViewDefXml != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                result.DataViewDef = dataViewDefLoader.CreateFromXml(dataViewDefXml);
            }

            var dataViewXml = exchangeSettingsXml.Element("DataView");
            if (dataViewXml != null)
            {
                var dataViewLoader = new DataViewLoader();
                result.DataView = dataViewLoader.CreateFromXml(dataViewXml);
            }

            return result;
        }

        public XElement CreateXml(SharingConfigurationExchangeSettings exchangeSettings)
        {
            var exchangeSettingsXml = new XElement("ExchangeSettings");

            var dataSourceLoader = new DataSourceLoader();
            exchangeSettingsXml.Add(dataSourceLoader.CreateXml(exchangeSettings.DataSource));

            if (exchangeSettings.DataViewDef != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                exchangeSettingsXml.Add(dataViewDefLoader.CreateXml(exchangeSettings.DataViewDef));
            }

            if (exchangeSettings.DataView != null)
            {
                var dataViewLoader = new DataViewLoader();
                exchangeSettingsXml.Add(dataViewLoader.CreateXml(exchangeSettings.DataView));
            }

            return exchangeSettingsXml;
        }
    }
}
