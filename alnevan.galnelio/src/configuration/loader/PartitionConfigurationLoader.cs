/*
 * Reads and writes a partition configuration made of two optional parts, weather settings and box
 * settings, each delegated to its own loader. It fills the createFromXml and createXml hooks
 * declared by LoaderBase, whose constructor gets the strings PartitionConfiguration and
 * PartitionConfigurations.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
  public class PartitionConfigurationLoader : LoaderBase<PartitionConfiguration>
  {
    public PartitionConfigurationLoader()
      : base("PartitionConfiguration", "PartitionConfigurations")
    {

    }

    protected override void createFromXml(XElement partitionConfigurationXml,
                                          PartitionConfiguration partitionConfiguration)
    {
      // Each part is read only when its element exists. Otherwise Weather or Box keeps the
      // object's initial value.
      var weatherConfigurationXml = partitionConfigurationXml.Element(GalnelioXmlConstants.WeatherConfiguration);
      if (weatherConfigurationXml != null)
      {
        var weatherConfigurationLoader = new WeatherConfigurationLoader();
        partitionConfiguration.Weather = weatherConfigurationLoader.CreateFromXml(weatherConfigurationXml);
      }

      var boxConfigurationXml = partitionConfigurationXml.Element(GalnelioXmlConstants.BoxConfiguration);
      if (boxConfigurationXml != null)
      {
        var boxConfigurationLoader = new BoxConfigurationLoader();
        partitionConfiguration.Box = boxConfigurationLoader.CreateFromXml(boxConfigurationXml);
      }
    }

    protected override void createXml(PartitionConfiguration partitionConfiguration,
                                      XElement partitionConfigurationXml)
    {
      // Each part is written only when set. The element name is passed to the sub-loader so that
      // it matches the name the reader looks up.
      if (partitionConfiguration.Weather != null)
      {
        var loader = new WeatherConfigurationLoader();
        partitionConfigurationXml.Add(loader.CreateXml(partitionConfiguration.Weather, GalnelioXmlConstants.WeatherConfiguration));
      }

      if (partitionConfiguration.Box != null)
      {
        var loader = new BoxConfigurationLoader();
        partitionConfigurationXml.Add(loader.CreateXml(partitionConfiguration.Box, GalnelioXmlConstants.BoxConfiguration));
      }
    }
  }
}
