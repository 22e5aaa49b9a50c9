namespace alnevan.galnelio.workflow.migration
{
    /// <summary>
    /// Enumeration of enties matching methods.
    /// </summary>
    public enum MatchType
    {
        /// <summary>
        /// This is the only member, so its ordinal is 0, which is the default value.
        /// </summary>
        TaskOwner
    }
}
