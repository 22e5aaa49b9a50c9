/*
 * Single command Send, which is zero and therefore also the unset value.
 */
namespace alnevan.galnelio.communications
{
    public enum CommunicationsCommand
    {
        Send
    }
}
