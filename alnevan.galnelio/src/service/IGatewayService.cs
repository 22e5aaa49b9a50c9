namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends API requests to the gateway.
    /// </summary>
    public interface IGatewayService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
