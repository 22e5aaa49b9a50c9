using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.defaultvalue;

namespace alnevan.galnelio.configuration
{
    public class EntityAttributeConfiguration
    {
        #region Data Members

        private List<AttributeToken> _tokens;
        private EntityKey _key;
        private DefaultValueBase _defaultValue;
        private EntityAttributeDataType _dataType;
        private string _description;
        private string _entityDefAttributeName;
        private bool _isRequired;
        private bool _isMultiLineInConfig;
        private bool _isXMLValue;
        private string _label;
        private string _lookupListName;
        private long? _maxLength;
        private bool _isConfigurable;
        private bool _isUniqueInHierarchy;
        private bool _isDefaultSetting;
        private string _linkedEntityDefName;

        //Attributes
        private List<EntityAttributeConfiguration> _attributes;
        private DataLoadSettings _dataLoadSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public EntityAttributeConfiguration()
        {
            // The default key is a blank EntityKey and both lists start empty, so the copy
            // constructor can add to them directly after calling this().
            this.Key = new EntityKey();
            this.Tokens = new List<AttributeToken>();
            this.Attributes = new List<EntityAttributeConfiguration>();
        }

        /// <summary>
        /// Constructor with argument
        /// </summary>
        /// <param name="entityAttributeConfiguration">EntityAttributeConfiguration to be copy</param>
        /// <param name="copyKeys">Indicates whether to copy keys for this class</param>
        public EntityAttributeConfiguration(EntityAttributeConfiguration entityAttributeConfiguration, bool copyKeys = false)
            : this()
        {

            // DefaultValue is assigned by reference, so the copy and source share one
            // DefaultValueBase object and a change through either shows in both.
            this.DefaultValue = entityAttributeConfiguration.DefaultValue;
            this.DataType = entityAttributeConfiguration.DataType;
            this.Description = entityAttributeConfiguration.Description;
            this.EntityDefAttributeName = entityAttributeConfiguration.EntityDefAttributeName;
            this.IsRequired = entityAttributeConfiguration.IsRequired;
            this.IsMultiLineInConfig = entityAttributeConfiguration.IsMultiLineInConfig;
            this.IsXMLValue = entityAttributeConfiguration.IsXMLValue;
            this.Label = entityAttributeConfiguration.Label;
            this.LookupListName = entityAttributeConfiguration.LookupListName;
            this.MaxLength = entityAttributeConfiguration.MaxLength;
            this.IsConfigurable = entityAttributeConfiguration.IsConfigurable;
            this.IsUniqueInHierarchy = entityAttributeConfiguration.IsUniqueInHierarchy;
            this.IsDefaultSetting = entityAttributeConfiguration.IsDefaultSetting;
            this.LinkedEntityDefName = entityAttributeConfiguration.LinkedEntityDefName;

            // DataLoadSettings is copied with its copy constructor, so the copy has its own
            // settings object; a null source value leaves this one null.
            if (entityAttributeConfiguration.DataLoadSettings != null)
            {
                this.DataLoadSettings = new DataLoadSettings(entityAttributeConfiguration.DataLoadSettings);
            }
            // Tokens are copied one by one into the new list, so editing a token in the copy
            // leaves the source unchanged.
            foreach (AttributeToken attToken in entityAttributeConfiguration.Tokens)
            {
                this.Tokens.Add(new AttributeToken(attToken));
            }
            // Sub-attributes are copied recursively with the same copyKeys, so a nested tree is
            // copied to any depth with one key policy; a cycle in the tree would recurse without
            // end.
            foreach (EntityAttributeConfiguration attributes in entityAttributeConfiguration.Attributes)
            {
                this.Attributes.Add(new EntityAttributeConfiguration(attributes, copyKeys));
            }

            // Without copyKeys the key stays the blank EntityKey set by this(); with it, a null
            // source key is passed to the EntityKey copy constructor unchecked.
            if (copyKeys == true)
            {
                this.Key = new EntityKey(entityAttributeConfiguration.Key);
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Collection of attribute tokens 
        /// </summary>
        public List<AttributeToken> Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }

        /// <summary>
        /// Primary key for the attribute configuration
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Default value 
        /// </summary>
        public DefaultValueBase DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Type of the attribute value
        /// </summary>
        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Description of the attribute
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Name of the entity attribute definition that this attribute configuration is based on
        /// </summary>
        public string EntityDefAttributeName
        {
            get { return _entityDefAttributeName; }
            set { _entityDefAttributeName = value; }
        }

        /// <summary>
        /// Indicates whether the attribute is required or not
        /// </summary>
        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        /// <summary>
        /// Flag to have the UI open a larger text area to edit the value (useful for instruction-type of text)
        /// </summary>
        public bool IsMultiLineInConfig
        {
            get { return _isMultiLineInConfig; }
            set { _isMultiLineInConfig = value; }
        }

        /// <summary>
        /// Flag to indicate that the data is XML and can be used as such when pulling in the entire configuration
        /// </summary>
        public bool IsXMLValue
        {
            get { return _isXMLValue; }
            set { _isXMLValue = value; }
        }

        /// <summary>
        /// Name of the attribute configuration
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// If the value needs to be a Lookup from a specific Lookuplist the name of the list
        /// </summary>
        public string LookupListName
        {
            get { return _lookupListName; }
            set { _lookupListName = value; }
        }

        /// <summary>
        /// The maximum length of the value of the attribute
        /// </summary>
        public long? MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }

        /// <summary>
        /// Id of the attribute is configurable or not 
        /// </summary>
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }

        /// <summary>
        /// Setting to indicate that this attribute must be unique within the current hierarchy, meaning the local entity instance and all other defaults it has
        /// </summary>
        public bool IsUniqueInHierarchy
        {
            get { return _isUniqueInHierarchy; }
            set { _isUniqueInHierarchy = value; }
        }

        /// <summary>
        /// Setting to indicate that this attribute can be overridden when it comes from a default
        /// </summary>
        public bool IsDefaultSetting
        {
            get { return _isDefaultSetting; }
            set { _isDefaultSetting = value; }
        }

        /// <summary>
        /// Name of the linked entity definition if the configuration is of type Linked
        /// </summary>
        public string LinkedEntityDefName
        {
            get { return _linkedEntityDefName; }
            set { _linkedEntityDefName = value; }
        }

        /// <summary>
        /// List of sub-attributes under this attribute
        /// </summary>
        public List<EntityAttributeConfiguration> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        /// <summary>
        /// Settings describing how to load data for a lookuplist type attribute
        /// </summary>
        public DataLoadSettings DataLoadSettings
        {
            get { return _dataLoadSettings; }
            set { _dataLoadSettings = value; }
        }

        #endregion
    }
}
