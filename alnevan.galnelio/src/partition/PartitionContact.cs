/*
 * Holds the link between a domain contact and a partition, with the contact's role, status and
 * collaboration option kept as free strings; it has no behaviour, and any value may be set.
 */
namespace alnevan.galnelio.partition
{
    public class PartitionContact
    {
        private string _collaborationOption;
        /// <summary>
        /// Zero until assigned; nothing here checks that the id refers to an existing contact.
        /// </summary>
        private long _domainContactId;
        private long _partitionId;
        private string _role;
        private string _status;

        public string CollaborationOption
        {
            get { return _collaborationOption; }
            set { _collaborationOption = value; }
        }

        public long DomainContactId
        {
            get { return _domainContactId; }
            set { _domainContactId = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
