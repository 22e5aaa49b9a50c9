/*
 * Reads and writes a ConfigEntityConfiguration as XML through LoaderBase's createFromXml and
 * createXml hooks. Seven scalar fields map to child values of the same names. The optional
 * CurrentKey and CurrentEntity objects are handed to EntityKeyLoader and EntityLoader, which
 * consume or produce the nested Key and CurrentEntity elements. In both directions the
 * EntityLoader is built with the Session that the base class exposes.
 */
using System.Text;
using alnevan.galnelio.common;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class ConfigEntityConfigurationLoader : LoaderBase<ConfigEntityConfiguration>
    {
        public ConfigEntityConfigurationLoader()
            : base("ConfigEntity", "ConfigEntities")
        {
        }

        protected override void createFromXml(XElement configEntityConfigurationXml, ConfigEntityConfiguration configEntityConfiguration)
        {
            configEntityConfiguration.AppName = configEntityConfigurationXml.GetString("AppName");
            configEntityConfiguration.EntityDefName = configEntityConfigurationXml.GetString("EntityDefName");
            // The visibility flag is read as a BooleanType enum and falls back to
            // BooleanType.Default; createXml stores it as its ToString() text.
            configEntityConfiguration.IsVisibleInConfiguration = configEntityConfigurationXml.GetEnum<BooleanType>("IsVisibleInConfiguration", BooleanType.Default);
            configEntityConfiguration.OverrideView = configEntityConfigurationXml.GetString("OverrideView"); 
            configEntityConfiguration.PreviewView = configEntityConfigurationXml.GetString("PreviewView"); 
            configEntityConfiguration.ConfigurationLabel = configEntityConfigurationXml.GetString("ConfigurationLabel");
            configEntityConfiguration.EntityDataSource = configEntityConfigurationXml.GetString("EntityDataSource");

            // Key is optional: when there is no Key child, CurrentKey keeps whatever value the new
            // object already holds.
            XElement currentKeyXml = configEntityConfigurationXml.Element("Key");
            if (currentKeyXml != null)
            {
                EntityKeyLoader loader = new EntityKeyLoader();
                configEntityConfiguration.CurrentKey = loader.CreateFromXml(currentKeyXml);
            }

            // CurrentEntity is optional in the same way, and unlike the key loader its loader
            // needs the session.
            XElement currentEntityXml = configEntityConfigurationXml.Element("CurrentEntity");
            if (currentEntityXml != null)
            {
                EntityLoader loader = new EntityLoader(Session);
                configEntityConfiguration.CurrentEntity = loader.CreateFromXml(currentEntityXml);
            }
        }

        protected override void createXml(ConfigEntityConfiguration configEntityConfiguration, XElement configEntityConfigurationXml)
        {
            configEntityConfigurationXml.SetValue("AppName", configEntityConfiguration.AppName);
            configEntityConfigurationXml.SetValue("EntityDefName", configEntityConfiguration.EntityDefName);
            configEntityConfigurationXml.SetValue("IsVisibleInConfiguration", configEntityConfiguration.IsVisibleInConfiguration.ToString());
            configEntityConfigurationXml.SetValue("OverrideView", configEntityConfiguration.OverrideView);
            configEntityConfigurationXml.SetValue("PreviewView", configEntityConfiguration.PreviewView);
            configEntityConfigurationXml.SetValue("ConfigurationLabel", configEntityConfiguration.ConfigurationLabel);
            configEntityConfigurationXml.SetValue("EntityDataSource", configEntityConfiguration.EntityDataSource);

            // Null objects are skipped, so the matching element is simply absent, and
            // createFromXml's null checks then leave the property untouched.
            if (configEntityConfiguration.CurrentKey != null)
            {
                EntityKeyLoader keyLoader = new EntityKeyLoader();
                // createFromXml looks for this nested element under the name Key.
                configEntityConfigurationXml.Add(keyLoader.CreateXml(configEntityConfiguration.CurrentKey));
            }

            if (configEntityConfiguration.CurrentEntity != null)
            {
                EntityLoader loader = new EntityLoader(Session);
                // The second argument passes CurrentEntity, the same element name that
                // createFromXml looks up.
                configEntityConfigurationXml.Add(loader.CreateXml(configEntityConfiguration.CurrentEntity, "CurrentEntity"));
            }
        }
    }
}
