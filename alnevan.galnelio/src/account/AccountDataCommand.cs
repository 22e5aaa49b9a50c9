namespace alnevan.galnelio.account
{
    /// <summary>
    /// Commands of the AccountData feature: the account's stored preferences.
    /// </summary>
    public enum AccountDataCommand
    {
        GetAccountPreferenceData,
        GetAccountPreferenceDataByKey,
        ReplaceAccountPreferenceData,
        ReplaceAccountPreferenceDataByKey,
        GetActionFlyoutPreferenceData,
        ReplaceActionFlyoutPreferenceDataByKey
    }
}
