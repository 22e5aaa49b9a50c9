namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends API requests to the authentication server.
    /// </summary>
    public interface IAuthenticationService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
