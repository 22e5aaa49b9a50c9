/*
 * Holds one notification recipient: an operation option, an entity key, contact details (key,
 * name, email), group details (partition id, name, label, domain key) and a member type. The
 * default constructor creates only a fresh EntityKey, so every string starts null. The copy
 * constructor copies each value field, then sets the key. NotificationConfiguration's copy
 * constructor calls it once per item and passes its own copyKeys flag.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Notification configuration setting
    /// </summary>
    public class NotificationConfigurationItem
    {
        private NotificationOperationType _notificationOption;
        public NotificationOperationType NotificationOption
        {
            get { return _notificationOption; }
            set { _notificationOption = value; }
        }

        private EntityKey _key;
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _contactKey;
        public string ContactKey
        {
            get { return _contactKey; }
            set { _contactKey = value; }
        }

        private string _contactName;
        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        private string _contactEmail;
        public string ContactEmail
        {
            get { return _contactEmail; }
            set { _contactEmail = value; }
        }

        private string _groupPartitionId;
        public string GroupPartitionId
        {
            get { return _groupPartitionId; }
            set { _groupPartitionId = value; }
        }

        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        private string _groupLabel;
        public string GroupLabel
        {
            get { return _groupLabel; }
            set { _groupLabel = value; }
        }

        private string _groupDomainKey;
        public string GroupDomainKey
        {
            get { return _groupDomainKey; }
            set { _groupDomainKey = value; }
        }

        private NotificationMemberType _memeberType;
        public NotificationMemberType MemeberType
        {
            get { return _memeberType; }
            set { _memeberType = value; }
        }

        public NotificationConfigurationItem()
        {
            Key = new EntityKey();
        }

        public NotificationConfigurationItem(NotificationConfigurationItem notificationConfigurationItem, bool copyKeys)
        {
            // The contact and group values are copied together whatever MemeberType holds; the
            // constructor does not check which set is filled.
            NotificationOption = notificationConfigurationItem.NotificationOption;
            ContactKey = notificationConfigurationItem.ContactKey;
            ContactName = notificationConfigurationItem.ContactName;
            ContactEmail = notificationConfigurationItem.ContactEmail;
            GroupPartitionId = notificationConfigurationItem.GroupPartitionId;
            GroupName = notificationConfigurationItem.GroupName;
            GroupLabel = notificationConfigurationItem.GroupLabel;
            GroupDomainKey = notificationConfigurationItem.GroupDomainKey;
            MemeberType = notificationConfigurationItem.MemeberType;
            // The key is set last. When copyKeys is true and the source key is non-null, it
            // becomes a new EntityKey built from the source key. Otherwise it is a fresh
            // EntityKey. Either way, the copy never holds the same key instance as the source. For
            // example, copying with false gives an item with identical contact and group values
            // but a newly created key.
            Key = copyKeys && notificationConfigurationItem.Key != null ? new EntityKey(notificationConfigurationItem.Key) : new EntityKey();
        }
    }
}
