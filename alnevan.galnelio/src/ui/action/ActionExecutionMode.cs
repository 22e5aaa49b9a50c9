/*
 * Marks execution modes as flags: Default is 0, Chained is 1 and Parallel is 2, so Chained and
 * Parallel can be combined bitwise.
 */
using System;

namespace alnevan.galnelio.ui.action
{
    [Flags]
    public enum ActionExecutionMode
    {
        Default,
        Chained,
        Parallel
    }
}
