/*
 * Data of a block that creates a group with a label, in the partition given by an input.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupCreate : Block
    {
        public string PartitionIdInput { get; set; }
        public string Label { get; set; }

        public override string BlockName
        {
            get { return GroupCreateLoader.Xml.GroupCreate; }
        }
    }
}
