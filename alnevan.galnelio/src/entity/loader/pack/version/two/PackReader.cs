/*
 * Extends the version one reader with the fields that version two adds to entities and entity
 * sets. Each override receives a field code that has already been read. It returns true after
 * reading that field's value, and false for any code it does not handle. Each value is read in the
 * same shape the version two writer gives it.
 */
using System.IO;

namespace alnevan.galnelio.entity.loader.pack.version.two
{
    /// <summary>
    /// Reads packed format version two: version one plus the fields of this version's
    /// FieldStructure.
    /// </summary>
    public class PackReader : version.one.PackReader
    {
        protected override bool readEntityExtra(BinaryReader reader, byte field, Entity entity)
        {
            switch (field)
            {
                case FieldStructure.Entity.TransformIdentifier:
                    entity.TransformIdentifier = readString(reader);
                    return true;
                case FieldStructure.Entity.Deleted:
                    // The writer emits this field only for a deleted entity, but the byte is still
                    // read as a bool.
                    entity.Deleted = reader.ReadBoolean();
                    return true;
                case FieldStructure.Entity.HubPath:
                    entity.HubPath(readString(reader));
                    return true;
                case FieldStructure.Entity.CurrencyRateId:
                    entity.CurrencyRateId(reader.ReadInt64());
                    return true;
                case FieldStructure.Entity.ExternalRefs:
                    // The count is followed by one string-table index pair per reference. The
                    // initializer reads AppId before Id, in the order the writer wrote them.
                    var count = reader.Read7BitEncodedInt();
                    for (var i = 0; i < count; i++)
                    {
                        entity.ExternalRefs.Add(new EntityExternalRef() { AppId = readString(reader), Id = readString(reader) });
                    }
                    return true;
                default:
                    return false;
            }
        }

        protected override bool readEntitySetExtra(BinaryReader reader, byte field, EntitySet entitySet)
        {
            switch (field)
            {
                case FieldStructure.EntitySet.Name:
                    entitySet.Name = readString(reader);
                    return true;
                case FieldStructure.EntitySet.DefaultPartitionId:
                    entitySet.DefaultPartitionId = reader.ReadInt64();
                    return true;
                case FieldStructure.EntitySet.DeploymentType:
                    // DeploymentType is read as one byte and cast back to the enum.
                    entitySet.DeploymentType = (EntitySetDeploymentType)reader.ReadByte();
                    return true;
                default:
                    return false;
            }
        }
    }
}
