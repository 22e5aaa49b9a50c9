namespace alnevan.galnelio.app
{
    /// <summary>
    /// Commands of the app service.
    /// </summary>
    public enum AppCommand
    {
        /// <summary>
        /// AppController pairs each member with PlatformFeature.App, and each member is sent by
        /// exactly one of its methods.
        /// </summary>
        GetDomainAppsInfo,
        GetDomainApps,
        GetAppGroupInfo,
        GetAppInfo,
        GetApplicationEntityDefs,
        GetEnabledApps,
        GetConfigurableApps,
        GetShareableApps,
        GetRecentAppGroups,
        GetReportableApps,
        SaveRecentAppGroups,
        SetPartitionAppVisibility,
        SetPartitionAppListVisibility,
        InstallApps,
        UpgradeApp,
        GetCompiledScripts,
        Open,
        RunScenario,
    }
}
