using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class EntityConfiguration
    {
        #region Data Members

        private string _listName;
        private EntityKey _key;
        private List<EntityAttributeConfiguration> _attributeConfigs;
        private string _entityDefName;

        #endregion

        #region Public Properties

        /// <summary>
        /// Name of the list
        /// </summary>
        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        /// <summary>
        /// Primary key for the EntityConfigurtaion
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// List of attribute configurations
        /// </summary>
        public List<EntityAttributeConfiguration> AttributeConfigs
        {
            get { return _attributeConfigs; }
            set { _attributeConfigs = value; }
        }

        /// <summary>
        /// Name of the entity definition that this configuratin is based on 
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EntityConfiguration()
        {
            // A fresh configuration has a blank key and an empty list; ListName stays null.
            this.Key = new EntityKey();
            this.AttributeConfigs = new List<EntityAttributeConfiguration>();

        }

        /// <summary>
        /// Constructor with parameter
        /// </summary>
        /// <param name="entityConfiguration">EntityConfiguration to be copy</param>
        /// <param name="copyKeys">Indicates whether to copy key for this class</param>
        public EntityConfiguration(EntityConfiguration entityConfiguration, Boolean copyKeys = false)
            : this()
        {
            // ListName is not copied, so the copy's ListName is always null.
            this.EntityDefName = entityConfiguration.EntityDefName;

            // Without copyKeys the key stays the blank EntityKey from this().
            if (copyKeys == true)
            {
                this.Key = new EntityKey(entityConfiguration.Key);
            }
            // Attribute configurations are always copied with copyKeys true, so their keys carry
            // over even when this configuration's own key does not; with copyKeys false the copy
            // has a blank key over attributes holding the source's keys.
            foreach (EntityAttributeConfiguration attConfig in entityConfiguration.AttributeConfigs)
            {
                this.AttributeConfigs.Add(new EntityAttributeConfiguration(attConfig, true));
            }

        }

        #endregion
    }

}
