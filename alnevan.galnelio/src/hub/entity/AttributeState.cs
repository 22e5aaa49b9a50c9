/*
 * Per-attribute change states held in one byte; Unchanged is 0 and so is the default.
 */
namespace alnevan.galnelio.hub.entity
{
    public enum AttributeState : byte
    {
        Unchanged,
        
        Modified,

        Defaulted
    }
}
