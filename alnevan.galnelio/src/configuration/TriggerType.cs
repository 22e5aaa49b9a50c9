/*
 * Flags in which New | Existing is 3 and Default, at zero, sets neither.
 */
using System;

namespace alnevan.galnelio.configuration
{
    [Flags]
    public enum TriggerType
    {
        Default = 0,
        New = 1,
        Existing = 2
    }
}
