/*
 * Data of a block that sets a group's roles on an app, with an input naming the partition; the
 * roles are held as one string.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupAppPermissionSet : Block
    {
        public string PartitionIdInput { get; set; }
        public string App { get; set; }
        public string Group { get; set; }
        public string Roles { get; set; }

        public override string BlockName
        {
            get { return GroupAppPermissionSetLoader.Xml.GroupAppPermissionSet; }
        }
    }
}
