using System.Collections.Generic;
using alnevan.galnelio.appList;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// A data source offered for reports: the list it comes from, its columns and the data source
    /// with the criteria to run it.
    /// </summary>
    [Loader(typeof(ReportableDataSourceLoader))]
    public class ReportableDataSource : AppResourceBase
    {
        public string AppName { get; set; }
        public string ListName { get; set; }
        public AppListType ListType { get; set; }
        public string Keyword { get; set; }
        public string MainEntiyDef { get; set; }
        public string DataViewDefinition { get; set; }
        public string ReportLabel { get; set; }
        public string ReportTitle { get; set; }
        public string DataSourceSchema { get; set; }
        public long Partition { get; set; }
        public DataSource DataSource { get; set; }
        public DataSourceCriteria Criteria { get; set; }
        public List<ReportableColumn> Columns { get; private set; }

        public ReportableDataSource()
        {
            Columns = new List<ReportableColumn>();
        }
    }
}
