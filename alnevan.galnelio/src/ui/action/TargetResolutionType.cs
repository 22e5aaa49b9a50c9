/*
 * Lists resolution flags starting at Default = 1, so a zero value matches no named member.
 */
using System;

namespace alnevan.galnelio.ui.action
{
    [Flags]
    public enum TargetResolutionType
    {
        Default = 1,
        Multiple = 2,
        First = 4,
        Self = 8,
        Children = 16,
        Descendants = 32
    }
}
