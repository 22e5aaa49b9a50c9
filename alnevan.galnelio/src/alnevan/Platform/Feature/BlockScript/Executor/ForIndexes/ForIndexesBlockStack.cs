/*
 * Runs a list of child block executors as a counted loop, one step per Next call, using a small
 * state machine. Initialize reads the start index. Evaluate compares the current index with the
 * end index and either opens a pass or terminates. Run hands each step to the base stack until
 * every child has run, then adds the increment and goes back to Evaluate. At the start of each
 * pass the current index is written to an optional output slot.
 */
using System.Collections.Generic;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.runtime;
using alnevan.galnelio.blockscript.runtime.executor;
using alnevan.galnelio.blockscript.runtime.slot;

namespace alnevan.Platform.Feature.BlockScript.Executor.ForIndexes
{
    public class ForIndexesBlockStack<T> : BlockStack<T> where T : class
    {
        private alnevan.galnelio.blockscript.blocks.ForIndexes _forIndexes;
        private ForIndexesExecutionState _executeState;
        private long _currentIndex;
        private long _indexIncrement;

        public ForIndexesBlockStack(alnevan.galnelio.blockscript.blocks.ForIndexes forIndexes, List<BlockExecutor<T>> blockExecutors)
            : base (blockExecutors)
        {
            _forIndexes = forIndexes;
            _executeState = ForIndexesExecutionState.Initialize;
            // A zero or negative increment falls back to 1, so the index grows on every pass and
            // the loop cannot stay on one value.
            _indexIncrement = _forIndexes.IndexIncrement > 0 ? _forIndexes.IndexIncrement : 1;
        }

        public override ExecutionState Next(BlockExecutionContext<T> blockExecutionContext)
        {
            switch (_executeState)
            {
                case ForIndexesExecutionState.Initialize:
                    // The start index is read only here, once for this stack instance, so later
                    // changes to its slot do not move the loop.
                    _currentIndex = getSetIndex(_forIndexes.StartIndexInput, _forIndexes.StartIndex, blockExecutionContext);
                    _executeState = ForIndexesExecutionState.Evaluate;
                    break;
                case ForIndexesExecutionState.Evaluate:
                    // Example: start 2, end 6 and increment 2 give passes at 2, 4 and 6; then 8 is
                    // above 6 and the state becomes Terminate. A start above the end runs no pass
                    // at all.
                    if (evaluate(blockExecutionContext))
                    {
                        _blockIndex = 0;
                        // The children read the index of this pass from the output slot.
                        if (!string.IsNullOrEmpty(_forIndexes.OutputCurrentIndex))
                            blockExecutionContext.Scope.Slots[_forIndexes.OutputCurrentIndex] = new LongSlot { Value = _currentIndex };
                        _executeState = ForIndexesExecutionState.Run;
                    }
                    else
                    {
                        _executeState = ForIndexesExecutionState.Terminate;
                    }
                    break;
                case ForIndexesExecutionState.Run:
                    ExecutionState result = base.Next(blockExecutionContext);
                    // Only when _blockIndex reaches the executor count is the pass finished; then
                    // the index advances and the next Next call re-checks the bound.
                    if (_blockIndex == _blockExecutors.Count)
                    {
                        _executeState = ForIndexesExecutionState.Evaluate;
                        _currentIndex += _indexIncrement;
                    }
                    return result;

                default:
                    throw new RuntimeException("Invalid ForIndexes Execution State");
            }

            // Initialize and Evaluate do no child work and report Synchronous, while the Run state
            // returns whatever the base step returned.
            return ExecutionState.Synchronous;
        }

        private long getSetIndex(string input, long defaultValue, BlockExecutionContext<T> blockExecutionContext)
        {
            if (string.IsNullOrEmpty(input))
                return defaultValue;

            // A named input must exist and hold a LongSlot; any other slot type throws rather than
            // being converted. A null or empty name uses the fixed value from the block instead.
            if (!blockExecutionContext.Scope.IsSlot(input) || !(blockExecutionContext.Scope.Slots[input] is LongSlot))
                throw new RuntimeException("Missing or invalid slot type");

            return blockExecutionContext.Scope.GetSlot<LongSlot>(input).Value;
        }

        private bool evaluate(BlockExecutionContext<T> blockExecutionContext)
        {
            // The end index is re-read on every check, so children that change the end slot during
            // a pass change how many passes remain.
            long endIndex = getSetIndex(_forIndexes.EndIndexInput, _forIndexes.EndIndex, blockExecutionContext);
            return _currentIndex <= endIndex;
        }

        public override bool HasExecutor()
        {
            // Terminate is never left once entered, so after the loop ends this stack reports no
            // further executor.
            return _executeState != ForIndexesExecutionState.Terminate;
        }
    }
}
