namespace alnevan.galnelio.entity.data.entitylock
{
    /// <summary>
    /// The kind of state that records a lock on an entity; its states are EntityLockStateEnum.
    /// </summary>
    public class EntityLock
    {
    }
}
