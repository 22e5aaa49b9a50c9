/*
 * Converts a WeatherConfiguration to and from XML through the LoaderBase hooks, storing a postal
 * code, flags, the last intake time and a nested schedule. The schedule is delegated to
 * WeatherCollectionScheduleLoader in both directions. On write its element is placed inside the
 * Schedule value. On read that value is taken as text and parsed back into an element before the
 * schedule loader sees it.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class WeatherConfigurationLoader : LoaderBase<WeatherConfiguration>
    {
        public WeatherConfigurationLoader() : base("WeatherConfiguration", "WeatherConfigurations") { }

        protected override void createFromXml(XElement weatherConfigurationXml, WeatherConfiguration weatherConfiguration)
        {
            if (weatherConfigurationXml.Element("Key") != null)
            {
                var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
                weatherConfiguration.Key = keyLoader.CreateFromXml(weatherConfigurationXml.Element("Key"));
            }
            else
                weatherConfiguration.Key = new alnevan.galnelio.entity.EntityKey();

            // XElement.Parse throws on text that is not one well-formed element, so loading
            // requires a Schedule value holding the schedule's XML.
            weatherConfiguration.Schedule = new WeatherCollectionScheduleLoader().CreateFromXml(XElement.Parse(weatherConfigurationXml.GetString("Schedule")));
            weatherConfiguration.PostalCode = weatherConfigurationXml.GetString("PostalCode");
            weatherConfiguration.IsEnabled = weatherConfigurationXml.GetBool("IsEnabled");
            weatherConfiguration.LastIntake = weatherConfigurationXml.GetDateTime("LastIntake");
            weatherConfiguration.EndDateExists = weatherConfigurationXml.GetBool("EndDateExists");
        }

        protected override void createXml(WeatherConfiguration weatherConfiguration, XElement weatherConfigurationXml)
        {
            var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
            weatherConfigurationXml.Add(keyLoader.CreateXml(weatherConfiguration.Key));
           
            weatherConfigurationXml.SetValue("PostalCode", weatherConfiguration.PostalCode);
            weatherConfigurationXml.SetValue("IsEnabled", weatherConfiguration.IsEnabled);
            // LastIntake is written with DateTime.MinValue as the third argument, the same zero
            // value the schedule loader passes for its DateTime fields.
            weatherConfigurationXml.SetValue("LastIntake", weatherConfiguration.LastIntake, DateTime.MinValue);
            weatherConfigurationXml.SetValue("EndDateExists", weatherConfiguration.EndDateExists);

            // The SetValue overload that takes an object gets the element, so the schedule
            // element is handed over as a value and not as a string.
            weatherConfigurationXml.SetValue("Schedule", new WeatherCollectionScheduleLoader().CreateXml(weatherConfiguration.Schedule));
        }
    }
}
