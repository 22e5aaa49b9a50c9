/*
 * Reads and writes the EntityImport block: Definition and PartitionIdInput as strings, and
 * FileData as a byte array, all through the utility extension methods. Unlike the entity-based
 * loaders, it has no nested elements and no shared helper loader.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class EntityImportLoader : BlockLoader
    {
        public static class EntityImportXml
        {
            public const string EntityImport = "EntityImport";
            public const string EntityImports = "EntityImports";

            public const string PartitionIdInput = "PartitionIdInput";
            public const string Definition = "Definition";
            public const string FileData = "FileData";
        }

        public EntityImportLoader():base(EntityImportXml.EntityImport, EntityImportXml.EntityImports)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // Expects the EntityImport that createNew returns; any other type leaves action null,
            // and the first assignment throws.
            EntityImport action = block as EntityImport;

            action.Definition = blockXml.GetString(EntityImportXml.Definition);
            action.PartitionIdInput = blockXml.GetString(EntityImportXml.PartitionIdInput);
            // FileData is read with GetBytes rather than GetString. createXml passes the same byte
            // array to SetValue, so both directions use the byte form under the FileData name.
            action.FileData = blockXml.GetBytes(EntityImportXml.FileData);
            
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            EntityImport action = block as EntityImport;

            // The three names written here are the same three that createFromXml reads, so a block
            // can be written and read back.
            blockXml.SetValue(EntityImportXml.Definition, action.Definition);
            blockXml.SetValue(EntityImportXml.PartitionIdInput, action.PartitionIdInput);
            blockXml.SetValue(EntityImportXml.FileData, action.FileData);            
           
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new EntityImport();
        }
    }
}
