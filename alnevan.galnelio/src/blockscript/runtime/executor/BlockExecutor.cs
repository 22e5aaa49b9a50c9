namespace alnevan.galnelio.blockscript.runtime.executor
{
    /// <summary>
    /// Runs one block against an execution context.
    /// </summary>
    public abstract class BlockExecutor<T> where T : class
    {
        public abstract ExecutionState Execute(BlockExecutionContext<T> blockExecutionContext);
    }
}
