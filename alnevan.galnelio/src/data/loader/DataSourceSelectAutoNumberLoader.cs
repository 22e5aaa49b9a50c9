/*
 * Reads and writes the XML for an auto-number tied to a data source select path. The XML holds two
 * string settings, an optional AutoNumber handled by a shared AutoNumberLoader, and an optional
 * list of dependency select paths handled by a DependencyRelationshipLoader. Both directions skip
 * the optional parts when they are absent or empty, so an empty dependency list is never written
 * and never assigned on read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.autonumber.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    public class DataSourceSelectAutoNumberLoader : LoaderBase<DataSourceSelectAutoNumber>
    {
        /// <summary>
        /// Created once in the static constructor and shared by every instance.
        /// </summary>
        private static AutoNumberLoader _autoNumberLoader;

        static DataSourceSelectAutoNumberLoader()
        {
            _autoNumberLoader = new AutoNumberLoader();
        }

        public DataSourceSelectAutoNumberLoader()
            : base("DataSourceSelectAutoNumber", "DataSourceSelectAutoNumber")
        {
        }

        protected override void createFromXml(XElement dataSourceSelectAutoNumberXml, DataSourceSelectAutoNumber dataSourceSelectAutoNumber)
        {
            dataSourceSelectAutoNumber.DataSourceName = dataSourceSelectAutoNumberXml.GetString("DataSourceName");

            dataSourceSelectAutoNumber.FullSelectPath = dataSourceSelectAutoNumberXml.GetString("FullSelectPath");

            var autoNumberXml = dataSourceSelectAutoNumberXml.Element("AutoNumber");
            if (autoNumberXml != null)
            {
                dataSourceSelectAutoNumber.AutoNumber = _autoNumberLoader.CreateFromXml(autoNumberXml);
            }

            var depSelectPathsXml = dataSourceSelectAutoNumberXml.Element("DependencySelectPaths");
            if (depSelectPathsXml != null)
            {
                // Constructed with the same two names as in createXml, so both directions agree on
                // the element names.
                var depLoader = new DependencyRelationshipLoader("DependencySelectPath", "DependencySelectPaths");
                IEnumerable<DependencyRelationship> deps = depLoader.CreateListFromXml(depSelectPathsXml);

                // An empty wrapper element leaves DependencySelectPaths as it was instead of
                // assigning an empty list.
                if (deps != null && deps.Any())
                {
                    dataSourceSelectAutoNumber.DependencySelectPaths = deps.ToList();
                }
            }
        }

        protected override void createXml(DataSourceSelectAutoNumber dataSourceSelectAutoNumber, XElement dataSourceSelectAutoNumberXml)
        {
            dataSourceSelectAutoNumberXml.SetValue("DataSourceName", dataSourceSelectAutoNumber.DataSourceName);

            dataSourceSelectAutoNumberXml.SetValue("FullSelectPath", dataSourceSelectAutoNumber.FullSelectPath);

            if (dataSourceSelectAutoNumber.AutoNumber != null)
            {
                dataSourceSelectAutoNumberXml.Add(_autoNumberLoader.CreateXml(dataSourceSelectAutoNumber.AutoNumber, "AutoNumber"));
            }

            // A null list and an empty list both produce no element, mirroring the read side.
            if (dataSourceSelectAutoNumber.DependencySelectPaths != null)
            {
                if (dataSourceSelectAutoNumber.DependencySelectPaths.Any())
                {
                    var depLoader = new DependencyRelationshipLoader("DependencySelectPath", "DependencySelectPaths");
                    var listXml = depLoader.CreateListXml(dataSourceSelectAutoNumber.DependencySelectPaths);
                    dataSourceSelectAutoNumberXml.Add(listXml);
                }
            }
        }
    }
}
