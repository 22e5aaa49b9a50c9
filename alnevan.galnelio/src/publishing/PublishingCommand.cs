/*
 * Publishing commands; None is 0 and so is the default.
 */
namespace alnevan.galnelio.publishing
{
    public enum PublishingCommand
    {
        None = 0,
        Publish = 1
    }
}
