/*
 * Messaging commands; Send is 0 and so is the default.
 */
namespace alnevan.galnelio.messaging
{
    public enum MessageCommand
    {
        Send = 0,
        PerformNoEmailCheck = 1,
        ExpandGroup = 2
    }
}
