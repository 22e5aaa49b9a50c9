/*
 * Pairs a group's key with the contacts that belong to the group, as filled and written by
 * GroupMemberSetLoader.
 */
using System.Collections.Generic;

using alnevan.galnelio.contact;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

using alnevan.galnelio.utility;

namespace alnevan.galnelio.group
{
    public class GroupMemberSet
    {
        private EntityKey _groupKey;
        private List<Contact> _groupMembers;

        public EntityKey GroupKey
        {
            get { return _groupKey; }
            set { _groupKey = value; }
        }

        public List<Contact> GroupMembers
        {
            get { return _groupMembers; }
            set { _groupMembers = value; }
        }


        //-------
        // constructor
        //-------
        public GroupMemberSet()
        {
            // Members start as an empty list so the loader can add contacts directly. GroupKey
            // stays null until it is assigned, and GroupMemberSetLoader.CreateXml reads
            // GroupKey.Id.
            GroupMembers = new List<Contact>();
        }

    }
}
