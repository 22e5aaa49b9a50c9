/*
 * Two plain holders for data store settings. DataStoreConfiguration carries a key, an enabled
 * flag, server, database and login values, and a list of per-app entries. Each entry is a
 * DataStoreAppConfiguration with its own key, enabled flag, app name and label.
 * DataStoreConfigurationLoader and DataStoreAppConfigurationLoader convert both to and from XML.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace alnevan.galnelio.datastore
{
    /// <summary>
    /// One app's entry in a DataStoreConfiguration; until a loader or caller sets them, its key and
    /// strings are null and its flag is false.
    /// </summary>
    public class DataStoreAppConfiguration
    {
        private EntityKey _key;
        private bool _isEnabled;
        private string _appName;
        private string _appLabel;

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
        
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        
        public string AppLabel
        {
            get { return _appLabel; }
            set { _appLabel = value; }
        }
    }

    /// <summary>
    /// Settings for one data store; the constructor creates an empty DataStoreAppConfigs list so
    /// entries can be added right away, though the setter can still replace it with null.
    /// </summary>
    public class DataStoreConfiguration
    {
        private EntityKey _key;
        private bool _isEnabled;
        private string _databaseServerNamePrivate;
        private string _databaseServerNamePublic;        
        private string _databaseName;
        private string _databaseUserName;
        private string _databasePassword;

        private List<DataStoreAppConfiguration> _dataStoreAppConfigs;

        public DataStoreConfiguration() : base()
        {
            this.DataStoreAppConfigs = new List<DataStoreAppConfiguration>();   
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public string DatabaseServerNamePrivate
        {
            get { return _databaseServerNamePrivate;  }
            set { _databaseServerNamePrivate = value; }
        }

        public string DatabaseServerNamePublic
        {
            get { return _databaseServerNamePublic; }
            set { _databaseServerNamePublic = value; }
        }

        public string DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string DatabaseUserName
        {
            get { return _databaseUserName; }
            set { _databaseUserName = value; }
        }

        public string DatabasePassword
        {
            get { return _databasePassword; }
            set { _databasePassword = value; }
        }

        /// <summary>
        /// DataStoreConfigurationLoader.CreateXml leaves out the DataStoreAppConfigurations element
        /// when this list is null or empty.
        /// </summary>
        public List<DataStoreAppConfiguration> DataStoreAppConfigs
        {
            get { return _dataStoreAppConfigs; }
            set { _dataStoreAppConfigs = value; }
        }
    }
}
