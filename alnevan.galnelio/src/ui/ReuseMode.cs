/*
 * Lists reuse flags. Default is zero, and each other member is a single bit, so members can be
 * combined.
 */
using System;

namespace alnevan.galnelio.ui
{
    [Flags]
    public enum ReuseMode
    {
        Default = 0,
        Always = 1,
        Never = 2,
        Conditional = 4,
        ParameterMatch = 8
    }
}
