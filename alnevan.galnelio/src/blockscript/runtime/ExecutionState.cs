/*
 * Synchronous is 0, so it is the default state; Asynchronous is 1.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    public enum ExecutionState {
        Synchronous,
        Asynchronous,
    }
}
