namespace alnevan.galnelio.account.preferences
{
    /// <summary>
    /// How widely a remembered choice applies.
    /// </summary>
    public enum PersistenceScope
    {
        App
    }
}
