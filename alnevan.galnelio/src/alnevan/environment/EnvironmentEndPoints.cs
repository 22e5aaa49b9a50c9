/*
 * Maps each Environment value to the base URLs of its service and launch hosts, and builds page
 * and host-update URLs by appending fixed paths to the launch base. For LOCAL, both bases come
 * from process-wide static fields that the two Set methods fill in. When those fields are empty,
 * LOCAL falls back to localhost on the default ports. Because the fields are static and read on
 * every call, a Set call affects every later LOCAL lookup, so it must run before the URLs are
 * first built. Values without a case fall through to a general default host.
 */
using System;

namespace alnevan.environment
{
    /// <summary>
    /// Provides access to the various base URL end points for the 
    /// specified <see cref="Environment"/>.
    /// </summary>
    public class EnvironmentEndPoints
    {
        /// <summary>
        /// Holds the full LOCAL launch base, with scheme, address and port, and stays null until
        /// SetNetworkLaunchEndPoint is called.
        /// </summary>
        private static string _networkLaunchEndPoint;
        /// <summary>
        /// Holds the full LOCAL service base, with scheme, address and port, and stays null until
        /// SetNetworkServiceEndPoint is called.
        /// </summary>
        private static string _networkServiceEndPoint;

        /// <summary>
        /// Defines the default local host launch port number used to connect to the alnevan.host application
        /// </summary>
        public const string LOCAL_LAUNCH_PORT = "3820";

        /// <summary>
        /// Defines the default local host service port number used to connect to the alnevan.host application
        /// </summary>
        public const string LOCAL_SERVICE_PORT = "3821";

        /// <summary>
        /// Set the local host network address and ip and port number used to connect to the Alnevan.Host Launch service
        /// </summary>
        /// <param name="ip">
        /// The ip address of the machine running the Alnevan.Host service
        /// </param>
        /// <param name="port">
        /// The port the Alnevan.Host service is listening on.
        /// </param>
        public static void SetNetworkLaunchEndPoint(string ip, string port = LOCAL_LAUNCH_PORT)
        {
            // The address and port are inserted as given with a plain http scheme and no trailing
            // slash, which matches the paths appended later that start with "/". Each call
            // replaces the earlier value, and when the port is omitted the result ends in ":3820".
            _networkLaunchEndPoint = String.Format("http://{0}:{1}", ip, port);
        }

        /// <summary>
        /// Set the local host network address and ip and port number used to connect to the Alnevan.Host Service service
        /// </summary>
        /// <param name="ip">
        /// The ip address of the machine running the Alnevan.Host service
        /// </param>
        /// <param name="port">
        /// The port the Alnevan.Host service is listening on.
        /// </param>
        public static void SetNetworkServiceEndPoint(string ip, string port = LOCAL_SERVICE_PORT)
        {
            // Works like the launch setter but fills the service field; when the port is omitted
            // the result ends in ":3821". Only ServiceUrl reads this value.
            _networkServiceEndPoint = String.Format("http://{0}:{1}", ip, port);
        }

        /// <summary>
        /// Builds on LaunchUrl, so for LOCAL it follows any address set through
        /// SetNetworkLaunchEndPoint.
        /// </summary>
        public static string PrintEula(Environment environment)
        {
            return string.Format("{0}/Account/PrintEula", LaunchUrl(environment));
        }

        /// <summary>
        /// Appends a fixed path to the launch base with no separator added, which relies on every
        /// launch base having no trailing slash.
        /// </summary>
        public static string ForgotPasswordUrl(Environment environment)
        {
            return LaunchUrl(environment) + "/Web/ForgotPassword";
        }

