/*
 * Reads and writes a single GroupMember as XML, with the type and id on the member element and the
 * group key as a nested GroupKey element handled by EntityKeyLoader.
 */
using System;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    public class GroupMemberLoader
    {
        public GroupMember CreateFromXml(XElement groupMemberXml)
        {
            // The type is parsed by enum name with GroupMemberType.Unknown passed as the fallback,
            // and CreateXml writes the enum name, so the two round-trip.
            GroupMemberType type = EnumHelper<GroupMemberType>.Parse(groupMemberXml.GetString("Type"),
                GroupMemberType.Unknown);
            Int64 id = groupMemberXml.GetLong("Id");
            GroupMember groupMember = new GroupMember(type, id);

            XElement groupKeyXml = groupMemberXml.Element("GroupKey");
            // Without a GroupKey element, the member keeps the empty key set by its constructor.
            if (groupKeyXml != null)
            {
                groupMember.GroupKey = new EntityKeyLoader().CreateFromXml(groupKeyXml);
            }

            return groupMember;
        }

        public XElement CreateXml(GroupMember groupMember)
        {
            XElement groupMemberXml = new XElement("GroupMember");

            groupMemberXml.Add(new EntityKeyLoader().CreateXml(groupMember.GroupKey, "GroupKey"));
            groupMemberXml.SetAttributeValue("Id", groupMember.Id);
            groupMemberXml.SetAttributeValue("Type", groupMember.Type);

            return groupMemberXml;
        }
    }
}
