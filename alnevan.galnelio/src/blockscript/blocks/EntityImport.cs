using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityImport : Block
    {
        public string Definition { get; set; }
        public string PartitionIdInput { get; set; }
        /// <summary>
        /// FileData keeps the caller's array itself; changes to that array show through here.
        /// </summary>
        public byte[] FileData { get; set; }

        public override string BlockName
        {
            get { return EntityImportLoader.EntityImportXml.EntityImport; }
        }
    }
}
