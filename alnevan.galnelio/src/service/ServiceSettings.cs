using alnevan.galnelio.session;

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Settings a service call runs with: the session, threading, timeout (seconds) and error
    /// handler. Values not given come from the process-wide defaults in Service.
    /// </summary>
    public class ServiceSettings
    {
        private readonly int _serviceVersion;

        public SessionInstance Session { get; protected set; }

        public ThreadingType Threading { get; protected set; }

        public ServiceErrorHandler ErrorHandler { get; protected set; }

        /// <summary>
        /// Timeout in seconds.
        /// </summary>
        public int Timeout { get; protected set; }

        /// <summary>
        /// The service version of the session when there is one, else the version given.
        /// </summary>
        public int ServiceVersion
        {
            get
            {
                return Session != null && Session.Session != null ? Session.Session.ServiceVersion : _serviceVersion;
            }
        }

        /// <summary>
        /// Version 1 or lower talks to the legacy (.svc) routes.
        /// </summary>
        public bool UseLegacyServices
        {
            get { return ServiceVersion <= 1; }
        }

        public ServiceSettings(SessionInstance session)
            : this(session, Service.DefaultThreading, Service.DefaultErrorHandler, Service.DefaultTimeout)
        {
        }

        public ServiceSettings(SessionInstance session, int serviceVersion)
            : this(session, Service.DefaultThreading, Service.DefaultErrorHandler, Service.DefaultTimeout)
        {
            _serviceVersion = serviceVersion;
        }

        public ServiceSettings(SessionInstance session, ThreadingType threading)
            : this(session, threading, Service.DefaultErrorHandler, Service.DefaultTimeout)
        {
        }

        public ServiceSettings(SessionInstance session, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
        {
            Session = session;
            Threading = threading;
            ErrorHandler = errorHandler;
            Timeout = timeout;
        }

        public ServiceSettings(int serviceVersion, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
            : this((SessionInstance)null, threading, errorHandler, timeout)
        {
            _serviceVersion = serviceVersion;
        }

        public ServiceSettings(ServiceSettings serviceSettings, ThreadingType threading)
            : this(serviceSettings, threading, serviceSettings.ErrorHandler, serviceSettings.Timeout)
        {
        }

        public ServiceSettings(ServiceSettings serviceSettings, ThreadingType threading, ServiceErrorHandler errorHandler, int timeout)
            : this(serviceSettings.Session, threading, errorHandler, timeout)
        {
            _serviceVersion = serviceSettings._serviceVersion;
        }
    }
}
