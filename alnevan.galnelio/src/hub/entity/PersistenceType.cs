/*
 * Persistence actions with implicit values Add 0, Update 1 and Remove 2.
 */
namespace alnevan.galnelio.hub.entity
{
    public enum PersistenceType
    {
        Add,
        
        Update,

        Remove
    }
}
