/*
 * Works as a record of named, typed attributes. Reads go through GetAttribute, which returns the
 * first attribute matching the name without regard to case, and the typed getters then convert the
 * stored object or fall back to a default. Writes go through setValue, which adds a new attribute
 * or overwrites the type and value of an existing one. The copy constructors build a deep copy.
 * They pass one source-to-copy map down through EntityAttribute and EntitySet, so shared or cyclic
 * references among nested entities each get exactly one copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data.searchresult;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// A record of an entity definition: its key, labels and a list of typed attributes. Values
    /// are held per data type as EntitySet (Entity, File), XElement (Xml), long (Integer),
    /// decimal (Number, Currency, Percentage), DateTime (Date, DateTime, Time), Guid, bool
    /// (Boolean) and string (text types). Instances compare by reference.
    /// </summary>
    [Loader(typeof(EntityLoader))]
    public class Entity
    {
        /// <summary>
        /// Read and written only through the HubPath method pair, and carried over by the copy
        /// constructor.
        /// </summary>
        private string _hubPath;
        /// <summary>
        /// Null until CurrencyRateId(long) is called; none of the methods here set it back to null.
        /// </summary>
        private long? _currencyRateId;
        /// <summary>
        /// Created inline, so the list exists before any constructor body runs.
        /// </summary>
        private List<WorkflowContext> _workflowContexts = new List<WorkflowContext>();

        /// <summary>
        /// Every constructor leaves a non-null key, but this setter accepts null; the copy
        /// constructor allows for a null source key.
        /// </summary>
        public EntityKey Key { get; set; }
        public string EntityDef { get; set; }
        public string EntityDefLabel { get; set; }
        public string Label { get; set; }
        public string ClientId { get; set; }
        public string PartitionClientId { get; set; }
        public string TransformIdentifier { get; set; }
        public string SourceApp { get; set; }
        public int ReferenceId { get; set; }
        public EntityType EntityType { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// The list is created once in the constructor, and callers change its contents. Names are
        /// not kept unique here, so with duplicates the first match wins.
        /// </summary>
        public List<EntityAttribute> Attributes { get; private set; }
        public List<EntityExternalRef> ExternalRefs { get; private set; }
        /// <summary>
        /// The copy constructor shares this same instance with the source rather than copying it.
        /// </summary>
        public SearchResult SearchResults { get; set; }

        /// <summary>
        /// Never null: setting null leaves an empty list.
        /// </summary>
        public List<WorkflowContext> WorkflowContexts
        {
            get { return _workflowContexts; }
            set { _workflowContexts = value ?? new List<WorkflowContext>(); }
        }

        /// <summary>
        /// Every other constructor chains here, so Key, Attributes and ExternalRefs always start
        /// non-null.
        /// </summary>
        public Entity()
        {
            Key = new EntityKey();
            Attributes = new List<EntityAttribute>();
            ExternalRefs = new List<EntityExternalRef>();
        }

        public Entity(string entityDef) : this()
        {
            EntityDef = entityDef;
        }

        /// <summary>
        /// A null key is replaced with an empty one.
        /// </summary>
        public Entity(EntityKey key) : this()
        {
            Key = key ?? new EntityKey();
        }

        /// <summary>
        /// Chains through the key constructor, so a null key still becomes an empty one.
        /// </summary>
        public Entity(string entityDef, EntityKey key) : this(key)
        {
            EntityDef = entityDef;
        }

        public Entity(string entityDef, EntityKey key, string clientId) : this(entityDef, key)
        {
            ClientId = clientId;
        }

        /// <summary>
        /// Copies the client id by default.
        /// </summary>
        public Entity(Entity entity, bool copyKeys) : this(entity, copyKeys, true)
        {
        }

        /// <summary>
        /// Each top-level copy starts a fresh map, so separate copies never share instances.
        /// </summary>
        public Entity(Entity entity, bool copyKeys, bool copyClientId)
            : this(entity, copyKeys, copyClientId, new Dictionary<Entity, Entity>())
        {
        }

        /// <summary>
        /// Deep copy. Without copyKeys the copy gets a new empty key (keeping the partition), so it
        /// saves as a new record. The map pairs each source with its copy, so an entity reached
        /// twice in the nested sets is copied once.
        /// </summary>
        internal Entity(Entity entity, bool copyKeys, bool copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap) : this()
        {
            // This copy is registered before any attribute is copied. When a nested set reaches
            // back to this source entity, EntitySet.copyEntity finds this instance in the map
            // instead of starting another copy. Without this step a cycle would recurse without
            // end.
            sourceToTargetInstanceMap[entity] = this;

            EntityDef = entity.EntityDef;
            EntityDefLabel = entity.EntityDefLabel;
            Label = entity.Label;
            TransformIdentifier = entity.TransformIdentifier;
            SourceApp = entity.SourceApp;
            EntityType = entity.EntityType;
            Deleted = entity.Deleted;
            _hubPath = entity._hubPath;
            _currencyRateId = entity._currencyRateId;
            SearchResults = entity.SearchResults;

            if (copyKeys)
            {
                // The key is copied rather than shared, so changing the copy's key leaves the
                // source's key unchanged.
                Key = entity.Key == null ? new EntityKey() : new EntityKey(entity.Key);
                PartitionClientId = entity.PartitionClientId;
            }
            else
            {
                // Only the partition is kept. A source with a null key gives partition 0.
                Key = new EntityKey() { PartitionId = entity.Key != null ? entity.Key.PartitionId : 0 };
            }

            if (copyClientId)
            {
                ClientId = entity.ClientId;
            }

            foreach (var externalRef in entity.ExternalRefs)
            {
                // New ref objects with the same AppId and Id, so editing the copy's refs does not
                // touch the source.
                ExternalRefs.Add(new EntityExternalRef() { AppId = externalRef.AppId, Id = externalRef.Id });
            }

            // The items go into this entity's own list, so later adds or removes on either list do
            // not affect the other.
            WorkflowContexts.AddRange(entity.WorkflowContexts);

            foreach (var attribute in entity.Attributes)
            {
                // Every attribute copy receives the same map, so an entity reached through two
                // attributes maps to one copy.
                Attributes.Add(new EntityAttribute(attribute, copyKeys, copyClientId, sourceToTargetInstanceMap));
            }
        }

        #region hub path and currency rate

        /// <summary>
        /// Getter and setter are written as method overloads. The setters return this so calls can
        /// chain, as in entity.HubPath(p).CurrencyRateId(5).
        /// </summary>
        public string HubPath()
        {
            return _hubPath;
        }

        public Entity HubPath(string hubPath)
        {
            _hubPath = hubPath;
            return this;
        }

        public long? CurrencyRateId()
        {
            return _currencyRateId;
        }

        public Entity CurrencyRateId(long currencyRateId)
        {
            _currencyRateId = currencyRateId;
            return this;
        }

        #endregion

        #region attributes

        /// <summary>
        /// Appends without a name check, so it can create a second attribute with the same name
        /// that GetAttribute will never return.
        /// </summary>
        public void AddAttribute(EntityAttribute attribute)
        {
            Attributes.Add(attribute);
        }

        /// <summary>
        /// Adds a new attribute, or when one of that name exists, gives it this type and value.
        /// </summary>
        public EntityAttribute AddAttribute(string name, EntityAttributeDataType dataType, object value)
        {
            return setValue(name, dataType, value);
        }

        /// <summary>
        /// Null when the entity has no attribute of that name (names compare without case).
        /// </summary>
        public EntityAttribute GetAttribute(string name)
        {
            // Takes the first match in list order.
            return Attributes.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool HasAttribute(string name)
        {
            return GetAttribute(name) != null;
        }

        /// <summary>
        /// A missing attribute is empty as well.
        /// </summary>
        public bool IsValueEmpty(string name)
        {
            var attribute = GetAttribute(name);
            return attribute == null || attribute.IsEmpty();
        }

        public object GetAttributeValue(string name)
        {
            return GetAttributeValue(name, null);
        }

        public object GetAttributeValue(string name, object defaultValue)
        {
            var attribute = GetAttribute(name);
            // An attribute that is present but holds null also yields the default.
            return attribute == null || attribute.Value == null ? defaultValue : attribute.Value;
        }

        #endregion

        #region typed getters

        public string GetValueText(string name)
        {
            var value = GetAttributeValue(name);
            // Converts with the invariant culture, so a decimal 1.5 becomes "1.5" whatever the
            // machine's culture is.
            return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public string GetValueUnlimitedText(string name)
        {
            return GetValueText(name);
        }

        public string GetValueLookup(string name)
        {
            return GetValueText(name);
        }

        public long GetValueInteger(string name)
        {
            return GetValueInteger(name, 0);
        }

        public long GetValueInteger(string name, long defaultValue)
        {
            var value = GetAttributeValue(name);
            if (value == null) return defaultValue;
            if (value is string)
            {
                long parsed;
                // Text that does not parse gives the default.
                return long.TryParse((string)value, out parsed) ? parsed : defaultValue;
            }
            // Any other type is converted with Convert.ToInt64. For example, decimal 2.6 gives 3,
            // a value that is not convertible throws InvalidCastException, and a value out of
            // range throws OverflowException.
            return Convert.ToInt64(value);
        }

        public decimal GetValueNumber(string name, decimal defaultValue)
        {
            var value = GetAttributeValue(name);
            if (value == null) return defaultValue;
            if (value is string)
            {
                decimal parsed;
                // NumberStyles.Any with the invariant culture accepts group separators and
                // parentheses. For example, "1,234.50" gives 1234.50 and "(5)" gives -5.
                return decimal.TryParse((string)value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out parsed) ? parsed : defaultValue;
            }
            return Convert.ToDecimal(value);
        }

        public bool GetValueBoolean(string name)
        {
            return GetValueBoolean(name, false);
        }

        public bool GetValueBoolean(string name, bool defaultValue)
        {
            var value = GetAttributeValue(name);
            if (value == null) return defaultValue;
            if (value is string)
            {
                bool parsed;
                // Only "true" or "false", in any case, parse; text such as "1" or "yes" gives the
                // default.
                return bool.TryParse((string)value, out parsed) ? parsed : defaultValue;
            }
            // Numbers convert as nonzero = true, so a stored 2L reads as true.
            return Convert.ToBoolean(value);
        }

        public DateTime GetValueDate(string name, DateTime defaultValue)
        {
            // Uses the same conversion as date-time, so any time part is kept.
            return GetValueDateTime(name, defaultValue);
        }

        public DateTime GetValueDateTime(string name, DateTime defaultValue)
        {
            var value = GetAttributeValue(name);
            // Only a DateTime or text is read. Any other stored type, such as a long, gives the
            // default.
            if (value is DateTime) return (DateTime)value;
            if (value is string)
            {
                DateTime parsed;
                // RoundtripKind keeps the kind written in the text, so an ISO string ending in Z
                // comes back with DateTimeKind.Utc.
                return DateTime.TryParse((string)value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out parsed) ? parsed : defaultValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// DateTime.MinValue when the attribute is missing or holds no date.
        /// </summary>
        public DateTime GetValueDateTimeOrDefault(string name)
        {
            return GetValueDateTime(name, default(DateTime));
        }

        public Guid GetValueGuid(string name, Guid defaultValue)
        {
            var value = GetAttributeValue(name);
            // As with dates, only a Guid or text is read; any other type gives the default.
            if (value is Guid) return (Guid)value;
            if (value is string)
            {
                Guid parsed;
                return Guid.TryParse((string)value, out parsed) ? parsed : defaultValue;
            }
            return defaultValue;
        }

        public XElement GetValueXml(string name)
        {
            var value = GetAttributeValue(name);
            if (value is XElement) return (XElement)value;
            // Empty text gives null, but malformed XML text throws an XmlException from
            // XElement.Parse.
            if (value is string && !string.IsNullOrEmpty((string)value)) return XElement.Parse((string)value);
            return null;
        }

        public EntitySet GetValueEntity(string name)
        {
            return GetAttributeValue(name) as EntitySet;
        }

        /// <summary>
        /// The only entity of the set; null when the set is missing or empty.
        /// </summary>
        public Entity GetValueEntitySingle(string name)
        {
            var entitySet = GetValueEntity(name);
            return entitySet == null ? null : entitySet.Entities.FirstOrDefault();
        }

        public Entity GetValueEntityFirst(string name)
        {
            var entitySet = GetValueEntity(name);
            return entitySet == null ? null : entitySet.Entities.FirstOrDefault();
        }

        /// <summary>
        /// The entities of the set; an empty list when there is none.
        /// </summary>
        public List<Entity> GetValueEntityMultiple(string name)
        {
            var entitySet = GetValueEntity(name);
            // ToList returns a new list, so adding to the result does not change the stored set.
            return entitySet == null ? new List<Entity>() : entitySet.Entities.ToList();
        }

        #endregion

        #region typed setters

        public EntityAttribute SetValueText(string name, string value)
        {
            return setValue(name, EntityAttributeDataType.Text, value);
        }

        public EntityAttribute SetValueUnlimitedText(string name, string value)
        {
            return setValue(name, EntityAttributeDataType.UnlimitedText, value);
        }

        public EntityAttribute SetValueInteger(string name, long value)
        {
            return setValue(name, EntityAttributeDataType.Integer, value);
        }

        public EntityAttribute SetValueNumber(string name, decimal value)
        {
            return setValue(name, EntityAttributeDataType.Number, value);
        }

        public EntityAttribute SetValueBoolean(string name, bool value)
        {
            return setValue(name, EntityAttributeDataType.Boolean, value);
        }

        public EntityAttribute SetValueDateTime(string name, DateTime value)
        {
            return setValue(name, EntityAttributeDataType.DateTime, value);
        }

        public EntityAttribute SetValueGuid(string name, Guid value)
        {
            return setValue(name, EntityAttributeDataType.Guid, value);
        }

        /// <summary>
        /// A single entity is held as a set of one; null clears the value.
        /// </summary>
        public EntityAttribute SetValueEntity(string name, Entity value)
        {
            // With a null entity the set stays null, so the value is cleared while the type is
            // still set to Entity.
            EntitySet entitySet = null;
            if (value != null)
            {
                entitySet = new EntitySet();
                entitySet.AddEntity(value);
            }

            // Wraps the entity in a new set of one on every call, so any set previously held by
            // this attribute is replaced, not added to.
            return setValue(name, EntityAttributeDataType.Entity, entitySet);
        }

        public EntityAttribute SetValueEntity(string name, EntitySet value)
        {
            return setValue(name, EntityAttributeDataType.Entity, value);
        }

        /// <summary>
        /// Stores the file as a set holding one file entity whose SaveFile child carries the file
        /// data, keyed to the file's own entity when it has one.
        /// </summary>
        public EntityAttribute SetValueFile(string name, FileItem fileItem)
        {
            EntitySet entitySet = null;
            if (fileItem != null)
            {
                entitySet = new EntitySet();
                // Passes the key of the file's entity, or null when the file has no entity.
                entitySet.AddEntity(FileHelper.GetSaveFileEntityFromFileItem(fileItem, fileItem.Entity != null ? fileItem.Entity.Key : null));
            }

            return setValue(name, EntityAttributeDataType.File, entitySet);
        }

        private EntityAttribute setValue(string name, EntityAttributeDataType dataType, object value)
        {
            // An existing attribute keeps its place in the list and its identity; only its type
            // and value change. For example, SetValueText on an Integer attribute turns it into a
            // Text attribute.
            var attribute = GetAttribute(name);
            if (attribute == null)
            {
                attribute = new EntityAttribute(dataType, name, value);
                Attributes.Add(attribute);
            }
            else
            {
                attribute.DataType = dataType;
                attribute.Value = value;
            }

            return attribute;
        }

        #endregion

        public override string ToString()
        {
            // Prints the entity def followed by the key's own text, for example "Contact " plus
            // Key.ToString().
            return string.Format("{0} {1}", EntityDef, Key);
        }
    }
}
