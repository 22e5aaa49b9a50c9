/*
 * Converts an Exchange to and from XML after the shared app-resource base step. It nests a
 * ShareSettings element and DataViewDefs and DataViews containers, and hands each item in those
 * containers to the data-view definition loader or the data-view loader.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.dataview;
using alnevan.galnelio.dataview.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.exchange.loader
{
    class ExchangeLoader : AppResourceLoaderBase<Exchange>
    {
        public ExchangeLoader()
            : base("Exchange", "Exchange")
        {

        }

        protected override void createFromXml(XElement exchangeXml, Exchange exchange)
        {
            base.createFromXml(exchangeXml, exchange);

            // Each section is optional when reading; a missing one leaves its names null or its
            // list as the constructor left it.
            XElement shareSettingsXml = exchangeXml.Element("ShareSettings");
            if (shareSettingsXml != null)
            {
                exchange.ShareSettingsOnEndDataSource = shareSettingsXml.GetString("OnEndDataSource");
                exchange.ShareSettingsOnEndDataView = shareSettingsXml.GetString("OnEndDataView");
            }

            XElement dataViewDefsXml = exchangeXml.Element("DataViewDefs");
            if (dataViewDefsXml != null)
            {
                DataViewDefLoader loaderDef = new DataViewDefLoader();
                // Definitions are appended in document order, one for each direct DataViewDef
                // child.
                foreach (XElement dataViewDefXml in dataViewDefsXml.Elements("DataViewDef"))
                {
                    exchange.DataViewsDef.Add(loaderDef.CreateFromXml(dataViewDefXml));
                }
            }

            XElement dataViewsXml = exchangeXml.Element("DataViews");
            if (dataViewsXml != null)
            {
                DataViewLoader loader = new DataViewLoader();
                // Views are appended in document order, one for each direct DataView child.
                foreach (XElement dataViewXml in dataViewsXml.Elements("DataView"))
                {
                    exchange.DataViews.Add(loader.CreateFromXml(dataViewXml));
                }
            }
        }

        protected override void createXml(Exchange exchange, XElement exchangeXml)
        {
            base.createXml(exchange, exchangeXml);

            // ShareSettings is always written, even when both names are null.
            XElement shareSettingsXml = new XElement("ShareSettings");
            shareSettingsXml.SetValue("OnEndDataSource", exchange.ShareSettingsOnEndDataSource);
            shareSettingsXml.SetValue("OnEndDataView", exchange.ShareSettingsOnEndDataView);
            exchangeXml.Add(shareSettingsXml);

            XElement dataViewDefsXml = new XElement("DataViewDefs");
            // Both containers are always written, empty ones included; the count check only skips
            // creating the item loader.
            if (exchange.DataViewsDef.Count > 0)
            {
                DataViewDefLoader loaderDef = new DataViewDefLoader();
                foreach (DataViewDef dvd in exchange.DataViewsDef)
                {
                    dataViewDefsXml.Add(loaderDef.CreateXml(dvd));
                }
            }
            exchangeXml.Add(dataViewDefsXml);

            XElement dataViewsXml = new XElement("DataViews");
            if (exchange.DataViews.Count > 0)
            {
                DataViewLoader loader = new DataViewLoader();
                foreach (DataView dv in exchange.DataViews)
                {
                    dataViewsXml.Add(loader.CreateXml(dv));
                }
            }
            exchangeXml.Add(dataViewsXml);
        }
    }
}
