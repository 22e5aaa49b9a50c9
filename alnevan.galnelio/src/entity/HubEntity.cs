/*
 * Converts in both directions between the local Entity model and hub EntityData records, and
 * builds flattened entities that hold only chosen fields. Conversion from the hub copies the key
 * fields and raw attributes and follows child entity attributes recursively. A dictionary keyed by
 * record lets a shared record map to one Entity and ends cycles. Conversion to the hub writes
 * attributes in two passes through convertAttributeData, with SetUnchanged between them.
 * AddDataSourceAliases and the alias-removing overload add and strip dotted name prefixes.
 * ToDataSourceEntity uses the copyAttribute switch with a null dictionary, so nested sets are left
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity
{
    public static class HubEntity
    {
        /// <summary>
        /// The entities dictionary records every record already converted. Recursive calls pass it
        /// on, so a child record reached twice returns the same Entity instead of a copy.
        /// </summary>
        public static Entity EntityDataToEntity(this alnevan.galnelio.hub.entity.EntityData entityData, Dictionary<alnevan.galnelio.hub.entity.EntityData, Entity> entities = null)
        {
            if (entities == null)
            {
                entities = new Dictionary<alnevan.galnelio.hub.entity.EntityData, Entity>();
            }
            Entity entity;
            if (entities.TryGetValue(entityData, out entity))
            {
                return entity;
            }

            entity = new Entity(entityData.EntityDef());
            entity.Key = new EntityKey();
            entity.Key.Id = entityData.Id();
            entity.Key.PartitionId = entityData.PartitionId();
            entity.Key.Instance = entityData.Instance();
            entity.Key.InstanceId = entityData.InstanceId();
            entity.Key.DomainKey = entityData.DomainKey();

            // The entity is registered before its attributes are copied. A child that points back
            // to this record then finds it in the dictionary, which stops the recursion instead of
            // looping.
            entities.Add(entityData, entity);

            foreach(KeyValuePair<string,alnevan.galnelio.hub.entity.AttributeData> kpair in entityData.GetRawAttributes())
            {
                copyAttribute(kpair.Key, kpair.Value, entity, entities);
            }

            return entity;
        }

        /// <summary>
        /// Adds one attribute whose data type comes from the hub Type tag. A record whose runtime
        /// class doesn't match its tag, or a tag that isn't listed, adds nothing. When attributeDef
        /// is given, it sets the data type for DateTime and Decimal values.
        /// </summary>
        private static void copyAttribute(string name, alnevan.galnelio.hub.entity.AttributeData attributeData, Entity entity, Dictionary<alnevan.galnelio.hub.entity.EntityData, Entity> entities, EntityDefAttribute attributeDef=null)
        {
            switch (attributeData.Type)
            {
                case alnevan.galnelio.hub.entity.AttributeType.Boolean:
                    var bdata = attributeData as alnevan.galnelio.hub.entity.BooleanAttributeData;
                    if (bdata != null)
                    {
                        entity.AddAttribute(name, EntityAttributeDataType.Boolean, bdata.Value);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.DateTime:
                    var dtdata = attributeData as alnevan.galnelio.hub.entity.DateTimeAttributeData;
                    if (dtdata != null)
                    {
                        // DataType of attribute might be Date or DateTime, DataType of value is always DateTime.
                        // Use the attribute definition's type when one is given.
                        entity.AddAttribute(name, attributeDef != null ? attributeDef.DataType : EntityAttributeDataType.DateTime, dtdata.Value);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.Decimal:
                    var ddata = attributeData as alnevan.galnelio.hub.entity.DecimalAttributeData;
                    if (ddata != null)
                    {
                        // For example, a Decimal value whose definition says Currency is added as
                        // Currency; with no definition the same value is added as Number.
                        var dataType = attributeDef != null ? attributeDef.DataType : EntityAttributeDataType.Number;
                        entity.AddAttribute(name, dataType, ddata.Value);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.Entity:
                    // A null dictionary, as ToDataSourceEntity passes, drops child entity
                    // attributes entirely rather than nesting them.
                    if (entities == null) break;
                    var edata = attributeData as alnevan.galnelio.hub.entity.EntityAttributeData;
                    // A null or empty child list adds no attribute at all, not an empty EntitySet.
                    if (edata != null && edata.EntityDatas != null && edata.EntityDatas.Any())
                    {

                        EntitySet entitySet = new EntitySet();
                        foreach (var childEntityData in edata.EntityDatas)
                        {
                            // Each child goes through the shared dictionary, so children already
                            // converted elsewhere in the graph are reused.
                            var childEntity = HubEntity.EntityDataToEntity(childEntityData, entities);
                            entitySet.AddEntity(childEntity);
                        }
                        entity.AddAttribute(name, EntityAttributeDataType.Entity, entitySet);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.Guid:
                    var guidData = attributeData as alnevan.galnelio.hub.entity.GuidAttributeData;
                    if (guidData != null)
                    {
                        entity.AddAttribute(name, EntityAttributeDataType.Guid, guidData.Value);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.Integer:
                    var iData = attributeData as alnevan.galnelio.hub.entity.IntegerAttributeData;
                    if (iData != null)
                    {
                        entity.AddAttribute(name, EntityAttributeDataType.Integer, iData.Value);
                        break;
                    }
                    break;

                case alnevan.galnelio.hub.entity.AttributeType.String:
                    var sData = attributeData as alnevan.galnelio.hub.entity.StringAttributeData;
                    if (sData != null)
                    {
                        entity.AddAttribute(name, EntityAttributeDataType.Text, sData.Value);
                        break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps attribute names as they are, aliases included.
        /// </summary>
        public static alnevan.galnelio.hub.entity.EntityData EntityToEntityData(this Entity entity)
        {
             return entity.EntityToEntityData(false);
        }

        public static alnevan.galnelio.hub.entity.EntityData EntityToEntityData(this Entity entity, bool removeAlias)
        {
            var entityData = new alnevan.galnelio.hub.entity.EntityData()
                .DomainKey(entity.Key.DomainKey)
                .EntityDef(entity.EntityDef)
                .Id(entity.Key.Id)
                .PartitionId(entity.Key.PartitionId)
                .Instance(entity.Key.Instance)
                .InstanceId(entity.Key.InstanceId);


            // First pass: every attribute whose DataState is not Modified.
            convertAttributeData(
                entity.Attributes.Where (att => att.DataState != galnelio.data.DataState.Modified),
                removeAlias,
                entityData);


            // SetUnchanged is called between the passes. Unmodified attributes are written before
            // the reset, and only Modified attributes are written after it.
            entityData.SetUnchanged();

            convertAttributeData(
                entity.Attributes.Where (att => att.DataState == galnelio.data.DataState.Modified),
                removeAlias,
                entityData);
            
            return entityData;
        }

        /// <summary>
        /// Writes each attribute into the hub record by its data type. With removeAlias the alias
        /// before the first dot is cut from the name, so "Order.Total" is written as "Total".
        /// Child entities are converted the same way and added as existing (key Id above 0) or
        /// new; removed children are removed from the record.
        /// </summary>
        private static void convertAttributeData(IEnumerable<EntityAttribute> attributes, bool removeAlias, alnevan.galnelio.hub.entity.EntityData entityData)
        {
            foreach (var attribute in attributes)
            {
                var name = attribute.Name;
                // Only the text before the first dot is removed, so "A.B.C" becomes "B.C". IndexOf
                // must be above 0, so a name with a leading dot such as ".Total" is kept whole.
                if (removeAlias && !string.IsNullOrEmpty(name) && name.IndexOf('.') > 0)
                {
                    name = name.Substring(name.IndexOf('.') + 1);
                }

                var value = attribute.Value;
                switch (attribute.DataType)
                {
                    case EntityAttributeDataType.Boolean:
                        // A null value stays null. Other values go through Convert.ToBoolean,
                        // which throws for values it can't convert.
                        entityData.Boolean(name, value == null ? null : Convert.ToBoolean(value));
                        break;
                    case EntityAttributeDataType.Date:
                    case EntityAttributeDataType.DateTime:
                    case EntityAttributeDataType.Time:
                        // Only a boxed DateTime is kept; any other value, such as a date held as a
                        // string, is written as null.
                        entityData.DateTime(name, value is DateTime ? (DateTime?)value : null);
                        break;
                    case EntityAttributeDataType.Currency:
                        entityData.Currency(name, value == null ? null : Convert.ToDecimal(value));
                        break;
                    case EntityAttributeDataType.Number:
                    case EntityAttributeDataType.Percentage:
                        entityData.Decimal(name, value == null ? null : Convert.ToDecimal(value));
                        break;
                    case EntityAttributeDataType.Integer:
                    case EntityAttributeDataType.AutoNumber:
                        // Integer and AutoNumber values are widened to Int64 for the hub.
                        entityData.Integer(name, value == null ? null : Convert.ToInt64(value));
                        break;
                    case EntityAttributeDataType.Guid:
                        entityData.Guid(name, value is Guid ? (Guid?)value : null);
                        break;
                    case EntityAttributeDataType.Entity:
                    // File attributes are handled like entity attributes; any value that isn't an
                    // EntitySet, including null, is written as Empty.
                    case EntityAttributeDataType.File:
                        var entitySet = value as EntitySet;
                        if (entitySet == null)
                        {
                            entityData.Empty(name);
                            break;
                        }
                        foreach (var childEntity in entitySet.Entities)
                        {
                            // A child whose key Id is above 0 is sent as Existing. A missing key,
                            // or an Id of 0 or below, marks it as Added.
                            entityData.Add(name, childEntity.EntityToEntityData(removeAlias),
                                childEntity.Key != null && childEntity.Key.Id > 0
                                    ? alnevan.galnelio.hub.entity.EntityAttributeDataItemState.Existing
                                    : alnevan.galnelio.hub.entity.EntityAttributeDataItemState.Added);
                        }
                        // Children in the set's Removed list are still converted in full and sent
                        // with state Removed.
                        foreach (var removedEntity in entitySet.Removed)
                        {
                            entityData.Add(name, removedEntity.EntityToEntityData(removeAlias), alnevan.galnelio.hub.entity.EntityAttributeDataItemState.Removed);
                        }
                        break;
                    default:
                        // Text and every type not listed above are written as strings through
                        // ToString.
                        entityData.String(name, value == null ? null : value.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Renames attributes in place. With parentName "Order", attribute "Total" becomes
        /// "Order.Total". A child under attribute "Lines" gets "Lines.Qty" from its parent
        /// attribute's own name, not the full dotted path. A null or empty parentName leaves
        /// top-level names unchanged.
        /// </summary>
        public static void AddDataSourceAliases(this Entity entity, string parentName)
        {
            addDataSourceAliases(entity, parentName, new HashSet<Entity>());
        }

        private static void addDataSourceAliases(Entity entity, string parentName, HashSet<Entity> visited)
        {
            // Add returns false for an entity already seen, so a shared or cyclic entity is
            // prefixed only once.
            if (!visited.Add(entity))
                return;
            foreach (var att in entity.Attributes)
            {
                string oldName = att.Name;
                if (!string.IsNullOrEmpty(parentName))
                    att.Name = string.Format("{0}.{1}", parentName, oldName);
                if (att.DataType == EntityAttributeDataType.Entity)
                {
                    foreach (Entity childEntity in att.Value as EntitySet)
                    {
                        addDataSourceAliases(childEntity, oldName, visited);
                    }
                }
            }
        }

        /// <summary>
        /// Same as EntityToEntityData, but cuts the alias from each attribute name.
        /// </summary>
        public static alnevan.galnelio.hub.entity.EntityData EntityToEntityDataNoAlias(this Entity entity)
        {
             return entity.EntityToEntityData(true);
        }

        /// <summary>
        /// Builds an entity holding only the selected fields. The prefix comes from the first field
        /// and is cut by length from every field, so all fields must start with it. With
        /// "Order.Total" and "Order.Customer.Name" the prefix is "Order."; "Total" is copied
        /// directly and ("Customer", "Name") is resolved through child records.
        /// </summary>
        public static Entity ToDataSourceEntity(this alnevan.galnelio.hub.entity.EntityData entityData, List<string> selectFields, Func<string, EntityDef> getEntityDef)
        {
            Entity entity = null;

            entity = new Entity(entityData.EntityDef());
            entity.Key = new EntityKey();
            entity.Key.Id = entityData.Id();
            entity.Key.PartitionId = entityData.PartitionId();
            entity.Key.Instance = entityData.Instance();
            entity.Key.InstanceId = entityData.InstanceId();
            entity.Key.DomainKey = entityData.DomainKey();

            // An empty selectFields list gives an empty prefix and no fields, so only the key is
            // copied.
            var firstField = selectFields.FirstOrDefault();

            string prefix = null;
            if (firstField != null)
            {
                var index = firstField.IndexOf(".");
                if (index > 0)
                {
                    // The prefix keeps its trailing dot, so prefix + name rebuilds the caller's
                    // name exactly.
                    prefix = firstField.Substring(0, index + 1);
                }
            }
            prefix = prefix ?? "";

            var filterSet = new HashSet<string>();
            var resolveFields = new List<Tuple<string, string>>();
            var entityDef = getEntityDef(entityData.EntityDef());
            foreach (var f in selectFields)
            {
                firstField = f.Substring(prefix.Length);
                // The split is on the last dot, so "A.B.Name" resolves path "A.B" and copies field
                // "Name".
                var partIndex = firstField.LastIndexOf(".");
                if (partIndex < 0)
                {
                    filterSet.Add(firstField);
                }
                else
                {
                    resolveFields.Add(Tuple.Create(firstField.Substring(0, partIndex), firstField.Substring(partIndex + 1)));
                }
            }
            foreach (var kpair in (entityData.GetRawAttributes()))
            {
                if (filterSet.Contains(kpair.Key))
                {
                    // The attribute definition supplies the data type for date and decimal values.
                    var attDef = entityDef.Attributes.Get(kpair.Key);
                    // The null dictionary skips nested entity attributes, and prefix + key gives
                    // the result the same names the caller selected.
                    copyAttribute(prefix + kpair.Key, kpair.Value, entity, null, attDef);

                }
            }
            foreach (var resolvePair in resolveFields)
            {
                // Resolve passes the records found at the path to this callback, and each record's
                // field is copied under the flattened name, for example "Order.Customer.Name".
                entityData.Resolve(resolvePair.Item1, entityDatas =>
                    {
                        foreach (var childentityData in entityDatas)
                        {
                            var childRawAttributes = childentityData.GetRawAttributes();
                            var childEntityDef = getEntityDef(childentityData.EntityDef());
                            var fieldKey = resolvePair.Item2;
                            alnevan.galnelio.hub.entity.AttributeData attData;
                            // A child record that lacks the field is skipped without error.
                            if (childRawAttributes.TryGetValue(fieldKey, out attData))
                            {
                                var attDef = childEntityDef.Attributes.Get(fieldKey);
                                copyAttribute(prefix + resolvePair.Item1 + "." + fieldKey, attData, entity, null, attDef);
                            }
                        }
                    }
            );
            }
            return entity;
        }
    }
}
