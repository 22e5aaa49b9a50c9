/*
 * Item states held in a byte, with implicit values from Default 0 to Removed 3.
 */
namespace alnevan.galnelio.hub.entity
{
    public enum EntityAttributeDataItemState : byte
    {
        Default,
        Added,
        Existing,
        Removed
    }
}
