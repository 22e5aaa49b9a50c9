/*
 * Attribute data types held in a byte; they run from Boolean 1 to String 7, so 0 names no member.
 */
namespace alnevan.galnelio.hub.entity
{
    public enum AttributeType : byte
    {
        Boolean = 1,
        
        DateTime,
        
        Decimal,
        
        Entity,
        
        Guid,
        
        Integer,
        
        String
    }
}
