/*
 * Reads and writes the GroupMemberAdd block: two strings, ContactKey and GroupName, stored under
 * XML names equal to their property names. The base loader handles the common block data first,
 * and the two methods mirror each other name for name.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GroupMemberAddLoader : BlockLoader
    {
        public static class GroupMemberAddXml
        {
            public const string GroupMemberAdd = "GroupMemberAdd";
            public const string GroupMemberAdds = "GroupMemberAdds";
            public const string ContactKey = "ContactKey";
            public const string GroupName = "GroupName";
        }

        /// <summary>
        /// Built once in the static constructor with a null argument and shared by all instances.
        /// </summary>
        private static EntityLoader _entityLoader;

        static GroupMemberAddLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public GroupMemberAddLoader():base(GroupMemberAddXml.GroupMemberAdd, GroupMemberAddXml.GroupMemberAdds)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast assumes the GroupMemberAdd from createNew; otherwise action is null, and
            // the first assignment throws.
            GroupMemberAdd action = block as GroupMemberAdd;
            
            action.ContactKey = blockXml.GetString(GroupMemberAddXml.ContactKey);
            action.GroupName = blockXml.GetString(GroupMemberAddXml.GroupName);
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            GroupMemberAdd action = block as GroupMemberAdd;

            // The same two names that createFromXml reads, so both values round-trip.
            blockXml.SetValue(GroupMemberAddXml.ContactKey, action.ContactKey);
            blockXml.SetValue(GroupMemberAddXml.GroupName, action.GroupName);
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GroupMemberAdd();
        }
    }
}
