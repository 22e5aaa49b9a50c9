/*
 * Data of a block that adds the contact with the given key to the named group, both held as
 * strings.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupMemberAdd : Block
    {
        public string ContactKey { get; set; }
        public string GroupName { get; set; }

        public override string BlockName
        {
            get { return GroupMemberAddLoader.GroupMemberAddXml.GroupMemberAdd; }
        }
    }
}
