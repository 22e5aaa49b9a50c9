/*
 * Base for the platform services: each instance keeps its ServiceSettings and a logger, and static
 * defaults hold an HttpClientHandler and a dispatch wrapper. A service's post callback calls
 * processApiServiceResult, which loads an ApiServiceResult and runs the handler either directly
 * or, when a wrapper is set, through DefaultHandler. The private worker raises PlatformService's
 * end event, times the caller's handler, and raises the completed event in a finally block. Hub
 * results take the same path without the loading step.
 */
using System;
using System.Net.Http;
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
  public abstract class ServiceBase
  {
    #region  private static methods
    static ServiceBase()
    {

    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the ServiceSettigns used with this service instance
    /// </summary>
    public ServiceSettings ServiceSettings { get; protected set; }

    #endregion

    #region Private Fields
    /// <summary>
    /// Named after the runtime type, so each subclass logs under its own full type name.
    /// </summary>
    protected ILogger _logging;

    #endregion

    #region Private Static Properties

    /// <summary>
    /// When set, each result is handed to this wrapper as a callback instead of being processed
    /// straight away; the wrapper decides when, and whether, the callback runs.
    /// </summary>
    private static Action<Action> _defaultHandler;

    #endregion

    #region Private Static Fields
    private static HttpClientHandler _defaultHttpClientHandler;
    #endregion

    #region Public Static Properties
    /// <summary>
    /// Get the currently set HttpClientHandler
    /// </summary>
    public static HttpClientHandler DefaultHttpClientHandler
    {
      get
      {
        return _defaultHttpClientHandler;
      }
    }
    /// <summary>
    /// Sets the HttpClientHandler application wide
    /// </summary>
    /// <param name="defaultHttpClientHandler"></param>
    public static void SetDefaultHttpClientHandler(HttpClientHandler defaultHttpClientHandler)
    {
      _defaultHttpClientHandler = defaultHttpClientHandler;
    }
    /// <summary>
    /// Gets the default service ResultHandler
    /// </summary>
    public static Action<Action> DefaultHandler
    {
      get
      {
        return _defaultHandler;
      }
    }
    /// <summary>
    /// Sets the default service ResultHandler application wide
    /// </summary>
    /// <param name="defaultHandler"></param>
    public static void SetDefaultHandler(Action<Action> defaultHandler)
    {
      _defaultHandler = defaultHandler;
    }
    #endregion

    #region  Protected methods
    /// <summary>
    /// Instantiate the service with a numer of provided settings
    /// </summary>
    /// <param name="serviceSettings"></param>
    protected ServiceBase(ServiceSettings serviceSettings)
    {
      _logging = Logger.Create(GetType().ToString());
      ServiceSettings = serviceSettings;
    }
    /// <summary>
    /// Processes the result of the opration execution 
    /// </summary>
    /// <param name="serviceRequest"></param>
    /// <param name="httpResult"></param>
    /// <param name="networkTime"></param>
    /// <param name="responseSize"></param>
    /// <param name="serviceResultHandler"></param>
    protected void processApiServiceResult(ServiceRequest serviceRequest, DataResult<string> httpResult, long networkTime, long responseSize, ApiServiceResultHandler serviceResultHandler)
    {
      var serviceResultLoader = new alnevan.galnelio.service.loader.ServiceResultLoader();
      // Loading happens before dispatch, so it runs in the HTTP callback even when a wrapper is
      // set; only the events and the caller's handler go through the wrapper.
      ApiServiceResult serviceResult = serviceResultLoader.CreateFromResult(httpResult, ServiceSettings.Session);
      if(_defaultHandler == null)
      {
        processApiServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler);
      }
      else
      {
        // The lambda captures the already-loaded result, so the wrapper can run it later without
        // loading again.
        _defaultHandler(() => processApiServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler));
      }
    }
    /// <summary>
    /// This overload is chosen by its ApiServiceResult argument; it is private, so subclasses reach
    /// it only through the DataResult&lt;string&gt; overload.
    /// </summary>
    private void processApiServiceResult(ServiceRequest serviceRequest, ApiServiceResult serviceResult, long networkTime, long responseSize, ApiServiceResultHandler serviceResultHandler)
    {
      long uiTimeMilliseconds = 0;

      // The try/finally raises the completed event even when an end listener or the caller's
      // handler throws; the exception still propagates, and uiTime then stays 0.
      try
      {
        PlatformService.onEndPlatformServiceRequest(serviceRequest, serviceResult, networkTime, responseSize);

        var uiStart = DateTime.UtcNow;
        serviceResultHandler(serviceResult);
        // Only the caller's handler is timed: a handler that takes 40 ms reports a uiTime of 40,
        // and the end listeners run before the clock starts.
        uiTimeMilliseconds = (long)DateTime.UtcNow.Subtract(uiStart).TotalMilliseconds;
      }
      finally
      {
        PlatformService.onCompletePlatformServiceRequest(serviceRequest, serviceResult, networkTime, uiTimeMilliseconds, responseSize);
      }
    }
    /// <summary>
    /// Hub results arrive already built, so there is no loading step; apart from that, dispatch
    /// matches the API path.
    /// </summary>
    protected void processHubServiceResult(ServiceRequest serviceRequest, HubServiceResult serviceResult, long networkTime, long responseSize, HubServiceResultHandler serviceResultHandler)
    {
      if(_defaultHandler == null)
      {
        this.doProcessHubServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler);
      }
      else
      {
        _defaultHandler(() => this.doProcessHubServiceResult(serviceRequest, serviceResult, networkTime, responseSize, serviceResultHandler));
      }
    }
    private void doProcessHubServiceResult(ServiceRequest serviceRequest, HubServiceResult serviceResult, long networkTime, long responseSize, HubServiceResultHandler serviceResultHandler)
    {
      long uiTimeMilliseconds = 0;

      try
      {
        PlatformService.onEndPlatformServiceRequest(serviceRequest, serviceResult, networkTime, responseSize);

        var uiStart = DateTime.UtcNow;
        serviceResultHandler(serviceResult);
        uiTimeMilliseconds = (long)DateTime.UtcNow.Subtract(uiStart).TotalMilliseconds;
      }
      finally
      {
        PlatformService.onCompletePlatformServiceRequest(serviceRequest, serviceResult, networkTime, uiTimeMilliseconds, responseSize);
      }
    }

    #endregion
  }
}
