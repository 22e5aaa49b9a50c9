namespace alnevan.galnelio.app
{
    /// <summary>
    /// Kind of item an install delivery installs.
    /// </summary>
    public enum InstallType
    {
        App,
    }
}
