/*
 * How permissions combine; Unknown is 0, which is distinct from And 1 and Or 2.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionOperator
    {
        Unknown = 0,
        And = 1,        
        Or = 2
    }
}
