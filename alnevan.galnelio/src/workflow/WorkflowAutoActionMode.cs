/*
 * The numbers 0 to 2 are explicit, so reordering members does not change their values.
 */
namespace alnevan.galnelio.workflow
{
    public enum WorkflowAutoActionMode
    {
        Default = 0,
        FirstParticipant = 1,
        AllParticipants = 2
    }
}
