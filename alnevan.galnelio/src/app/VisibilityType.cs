namespace alnevan.galnelio.app
{
    /// <summary>
    /// Who can see a published product.
    /// </summary>
    public enum VisibilityType
    {
        Private,
    }
}
