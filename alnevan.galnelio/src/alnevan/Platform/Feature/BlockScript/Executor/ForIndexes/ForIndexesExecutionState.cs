namespace alnevan.Platform.Feature.BlockScript.Executor.ForIndexes
{
    /// <summary>
    /// The steps of a ForIndexes loop, in the order ForIndexesBlockStack moves through them.
    /// </summary>
    public enum ForIndexesExecutionState
    {
        Initialize,
        Evaluate,
        Run,
        Terminate
    }
}
