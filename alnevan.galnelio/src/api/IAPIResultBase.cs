namespace alnevan.galnelio.api
{
    /// <summary>
    /// Base of the results an API call hands back; the workflow request result extends it.
    /// </summary>
    public interface IAPIResultBase
    {
    }
}
