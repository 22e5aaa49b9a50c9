/*
 * Sends authentication requests to one server. The constructor normalizes the server URL, and
 * createExecuteUrl picks the legacy or current execute endpoint and applies an optional text
 * rewrite. ExecuteRequest posts the request XML there and routes the reply to
 * processApiServiceResult with the measured elapsed time.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.logging;
using alnevan.galnelio.net;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.save;

namespace alnevan.galnelio.service
{
    public class AuthenticationService : ServiceBase, IAuthenticationService, IPlatformService
    {
        private bool _urlRewritingEnabled;
        private KeyValuePair<string, string> _urlRewritePath;

        public string ServerUrl { get; protected set; }

        public AuthenticationService(string serverUrl, ServiceSettings serviceSettings) : base(serviceSettings)
        {
            if (serverUrl.EndsWith("/"))
            {
                // Remove ending "/"
                serverUrl = serverUrl.Substring(0, serverUrl.Length-1);
            }

            ServerUrl = serverUrl;
        }

        /// <summary>
        ///  Generate the given service's Execute Url
        /// </summary>
        private string createExecuteUrl()
        {
            string url = string.Empty;
            if(this.ServiceSettings.UseLegacyServices)
            {
                url = string.Format("{0}/AuthenticationRestService.svc/exec", ServerUrl);
            }
            else
            {
                url = string.Format("{0}/authentication/execute", ServerUrl);
            }

            // string.Replace swaps every occurrence of the original text, not only a prefix. Until
            // EnableUrlRewriting is called, the URL is left as built.
            if (_urlRewritingEnabled)
                return url.Replace(_urlRewritePath.Key, _urlRewritePath.Value);

            return url;
        }

        public void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            _urlRewritingEnabled = true;
            _urlRewritePath = new KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        public void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler)
        {
            PlatformService.onBeginPlatformServiceRequest(serviceRequest);
            Dictionary<string, string> querystringParms = new Dictionary<string, string>();
            // The whole request XML, packed and compressed when allowed, travels as the single
            // RequestXml parameter.
            querystringParms.Add("RequestXml", serviceRequest.ToXml(true));

            string serviceUrl = createExecuteUrl();
            AsyncHttpClient client = new AsyncHttpClient(this.ServiceSettings.Threading, this.ServiceSettings.Timeout, null);

            // Elapsed time is measured here, from before the post to when the callback runs, and
            // the client's own elapsed value is ignored.
            DateTime currentTime = DateTime.UtcNow;
            client.Post(serviceUrl, querystringParms, (dataResult, elapsed, responseSize) => processApiServiceResult(serviceRequest, dataResult, (long)(DateTime.UtcNow - currentTime).TotalMilliseconds, responseSize, serviceResultHandler));
            return;
        }
    }
}
