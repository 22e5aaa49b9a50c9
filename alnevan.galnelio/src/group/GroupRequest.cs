/*
 * Options for fetching groups: which group to fetch, by key, name and app name, and which related
 * data to include, such as apps, app roles, member counts and permissions.
 */
using System;

using alnevan.galnelio;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.group
{
    public class GroupRequest
    {
        //----------
        // constructor
        //----------
        public GroupRequest()
        {
            // Culturize is the only flag that starts true, and every other flag starts false. Key
            // starts as an empty EntityKey rather than null.
            Culturize = true;
            Key = new EntityKey();
        }

        //----------
        // Beging Public Property
        //----------
        public string AppName
        {
            get;
            set;
        }

        public Boolean Culturize
        {
            get;
            set;
        }

        public Boolean HideSystemObjects
        {
            get;
            set;
        }

        public Boolean IncludeAppRoleDependencies
        {
            get;
            set;
        }

        public Boolean IncludeAppRoles
        {
            get;
            set;
        }

        public Boolean IncludeDomainApps
        {
            get;
            set;
        }

        public Boolean IncludeDomainReferenceApps
        {
            get;
            set;
        }

        public Boolean IncludeHasPermissions
        {
            get;
            set;
        }

        public Boolean IncludeMemberCount
        {
            get;
            set;
        }

        public EntityKey Key
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }
    }
}
