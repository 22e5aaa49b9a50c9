/*
 * Groups notification recipients for one target entity: an entity key, the target entity id, an
 * entity definition name and a list of NotificationConfigurationItem entries. The default
 * constructor creates a fresh EntityKey and an empty item list. In the copy constructor, copyKeys
 * decides whether keys carry over: when true, the source key and each item's key are copied; when
 * false, the configuration and every item receive new EntityKey instances.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// A configuration object that describes JournalIds and Recipients
    /// </summary>
    public class NotificationConfiguration
    {
        private EntityKey _key;
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private long _targetEntityId;
        public long TargetEntityId
        {
            get { return _targetEntityId; }
            set { _targetEntityId = value; }
        }

        private string _entityDefName;
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        private List<NotificationConfigurationItem> _notificationItems;
        public List<NotificationConfigurationItem> NotificationItems
        {
            get { return _notificationItems; }
            set { _notificationItems = value; }
        }

        public NotificationConfiguration()
        {
            Key = new EntityKey();
            NotificationItems = new List<NotificationConfigurationItem>();
        }

        public NotificationConfiguration(NotificationConfiguration notificationConfiguration, bool copyKeys)
        {
            TargetEntityId = notificationConfiguration.TargetEntityId;
            EntityDefName = notificationConfiguration.EntityDefName;
            // A null source key also yields a new EntityKey, even when copyKeys is true, so Key is
            // never null after copying.
            Key = copyKeys && notificationConfiguration.Key != null ? new EntityKey(notificationConfiguration.Key) : new EntityKey();
            NotificationItems = new List<NotificationConfigurationItem>();
            // A null item list in the source leaves the copy with an empty list instead of
            // throwing.
            if (notificationConfiguration.NotificationItems != null)
            {
                foreach (NotificationConfigurationItem notificationConfigurationItem in notificationConfiguration.NotificationItems)
                {
                    // Each item receives the same copyKeys flag, so item keys follow the same rule
                    // as the configuration's own key.
                    NotificationItems.Add(new NotificationConfigurationItem(notificationConfigurationItem, copyKeys));
                }
            }
        }
    }
}
