/*
 * Reads and writes an entity weather configuration: three text settings plus an optional list of
 * weather condition entries, which are delegated to WeatherConditionsLoader under the element name
 * WeatherConfiguration. The list helpers apply the single-item methods to each
 * EntityWeatherConfiguration child or item.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;

using alnevan.galnelio.utility;

namespace alnevan.galnelio.weather.loader
{
    public class EntityWeatherConfigurationLoader
    {
        public EntityWeatherConfiguration CreateFromXml(XElement entityWeatherConfigurationXml)
        {
            EntityWeatherConfiguration entityWeatherConfiguration = new EntityWeatherConfiguration();
            entityWeatherConfiguration.EntityDefName = entityWeatherConfigurationXml.GetString("EntityDefName");
            entityWeatherConfiguration.DisplayName = entityWeatherConfigurationXml.GetString("DisplayName");
            entityWeatherConfiguration.Schedule = entityWeatherConfigurationXml.GetString("Schedule");
           

            // The WeatherConfigurations wrapper is optional; when absent, WeatherConditions is
            // left as the constructor made it, which matches what CreateXml writes for an empty
            // list.
            XElement weatherConditionsElement = entityWeatherConfigurationXml.Element("WeatherConfigurations");
            if (weatherConditionsElement != null)
            {
                WeatherConditionsLoader loader = new WeatherConditionsLoader();

                // Only direct children named WeatherConfiguration are read, in document order;
                // children with any other name are skipped.
                foreach (XElement weatherConditionsXml in weatherConditionsElement.Elements("WeatherConfiguration"))
                {
                    entityWeatherConfiguration.WeatherConditions.Add(loader.CreateFromXml(weatherConditionsXml));
                }
            }

            return entityWeatherConfiguration;
        }

        public XElement CreateXml(EntityWeatherConfiguration entityWeatherConfiguration)
        {
            XElement weatherConfigurationXml = new XElement("EntityWeatherConfiguration");
            weatherConfigurationXml.SetValue("EntityDefName", entityWeatherConfiguration.EntityDefName, null);
            weatherConfigurationXml.SetValue("DisplayName", entityWeatherConfiguration.DisplayName, null);
            weatherConfigurationXml.SetValue("Schedule", entityWeatherConfiguration.Schedule, null);
           
            // The wrapper is written only when there is at least one entry, so an empty list
            // produces no WeatherConfigurations element.
            if (entityWeatherConfiguration.WeatherConditions.Count > 0)
            {
                XElement weatherConditionsElement = new XElement("WeatherConfigurations");
                WeatherConditionsLoader loader = new WeatherConditionsLoader();
                foreach (WeatherConditions weatherConditions in entityWeatherConfiguration.WeatherConditions)
                {
                    // Passing WeatherConfiguration as the element name keeps the writer in step
                    // with the name that CreateFromXml looks for.
                    weatherConditionsElement.Add(loader.CreateXml(weatherConditions, "WeatherConfiguration"));
                }

                weatherConfigurationXml.Add(weatherConditionsElement);
            }

            return weatherConfigurationXml;
        }

        public List<EntityWeatherConfiguration> CreateListFromXml(XElement entityweatherConfigurationXml)
        {
            List<EntityWeatherConfiguration> entityWeatherConfigurations = new List<EntityWeatherConfiguration>();
            foreach (XElement xml in entityweatherConfigurationXml.Elements("EntityWeatherConfiguration"))
            {
                entityWeatherConfigurations.Add(CreateFromXml(xml));
            }

            return entityWeatherConfigurations;
        }

        /// <summary>
        /// Uses yield return, so no XML is built until the result is enumerated, and each
        /// enumeration builds new elements.
        /// </summary>
        public IEnumerable<XElement> CreateListXml(IEnumerable<EntityWeatherConfiguration> entityWeatherConfigurations)
        {
            foreach (EntityWeatherConfiguration entityWeatherConfiguration in entityWeatherConfigurations)
            {
                yield return CreateXml(entityWeatherConfiguration);
            }
        }
    }
}
