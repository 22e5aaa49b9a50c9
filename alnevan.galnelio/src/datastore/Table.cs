/*
 * Holds the settings for one data store table: entity definition name, data source, batch size and
 * columns. The Loader attribute links it to TableLoader, and a copy constructor builds an
 * independent copy.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;


namespace alnevan.galnelio.datastore
{
    [Loader(typeof(TableLoader))]
    public class Table : AppResourceBase
    {
        private string _entityDefName;
        private string _dataSourceName;
        private int _batchSize;
        private List<Column> _columns;

        public Table()
        {
            // Starting with an empty list keeps Columns non-null unless a caller sets it to null.
            Columns = new List<Column>();
        }

        /// <summary>
        /// Copies the fields shown here and creates a new Column for each source column, passing
        /// copyKeys on to it. A null source list leaves the empty list from this().
        /// </summary>
        public Table(Table table, bool copyKeys) : this()
        {
            EntityDefName = table.EntityDefName;
            DataSourceName = table.DataSourceName;
            BatchSize = table.BatchSize;
            if (table.Columns != null)
            {
                foreach (var column in table.Columns)
                {
                    Columns.Add(new Column(column, copyKeys));
                }
            }
        }

        public string EntityDefName { get { return _entityDefName; } set { _entityDefName = value; } }
        public string DataSourceName { get { return _dataSourceName; } set { _dataSourceName = value; } }
        public int BatchSize { get { return _batchSize; } set { _batchSize = value; } }
        public List<Column> Columns { get { return _columns; } set { _columns = value; } }

        /// <summary>
        /// Swaps dots for underscores, so "Sales.Order" becomes "Sales_Order". A null EntityDefName
        /// throws here.
        /// </summary>
        public string SafeSqlObjectName { get { return EntityDefName.Replace(".", "_"); } }
    }
}
