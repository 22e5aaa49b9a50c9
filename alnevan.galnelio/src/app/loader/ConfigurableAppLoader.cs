/*
 * Maps a ConfigurableApp to and from XML under ConfigurableApp and ConfigurableApps, carrying its
 * name, label, enabled flag, list visibility and two nested collections. The configuration and
 * list loaders are static and built once, so every instance of this loader shares the same two
 * objects. Reading appends to the app's existing collections. Writing leaves out a collection that
 * is null or empty, so a missing wrapper on read simply adds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.configuration;
using alnevan.galnelio.applist.loader;

namespace alnevan.galnelio.app.loader
{
    public class ConfigurableAppLoader : LoaderBase<ConfigurableApp>
    {
        static AppConfigurationLoader _appConfigurationLoader;
        static AppListLoader _appListLoader;

        /// <summary>
        /// Runs once before the type is first used, so both shared loaders exist before any
        /// createFromXml or createXml call.
        /// </summary>
        static ConfigurableAppLoader()
        {
            _appConfigurationLoader = new AppConfigurationLoader();
            _appListLoader = new AppListLoader();
        }

        public ConfigurableAppLoader()
            : base("ConfigurableApp", "ConfigurableApps")
        { }

        protected override void createFromXml(XElement configurableAppXml, ConfigurableApp configurableApp)
        {
            configurableApp.AppName = configurableAppXml.GetString("AppName");
            configurableApp.Label = configurableAppXml.GetString("Label");
            configurableApp.IsEnabled = configurableAppXml.GetBool("IsEnabled");
            // ListVisibility falls back to Default when absent, whereas createXml always writes
            // it.
            configurableApp.ListVisibility = configurableAppXml.GetEnum<ListVisibilityType>("ListVisibility", ListVisibilityType.Default);
            
            XElement configurationsRoot = configurableAppXml.Element("Configurations");
            if (configurationsRoot != null)
            {
                // AddRange appends, so Configurations and Lists must already be non-null, and any
                // entries already present stay ahead of the loaded ones.
                configurableApp.Configurations.AddRange(_appConfigurationLoader.CreateListFromXml(configurationsRoot));
            }

            XElement listsRoot = configurableAppXml.Element("Lists");
            if (listsRoot != null)
            {
                configurableApp.Lists.AddRange(_appListLoader.CreateListFromXml(listsRoot));
            }
        }

        protected override void createXml(ConfigurableApp configurableApp, XElement configurableAppXml)
        {
            configurableAppXml.SetValue("AppName", configurableApp.AppName);
            configurableAppXml.SetValue("Label", configurableApp.Label);
            configurableAppXml.SetValue("IsEnabled", configurableApp.IsEnabled, false);
            configurableAppXml.SetValue("ListVisibility", configurableApp.ListVisibility.ToString());
           
            if (configurableApp.Configurations != null && configurableApp.Configurations.Any())
            {
                // The wrapper names passed here, Configurations and Lists, are the names
                // createFromXml looks for. Changing one side alone means written collections are
                // no longer read back.
                configurableAppXml.Add(_appConfigurationLoader.CreateListXml(configurableApp.Configurations, "Configurations"));
            }

            if (configurableApp.Lists != null && configurableApp.Lists.Any())
            {
                configurableAppXml.Add(_appListLoader.CreateListXml(configurableApp.Lists, "Lists"));
            }
        }
    }
}
