/*
 * Bit flags for what triggers a calculated value. They combine with bitwise OR, and Default (0)
 * means no flag is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entity.data.calculated
{
    [Flags()]
    public enum CalculatedTriggerType
    {
        Default = 0,
        Attribute = 1,
        ChildAttribute = 2,
        ChildPartitionAdded = 4,
        ChildPartitionRemoved = 8,
        ChildPartitionUpdated = 16
    }
}
