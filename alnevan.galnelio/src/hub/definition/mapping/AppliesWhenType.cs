namespace alnevan.galnelio.hub.definition.mapping
{
    /// <summary>
    /// When a mapping or assignment applies; Always is zero so an unset field reads as Always.
    /// </summary>
    public enum AppliesWhenType
    {
        Always = 0
    }
}
