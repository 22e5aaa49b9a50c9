/*
 * Converts a GroupMemberSet to and from a GroupMembers XML element: the group key as Id and
 * PartitionId values, followed by one Contact element per member. Reading and writing contacts is
 * delegated to ContactLoader, which receives this loader's session when reading and null when
 * writing.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using alnevan.galnelio.contact;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group.loader
{
    public class GroupMemberSetLoader
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then passed as null to
        /// ContactLoader.
        /// </summary>
        protected SessionInstance _session;

        //---------
        // constructor
        //---------

        public GroupMemberSetLoader()
        {
        }

        public GroupMemberSetLoader(SessionInstance session)
        {
            this._session = session;
        }

        public GroupMemberSet CreateFromXml(XElement groupMembersXml)
        {
            GroupMemberSet groupMemberSet = new GroupMemberSet
            {
                GroupKey = new EntityKey
                {
                    Id = groupMembersXml.GetLong("Id"),
                    PartitionId = groupMembersXml.GetLong("PartitionId")
                }
            };

            // Only direct children named Contact are read, in document order, so members keep
            // their XML order.
            IEnumerable<XElement> contactsXml = groupMembersXml.Elements("Contact");

            ContactLoader contactLoader = new ContactLoader(_session);
            foreach (XElement contactXml in contactsXml)
            {
                Contact contact = contactLoader.CreateFromXml(contactXml);
                groupMemberSet.GroupMembers.Add(contact);
            }

            return groupMemberSet;
        }

        public XElement CreateXml(GroupMemberSet groupMemberSet)
        {
            XElement groupMembersXml = new XElement("GroupMembers");

            // GroupKey must be set, because its Id and PartitionId are read directly.
            groupMembersXml.SetValue("Id", groupMemberSet.GroupKey.Id);
            groupMembersXml.SetValue("PartitionId", groupMemberSet.GroupKey.PartitionId);

            // Writing passes a null session even when this loader holds one.
            ContactLoader contactLoader = new ContactLoader(null);
            foreach (Contact contact in groupMemberSet.GroupMembers)
            {
                groupMembersXml.Add(contactLoader.CreateXml(contact));
            }

            return groupMembersXml;
        }
    }
}
