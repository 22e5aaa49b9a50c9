/*
 * Flag values for dependency handling; Default is an alias of ChainUpdate, so both are 1.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    [Flags]
    public enum DependencyFlags
    {
        Default = ChainUpdate,

        ChainUpdate = 1,

        ChainRemoval = 2
    }
}
