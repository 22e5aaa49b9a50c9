/*
 * Describes a notification message for one operation option: subject and body text plus an
 * EntityKey. The default constructor creates a fresh key and leaves subject and body null. The
 * copy constructor copies the option, subject and body, and carries the key over only when
 * copyKeys is true and the source key is non-null.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Settings that describe a notification message
    /// </summary>
    public class NotificationMessageConfiguration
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

        private string _subject;
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private string _body;
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public NotificationMessageConfiguration()
        {
            Key = new EntityKey();
        }

        public NotificationMessageConfiguration(NotificationMessageConfiguration notificationMessageConfiguration, bool copyKeys)
        {
            NotificationOption = notificationMessageConfiguration.NotificationOption;
            Subject = notificationMessageConfiguration.Subject;
            Body = notificationMessageConfiguration.Body;
            // Both branches yield a new EntityKey instance, so the copy and the source never share
            // one key object; a null source key gives a fresh key instead of throwing.
            Key = copyKeys && notificationMessageConfiguration.Key != null ? new EntityKey(notificationMessageConfiguration.Key) : new EntityKey();
        }
    }
}
