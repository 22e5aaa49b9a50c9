namespace alnevan.galnelio.app
{
    /// <summary>
    /// Kind of an app statistic attribute; read and written by name.
    /// </summary>
    public enum AppStatisticAttributeType
    {
    }
}
