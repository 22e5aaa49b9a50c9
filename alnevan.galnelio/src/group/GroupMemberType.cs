namespace alnevan.galnelio.group
{
    /// <summary>
    /// Kind of member a group holds.
    /// </summary>
    public enum GroupMemberType
    {
        Unknown
    }
}
