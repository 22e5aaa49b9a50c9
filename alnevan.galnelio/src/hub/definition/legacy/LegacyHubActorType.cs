namespace alnevan.galnelio.hub.definition.legacy
{
    /// <summary>
    /// Which of the actor's fields names who acts: its Role, Group, Attribute or Name. Written
    /// and read by name.
    /// </summary>
    public enum LegacyHubActorType
    {
        Role,
        Group,
        Attribute,
        Name
    }
}
