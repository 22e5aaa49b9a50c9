/*
 * Lets the application observe platform requests through three static events: begin, end and
 * completed. ExecuteRequest raises begin, and ServiceBase raises end and then completed. Begin
 * stamps an ActivityId and records the start ticks under the request Id; completed takes that
 * entry out and reports the elapsed milliseconds. All state is static and shared by every service,
 * and only the start table is locked.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
  public static class PlatformService
  {
    /// <summary>
    /// Maps each request Id to DateTime.Now.Ticks taken at begin; a repeated Id overwrites the
    /// earlier start.
    /// </summary>
    private static Dictionary<long, long> _requestStarts = new Dictionary<long,long>();
    /// <summary>
    /// Optional source of ActivityId values; while it is unset, requests are stamped with
    /// Guid.Empty.
    /// </summary>
    private static Func<Guid> _getActivityId;

    private static event Action<ServiceRequest> _onBeginPlatformServiceRequest;
    private static event Action<ServiceRequest, ServiceResult, long, long> _onEndPlatformServiceRequest;
    private static event Action<ServiceRequest, ServiceResult, long, long, long> _onCompletedPlatformServiceRequest;

    public static void SetGetActivityId(Func<Guid> getActivityId)
    {
      _getActivityId = getActivityId;

    }
    public static void AddBeginPlatformServiceRequest(Action<ServiceRequest> onBeginPlatformServiceRequest)
    {
      _onBeginPlatformServiceRequest += onBeginPlatformServiceRequest;
    }
    public static void RemoveBeginPlatformServiceRequest(Action<ServiceRequest> onBeginPlatformServiceRequest)
    {        
        _onBeginPlatformServiceRequest -= onBeginPlatformServiceRequest;
    }
    public static void AddEndPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long> onEndPlatformServiceRequest)
    {
      _onEndPlatformServiceRequest += onEndPlatformServiceRequest;
    }
    public static void RemoveEndPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long> onEndPlatformServiceRequest)
    {
      _onEndPlatformServiceRequest -= onEndPlatformServiceRequest;
    }
    public static void AddCompletedPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long, long> onCompletePlatformServiceRequest)
    {
      _onCompletedPlatformServiceRequest += onCompletePlatformServiceRequest;
    }
    public static void RemoveCompletedPlatformServiceRequest(Action<ServiceRequest, ServiceResult, long, long, long> onCompletePlatformServiceRequest)
    {
      _onCompletedPlatformServiceRequest -= onCompletePlatformServiceRequest;
    }

    internal static void onBeginPlatformServiceRequest(ServiceRequest serviceRequest)
    {
      // Nothing is stamped or recorded unless at least one begin listener is registered, so with
      // only completed listeners every duration comes out as 0.
      if(_onBeginPlatformServiceRequest != null)
      {
        serviceRequest.ActivityId = _getActivityId?.Invoke() ?? Guid.Empty;
        lock(_requestStarts)
        {
          // The indexer assignment replaces an existing entry instead of throwing on a duplicate
          // Id, as Add would.
          _requestStarts[serviceRequest.Id] = DateTime.Now.Ticks;
        }
        _onBeginPlatformServiceRequest(serviceRequest);
      }
    }
    internal static void onEndPlatformServiceRequest(ServiceRequest serviceRequest, ServiceResult serviceResult, long networkTime, long responseSize)
    {
      if(_onEndPlatformServiceRequest != null)
      {
        // The values are passed through unchanged; no timing is computed for the end event.
        _onEndPlatformServiceRequest(serviceRequest, serviceResult, networkTime, responseSize);
      }
    }

    internal static void onCompletePlatformServiceRequest(ServiceRequest serviceRequest, ServiceResult serviceResult, long networkTime, long uiTime, long responseSize)
    {
      if(_onCompletedPlatformServiceRequest != null)
      {
        // With no recorded start the ticks stay 0, and the duration is reported as 0.
        long requestStartTicks = 0;
        lock(_requestStarts)
        {
          if(_requestStarts.ContainsKey(serviceRequest.Id))
          {
            requestStartTicks = _requestStarts[serviceRequest.Id];
            _requestStarts.Remove(serviceRequest.Id);
          }
        }
        var requestStart = new DateTime(requestStartTicks);
        // A start recorded 25,000,000 ticks (2.5 s) earlier gives 2500 ms; the int cast drops the
        // fraction. This duration fills the listener's network-time slot, and the networkTime
        // argument is not passed on.
        var duration = requestStartTicks == 0 ? 0 : (int)DateTime.Now.Subtract(requestStart).TotalMilliseconds;
        _onCompletedPlatformServiceRequest(serviceRequest, serviceResult, duration, uiTime, responseSize);
      }
    }
  }
}
