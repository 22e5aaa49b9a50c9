/*
 * Three mapping enums in which Default is 0, so an unset field or default(T) reads as Default.
 */
namespace alnevan.galnelio.hub.definition.mapping
{
    public enum MappingFromType
    {
        Default = 0,
        Source = 1,
        Query = 2
    }
    
    public enum MappingType
    {
        Default = 0,
        Concatenate = 1,
        ConcatenateDistinct = 2
    }
    
    public enum MappingValueType
    {
        Default = 0,
        Transport = 1
    }
}
