/*
 * Holds an environment's configuration and converts it to and from XML. ConfigurationLoader passes
 * the element names Configuration and Configurations to its LoaderBase base. Its two overrides map
 * AuthenticationUrl, ServiceVersion and Build between the element's child values and the object's
 * properties. The reading side and the writing side both take their names from the nested Xml
 * class, so a renamed constant changes both.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.net;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.environment
{
    public class Configuration
    {
        // Authentication URL for this environment
        public string AuthenticationUrl { get; set; }

        // Service version for this environment
        public int ServiceVersion { get; set; }

        // Build for this environment
        public string Build { get; set; }


    }

    public class ConfigurationLoader : LoaderBase<Configuration>
    {
        public static class Xml
        {
            public const string Configuration = "Configuration";
            public const string Configurations = "Configurations";
            public const string AuthenticationUrl = "AuthenticationUrl";
            public const string ServiceVersion = "ServiceVersion";
            public const string Build = "Build";
        }
        public ConfigurationLoader() : base(Xml.Configuration, Xml.Configurations)
        {
        }
        /// <summary>
        /// Fills a Configuration that already exists rather than creating one. ServiceVersion is
        /// read through GetInt as an integer, while the other two are read as strings.
        /// </summary>
        protected override void createFromXml(XElement configurationXml, Configuration configuration)
        {
            configuration.AuthenticationUrl = configurationXml.GetString(Xml.AuthenticationUrl);
            configuration.ServiceVersion = configurationXml.GetInt(Xml.ServiceVersion);
            configuration.Build = configurationXml.GetString(Xml.Build);
        }

        /// <summary>
        /// Writes the three properties back. ServiceVersion goes through the SetValue overload that
        /// takes an extra 0 argument, unlike the two string properties.
        /// </summary>
        protected override void createXml(Configuration configuration, XElement configurationXml)
        {
            configurationXml.SetValue(Xml.AuthenticationUrl, configuration.AuthenticationUrl);
            configurationXml.SetValue(Xml.ServiceVersion, configuration.ServiceVersion, 0);
            configurationXml.SetValue(Xml.Build, configuration.Build);
        }
    }
}
