using System.Collections.Generic;

namespace alnevan.galnelio.blockscript.runtime.executor
{
    /// <summary>
    /// A list of block executors run one per Next call, in order.
    /// </summary>
    public abstract class BlockStack<T> where T : class
    {
        protected int _blockIndex;
        protected List<BlockExecutor<T>> _blockExecutors;

        protected BlockStack(List<BlockExecutor<T>> blockExecutors)
        {
            _blockExecutors = blockExecutors;
            _blockIndex = 0;
        }

        /// <summary>
        /// Runs the executor at the current index and moves past it. Past the last executor
        /// nothing runs.
        /// </summary>
        public virtual ExecutionState Next(BlockExecutionContext<T> blockExecutionContext)
        {
            if (_blockIndex >= _blockExecutors.Count)
            {
                return ExecutionState.Synchronous;
            }
            ExecutionState result = _blockExecutors[_blockIndex].Execute(blockExecutionContext);
            _blockIndex++;
            return result;
        }

        public virtual bool HasExecutor()
        {
            return _blockIndex < _blockExecutors.Count;
        }
    }
}
