
namespace alnevan.galnelio.controller
{
    /// <summary>
    /// This static class wraps multiple methods and properties for the Controller class
    /// </summary>
    public static class Controller
    {
        /// <summary>
        /// This is a handle to the method used to handle exceptions if not already provided
        /// This should be set by an application at startup time, and is commonly used by all
        /// </summary>
        private static ControllerErrorHandler _defaultErrorHandler;

        /// <summary>
        /// This is the default error handler that will be used if none is provided by an instance.
        /// </summary>
        public static ControllerErrorHandler DefaultErrorHandler
        {
            get
            {
                return _defaultErrorHandler;
            }
        }

        /// <summary>
        /// This sets the central/global ErrorHandler for all controllers
        /// </summary>
        /// <param name="defaultErrorHandler">The handle to the method to be used that handles errors</param>
        public static void SetDefaultErrorHandler(ControllerErrorHandler defaultErrorHandler)
        {
            _defaultErrorHandler = defaultErrorHandler;
        }

    }
}
