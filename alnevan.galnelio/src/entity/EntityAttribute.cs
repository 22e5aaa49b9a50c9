/*
 * Holds one named, typed attribute value of an entity, along with its state, input source,
 * reference type, default mode and operation. The copy constructors chain into one internal
 * constructor that copies every field. For Entity-typed values it deep-copies the nested EntitySet
 * and passes a shared source-to-target entity map down to it. IsEmpty decides emptiness by
 * DataType: some types test only for null, date types defer to DataHelper, and text-like types
 * also treat a non-string or empty string as empty.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace alnevan.galnelio.entity
{
    public class EntityAttribute : common.INamedObject
    {
        public EntityAttributeDataType DataType { get; set; }
        public string Name { get; set; }
        public object Value { get; set; }
        public EntityReferenceType ReferenceType { get; set; }
        public DefaultModeType DefaultMode { get; set; }
        public EntityAttributeOperationType Operation { get; set; }
        public DataState DataState { get; set; }
        public DataInputSource DataInputSource { get; set; }

        public EntityAttribute()
        {
        }

        /// <summary>
        /// Same as the three-argument copy constructor with copyClientId set to true.
        /// </summary>
        public EntityAttribute(EntityAttribute entityAttribute, bool copyKeys) : this(entityAttribute, copyKeys, true)
        {
        }

        /// <summary>
        /// Starts a fresh source-to-target map, so each public copy call has its own map and
        /// doesn't share one with other copies.
        /// </summary>
        public EntityAttribute(EntityAttribute entityAttribute, bool copyKeys, bool copyClientId) : 
            this(entityAttribute, copyKeys, copyClientId, new Dictionary<Entity, Entity>())
        {
        }

        /// <summary>
        /// The shared map is passed to the nested EntitySet copy so that nested copies made from
        /// the same top-level call all use one map.
        /// </summary>
        internal EntityAttribute(EntityAttribute entityAttribute, bool copyKeys, bool copyClientId, 
            Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            Name = entityAttribute.Name;
            DataType = entityAttribute.DataType;
            DataState = entityAttribute.DataState;
            DataInputSource = entityAttribute.DataInputSource;

            // A null source Value leaves this copy's Value null, whatever the DataType.
            if (entityAttribute.Value != null)
            {
                // Entity-typed values are rebuilt as a new EntitySet, and the cast throws if the
                // value isn't an EntitySet; every other type shares the same Value object.
                switch (DataType)
                {
                    case EntityAttributeDataType.Entity:
                        Value = new EntitySet((EntitySet)entityAttribute.Value, copyKeys, copyClientId, sourceToTargetInstanceMap);
                        break;
                    default:
                        Value = entityAttribute.Value;
                        break;
                }
            }

            ReferenceType = entityAttribute.ReferenceType;
            DefaultMode = entityAttribute.DefaultMode;
            Operation = entityAttribute.Operation;
        }

        public EntityAttribute(EntityAttributeDataType dataType, string name, object value)
        {
            DataType = dataType;
            Name = name;
            Value = value;
        }

        /// <summary>
        /// true maps to Include and false to None, so any other DefaultMode set earlier is
        /// overwritten.
        /// </summary>
        public void SetIncludeDefaultMode(bool includeDefault)
        {
            DefaultMode = includeDefault ? DefaultModeType.Include : DefaultModeType.None;
        }

        public bool IsEmpty()
        {
            // Types not listed below, such as Entity, fall to default and are never reported
            // empty.
            bool isEmpty = false;

            switch (DataType)
            {
                case EntityAttributeDataType.AutoNumber:
                case EntityAttributeDataType.Boolean:
                case EntityAttributeDataType.Currency:
                case EntityAttributeDataType.Guid:
                case EntityAttributeDataType.Integer:
                case EntityAttributeDataType.Number:
                case EntityAttributeDataType.Percentage:
                case EntityAttributeDataType.State:
                case EntityAttributeDataType.Xml:
                    isEmpty = (Value == null);
                    break;
                case EntityAttributeDataType.Date:
                case EntityAttributeDataType.DateTime:
                case EntityAttributeDataType.Time:
                    isEmpty = DataHelper.IsDateValueEmpty(Value);
                    break;
                case EntityAttributeDataType.Encrypted:
                case EntityAttributeDataType.EmailAddress:
                case EntityAttributeDataType.Lookup:
                case EntityAttributeDataType.PhoneNumber:
                case EntityAttributeDataType.SocialNetwork:
                case EntityAttributeDataType.Text:
                case EntityAttributeDataType.TextTokenized:
                case EntityAttributeDataType.UnlimitedText:
                case EntityAttributeDataType.RichText:
                case EntityAttributeDataType.Url:
                    // The as-cast yields null for a non-string value, so a Text attribute holding
                    // the integer 5 is reported empty.
                    isEmpty = (Value == null || string.IsNullOrEmpty(Value as string));
                    break;
                default:
                    break;
            }

            return isEmpty;
        }
    }
}
