/*
 * Default is 0, the value of default(WorkflowParticipantMode); First and All are 1 and 2.
 */
namespace alnevan.galnelio.workflow
{
    public enum WorkflowParticipantMode
    {
        Default = 0,
        First = 1,
        All = 2

    }
}
