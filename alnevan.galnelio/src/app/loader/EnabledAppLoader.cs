/*
 * Converts EnabledApp values, each with a name, label, description and an optional nested app
 * configuration, to and from XML, either one at a time or as an EnabledApps list. It stands alone
 * rather than deriving from a loader base, and it creates an AppConfigurationLoader only when a
 * nested configuration is present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class EnabledAppLoader
    {
     
        public EnabledApp CreateFromXml(XElement enabledAppXml)
        {
             EnabledApp configEntry = new EnabledApp();

             configEntry.Name = enabledAppXml.GetString("Name");
             configEntry.Label = enabledAppXml.GetString("Label");
             configEntry.Description = enabledAppXml.GetString("Description");

             // The nested configuration is loaded only when an AppConfiguration child exists;
             // otherwise AppConfiguration is left unset.
             if (enabledAppXml.Element("AppConfiguration") != null)
             {
                 AppConfigurationLoader loader = new AppConfigurationLoader();
                 configEntry.AppConfiguration = loader.CreateFromXml(enabledAppXml.Element("AppConfiguration"));
             }

            return configEntry;
        }

        public XElement CreateXml(EnabledApp enabledApp)
        {
            // Name, Label and Description become XML attributes here. The XAttribute constructor
            // throws ArgumentNullException for a null value, so all three must be non-null before
            // writing.
            XElement configEntry = new XElement("EnabledApp",
               new XAttribute("Name", enabledApp.Name),
               new XAttribute("Label", enabledApp.Label),
               new XAttribute("Description", enabledApp.Description));


            if(enabledApp.AppConfiguration != null){
                AppConfigurationLoader loader = new AppConfigurationLoader();
                configEntry.Add(loader.CreateXml(enabledApp.AppConfiguration));
                
            }

            return configEntry;
        }

        /// <summary>
        /// The list itself must be non-null, and each entry goes through CreateXml, so each entry
        /// must meet that method's non-null rule.
        /// </summary>
        public XElement CreateEnabledAppListXml(List<EnabledApp> enabledApps)
        {
            XElement root = new XElement("EnabledApps");
            foreach (EnabledApp enabledApp in enabledApps)
            {
                root.Add(CreateXml(enabledApp));
            }

            return root;
        }
        public List<EnabledApp> CreateEnabledAppListFromXml(XElement enabledAppsXml)
        {
            // Only direct EnabledApp children are read, and the root's own name is not checked. A
            // root with no such children gives an empty list.
            return enabledAppsXml.Elements("EnabledApp")
                    .Select(reportEntryXml => CreateFromXml(reportEntryXml))
                    .ToList();
        }
  
        
    }
}
