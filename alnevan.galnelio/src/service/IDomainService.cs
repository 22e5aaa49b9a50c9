namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends API requests to a domain's service.
    /// </summary>
    public interface IDomainService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
