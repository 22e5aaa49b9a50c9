/*
 * Lists processing sources, numbered in order: Default is 0, Target is 1 and Processor is 2.
 */
namespace alnevan.galnelio.ui.action
{
    public enum ProcessSourceType
    {
        Default,
        Target,
        Processor
    }
}
