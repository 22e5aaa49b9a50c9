/*
 * Ways a target attribute gets its value: Default is 0, and the explicit values run from 1 to 7.
 */
namespace alnevan.galnelio.inflow.operation
{
    public enum TargetAttributeResolvementType
    {
        Default = 0,
        CopyValue = 1,
        CopyValueOnCreateOnly = 2,
        DataSource = 3,
        Script = 4,
        References = 5,
        Files = 6,
        Source = 7
    }
}
