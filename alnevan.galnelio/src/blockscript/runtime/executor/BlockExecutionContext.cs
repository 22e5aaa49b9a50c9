namespace alnevan.galnelio.blockscript.runtime.executor
{
    /// <summary>
    /// The state a block script runs with: the named slots of its scope.
    /// </summary>
    public class BlockExecutionContext<T> where T : class
    {
        public BlockExecutionContext()
        {
            Scope = new BlockScope();
        }

        public BlockScope Scope { get; private set; }
    }
}