        /// <summary>
        /// Every named environment except LOCAL has a fixed https host. The case list matches
        /// LaunchUrl case for case, so adding an environment means adding it to both switches.
        /// </summary>
        public static string ServiceUrl(Environment environment)
        {
            switch (environment)
            {
                case Environment.BETA:
                    return "https://betaservice.vendor.example";
                case Environment.CBRESANDBOX:
                    return "https://cbresandboxservice.vendor.example";
                case Environment.CLARKSTAGING:
                    return "https://clarkstagingservice.vendor.example";
                case Environment.DEV:
                    return "https://devservice.vendor.example";
                case Environment.LOCAL:
                    // A configured network service endpoint takes priority; an empty or null field
                    // means none has been set.
                    if (!string.IsNullOrEmpty(_networkServiceEndPoint))
                    {
                        return _networkServiceEndPoint;
                    }
                    // Without a configured endpoint, LOCAL uses http on localhost with the default
                    // service port, which gives a base ending in ":3821".
                    return string.Format("http://localhost:{0}", LOCAL_SERVICE_PORT);
                case Environment.QA:
                    return "https://qaservice.vendor.example";
                case Environment.SUPPORT:
                    return "https://sptservice.vendor.example";
                case Environment.HUB:
                    return "https://hubservice.vendor.example";
                case Environment.PARTNERS:
                    return "https://partnersservice.vendor.example";
                case Environment.DEMO:
                    return "https://demoservice.vendor.example";
                case Environment.HANI:
                    return "https://haniservice.vendor.example";
                case Environment.LUNA:
                    return "https://lunaservice.vendor.example";
                case Environment.QAR:
                    return "https://qarservice.vendor.example";
                case Environment.SANDBOX:
                    return "https://sandboxservice.vendor.example";
                case Environment.TESTDRIVE:
                    return "https://testdriveservice.vendor.example";
                case Environment.ALPHA:
                    return "https://alphaservice.vendor.example";
                case Environment.BRAVO:
                    return "https://bravoservice.vendor.example";
                case Environment.CHARLIE:
                    return "https://charlieservice.vendor.example";
                case Environment.DELTA:
                    return "https://deltaservice.vendor.example";
                case Environment.ECHO:
                    return "https://echoservice.vendor.example";
                case Environment.FOXTROT:
                    return "https://foxtrotservice.vendor.example";
                case Environment.GOLF:
                    return "https://golfservice.vendor.example";
                case Environment.HOTEL:
                    return "https://hotelservice.vendor.example";
                case Environment.INDIA:
                    return "https://indiaservice.vendor.example";
                case Environment.JULIETT:
                    return "https://juliettservice.vendor.example";
                case Environment.KILO:
                    return "https://kiloservice.vendor.example";
                case Environment.LIMA:
                    return "https://limaservice.vendor.example";
                case Environment.MIKE:
                    return "https://mikeservice.vendor.example";
                case Environment.NOVEMBER:
                    return "https://novemberservice.vendor.example";
                case Environment.OSCAR:
                    return "https://oscarservice.vendor.example";
                case Environment.PAPA:
                    return "https://papaservice.vendor.example";
                case Environment.QUEBEC:
                    return "https://quebecservice.vendor.example";
                case Environment.ROMEO:
                    return "https://romeoservice.vendor.example";
                case Environment.SIERRA:
                    return "https://sierraservice.vendor.example";
                case Environment.TANGO:
                    return "https://tangoservice.vendor.example";
                case Environment.UNIFORM:
                    return "https://uniformservice.vendor.example";
                case Environment.VICTOR:
                    return "https://victorservice.vendor.example";
                case Environment.WHISKY:
                    return "https://whiskyservice.vendor.example";
                case Environment.XRAY:
                    return "https://xrayservice.vendor.example";
                case Environment.YANKEE:
                    return "https://yankeeservice.vendor.example";
                case Environment.ZULU:
                    return "https://zuluservice.vendor.example";
            }
            // Any value not listed above, including one added to the enum but not to this switch,
            // gets this general host instead of throwing.
            return "https://service.vendor.example";
        }

        public static string MessageActionUrl(Environment environment)
        {
            // Like the other helpers, this targets the launch host, not the service host.
            return string.Format("{0}/MessageAction", LaunchUrl(environment));
        }

