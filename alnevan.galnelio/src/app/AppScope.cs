namespace alnevan.galnelio.app
{
    /// <summary>
    /// Scope an app or app group is installed for. A missing or unknown value reads as Default.
    /// </summary>
    public enum AppScope
    {
        Default,
    }
}
