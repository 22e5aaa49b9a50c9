/*
 * Reads and writes the GroupAppPermissionSet block: four strings, PartitionIdInput, App, Group and
 * Roles. The XML names live in a nested class called Xml instead of one named after the block, so
 * references elsewhere use GroupAppPermissionSetLoader.Xml. Roles is kept as a single string here
 * and is not split or checked.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GroupAppPermissionSetLoader : BlockLoader
    {
        public static class Xml
        {
            public const string GroupAppPermissionSet = "GroupAppPermissionSet";
            public const string GroupAppPermissionSets = "GroupAppPermissionSets";
            public const string App = "App";
            public const string Group = "Group";
            public const string Roles = "Roles";
            public const string PartitionIdInput = "PartitionIdInput";

        }

        public GroupAppPermissionSetLoader():base(Xml.GroupAppPermissionSet, Xml.GroupAppPermissionSets)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast assumes the GroupAppPermissionSet created by createNew; otherwise action is
            // null, and the first assignment throws.
            GroupAppPermissionSet action = block as GroupAppPermissionSet;

            action.PartitionIdInput = blockXml.GetString(Xml.PartitionIdInput);
            action.App = blockXml.GetString(Xml.App);
            action.Group = blockXml.GetString(Xml.Group);
            action.Roles = blockXml.GetString(Xml.Roles);
            
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            GroupAppPermissionSet action = block as GroupAppPermissionSet;
            // Writes the same four names that createFromXml reads, which keeps the two methods
            // symmetric.
            blockXml.SetValue(Xml.PartitionIdInput, action.PartitionIdInput);
            blockXml.SetValue(Xml.App, action.App);
            blockXml.SetValue(Xml.Group, action.Group);
            blockXml.SetValue(Xml.Roles, action.Roles);
           
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GroupAppPermissionSet();
        }
    }
}
