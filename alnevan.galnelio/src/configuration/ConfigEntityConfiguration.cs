using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.common;

namespace alnevan.galnelio.configuration
{
    public class ConfigEntityConfiguration
    {
        #region Data Members

        private string _appName;
        private string _entityDefName;
        private BooleanType _isVisibleInConfiguration;
        private string _overrideView;
        private string _previewView;
        private string _configurationLabel;
        private string _entityDataSource;
        private EntityKey _currentKey;
        private Entity _currentEntity;

        #endregion //Data Members

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigEntityConfiguration()
        {

        }
        
        /// <summary>
        /// Constructor with configEntityConfiguration and copyKeys
        /// </summary>
        /// <param name="configEntityConfiguration"> DataTagConfiguration object to be copied</param>		        
        /// <param name="copyKeys">Indicates whether to copy entity keys for this class and subordinate classes</param>
        public ConfigEntityConfiguration(ConfigEntityConfiguration configEntityConfiguration, Boolean copyKeys)
        {
            // Every non-key member is copied as a reference; the strings are immutable and the
            // BooleanType value is copied as it stands.
            this.AppName = configEntityConfiguration.AppName;
            this.EntityDefName = configEntityConfiguration.EntityDefName;
            this.IsVisibleInConfiguration = configEntityConfiguration.IsVisibleInConfiguration;
            this.OverrideView = configEntityConfiguration.OverrideView;
            this.PreviewView = configEntityConfiguration.PreviewView;
            this.ConfigurationLabel = configEntityConfiguration.ConfigurationLabel;
            this.EntityDataSource = configEntityConfiguration.EntityDataSource;
            // With copyKeys false, or a null source key, CurrentKey stays null here rather than
            // becoming a fresh EntityKey as in the other configuration classes.
            if (copyKeys && configEntityConfiguration.CurrentKey != null)
            {
                this.CurrentKey = new EntityKey(configEntityConfiguration.CurrentKey);
            }
            // CurrentEntity is carried over whenever the source has one, so a copy without keys
            // still has the entity, only without its keys.
            if (configEntityConfiguration.CurrentEntity != null)
            {
                // The entity is deep-copied and passes copyKeys on, so its own keys follow the
                // same choice.
                this.CurrentEntity = new Entity(configEntityConfiguration.CurrentEntity, copyKeys);
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Application name of the application which the entity belongs to
        /// </summary>
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Entity definition name of the entity
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        /// <summary>
        ///  Indicates whether the configuraion entity is visible on configuration UI
        /// </summary>
        public BooleanType IsVisibleInConfiguration
        {
            get { return _isVisibleInConfiguration; }
            set { _isVisibleInConfiguration = value; }
        }

        /// <summary>
        ///  Name of the view override to use when displaying this entity as a sub-entity
        /// </summary>
        public string OverrideView
        {
            get { return _overrideView; }
            set { _overrideView = value; }
        }

        /// <summary>
        /// Name of preview control to use to preview the entity
        /// </summary>
        public string PreviewView
        {
            get { return _previewView; }
            set { _previewView = value; }
        }

        /// <summary>
        /// Configuration choice label (default) that shows up on the left tree
        /// </summary>
        public string ConfigurationLabel
        {
            get { return _configurationLabel; }
            set { _configurationLabel = value; }
        }

        /// <summary>
        /// Entity load type
        /// </summary>
        public string EntityDataSource
        {
            get { return _entityDataSource; }
            set { _entityDataSource = value; }
        }

        /// <summary>
        /// Key for the entity 
        /// </summary>
        public EntityKey CurrentKey
        {
            get { return _currentKey; }
            set { _currentKey = value; }
        }

        /// <summary>
        /// Specification for this entity 
        /// </summary>
        public Entity CurrentEntity
        {
            get { return _currentEntity; }
            set { _currentEntity = value; }
        }
        #endregion
    }

}
