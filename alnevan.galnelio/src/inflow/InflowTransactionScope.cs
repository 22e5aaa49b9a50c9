/*
 * Inflow transaction scopes; Default is 0, which is distinct from Global and Operation.
 */
namespace alnevan.galnelio.inflow
{
    public enum InflowTransactionScope
    {
        Default     = 0,
        Global      = 1,
        Operation   = 2
    }
}
