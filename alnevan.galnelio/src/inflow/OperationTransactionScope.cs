/*
 * Transaction scope per operation or per item, with Default 0.
 */
namespace alnevan.galnelio.inflow
{
    public enum OperationTransactionScope
    {
        Default     = 0,
        
        Operation   = 1,

        Item        = 2
    }
}
