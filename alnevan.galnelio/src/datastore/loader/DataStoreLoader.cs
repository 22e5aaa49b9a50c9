/*
 * Maps a DataStore to and from XML under the element name DataStore. The base loader handles the
 * shared resource fields. After that, a Tables element is read or written, with each Table child
 * going through TableLoader one by one.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.datastore.loader
{
    public class DataStoreLoader : AppResourceLoaderBase<DataStore>
    {
        public DataStoreLoader() : base("DataStore", "DataStore")
        {
        }

        protected override void createFromXml(XElement dataStoreXml, DataStore dataStore)
        {
            base.createFromXml(dataStoreXml, dataStore);

            XElement tablesXml = dataStoreXml.Element("Tables");
            // Tables are appended to the list the DataStore constructor created; without a Tables
            // element that list stays empty.
            if (tablesXml != null)
            {
                TableLoader tableLoader = new TableLoader();
                foreach (var tableXml in tablesXml.Elements("Table"))
                {
                    dataStore.Tables.Add(tableLoader.CreateFromXml(tableXml));
                }
            }
        }

        protected override void createXml(DataStore dataStore, XElement dataStoreXml)
        {
            base.createXml(dataStore, dataStoreXml);

            // No Tables element is written for a null or empty list, and either one reads back as
            // an empty list.
            if (dataStore.Tables != null && dataStore.Tables.Any())
            {
                XElement tablesXml = new XElement("Tables");
                TableLoader tableLoader = new TableLoader();
                foreach (Table table in dataStore.Tables)
                {
                    tablesXml.Add(tableLoader.CreateXml(table));
                }
                dataStoreXml.Add(tablesXml);
            }
        }
    }
}
