namespace alnevan.galnelio.account
{
    /// <summary>
    /// Commands of the Account feature.
    /// </summary>
    public enum AccountCommand
    {
        ChangeAccountPassword,
        GetStartupAppsMenuItems,
        GetPasswordPolicy
    }
}
