/*
 * Turns a whole DataViewConfiguration into XML and back, handing each definition to
 * DataViewDefLoader and each view to DataViewLoader. Definitions are handled before views in both
 * directions, under the DataViewDefs and DataViews container elements.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewConfigurationLoader
    {
        #region DataViewConfiguration

        public DataViewConfiguration CreateFromXml(XElement dataViewConfigurationXml)
        {
            var dataViewConfiguration = new DataViewConfiguration();
            //parse DataViewDefs
            XElement dataViewDefsXml = dataViewConfigurationXml.Element("DataViewDefs");
            // A missing DataViewDefs element leaves the list empty; only direct DataViewDef
            // children are read, and any others are ignored.
            if (dataViewDefsXml != null)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                foreach (var dataViewDefXml in dataViewDefsXml.Elements("DataViewDef"))
                {
                    dataViewConfiguration.DataViewsDef.Add(dataViewDefLoader.CreateFromXml(dataViewDefXml));
                }
            }

            //parse DataViews
            XElement dataViewsXml = dataViewConfigurationXml.Element("DataViews");
            // Views are read the same way, and a missing DataViews element leaves that list empty.
            if (dataViewsXml != null)
            {
                var dataViewLoader = new DataViewLoader();
                foreach (var dataViewXml in dataViewsXml.Elements("DataView"))
                {
                    dataViewConfiguration.DataViews.Add(dataViewLoader.CreateFromXml(dataViewXml));
                }
            }

            return dataViewConfiguration;
        }

        /// <summary>
        /// Reads Count on both lists, so neither may be null; both constructors of
        /// DataViewConfiguration make sure of this.
        /// </summary>
        public XElement CreateXml(DataViewConfiguration dataViewConfiguration)
        {
            var dataViewConfigurationXml = new XElement("DataViewConfiguration");

            //Create DataViewDefs part
            var dataViewDefsXml = new XElement("DataViewDefs");
            if (dataViewConfiguration.DataViewsDef.Count > 0)
            {
                var dataViewDefLoader = new DataViewDefLoader();
                foreach (var dataViewDef in dataViewConfiguration.DataViewsDef)
                {
                    dataViewDefsXml.Add(dataViewDefLoader.CreateXml(dataViewDef));
                }
            }

            // The container is added even when there are no definitions, so the output always has
            // both DataViewDefs and DataViews. Reading it back gives empty lists for the empty
            // parts.
            dataViewConfigurationXml.Add(dataViewDefsXml);

            //Create DataViews Part
            var dataViewsXml = new XElement("DataViews");
            if (dataViewConfiguration.DataViews.Count > 0)
            {
                var dataViewLoader = new DataViewLoader();
                foreach (var dataView in dataViewConfiguration.DataViews)
                {
                    dataViewsXml.Add(dataViewLoader.CreateXml(dataView));
                }
            }

            dataViewConfigurationXml.Add(dataViewsXml);

            return dataViewConfigurationXml;

        }

        #endregion
    }
}
