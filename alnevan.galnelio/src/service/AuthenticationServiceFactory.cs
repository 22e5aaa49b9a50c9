/*
 * Creates authentication services through a replaceable CreateHandler delegate. Its default builds
 * an AuthenticationService and applies the factory-wide URL rewrite if one was enabled.
 */
using System;
using alnevan.galnelio.net;

namespace alnevan.galnelio.service
{
    public class AuthenticationServiceFactory
    {
        private static bool _urlRewritingEnabled;
        private static System.Collections.Generic.KeyValuePair<string, string> _urlRewritePath;

        /// <summary>
        /// Create an IAuthenticationService, given a URL host to a server.
        /// </summary>
        public static Func<string, ServiceSettings, IAuthenticationService> CreateHandler { get; set; }

        static AuthenticationServiceFactory()
        {
            CreateHandler = create;
        }

        private AuthenticationServiceFactory()
        {
        }

        /// <summary>
        /// The rewrite is stored statically and applied only by the default handler, to services it
        /// creates afterwards. Services made earlier keep their own settings.
        /// </summary>
        public static void EnableUrlRewriting(string originalUrl, string rewriteUrl)
        {
            _urlRewritingEnabled = true;
            _urlRewritePath = new System.Collections.Generic.KeyValuePair<string, string>(originalUrl, rewriteUrl);
        }

        /// <summary>
        /// Replacing CreateHandler changes what every later Create call returns. A custom handler
        /// skips the rewrite unless it applies it itself.
        /// </summary>
        public static IAuthenticationService Create(string authServer, ServiceSettings serviceSettings)
        {
            return CreateHandler(authServer, serviceSettings);
        }

        private static IAuthenticationService create(string authServer, ServiceSettings serviceSettings)
        {
            var api = new AuthenticationService(authServer, serviceSettings);
            if (_urlRewritingEnabled)
            {
                api.EnableUrlRewriting(_urlRewritePath.Key, _urlRewritePath.Value);
            }
            return api;
        }
    }
}
