namespace alnevan.galnelio.data
{
    /// <summary>
    /// A grouping of a data source's results.
    /// </summary>
    public class DataSourceGroup
    {
        public DataSourceGroup()
        {
        }

        public DataSourceGroup(DataSourceGroup dataSourceGroup)
        {
        }
    }
}
