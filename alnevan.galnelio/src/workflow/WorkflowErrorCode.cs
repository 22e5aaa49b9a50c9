/*
 * Holds one fixed error code, 13000, as a compile-time constant.
 */
namespace alnevan.galnelio.workflow
{
    public static class WorkflowErrorCode
    {
        public const int WorkflowErrorGeneral = 13000;
    }
}
