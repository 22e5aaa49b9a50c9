namespace alnevan.galnelio.guard
{
    /// <summary>
    /// The entity operation a guard checks; the names match GuardXml.Update and GuardXml.Save.
    /// </summary>
    public enum GuardOperation
    {
        Update,
        Save
    }
}
