/*
 * Holds the parameters for creating a session: the auth server, the host app's key and version,
 * credentials in one of several forms, locale, EULA details, and how the call is run. The
 * parameterless constructor sets the defaults. The other constructors chain down to the
 * eight-argument one, which runs the parameterless constructor first and then overwrites the
 * fields it is given. The token overload passes empty strings for username and password and sets
 * AuthToken last.
 */
using alnevan.galnelio.queue;
using alnevan.galnelio.service;

namespace alnevan.galnelio.session
{
    public class CreateSessionRequest
    {
        //---------------------------------------------------------------------
        public const string DefaultCultureCode = "en";
        /// <summary>
        /// Used only by the parameterless constructor; every other constructor replaces AuthServer
        /// with its own argument.
        /// </summary>
        public const string DefaultAuthServer = "https://auth.example";
        
        //---------------------------------------------------------------------
        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// No constructor sets this, so it stays false unless the caller sets it.
        /// </summary>
        public bool IsPasswordHashed { get; set; }
        public string AuthToken { get; set; }
        public string Auth0Token { get; set; }
        public string CultureCode { get; set; }
        public string TimeZoneKey { get; set; }
        public bool AcceptEula { get; set; }
        public string EulaEmail { get; set; }
        public string EulaName { get; set; }
        public int EulaVersion { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public bool EnableOperationTracking { get; set; }
        public QueuePriority ForcedQueuePriority { get; set; }
        public int ServiceVersion { get; set; }

        //---------------------------------------------------------------------
        public CreateSessionRequest()
        {
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            CultureCode = DefaultCultureCode;
            AuthServer = DefaultAuthServer;
            // Session creation defaults to version 1, while GetAuthInformationRequest defaults to
            // 2.
            ServiceVersion = 1;
        }

        //---------------------------------------------------------------------
        public CreateSessionRequest(string authServer, string appHostKey, string appHostVersion, string authToken, string cultureCode) :
            this(authServer, appHostKey, appHostVersion, string.Empty, string.Empty, cultureCode)
        {
            // Runs after the chained constructors, so Username and Password stay empty strings,
            // TimeZoneKey stays empty and AcceptEula stays false.
            AuthToken = authToken;
        }

        //---------------------------------------------------------------------
        public CreateSessionRequest(string authServer, string appHostKey, string appHostVersion, string username, string password, string cultureCode) :
            this(authServer, appHostKey, appHostVersion, username, password, cultureCode, string.Empty, false)
        {
        }

        //---------------------------------------------------------------------
        public CreateSessionRequest(string authServer, string appHostKey, string appHostVersion, string username, string password, string cultureCode, string timeZoneKey, bool acceptEula) : this()
        {
            // These assignments overwrite the defaults even when an argument is null; for example,
            // passing a null cultureCode leaves CultureCode null rather than "en".
            AuthServer = authServer;
            AppHostKey = appHostKey;
            AppHostVersion = appHostVersion;
            Username = username;
            Password = password;
            CultureCode = cultureCode;
            TimeZoneKey = timeZoneKey;
            AcceptEula = acceptEula;
        }
    }
}
