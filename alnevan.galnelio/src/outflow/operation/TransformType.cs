/*
 * Transform kinds; Default is 0, which is distinct from Delete 1 and Custom 2.
 */
namespace alnevan.galnelio.outflow.operation
{
    public enum TransformType
    {
        Default = 0,
        Delete = 1,
        Custom = 2
    }
}
