/*
 * Two lock states; an unset value reads Unlocked, the zero member.
 */
namespace alnevan.galnelio.entity.data.entitylock
{
    public enum EntityLockStateEnum
    {
        Unlocked,
        Locked
    };
}
