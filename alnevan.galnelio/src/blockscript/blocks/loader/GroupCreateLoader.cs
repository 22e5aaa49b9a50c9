/*
 * Reads and writes the GroupCreate block: three strings, PartitionIdInput, Label and Name, each
 * stored under an XML name equal to its property name. As in GroupAppPermissionSetLoader, the
 * names sit in a nested class called Xml, and BlockLoader registers this loader by
 * Xml.GroupCreate.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GroupCreateLoader : BlockLoader
    {
        public static class Xml
        {
            public const string GroupCreate = "GroupCreate";
            public const string GroupCreates = "GroupCreate";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string PartitionIdInput = "PartitionIdInput";

        }

        public GroupCreateLoader():base(Xml.GroupCreate, Xml.GroupCreates)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // Expects the GroupCreate from createNew; any other block type leaves action null, and
            // the first assignment throws.
            GroupCreate action = block as GroupCreate;

            action.PartitionIdInput = blockXml.GetString(Xml.PartitionIdInput);
            action.Label = blockXml.GetString(Xml.Label);
            action.Name = blockXml.GetString(Xml.Name);
            
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            GroupCreate action = block as GroupCreate;
            // The same three names as on reading, so the values survive a round trip.
            blockXml.SetValue(Xml.PartitionIdInput, action.PartitionIdInput);
            blockXml.SetValue(Xml.Label, action.Label);
            blockXml.SetValue(Xml.Name, action.Name);
           
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GroupCreate();
        }
    }
}
