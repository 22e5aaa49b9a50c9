/*
 * Notification commands, with ConfigureNotification as the zero default.
 */
namespace alnevan.galnelio.configuration
{
    public enum NotificationCommand
    {
        ConfigureNotification,
        Get,
        Save,
        Remove
    }
}
