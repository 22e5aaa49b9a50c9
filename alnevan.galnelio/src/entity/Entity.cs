/*
 * Defines plain data holders for entity metadata: attribute templates, the fixed set of base
 * attribute names, defaulted-entity and default-entity settings, and dependency links between two
 * paths. Every class except the static name list has a parameterless constructor and a copy
 * constructor, so a caller can clone a loaded object before changing it. The copy constructors
 * assign strings and values directly and build nested objects through those objects' own
 * constructors. Two classes carry a Loader attribute that names the type that builds them.
 */
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// The Loader attribute names the type that builds instances of this class; the constructors
    /// below only set up an empty list or a copied one.
    /// </summary>
    [Loader(typeof(AttributeTemplateLoader))]
    public class AttributeTemplate : AppResourceBase, INamedObject
    {
        /// <summary>
        /// Both constructors leave this as a non-null list, but the public setter accepts null, so
        /// code that reads Attributes after an assignment may still need a null check.
        /// </summary>
        private List<EntityDefAttribute> _attributes;
        public List<EntityDefAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }


        public AttributeTemplate() : base()
        {
            this.Attributes = new List<EntityDefAttribute>();
        }

        /// <summary>
        /// Each attribute is cloned through the EntityDefAttribute copy constructor, so the new
        /// template holds new attribute objects rather than the source's references. A source whose
        /// list is null yields an empty list, not null. A null source throws a
        /// NullReferenceException when base(attributeTemplate) has accepted it and its Attributes
        /// are read.
        /// </summary>
        public AttributeTemplate(AttributeTemplate attributeTemplate) : base(attributeTemplate)
        {
            this.Attributes = new List<EntityDefAttribute>();
            // This if has no braces and guards only the foreach that follows it.
            if(attributeTemplate.Attributes != null)
            foreach (EntityDefAttribute attribute in attributeTemplate.Attributes)
            {
                this.Attributes.Add(new EntityDefAttribute(attribute));
            }
        }
    }
    

    /// <summary>
    /// String names of the base attributes, as const fields, so they can be used in switch cases
    /// and attribute arguments.
    /// </summary>
    public static class BaseAttribute
    {
        public const string Id = "Id";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        public const string PartitionId = "PartitionId";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedBy = "CreatedBy";
        public const string ModifiedDateTime = "ModifiedDateTime";
        public const string ClientId = "ClientId";
        public const string ShortLabel = "ShortLabel";
        public const string LongLabel = "LongLabel";
        public const string DetailLabel = "DetailLabel";
        public const string AppNameLabel = "AppNameLabel";
        public const string RecycleBinLabel = "RecycleBinLabel";
        public const string Source = "Source";
        public const string SourceApp = "SourceApp";
        public const string LockKey = "LockKey";
        public const string MarkupEnabled = "MarkupEnabled";
        public const string Partition = "Partition";
        public const string PortableView = "PortableView";
        public const string OutwardReferences = "OutwardReferences";
        public const string InwardReferences = "InwardReferences";
        public const string Workflows = "Workflows";
        public const string ExternalReferences = "ExternalReferences";
        public const string WorkflowHistoryItems = "WorkflowHistoryItems";
        public const string EntityShare = "EntityShare";
        public const string LineageSource = "LineageSource";
        public const string ExchangeSourcePath = "ExchangeSourcePath";
        public const string IsExchangeEntity = "IsExchangeEntity";
        public const string HubPath = "HubPath";
        public const string TransformIdentifier = "TransformIdentifier";
        public const string ProcessedSource = "ProcessedSource";
        public const string ProcessedTargets = "ProcessedTargets";

        /// <summary>
        /// Built once by the static constructor. The getter returns the same array every time, so
        /// writing into it changes it for every caller.
        /// </summary>
        private static string[] _all;
        public static string[] All
        {
            get
            {
                return _all;
            }
        }

        static BaseAttribute()
        {
            // Holds 28 of the 32 constants above, in declaration order. LineageSource,
            // ExchangeSourcePath, IsExchangeEntity and HubPath are not in it, so a membership test
            // against All is false for those four names.
            _all = new string[]
            {         
                Id,
                Instance,
                InstanceId,
                PartitionId,
                CreatedDateTime,
                CreatedBy,
                ModifiedDateTime,
                ClientId,
                ShortLabel,
                LongLabel,
                DetailLabel,
                AppNameLabel,
                RecycleBinLabel,
                Source,
                SourceApp,
                LockKey,
                MarkupEnabled,
                Partition,
                PortableView,
                OutwardReferences,
                InwardReferences,
                Workflows,
                ExternalReferences,
                WorkflowHistoryItems,
                EntityShare,
                TransformIdentifier,
                ProcessedSource,
                ProcessedTargets
            };         
        }
    }

    public class DefaultedEntity
    {
        public string ClientId { get; set; }
        public string AttributeAlias { get; set; }
        public DefaultedEntity()
        {
        }

        /// <summary>
        /// Copies both strings. Because strings are immutable, the copy shares no state with the
        /// source that could change.
        /// </summary>
        public DefaultedEntity(DefaultedEntity defaultedEntity)
        {
            this.ClientId = defaultedEntity.ClientId;
            this.AttributeAlias = defaultedEntity.AttributeAlias;
        }
    }


    [Loader(typeof(DefaultEntitySettingsLoader))]
    public class DefaultEntitySettings
    {
        string _dataSourceName;
        DefaultEntitySettingsType _type;
        Entity _defaultEntity;

        public string DataSourceName
        {
            get
            {
                return _dataSourceName;
            }
            set
            {
                _dataSourceName = value;
            }
        }

        public DefaultEntitySettingsType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public int InitialDefaultCount { get; set; }
        public Entity DefaultEntity
        {
            get
            {
                return _defaultEntity;
            }
            set
            {
                _defaultEntity = value;
            }
        }

        public bool RemoveUnmodifiedInserts { get; set; }

        public DefaultEntitySettings() : base()
        {
        }

        /// <summary>
        /// Copies the scalar settings directly. DefaultEntity is built with Entity's two-argument
        /// constructor only when the source has one; otherwise it stays null.
        /// </summary>
        public DefaultEntitySettings(DefaultEntitySettings defaultEntitySettings)
        {
            this.DataSourceName = defaultEntitySettings.DataSourceName;
            this.InitialDefaultCount = defaultEntitySettings.InitialDefaultCount;
            this.RemoveUnmodifiedInserts = defaultEntitySettings.RemoveUnmodifiedInserts;
            this.Type = defaultEntitySettings.Type;
            if (defaultEntitySettings.DefaultEntity != null)
            {
                this.DefaultEntity = new Entity(defaultEntitySettings.DefaultEntity, false);
            }
        }
    }

    public class DependencyRelationship
    {
        private string _dependentPath;
        public string DependentPath
        {
            get
            {
                return _dependentPath;
            }
            set
            {
                _dependentPath = value;
            }
        }

        private string _dependencyProviderPath;
        public string DependencyProviderPath
        {
            get
            {
                return _dependencyProviderPath;
            }
            set
            {
                _dependencyProviderPath = value;
            }
        }

        public DependencyRelationship()
        {
        }

        /// <summary>
        /// Copies the two path strings, so the new relationship can be changed without affecting
        /// the source.
        /// </summary>
        public DependencyRelationship(DependencyRelationship dependencyRelationship)
        {
            DependentPath = dependencyRelationship.DependentPath;
            DependencyProviderPath = dependencyRelationship.DependencyProviderPath;
        }
    }
}
