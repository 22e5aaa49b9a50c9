using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using alnevan.galnelio.condition;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.property;
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.blockscript;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// A PropertiedCollection whose items are built from property bags by createEntityIdentifier.
    /// The parameterless constructor uses the name "EntityIdentifiers".
    /// </summary>
    public class EntityIdentifierCollection : PropertiedCollection<EntityIdentifier>
    {
        #region Property Names

        private static class Names
        {
            public const string EntityIdentifiers = "EntityIdentifiers";
        }

        #endregion
        #region Constructors
        public EntityIdentifierCollection(string name)
            : base(name, createEntityIdentifier)
        {
        }

        public EntityIdentifierCollection()
            : base(Names.EntityIdentifiers, createEntityIdentifier)
        {
        }

        public EntityIdentifierCollection(PropertyCollection properties)
            : base(properties, createEntityIdentifier)
        {
        }
        #endregion

        private static EntityIdentifier createEntityIdentifier(PropertyCollection properties)
        {
            return new EntityIdentifier(properties);
        }
    }

    [Loader(typeof(EntityKeyLoader))]
    [DataContract]
    public class EntityKey : RecordKey
    {
        [DataMember]
        public string DomainKey { get; set; }
        
        public string GetDomainKey()
        {
            return DomainKey;
        }

        public void SetDomainKey(string domainKey)
        {
            DomainKey = domainKey;
        }

        [DataMember]
        public long PartitionId { get; set; }

        public long GetPartitionId()
        {
            return PartitionId;
        }

        public void SetPartitionId(long value)
        {
            PartitionId = value;
        }

        public EntityKey()
        {
        }

        /// <summary>
        /// Every member is read through an EntityData call, so entityData must not be null.
        /// </summary>
        public EntityKey(EntityData entityData)
        {
            this.DomainKey = entityData.DomainKey();
            this.Id = entityData.Id();
            this.Instance = entityData.Instance();
            this.InstanceId = entityData.InstanceId();
            this.PartitionId = entityData.PartitionId();
        }

        /// <summary>
        /// Parses the five-field text form "DomainKey|PartitionId|Id|Instance|InstanceId" written
        /// by ToString, so "acme|3|42|1|7" gives PartitionId 3, Id 42, Instance 1 and InstanceId 7.
        /// CommunityKey has no field in this form and is never set here.
        /// </summary>
        public EntityKey(string entityKey)
        {
            // A null or empty string leaves every field at its default, so the key reports IsEmpty
            // unless it is in a community.
            if (string.IsNullOrEmpty(entityKey))
                return;

            string[] keys = entityKey.Split(new char[] {'|'});

            // Fewer than five fields means the input is ignored as a whole rather than partly
            // applied; fields past the fifth are ignored.
            if (keys.Length < 5)
                return;

            // An empty field leaves that member at its default, so "||42||" sets only Id. A null
            // DomainKey prints as an empty field, which this check turns back into null.
            if (!string.IsNullOrEmpty(keys[0]))
                this.DomainKey = keys[0];
            // long.Parse throws FormatException or OverflowException on a non-numeric or
            // out-of-range field, and the members assigned before that field keep their values on
            // the partly built key.
            if (!string.IsNullOrEmpty(keys[1]))
                this.PartitionId = long.Parse(keys[1]);
            if (!string.IsNullOrEmpty(keys[2]))
                this.Id = long.Parse(keys[2]);
            if (!string.IsNullOrEmpty(keys[3]))
                this.Instance = long.Parse(keys[3]);
            if (!string.IsNullOrEmpty(keys[4]))
                this.InstanceId = long.Parse(keys[4]);
        }

        /// <summary>
        /// Goes through the six-argument constructor so that a copy carries every field.
        /// CommunityKey is passed by reference, so the copy and the original share the same
        /// community key object.
        /// </summary>
        public EntityKey(EntityKey key) : 
            this(key.DomainKey, key.Id, key.PartitionId, key.Instance, key.InstanceId, key.CommunityKey)
        {
        }

        public EntityKey(string domainKey, long id, long partitionId, long instance, long instanceId, EntityKey communityKey)
        {
            DomainKey = domainKey;
            Id = id;
            PartitionId = partitionId;
            Instance = instance;
            InstanceId = instanceId;
            CommunityKey = communityKey;
        }

        /// <summary>
        /// Returns a new key with the same field values; see the copy constructor for the shared
        /// CommunityKey.
        /// </summary>
        public EntityKey CloneKey()
        {
            return new EntityKey(this);
        }

        /// <summary>
        /// A key with Id zero still counts as non-empty when it belongs to a community, so checking
        /// Id alone is not the same test.
        /// </summary>
        public bool IsEmpty()
        {
            return ((this.Id == 0) && !this.IsInCommunity());
        }

        public string KeyString
        {
            get { return ToString(); }
        }

        /// <summary>
        /// The field order here must match the index order the string constructor reads, or a round
        /// trip swaps values. CommunityKey is not written, so a key rebuilt from this string loses
        /// it.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}", DomainKey, PartitionId, Id, Instance, InstanceId);
        }
    }

    /// <summary>
    /// Plain request holder with no checks; callers fill in the source and target fields.
    /// </summary>
    public class EntitySaveToListRequest
    {
        public string SourceDomainKey { get; set; }
        public long SourceEntityId { get; set; }
        public long SourceFileId { get; set; }
        public string SourceDomainShare { get; set; }
        public string SourceFileItems { get; set; }
        public string TargetAppName { get; set; }
        public string TargetDomainKey { get; set; }
        public string TargetEntityDefName { get; set; }
        public long TargetPartitionId { get; set; }
    }
    /// <summary>
    /// Represents a Alnevan Entity Transform.
    /// </summary>
    [Loader(typeof (EntityTransformLoader))]
    public class EntityTransform : AppResourceBase
    {
        private EntityTransformEntity _source;
        private EntityTransformEntity _target;
        private Cardinality _cardinality;
        private string _oneToManyGroupingElement;
        private List<EntityTransformAttributeMapItem> _attributeMap;
        private ScriptSettings _platformScript;

        /// <summary>
        /// Gets or sets the Source Entity Definition.
        /// </summary>
        public EntityTransformEntity Source { set { _source = value; } get { return _source; } }

        /// <summary>
        /// Gets or sets the Target Entity Definition.
        /// </summary>
        public EntityTransformEntity Target { set { _target = value; }get { return _target; } }

        /// <summary>
        /// Gets or sets the one to many or one to one cardinality.
        /// </summary>
        public Cardinality Cardinality { set { _cardinality = value; } get { return _cardinality; } }

        /// <summary>
        /// Gets or sets the element from the source entity to use for the One to Many grouping.
        /// </summary>
        public string OneToManyGroupingElement { set { _oneToManyGroupingElement = value; } get { return _oneToManyGroupingElement; } }

        /// <summary>
        /// Gets or sets the attribute map.
        /// </summary>
        public List<EntityTransformAttributeMapItem> AttributeMap { set { _attributeMap = value; } get { return _attributeMap; } }

        /// <summary>
        /// Gets or sets the script configuration block settings that defines which version of rules to execute.
        /// </summary>
        public ScriptSettings PlatformScript { set { _platformScript = value; } get { return _platformScript; } }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityTransform()
        {
            AttributeMap = new List<EntityTransformAttributeMapItem>();
            // A new transform starts with an empty map and default script settings, so neither is
            // null until a caller sets them to null.
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="entityTransform">EntityTransform to copy.</param>
        public EntityTransform(EntityTransform entityTransform): base(entityTransform)
        {
            OneToManyGroupingElement = entityTransform.OneToManyGroupingElement;
            Cardinality = entityTransform.Cardinality;

            if (entityTransform.Source != null)
                Source = new EntityTransformEntity(entityTransform.Source);
            if (entityTransform.Target != null)
                Target = new EntityTransformEntity(entityTransform.Target);
            if (entityTransform.PlatformScript != null)
                PlatformScript = new ScriptSettings(entityTransform.PlatformScript);

            AttributeMap = new List<EntityTransformAttributeMapItem>();

            if (entityTransform.AttributeMap != null)
                foreach (var mapItem in entityTransform.AttributeMap)
                {
                    // Each map item is copied, so edits to the copy's items do not reach the
                    // original.
                    AttributeMap.Add(new EntityTransformAttributeMapItem(mapItem));
                }
        }
    }

    public class EntityTransformAttributeDefaultBoolean
    {
        private bool _boolean;

        public bool Boolean { set { _boolean = value; } get { return _boolean; } }

        public EntityTransformAttributeDefaultBoolean()
        {
        }

        public EntityTransformAttributeDefaultBoolean(EntityTransformAttributeDefaultBoolean entityTransformAttributeDefaultBoolean)
        {
            Boolean = entityTransformAttributeDefaultBoolean.Boolean;
        }  
    }

    public class EntityTransformAttributeDefaultDate
    {      
        private EntityTransformAttributeDateSourceType _sourceType;
        private EntityTransformAttributeDateOffsetEnum _offset;
        private long _offsetValue;
        private string _offsetValueAttribute;

        public EntityTransformAttributeDateSourceType SourceType { set { _sourceType = value; } get { return _sourceType; } }
        public EntityTransformAttributeDateOffsetEnum Offset { set { _offset = value; } get { return _offset; } }
        public long OffsetValue { set { _offsetValue = value; } get { return _offsetValue; } }
        public string OffsetValueAttribute { set { _offsetValueAttribute = value; } get { return _offsetValueAttribute; } }

        public EntityTransformAttributeDefaultDate()
        {
        }

        /// <summary>
        /// Copies the source type, the offset kind, the numeric offset and the attribute name
        /// holding the offset; all four are needed to rebuild the same date default.
        /// </summary>
        public EntityTransformAttributeDefaultDate(EntityTransformAttributeDefaultDate entityTransformAttributeDefaultDate)
        {
            SourceType = entityTransformAttributeDefaultDate.SourceType;
            Offset = entityTransformAttributeDefaultDate.Offset;
            OffsetValue = entityTransformAttributeDefaultDate.OffsetValue;
            OffsetValueAttribute = entityTransformAttributeDefaultDate.OffsetValueAttribute;
        }
    }

    public class EntityTransformAttributeDefaultDateTime
    {
        private EntityTransformAttributeDateSourceType _sourceType;
        private EntityTransformAttributeDateOffsetEnum _offset;
        private long _offsetValue;
        private string _offsetValueAttribute;

        public EntityTransformAttributeDateSourceType SourceType { set { _sourceType = value; } get { return _sourceType; } }
        public EntityTransformAttributeDateOffsetEnum Offset { set { _offset = value; } get { return _offset; } }
        public long OffsetValue { set { _offsetValue = value; } get { return _offsetValue; } }
        public string OffsetValueAttribute { set { _offsetValueAttribute = value; } get { return _offsetValueAttribute; } }

        public EntityTransformAttributeDefaultDateTime()
        {
        }

        /// <summary>
        /// Same four members as the date default, copied one by one.
        /// </summary>
        public EntityTransformAttributeDefaultDateTime(EntityTransformAttributeDefaultDateTime entityTransformAttributeDefaultDateTime)
        {
            SourceType = entityTransformAttributeDefaultDateTime.SourceType;
            Offset = entityTransformAttributeDefaultDateTime.Offset;
            OffsetValue = entityTransformAttributeDefaultDateTime.OffsetValue;
            OffsetValueAttribute = entityTransformAttributeDefaultDateTime.OffsetValueAttribute;
        }
    }

    public class EntityTransformAttributeDefaultNumber
    {
        private decimal _number;

        public decimal Number { set { _number = value; } get { return _number; } }

        public EntityTransformAttributeDefaultNumber()
        {
        }

        public EntityTransformAttributeDefaultNumber(EntityTransformAttributeDefaultNumber entityTransformAttributeDefaultNumber)
        {
            Number = entityTransformAttributeDefaultNumber.Number;
        }
    }

    public class EntityTransformAttributeDefaultText
    {
        private string _text;

        public string Text { set { _text = value; } get { return _text; } }

        public EntityTransformAttributeDefaultText()
        {
        }

        public EntityTransformAttributeDefaultText(EntityTransformAttributeDefaultText entityTransformAttributeDefaultText)
        {
            Text = entityTransformAttributeDefaultText.Text;
        }
    }

    /// <summary>
    /// Represents a Alnevan Entity Transform Setting Attribute Map Item.
    /// </summary>
    public class EntityTransformAttributeMapItem
    {        
        private string _sourceAttribute;
        private string _targetAttribute;
        private string _transform;
        private string _attributeTemplate;
        private blockscript.BlockScript _transformBlockScript;
        private List<Conditional> _transformWhenConditions;
        private bool _alwaysDefault;
        private EntityTransformAttributeDefaultDateTime _defaultDateTime;
        private EntityTransformAttributeDefaultDate _defaultDate;
        private EntityTransformAttributeDefaultText _defaultText;
        private EntityTransformAttributeDefaultNumber _defaultNumber;
        private EntityTransformAttributeDefaultBoolean _defaultBoolean;
        private ScriptSettings _platformScript;
        private EntityAttributeTransformOperationType _operation;
        private EntityTransformAttributeMapItemAutoNumberSettings _autoNumberSettings;
        private string _appendFormat;

        /// <summary>
        /// Gets or sets the entity attribute to transform to the target entity element.
        /// </summary>
        public string SourceAttribute { set { _sourceAttribute = value; } get { return _sourceAttribute; } }

        /// <summary>
        /// Gets or sets the target entity element to receive the transformed source attribute.
        /// </summary>
        public string TargetAttribute { set { _targetAttribute = value; } get { return _targetAttribute; } }
        
        /// <summary>
        /// Gets or sets the transformation that is applied to the source attribute.
        /// </summary>      
        public string Transform { set { _transform = value; } get { return _transform; } }

        /// <summary>
        /// Gets or sets the attribute template used to Transform the attribute
        /// </summary> 
        public string AttributeTemplate { set { _attributeTemplate = value; } get { return _attributeTemplate; } }

        /// <summary>
        /// Gets or sets the transformation block script that is applied to the source attribute.
        /// </summary>      
        public blockscript.BlockScript TransformBlockScript { set { _transformBlockScript = value; } get { return _transformBlockScript; } }

        /// <summary>
        /// May be null; see the copy constructor, which turns an empty list into null.
        /// </summary>
        public List<Conditional> TransformWhen { set { _transformWhenConditions = value; } get { return _transformWhenConditions; } }

        /// <summary>
        /// Gets or sets a value indicating whether or not to always use the default rather than analyze the source attribute.
        /// </summary>
        public bool AlwaysDefault { set { _alwaysDefault = value; } get { return _alwaysDefault; } }

        /// <summary>
        /// Gets or sets the default DateTime.
        /// </summary>
        public EntityTransformAttributeDefaultDateTime DefaultDateTime { set { _defaultDateTime = value; } get { return _defaultDateTime; } }

        /// <summary>
        /// Gets or sets the default Date.
        /// </summary>
        public EntityTransformAttributeDefaultDate DefaultDate { set { _defaultDate = value; } get { return _defaultDate; } }

        /// <summary>
        /// Gets or sets the default Text.
        /// </summary>
        public EntityTransformAttributeDefaultText DefaultText { set { _defaultText = value; } get { return _defaultText; } }

        /// <summary>
        /// Gets or sets the default Number.
        /// </summary>
        public EntityTransformAttributeDefaultNumber DefaultNumber { set { _defaultNumber = value; } get { return _defaultNumber; } }

        /// <summary>
        /// Gets or sets the default Boolean.
        /// </summary>
        public EntityTransformAttributeDefaultBoolean DefaultBoolean { set { _defaultBoolean = value; } get { return _defaultBoolean; } }

        /// <summary>
        /// Gets or sets the script settings that control the version of the platform rules to execute when performing the transform.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            set { _platformScript = value; }
            get { return _platformScript; }
        }

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        public EntityAttributeTransformOperationType Operation { set { _operation = value; } get { return _operation; } }

        /// <summary>
        /// Gets or sets the auto number settings.
        /// </summary>
        public EntityTransformAttributeMapItemAutoNumberSettings AutoNumberSettings { set { _autoNumberSettings = value; } get { return _autoNumberSettings; } }

        /// <summary>
        /// Gets or sets the format string that will be appended to the current value.
        /// </summary>
        public string AppendFormat { set { _appendFormat = value; } get { return _appendFormat; } }
        
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityTransformAttributeMapItem()
        {
            // Only PlatformScript is created here. The defaults, TransformBlockScript,
            // AutoNumberSettings and TransformWhen stay null until set.
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="entityTransformAttributeMapItem">EntityTransformAttributeMapItem to copy.</param>
        public EntityTransformAttributeMapItem(EntityTransformAttributeMapItem entityTransformAttributeMapItem)
        {
            // The strings and value-type members are assigned directly; strings are immutable, so
            // sharing them is harmless.
            SourceAttribute = entityTransformAttributeMapItem.SourceAttribute;
            TargetAttribute = entityTransformAttributeMapItem.TargetAttribute;
            Transform = entityTransformAttributeMapItem.Transform;
            AttributeTemplate = entityTransformAttributeMapItem.AttributeTemplate;
            AlwaysDefault = entityTransformAttributeMapItem.AlwaysDefault;
            AppendFormat = entityTransformAttributeMapItem.AppendFormat;
            Operation = entityTransformAttributeMapItem.Operation;
            
            if (entityTransformAttributeMapItem.TransformBlockScript != null)
                TransformBlockScript = new blockscript.BlockScript(entityTransformAttributeMapItem.TransformBlockScript);
            // When the original's PlatformScript is null, the copy's also stays null, because this
            // constructor does not create one as the default constructor does.
            if (entityTransformAttributeMapItem.PlatformScript != null)
                PlatformScript = new ScriptSettings(entityTransformAttributeMapItem.PlatformScript);
            if (entityTransformAttributeMapItem.DefaultDate != null)
                DefaultDate = new EntityTransformAttributeDefaultDate(entityTransformAttributeMapItem.DefaultDate);
            if (entityTransformAttributeMapItem.DefaultDateTime != null)
                DefaultDateTime = new EntityTransformAttributeDefaultDateTime(entityTransformAttributeMapItem.DefaultDateTime);
            if (entityTransformAttributeMapItem.DefaultText != null)
                DefaultText = new EntityTransformAttributeDefaultText(entityTransformAttributeMapItem.DefaultText);
            if (entityTransformAttributeMapItem.DefaultBoolean != null)
                DefaultBoolean = new EntityTransformAttributeDefaultBoolean(entityTransformAttributeMapItem.DefaultBoolean);
            if (entityTransformAttributeMapItem.DefaultNumber != null)
                DefaultNumber = new EntityTransformAttributeDefaultNumber(entityTransformAttributeMapItem.DefaultNumber);
            if (entityTransformAttributeMapItem.AutoNumberSettings != null)
                AutoNumberSettings = new EntityTransformAttributeMapItemAutoNumberSettings(entityTransformAttributeMapItem.AutoNumberSettings);
            // An empty TransformWhen list on the original is not carried over, so the copy holds
            // null rather than an empty list. Code reading the copy must treat null and empty
            // alike.
            if (entityTransformAttributeMapItem.TransformWhen != null && entityTransformAttributeMapItem.TransformWhen.Any())
            {
                TransformWhen = new List<Conditional>();
                foreach (var condition in entityTransformAttributeMapItem.TransformWhen)
                {
                    TransformWhen.Add(new Conditional(condition));
                }
            }
        }
    }

    public class EntityTransformAttributeMapItemAutoNumberSettings
    {
        private BooleanType _assignIfNew;

        /// <summary>
        /// Gets or sets a value indicating whether or not to assign an auto generated number when the entity is new.
        /// </summary>
        public BooleanType AssignIfNew { set { _assignIfNew = value; } get { return _assignIfNew; } }

        public EntityTransformAttributeMapItemAutoNumberSettings()
        {
        }

        /// <summary>
        /// settings must not be null; the caller checks this before calling.
        /// </summary>
        public EntityTransformAttributeMapItemAutoNumberSettings(EntityTransformAttributeMapItemAutoNumberSettings settings)
        {
            AssignIfNew = settings.AssignIfNew;
        }
    }

    /// <summary>
    /// Represents a Alnevan entity.
    /// </summary>
    public class EntityTransformEntity
    {
        private string _entityDef;
        private string _attributePrefix;
        private string _dataSource;
        private BooleanType _loadEntityDefaults;
        private EntityTransformEntityOrigin _origin;

        /// <summary>
        /// Gets or sets the entity definition of the Entity Transform Entity
        /// </summary>
        public string EntityDef { set { _entityDef = value; } get { return _entityDef; } }

        /// <summary>
        /// Gets or sets the attribute prefix of the Entity Transform Entity
        /// </summary>
        public string AttributePrefix { set { _attributePrefix = value; } get { return _attributePrefix; } }

        /// <summary>
        /// Gets or sets the data source of the Entity Transform Entity
        /// </summary>
        public string DataSource { set { _dataSource = value; } get { return _dataSource; } }

        /// <summary>
        /// Gets or sets the load entity defaults usage of the Entity Transform Entity
        /// </summary>
        public BooleanType LoadEntityDefaults { set { _loadEntityDefaults = value; } get { return _loadEntityDefaults; } }

        /// <summary>
        /// Gets or sets the origin of the entity definition
        /// </summary>
        public EntityTransformEntityOrigin Origin { set { _origin = value; } get { return _origin; } }        

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityTransformEntity()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="entityTransformEntity">EntityTransformEntity to copy.</param>
        public EntityTransformEntity(EntityTransformEntity entityTransformEntity)
        {
            EntityDef = entityTransformEntity.EntityDef;
            Origin = entityTransformEntity.Origin;
            AttributePrefix = entityTransformEntity.AttributePrefix;
            DataSource = entityTransformEntity.DataSource;
            LoadEntityDefaults = entityTransformEntity.LoadEntityDefaults;
        }
    }


    /// <summary>
    /// Represents a Alnevan Entity View.
    /// </summary>
    [Loader(typeof(EntityViewLoader))]
    public class EntityView : AppResourceBase
    {
        private string _entityDef;
        private string _entityPath;
        private bool _isDefault;
        private string _printableReport;
        private string _ref;
        private string _type;
        private string _view;
        private long _weightedRank;

        private List<Invalidation> _invalidations;
        private List<Conditional> _where;
        private List<EntityViewReport> _reports;

        /// <summary>
        /// Gets or sets the EntityDef.
        /// </summary>
        public string EntityDef { set { _entityDef = value; } get { return _entityDef; } }

        /// <summary>
        /// Gets or sets the EntityPath.
        /// </summary>
        public string EntityPath { set { _entityPath = value; } get { return _entityPath; } }

        /// <summary>
        /// Gets or sets a value indicating whether or not it is the default EntityView of its EntityDef.
        /// </summary>
        public bool IsDefault { set { _isDefault = value; } get { return _isDefault; } }

        /// <summary>
        /// Gets or sets the printable report to use for this entity.
        /// </summary>
        public string PrintableReport { set { _printableReport = value; } get { return _printableReport; } }

        /// <summary>
        /// Gets or sets the Ref.
        /// </summary>
        public string Ref { set { _ref = value; } get { return _ref; } }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public string Type { set { _type = value; } get { return _type; } }

        /// <summary>
        /// Gets or sets the View.
        /// </summary>
        public string View { set { _view = value; } get { return _view; } }

        /// <summary>
        /// Gets or sets the WeightedRank.
        /// </summary>
        public long WeightedRank { set { _weightedRank = value; } get { return _weightedRank; } }

        /// <summary>
        /// Gets or sets the Invalidations.
        /// </summary>
        public List<Invalidation> Invalidations {set { _invalidations = value; }get { return _invalidations; } }

        /// <summary>
        /// Gets or sets the Where conditions.
        /// </summary>
        public List<Conditional> Where { set { _where = value; } get { return _where; } }

        /// <summary>
        /// Gets or sets the report mappings.
        /// </summary>
        public List<EntityViewReport> Reports { set { _reports = value; } get { return _reports; } }
        
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityView()
        {
            Where = new List<Conditional>();
            Invalidations = new List<Invalidation>();
            Reports = new List<EntityViewReport>();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="entityView">EntityView to copy.</param>
        public EntityView(EntityView entityView): base(entityView)
        {
            Where = new List<Conditional>();
            Reports = new List<EntityViewReport>();

            EntityDef = entityView.EntityDef;
            EntityPath = entityView.EntityPath;
            IsDefault = entityView.IsDefault;
            PrintableReport = entityView.PrintableReport;
            Ref = entityView.Ref;
            Type = entityView.Type;
            View = entityView.View;
            WeightedRank = entityView.WeightedRank;

            // Each condition is copied so that the views do not share Conditional objects.
            foreach (var condition in entityView.Where)
            {
                Where.Add(new Conditional(condition));
            }

            Invalidations = new List<Invalidation>();
            if (entityView.Invalidations != null)
                foreach (var invalidation in entityView.Invalidations)
                {
                    Invalidations.Add(new Invalidation(invalidation));
                }

            foreach (var report in entityView.Reports)
            {
                Reports.Add(new EntityViewReport(report));
            }
        }
    }

    /// <summary>
    /// Represents an EntityView report mapping.
    /// </summary>
    public class EntityViewReport
    {
        private string _report;
        private List<Conditional> _where;

        /// <summary>
        /// Gets or sets the report name.
        /// </summary>
        public string Report { set { _report = value; } get { return _report; } }

        /// <summary>
        /// Gets or sets the Where conditions of the report.
        /// </summary>
        public List<Conditional> Where { set { _where = value; } get { return _where; } }
        
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityViewReport()
        {
            // Starts with an empty Where list, so a default report can be copied without a null
            // check.
            Where = new List<Conditional>();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="entityView">Report to copy.</param>
        public EntityViewReport(EntityViewReport entityView)
        {
            Report = entityView.Report;
            Where = new List<Conditional>();

            foreach (var condition in entityView.Where)
            {
                Where.Add(new Conditional(condition));
            }
        }
    }
}
