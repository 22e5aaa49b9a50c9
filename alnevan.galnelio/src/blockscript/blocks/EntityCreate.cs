using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityCreate : Block
    {
        public string OutputId { get; set; }
        public string PartitionIdInput { get; set; }
        public Entity Entity { get; set; }

        /// <summary>
        /// Shares the OutputId and PartitionIdInput shape of AppConfigure but has its own loader
        /// name.
        /// </summary>
        public override string BlockName
        {
            get { return EntityCreateLoader.EntityCreateXml.EntityCreate; }
        }
    }
}
