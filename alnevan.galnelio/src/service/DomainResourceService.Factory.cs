/*
 * Holds process-wide settings for creating domain resource services and for rewriting their
 * addresses. CreateResourceService hands off to the replaceable CreateResourceServiceHandler,
 * which the static constructor points at a method that builds a plain DomainResourceService.
 * ResolveDomainResourceUrl applies the single rewrite pair recorded by EnableUrlRewriting, and
 * DomainResourceService passes the addresses it builds through it.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
  public class DomainResourceServiceFactory
  {
    /// <summary>
    /// Stays false until EnableUrlRewriting runs; the setter is protected and the constructor
    /// private, so only that call turns it on.
    /// </summary>
    public static bool UrlRewritingEnabled { get; protected set; }
    public static KeyValuePair<string, string> UrlRewritePath { get; protected set; }
    public static Func<ServiceSettings, IDomainResourceService> CreateResourceServiceHandler { get; set; }

    static DomainResourceServiceFactory()
    {
      CreateResourceServiceHandler = createResourceService;
    }

    private DomainResourceServiceFactory() { }

    public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
    {
      UrlRewritingEnabled = true;
      UrlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
    }

    public static string ResolveDomainResourceUrl(string url)
    {
      if(!UrlRewritingEnabled)
      {
        return url;
      }
      return url.Replace(UrlRewritePath.Key, UrlRewritePath.Value);
    }

    public static IDomainResourceService CreateResourceService(ServiceSettings serviceSettings)
    {
      // If a caller has set the handler to null, this throws NullReferenceException.
      return CreateResourceServiceHandler.Invoke(serviceSettings);
    }
    private static IDomainResourceService createResourceService(ServiceSettings serviceSettings)
    {
      return new DomainResourceService(serviceSettings);
    }
  }
}
