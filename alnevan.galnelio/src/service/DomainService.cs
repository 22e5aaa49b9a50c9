/*
 * Sends API requests to the domain endpoint as a dictionary of parameters and hands the reply to
 * ServiceBase.processApiServiceResult. ExecuteRequest first notifies PlatformService, then gathers
 * the domain key, optional profile and share id, and the request XML from the request's session.
 * It builds the address with createServiceUri and posts. Both the parameter set and the address
 * depend on the session's ServiceVersion, and a pair given to EnableUrlRewriting can rewrite the
 * address.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.net;
using alnevan.galnelio.service.loader;

namespace alnevan.galnelio.service
{
  public class DomainService : ServiceBase, IDomainService, IPlatformService
  {
    #region Constructor

    public DomainService(ServiceSettings serviceSettings)
      : base(serviceSettings)
    { }

    #endregion

    #region URL rewriting
    private bool _urlRewritingEnabled;
    private KeyValuePair<string, string> _urlRewritePath;
    #endregion
    #region Private methods

    /// <summary>
    /// The address comes from serviceRequest.Settings.Session, not this service's ServiceSettings.
    /// Version 1 or lower uses the exec address with no query; later versions put the token and
    /// cluster in the query, e.g. base + "/domain/execute?sessionToken=T&amp;cluster=C".
    /// </summary>
    private string createServiceUri(ApiServiceRequest serviceRequest)
    {
      string result = (serviceRequest.Settings.Session.Session.ServiceVersion <= 1
        ? serviceRequest.Settings.Session.CurrentDomainUri + "/DomainRestService.svc/exec"
        : string.Format(
          "{0}/domain/execute?sessionToken={1}&cluster={2}",
          serviceRequest.Settings.Session.CurrentServiceUri,
          serviceRequest.Settings.Session.CurrentSessionToken,
          serviceRequest.Settings.Session.CurrentCluster));

      if(!_urlRewritingEnabled)
      {
        return result;
      }

      // Replace acts on the full address, query included, swapping every occurrence of the key.
      return result.Replace(_urlRewritePath.Key, _urlRewritePath.Value);
    }

    #endregion

    #region IDomainService Interface
    /// <summary>
    /// Affects only this instance; the factory calls it on each new service when a factory-wide
    /// pair has been set.
    /// </summary>
    public void EnableUrlRewriting(string originalUrl, string rewriteUrl)
    {
      _urlRewritingEnabled = true;
      _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
    }
    /// <summary>
    /// Executes an api service request request, no domain key or sesion spceified but 
    /// extracted from the global settings
    /// </summary>
    /// <param name="serviceRequest"></param>
    public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
    {
      // When begin listeners exist, this stamps the ActivityId and start time before any parameter
      // is built or anything is sent.
      PlatformService.onBeginPlatformServiceRequest(serviceRequest);

      var parameters = new Dictionary<string, string>();
      parameters.Add("DomainKey", serviceRequest.Settings.Session.CurrentDomainKey);
      // Matches createServiceUri: version 1 or lower carries no token in the address, so the token
      // goes in the body instead.
      if(serviceRequest.Settings.Session.Session.ServiceVersion <= 1)
      {
        parameters.Add("SessionToken", serviceRequest.Settings.Session.CurrentSessionToken);
      }
      if(serviceRequest.Settings.Session.DomainProfile != null)
      {
        parameters.Add("DomainProfileKey", serviceRequest.Settings.Session.DomainProfile.Key.ToString());
      }
      if(!string.IsNullOrEmpty(serviceRequest.Settings.Session.DomainShareId))
      {
        parameters.Add("DomainShareId", serviceRequest.Settings.Session.DomainShareId);
      }
      parameters.Add("RequestXml", serviceRequest.ToXml(true));
      string url = createServiceUri(serviceRequest);

      // Create the Asynch Http Client and fire the origin xml at the Domainrestservice
      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);


      // The callback forwards the raw post result, elapsed time and response size to the shared
      // processing in ServiceBase.
      httpClient.Post(url, parameters, (postResult, elapsed, responseSize) =>
      {
        processApiServiceResult(serviceRequest, postResult, elapsed, responseSize, serviceResultHandler);
      });
    }
    #endregion
  }
}
