using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.service;
using alnevan.galnelio.net;


namespace alnevan.galnelio.environment
{
    /// <summary>
    /// Get environment's configuration.
    /// </summary>
    public class EnvironmentController
    {
        const int ServerTimeoutInMilliseconds = 30000;

        /// <summary>
        /// The handler is called once per request, with or without errors; Result is set only when
        /// the request completed without errors.
        /// </summary>
        public void GetEnvironmentConfiguration(string launchUrl, DataResultHandler<Configuration> dataResultHandler)
        {
            // The launch URL is used as given, so a trailing slash yields a doubled slash before
            // "environment".
            string getEnvironmentUrl = string.Format("{0}/environment", launchUrl);

            // get it directly from the server so don't use the cached client.
            AsyncHttpClient httpClient = new AsyncHttpClient(ThreadingType.Asynchronous, ServerTimeoutInMilliseconds, ServiceBase.DefaultHttpClientHandler);

            // call the environment service to get the configuration.
            httpClient.Post(getEnvironmentUrl, string.Empty, (result, elapsed, responseSize) =>
            {
                // The result is wrapped first so that error details reach the handler even when no
                // configuration is built.
                DataResult<Configuration> configurationResult = new DataResult<Configuration>(result);

                if (result.CompletedWithoutErrors)
                {
                    try
                    {
                        // transform the string into an xml document.
                        XElement configurationXml = XElement.Parse(result.Result);

                        // create the new configuration now.
                        ConfigurationLoader configurationLoader = new ConfigurationLoader();
                        // An error from XElement.Parse on a malformed body is caught below, so the
                        // handler is still called, without a Result.
                        Configuration configuration = configurationLoader.CreateFromXml(configurationXml);
                        configurationResult.Result = configuration;
                    }
                    catch (System.Xml.XmlException)
                    {
                    }
                }

                // When a default handler is set, the callback is marshalled through it; otherwise
                // it runs on the thread that completed the HTTP call.
                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler.Invoke(() =>
                    {
                        dataResultHandler.Invoke(configurationResult);
                    });
                }
                else
                {
                    dataResultHandler.Invoke(configurationResult);
                }

            });
        }
    }
}
