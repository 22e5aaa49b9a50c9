/*
 * Contact, not Default, is zero, so unset values read Contact.
 */
namespace alnevan.galnelio.configuration
{
    public enum NotificationMemberType
    {
        Contact,
        Group,
        Default
    }
}
