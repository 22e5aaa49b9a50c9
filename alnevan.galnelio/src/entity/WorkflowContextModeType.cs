/*
 * Three context modes, with Default at zero, so an unset field reads Default.
 */
namespace alnevan.galnelio.entity
{
    public enum WorkflowContextModeType
    {
        Default,
        None,
        Include
    }
}
