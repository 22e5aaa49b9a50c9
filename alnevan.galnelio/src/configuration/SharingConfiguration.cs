/*
 * An app resource describing data sharing: an exchange flag, an entity key, a DataSource and a
 * list of FilterColumn entries. The default constructor fills all three references with new, empty
 * objects. The copy constructor chains to it first, so FilterColumns already exists when copied
 * columns are appended; it then replaces the key and the data source with copies.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(configuration.loader.SharingConfigurationLoader))]
    public class SharingConfiguration : AppResourceBase
    {
        private bool _exchangeEnabled;
        public bool ExchangeEnabled
        {
            get { return _exchangeEnabled; }
            set { _exchangeEnabled = value; }
        }

        private EntityKey _key;
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private DataSource _dataSource;
        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private List<FilterColumn> _filterColumns;
        public List<FilterColumn> FilterColumns
        {
            get { return _filterColumns; }
            set { _filterColumns = value; }
        }

        public SharingConfiguration()
        {
            Key = new EntityKey();
            DataSource = new DataSource();
            FilterColumns = new List<FilterColumn>();
        }

        public SharingConfiguration(SharingConfiguration sharingConfiguration, bool copyKeys)
            : this()
        {
            // As with the notification types, the key is copied only when copyKeys is true and the
            // source key is non-null; otherwise it is a fresh EntityKey.
            Key = copyKeys && sharingConfiguration.Key != null ? new EntityKey(sharingConfiguration.Key) : new EntityKey();
            DataSource = sharingConfiguration.DataSource == null ? new DataSource() : new DataSource(sharingConfiguration.DataSource);
            // The source's FilterColumns must not be null, whereas a null source DataSource is
            // replaced with a new one on the line above.
            foreach (var filterColumn in sharingConfiguration.FilterColumns)
            {
                FilterColumns.Add(new FilterColumn(filterColumn, copyKeys));
            }
            ExchangeEnabled = sharingConfiguration.ExchangeEnabled;
        }

    }
}
