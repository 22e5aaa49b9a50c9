/*
 * Inflow partition resolution; ByPath is 3 here but 2 in the outflow enum of the same name.
 */
namespace alnevan.galnelio.inflow
{
    public enum ResolvePartitionType
    {
        Default     = 0,
        ById        = 1,
        ByEntityId  = 2,
        ByPath      = 3,
    }
}
