namespace alnevan.galnelio.app
{
    /// <summary>
    /// Command an app operation performs; Unknown when none is given.
    /// </summary>
    public enum AppOperationCommand
    {
        Unknown,
    }
}
