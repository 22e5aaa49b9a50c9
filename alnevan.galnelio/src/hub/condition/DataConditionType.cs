namespace alnevan.galnelio.hub.condition
{
    /// <summary>
    /// How a data condition compares the value at its path. Stored by name.
    /// </summary>
    public enum DataConditionType
    {
        EqualTo,
        NotEqualTo,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        Contains,
        DoesNotContain,
        HasValue,
        HasNoValue,
        IsTrue,
        IsFalse,
        IsDistinct
    }
}
