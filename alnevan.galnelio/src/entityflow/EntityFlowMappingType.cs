/*
 * Declares a mapping type enum whose only member is Default.
 */
namespace alnevan.galnelio.entityflow
{
    public enum EntityFlowMappingType
    {
        Default
    }
}
