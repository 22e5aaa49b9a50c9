/*
 * Turns an EntitySet graph into a tagged binary stream in the caller's MemoryStream, and returns a
 * separate string table as a byte array. Pack resets the per-call maps and then calls
 * writeEntitySet, which walks entities, keys and attributes, and recurses into any attribute whose
 * value is itself an entity set. Every string goes through writeString, which hands out table
 * indexes in first-use order. _packed tracks each entity already written, so a repeat is written
 * as its ordinal. Subclasses add fields through writeEntityExtra and writeEntitySetExtra. State
 * lives in instance fields, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.data.searchresult.loader;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.entity.loader.pack.version.one
{
    /// <summary>
    /// Writes an entity set in packed format version one: each structure is a run of one-byte
    /// field codes (FieldStructure) each followed by its value, closed by 0xFF. Numbers are
    /// little-endian, counts 7-bit encoded, and every string is an index into a table of the
    /// distinct strings, which is returned separately. An entity met a second time is written as a
    /// reference to its first occurrence, so the reader rebuilds the same graph.
    /// </summary>
    public class PackWriter : IPackWriter
    {
        /// <summary>
        /// Maps each distinct string to its position in _stringTable. The default string comparer
        /// is ordinal and case-sensitive, so "Name" and "name" get separate entries.
        /// </summary>
        private Dictionary<string, int> _stringIndexes;
        private List<string> _stringTable;
        /// <summary>
        /// Maps each entity written in full to its ordinal in write order. It uses the entity
        /// type's default equality, so two entities that compare equal share one record.
        /// </summary>
        private Dictionary<Entity, int> _packed;

        public void Pack(EntitySet entitySet, MemoryStream packStream, out byte[] strings)
        {
            // These are reset on every call, so indexes and references start at zero for each
            // pack. Without the reset, a second pack would point at strings and entities that are
            // not in its own table.
            _stringIndexes = new Dictionary<string, int>();
            _stringTable = new List<string>();
            _packed = new Dictionary<Entity, int>();

            // leaveOpen is true, so the caller's stream is still usable after this writer is
            // disposed. Writing starts at the stream's current position.
            using (var writer = new BinaryWriter(packStream, Encoding.UTF8, true))
            {
                writeEntitySet(writer, entitySet);
                writer.Flush();
            }

            // The table is written only after the whole walk, when every string is known. It is a
            // 7-bit count followed by each string as length-prefixed UTF-8, in index order.
            using (var stringStream = new MemoryStream())
            using (var writer = new BinaryWriter(stringStream, Encoding.UTF8))
            {
                writer.Write7BitEncodedInt(_stringTable.Count);
                foreach (var s in _stringTable)
                {
                    writer.Write(s);
                }
                writer.Flush();
                strings = stringStream.ToArray();
            }
        }

        /// <summary>
        /// On a string's first use, its index is the table size before it is added. For example,
        /// "A", "B", "A" are written as 0, 1, 0 with the table ["A", "B"]. value must not be null,
        /// because Dictionary lookups reject null keys; callers go through the coded overload or
        /// substitute an empty string.
        /// </summary>
        protected void writeString(BinaryWriter writer, string value)
        {
            int index;
            if (!_stringIndexes.TryGetValue(value, out index))
            {
                index = _stringTable.Count;
                _stringTable.Add(value);
                _stringIndexes[value] = index;
            }
            writer.Write7BitEncodedInt(index);
        }

        /// <summary>
        /// Writes the code and the string only when the string is not null.
        /// </summary>
        protected void writeString(BinaryWriter writer, byte code, string value)
        {
            // For a null string neither the code nor an index is written, so the missing code is
            // what marks the null.
            if (value != null)
            {
                writer.Write(code);
                writeString(writer, value);
            }
        }

        private void writeEntitySet(BinaryWriter writer, EntitySet entitySet)
        {
            writeString(writer, FieldStructure.EntitySet.DataSourceName, entitySet.DataSourceName);
            writeString(writer, FieldStructure.EntitySet.PartitionName, entitySet.PartitionName);
            // The paging fields and the timestamp are always written, each preceded by its code,
            // using the BinaryWriter overload for the property's type.
            writer.Write(FieldStructure.EntitySet.Page);
            writer.Write(entitySet.Page);
            writer.Write(FieldStructure.EntitySet.PageSize);
            writer.Write(entitySet.PageSize);
            writer.Write(FieldStructure.EntitySet.PageRecords);
            writer.Write(entitySet.PageRecords);
            writer.Write(FieldStructure.EntitySet.TotalRecords);
            writer.Write(entitySet.TotalRecords);
            writer.Write(FieldStructure.EntitySet.ExecutionTimestamp);
            writer.Write(entitySet.ExecutionTimestamp);

            // Both lists are always written, even when empty (as a count of 0). An entity found in
            // both lists is written in full only the first time and as a reference after that.
            writer.Write(FieldStructure.EntitySet.Entities);
            writeEntities(writer, entitySet.Entities);
            writer.Write(FieldStructure.EntitySet.Removed);
            writeEntities(writer, entitySet.Removed);

            // The extra fields are written before the end code, so a subclass's fields sit inside
            // this set's record.
            writeEntitySetExtra(writer, entitySet);
            writer.Write(FieldStructure.EntitySet.EndOfEntitySet);
        }

        private void writeEntities(BinaryWriter writer, List<Entity> entities)
        {
            // The list has no end code of its own; the leading count is what tells the reader how
            // many entities follow.
            writer.Write7BitEncodedInt(entities.Count);
            foreach (var entity in entities)
            {
                writeEntity(writer, entity);
            }
        }

        private void writeEntity(BinaryWriter writer, Entity entity)
        {
            int reference;
            // An entity already written takes only the Referenced code and its ordinal from
            // _packed.
            if (_packed.TryGetValue(entity, out reference))
            {
                writer.Write(FieldStructure.PackedEntity.Referenced);
                writer.Write7BitEncodedInt(reference);
                return;
            }
            // The entity is registered before its body is written. That way, an entity reached
            // again through its own nested entity-set attributes becomes a reference instead of an
            // endless recursion. Its ordinal is the count before it is added, so the third
            // distinct entity gets 2.
            _packed[entity] = _packed.Count;
            writer.Write(FieldStructure.PackedEntity.Full);

            writeString(writer, FieldStructure.Entity.EntityDef, entity.EntityDef);
            // The key is optional; when it is present it is written inline with its own end code.
            if (entity.Key != null)
            {
                writer.Write(FieldStructure.Entity.EntityKey);
                writeEntityKey(writer, entity.Key);
            }
            writeString(writer, FieldStructure.Entity.ClientId, entity.ClientId);
            writeString(writer, FieldStructure.Entity.Label, entity.Label);
            writeString(writer, FieldStructure.Entity.EntityDefLabel, entity.EntityDefLabel);
            writeString(writer, FieldStructure.Entity.PartitionClientId, entity.PartitionClientId);
            writer.Write(FieldStructure.Entity.ReferenceId);
            writer.Write(entity.ReferenceId);
            writer.Write(FieldStructure.Entity.EntityType);
            // EntityType is written as a single byte.
            writer.Write((byte)entity.EntityType);
            writeString(writer, FieldStructure.Entity.SourceApp, entity.SourceApp);

            writer.Write(FieldStructure.Entity.Attributes);
            // Attributes are delimited by their count, which is written even when it is zero.
            writer.Write7BitEncodedInt(entity.Attributes.Count);
            foreach (var attribute in entity.Attributes)
            {
                writeAttribute(writer, attribute);
            }

            // Workflow contexts are written only when there are any. Each one becomes unformatted
            // XML text stored through the string table, so identical contexts share one entry.
            if (entity.WorkflowContexts.Count > 0)
            {
                var workflowContextLoader = new WorkflowContextLoader();
                writer.Write(FieldStructure.Entity.WorkflowContexts);
                writer.Write7BitEncodedInt(entity.WorkflowContexts.Count);
                foreach (var workflowContext in entity.WorkflowContexts)
                {
                    writeString(writer, workflowContextLoader.CreateXml(workflowContext).ToString(SaveOptions.DisableFormatting));
                }
            }

            // Search results are written as one unformatted XML string, and only when they are not
            // null.
            if (entity.SearchResults != null)
            {
                writer.Write(FieldStructure.Entity.SearchResults);
                writeString(writer, new SearchResultLoader().CreateXml(entity.SearchResults).ToString(SaveOptions.DisableFormatting));
            }

            writeEntityExtra(writer, entity);
            writer.Write(FieldStructure.Entity.EndOfEntity);
        }

        /// <summary>
        /// CommunityKey recurses, so a nested key closes with its own end code before the outer
        /// key's end code.
        /// </summary>
        private void writeEntityKey(BinaryWriter writer, EntityKey key)
        {
            writer.Write(FieldStructure.EntityKey.Instance);
            writer.Write(key.Instance);
            writer.Write(FieldStructure.EntityKey.InstanceId);
            writer.Write(key.InstanceId);
            writer.Write(FieldStructure.EntityKey.PartitionId);
            writer.Write(key.PartitionId);
            writer.Write(FieldStructure.EntityKey.Id);
            writer.Write(key.Id);
            writeString(writer, FieldStructure.EntityKey.DomainKey, key.DomainKey);
            if (key.CommunityKey != null)
            {
                writer.Write(FieldStructure.EntityKey.CommunityKey);
                writeEntityKey(writer, key.CommunityKey);
            }
            writer.Write(FieldStructure.EntityKey.EndOfEntityKey);
        }

        private void writeAttribute(BinaryWriter writer, EntityAttribute attribute)
        {
            writeString(writer, FieldStructure.EntityAttribute.Name, attribute.Name);
            // The six enum fields are always written, each as one byte after its code.
            writer.Write(FieldStructure.EntityAttribute.DataType);
            writer.Write((byte)attribute.DataType);
            writer.Write(FieldStructure.EntityAttribute.DataState);
            writer.Write((byte)attribute.DataState);
            writer.Write(FieldStructure.EntityAttribute.ReferenceType);
            writer.Write((byte)attribute.ReferenceType);
            writer.Write(FieldStructure.EntityAttribute.DefaultMode);
            writer.Write((byte)attribute.DefaultMode);
            writer.Write(FieldStructure.EntityAttribute.Operation);
            writer.Write((byte)attribute.Operation);
            writer.Write(FieldStructure.EntityAttribute.DataInputSource);
            writer.Write((byte)attribute.DataInputSource);

            // A null value writes no Value field; the reader leaves the value null.
            if (attribute.Value != null)
            {
                // The Value code goes before the value because the value has no length of its own;
                // its layout comes from the DataType written above.
                writer.Write(FieldStructure.EntityAttribute.Value);
                writeValue(writer, attribute);
            }
            writer.Write(FieldStructure.EntityAttribute.EndOfAttribute);
        }

        /// <summary>
        /// The value is written in the form of the attribute's data type, which the reader knows
        /// before it reaches the value.
        /// </summary>
        private void writeValue(BinaryWriter writer, EntityAttribute attribute)
        {
            var value = attribute.Value;
            try
            {
                // For example, an attribute of type Percentage maps to Number here, so its value
                // is written as a decimal.
                switch (FormOf(attribute.DataType))
                {
                    case PackValueForm.EntitySet:
                        // A nested set is written inline and shares the string table and _packed
                        // with the outer walk. A value that is not an EntitySet throws
                        // InvalidCastException, which is caught below.
                        writeEntitySet(writer, (EntitySet)value);
                        break;
                    case PackValueForm.Boolean:
                        // Convert accepts a bool or text such as "True"; any other text throws
                        // FormatException.
                        writer.Write(Convert.ToBoolean(value));
                        break;
                    case PackValueForm.Integer:
                        // Always 8 bytes, whatever the source type. A value out of Int64 range
                        // throws OverflowException.
                        writer.Write(Convert.ToInt64(value));
                        break;
                    case PackValueForm.Number:
                        // The decimal takes 16 bytes, wrapped between its own start and end codes.
                        writer.Write(FieldStructure.NumberValue.Number);
                        writer.Write(Convert.ToDecimal(value));
                        writer.Write(FieldStructure.NumberValue.EndOfNumberValue);
                        break;
                    case PackValueForm.Currency:
                        writer.Write(FieldStructure.CurrencyValue.Amount);
                        writer.Write(Convert.ToDecimal(value));
                        writer.Write(FieldStructure.CurrencyValue.EndOfCurrencyValue);
                        break;
                    case PackValueForm.DateTime:
                        // Text is parsed with the invariant culture. ToBinary packs the ticks
                        // together with the DateTimeKind into one Int64.
                        writer.Write(Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture).ToBinary());
                        break;
                    case PackValueForm.Guid:
                        // A Guid is written as its 16 bytes. Any other value is parsed from its
                        // text, and text that does not parse throws FormatException.
                        writer.Write((value is Guid ? (Guid)value : Guid.Parse(value.ToString())).ToByteArray());
                        break;
                    case PackValueForm.Xml:
                        // An XElement is written without formatting; any other value is written as
                        // its ToString text.
                        writeString(writer, value is XElement ? ((XElement)value).ToString(SaveOptions.DisableFormatting) : value.ToString());
                        break;
                    default:
                        // IFormattable values use the invariant culture, so 1.5 is written as
                        // "1.5" on every machine.
                        writeString(writer, value is IFormattable ? ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString());
                        break;
                }
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                // Only the three listed exception kinds become EntityPackException, with a message
                // naming the attribute and its data type; any other exception passes through
                // unchanged.
                throw new EntityPackException(string.Format("The value of attribute {0} does not fit its data type {1}.", attribute.Name, attribute.DataType));
            }
        }

        /// <summary>
        /// The packed form of the values of a data type.
        /// </summary>
        public static PackValueForm FormOf(EntityAttributeDataType dataType)
        {
            // Entity and File both pack as entity sets. Any data type not listed here falls
            // through to Text and is written as a string.
            switch (dataType)
            {
                case EntityAttributeDataType.Entity:
                case EntityAttributeDataType.File:
                    return PackValueForm.EntitySet;
                case EntityAttributeDataType.Boolean:
                    return PackValueForm.Boolean;
                case EntityAttributeDataType.Integer:
                case EntityAttributeDataType.AutoNumber:
                    return PackValueForm.Integer;
                case EntityAttributeDataType.Number:
                case EntityAttributeDataType.Percentage:
                    return PackValueForm.Number;
                case EntityAttributeDataType.Currency:
                    return PackValueForm.Currency;
                case EntityAttributeDataType.Date:
                case EntityAttributeDataType.DateTime:
                case EntityAttributeDataType.Time:
                    return PackValueForm.DateTime;
                case EntityAttributeDataType.Guid:
                    return PackValueForm.Guid;
                case EntityAttributeDataType.Xml:
                    return PackValueForm.Xml;
                default:
                    return PackValueForm.Text;
            }
        }

        /// <summary>
        /// Fields a later version adds to an entity, written before its end marker.
        /// </summary>
        protected virtual void writeEntityExtra(BinaryWriter writer, Entity entity)
        {
        }

        /// <summary>
        /// Fields a later version adds to an entity set, written before its end marker.
        /// </summary>
        protected virtual void writeEntitySetExtra(BinaryWriter writer, EntitySet entitySet)
        {
        }
    }
}
