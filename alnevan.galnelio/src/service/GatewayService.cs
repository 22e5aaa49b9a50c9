/*
 * Sends API requests to the gateway endpoint. ExecuteRequest notifies PlatformService, posts the
 * session token and request XML as parameters to the address from createServiceUri, and passes the
 * reply to ServiceBase.processApiServiceResult. The route follows this service's UseLegacyServices
 * flag, while the base address comes from the request's own settings. A pair given to
 * EnableUrlRewriting rewrites the finished address.
 */
using System.Collections.Generic;
using alnevan.galnelio.net;
using alnevan.galnelio.store;

namespace alnevan.galnelio.service
{
  public class GatewayService : ServiceBase, IGatewayService, IPlatformService
  {
    public GatewayService(ServiceSettings serviceSettings)
      : base(serviceSettings) { }

    private bool _urlRewritingEnabled;
    private KeyValuePair<string, string> _urlRewritePath;

    private string createServiceUri(ServiceRequest serviceRequest)
    {
      string result = string.Empty;


      if(ServiceSettings.UseLegacyServices)
      {
        // The legacy base is Session.CurrentGatewayUri, while the current route reads
        // Session.Session.GatewayServiceUri, so switching the flag also switches which session
        // property supplies the base.
        result = string.Format("{0}/GatewayRestService.svc/exec", serviceRequest.Settings.Session.CurrentGatewayUri);
      }
      else
      {
        result = string.Format("{0}/gateway/execute", serviceRequest.Settings.Session.Session.GatewayServiceUri);
      }

      if(_urlRewritingEnabled)
      {
        return result.Replace(_urlRewritePath.Key, _urlRewritePath.Value);
      }

      return result;
    }
    #region IGatewayService Interface

    public void EnableUrlRewriting(string originalUrl, string rewriteUrl)
    {
      _urlRewritingEnabled = true;
      _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
    }

    public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
    {
      PlatformService.onBeginPlatformServiceRequest(serviceRequest);

      // Unlike DomainService, the token always goes in the body, since neither gateway address
      // carries it.
      var parameters = new Dictionary<string, string>
            {
                {"SessionToken", serviceRequest.Settings.Session.CurrentSessionToken},
                {"RequestXml", serviceRequest.ToXml(true)}
            };
      string url = createServiceUri(serviceRequest);


      // Create the Asynch Http Client and fire the origin xml at the GatewayRestService
      var httpClient = new AsyncHttpClient(
          ServiceSettings.Threading,
          ServiceSettings.Timeout,
          null);
      httpClient.Post(url, parameters, (result, elapsed, responseSize) =>
      {

        processApiServiceResult(serviceRequest, result, elapsed, responseSize, serviceResultHandler);
      });
    }
    #endregion


  }
}