        /// <summary>
        /// Every page URL built by this class starts from this base. Every case returns an https
        /// host except LOCAL, which uses http.
        /// </summary>
        public static string LaunchUrl(Environment environment)
        {
            switch (environment)
            {
                case Environment.BETA:
                    return "https://betalaunch.vendor.example";
                case Environment.CBRESANDBOX:
                    return "https://cbresandboxlaunch.vendor.example";
                case Environment.CLARKSTAGING:
                    return "https://clarkstaginglaunch.vendor.example";
                case Environment.DEV:
                    return "https://devlaunch.vendor.example";
                case Environment.LOCAL:
                    // A configured network launch endpoint takes priority; an empty or null field
                    // means none has been set.
                    if (!string.IsNullOrEmpty(_networkLaunchEndPoint))
                    {
                        return _networkLaunchEndPoint;
                    }
                    // Without a configured endpoint, LOCAL uses http on localhost with the default
                    // launch port, which gives a base ending in ":3820".
                    return string.Format("http://localhost:{0}", LOCAL_LAUNCH_PORT);
                case Environment.QA:
                    return "https://qalaunch.vendor.example";
                case Environment.SUPPORT:
                    return "https://sptlaunch.vendor.example";
                case Environment.HUB:
                    return "https://hublaunch.vendor.example";
                case Environment.PARTNERS:
                    return "https://partnerslaunch.vendor.example";
                case Environment.DEMO:
                    return "https://demolaunch.vendor.example";
                case Environment.HANI:
                    return "https://hanilaunch.vendor.example";
                case Environment.LUNA:
                    return "https://lunalaunch.vendor.example";
                case Environment.QAR:
                    return "https://qarlaunch.vendor.example";
                case Environment.SANDBOX:
                    return "https://sandboxlaunch.vendor.example";
                case Environment.TESTDRIVE:
                    return "https://testdrivelaunch.vendor.example";
                case Environment.ALPHA:
                    return "https://alphalaunch.vendor.example";
                case Environment.BRAVO:
                    return "https://bravolaunch.vendor.example";
                case Environment.CHARLIE:
                    return "https://charlielaunch.vendor.example";
                case Environment.DELTA:
                    return "https://deltalaunch.vendor.example";
                case Environment.ECHO:
                    return "https://echolaunch.vendor.example";
                case Environment.FOXTROT:
                    return "https://foxtrotlaunch.vendor.example";
                case Environment.GOLF:
                    return "https://golflaunch.vendor.example";
                case Environment.HOTEL:
                    return "https://hotellaunch.vendor.example";
                case Environment.INDIA:
                    return "https://indialaunch.vendor.example";
                case Environment.JULIETT:
                    return "https://juliettlaunch.vendor.example";
                case Environment.KILO:
                    return "https://kilolaunch.vendor.example";
                case Environment.LIMA:
                    return "https://limalaunch.vendor.example";
                case Environment.MIKE:
                    return "https://mikelaunch.vendor.example";
                case Environment.NOVEMBER:
                    return "https://novemberlaunch.vendor.example";
                case Environment.OSCAR:
                    return "https://oscarlaunch.vendor.example";
                case Environment.PAPA:
                    return "https://papalaunch.vendor.example";
                case Environment.QUEBEC:
                    return "https://quebeclaunch.vendor.example";
                case Environment.ROMEO:
                    return "https://romeolaunch.vendor.example";
                case Environment.SIERRA:
                    return "https://sierralaunch.vendor.example";
                case Environment.TANGO:
                    return "https://tangolaunch.vendor.example";
                case Environment.UNIFORM:
                    return "https://uniformlaunch.vendor.example";
                case Environment.VICTOR:
                    return "https://victorlaunch.vendor.example";
                case Environment.WHISKY:
                    return "https://whiskylaunch.vendor.example";
                case Environment.XRAY:
                    return "https://xraylaunch.vendor.example";
                case Environment.YANKEE:
                    return "https://yankeelaunch.vendor.example";
                case Environment.ZULU:
                    return "https://zululaunch.vendor.example";
            }
            // Any value not listed above falls back to this general launch host instead of
            // throwing, as ServiceUrl does.
            return "https://launch.vendor.example";
        }

        public static string LinkURL(Environment environment, string link)
        {
            string launchUrl = LaunchUrl(environment);
            // The link text is inserted as given after "/link/", so any escaping it needs must
            // already be done by the caller.
            return string.Format("{0}/link/{1}", launchUrl, link);
        }

        public static string HasUpdateUrl(Environment environment)
        {
            // Both host update helpers use the launch base, so for LOCAL they reach whichever
            // launch endpoint is currently set.
            return LaunchUrl(environment) + "/Host/GetVersionInfo";
        }

        public static string HostBinaryUrl(Environment environment)
        {
            // Shares the "/Host/" path prefix with HasUpdateUrl and differs only in the final
            // segment.
            return LaunchUrl(environment) + "/Host/GetVersion";
        }
    }
}
