/*
 * Creates domain services through the replaceable CreateHandler, which the static constructor
 * points at the default create method. A rewrite pair recorded by EnableUrlRewriting is kept in
 * static fields and copied into each DomainService that the default method builds afterwards.
 * EnableUrlRewriting must therefore be called before Create, and services created earlier keep
 * their own setting.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
  public class DomainServiceFactory
  {
    private static bool _urlRewritingEnabled;
    private static KeyValuePair<string, string> _urlRewritePath;
    public static Func<ServiceSettings, IDomainService> CreateHandler { get; set; }

    static DomainServiceFactory()
    {
      CreateHandler = create;
    }

    private DomainServiceFactory() { }

    public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
    {
      _urlRewritingEnabled = true;
      _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
    }

    public static IDomainService Create(ServiceSettings serviceSettings)
    {
      return CreateHandler.Invoke(serviceSettings);
    }
    private static IDomainService create(ServiceSettings serviceSettings)
    {
      DomainService service = new DomainService(serviceSettings);
      // A handler set by a caller in place of create does not receive the factory's rewrite pair
      // from here.
      if(_urlRewritingEnabled)
      {
        service.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
      }
      return service;
    }
  }
}
