/*
 * Sends app-related requests to the server and turns the replies into typed results for callers.
 * Each public method follows the same path: build a Command for the App feature with named
 * parameters, create a CommandController from this controller's Settings and State, and execute
 * the command. In the callback, the raw command result is wrapped in a DataResult or Result, and
 * the reply XML in ResultXml is parsed with a loader only when the command completed without
 * errors. The outcome is then handed to the base class's processDataResult or processResult.
 * Results reach callers through the handler they pass in rather than through a return value. The
 * write methods serialize their input to XML text and send it as a single parameter.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.command;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.configuration;
using System.Xml.Linq;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.scenario;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.entity;


namespace alnevan.galnelio.app
{
    /// <summary>
    /// An app controller to handle commands related to apps.
    /// </summary>
    public class AppController : ControllerBase
    {
        /// <summary>
        /// Creates a new instance of AppController.
        /// </summary>
        /// <param name="settings">The controller settings.</param>
        /// <param name="controllerState">The controller state.</param>
        public AppController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {

        }

        /// <summary>
        /// Gets a collection of domain apps information.
        /// </summary>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetDomainAppsInfo(DataResultHandler<GetDomainAppsInfoResult> dataResultHandler)
        {
            // This command carries no parameters, and only the GetDomainAppsInfo child element of
            // the reply is read.
            Command getDomainAppsCommand = new Command(PlatformFeature.App, AppCommand.GetDomainAppsInfo);

            // Each method builds its own CommandController from the shared Settings and State, so
            // no controller instance is kept between calls.
            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getDomainAppsCommand, (commandResult) =>
                {
                    // Wrapping happens before any parsing, so a failed command still produces a
                    // DataResult for the handler, without this code assigning its Result.
                    DataResult<GetDomainAppsInfoResult> returnResult = new DataResult<GetDomainAppsInfoResult>(commandResult);

                    // On any error, parsing is skipped, so ResultXml is read only after the
                    // command reports success.
                    if (commandResult.CompletedWithoutErrors)
                    {
                        // Element returns the first direct child with this name, or null if none
                        // exists; in that case the loader receives null.
                        XElement appInfoRoot = commandResult.ResultXml.Element("GetDomainAppsInfo");

                        // This loader is constructed with the session from Settings, unlike the
                        // parameterless loaders used by some methods further down.
                        var loader = new GetDomainAppsInfoResultLoader(this.Settings.Session);

                        returnResult.Result = loader.CreateFromXml(appInfoRoot);
                    }

                    // This runs on both the success path and the failure path, so the handler is
                    // given every outcome.
                    this.processDataResult<GetDomainAppsInfoResult>(returnResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets a collection of information about the domain apps.
        /// </summary>
        /// <param name="appInfoRequest">The request to get all domain apps.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetAllDomainApps(AppInfoRequest appInfoRequest, DataResultHandler<List<AppInfo>> dataResultHandler)
        {
            // The same AppInfoRequest type is used by GetAppInfo, but this method reads only five
            // of its flags and sends neither Name nor PartitionId.
            Command getDomainAppsParameter = new Command(PlatformFeature.App, AppCommand.GetDomainApps);

            CommandController controller = new CommandController(this.Settings, this.State);

            // Each flag is forwarded unchanged under the parameter name shown, so renaming a
            // string here changes what the server receives.
            getDomainAppsParameter.AddParameter("IncludeStatistic", appInfoRequest.IncludeStatistic);
            getDomainAppsParameter.AddParameter("IncludeEntityDefs", appInfoRequest.IncludeEntityDefs);
            getDomainAppsParameter.AddParameter("InstalledOnly", appInfoRequest.InstalledOnly);
            getDomainAppsParameter.AddParameter("IncludeStoreVersion", appInfoRequest.IncludeStoreVersion);
            getDomainAppsParameter.AddParameter("IncludeAllHostTypes", appInfoRequest.IncludeAllHostTypes);

            controller.ExecuteCommand(getDomainAppsParameter, (result) =>
            {
                DataResult<List<AppInfo>> returnResult = new DataResult<List<AppInfo>>(result);

                if (result.CompletedWithoutErrors)
                {
                    // The list of apps is expected under an AppInfos child of the reply.
                    XElement appInfoRoot = result.ResultXml.Element("AppInfos");

                    AppInfoLoader loader = new AppInfoLoader(this.Settings.Session);
                    // CreateListFromXml yields a sequence, and ToList turns it into the List the
                    // handler's type requires.
                    returnResult.Result = loader.CreateListFromXml(appInfoRoot).ToList();
                }

                this.processDataResult<List<AppInfo>>(returnResult, dataResultHandler);
            });
        }
        /// <summary>
        /// Gets an AppGroupInfo for a given name and partition.
        /// </summary>
        /// <param name="appGroupInfoRequest">The request for an app group info.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetAppGroupInfo(AppGroupInfoRequest appGroupInfoRequest, DataResultHandler<AppGroupInfo> dataResultHandler)
        {
            // The group is identified by its name together with a partition id, and both are taken
            // from the request.
            Command appGroupInfoCommand = new Command(PlatformFeature.App, AppCommand.GetAppGroupInfo);
            appGroupInfoCommand.AddParameter("AppGroupName", appGroupInfoRequest.Name);
            appGroupInfoCommand.AddParameter("PartitionId", appGroupInfoRequest.PartitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(appGroupInfoCommand,
                (result) =>
                {
                    DataResult<AppGroupInfo> appGroupInfoResult = new DataResult<AppGroupInfo>(result);

                    if (result.CompletedWithoutErrors)
                    {
                        var loader = new AppGroupInfoLoader(this.Settings.Session);
                        // The AppGroupInfo child element is looked up and parsed in a single step,
                        // with the same session-bound loader type that GetRecentAppGroups uses.
                        appGroupInfoResult.Result = loader.CreateFromXml(result.ResultXml.Element("AppGroupInfo"));
                    }

                    this.processDataResult<AppGroupInfo>(appGroupInfoResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets information about an app.
        /// </summary>
        /// <param name="appInfoRequest">The request for the app info.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetAppInfo(AppInfoRequest appInfoRequest, DataResultHandler<AppInfo> dataResultHandler)
        {
            // Twelve parameters are sent: the app name, the partition id and ten Include flags
            // that select which parts of the app the server returns.
            Command appInfoCommand = new Command(PlatformFeature.App, AppCommand.GetAppInfo);
            appInfoCommand.AddParameter("AppName", appInfoRequest.Name);
            appInfoCommand.AddParameter("PartitionId", appInfoRequest.PartitionId);
            appInfoCommand.AddParameter("IncludeConfiguration", appInfoRequest.IncludeConfiguration);
            appInfoCommand.AddParameter("IncludeAppEntities", appInfoRequest.IncludeAppEntities);
            appInfoCommand.AddParameter("IncludeEntityDefs", appInfoRequest.IncludeEntityDefs);
            appInfoCommand.AddParameter("IncludeUi", appInfoRequest.IncludeUi);
            appInfoCommand.AddParameter("IncludeStoreVersion", appInfoRequest.IncludeStoreVersion);
            appInfoCommand.AddParameter("IncludeAllHostTypes", appInfoRequest.IncludeAllHostTypes);
            appInfoCommand.AddParameter("IncludeConfigEntities", appInfoRequest.IncludeConfigEntities);
            appInfoCommand.AddParameter("IncludeCostConfiguration", appInfoRequest.IncludeCostConfiguration);
            appInfoCommand.AddParameter("IncludeDefaultView", appInfoRequest.IncludeDefaultView);
            appInfoCommand.AddParameter("IncludeStatistic", appInfoRequest.IncludeStatistic);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(appInfoCommand, 
                (result) =>
                {
                    DataResult<AppInfo> appInfoResult = new DataResult<AppInfo>(result);

                    if (result.CompletedWithoutErrors)
                    {
                        AppInfoLoader loader = new AppInfoLoader(this.Settings.Session);
                        // The single AppInfo child element is parsed with the same loader type
                        // that GetAllDomainApps uses for its list.
                        appInfoResult.Result = loader.CreateFromXml(result.ResultXml.Element("AppInfo"));
                    }

                    this.processDataResult<AppInfo>(appInfoResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets entity definitions for an app.
        /// </summary>
        /// <param name="appName">The app name.</param>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetApplicationEntityDefs(string appName, DataResultHandler<List<EntityDef>> dataResultHandler)
        {
            Command getAppEntityDefsCommand = new Command(PlatformFeature.App, AppCommand.GetApplicationEntityDefs);
            
            // Only the app name is sent; no partition id is passed for this lookup.
            getAppEntityDefsCommand.AddParameter("AppName", appName);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getAppEntityDefsCommand,
                (executeResult) =>
                {
                    DataResult<List<EntityDef>> dataResult = new DataResult<List<EntityDef>>(executeResult);
                    // The result starts as an empty list before the success check, so a failed
                    // command reaches the handler with an empty list rather than an unassigned
                    // Result.
                    dataResult.Result = new List<EntityDef>();

                    if (dataResult.CompletedWithoutErrors)
                    {
                        // If the reply contains no EntityDefs element, this is null.
                        XElement entityDefsElement = executeResult.ResultXml.Element("EntityDefs");

                        // A missing EntityDefs element leaves the empty list in place instead of
                        // throwing.
                        if (entityDefsElement != null)
                        {
                            // Every direct child is parsed as one entity definition, whatever its
                            // element name, and the order of the document is kept; for example,
                            // three child elements give a list of three EntityDef entries.
                            foreach (XElement entityDefElement in entityDefsElement.Elements())
                            {
                                // A fresh parameterless loader is created for each child element.
                                EntityDefLoader loader = new EntityDefLoader();
                                dataResult.Result.Add(loader.CreateFromXml(entityDefElement));
                            }
                        }
                    }

                    this.processDataResult<List<EntityDef>>(dataResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets the enabled apps for the current partition.
        /// </summary>
        /// <param name="partitionId">The partition id to get all the apps available for this partition.</param>
        /// <param name="dataResultHandler">Handles the data results.</param>
        public void GetAvailablePartitionApps(long partitionId, DataResultHandler<List<EnabledApp>> dataResultHandler)
        {
            // Although the method is named after available apps, it sends the GetEnabledApps
            // command, scoped by the partition id below.
            Command getPartitionAppsCommand = new Command(PlatformFeature.App, AppCommand.GetEnabledApps);
            getPartitionAppsCommand.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getPartitionAppsCommand,
                (commandResult) =>
                {
                    DataResult<List<EnabledApp>> partitionAppsResult = new DataResult<List<EnabledApp>>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {

                        // The reply is read from an EnabledApps element, the same element that
                        // GetReportablePartitionApps reads.
                        XElement appConfigurations = commandResult.ResultXml.Element("EnabledApps");

                        EnabledAppLoader loader = new EnabledAppLoader();

                        // This loader returns a list directly, so no ToList is needed here.
                        partitionAppsResult.Result = loader.CreateEnabledAppListFromXml(appConfigurations);
                    }

                    this.processDataResult<List<EnabledApp>>(partitionAppsResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets configurable apps for the given partition.
        /// </summary>
        /// <param name="partitionId">The partition's id.</param>
        /// <param name="dataResultHandler">Hanldes the data result.</param>
        public void GetConfigurableAppConfigurations(long partitionId, DataResultHandler<List<ConfigurableApp>> dataResultHandler)
        {
            Command getConfigurableAppsCommand = new Command(PlatformFeature.App, AppCommand.GetConfigurableApps);
            // The partition id is the only parameter, and the server's reply is parsed as a list
            // of ConfigurableApp.
            getConfigurableAppsCommand.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getConfigurableAppsCommand,
                (commandResult) =>
                {
                    DataResult<List<ConfigurableApp>> configurableAppsResult = new DataResult<List<ConfigurableApp>>(commandResult);

                    if (configurableAppsResult.CompletedWithoutErrors)
                    {
                        ConfigurableAppLoader loader = new ConfigurableAppLoader();

                        // The ConfigurableApps element is looked up inline and passed to the
                        // loader, and the resulting sequence is turned into a List.
                        configurableAppsResult.Result = loader.CreateListFromXml(commandResult.ResultXml.Element("ConfigurableApps")).ToList();
                    }

                    this.processDataResult<List<ConfigurableApp>>(configurableAppsResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets shareable apps for the given partition.
        /// </summary>
        /// <param name="partitionId">The partition's id.</param>
        /// <param name="dataResultHandler">Hanldes the data result.</param>
        public void GetSharableApps(long partitionId, DataResultHandler<List<ConfigurableApp>> dataResultHandler)
        {
            // This differs from GetConfigurableAppConfigurations only in the command it sends; the
            // reply is parsed from the same ConfigurableApps element with the same loader.
            Command getConfigurableAppsCommand = new Command(PlatformFeature.App, AppCommand.GetShareableApps);
            getConfigurableAppsCommand.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getConfigurableAppsCommand,
                (commandResult) =>
                {
                    DataResult<List<ConfigurableApp>> configurableAppsResult = new DataResult<List<ConfigurableApp>>(commandResult);

                    if (configurableAppsResult.CompletedWithoutErrors)
                    {
                        ConfigurableAppLoader loader = new ConfigurableAppLoader();

                        configurableAppsResult.Result = loader.CreateListFromXml(commandResult.ResultXml.Element("ConfigurableApps")).ToList();
                    }

                    this.processDataResult<List<ConfigurableApp>>(configurableAppsResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets recently used app groups.
        /// </summary>
        /// <param name="dataResultHandler">The data result handler.</param>
        public void GetRecentAppGroups(DataResultHandler<List<AppGroupInfo>> dataResultHandler)
        {
            // No parameters are sent, so the recent app groups come from whatever the server keeps
            // for the current session or state.
            Command getRecentAppGroupsCommand = new Command(PlatformFeature.App, AppCommand.GetRecentAppGroups);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getRecentAppGroupsCommand,
                (result) =>
                {
                    DataResult<List<AppGroupInfo>> recentAppGroupsResult = new DataResult<List<AppGroupInfo>>(result);

                    if (result.CompletedWithoutErrors)
                    {
                        XElement appConfigurations = result.ResultXml.Element("AppGroupInfos");

                        // The loader is created inline with the session and used once; its
                        // sequence is turned into a List.
                        recentAppGroupsResult.Result = new AppGroupInfoLoader(this.Settings.Session).CreateListFromXml(appConfigurations).ToList();
                    }

                    this.processDataResult<List<AppGroupInfo>>(recentAppGroupsResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Gets reportable apps for the current partition.
        /// </summary>
        /// <param name="partitionId">The id of the partition.</param>
        /// <param name="dataResultHandler">Hanldes the data results.</param>
        public void GetReportablePartitionApps(long partitionId, DataResultHandler<List<EnabledApp>> dataResultHandler)
        {
            // This matches GetAvailablePartitionApps except for the GetReportableApps command, and
            // it uses the same element name and loader.
            Command getReportableAppsCommand = new Command(PlatformFeature.App, AppCommand.GetReportableApps);
            getReportableAppsCommand.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getReportableAppsCommand,
                (commandResult) =>
                {
                    DataResult<List<EnabledApp>> partitionAppsResult = new DataResult<List<EnabledApp>>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {
                        XElement appConfigurations = commandResult.ResultXml.Element("EnabledApps");

                        EnabledAppLoader loader = new EnabledAppLoader();

                        partitionAppsResult.Result = loader.CreateEnabledAppListFromXml(appConfigurations);
                    }

                    this.processDataResult<List<EnabledApp>>(partitionAppsResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Sends recently used app groups to the server.
        /// </summary>
        /// <param name="appGroupInfos">The app group infos.</param>
        /// <param name="resultHandler">Handles the results.</param>
        public void SaveRecentAppGroups(List<AppGroupInfo> appGroupInfos, ResultHandler resultHandler) 
        {
            Command saveAppGroupsCommand = new Command(PlatformFeature.App, AppCommand.SaveRecentAppGroups);
            // The groups are serialized with AppGroupInfoLoader, the same loader type that reads
            // them back in GetRecentAppGroups, so the XML written here has the shape that the read
            // path parses.
            XElement appGroupInfosElement = new AppGroupInfoLoader(this.Settings.Session).CreateListXml(appGroupInfos);
            // The XML is turned into a string and passed through XmlEncode before being added, so
            // the whole list travels as one text parameter.
            saveAppGroupsCommand.AddParameter("AppGroupInfos", appGroupInfosElement.ToString().XmlEncode());

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(saveAppGroupsCommand,
                (executeResult) =>
                {
                    // The raw execute result goes straight to processResult without being wrapped
                    // in a Result first, as RunScenario also does.
                    processResult(executeResult, resultHandler);
                });
        }

        /// <summary>
        /// Sets the partition's app visibility.  
        /// </summary>
        /// <param name="appConfigurations">The app configurations.</param>
        /// <param name="partitionId">The partion id.</param>
        /// <param name="confirmationReceived">Whether confirmation of necessary apps is received.</param>
        /// <param name="resultHandler">Handles the results.</param>
        public void SetPartitionAppVisibility(IEnumerable<AppConfiguration> appConfigurations, long partitionId, bool confirmationReceived, ResultHandler resultHandler)
        {
            // The root element is built before the command and sent as text in the AppData
            // parameter.
            XElement appsXml = new XElement("Apps");

            foreach (AppConfiguration ac in appConfigurations)
            {
                // Each configuration becomes one App element with Name and IsEnabled attributes;
                // for example, A enabled and B disabled give two App elements with IsEnabled
                // "true" and "false", because XAttribute writes a bool in lowercase. An empty
                // input sends an Apps element with no children.
                appsXml.Add(new XElement("App", new XAttribute("Name", ac.AppName), new XAttribute("IsEnabled", ac.IsEnabled)));
            }
            
            Command setPartitionAppVisibilityCommand = new Command(PlatformFeature.App, AppCommand.SetPartitionAppVisibility);
            setPartitionAppVisibilityCommand.AddParameter("PartitionId", partitionId);
            // This flag is passed through unchanged; its meaning is settled by the server,
            // according to the parameter documentation about confirming necessary apps.
            setPartitionAppVisibilityCommand.AddParameter("ConfirmationReceived", confirmationReceived);
            // The XML text is added as it is, without the XmlEncode step used for the payloads of
            // SaveRecentAppGroups, InstallApps and RunScenario.
            setPartitionAppVisibilityCommand.AddParameter("AppData",appsXml.ToString());

            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(setPartitionAppVisibilityCommand,
                (commandResult) =>
                {
                    // A plain Result is built from the command result because this command returns
                    // no data for the caller.
                    Result result = new Result(commandResult);

                    processResult(result, resultHandler);
                });
        }

        /// <summary>
        /// This is the multi-partition counterpart of SetPartitionAppVisibility: it sends its own
        /// command with no top-level PartitionId, and each App element carries its own partition,
        /// so a single call can change visibility in several partitions.
        /// </summary>
        public void SetPartitionAppListVisibility(IEnumerable<PartitionAppVisibility> partitionAppVisibilities, bool confirmationReceived, ResultHandler resultHandler)
        {
            XElement appsXml = new XElement("Apps");

            foreach (PartitionAppVisibility ac in partitionAppVisibilities)
            {
                // The PartitionId attribute is taken from each entry, so entries for different
                // partitions can share one Apps element.
                appsXml.Add(new XElement("App", new XAttribute("Name", ac.AppName), new XAttribute("IsEnabled", ac.IsEnabled), new XAttribute("PartitionId", ac.PartitionId)));
            }

            Command setPartitionAppVisibilityCommand = new Command(PlatformFeature.App, AppCommand.SetPartitionAppListVisibility);
            // The confirmation flag applies to the whole batch, not to each app.
            setPartitionAppVisibilityCommand.AddParameter("ConfirmationReceived", confirmationReceived);
            setPartitionAppVisibilityCommand.AddParameter("AppData", appsXml.ToString());

            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(setPartitionAppVisibilityCommand,
                (commandResult) =>
                {
                    // As in SetPartitionAppVisibility, only success or failure is reported,
                    // through a plain Result.
                    Result result = new Result(commandResult);

                    processResult(result, resultHandler);
                });
        }

        /// <summary>
        /// Installs apps on the server.
        /// </summary>
        /// <param name="installAppsRequest">The packaged information and other parameters for installing an app.</param>
        /// <param name="resultHandler">Handles the results.</param>
        public void InstallApps(InstallAppsRequest installAppsRequest, ResultHandler resultHandler)
        {
            Command installAppsCommand = new Command(PlatformFeature.App, AppCommand.InstallApps);

            // The requested apps are serialized under a root element named Apps, and the root name
            // is passed to the loader explicitly.
            XElement appsElement = new AppLoader().CreateListXml(installAppsRequest.Apps, "Apps");
            // The app list goes through XmlEncode before it is added as the AppsXml parameter.
            installAppsCommand.AddParameter("AppsXml", appsElement.ToString().XmlEncode());
            // Both the version-check flag and the target partition come from the request and are
            // sent alongside the app list.
            installAppsCommand.AddParameter("SkipVersionChecks", installAppsRequest.SkipVersionChecks);
            installAppsCommand.AddParameter("PartitionId", installAppsRequest.PartitionId);

            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(installAppsCommand,
                (commandResult) =>
                {
                    // Installation returns no data to the caller, only a Result that carries the
                    // command's outcome.
                    Result result = new Result(commandResult);

                    processResult(result, resultHandler);
                });
        }
        
        /// <summary>
        /// Upgrades apps on the server.
        /// </summary>
        /// <param name="appName">The name of the app to upgrade.</param>
        /// <param name="resultHandler">Handles the results.</param>
        public void UpgradeApp(string appName, ResultHandler resultHandler)
        {
            Command upgradeAppCommand = new Command(PlatformFeature.App, AppCommand.UpgradeApp);
            // Only the app name is sent; no partition or version is chosen here, so the server
            // decides what the upgrade targets.
            upgradeAppCommand.AddParameter("AppName", appName);
            
            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(upgradeAppCommand,
                (commandResult) =>
                {
                    // As with InstallApps, the handler receives a plain Result with no payload.
                    Result result = new Result(commandResult);

                    processResult(result, resultHandler);
                });
        }

        /// <summary>
        /// Gets the scripts for an app. 
        /// </summary>
        /// <param name="appName">The app name.</param>
        /// <param name="dataResultHandler">Handles the data result.</param>
        public void GetCompiledScripts(string appName, DataResultHandler<List<CompiledScript>> dataResultHandler)
        {
            Command getCompiledScriptsCommand = new Command(PlatformFeature.App, AppCommand.GetCompiledScripts);

            // The app name is the only parameter.
            getCompiledScriptsCommand.AddParameter("AppName", appName);
            CommandController controller = new CommandController(this.Settings, this.State);

            controller.ExecuteCommand(getCompiledScriptsCommand,
                (commandResult) =>
                {
                    DataResult<List<CompiledScript>> dataResult = new DataResult<List<CompiledScript>>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {
                        // The scripts are expected under a CompiledScripts child of the reply.
                        XElement compiledScriptsElement = commandResult.ResultXml.Element("CompiledScripts");

                        CompiledScriptLoader loader = new CompiledScriptLoader();

                        // This uses a parameterless loader, and its sequence is turned into a List
                        // for the handler.
                        dataResult.Result = loader.CreateListFromXml(compiledScriptsElement).ToList();
                    }

                    this.processDataResult<List<CompiledScript>>(dataResult, dataResultHandler);
                });
        }

        /// <summary>
        /// Opens an app in the given partition.
        /// </summary>
        /// <param name="appName">The app name.</param>
        /// <param name="partitionId">The partition (group) id.</param>
        /// <param name="dataResultHandler">Handles the data result.</param>
        public void Open(string appName, long partitionId, DataResultHandler<OpenAppResult> dataResultHandler)
        {
            Command openAppCommand = new Command(PlatformFeature.App, AppCommand.Open);
            openAppCommand.AddParameter("AppName", appName);
            // The partition id decides in which partition the app is opened.
            openAppCommand.AddParameter("PartitionId", partitionId);

            CommandController controller = new CommandController(Settings, State);

            controller.ExecuteCommand(openAppCommand,
                (commandResult) =>
                {
                    var result = new DataResult<OpenAppResult>(commandResult);

                    if (commandResult.CompletedWithoutErrors)
                    {
                        // The reply is read from an OpenApp element.
                        XElement element = commandResult.ResultXml.Element("OpenApp");
                        var loader = new OpenAppResultLoader();

                        // The parsed OpenAppResult is assigned only on success; on failure the
                        // handler gets the DataResult built from the command result.
                        result.Result = loader.CreateFromXml(element);
                    }
                    this.processDataResult<OpenAppResult>(result, dataResultHandler);
                });
        }

        /// <summary>
        /// Runs the given scenario in the partition.
        /// </summary>
        /// <param name="partitionId">The partition (group) id.</param>
        /// <param name="scenario">The gorup of scenarios to run.</param>
        /// <param name="resultHandler">Handles the result of the scenario.</param>
        public void RunScenario(long partitionId, Scenario scenario, ResultHandler resultHandler)
        {
            // The scenario is serialized before the command is created, so an exception thrown
            // during serialization escapes this method and no command is sent.
            XElement scenarioXml = new ScenarioLoader().CreateXml(scenario);

            Command runScenarioCommand = new Command(PlatformFeature.App, AppCommand.RunScenario);
            runScenarioCommand.AddParameter("PartitionId", partitionId);
            // The scenario XML goes through XmlEncode and is sent as a single text parameter, next
            // to the partition id.
            runScenarioCommand.AddParameter("Scenario", scenarioXml.ToString().XmlEncode());

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(runScenarioCommand,
                (result) =>
                {
                    // The execute result goes straight to processResult, as in
                    // SaveRecentAppGroups; the scenario returns no data to the caller.
                    this.processResult(result, resultHandler);
                });

        }
    }
}
