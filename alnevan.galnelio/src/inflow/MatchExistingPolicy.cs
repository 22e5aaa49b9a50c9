/*
 * Match policies; Default is 0, which is distinct from RequiredError 1 and RequiredIgnore 2.
 */
namespace alnevan.galnelio.inflow
{
    public enum MatchExistingPolicy
    {
        Default         = 0,
        RequiredError   = 1,
        RequiredIgnore  = 2,
    }
}
