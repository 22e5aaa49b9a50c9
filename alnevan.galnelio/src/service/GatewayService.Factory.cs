/*
 * Creates gateway services through the replaceable CreateHandler, which the static constructor
 * points at the default create method. A rewrite pair stored by EnableUrlRewriting is copied into
 * each GatewayService that the default method builds later, so the pair must be set before Create
 * to take effect. A handler set by a caller in place of create does not receive the pair.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
  public class GatewayServiceFactory
  {
    private static bool _urlRewritingEnabled;
    private static KeyValuePair<string, string> _urlRewritePath;
    public static Func<ServiceSettings, IGatewayService> CreateHandler { get; set; }

    static GatewayServiceFactory()
    {
      CreateHandler = create;
    }

    private GatewayServiceFactory() { }

    public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
    {
      _urlRewritingEnabled = true;
      _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
    }

    public static IGatewayService Create(ServiceSettings serviceSettings)
    {
      return CreateHandler.Invoke(serviceSettings);
    }
    private static IGatewayService create(ServiceSettings serviceSettings)
    {
      GatewayService service = new GatewayService(serviceSettings);
      if(_urlRewritingEnabled)
      {
        service.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
      }
      return service;
    }
  }
}
