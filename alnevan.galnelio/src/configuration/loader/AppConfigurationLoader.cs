using System.Linq;
using System.Text;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.autonumber.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.eula;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;

namespace alnevan.galnelio.configuration.loader
{
    /// <summary>
    /// Reads and writes an AppConfiguration as an "AppConfiguration" element, with
    /// "AppConfigurations" as the list element name passed to the base loader.
    /// </summary>
    public class AppConfigurationLoader : AppResourceLoaderBase<AppConfiguration>
    {
        public AppConfigurationLoader()
            : base("AppConfiguration", "AppConfigurations")
        {
        }

        /// <summary>
        /// Fills an existing AppConfiguration from XML. Every child section is optional; a missing
        /// element leaves the matching property or collection as it was, so collections are
        /// appended to, never replaced.
        /// </summary>
        protected override void createFromXml(XElement appConfigurationXml, AppConfiguration appConfiguration)
        {
            // The base loader reads the shared resource fields first, so this override adds only
            // the fields specific to configurations.
            base.createFromXml(appConfigurationXml, appConfiguration);

            appConfiguration.DisplayName = appConfigurationXml.GetString("DisplayName");
            appConfiguration.DisplayNameRaw = appConfigurationXml.GetString("DisplayNameRaw");
            appConfiguration.ItemDisplayName = appConfigurationXml.GetString("ItemDisplayName");
            appConfiguration.ItemDisplayNameRaw = appConfigurationXml.GetString("ItemDisplayNameRaw");
            appConfiguration.AppName = appConfigurationXml.GetString("AppName");
            appConfiguration.ListName = appConfigurationXml.GetString("ListName");
            appConfiguration.IsEnabled = appConfigurationXml.GetBool("IsEnabled");
            appConfiguration.DefaultDataView = appConfigurationXml.GetString("DefaultDataView");
            appConfiguration.DefaultView = appConfigurationXml.GetString("DefaultView");
            appConfiguration.DefaultList = appConfigurationXml.GetString("DefaultList");
            // An absent or unparsable value falls back to ListVisibilityType.Default.
            appConfiguration.ListVisibility = appConfigurationXml.GetEnum<ListVisibilityType>("ListVisibility", ListVisibilityType.Default);
            appConfiguration.HideAutoNumberConfiguration = appConfigurationXml.GetBool("HideAutoNumberConfiguration");
            appConfiguration.HideWorkflowConfiguration = appConfigurationXml.GetBool("HideWorkflowConfiguration");
            appConfiguration.HideHubConfiguration = appConfigurationXml.GetBool("HideHubConfiguration");
            appConfiguration.HideFieldConfiguration = appConfigurationXml.GetBool("HideFieldConfiguration");
            appConfiguration.HasSorts = appConfigurationXml.GetBool("HasSorts");
            // Unlike the other flags, AllowRootItems defaults to true when the element is missing.
            appConfiguration.AllowRootItems = appConfigurationXml.GetBool("AllowRootItems", true);
            appConfiguration.ItemCount = appConfigurationXml.GetLong("ItemCount", 0);
            // CountType is parsed from its string name and falls back to CountType.Total.
            appConfiguration.CountType = EnumHelper<CountType>.Parse(appConfigurationXml.GetString("CountType"), CountType.Total);
            appConfiguration.Description = appConfigurationXml.GetString("Description");
            appConfiguration.Label = appConfigurationXml.GetString("Label");

            if (appConfigurationXml.Element("CountDataSource") != null)
            {
                // The inner content is taken as it stands, so markup inside the element is kept in
                // the string; text alone is read unescaped, as createXml stores it.
                XElement countDataSourceXml = appConfigurationXml.Element("CountDataSource");
                appConfiguration.CustomCountDataSource = countDataSourceXml.HasElements ? countDataSourceXml.GetInnerContent() : countDataSourceXml.Value;
            }

            if (appConfigurationXml.Element("Key") != null)
            {
                EntityKeyLoader loader = new EntityKeyLoader();
                appConfiguration.Key = loader.CreateFromXml(appConfigurationXml.Element("Key"));
            }

            if (appConfigurationXml.Element("DataTagConfiguration") != null)
            {
                DataTagConfigurationLoader loader = new DataTagConfigurationLoader();
                appConfiguration.DataTagConfiguration = loader.CreateFromXml(appConfigurationXml.Element("DataTagConfiguration"));
            }

            if (appConfigurationXml.Element("EntityConfigurations") != null)
            {
                EntityConfigurationLoader loader = new EntityConfigurationLoader();
                // Only "EntityConfiguration" children are read; other element names inside the
                // wrapper are ignored.
                foreach (XElement entityConfigurationXml in appConfigurationXml.Element("EntityConfigurations").Elements("EntityConfiguration"))
                {
                    appConfiguration.EntityConfigs.Add(loader.CreateFromXml(entityConfigurationXml));
                }
            }

            if (appConfigurationXml.Element("NotificationConfigurations") != null)
            {
                NotificationConfigurationLoader loader = new NotificationConfigurationLoader();
                foreach (XElement notificationConfigurationXml in appConfigurationXml.Element("NotificationConfigurations").Elements("NotificationConfiguration"))
                {
                    appConfiguration.NotificationConfigurations.Add(loader.CreateFromXml(notificationConfigurationXml));
                }
            }

            if (appConfigurationXml.Element("NotificationMessageConfigurations") != null)
            {
                NotificationMessageLoader loader = new NotificationMessageLoader();
                foreach (XElement notificationMessageConfigurationXml in appConfigurationXml.Element("NotificationMessageConfigurations").Elements("NotificationMessage"))
                {
                    appConfiguration.NotificationMessageConfigurations.Add(loader.CreateFromXml(notificationMessageConfigurationXml));
                }
            }

            // The element name comes from EulaXml rather than a literal, so reading and writing
            // stay in step if that constant changes.
            if (appConfigurationXml.Element(EulaXml.EulaConfiguration) != null)
            {
                EulaConfigurationLoader loader = new EulaConfigurationLoader();
                appConfiguration.EulaConfig = loader.CreateFromXml(appConfigurationXml.Element(EulaXml.EulaConfiguration));
            }

            if (appConfigurationXml.Element("AutoNumberConfigurations") != null)
            {
                AutoNumberLoader loader = new AutoNumberLoader();
                foreach (XElement autoNumberConfigurationXml in appConfigurationXml.Element("AutoNumberConfigurations").Elements("AutoNumberConfiguration"))
                {
                    appConfiguration.AutoNumberConfigs.Add(loader.CreateFromXml(autoNumberConfigurationXml));
                }
            }

            if (appConfigurationXml.Element("WorkflowConfiguration") != null)
            {
                WorkflowConfigurationLoader loader = new WorkflowConfigurationLoader();
                appConfiguration.WorkflowConfiguration = loader.CreateFromXml(appConfigurationXml.Element("WorkflowConfiguration"));
            }

            if (appConfigurationXml.Element("DataViewConfiguration") != null)
            {
                alnevan.galnelio.dataview.loader.DataViewConfigurationLoader loader = new alnevan.galnelio.dataview.loader.DataViewConfigurationLoader();
                appConfiguration.DataViewConfiguration = loader.CreateFromXml(appConfigurationXml.Element("DataViewConfiguration"));
            }

            if (appConfigurationXml.Element(alnevan.galnelio.publishing.PublishingXml.PublishingConfiguration) != null)
            {
                alnevan.galnelio.publishing.loader.PublishingConfigurationLoader loader = new alnevan.galnelio.publishing.loader.PublishingConfigurationLoader();
                appConfiguration.PublishingConfiguration = loader.CreateFromXml(appConfigurationXml.Element(alnevan.galnelio.publishing.PublishingXml.PublishingConfiguration));
            }

            if (appConfigurationXml.Element("ExportImportConfigurations") != null)
            {
                ExportImportConfigurationLoader loader = new ExportImportConfigurationLoader();
                // The element name is plural here although it holds a single configuration object.
                appConfiguration.ExportImportConfiguration = loader.CreateFromXml(appConfigurationXml.Element("ExportImportConfigurations"));
            }

            MenuLoader menuLoader = new MenuLoader();
            // The menu is always assigned, even when there is no "Menu" element; what it becomes
            // then depends on MenuLoader.CreateFromParentXml.
            appConfiguration.Menu = menuLoader.CreateFromParentXml(appConfigurationXml, "Menu");

            XElement configEntitiesXml = appConfigurationXml.Element("ConfigEntities");
            if (configEntitiesXml != null)
            {
                ConfigEntityConfigurationLoader configEntityConfigurationLoader = new ConfigEntityConfigurationLoader();

                foreach (XElement configEntityXml in configEntitiesXml.Elements("ConfigEntity"))
                {
                    appConfiguration.ConfigEntities.Add(configEntityConfigurationLoader.CreateFromXml(configEntityXml));
                }
            }

            XElement dataSourcesXml = appConfigurationXml.Element("DataSources");
            if (dataSourcesXml != null)
            {
                DataSourceLoader loader = new DataSourceLoader();
                foreach (var el in dataSourcesXml.Elements("DataSource"))
                {
                    appConfiguration.DataSources.Add(loader.CreateFromXml(el));
                }
            }

            if (appConfigurationXml.Element("SharingConfiguration") != null)
            {
                SharingConfigurationLoader loader = new SharingConfigurationLoader();
                appConfiguration.SharingConfiguration = loader.CreateFromXml(appConfigurationXml.Element("SharingConfiguration"));
            }

            if (appConfigurationXml.Element("ReportConfiguration") != null)
            {
                ReportConfigurationLoader loader = new ReportConfigurationLoader();
                appConfiguration.ReportConfiguration = loader.CreateFromXml(appConfigurationXml.Element("ReportConfiguration"));
            }
        }

