/*
 * Holds log action names as string constants; Form is the only one defined.
 */
namespace alnevan.galnelio.hub.definition.logaction
{
    public static class LogActions
    {
        public const string Form = "Form";
    }
}
