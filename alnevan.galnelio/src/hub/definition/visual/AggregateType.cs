/*
 * Aggregate kinds stored in one byte, with implicit values from None 0 to Sum 4.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public enum AggregateType : byte
    {
        None,
        
        Average,
        
        Min,
        
        Max,
        
        Sum
    }
}
