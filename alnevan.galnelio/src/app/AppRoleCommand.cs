namespace alnevan.galnelio.app
{
    /// <summary>
    /// Command an app role performs; Unknown when none is given.
    /// </summary>
    public enum AppRoleCommand
    {
        Unknown,
    }
}
