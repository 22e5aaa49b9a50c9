using System;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Used to distinguish between Workflow definitions used for mobile documents and other workflows.
    /// </summary>
    [Flags]
    public enum WorkflowKind
    {
        /// <summary>
        /// These are flags, so App | Document = 3 marks both kinds. Default is 0, with no bit set.
        /// </summary>
        Default = 0,
        App = 1,
        Document = 2
    }
}
