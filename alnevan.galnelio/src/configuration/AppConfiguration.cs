/*
 * Holds the settings of one app as a mutable set of properties, with the loader type named in its
 * attribute. The parameterless constructor gives every list and most sub-configurations a fresh
 * default instance, so code reading a new object can walk its lists without null checks. The copy
 * constructor builds an independent copy. Scalar settings are assigned directly, while each list
 * and most sub-configurations are rebuilt through their own copy constructors. Most of those
 * constructors receive the copyKeys flag, which also decides whether the copy keeps the source's
 * EntityKey or gets a newly constructed one.
 */
using System.Collections.Generic;

using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.publishing;
using alnevan.galnelio.dataview;
using alnevan.galnelio.eula;
using alnevan.galnelio.loader;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui;
using alnevan.galnelio.entity;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.configuration;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// The attribute names AppConfigurationLoader as the loader for this type; the class itself
    /// does no reading or writing of any stored form.
    /// </summary>
    [Loader(typeof(AppConfigurationLoader))]
    public class AppConfiguration : AppResourceBase
    {
        /// <summary>
        /// This is the only setting the parameterless constructor starts at true. Every other bool
        /// here starts false, and the copy constructor copies all of them as they stand.
        /// </summary>
        public bool AllowRootItems { get { return _allowRootItems; } set { _allowRootItems = value; } }

        private bool _allowRootItems;
        
        /// <summary>
        /// String settings such as this stay null until set. The copy constructor hands the copy
        /// the same string instances, which cannot go wrong because strings cannot be changed in
        /// place.
        /// </summary>
        public string AppName { get { return _appName; } set { _appName = value; } }
      
        private string _appName;

        /// <summary>
        /// The four Hide flags start false on a new object and are copied unchanged; nothing in
        /// this class reads them.
        /// </summary>
        public bool HideAutoNumberConfiguration { get { return _hideAutoNumberConfiguration; } set { _hideAutoNumberConfiguration = value; } }

        private bool _hideAutoNumberConfiguration;

        public bool HideWorkflowConfiguration { get { return _hideWorkflowConfiguration; } set { _hideWorkflowConfiguration = value; } }

        private bool _hideWorkflowConfiguration;

        public bool HideHubConfiguration { get { return _hideHubConfiguration; } set { _hideHubConfiguration = value; } }

        private bool _hideHubConfiguration;

        public bool HideFieldConfiguration { get { return _hideFieldConfiguration; } set { _hideFieldConfiguration = value; } }
        private bool _hideFieldConfiguration;

        /// <summary>
        /// Starts false and is copied unchanged, like IsApplist and IsEnabled below.
        /// </summary>
        public bool HasSorts { get { return _hasSorts; } set { _hasSorts = value; } }
        private bool _hasSorts;

        public string ListName { get { return _listName; } set { _listName = value; } }
        private string _listName;

        public bool IsApplist { get { return _isApplist; } set { _isApplist = value; } }
        private bool _isApplist;

        /// <summary>
        /// Every list property is non-null after either constructor, although the setter accepts
        /// null. The copy constructor fills this list with AutoNumber copies made with the copyKeys
        /// flag.
        /// </summary>
        public List<AutoNumber> AutoNumberConfigs { get { return _autoNumberConfigs; } set { _autoNumberConfigs = value; } }
        private List<AutoNumber> _autoNumberConfigs;

        /// <summary>
        /// A new object gets a default instance. A copy gets a flag-aware copy of the source's, or
        /// a default one when the source's is null.
        /// </summary>
        public DataTagConfiguration DataTagConfiguration { get { return _dataTagConfiguration; } set { _dataTagConfiguration = value; } }
        private DataTagConfiguration _dataTagConfiguration;
        
        public CountType CountType { get { return _countType; } set { _countType = value; } }
        private CountType _countType;

        public List<ConfigEntityConfiguration> ConfigEntities { get { return _configEntities; } set { _configEntities = value; } }
        private List<ConfigEntityConfiguration> _configEntities;

        public string CustomCountDataSource { get { return _customCountDataSource; } set { _customCountDataSource = value; } }
        private string _customCountDataSource;

        /// <summary>
        /// Unlike most collections here, each DataSource is copied without the copyKeys flag.
        /// </summary>
        public List<DataSource> DataSources { get { return _dataSources; } set { _dataSources = value; } }
        private List<DataSource> _dataSources;

        /// <summary>
        /// Like DataTagConfiguration, this is never null after either constructor. It is copied
        /// with copyKeys when the source has one, otherwise a default instance is used.
        /// </summary>
        public DataViewConfiguration DataViewConfiguration { get { return _dataViewConfiguration; } set { _dataViewConfiguration = value; } }
        private DataViewConfiguration _dataViewConfiguration;

        public string DefaultDataView { get { return _defaultDataView; } set { _defaultDataView = value; } }
        private string _defaultDataView;

        public string DefaultView { get { return _defaultView; } set { _defaultView = value; } }
        private string _defaultView;

        public ListVisibilityType ListVisibility { get { return _listVisibility; } set { _listVisibility = value; } }
        private ListVisibilityType _listVisibility;

        public string DefaultList { get { return _defaultList; } set { _defaultList = value; } }
        private string _defaultList;

        public string DisplayName { get { return _displayName; } set { _displayName = value; } }
        private string _displayName;

        public string DisplayNameRaw { get { return _displayNameRaw; } set { _displayNameRaw = value; } }
        private string _displayNameRaw;

        public List<EntityConfiguration> EntityConfigs { get { return _entityConfigs; } set { _entityConfigs = value; } }
        private List<EntityConfiguration> _entityConfigs;

        /// <summary>
        /// The parameterless constructor sets this. A copy made from a source whose EulaConfig is
        /// null keeps it null, because the copy constructor has no default fallback for this
        /// property.
        /// </summary>
        public EulaConfiguration EulaConfig { get { return _eulaConfig; } set { _eulaConfig = value; } }
        private EulaConfiguration _eulaConfig;

        /// <summary>
        /// The parameterless constructor never sets this, so it is null on a new object. A copy has
        /// one only when the source does, so readers should check for null.
        /// </summary>
        public ExportImportConfiguration ExportImportConfiguration { get { return _exportImportConfiguration; } set { _exportImportConfiguration = value; } }
        private ExportImportConfiguration _exportImportConfiguration;

        public List<NotificationConfiguration> NotificationConfigurations { get { return _notificationConfigurations; } set { _notificationConfigurations = value; } }
        private List<NotificationConfiguration> _notificationConfigurations;

        public List<NotificationMessageConfiguration> NotificationMessageConfigurations { get { return _notificationMessageConfigurations; } set { _notificationMessageConfigurations = value; } }
        private List<NotificationMessageConfiguration> _notificationMessageConfigurations;

        public bool IsEnabled { get { return _isEnabled; } set { _isEnabled = value; } }
        private bool _isEnabled;

        /// <summary>
        /// A 64-bit count, zero on a new object and copied unchanged, so a copy reports the
        /// source's count.
        /// </summary>
        public long ItemCount { get { return _itemCount; } set { _itemCount = value; } }
        private long _itemCount;

        public string ItemDisplayName { get { return _itemDisplayName; } set { _itemDisplayName = value; } }
        private string _itemDisplayName;

        public string ItemDisplayNameRaw { get { return _itemDisplayNameRaw; } set { _itemDisplayNameRaw = value; } }
        private string _itemDisplayNameRaw;

        /// <summary>
        /// A new object gets a newly constructed EntityKey. A copy receives a copy of the source's
        /// key only when copyKeys is true and the source key is non-null.
        /// </summary>
        public EntityKey Key { get { return _key; } set { _key = value; } }
        private EntityKey _key;

        /// <summary>
        /// Never null after either constructor. A copy is built through Menu's copy constructor
        /// without the copyKeys flag.
        /// </summary>
        public Menu Menu { get { return _menu; } set { _menu = value; } }
        private Menu _menu;

        public PublishingConfiguration PublishingConfiguration { get { return _publishingConfiguration; } set { _publishingConfiguration = value; } }
        private PublishingConfiguration _publishingConfiguration;

        /// <summary>
        /// Copied with the copyKeys flag when the source has one, otherwise replaced by a default
        /// instance, so it is never null after either constructor.
        /// </summary>
        public WorkflowConfiguration WorkflowConfiguration { get { return _workflowConfiguration; } set { _workflowConfiguration = value; } }
        private WorkflowConfiguration _workflowConfiguration;

        public SharingConfiguration SharingConfiguration { get { return _sharingConfiguration; } set { _sharingConfiguration = value; } }
        private SharingConfiguration _sharingConfiguration;

        /// <summary>
        /// Copied without the copyKeys flag, unlike the workflow, sharing and publishing
        /// configurations.
        /// </summary>
        public ReportConfiguration ReportConfiguration { get { return _reportConfiguration; } set { _reportConfiguration = value; } }
        private ReportConfiguration _reportConfiguration;

        public string Description { get { return _description; } set { _description = value; } }

        private string _description;

        public string Label { get { return _label; } set { _label = value; } }
        private string _label;

        public AppConfiguration()
            : base()
        {
            // Every other bool keeps its default of false. The string settings, ItemCount,
            // CountType, ListVisibility and ExportImportConfiguration are left at their type
            // defaults.
            this.AllowRootItems = true;
            this.AutoNumberConfigs = new List<AutoNumber>();
            this.ConfigEntities = new List<ConfigEntityConfiguration>();
            this.DataTagConfiguration = new DataTagConfiguration();
            this.DataSources = new List<DataSource>();
            this.EntityConfigs = new List<EntityConfiguration>();
            this.EulaConfig = new EulaConfiguration();
            this.NotificationConfigurations = new List<NotificationConfiguration>();
            this.NotificationMessageConfigurations = new List<NotificationMessageConfiguration>();

            // Sub-configurations get default instances so readers can use them straight away;
            // ExportImportConfiguration is the one configuration object left null.
            this.WorkflowConfiguration = new WorkflowConfiguration();
            this.DataViewConfiguration = new DataViewConfiguration();
            this.PublishingConfiguration = new PublishingConfiguration();
            this.SharingConfiguration = new SharingConfiguration();
            this.ReportConfiguration = new ReportConfiguration();

            // A new object starts with a newly constructed key, so it does not share a key
            // instance with any other configuration.
            this.Key = new EntityKey();
            this.Menu = new Menu();
        }

        //Copy constructor
        public AppConfiguration(AppConfiguration appConfiguration, bool copyKeys)
            : base(appConfiguration)
        {
            // The source must not be null, because its properties are read without a check. The
            // scalar assignments are independent of each other, so their order does not matter.
            this.HideAutoNumberConfiguration = appConfiguration.HideAutoNumberConfiguration;
            this.HideHubConfiguration = appConfiguration.HideHubConfiguration;
            this.HideWorkflowConfiguration = appConfiguration.HideWorkflowConfiguration;
            this.AllowRootItems = appConfiguration.AllowRootItems;
            this.HideFieldConfiguration = appConfiguration.HideFieldConfiguration;

            this.HasSorts = appConfiguration.HasSorts;

            // Strings and other scalar values are assigned directly; only the collections and
            // configuration objects further down are rebuilt.
            this.AppName = appConfiguration.AppName;
            this.ListName = appConfiguration.ListName;
            this.IsApplist = appConfiguration.IsApplist;
            this.CountType = appConfiguration.CountType;
            this.CustomCountDataSource = appConfiguration.CustomCountDataSource;
            this.DefaultDataView = appConfiguration.DefaultDataView;
            this.DefaultView = appConfiguration.DefaultView;
            this.ListVisibility = appConfiguration.ListVisibility;
            this.DefaultList = appConfiguration.DefaultList;
            this.DisplayName = appConfiguration.DisplayName;
            this.DisplayNameRaw = appConfiguration.DisplayNameRaw;
            this.IsEnabled = appConfiguration.IsEnabled;
            this.ItemCount = appConfiguration.ItemCount;
            this.ItemDisplayName = appConfiguration.ItemDisplayName;
            this.ItemDisplayNameRaw = appConfiguration.ItemDisplayNameRaw;
            this.Description = appConfiguration.Description;
            this.Label = appConfiguration.Label;

            // Each list is built new and filled with per-item copies, so adding, removing or
            // replacing entries in either list leaves the other unchanged. A null source list ends
            // as an empty list, never null.
            this.AutoNumberConfigs = new List<AutoNumber>();
            if (appConfiguration.AutoNumberConfigs != null)
            {
                foreach (AutoNumber c in appConfiguration.AutoNumberConfigs)
                {
                    this.AutoNumberConfigs.Add(new AutoNumber(c, copyKeys));
                }
            }

            // Sub-configurations follow one pattern. They are copied through the type's copy
            // constructor when the source has a value, otherwise they fall back to the same
            // default instance the parameterless constructor makes.
            if (appConfiguration.DataViewConfiguration != null)
            {
                this.DataViewConfiguration = new DataViewConfiguration(appConfiguration.DataViewConfiguration, copyKeys);
            }
            else
            {
                this.DataViewConfiguration = new DataViewConfiguration();
            }

            if (appConfiguration.PublishingConfiguration != null)
            {
                this.PublishingConfiguration = new PublishingConfiguration(appConfiguration.PublishingConfiguration, copyKeys);
            }
            else
            {
                this.PublishingConfiguration = new PublishingConfiguration();
            }

            // Entity configurations are copied with the copyKeys flag.
            this.EntityConfigs = new List<EntityConfiguration>();
            if (appConfiguration.EntityConfigs != null)
            {
                foreach (EntityConfiguration e in appConfiguration.EntityConfigs)
                {
                    this.EntityConfigs.Add(new EntityConfiguration(e, copyKeys));
                }
            }

            // EulaConfig and ExportImportConfiguration have no fallback. When the source's value
            // is null, the copy's stays null, so a copy can hold nulls that a new object would
            // not.
            if (appConfiguration.EulaConfig != null)
            {
                this.EulaConfig = new EulaConfiguration(appConfiguration.EulaConfig);
            }

            if (appConfiguration.ExportImportConfiguration != null)
            {
                this.ExportImportConfiguration = new ExportImportConfiguration(appConfiguration.ExportImportConfiguration);
            }

            this.NotificationConfigurations = new List<NotificationConfiguration>();
            if (appConfiguration.NotificationConfigurations != null)
            {
                foreach (NotificationConfiguration item in appConfiguration.NotificationConfigurations)
                {
                    // Notification entries are copied one by one with the copyKeys flag, so each
                    // entry in the copy is a separate object from the source's.
                    this.NotificationConfigurations.Add(new NotificationConfiguration(item, copyKeys));
                }
            }

            this.NotificationMessageConfigurations = new List<NotificationMessageConfiguration>();
            if (appConfiguration.NotificationMessageConfigurations != null)
            {
                foreach (NotificationMessageConfiguration item in appConfiguration.NotificationMessageConfigurations)
                {
                    this.NotificationMessageConfigurations.Add(new NotificationMessageConfiguration(item, copyKeys));
                }
            }

            if (appConfiguration.DataTagConfiguration != null)
            {
                this.DataTagConfiguration = new DataTagConfiguration(appConfiguration.DataTagConfiguration, copyKeys);
            }
            else
            {
                this.DataTagConfiguration = new DataTagConfiguration();
            }
            
            // SharingConfiguration is copied with the flag, or replaced by a default instance when
            // the source's is null.
            if (appConfiguration.SharingConfiguration != null)
            {
                this.SharingConfiguration = new SharingConfiguration(appConfiguration.SharingConfiguration, copyKeys);
            }
            else
            {
                this.SharingConfiguration = new SharingConfiguration();
            }

            // The report, Eula, export/import and menu copies take no copyKeys argument, so the
            // flag does not reach them.
            if( appConfiguration.ReportConfiguration != null )
            {
                this.ReportConfiguration = new ReportConfiguration(appConfiguration.ReportConfiguration);
            }
            else
            {
                this.ReportConfiguration = new ReportConfiguration();
            }

            // Both conditions must hold to keep the key. For example, copyKeys false on a source
            // with a set key yields a copy holding a newly constructed key, so the copy does not
            // carry the source's key. A true flag with a null source key also gives a new key
            // rather than null.
            if (copyKeys && appConfiguration.Key != null)
            {
                this.Key = new EntityKey(appConfiguration.Key);
            }
            else
            {
                this.Key = new EntityKey();
            }

            if (appConfiguration.Menu != null)
            {
                this.Menu = new Menu(appConfiguration.Menu);
            }
            else
            {
                this.Menu = new Menu();
            }

            // WorkflowConfiguration falls back to a default instance, matching the parameterless
            // constructor.
            if (appConfiguration.WorkflowConfiguration != null)
            {
                this.WorkflowConfiguration = new WorkflowConfiguration(appConfiguration.WorkflowConfiguration, copyKeys);
            }
            else
            {
                this.WorkflowConfiguration = new WorkflowConfiguration();
            }


            // Config entities are copied item by item with the copyKeys flag; a null source list
            // becomes an empty list.
            this.ConfigEntities = new List<ConfigEntityConfiguration>();
            if (appConfiguration.ConfigEntities != null)
            {
                foreach (ConfigEntityConfiguration he in appConfiguration.ConfigEntities)
                {
                    this.ConfigEntities.Add(new ConfigEntityConfiguration(he, copyKeys));
                }
            }

            // DataSources are copied last and again without copyKeys; an empty or null source list
            // gives an empty list.
            this.DataSources = new List<DataSource>();
            if( appConfiguration.DataSources != null )
            {
                foreach( var dataSource in appConfiguration.DataSources )
                {
                    this.DataSources.Add(new DataSource(dataSource));
                }
            }

        }
    }
}
