namespace alnevan.galnelio.logging
{
    using System.ServiceModel;
    using System;
    using System.Configuration;

    /// <summary>
    /// Information used to log data using the Logging service.
    /// </summary>
    public class LoggingController
    {
        /// <summary>
        /// One factory is built per controller and reused; each call opens its own channel from it
        /// and closes that channel afterwards.
        /// </summary>
        private readonly ChannelFactory<ILoggingService> _channelFactory;
        /// <summary>
        /// The URL comes from the LoggingServiceUrl app setting. If that setting is missing, new
        /// Uri receives null and the constructor throws.
        /// </summary>
        public LoggingController():this(GetLoggingUrl())
        {
            
        }
        public LoggingController(string serviceUri)
        {
            // Every size quota is raised to int.MaxValue so that long stack traces and details are
            // not rejected by the default NetTcp limits.
            var binding = new NetTcpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas =
                {
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue,
                    MaxStringContentLength = int.MaxValue
                }
            };

            _channelFactory = new ChannelFactory<ILoggingService>(binding,
                                                                  new EndpointAddress(new Uri(serviceUri)));
        }

        /// <summary>
        /// Writes the security event using the logging service.
        /// </summary>
        /// <param name="message">Message to write to the log.</param>
        /// <param name="details">Details regarding the message.</param>
        public void WriteSecurityEvent(string message, string details)
        {
            // If the remote call throws, closeService is never reached and the channel is left
            // open. The exception also reaches the caller.
            var service = getLoggingService();
            service.WriteSecurityEvent(message, details);
            closeService(service);
        }

        /// <summary>
        /// Writes an exception item using the logging service.
        /// </summary>
        /// <param name="exMessage">Exception message to be saved</param>
        /// <param name="exStackTrace">Stack trace for exception that occurred</param>
        /// <param name="exSource">Source information for exception</param>
        public long WriteException(string exMessage, string exStackTrace, string exSource)
        {
            // This is the only write that swallows failures, so that a failure while logging an
            // error does not raise a second exception.
            try
            {
                var service = getLoggingService();
                long exceptionId = service.WriteException(exMessage, exStackTrace, exSource);
                closeService(service);
                return exceptionId;
            }
            catch // If there was an error in exception logging, we don't want to throw another exception.
            {
                // A result of 0 means the exception could not be logged, not that the service
                // returned an ID.
                return 0;
            }
        }

        /// <summary>
        /// Writes an exception item with details using the logging service.
        /// </summary>
        /// <param name="exMessage">Exception message to be saved</param>
        /// <param name="exStackTrace">Stack trace for exception that occurred</param>
        /// <param name="exSource">Source information for exception</param>
        /// <param name="details">Additional details about the Exception (context values)</param>
        public long WriteExceptionWithDetails(string exMessage, string exStackTrace, string exSource, string details)
        {
            // Unlike WriteException, failures here reach the caller.
            var service = getLoggingService();
            long exceptionId = service.WriteExceptionWithDetails(exMessage, exStackTrace, exSource, details);
            closeService(service);
            return exceptionId;
        }

        /// <summary>
        /// Returns the logging service URL from the application settings.
        /// </summary>
        public static string GetLoggingUrl()
        {
            return ConfigurationManager.AppSettings["LoggingServiceUrl"];
        }

        /// <summary>
        /// Returns the logging service to be used to log the data.
        /// </summary>
        private ILoggingService getLoggingService()
        {
            return _channelFactory.CreateChannel();
        }

        /// <summary>
        /// Close can throw on a faulted channel or when it times out. In those cases the channel is
        /// aborted so that its resources are still released.
        /// </summary>
        private static void closeService(ILoggingService loggingService)
        {
            // Channels from a ChannelFactory also implement ICommunicationObject. Other
            // implementations are left untouched.
            if (loggingService is ICommunicationObject)
            {
                var cruiseService = loggingService as ICommunicationObject;
                try
                {
                    cruiseService.Close();
                }
                catch (CommunicationException)
                {
                    cruiseService.Abort();
                }
                catch (TimeoutException)
                {
                    cruiseService.Abort();
                }
            }
        }
    }
}
