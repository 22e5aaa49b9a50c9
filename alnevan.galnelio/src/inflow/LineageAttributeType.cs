/*
 * Lineage direction between parent and child, with Default 0 as a value of its own.
 */
namespace alnevan.galnelio.inflow
{
    public enum LineageAttributeType
    {
        Default = 0,
        ChildToParent = 1,
        ParentToChild = 2,
    }
}
