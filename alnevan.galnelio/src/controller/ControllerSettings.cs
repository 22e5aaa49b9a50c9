/*
 * Holds the service settings and error-handling choices that controllers read on every result. The
 * shorter constructors chain to the full one, defaulting to no custom error handler and no
 * suppression. Session is not stored but read through ServiceSettings on each access.
 */
using alnevan.galnelio.service;
using alnevan.galnelio.session;

namespace alnevan.galnelio.controller {
    public class ControllerSettings {
        public SessionInstance Session {
            get {
                return ServiceSettings.Session;
            }
        }

        public ServiceSettings ServiceSettings { get; protected set; }

        public ControllerErrorHandler ErrorHandler { get; protected set; }

        /// <summary>
        /// When true, failed results skip both the custom and the default error handler and go
        /// straight to the caller's handler.
        /// </summary>
        public bool SuppressDefaultErrorHandling { get; protected set; }

        public ControllerSettings(SessionInstance session) : this(new ServiceSettings(session)) {
        }

        public ControllerSettings(ServiceSettings serviceSettings) : this(serviceSettings, null) {
        }

        public ControllerSettings(ServiceSettings serviceSettings, ControllerErrorHandler errorHandler) : this(serviceSettings, errorHandler, false) {
        }

        public ControllerSettings(ServiceSettings serviceSettings, ControllerErrorHandler errorHandler, bool suppressDefaultErrorHandling) {
            ServiceSettings = serviceSettings;
            ErrorHandler = errorHandler;
            SuppressDefaultErrorHandling = suppressDefaultErrorHandling;
        }
    }
}
