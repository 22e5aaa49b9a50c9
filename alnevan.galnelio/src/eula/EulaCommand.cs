namespace alnevan.galnelio.eula
{
    /// <summary>
    /// Commands of the EULA service.
    /// </summary>
    public enum EulaCommand
    {
        AcceptEula,
    }
}
