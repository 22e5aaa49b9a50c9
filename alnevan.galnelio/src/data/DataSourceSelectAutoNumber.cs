using System.Collections.Generic;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// The auto number of one select of a data source, with the select paths it depends on.
    /// </summary>
    [Loader(typeof(DataSourceSelectAutoNumberLoader))]
    public class DataSourceSelectAutoNumber
    {
        public string DataSourceName { get; set; }
        public string FullSelectPath { get; set; }
        public AutoNumber AutoNumber { get; set; }
        public List<DependencyRelationship> DependencySelectPaths { get; set; }
    }
}
