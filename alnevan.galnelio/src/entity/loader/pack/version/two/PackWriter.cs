/*
 * Writes the fields that version two adds to entities and entity sets, from the extra hooks the
 * version one writer calls just before each end code. Most fields are written only when they carry
 * a value, so a missing code stands for the default. DeploymentType is the exception and is always
 * written.
 */
using System.IO;

namespace alnevan.galnelio.entity.loader.pack.version.two
{
    /// <summary>
    /// Writes packed format version two: version one plus the entity and entity set fields listed
    /// in this version's FieldStructure.
    /// </summary>
    public class PackWriter : version.one.PackWriter
    {
        protected override void writeEntityExtra(BinaryWriter writer, Entity entity)
        {
            writeString(writer, FieldStructure.Entity.TransformIdentifier, entity.TransformIdentifier);
            // Only a true flag is written; a false one leaves no trace.
            if (entity.Deleted)
            {
                writer.Write(FieldStructure.Entity.Deleted);
                writer.Write(true);
            }
            writeString(writer, FieldStructure.Entity.HubPath, entity.HubPath());
            // The CurrencyRateId field is written only when the nullable has a value.
            if (entity.CurrencyRateId().HasValue)
            {
                writer.Write(FieldStructure.Entity.CurrencyRateId);
                writer.Write(entity.CurrencyRateId().Value);
            }
            if (entity.ExternalRefs.Count > 0)
            {
                writer.Write(FieldStructure.Entity.ExternalRefs);
                writer.Write7BitEncodedInt(entity.ExternalRefs.Count);
                foreach (var externalRef in entity.ExternalRefs)
                {
                    // A null AppId or Id is written as an empty string. writeString without a code
                    // cannot take null, and the reader expects two strings for each reference.
                    writeString(writer, externalRef.AppId ?? string.Empty);
                    writeString(writer, externalRef.Id ?? string.Empty);
                }
            }
        }

        protected override void writeEntitySetExtra(BinaryWriter writer, EntitySet entitySet)
        {
            writeString(writer, FieldStructure.EntitySet.Name, entitySet.Name);
            if (entitySet.DefaultPartitionId.HasValue)
            {
                writer.Write(FieldStructure.EntitySet.DefaultPartitionId);
                writer.Write(entitySet.DefaultPartitionId.Value);
            }
            writer.Write(FieldStructure.EntitySet.DeploymentType);
            writer.Write((byte)entitySet.DeploymentType);
        }
    }
}
