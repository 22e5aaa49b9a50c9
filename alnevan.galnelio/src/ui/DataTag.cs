using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// This class represent a data tag. A data tag is associated with an entity/attribute
    /// pairing and constraint the behavior of that attribute at run-time form generation.
    /// </summary>
    [Loader(typeof(DataTagLoader))]
    public class DataTag : AppResourceBase
    {
        /// <summary>
        /// Key is never null after either constructor.
        /// </summary>
        private EntityKey _key;
        private string _label;
        private string _cultureLabelKey;
        private BooleanType _isRequired;
        private BooleanType _isVisible;
        private BooleanType _isRequiredLocked;
        private string _configDisplayLabel;

        #region Public Accesors

        /// <summary>
        /// The EntityKey the DataTag should apply to on the client
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// The label is the name and display for the DataTag entity/attribute.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                
            }
        }

        /// <summary>
        /// The culture label key is the preferred way to describe the entity/attribute in a specific culture.
        /// </summary>
        public string CultureLabelKey
        {
            get { return _cultureLabelKey; }
            set
            {
                _cultureLabelKey = value;
                
            }
        }

        /// <summary>
        /// The display label is the default. It's defined here first to create a
        /// pattern that works on the server and clients to look for the display
        /// label from the server representation of the data tag. Ideally the
        /// next step would be to get rid of AppData.Label.
        /// (Public for serialization)
        /// </summary>
        public string ConfigDisplayLabel
        {
            get { return _configDisplayLabel; }
            set { _configDisplayLabel = value; }
        }

        /// <summary>
        /// Should the data tag be required by default. Be default if nothing is passed.
        /// </summary>
        public BooleanType IsRequired
        {
            get { return _isRequired; }
            set
            {
                _isRequired = value;
                
            }
        }

        /// <summary>
        /// Should the data tag be visible by default.  Be default if nothing is passed.
        /// </summary>
        public BooleanType IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                
            }
        }

        /// <summary>
        /// Should the isrequired setting be lockedfrom overridden by another Control TemplateSetting. Be default if nothing is passed.
        /// </summary>
        public BooleanType IsRequiredLocked
        {
            get { return _isRequiredLocked; }
            set
            {
                _isRequiredLocked = value;

            }
        }
        #endregion

        /// <summary>
        /// Create an empty dataTag.
        /// </summary>
        public DataTag()
            : base()
        {
            // Starts with an empty key so callers can read Key without checking for null.
            Key = new EntityKey();
        }

        /// <summary>
        /// Create a dataTag from an existing dataTag. 
        /// </summary>
        /// <param name="dataTag">the dataTag to clone from</param>
        /// <param name="copyKeys">if set to true will copy the entity keys when cloning the tag.</param>
        public DataTag(DataTag dataTag, bool copyKeys)
            : base(dataTag)
        {
            Label = dataTag.Label;
            CultureLabelKey = dataTag.CultureLabelKey;
            IsRequired = dataTag.IsRequired;
            IsRequiredLocked = dataTag.IsRequiredLocked;
            IsVisible = dataTag.IsVisible;
            ConfigDisplayLabel = dataTag.ConfigDisplayLabel;
            // Without copyKeys, or when the source key is null, the copy gets a new empty
            // EntityKey. The copy is then not bound to the source's entity or attribute.
            Key = copyKeys && dataTag.Key != null ? new EntityKey(dataTag.Key) : new EntityKey();
        }
    }

}
