/*
 * Default is 0, the value an unset field of this enum holds; ReissueTask is 1.
 */
namespace alnevan.galnelio.workflow
{
    public enum StepTransitionActivityType
    {
        Default = 0,
        ReissueTask = 1
    }
}
