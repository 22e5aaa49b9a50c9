/*
 * Permission operations as flags. Each member is a distinct single bit, so they combine with |;
 * for example, Read | Update is 0x60. Unknown is 1, so 0 names no member.
 */
using System;

namespace alnevan.galnelio.permission
{
    [Flags]
    public enum PermissionOperation
    {
        Unknown = 0x0000_0001,
        Create = 0x0000_0002,
        Delete = 0x0000_0004,
        LockUnlock = 0x0000_0008,
        LockUnlockAll = 0x0000_0010,
        Read = 0x0000_0020,
        Update = 0x0000_0040,
        Markup = 0x0000_0080,
        Send = 0x0000_0100,
        Download = 0x0000_0400,
        CreateReport = 0x0000_0800,
        Remove = 0x0000_1000
        
    }
}
