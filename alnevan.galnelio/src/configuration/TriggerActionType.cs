/*
 * Flag bits 1 to 16 with Default as zero; for example, Save | Copy gives 9.
 */
using System;

namespace alnevan.galnelio.configuration
{
    [Flags]
    public enum TriggerActionType
    {
        Default = 0,
        Save = 1,
        Import = 2,
        Process = 4,
        Copy = 8,
        Inflow = 16
    }
}
