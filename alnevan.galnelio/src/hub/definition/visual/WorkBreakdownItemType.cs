/*
 * Work breakdown item kinds; Any is 0, so an unset value means Any.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public enum WorkBreakdownItemType
    {
        Any = 0,
        Activity = 1,
        Summary = 2,
        Contract = 3,
        Account = 4
    }
}
