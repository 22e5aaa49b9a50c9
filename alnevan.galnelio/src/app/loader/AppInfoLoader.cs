/*
 * Converts AppInfo to and from an AppInfo element through LoaderBase. createFromXml reads the
 * scalar fields, then hands each optional child element to its own loader (licence requirements,
 * configurations, lists, EULAs, entity definitions, roles, UI actions, events and scripts,
 * statistics, keyed entity sets). Cost, hub, currency and mobile data are instead wrapped in a
 * PropertyCollection and passed to the matching type. createXml writes these pieces back but
 * leaves out null or empty parts and a few default-valued fields. Because of this, a section
 * missing on read means the matching member keeps whatever appInfo already held. The Names class
 * holds the element names for the hub and currency sections, so reading and writing agree on them.
 */
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.currency;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.mobile;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppInfoLoader : LoaderBase<AppInfo>
    {
        /// <summary>
        /// Element names used on both the read and write sides for hub and currency data.
        /// </summary>
        private static class Names
        {
            public const string HubInfo = "HubInfo";
            public const string DomainCurrency = "DomainCurrency";
            public const string ProjectCurrency = "ProjectCurrency";
            public const string CurrencyDefinition = "CurrencyDefinition";
            public const string CurrencyDefinitions = "CurrencyDefinitions";
        }

        public AppInfoLoader(SessionInstance session) : base("AppInfo", "AppInfos", session)
        {
        }

        /// <summary>
        /// Every optional section below is checked for presence. An absent section is skipped, so
        /// its member keeps its current value.
        /// </summary>
        protected override void createFromXml(XElement appInfoXml, AppInfo appInfo)
        {
            appInfo.Ref = appInfoXml.GetString("Ref");
            appInfo.Name = appInfoXml.GetString("Name");
            appInfo.Label = appInfoXml.GetString("Label");
            appInfo.Description = appInfoXml.GetString("Description");
            appInfo.IsConfigurable = appInfoXml.GetBool("IsConfigurable");
            // Both version numbers are read as long.
            appInfo.AppVersion = appInfoXml.GetLong("AppVersion");
            appInfo.AppVersionLabel = appInfoXml.GetString("AppVersionLabel");
            appInfo.StoreVersion = appInfoXml.GetLong("StoreVersion");
            appInfo.IsEnabled = appInfoXml.GetBool("IsEnabled");
            appInfo.EulaRequired = appInfoXml.GetBool("EulaRequired");
            appInfo.AppScope = appInfoXml.GetEnum<AppScope>("AppScope", AppScope.Default);
            appInfo.IsExtended = appInfoXml.GetBool("IsExtended");
            appInfo.Extensions = appInfoXml.GetString("Extensions");

            appInfo.WorkflowDefaultView = appInfoXml.GetString("WorkflowDefaultView");

            appInfo.DomainUserMeetsLicenseRequirements = appInfoXml.GetBool("DomainUserMeetsLicenseRequirements");

            // The element read here is named CreatedDateTime, the same name createXml writes.
            var createDateTime = appInfoXml.GetDateTime("CreatedDateTime");
            appInfo.CreatedDateTime = createDateTime;

            XElement licReq = appInfoXml.Element("LicenseRequirements");
            if (licReq != null)
            {
                var loader = new LicenseRequirementLoader();
                appInfo.LicenseRequirements = loader.CreateFromXml(licReq);
            }

            XElement appConfigs = appInfoXml.Element("AppConfigurations");
            if (appConfigs != null)
            {
                var loader = new AppConfigurationLoader();
                // Configurations and Lists are appended with AddRange rather than replaced. Any
                // entries already in appInfo are kept, and the parsed ones follow them.
                appInfo.Configurations.AddRange(loader.CreateListFromXml(appConfigs));
            }

            XElement lists = appInfoXml.Element("AppLists");
            if (lists != null)
            {
                var loader = new AppListLoader();
                appInfo.Lists.AddRange(loader.CreateListFromXml(lists));
            }

            XElement eulasXml = appInfoXml.Element("Eulas");
            if (eulasXml != null)
            {
                var loader = new EulaLoader();
                // RequiredEulas, and below EntityDefs, Roles and AppEntities, are replaced by a
                // newly built list rather than appended to. For EntityDefs and Roles, the
                // replacement happens only when the loader returns a non-null result.
                appInfo.RequiredEulas = loader.CreateListFromXml(eulasXml).ToList();
            }

            XElement entityDefsXml = appInfoXml.Element("EntityDefs");
            if (entityDefsXml != null)
            {
                var loader = new EntityDefLoader();
                var entityDefs = loader.CreateListFromXml(entityDefsXml);
                if (entityDefs != null)
                {
                    appInfo.EntityDefs = entityDefs.ToList();
                }
            }

            XElement rolesXml = appInfoXml.Element("Roles");
            if (rolesXml != null)
            {
                var loader = new app.loader.AppRoleLoader();
                var roles = loader.CreateListFromXml(rolesXml);
                if (roles != null)
                {
                    appInfo.Roles = roles.ToList();
                }
            }

            // Any Ui element yields a new AppUiInfo, even one with no children. Each of its three
            // sections reads only children with the singular name, for example Action under
            // Actions and CompiledScript under CompiledScripts.
            XElement ui = appInfoXml.Element("Ui");
            if (ui != null)
            {
                AppUiInfo appUiInfo = new AppUiInfo();

                XElement actions = ui.Element("Actions");
                if (actions != null)
                {
                    var loader = new ActionLoader();
                    foreach (var action in actions.Elements("Action"))
                    {
                        appUiInfo.Actions.Add(loader.CreateFromXml(action));
                    }
                }

                XElement events = ui.Element("Events");
                if (events != null)
                {
                    var loader = new EventLoader();
                    foreach (var evt in events.Elements("Event"))
                    {
                        appUiInfo.Events.Add(loader.CreateFromXml(evt));
                    }
                }

                XElement scripts = ui.Element("CompiledScripts");
                if (scripts != null)
                {
                    var loader = new CompiledScriptLoader();
                    foreach (var script in scripts.Elements("CompiledScript"))
                    {
                        appUiInfo.Scripts.Add(loader.CreateFromXml(script));
                    }
                }

                appInfo.Ui = appUiInfo;
            }

            XElement statistic = appInfoXml.Element("Statistic");
            if (statistic != null)
            {
                var loader = new AppStatisticLoader();
                appInfo.Statistic = loader.CreateFromXml(statistic);
            }

            XElement keyedEntitySetsXml = appInfoXml.Element("KeyedEntitySets");
            if (keyedEntitySetsXml != null)
            {
                var loader = new KeyedEntitySetLoader();
                appInfo.AppEntities = loader.CreateListFromXml(keyedEntitySetsXml).ToList();
            }


            // Read from an element named App.CostConfiguration, with "CostConfiguration" passed to
            // the PropertyCollection. createXml produces this section through
            // Properties.CreateXml("App").
            XElement appCostXml = appInfoXml.Element("App.CostConfiguration");
            if (appCostXml != null)
            {
                var appPropertyCollection = new alnevan.galnelio.property.PropertyCollection(appCostXml, "CostConfiguration");
                appInfo.CostConfiguration = new cost.CostConfiguration(appPropertyCollection);
            }

            // Hub data is not wrapped: the HubInfo element itself feeds the PropertyCollection.
            var hubInfoXml = appInfoXml.Element(Names.HubInfo);
            if (hubInfoXml != null)
            {
                var hubProperties = new alnevan.galnelio.property.PropertyCollection(hubInfoXml);
                var hubInfo = new hub.HubInfo(hubProperties);
                appInfo.Hub = hubInfo;
            }

            // Project and domain currencies are each wrapped. The outer ProjectCurrency or
            // DomainCurrency element must hold a CurrencyDefinition child, and that child becomes
            // the PropertyCollection. A wrapper without it sets nothing.
            var projCurrencyXml = appInfoXml.Element(Names.ProjectCurrency);
            if (projCurrencyXml != null)
            {
                var currCurrXml = projCurrencyXml.Element(Names.CurrencyDefinition);
                if(currCurrXml != null)
                {
                    var projCurrProps = new alnevan.galnelio.property.PropertyCollection(currCurrXml);
                    appInfo.ProjectCurrency = new CurrencyDefinition(projCurrProps);
                }
            }
           
            var domCurrencyXml = appInfoXml.Element(Names.DomainCurrency);
            if (domCurrencyXml != null)
            {
                var domCurrencyPropXml = domCurrencyXml.Element(Names.CurrencyDefinition);
                if(domCurrencyPropXml != null)
                {
                    var domCurProps = new alnevan.galnelio.property.PropertyCollection(domCurrencyPropXml);
                    appInfo.DomainCurrency = new CurrencyDefinition(domCurProps);
                }
            }      

            // Available currencies have no wrapper: the CurrencyDefinitions element itself is the
            // source of the collection.
            var availCurrencyXml = appInfoXml.Element(Names.CurrencyDefinitions);
            if (availCurrencyXml != null)
            {
                var availCurrProps = new alnevan.galnelio.property.PropertyCollection(availCurrencyXml);
                appInfo.AvailableCurrencies = new alnevan.galnelio.currency.CurrencyDefinitionCollection(availCurrProps);
            }


            // Read from App.Mobile with "Mobile" passed to the PropertyCollection, in the same way
            // as the cost section.
            XElement projInfoMobXml = appInfoXml.Element("App.Mobile");
            if(projInfoMobXml != null)
            {
                var mobilePropertyCollection = new alnevan.galnelio.property.PropertyCollection(projInfoMobXml, "Mobile");
                appInfo.Mobile = new Mobile(mobilePropertyCollection);
            }
        }

        /// <summary>
        /// Writes the same fields as createFromXml but in a different order. The boolean fields and
        /// CreatedDateTime are passed a third argument equal to their type's default, false or
        /// default(DateTime).
        /// </summary>
        protected override void createXml(AppInfo appInfo, XElement appInfoXml)
        {
            appInfoXml.SetValue("Name", appInfo.Name);
            appInfoXml.SetValue("Label", appInfo.Label);
            appInfoXml.SetValue("Description", appInfo.Description);
            appInfoXml.SetValue("IsConfigurable", appInfo.IsConfigurable, false);
            appInfoXml.SetValue("AppVersion", appInfo.AppVersion);
            appInfoXml.SetValue("AppVersionLabel", appInfo.AppVersionLabel);
            appInfoXml.SetValue("Ref", appInfo.Ref);
            appInfoXml.SetValue("StoreVersion", appInfo.StoreVersion);
            appInfoXml.SetValue("IsExtended", appInfo.IsExtended, false);
            appInfoXml.SetValue("Extensions", appInfo.Extensions);
            appInfoXml.SetValue("EulaRequired", appInfo.EulaRequired, false);
            appInfoXml.SetValue("WorkflowDefaultView", appInfo.WorkflowDefaultView);
            appInfoXml.SetValue("DomainUserMeetsLicenseRequirements", appInfo.DomainUserMeetsLicenseRequirements, false);
            appInfoXml.SetValue("CreatedDateTime", appInfo.CreatedDateTime, default(DateTime));

            if (appInfo.LicenseRequirements != null)
            {
                // Licence requirements with empty AllLicenses, AnyLicenses and NoneOfLicenses lists
                // produce no element.
                if (appInfo.LicenseRequirements.AllLicenses.Count > 0 || appInfo.LicenseRequirements.AnyLicenses.Count > 0 || appInfo.LicenseRequirements.NoneOfLicenses.Count > 0)
                {
                    LicenseRequirementLoader loader = new LicenseRequirementLoader();
                    appInfoXml.Add(loader.CreateXml(appInfo.LicenseRequirements));
                }
            }

            // EntityDefs, RequiredEulas and Roles each write a list element only when they are
            // non-null and non-empty. On read, a missing list element leaves the member as it was.
            if (appInfo.EntityDefs != null && appInfo.EntityDefs.Count > 0)
            {
                var loader = new EntityDefLoader();
                var entityDefsXml = loader.CreateListXml(appInfo.EntityDefs);
                appInfoXml.Add(entityDefsXml);
            }

            if (appInfo.RequiredEulas != null && appInfo.RequiredEulas.Any())
            {
                var loader = new EulaLoader();
                var eulasXml = loader.CreateListXml(appInfo.RequiredEulas);
                appInfoXml.Add(eulasXml);
            }

            if (appInfo.Roles != null && appInfo.Roles.Count > 0)
            {
                var loader = new app.loader.AppRoleLoader();
                var rolesXml = loader.CreateListXml(appInfo.Roles);
                appInfoXml.Add(rolesXml);
            }

            // IsEnabled is written only when true, so false produces no element.
            if (appInfo.IsEnabled)
                appInfoXml.SetValue("IsEnabled", appInfo.IsEnabled, false);
            // Default scope is omitted. On read, the missing element falls back to
            // AppScope.Default, so Default survives the round trip.
            if (appInfo.AppScope != AppScope.Default)
            {
                appInfoXml.SetValue("AppScope", appInfo.AppScope.ToString());
            }

            if (appInfo.Configurations != null && appInfo.Configurations.Any())
            {
                var loader = new AppConfigurationLoader();
                // These two calls pass the container names explicitly, and they match the names
                // createFromXml looks for: AppConfigurations and AppLists.
                appInfoXml.Add(loader.CreateListXml(appInfo.Configurations, "AppConfigurations"));
            }

            if (appInfo.Lists != null && appInfo.Lists.Any())
            {
                var loader = new AppListLoader();
                appInfoXml.Add(loader.CreateListXml(appInfo.Lists, "AppLists"));
            }

            if (appInfo.Ui != null)
            {
                // The Ui element is written even when all three collections are empty. Reading it
                // back still produces a non-null Ui.
                XElement ui = new XElement("Ui");

                // Each section appears only when it has items; the read side tolerates a missing
                // section.
                if (appInfo.Ui.Actions.Count > 0)
                {
                    var actionloader = new ActionLoader();
                    var actions = new XElement("Actions");
                    foreach (var action in appInfo.Ui.Actions)
                    {
                        actions.Add(actionloader.CreateXml(action));
                    }
                    ui.Add(actions);
                }

                if (appInfo.Ui.Events.Count > 0)
                {
                    var eventloader = new EventLoader();
                    var events = new XElement("Events");
                    foreach (var evt in appInfo.Ui.Events)
                    {
                        events.Add(eventloader.CreateXml(evt));
                    }
                    ui.Add(events);
                }

                if (appInfo.Ui.Scripts.Count > 0)
                {
                    var scriptloader = new CompiledScriptLoader();
                    var scripts = new XElement("CompiledScripts");
                    foreach (var script in appInfo.Ui.Scripts)
                    {
                        scripts.Add(scriptloader.CreateXml(script));
                    }
                    ui.Add(scripts);
                }
                appInfoXml.Add(ui);
            }

            if (appInfo.Statistic != null)
            {
                var loader = new AppStatisticLoader();
                appInfoXml.Add(loader.CreateXml(appInfo.Statistic));
            }

            if (appInfo.AppEntities != null && appInfo.AppEntities.Any())
            {
                var loader = new KeyedEntitySetLoader();
                appInfoXml.Add(loader.CreateListXml(appInfo.AppEntities));
            }            

            if (appInfo.CostConfiguration != null)
            {
                // Serialised through the configuration's own property collection, using "App" as
                // the argument. The read side looks for App.CostConfiguration.
                var costConfigXml = appInfo.CostConfiguration.Properties.CreateXml("App");
                appInfoXml.Add(costConfigXml);
            }

            if (appInfo.Mobile != null)
            {
                // Written the same way as the cost section. The read side looks for App.Mobile.
                var appMobileXml = appInfo.Mobile.Properties.CreateXml("App");
                appInfoXml.Add(appMobileXml);
            }

            if (appInfo.Hub != null)
            {
                // Added without a wrapper. The read side takes the HubInfo element directly.
                var hubInfoXml = appInfo.Hub.Properties.CreateXml();
                appInfoXml.Add(hubInfoXml);
            }

            if (appInfo.ProjectCurrency != null)
            {
                // Wraps the project currency's properties in a ProjectCurrency element. The read
                // side expects a CurrencyDefinition child inside it.
                var projCurrencyXml = new XElement(Names.ProjectCurrency);
                var currencyDefinitionXml = appInfo.ProjectCurrency.Properties.CreateXml();
                projCurrencyXml.Add(currencyDefinitionXml);
                appInfoXml.Add(projCurrencyXml);
            }

            if (appInfo.DomainCurrency != null)
            {
                // Same wrapping as the project currency, under DomainCurrency.
                var domCurrencyXml = new XElement(Names.DomainCurrency);
                var currencyDefinitionXml = appInfo.DomainCurrency.Properties.CreateXml();
                domCurrencyXml.Add(currencyDefinitionXml);
                appInfoXml.Add(domCurrencyXml);
            }

            if (appInfo.AvailableCurrencies != null)
            {
                // Unlike the two single currencies, the available set is added with no wrapper.
                // The read side takes the CurrencyDefinitions element itself as the collection
                // source.
                var availCurrRelXml = appInfo.AvailableCurrencies.Properties.CreateXml();
                appInfoXml.Add(availCurrRelXml);
            }
        }
    }
}
