namespace alnevan.galnelio.app
{
    /// <summary>
    /// Release stage of a published product.
    /// </summary>
    public enum ReleaseStatus
    {
        Alpha,
    }
}
