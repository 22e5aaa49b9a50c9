/*
 * Each flag is a power of two starting at 1, so Update | Create is 6 and each operation can be
 * tested on its own.
 */
using System;

namespace alnevan.galnelio.configuration
{
    [Flags]
    public enum NotificationOperationType
    {
        None = 1,
        Update = 2,
        Create = 4,
        Delete = 8,
        LockFile = 16,
        AddFile = 32,
        EditFile = 64,
        DeleteFile = 128,
        UnlockFile = 256
    }
}
