namespace alnevan.galnelio.app
{
    /// <summary>
    /// How the apps of a group are displayed.
    /// </summary>
    public enum SubAppDisplay
    {
        Default,
    }
}
