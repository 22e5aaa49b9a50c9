namespace alnevan.galnelio.app
{
    /// <summary>
    /// How permissions on an app are granted.
    /// </summary>
    public enum AppPermissionMode
    {
        GrantByDefault,
    }
}
