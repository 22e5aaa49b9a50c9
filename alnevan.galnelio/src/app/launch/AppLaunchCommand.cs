namespace alnevan.galnelio.app.launch
{
    /// <summary>
    /// Commands of the app launch service.
    /// </summary>
    public enum AppLaunchCommand
    {
        GetLaunchInfo,
    }
}
