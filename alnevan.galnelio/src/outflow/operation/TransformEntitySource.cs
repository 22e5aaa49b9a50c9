/*
 * Sources for a transform entity; Default is 0, which is distinct from Target and Named.
 */
namespace alnevan.galnelio.outflow.operation
{
    public enum TransformEntitySource
    {
        Default = 0,
        Target =  1,
        Named = 2
    }
}
