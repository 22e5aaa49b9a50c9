/*
 * Participant kinds for a message, numbered from LocalContact 0 to Partition 4.
 */
namespace alnevan.galnelio.messaging
{
    public enum MessageParticipantType
    {
        LocalContact            = 0,
        CommunityContact        = 1,
        EmailAddress            = 2,
        Group                   = 3,
        Partition               = 4
    }
}
