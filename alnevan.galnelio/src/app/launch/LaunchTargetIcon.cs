/*
 * Lists the icons a launch target can show, as a plain int-backed enum. Default comes first, so it
 * is 0 and is what an unset field holds; adding a member anywhere but the end renumbers those
 * after it.
 */
namespace alnevan.galnelio.app.launch {
    public enum LaunchTargetIcon {
        Default,
        Catalogs,
        Communications,
        Community,
        CompanyProfile,
        Configuration,
        Contacts,
        CSICodes,
        DailyReports,
        DevLogs,
        DomainSettings,
        Expenses,
        FieldObservations,
        FileManager,
        Funding,
        Groups,
        InstalledApps,
        Issues,
        KCreator,
        Licenses,
        Locations,
        MaterialTracker,
        Meetings,
        Projects,
        PunchLists,
        RFI,
        ShareManager,
        Start,
        SubRFI,
        Submittals,
        Users,
        WorkBreakdown,
    }
}
