/*
 * Serializes an array of entity graphs into a tagged byte stream plus a separate table of strings,
 * and reads them back. Pack walks each root through writeEntity, which recurses through
 * writeAttribute into child entities, and every string passes through writeString, which builds
 * the table as it goes. Unpack loads the table first, then readEntity and readAttribute resolve
 * string indexes and back-references against it and against the entities already rebuilt. Both
 * sides must meet entities in the same order, because a reference is a position in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace alnevan.galnelio.hub.entity.pack
{
	/// <summary>
	/// Packs entity data into two byte arrays: the tagged structure (codes in FieldStructure) and a
	/// table of the distinct strings it refers to by index. An entity reached a second time (a
	/// shared child or a cycle) is written as a reference to its first occurrence, so Unpack
	/// rebuilds the same graph.
	/// </summary>
	public static class Packer
	{
		/// <summary>
		/// Three tables are threaded through the recursion: stringIndexes and stringTable give each
		/// distinct string one index in first-seen order, and packed maps each entity already
		/// written to its position. Example: names "a", "b", "a" are written as indexes 0, 1, 0
		/// with a table of two strings.
		/// </summary>
		public static void Pack( EntityData[] entityDatas, out byte[] data, out byte[] strings )
		{
			var stringIndexes = new Dictionary<string, int>();
			var stringTable = new List<string>();
			var packed = new Dictionary<EntityData, int>();

			using (var dataStream = new MemoryStream())
			using (var writer = new BinaryWriter( dataStream, Encoding.UTF8 ))
			{
				// The root count comes first so Unpack can size its result array before reading
				// any entity.
				writer.Write7BitEncodedInt( entityDatas.Length );
				foreach (var entityData in entityDatas)
				{
					writeEntity( writer, entityData, stringIndexes, stringTable, packed );
				}
				writer.Flush();
				data = dataStream.ToArray();
			}

			// Written after the data because the table is complete only once every entity has been
			// visited; each entry is a length-prefixed UTF-8 string.
			using (var stringStream = new MemoryStream())
			using (var writer = new BinaryWriter( stringStream, Encoding.UTF8 ))
			{
				writer.Write7BitEncodedInt( stringTable.Count );
				foreach (var s in stringTable)
				{
					writer.Write( s );
				}
				writer.Flush();
				strings = stringStream.ToArray();
			}
		}

		/// <summary>
		/// Both arrays must come from the same Pack call, since every string in the data is only an
		/// index into this table.
		/// </summary>
		public static EntityData[] Unpack( byte[] data, byte[] strings )
		{
			string[] stringTable;
			using (var reader = new BinaryReader( new MemoryStream( strings ), Encoding.UTF8 ))
			{
				stringTable = new string[reader.Read7BitEncodedInt()];
				for (var i = 0; i < stringTable.Length; i++)
				{
					stringTable[i] = reader.ReadString();
				}
			}

			// unpacked grows in the order entities are first read, the same order Pack numbered
			// them, so a reference index finds the same entity.
			var unpacked = new List<EntityData>();
			using (var reader = new BinaryReader( new MemoryStream( data ), Encoding.UTF8 ))
			{
				var result = new EntityData[reader.Read7BitEncodedInt()];
				for (var i = 0; i < result.Length; i++)
				{
					result[i] = readEntity( reader, stringTable, unpacked );
				}
				return result;
			}
		}

		/// <summary>
		/// Writes only the table index, never the text; a repeated string keeps the index it got
		/// first.
		/// </summary>
		private static void writeString( BinaryWriter writer, string value, Dictionary<string, int> stringIndexes, List<string> stringTable )
		{
			int index;
			if (!stringIndexes.TryGetValue( value, out index ))
			{
				index = stringTable.Count;
				stringTable.Add( value );
				stringIndexes[value] = index;
			}
			writer.Write7BitEncodedInt( index );
		}

		private static void writeEntity( BinaryWriter writer, EntityData entityData, Dictionary<string, int> stringIndexes, List<string> stringTable, Dictionary<EntityData, int> packed )
		{
			int reference;
			// An entity already written, whether shared by two parents or reached again through a
			// cycle, becomes a Referenced marker plus its first-occurrence index.
			if (packed.TryGetValue( entityData, out reference ))
			{
				writer.Write( FieldStructure.PackedEntity.Referenced );
				writer.Write7BitEncodedInt( reference );
				return;
			}
			// Registered before its attributes are written, so a child pointing back here writes a
			// reference instead of recursing without end. Example: root A gets 0, its child B gets
			// 1, and B's link to A is written as Referenced 0.
			packed[entityData] = packed.Count;
			writer.Write( FieldStructure.PackedEntity.Full );

			// Each field is a tag followed by its value; readEntity reads tags with ReadByte until
			// EndOfEntity, so it accepts any field order but rejects unknown tags.
			writer.Write( FieldStructure.Entity.Id );
			writer.Write( entityData._id );
			writer.Write( FieldStructure.Entity.Instance );
			writer.Write( entityData._instance );
			writer.Write( FieldStructure.Entity.InstanceId );
			writer.Write( entityData._instanceId );
			writer.Write( FieldStructure.Entity.PartitionId );
			writer.Write( entityData._partitionId );
			// Null strings are left out, so on reading those fields keep whatever a new EntityData
			// holds.
			if (entityData._domainKey != null)
			{
				writer.Write( FieldStructure.Entity.DomainKey );
				writeString( writer, entityData._domainKey, stringIndexes, stringTable );
			}
			if (entityData._entityDef != null)
			{
				writer.Write( FieldStructure.Entity.EntityDef );
				writeString( writer, entityData._entityDef, stringIndexes, stringTable );
			}
			writer.Write( FieldStructure.Entity.ChangeState );
			writer.Write( (byte)entityData._currentChangeState );
			writer.Write( FieldStructure.Entity.Filled );
			writer.Write( entityData._filled );
			if (entityData._hubPath != null)
			{
				writer.Write( FieldStructure.Entity.HubPath );
				writeString( writer, entityData._hubPath, stringIndexes, stringTable );
			}

			writer.Write( FieldStructure.Entity.Attributes );
			writer.Write7BitEncodedInt( entityData._nameToAttribute.Count );
			foreach (var kvp in entityData._nameToAttribute)
			{
				writeAttribute( writer, kvp.Key, kvp.Value, stringIndexes, stringTable, packed );
			}
			writer.Write( FieldStructure.Entity.EndOfEntity );
		}

		private static void writeAttribute( BinaryWriter writer, string name, AttributeData attributeData, Dictionary<string, int> stringIndexes, List<string> stringTable, Dictionary<EntityData, int> packed )
		{
			// Name, ChangeState and Type must come before Value: readAttribute hands the type and
			// state read so far to readValue when it meets the Value tag, so an earlier Value
			// would be decoded with the default type.
			writer.Write( FieldStructure.Attribute.Name );
			writeString( writer, name, stringIndexes, stringTable );
			writer.Write( FieldStructure.Attribute.ChangeState );
			writer.Write( (byte)attributeData.ChangeState );
			writer.Write( FieldStructure.Attribute.Type );
			writer.Write( (byte)attributeData.Type );

			// An empty value writes no Value field; reading it back gives the empty value.
			switch (attributeData.Type)
			{
				case AttributeType.Boolean:
					var booleanData = (BooleanAttributeData)attributeData;
					if (booleanData.Value.HasValue)
					{
						writer.Write( FieldStructure.Attribute.Value );
						writer.Write( booleanData.Value.Value );
					}
					break;
				case AttributeType.DateTime:
					var dateTimeData = (DateTimeAttributeData)attributeData;
					if (dateTimeData.Value.HasValue)
					{
						writer.Write( FieldStructure.Attribute.Value );
						// ToBinary keeps the DateTime kind with the ticks, and readValue restores
						// it with FromBinary.
						writer.Write( dateTimeData.Value.Value.ToBinary() );
					}
					break;
				case AttributeType.Decimal:
					var decimalData = (DecimalAttributeData)attributeData;
					if (decimalData.Value.HasValue)
					{
						writer.Write( FieldStructure.Attribute.Value );
						writer.Write( decimalData.Value.Value );
					}
					break;
				case AttributeType.Entity:
					var entityAttributeData = (EntityAttributeData)attributeData;
					// A null array writes no Value and reads back as null; an empty array writes
					// Value with count zero and reads back as an empty array.
					if (entityAttributeData.EntityDatas != null)
					{
						writer.Write( FieldStructure.Attribute.Value );
						writer.Write7BitEncodedInt( entityAttributeData.EntityDatas.Length );
						for (var i = 0; i < entityAttributeData.EntityDatas.Length; i++)
						{
							// Each item's state byte precedes its entity, and States is read at
							// the same index as EntityDatas; the child goes through writeEntity,
							// so it may be a back-reference.
							writer.Write( (byte)entityAttributeData.States[i] );
							writeEntity( writer, entityAttributeData.EntityDatas[i], stringIndexes, stringTable, packed );
						}
					}
					break;
				case AttributeType.Guid:
					var guidData = (GuidAttributeData)attributeData;
					if (guidData.Value.HasValue)
					{
						writer.Write( FieldStructure.Attribute.Value );
						// ToByteArray gives the 16 bytes that readValue reads back with
						// ReadBytes(16).
						writer.Write( guidData.Value.Value.ToByteArray() );
					}
					break;
				case AttributeType.Integer:
					var integerData = (IntegerAttributeData)attributeData;
					if (integerData.Value.HasValue)
					{
						writer.Write( FieldStructure.Attribute.Value );
						writer.Write( integerData.Value.Value );
					}
					break;
				case AttributeType.String:
					var stringData = (StringAttributeData)attributeData;
					if (stringData.Value != null)
					{
						writer.Write( FieldStructure.Attribute.Value );
						writeString( writer, stringData.Value, stringIndexes, stringTable );
					}
					break;
			}
			// Written even when no Value was, so readAttribute always finds where the attribute
			// ends.
			writer.Write( FieldStructure.Attribute.EndOfAttribute );
		}

		private static EntityData readEntity( BinaryReader reader, string[] strings, List<EntityData> unpacked )
		{
			// The first byte tells a back-reference from a full entity; any other marker means the
			// data is not in this format.
			var packedEntity = reader.ReadByte();
			if (packedEntity == FieldStructure.PackedEntity.Referenced)
			{
				return unpacked[reader.Read7BitEncodedInt()];
			}
			if (packedEntity != FieldStructure.PackedEntity.Full)
			{
				throw new InvalidDataException( "Unknown packed entity marker " + packedEntity + "." );
			}

			// Added before its fields are read, mirroring the registration in writeEntity, so
			// references inside its own attributes resolve to this object.
			var entityData = new EntityData();
			unpacked.Add( entityData );
			for (var field = reader.ReadByte(); field != FieldStructure.Entity.EndOfEntity; field = reader.ReadByte())
			{
				switch (field)
				{
					case FieldStructure.Entity.Id:
						entityData._id = reader.ReadInt64();
						break;
					case FieldStructure.Entity.Instance:
						entityData._instance = reader.ReadInt64();
						break;
					case FieldStructure.Entity.InstanceId:
						entityData._instanceId = reader.ReadInt64();
						break;
					case FieldStructure.Entity.PartitionId:
						entityData._partitionId = reader.ReadInt64();
						break;
					case FieldStructure.Entity.DomainKey:
						entityData._domainKey = strings[reader.Read7BitEncodedInt()];
						break;
					case FieldStructure.Entity.EntityDef:
						entityData._entityDef = strings[reader.Read7BitEncodedInt()];
						break;
					case FieldStructure.Entity.ChangeState:
						entityData._currentChangeState = (AttributeState)reader.ReadByte();
						break;
					case FieldStructure.Entity.Filled:
						entityData._filled = reader.ReadBoolean();
						break;
					case FieldStructure.Entity.HubPath:
						entityData._hubPath = strings[reader.Read7BitEncodedInt()];
						entityData._initialHubPath = entityData._hubPath;
						break;
					case FieldStructure.Entity.Attributes:
						var count = reader.Read7BitEncodedInt();
						for (var i = 0; i < count; i++)
						{
							readAttribute( reader, strings, unpacked, entityData );
						}
						break;
					default:
						throw new InvalidDataException( "Unknown entity field " + field + "." );
				}
			}
			return entityData;
		}

		private static void readAttribute( BinaryReader reader, string[] strings, List<EntityData> unpacked, EntityData entityData )
		{
			// Defaults for missing tags are state Unchanged and type zero; with no Value tag,
			// emptyValue builds the typed empty value after the loop.
			string name = null;
			var changeState = AttributeState.Unchanged;
			var type = (AttributeType)0;
			AttributeData attributeData = null;

			for (var field = reader.ReadByte(); field != FieldStructure.Attribute.EndOfAttribute; field = reader.ReadByte())
			{
				switch (field)
				{
					case FieldStructure.Attribute.Name:
						name = strings[reader.Read7BitEncodedInt()];
						break;
					case FieldStructure.Attribute.ChangeState:
						changeState = (AttributeState)reader.ReadByte();
						break;
					case FieldStructure.Attribute.Type:
						type = (AttributeType)reader.ReadByte();
						break;
					case FieldStructure.Attribute.Value:
						attributeData = readValue( reader, strings, unpacked, entityData, type, changeState );
						break;
					default:
						throw new InvalidDataException( "Unknown attribute field " + field + "." );
				}
			}

			if (attributeData == null)
			{
				attributeData = emptyValue( entityData, type, changeState );
			}
			// Both maps are filled so the name can be found from the attribute and the reverse; a
			// repeated name replaces the earlier entry in the name map.
			entityData._nameToAttribute[name] = attributeData;
			entityData._attributeToName[attributeData] = name;
		}

		private static AttributeData readValue( BinaryReader reader, string[] strings, List<EntityData> unpacked, EntityData entityData, AttributeType type, AttributeState changeState )
		{
			switch (type)
			{
				case AttributeType.Boolean:
					return new BooleanAttributeData( changeState, reader.ReadBoolean() );
				case AttributeType.DateTime:
					return new DateTimeAttributeData( changeState, System.DateTime.FromBinary( reader.ReadInt64() ) );
				case AttributeType.Decimal:
					return new DecimalAttributeData( changeState, reader.ReadDecimal() );
				case AttributeType.Entity:
					// Each item is a state byte followed by an entity that may be a
					// back-reference; the new attribute data gets the owning entity.
					var count = reader.Read7BitEncodedInt();
					var entityDatas = new EntityData[count];
					var states = new EntityAttributeDataItemState[count];
					for (var i = 0; i < count; i++)
					{
						states[i] = (EntityAttributeDataItemState)reader.ReadByte();
						entityDatas[i] = readEntity( reader, strings, unpacked );
					}
					return new EntityAttributeData( entityData, changeState, entityDatas, states, null );
				case AttributeType.Guid:
					return new GuidAttributeData( changeState, new Guid( reader.ReadBytes( 16 ) ) );
				case AttributeType.Integer:
					return new IntegerAttributeData( changeState, reader.ReadInt64() );
				case AttributeType.String:
					return new StringAttributeData( changeState, strings[reader.Read7BitEncodedInt()] );
				default:
					throw new InvalidDataException( "Unknown attribute type " + type + "." );
			}
		}

		/// <summary>
		/// Mirrors readValue with a null value for each type, giving the form an attribute had when
		/// Pack wrote no Value.
		/// </summary>
		private static AttributeData emptyValue( EntityData entityData, AttributeType type, AttributeState changeState )
		{
			switch (type)
			{
				case AttributeType.Boolean:
					return new BooleanAttributeData( changeState, null );
				case AttributeType.DateTime:
					return new DateTimeAttributeData( changeState, null );
				case AttributeType.Decimal:
					return new DecimalAttributeData( changeState, null );
				case AttributeType.Entity:
					return new EntityAttributeData( entityData, changeState, null, null, null );
				case AttributeType.Guid:
					return new GuidAttributeData( changeState, null );
				case AttributeType.Integer:
					return new IntegerAttributeData( changeState, null );
				case AttributeType.String:
					return new StringAttributeData( changeState, null );
				default:
					throw new InvalidDataException( "Unknown attribute type " + type + "." );
			}
		}
	}
}
