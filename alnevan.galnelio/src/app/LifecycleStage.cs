namespace alnevan.galnelio.app
{
    /// <summary>
    /// Lifecycle stage a product serves; read and written by name.
    /// </summary>
    public enum LifecycleStage
    {
    }
}
