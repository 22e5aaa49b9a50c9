/*
 * Decodes version-one packed entity data from two inputs: a string table, read first, and a byte
 * stream of tagged fields. Each structure (entity set, entity, key, attribute, number value) is a
 * loop of one-byte field codes ended by its own end marker, and every string field is an index
 * into the table. Entities are recorded in _unpacked as they begin, so a later Referenced marker
 * can point back by index to one already read and the same object is returned. Each Unpack call
 * replaces both fields, and subclasses for later versions accept added fields through the two
 * virtual Extra hooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data.searchresult.loader;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.entity.loader.pack.version.one
{
    /// <summary>
    /// Reads an entity set written by PackWriter in format version one. An unknown field code or
    /// marker, or data that ends early, throws EntityPackException.
    /// </summary>
    public class PackReader : IPackReader
    {
        /// <summary>
        /// String table for the current Unpack; readString looks every string field up here by its
        /// 7-bit encoded index.
        /// </summary>
        private string[] _strings;
        /// <summary>
        /// Every fully read entity, in the order its Full marker was met; a Referenced marker's
        /// index points into this list.
        /// </summary>
        private List<Entity> _unpacked;

        public EntitySet Unpack(MemoryStream packStream, byte[] strings)
        {
            try
            {
                // The table is a 7-bit encoded count followed by that many length-prefixed UTF-8
                // strings, as BinaryReader.ReadString expects. For example, a count of 2 fills
                // _strings[0] and _strings[1], and an index of 2 anywhere in the stream throws
                // IndexOutOfRangeException.
                using (var reader = new BinaryReader(new MemoryStream(strings), Encoding.UTF8))
                {
                    _strings = new string[reader.Read7BitEncodedInt()];
                    for (var i = 0; i < _strings.Length; i++)
                    {
                        _strings[i] = reader.ReadString();
                    }
                }

                // Reset before each read so that entities from an earlier Unpack cannot be reached
                // by index in this one.
                _unpacked = new List<Entity>();
                // The third argument keeps packStream open after the reader is disposed, so the
                // caller still owns and closes it.
                using (var reader = new BinaryReader(packStream, Encoding.UTF8, true))
                {
                    return readEntitySet(reader);
                }
            }
            catch (Exception e) when (e is EndOfStreamException || e is IndexOutOfRangeException || e is FormatException)
            {
                // Data that ends early, a string index outside the table or a malformed 7-bit
                // number all surface as this one exception; the caught exception is not attached
                // as its inner exception.
                throw new EntityPackException("The packed entity data is incomplete or damaged.");
            }
        }

        protected string readString(BinaryReader reader)
        {
            // Every string field in the stream is stored as an index into the table, not as the
            // text itself.
            return _strings[reader.Read7BitEncodedInt()];
        }

        private EntitySet readEntitySet(BinaryReader reader)
        {
            var entitySet = new EntitySet();
            // Fields may come in any order and any may be absent; the loop stops only at
            // EndOfEntitySet, so data that ends before it throws EndOfStreamException, which
            // Unpack turns into EntityPackException.
            for (var field = reader.ReadByte(); field != FieldStructure.EntitySet.EndOfEntitySet; field = reader.ReadByte())
            {
                switch (field)
                {
                    case FieldStructure.EntitySet.DataSourceName:
                        entitySet.DataSourceName = readString(reader);
                        break;
                    case FieldStructure.EntitySet.PartitionName:
                        entitySet.PartitionName = readString(reader);
                        break;
                    case FieldStructure.EntitySet.Page:
                        entitySet.Page = reader.ReadInt64();
                        break;
                    case FieldStructure.EntitySet.PageSize:
                        entitySet.PageSize = reader.ReadInt64();
                        break;
                    case FieldStructure.EntitySet.PageRecords:
                        entitySet.PageRecords = reader.ReadInt64();
                        break;
                    case FieldStructure.EntitySet.TotalRecords:
                        entitySet.TotalRecords = reader.ReadInt64();
                        break;
                    case FieldStructure.EntitySet.ExecutionTimestamp:
                        entitySet.ExecutionTimestamp = reader.ReadInt64();
                        break;
                    case FieldStructure.EntitySet.Entities:
                        readEntities(reader, entitySet.Entities);
                        break;
                    case FieldStructure.EntitySet.Removed:
                        readEntities(reader, entitySet.Removed);
                        break;
                    default:
                        // Codes unknown to version one go to readEntitySetExtra so a subclass can
                        // accept them; a code nobody claims stops the read, since the length of
                        // its payload is not known.
                        if (!readEntitySetExtra(reader, field, entitySet))
                        {
                            throw new EntityPackException("Unknown entity set field " + field + ".");
                        }
                        break;
                }
            }
            return entitySet;
        }

        private void readEntities(BinaryReader reader, List<Entity> entities)
        {
            var count = reader.Read7BitEncodedInt();
            for (var i = 0; i < count; i++)
            {
                entities.Add(readEntity(reader));
            }
        }

        private Entity readEntity(BinaryReader reader)
        {
            // Each entity begins with a marker: Referenced reuses an entity already read, Full
            // reads a new one field by field.
            var packedEntity = reader.ReadByte();
            if (packedEntity == FieldStructure.PackedEntity.Referenced)
            {
                // Returns the very instance read earlier, so an entity packed once and referenced
                // in several places comes back as one shared object.
                return _unpacked[reader.Read7BitEncodedInt()];
            }
            if (packedEntity != FieldStructure.PackedEntity.Full)
            {
                throw new EntityPackException("Unknown packed entity marker " + packedEntity + ".");
            }

            var entity = new Entity();
            // Added before its fields are read so that a Referenced marker inside its own
            // attributes can already resolve to it; adding it after the loop would also shift the
            // indexes of every entity nested within.
            _unpacked.Add(entity);
            for (var field = reader.ReadByte(); field != FieldStructure.Entity.EndOfEntity; field = reader.ReadByte())
            {
                switch (field)
                {
                    case FieldStructure.Entity.EntityDef:
                        entity.EntityDef = readString(reader);
                        break;
                    case FieldStructure.Entity.EntityKey:
                        entity.Key = readEntityKey(reader);
                        break;
                    case FieldStructure.Entity.ClientId:
                        entity.ClientId = readString(reader);
                        break;
                    case FieldStructure.Entity.Label:
                        entity.Label = readString(reader);
                        break;
                    case FieldStructure.Entity.EntityDefLabel:
                        entity.EntityDefLabel = readString(reader);
                        break;
                    case FieldStructure.Entity.PartitionClientId:
                        entity.PartitionClientId = readString(reader);
                        break;
                    case FieldStructure.Entity.ReferenceId:
                        entity.ReferenceId = reader.ReadInt32();
                        break;
                    case FieldStructure.Entity.EntityType:
                        // Enum fields are single bytes cast directly, with no range check, so a
                        // byte outside the enum becomes an undefined enum value rather than an
                        // error.
                        entity.EntityType = (EntityType)reader.ReadByte();
                        break;
                    case FieldStructure.Entity.SourceApp:
                        entity.SourceApp = readString(reader);
                        break;
                    case FieldStructure.Entity.Attributes:
                        // Attributes are a 7-bit count followed by that many attribute structures,
                        // each added through AddAttribute.
                        var count = reader.Read7BitEncodedInt();
                        for (var i = 0; i < count; i++)
                        {
                            entity.AddAttribute(readAttribute(reader));
                        }
                        break;
                    case FieldStructure.Entity.WorkflowContexts:
                        // Workflow contexts are a count followed by that many string-table
                        // entries, each holding XML text that is parsed and passed to the loader.
                        var workflowContextLoader = new WorkflowContextLoader();
                        var contextCount = reader.Read7BitEncodedInt();
                        for (var i = 0; i < contextCount; i++)
                        {
                            entity.WorkflowContexts.Add(workflowContextLoader.CreateFromXml(XElement.Parse(readString(reader))));
                        }
                        break;
                    case FieldStructure.Entity.SearchResults:
                        // Search results are one string-table entry holding XML, parsed and read
                        // by SearchResultLoader.
                        entity.SearchResults = new SearchResultLoader().CreateFromXml(XElement.Parse(readString(reader)));
                        break;
                    default:
                        if (!readEntityExtra(reader, field, entity))
                        {
                            throw new EntityPackException("Unknown entity field " + field + ".");
                        }
                        break;
                }
            }
            return entity;
        }

        private EntityKey readEntityKey(BinaryReader reader)
        {
            var key = new EntityKey();
            for (var field = reader.ReadByte(); field != FieldStructure.EntityKey.EndOfEntityKey; field = reader.ReadByte())
            {
                switch (field)
                {
                    case FieldStructure.EntityKey.Instance:
                        key.Instance = reader.ReadInt64();
                        break;
                    case FieldStructure.EntityKey.InstanceId:
                        key.InstanceId = reader.ReadInt64();
                        break;
                    case FieldStructure.EntityKey.PartitionId:
                        key.PartitionId = reader.ReadInt64();
                        break;
                    case FieldStructure.EntityKey.Id:
                        key.Id = reader.ReadInt64();
                        break;
                    case FieldStructure.EntityKey.DomainKey:
                        key.DomainKey = readString(reader);
                        break;
                    case FieldStructure.EntityKey.CommunityKey:
                        // Keys nest: CommunityKey holds a whole key structure with its own end
                        // marker.
                        key.CommunityKey = readEntityKey(reader);
                        break;
                    // Keys have no extension hook, so every unknown code throws here.
                    default:
                        throw new EntityPackException("Unknown entity key field " + field + ".");
                }
            }
            return key;
        }

        private EntityAttribute readAttribute(BinaryReader reader)
        {
            var attribute = new EntityAttribute();
            for (var field = reader.ReadByte(); field != FieldStructure.EntityAttribute.EndOfAttribute; field = reader.ReadByte())
            {
                switch (field)
                {
                    case FieldStructure.EntityAttribute.Name:
                        attribute.Name = readString(reader);
                        break;
                    case FieldStructure.EntityAttribute.DataType:
                        attribute.DataType = (EntityAttributeDataType)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.DataState:
                        attribute.DataState = (DataState)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.ReferenceType:
                        attribute.ReferenceType = (EntityReferenceType)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.DefaultMode:
                        attribute.DefaultMode = (DefaultModeType)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.Operation:
                        attribute.Operation = (EntityAttributeOperationType)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.DataInputSource:
                        attribute.DataInputSource = (DataInputSource)reader.ReadByte();
                        break;
                    case FieldStructure.EntityAttribute.Value:
                        // Value is decoded by whatever DataType has been read so far, so DataType
                        // must come before Value in the stream; if it is absent, the default
                        // DataType decides the layout.
                        attribute.Value = readValue(reader, attribute.DataType);
                        break;
                    default:
                        throw new EntityPackException("Unknown entity attribute field " + field + ".");
                }
            }
            return attribute;
        }

        private object readValue(BinaryReader reader, EntityAttributeDataType dataType)
        {
            // The layout of a value depends on the form PackWriter.FormOf picks for the data type,
            // not on the data type directly.
            switch (PackWriter.FormOf(dataType))
            {
                // A nested entity set shares _unpacked with the outer read, so references can
                // point between levels.
                case PackValueForm.EntitySet:
                    return readEntitySet(reader);
                case PackValueForm.Boolean:
                    return reader.ReadBoolean();
                case PackValueForm.Integer:
                    return reader.ReadInt64();
                case PackValueForm.Number:
                    return readDecimalStructure(reader, FieldStructure.NumberValue.Number, FieldStructure.NumberValue.EndOfNumberValue);
                case PackValueForm.Currency:
                    return readDecimalStructure(reader, FieldStructure.CurrencyValue.Amount, FieldStructure.CurrencyValue.EndOfCurrencyValue);
                case PackValueForm.DateTime:
                    // Dates are stored in DateTime.ToBinary's 64-bit form, which carries the
                    // DateTimeKind along with the ticks.
                    return DateTime.FromBinary(reader.ReadInt64());
                case PackValueForm.Guid:
                    // A Guid is exactly 16 raw bytes in the byte order Guid's byte-array
                    // constructor takes.
                    return new Guid(reader.ReadBytes(16));
                case PackValueForm.Xml:
                    return XElement.Parse(readString(reader));
                default:
                    // Every other form, text included, is a string-table index.
                    return readString(reader);
            }
        }

        /// <summary>
        /// Number and currency values are small field structures, so an absent value can be told
        /// from zero: with no value field before the end marker the result is null. For example,
        /// the bytes Number, a 16-byte decimal, EndOfNumberValue give that decimal, while
        /// EndOfNumberValue alone gives null.
        /// </summary>
        private decimal? readDecimalStructure(BinaryReader reader, byte valueField, byte endField)
        {
            decimal? value = null;
            for (var field = reader.ReadByte(); field != endField; field = reader.ReadByte())
            {
                if (field != valueField)
                {
                    throw new EntityPackException("Unknown number field " + field + ".");
                }
                // If the value field appears more than once, the last one read is kept.
                value = reader.ReadDecimal();
            }
            return value;
        }

        /// <summary>
        /// Reads a field a later version adds to an entity; false when the code is not one.
        /// </summary>
        protected virtual bool readEntityExtra(BinaryReader reader, byte field, Entity entity)
        {
            // Version one knows no added entity fields, so every unknown code is refused here; an
            // override that returns true must read exactly that field's payload first, or the next
            // field code is misread.
            return false;
        }

        /// <summary>
        /// Reads a field a later version adds to an entity set; false when the code is not one.
        /// </summary>
        protected virtual bool readEntitySetExtra(BinaryReader reader, byte field, EntitySet entitySet)
        {
            // Same contract for entity sets: returning false leaves readEntitySet to throw for the
            // unknown code.
            return false;
        }
    }
}
