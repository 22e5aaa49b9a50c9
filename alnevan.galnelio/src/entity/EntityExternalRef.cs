/*
 * Pairs an application id with an entity id as two strings; the copy constructor copies both, and
 * neither is checked for null or empty.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityExternalRef
    {
        private String _appId;
        private String _id;

        public String AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }

        public String Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public EntityExternalRef()
        {
        }

        public EntityExternalRef(EntityExternalRef entityExternalRef)
        {
            this.AppId = entityExternalRef.AppId;
            this.Id = entityExternalRef.Id;
        }
    }
}
