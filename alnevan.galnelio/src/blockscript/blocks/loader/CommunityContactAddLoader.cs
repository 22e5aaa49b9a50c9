/*
 * Reads and writes the CommunityContactAdd block. Its only value of its own is a ContactKey
 * string, stored alongside the common block data that the base loader handles.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class CommunityContactAddLoader : BlockLoader
    {
        public static class CommunityContactAddXml
        {
            public const string CommunityContactAdd = "CommunityContactAdd";
            public const string CommunityContactAdds = "CommunityContactAdds";
            public const string ContactKey = "ContactKey";
            
        }

        public CommunityContactAddLoader():base(CommunityContactAddXml.CommunityContactAdd, CommunityContactAddXml.CommunityContactAdds)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast assumes the block came from createNew below; any other type leaves action
            // null, and the assignment throws.
            CommunityContactAdd action = block as CommunityContactAdd;

            action.ContactKey = blockXml.GetString(CommunityContactAddXml.ContactKey);

            
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            CommunityContactAdd action = block as CommunityContactAdd;

            // Written under the same ContactKey name that createFromXml reads, so the value
            // survives a round trip.
            blockXml.SetValue(CommunityContactAddXml.ContactKey, action.ContactKey);
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new CommunityContactAdd();
        }
    }
}
