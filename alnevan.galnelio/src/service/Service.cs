using System.Threading.Tasks;
using alnevan.galnelio.net;

namespace alnevan.galnelio.service
{
  /// <summary>
  /// Process-wide defaults that the rest of the library can read.
  /// </summary>
  public static class Service
  {
    #region Properties
    /// <summary>
    /// Get the ServiceErrorHandler
    /// </summary>
    public static ServiceErrorHandler DefaultErrorHandler { get { return _defaultErrorHandler; } }
    /// <summary>
    /// Get the default Service Timeout
    /// </summary> 
    public static int DefaultTimeout { get { return _defaultTimeout; } }
    /// <summary>
    /// Get the default threading type
    /// </summary>
    public static ThreadingType DefaultThreading { get { return _defaultThreading; } }
    #endregion

    #region private Fields
    private static ServiceErrorHandler _defaultErrorHandler;
    private static int _defaultTimeout;
    private static ThreadingType _defaultThreading;
    #endregion

    #region private methods
    static Service() 
    {
      // The timeout defaults to 3600; threading keeps the enum's default member until it is set.
      _defaultTimeout = 3600;
    }
    #endregion
    #region public methods
    /// <summary>
    /// Set the global Service ErrorHandler
    /// </summary>
    /// <param name="defaultErrorHandler"></param>
    public static void SetDefaultErrorHandler(ServiceErrorHandler defaultErrorHandler)
    {
      _defaultErrorHandler = defaultErrorHandler;
    }
    /// <summary>
    /// Set the global default Service Timeout
    /// </summary>
    /// <param name="defaultTimeout"></param>
    public static void SetDefaultTimeout(int defaultTimeout)
    {
      _defaultTimeout = defaultTimeout;
    }
    /// <summary>
    /// Set the global ThreadingType -Parallel or Synchronous
    /// </summary>
    /// <param name="defaultThreading"></param>
    public static void SetDefaultThreading(ThreadingType defaultThreading)
    {
      _defaultThreading = defaultThreading;
    }
    #endregion
  }
}
