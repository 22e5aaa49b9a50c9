/*
 * Loads and saves NotificationMessage as XML under the name "Notification" for single and list
 * forms, using only the inherited caption and detail mapping.
 */
using alnevan.galnelio.loader;

using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
    public class NotificationMessageLoader : MessageBaseLoader<NotificationMessage>
    {
        public NotificationMessageLoader()
            : base("Notification", "Notification")
        {

        }

        //No special notifiation values...
    }
}
