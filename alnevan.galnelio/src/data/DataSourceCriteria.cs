/*
 * Criteria for running a data source, either built empty or seeded from a DataSource. The default
 * constructor sets the select mode to Data and creates an empty parameter collection. The seeding
 * constructor chains to it, so any field it does not copy keeps those defaults.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// How to run a data source: paging, partition, what to include and the parameter values.
    /// </summary>
    [Loader(typeof(DataSourceCriteriaLoader))]
    public class DataSourceCriteria
    {
        /// <summary>
        /// Page, PageSize and RowOffset start at zero.
        /// </summary>
        public long Page { get; set; }
        public long PageSize { get; set; }
        public long RowOffset { get; set; }
        public long PartitionId { get; set; }
        public string PartitionName { get; set; }
        public bool IncludeColumnDefs { get; set; }
        public bool IncludeEntityDefs { get; set; }
        public bool IncludeLookups { get; set; }
        public bool IgnorePaging { get; set; }
        public bool Deleted { get; set; }
        public bool AllowSelectTrimming { get; set; }
        public DataSourceSelectMode SelectMode { get; set; }
        public DataSourceChildPartitionMode ChildPartitionMode { get; set; }
        public ParameterCollection Parameters { get; set; }
        /// <summary>
        /// DataFields, SearchResultCriteria, ParameterEntity and TaskShadowKeys are set by neither
        /// constructor and stay null until assigned.
        /// </summary>
        public DataFieldCollection DataFields { get; set; }
        public SearchResultCriteria SearchResultCriteria { get; set; }
        public Entity ParameterEntity { get; set; }
        public List<Guid> TaskShadowKeys { get; set; }

        public DataSourceCriteria()
        {
            SelectMode = DataSourceSelectMode.Data;
            Parameters = new ParameterCollection();
        }

        /// <summary>
        /// Starts from the data source's own parameter values (a copy), select mode, child
        /// partition mode and deleted flag.
        /// </summary>
        public DataSourceCriteria(DataSource dataSource) : this()
        {
            // When the source has no parameters, the empty collection from the default constructor
            // is kept, so Parameters is not null after either constructor.
            if (dataSource.Parameters != null)
            {
                Parameters = new ParameterCollection(dataSource.Parameters);
            }
            SelectMode = dataSource.SelectMode;
            ChildPartitionMode = dataSource.ChildPartitionMode;
            Deleted = dataSource.Deleted;
        }
    }
}
