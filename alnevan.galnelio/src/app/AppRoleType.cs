namespace alnevan.galnelio.app
{
    /// <summary>
    /// Kind of an app role.
    /// </summary>
    public enum AppRoleType
    {
        Unknown,
        Application,
    }
}
