/*
 * Describes an application's hub configuration: the active definition name, the configured
 * partition id and a list of available definitions. The two scalar values sit directly in the
 * property collection. The list lives in a nested collection named AvailableDefinitions, wrapped
 * by a HubConfigDefinitionItemCollection field. That field is created on the first add, or rebuilt
 * by onPropertiesSet from received properties.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class HubConfigInfo : Propertied
    {
        private HubConfigDefinitionItemCollection _availableDefinitions;

        public static class Names
        {
            public const string HubConfig = "HubConfigInfo";
            public const string ActiveDefinitionName = "ActiveDefinitionName";
            public const string AvailableDefinitions = "AvailableDefinitions";
            public const string ConfiguredPartitionId = "ConfiguredPartitionId";
        }

        public string ActiveDefinitionName()
        {
            return Properties.String(Names.ActiveDefinitionName);
        }

        public HubConfigInfo ActiveDefinitionName(string activeDefinitionName)
        {
            Properties.String(Names.ActiveDefinitionName, activeDefinitionName);
            return this;
        }

        public long? ConfiguredPartitionId()
        {
            return Properties.LongOrDefault(Names.ConfiguredPartitionId);
        }

        public HubConfigInfo ConfiguredPartitionId(long? configuredPartitionId)
        {
            Properties.Long(Names.ConfiguredPartitionId, configuredPartitionId);
            return this;
        }

        public IEnumerable<HubConfigDefinitionItem> AvailableDefinitions()
        {
            // Returns an empty sequence rather than null when nothing was added or read, so
            // callers can enumerate without a null check.
            return _availableDefinitions ?? Enumerable.Empty<HubConfigDefinitionItem>();
        }

        public HubConfigInfo AvailableDefinition(HubConfigDefinitionItem item)
        {
            // Created on the first add; later adds reuse it, so all items land in the one nested
            // AvailableDefinitions collection.
            if (this._availableDefinitions == null)
            {
                this._availableDefinitions = new HubConfigDefinitionItemCollection(Properties.New(Names.AvailableDefinitions));
            }
            this._availableDefinitions.Add(item);
            
            return this;
        }
        #region ctors
        public HubConfigInfo() : base(Names.HubConfig) { }
        public HubConfigInfo(PropertyCollection properties) : base(properties) { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var name = HubConfigInfo.Names.AvailableDefinitions;
            var propertyCollection = Properties.Properties(name);
            // The field is set only when the nested collection exists; otherwise it stays null and
            // AvailableDefinitions() yields an empty sequence.
            if (propertyCollection != null)
            {
                this._availableDefinitions = new HubConfigDefinitionItemCollection(propertyCollection);
            }
        }
    }
}
