/*
 * Holds one entry of an entity's history: the action and its details, when and by which domain
 * user it was created, the instance numbers, and a list of per-attribute details. Every member is
 * a plain field behind a get/set property with no checks.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
    public class EntityHistoryEntry
    {
        private String _action;
        private String _actionDetails;
        private DateTime _createdDateTime;
        private Int64 _createdDomainUserId;
        private String _createdDomainUserLabel;
        /// <summary>
        /// No constructor creates this list, so Details is null until a caller assigns one, and
        /// code reading it must check for null.
        /// </summary>
        private List<EntityHistoryEntryDetail> _details;
        private Int64 _instance;
        private Int64 _instanceId;

        public String Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public String ActionDetails
        {
            get { return _actionDetails; }
            set { _actionDetails = value; }
        }

        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
            set { _createdDateTime = value; }
        }

        public Int64 CreatedDomainUserId
        {
            get { return _createdDomainUserId; }
            set { _createdDomainUserId = value; }
        }

        public String CreatedDomainUserLabel
        {
            get { return _createdDomainUserLabel; }
            set { _createdDomainUserLabel = value; }
        }

        public List<EntityHistoryEntryDetail> Details
        {
            get { return _details; }
            set { _details = value; }
        }

        public Int64 Instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        public Int64 InstanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
    }
}
