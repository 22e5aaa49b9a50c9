/*
 * Read-only cost unit setting: its Definition and Entity, its status id and name, and its active,
 * counted and editable flags.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.cost
{
    public interface ICostUnitSetting
    {
        ICostUnitDefinition Definition { get; }
        Entity Entity { get; }
        bool IsActive { get; }
        bool IsCounted { get; }
        bool IsEditable { get; }
        long StatusId { get; }
        string StatusName { get; }
    }
}
