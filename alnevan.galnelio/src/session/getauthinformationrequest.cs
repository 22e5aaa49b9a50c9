/*
 * Carries the parameters for asking an auth server about a user. It offers the same threading,
 * timeout, tracking and queue-priority options as session creation.
 */
using alnevan.galnelio.queue;
using alnevan.galnelio.service;

namespace alnevan.galnelio.session
{
    public class GetAuthInformationRequest
    {
        //---------------------------------------------------------------------
        public const string DefaultCultureCode = "en";
        public const string DefaultAuthServer = "https://auth.example";
        
        //---------------------------------------------------------------------
        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string UserName { get; set; }
        public string CultureCode { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public bool EnableOperationTracking { get; set; }
        public QueuePriority ForcedQueuePriority { get; set; }
        public int ServiceVersion { get; set; }

        //---------------------------------------------------------------------
        public GetAuthInformationRequest()
        {
            // Unlike CreateSessionRequest, this constructor gives CultureCode no default, so
            // CultureCode stays null until the caller sets it.
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            AuthServer = DefaultAuthServer;
            // Defaults to service version 2, where CreateSessionRequest defaults to 1.
            ServiceVersion = 2;
        }

        //---------------------------------------------------------------------
        public GetAuthInformationRequest(string authServer, string userName) : this()
        {
            // Replaces the default server even when authServer is null.
            AuthServer = authServer; 
            UserName = userName;
        }
    }
}