        /// <summary>
        /// Writes the configuration into an element supplied by the base loader. Collections and
        /// optional sections are written only when non-empty or non-null, which the reader accepts
        /// because every section is optional there.
        /// </summary>
        protected override void createXml(AppConfiguration appConfiguration, XElement appConfigurationXml)
        {
            // The base loader writes the shared resource fields before the fields specific to this
            // class are added.
            base.createXml(appConfiguration, appConfigurationXml);

            appConfigurationXml.SetValue("DisplayName", appConfiguration.DisplayName);
            appConfigurationXml.SetValue("DisplayNameRaw", appConfiguration.DisplayNameRaw);
            appConfigurationXml.SetValue("ItemDisplayName", appConfiguration.ItemDisplayName);
            appConfigurationXml.SetValue("ItemDisplayNameRaw", appConfiguration.ItemDisplayNameRaw);
            appConfigurationXml.SetValue("AppName", appConfiguration.AppName);
            appConfigurationXml.SetValue("ListName", appConfiguration.ListName);
            appConfigurationXml.SetValue("HideAutoNumberConfiguration", appConfiguration.HideAutoNumberConfiguration, false);
            appConfigurationXml.SetValue("HideWorkflowConfiguration", appConfiguration.HideWorkflowConfiguration, false);
            appConfigurationXml.SetValue("HideHubConfiguration", appConfiguration.HideHubConfiguration, false);
            appConfigurationXml.SetValue("HideFieldConfiguration", appConfiguration.HideFieldConfiguration, false);
            appConfigurationXml.SetValue("HasSorts", appConfiguration.HasSorts, false);
            // The default true matches the reader's, so only a false AllowRootItems is written.
            appConfigurationXml.SetValue("AllowRootItems", appConfiguration.AllowRootItems, true);
            // An ItemCount of 0 is left out, and the reader's default of 0 restores it.
            appConfigurationXml.SetValue("ItemCount", appConfiguration.ItemCount, 0L);
            // The enum is written by name, matching the string parse in createFromXml.
            appConfigurationXml.SetValue("CountType", appConfiguration.CountType.ToString());

            // Empty and null are both left out, so a round trip turns an empty string into
            // whatever the reader leaves in place.
            if (!string.IsNullOrEmpty(appConfiguration.CustomCountDataSource))
            {
                var customCountDataSourceElem = new XElement("CountDataSource");
                customCountDataSourceElem.Value = appConfiguration.CustomCountDataSource;
                appConfigurationXml.Add(customCountDataSourceElem);
            }

            appConfigurationXml.SetValue("IsEnabled", appConfiguration.IsEnabled, false);
            appConfigurationXml.SetValue("ListVisibility", appConfiguration.ListVisibility);
            appConfigurationXml.SetValue("DefaultList", appConfiguration.DefaultList);
            appConfigurationXml.SetValue("DefaultView", appConfiguration.DefaultView);
            appConfigurationXml.SetValue("DefaultDataView", appConfiguration.DefaultDataView);
            appConfigurationXml.SetValue("Label", appConfiguration.Label);
            appConfigurationXml.SetValue("Description", appConfiguration.Description);

            EntityKeyLoader keyLoader = new EntityKeyLoader();
            // The key is added without a null check, unlike every other section, so what happens
            // with a null Key depends on EntityKeyLoader.CreateXml.
            appConfigurationXml.Add(keyLoader.CreateXml(appConfiguration.Key));

            if (appConfiguration.DataTagConfiguration != null)
            {
                DataTagConfigurationLoader loader = new DataTagConfigurationLoader();
                XElement dataTagConfigXml = loader.CreateXml(appConfiguration.DataTagConfiguration);
                appConfigurationXml.Add(dataTagConfigXml);
            }

            if (appConfiguration.EntityConfigs.Any())
            {
                EntityConfigurationLoader loader = new EntityConfigurationLoader();
                XElement entityConfigurationsXml = new XElement("EntityConfigurations");
                foreach (EntityConfiguration entityConfig in appConfiguration.EntityConfigs)
                {
                    entityConfigurationsXml.Add(loader.CreateXml(entityConfig));
                }

                appConfigurationXml.Add(entityConfigurationsXml);
            }

            if (appConfiguration.NotificationConfigurations.Any())
            {
                NotificationConfigurationLoader loader = new NotificationConfigurationLoader();
                XElement notificationConfigurationsXml = new XElement("NotificationConfigurations");
                foreach (NotificationConfiguration notificationConfig in appConfiguration.NotificationConfigurations)
                {
                    notificationConfigurationsXml.Add(loader.CreateXml(notificationConfig));
                }

                appConfigurationXml.Add(notificationConfigurationsXml);
            }

            if (appConfiguration.NotificationMessageConfigurations.Any())
            {
                NotificationMessageLoader loader = new NotificationMessageLoader();
                XElement notificationMessageConfigurationsXml = new XElement("NotificationMessageConfigurations");
                foreach (NotificationMessageConfiguration notificationMessageConfig in appConfiguration.NotificationMessageConfigurations)
                {
                    notificationMessageConfigurationsXml.Add(loader.CreateXml(notificationMessageConfig));
                }

                appConfigurationXml.Add(notificationMessageConfigurationsXml);
            }

            if (appConfiguration.AutoNumberConfigs.Any())
            {
                AutoNumberLoader loader = new AutoNumberLoader();
                XElement autoNumberConfigsXml = new XElement("AutoNumberConfigurations");
                foreach (AutoNumber autoNumberConfig in appConfiguration.AutoNumberConfigs)
                {
                    autoNumberConfigsXml.Add(loader.CreateXml(autoNumberConfig));
                }

                appConfigurationXml.Add(autoNumberConfigsXml);
            }

            if (appConfiguration.WorkflowConfiguration != null)
            {
                WorkflowConfigurationLoader loader = new WorkflowConfigurationLoader();
                XElement workflowConfigurationsXml = loader.CreateXml(appConfiguration.WorkflowConfiguration);
                appConfigurationXml.Add(workflowConfigurationsXml);
            }

            if (appConfiguration.EulaConfig != null)
            {
                EulaConfigurationLoader loader = new EulaConfigurationLoader();
                XElement configXml = loader.CreateXml(appConfiguration.EulaConfig);
                appConfigurationXml.Add(configXml);
            }

            if (appConfiguration.DataViewConfiguration != null)
            {
                alnevan.galnelio.dataview.loader.DataViewConfigurationLoader loader = new alnevan.galnelio.dataview.loader.DataViewConfigurationLoader();
                XElement dataViewXml = loader.CreateXml(appConfiguration.DataViewConfiguration);
                appConfigurationXml.Add(dataViewXml);
            }

            if (appConfiguration.PublishingConfiguration != null)
            {
                alnevan.galnelio.publishing.loader.PublishingConfigurationLoader loader = new alnevan.galnelio.publishing.loader.PublishingConfigurationLoader();
                XElement configXml = loader.CreateXml(appConfiguration.PublishingConfiguration);
                appConfigurationXml.Add(configXml);
            }

            if (appConfiguration.ExportImportConfiguration != null)
            {
                ExportImportConfigurationLoader loader = new ExportImportConfigurationLoader();
                XElement configXml = loader.CreateXml(appConfiguration.ExportImportConfiguration);
                appConfigurationXml.Add(configXml);
            }

            if (appConfiguration.SharingConfiguration != null)
            {
                SharingConfigurationLoader loader = new SharingConfigurationLoader();
                XElement configXml = loader.CreateXml(appConfiguration.SharingConfiguration);
                appConfigurationXml.Add(configXml);
            }

            if (appConfiguration.ReportConfiguration != null)
            {
                ReportConfigurationLoader loader = new ReportConfigurationLoader();
                XElement configXml = loader.CreateXml(appConfiguration.ReportConfiguration);
                appConfigurationXml.Add(configXml);
            }

            if (appConfiguration.Menu != null)
            {
                MenuLoader menuLoader = new MenuLoader();
                menuLoader.CreateInParentXml(appConfigurationXml, "Menu", appConfiguration.Menu);
            }

            // The null checks here allow these collections to be null, while the earlier
            // collections are used without any check.
            if (appConfiguration.ConfigEntities != null && appConfiguration.ConfigEntities.Any())
            {
                ConfigEntityConfigurationLoader configEntityConfigurationLoader = new ConfigEntityConfigurationLoader();
                XElement list = configEntityConfigurationLoader.CreateListXml(appConfiguration.ConfigEntities);
                appConfigurationXml.Add(list);
            }

            if (appConfiguration.DataSources != null && appConfiguration.DataSources.Any())
            {
                DataSourceLoader loader = new DataSourceLoader();
                XElement list = new XElement("DataSources");
                foreach (DataSource ds in appConfiguration.DataSources)
                {
                    list.Add(loader.CreateXml(ds));
                }

                appConfigurationXml.Add(list);
            }
        }
    }
}
