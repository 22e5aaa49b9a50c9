/*
 * Reference to one member of a group: the member's type, its id and the key of the group it
 * belongs to.
 */
using System;

using alnevan.galnelio;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group
{
    public class GroupMember
    {
        private EntityKey _groupKey;
        private Int64 _id;
        private GroupMemberType _type;

        public EntityKey GroupKey
        {
            get { return _groupKey; }
            set { _groupKey = value; }
        }

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public GroupMemberType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        //-------
        // constructor
        //-------

        public GroupMember(GroupMemberType type, Int64 id)
        {
            // Without a given group key, the member gets an empty EntityKey rather than null, so
            // GroupKey.Id can be read without a null check.
            this.GroupKey = new EntityKey();
            this.Id = id;
            this.Type = type;
        }

        public GroupMember(GroupMemberType type, Int64 id, EntityKey groupKey)
        {
            this.GroupKey = groupKey;
            this.Id = id;
            this.Type = type;
        }

    }
}
