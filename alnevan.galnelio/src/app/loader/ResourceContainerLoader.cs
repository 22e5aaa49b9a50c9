/*
 * Converts a resource container to and from XML, with one named child element for each kind of
 * resource. CreateFromXml looks up each section by element name and skips any that is absent. It
 * passes each section it finds to the loader for that kind, then either replaces the matching
 * container property or appends to a collection the container already holds. CreateXml goes the
 * other way: it asks the same loaders for elements and adds them to the given parent, leaving out
 * null or empty collections. The session given to the constructor is used only by the entity-set
 * loader, while the block-script and scenario loaders are static and shared by every instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.guard;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.portableview;
using alnevan.galnelio.report;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.workflow;
using alnevan.galnelio.script;
using alnevan.galnelio.eula;
using alnevan.galnelio.apptour;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.scenario;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.capability.loader;
using alnevan.galnelio.inflow.loader;
using alnevan.galnelio.outflow.loader;

namespace alnevan.galnelio.app.loader
{
    /// <summary>
    /// Holds no per-call state apart from Session; each method creates the other loaders it needs
    /// on every call, so one instance can be reused for many containers.
    /// </summary>
    public class ResourceContainerLoader
    {
        /// <summary>
        /// Created once by the static constructor and used by both CreateFromXml and CreateXml in
        /// every instance, so any state this loader keeps is shared across all
        /// ResourceContainerLoader objects and threads.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader;
        /// <summary>
        /// Shared in the same way as _blockScriptLoader, and used only for the Scenarios section in
        /// both directions.
        /// </summary>
        private static ScenarioLoader _scenarioLoader;
        /// <summary>
        /// The session handed to EntitySetLoader when reading and writing EntitySets; the protected
        /// setter means only this class and its subclasses can replace it after construction.
        /// </summary>
        public SessionInstance Session
        {
            get;
            protected set;
        }

        /// <summary>
        /// Runs once, before the class is first used, so both shared loaders exist before any
        /// instance method can reach them.
        /// </summary>
        static ResourceContainerLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _scenarioLoader = new ScenarioLoader();
        }

        /// <summary>
        /// Stores the session without checking it; a null session is passed on unchanged to
        /// EntitySetLoader whenever an EntitySets section is present.
        /// </summary>
        public ResourceContainerLoader(SessionInstance session)
        {
            this.Session = session;  
        }

        /// <summary>
        /// Fills an existing container from a resources element. Every section is optional: when
        /// its element is missing, the matching property keeps whatever value it already had, so
        /// nothing is cleared. Sections assigned with = replace the property. AppConfigurations,
        /// EntitySets, BlockScripts, Scenarios and AppLists are appended to instead, so those
        /// collections must already be non-null when their element is present, and loading twice
        /// into the same container adds their entries twice. Element returns only the first child
        /// with a given name, so for sections fetched that way a repeated element is not read.
        /// </summary>
        public void CreateFromXml(XElement resourcesXML, ResourceContainer resourceContainer)
        {
            resourceContainer.IsProtected = resourcesXML.GetBool("IsProtected");

            // ConfigurationLoader
            var configLoader = new AppConfigurationLoader();
            // A wrapping AppConfigurations element takes priority. When it exists, each
            // AppConfiguration child inside it is loaded, and a bare AppConfiguration placed
            // directly under resourcesXML is not looked at.
            var configs = resourcesXML.Element("AppConfigurations");

            if (configs != null)
            {
                foreach (var node in configs.Elements("AppConfiguration"))
                {
                    resourceContainer.AppConfigurations.Add(configLoader.CreateFromXml(node));
                }
            }
            else
            {
                // Fallback for a single AppConfiguration placed directly under the resources
                // element with no wrapper. If neither form is present, no configuration is added
                // and the list stays as it was.
                var config = resourcesXML.Element("AppConfiguration");
                if (config != null)
                {
                    resourceContainer.AppConfigurations.Add(configLoader.CreateFromXml(config));
                }
            }

            // AppFlows

            var appFlowsNode = resourcesXML.Element("AppFlows");
            if (appFlowsNode != null)
            {
                // AppFlowLoader receives the whole AppFlows element and returns a sequence; ToList
                // turns it into the list stored on the container, replacing any earlier AppFlows.
                AppFlowLoader flowLoader = new AppFlowLoader();
                resourceContainer.AppFlows = flowLoader.CreateListFromXml(appFlowsNode).ToList();
            }

            // AttributeTemplates
            var attrTemplates = resourcesXML.Element("AttributeTemplates");
            if (attrTemplates != null)
            {
                // The generic collection loader is the common path. A new instance is made for
                // each section and given the wrapper element, and its result replaces the
                // container property outright.
                var loader = new AppResourceCollectionLoader<AttributeTemplate>();
                resourceContainer.AttributeTemplates = loader.CreateFromXml(attrTemplates);
            }

            var topics = resourcesXML.Element("Topics");
            if (topics != null)
            {
                var loader = new AppResourceCollectionLoader<Topic>();
                resourceContainer.Topics = loader.CreateFromXml(topics);
            }

            //Apps
            var apps = resourcesXML.Element("Apps");
            if (apps != null)
            {
                var loader = new AppResourceCollectionLoader<App>();
                resourceContainer.Apps = loader.CreateFromXml(apps);
            }

            //AppGroups
            var appGroups = resourcesXML.Element("AppGroups");
            if (appGroups != null)
            {
                var loader = new AppResourceCollectionLoader<AppGroup>();
                resourceContainer.AppGroups = loader.CreateFromXml(appGroups);
            }

            //Cultures
            var cultures = resourcesXML.Element("Cultures");
            if (cultures != null)
            {
                // Cultures has its own loader, and its result is an object whose inner Cultures
                // member CreateXml later checks, not a plain list.
                var loader = new CultureLoader();
                resourceContainer.Cultures = loader.CreateListFromXml(cultures);
            }
            
            //Data Sources
            var dataSources = resourcesXML.Element("DataSources");
            if (dataSources != null)
            {
                var loader = new AppResourceCollectionLoader<DataSource>();
                resourceContainer.DataSources = loader.CreateFromXml(dataSources);
            }
            //EntityTypes
            var entityDefs = resourcesXML.Element("EntityDefs");
            if (entityDefs != null)
            {
                var loader = new AppResourceCollectionLoader<EntityDef>();
                resourceContainer.EntityDefs = loader.CreateFromXml(entityDefs);
            }

            var entityTransforms = resourcesXML.Element("EntityTransforms");
            if (entityTransforms != null)
            {
                var loader = new AppResourceCollectionLoader<EntityTransform>();
                resourceContainer.EntityTransforms = loader.CreateFromXml(entityTransforms);
            }
            //Guards
            var guards = resourcesXML.Element("Guards");
            if (guards != null)
            {
                var loader = new AppResourceCollectionLoader<Guard>();
                resourceContainer.Guards = loader.CreateFromXml(guards);
            }
            //Images
            var images = resourcesXML.Element("Images");
            if (images != null)
            {
                var loader = new AppResourceCollectionLoader<ImageFile>();
                resourceContainer.Images = loader.CreateFromXml(images);
            }

            //LookupLists
            var lookupLists = resourcesXML.Element("LookupLists");
            if (lookupLists != null)
            {
                var loader = new AppResourceCollectionLoader<LookupList>();
                resourceContainer.LookupLists = loader.CreateFromXml(lookupLists);
            }

            var dataTags = resourcesXML.Element("DataTags");
            if (dataTags != null)
            {
                var loader = new AppResourceCollectionLoader<DataTag>();
                resourceContainer.DataTags = loader.CreateFromXml(dataTags);
            }

            var controlTemplates = resourcesXML.Element("ControlTemplates");
            if (controlTemplates != null)
            {
                var loader = new AppResourceCollectionLoader<ControlTemplate>();
                resourceContainer.ControlTemplates = loader.CreateFromXml(controlTemplates);
            }

            var portableViewTemplates = resourcesXML.Element("PortableViewTemplates");
            if(portableViewTemplates != null)
            {
                var loader = new AppResourceCollectionLoader<PortableViewTemplate>();
                resourceContainer.PortableViewTemplates = loader.CreateFromXml(portableViewTemplates);
            }

            var portableViewTemplateParts = resourcesXML.Element("PortableViewTemplateParts");
            if (portableViewTemplateParts != null)
            {
                var loader = new AppResourceCollectionLoader<PortableViewTemplatePart>();
                resourceContainer.PortableViewTemplateParts = loader.CreateFromXml(portableViewTemplateParts);
            }

            //Reports
            var reports = resourcesXML.Element("Reports");
            if (reports != null)
            {
                var loader = new AppResourceCollectionLoader<Report>();
                resourceContainer.Reports = loader.CreateFromXml(reports);
            }

            //Styles
            var styles = resourcesXML.Element("Styles");
            if (styles != null)
            {
                var loader = new AppResourceCollectionLoader<Style>();
                resourceContainer.Styles = loader.CreateFromXml(styles);
            }

            //Views
            var views = resourcesXML.Element("Views");
            if (views != null)
            {
                // Views go through ViewCollectionLoader rather than the generic collection loader,
                // in both this method and CreateXml.
                var loader = new ViewCollectionLoader();
                resourceContainer.Views = loader.CreateFromXml(views);
            }

            //WorkflowDefs
            var workflowDefs = resourcesXML.Element("WorkflowDefs");
            if (workflowDefs != null)
            {
                var loader = new AppResourceCollectionLoader<WorkflowDef>();
                resourceContainer.WorkflowDefs = loader.CreateFromXml(workflowDefs);
            }

            //WorkflowForms
            var workflowForms = resourcesXML.Element("WorkflowForms");
            if (workflowForms != null)
            {
                var loader = new AppResourceCollectionLoader<WorkflowForm>();
                resourceContainer.WorkflowForms = loader.CreateFromXml(workflowForms);
            }

            //Menus
            var menus = resourcesXML.Element("Menus");
            if (menus != null)
            {
                var loader = new AppResourceCollectionLoader<Menu>();
                resourceContainer.Menus = loader.CreateFromXml(menus);
            }
            
            //Actions
            var actions = resourcesXML.Elements("Actions");
            if (actions.Any())
            {
                AppResourceCollectionLoader<Action> loader = new AppResourceCollectionLoader<Action>();
                foreach (var actionsNode in actions)
                {
                    resourceContainer.Actions = loader.CreateFromXml(actionsNode);
                }
            }

            //Events
            var events = resourcesXML.Elements("Events");
            if (events.Any())
            {
                AppResourceCollectionLoader<Event> loader = new AppResourceCollectionLoader<Event>();
                foreach (var eventsNode in events)
                {
                    resourceContainer.Events = loader.CreateFromXml(eventsNode);
                }
            }

            //EntityViews
            var entityViews = resourcesXML.Elements("EntityViews");
            if (entityViews.Any())
            {
                AppResourceCollectionLoader<EntityView> loader = new AppResourceCollectionLoader<EntityView>();
                foreach (var eventsNode in entityViews)
                {
                    resourceContainer.EntityViews = loader.CreateFromXml(eventsNode);
                }
            }

            //EntityActions
            var entityActions = resourcesXML.Elements("EntityActions");
            if (entityActions.Any())
            {
                AppResourceCollectionLoader<EntityAction> loader = new AppResourceCollectionLoader<EntityAction>();
                foreach (var actionsNode in entityActions)
                {
                    resourceContainer.EntityActions = loader.CreateFromXml(actionsNode);
                }
            }
            //EntityActionLists
            var entityActionLists = resourcesXML.Elements("EntityActionLists");
            if (entityActionLists.Any())
            {
                AppResourceCollectionLoader<EntityActionList> loader = new AppResourceCollectionLoader<EntityActionList>();
                foreach (var actionsNode in entityActionLists)
                {
                    resourceContainer.EntityActionLists = loader.CreateFromXml(actionsNode);
                }
            }
            //Scripts
            var scripts = resourcesXML.Element("Scripts");
            if (scripts != null)
            {
                var loader = new AppResourceCollectionLoader<Script>();
                resourceContainer.Scripts = loader.CreateFromXml(scripts);
            }
            
            var eulas = resourcesXML.Element("Eulas");
            if (eulas != null)
            {
                var loader = new AppResourceCollectionLoader<Eula>();
                resourceContainer.Eulas = loader.CreateFromXml(eulas);
            }

            var portableViews = resourcesXML.Element("PortableViews");
            if (portableViews != null)
            {
                var loader = new AppResourceCollectionLoader<PortableView>();
                resourceContainer.PortableViews = loader.CreateFromXml(portableViews);
            }

            var entityFlows = resourcesXML.Element("EntityFlows");
            if(entityFlows != null)
            {
                var loader = new AppResourceCollectionLoader<EntityFlow>();
                resourceContainer.EntityFlows = loader.CreateFromXml(entityFlows);
            }
            //EntitySets
            var entitySets = resourcesXML.Element("EntitySets");
            if (entitySets != null)
            {
                // EntitySets is the only section whose loader needs the session. Each EntitySet
                // child is loaded on its own and added, so sets already in the container stay in
                // place.
                var entitySetLoader = new EntitySetLoader(Session);

                var EntitySetNodes = entitySets.Elements("EntitySet");
                foreach (var node in EntitySetNodes)
                {
                    var entitySet = entitySetLoader.CreateFromXml(node);
                    resourceContainer.EntitySets.Add(entitySet);
                }
            }

            var selectTemplates = resourcesXML.Element("SelectTemplates");
            if (selectTemplates != null)
            {
                // The result replaces the property with a new list, which CreateXml later tests by
                // Count.
                var loader = new SelectTemplateLoader();
                resourceContainer.SelectTemplates = loader.CreateListFromXml(selectTemplates).ToList();
            }

            var blockScripts = resourcesXML.Element("BlockScripts");
            if (blockScripts != null)
            {
                // BlockScripts and Scenarios use the shared static loaders and AddRange, so they
                // extend the container's existing lists rather than replacing them.
                resourceContainer.BlockScripts.AddRange(_blockScriptLoader.CreateListFromXml(blockScripts));
            }

            var scenarios = resourcesXML.Element("Scenarios");
            if (scenarios != null)
            {
                resourceContainer.Scenarios.AddRange(_scenarioLoader.CreateListFromXml(scenarios));
            }

            var appLists = resourcesXML.Element("AppLists");
            if (appLists != null)
            {
                // Loaded child by child like EntitySets and appended; only elements named AppList
                // inside the wrapper are read.
                var appListLoader = new AppListLoader();
                foreach (var node in appLists.Elements("AppList"))
                {
                    resourceContainer.AppLists.Add(appListLoader.CreateFromXml(node));
                }
            }

            var capabilities = resourcesXML.Element("Capabilities");
            if (capabilities != null)
            {
                var capabilityLoader = new CapabilityLoader();
                // Capabilities, InflowDefs and OutflowDefs follow the list-loader pattern. The
                // returned sequence is turned into a list with ToList and replaces the property.
                resourceContainer.Capabilities = capabilityLoader.CreateListFromXml(capabilities).ToList();
            }

            var inflowDefs = resourcesXML.Element("InflowDefs");
            if (inflowDefs != null)
            {
                var inflowDefLoader = new InflowDefLoader();
                resourceContainer.InflowDefs = inflowDefLoader.CreateListFromXml(inflowDefs).ToList();
            }
            var outflowDefs = resourcesXML.Element("OutflowDefs");
            if (outflowDefs != null)
            {
                var outflowDefLoader = new OutflowDefLoader();
                resourceContainer.OutflowDefs = outflowDefLoader.CreateListFromXml(outflowDefs).ToList();
            }

            var dataStore = resourcesXML.Element("DataStore");
            if (dataStore != null)
            {
                // DataStore and Exchange are single objects, not collections. Their loaders are
                // named by full namespace because this file has no using directive for those
                // namespaces.
                var dataStoreLoader = new alnevan.galnelio.datastore.loader.DataStoreLoader();
                resourceContainer.DataStore = dataStoreLoader.CreateFromXml(dataStore);
            }

            var exchange = resourcesXML.Element("Exchange");
            if (exchange != null)
            {
                var exchangeLoader = new alnevan.galnelio.exchange.loader.ExchangeLoader();
                resourceContainer.Exchange = exchangeLoader.CreateFromXml(exchange);
            }
        }

        /// <summary>
        /// Appends one child element for each section that has content to resourcesXml. It removes
        /// nothing already there, so calling it twice on the same element writes each section
        /// twice. Null or empty collections are left out entirely; CreateFromXml then sees an
        /// absent section and leaves that property unchanged. The write order here differs from the
        /// read order, which does not matter because reading finds sections by name.
        /// </summary>
        public void CreateXml(ResourceContainer resourceContainer, XElement resourcesXml)
        {
            // Stores IsProtected on the resources element under the same name that CreateFromXml
            // reads back with GetBool.
            resourcesXml.SetValue("IsProtected", resourceContainer.IsProtected, false);

            // AppConfigurations is the only collection passed on when it is merely non-null, even
            // if it is empty. The wrapper name is given explicitly so it matches the
            // AppConfigurations element that CreateFromXml looks for first.
            if (resourceContainer.AppConfigurations != null)
            {
                var appConfigurationLoader = new AppConfigurationLoader();
                resourcesXml.Add(appConfigurationLoader.CreateListXml(resourceContainer.AppConfigurations, "AppConfigurations"));
            }

            // AppFlows

            if (resourceContainer.AppFlows != null && resourceContainer.AppFlows.Any())
            {
                AppFlowLoader flowLoader = new AppFlowLoader();
                resourcesXml.Add(flowLoader.CreateListXml(resourceContainer.AppFlows));
            }

            // AttributeTemplates
            if (resourceContainer.AttributeTemplates != null && resourceContainer.AttributeTemplates.Any())
            {
                var loader = new AppResourceCollectionLoader<AttributeTemplate>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.AttributeTemplates));
            }

            if (resourceContainer.Topics != null && resourceContainer.Topics.Any())
            {
                var loader = new AppResourceCollectionLoader<Topic>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Topics));
            }
            //Apps
            if (resourceContainer.Apps != null && resourceContainer.Apps.Any())
            {
                var loader = new AppResourceCollectionLoader<App>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Apps));
            }
            //AppGroups (an App writes its own in AppLoader)
            if (!(resourceContainer is App) && resourceContainer.AppGroups != null && resourceContainer.AppGroups.Any())
            {
                var loader = new AppResourceCollectionLoader<AppGroup>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.AppGroups));
            }
            //Cultures
            if (resourceContainer.Cultures != null && resourceContainer.Cultures.Cultures.Any())
            {
                var loader = new CultureLoader();
                resourcesXml.Add(loader.CreateListXml(resourceContainer.Cultures));
            }
            //DataTags
            if (resourceContainer.DataTags != null && resourceContainer.DataTags.Any())
            {
                var loader = new AppResourceCollectionLoader<DataTag>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.DataTags));
            }
            //Data Sources
            if (resourceContainer.DataSources != null && resourceContainer.DataSources.Any())
            {
                var loader = new AppResourceCollectionLoader<DataSource>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.DataSources));
            }
            //EntityTypes
            if (resourceContainer.EntityDefs != null && resourceContainer.EntityDefs.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityDef>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityDefs));
            }
            //EntityTransforms
            if (resourceContainer.EntityTransforms != null && resourceContainer.EntityTransforms.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityTransform>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityTransforms));
            }
            //Eulas
            if (resourceContainer.Eulas != null && resourceContainer.Eulas.Any())
            {
                var loader = new AppResourceCollectionLoader<Eula>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Eulas));
            }
            //Guards
            if (resourceContainer.Guards != null && resourceContainer.Guards.Any())
            {
                var loader = new AppResourceCollectionLoader<Guard>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Guards));
            }
            //Images
            if (resourceContainer.Images != null && resourceContainer.Images.Any())
            {
                var loader = new AppResourceCollectionLoader<ImageFile>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Images));
            }
            //LookupLists
            if (resourceContainer.LookupLists != null && resourceContainer.LookupLists.Any())
            {
                var loader = new AppResourceCollectionLoader<LookupList>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.LookupLists));
            }

            if (resourceContainer.ControlTemplates != null && resourceContainer.ControlTemplates.Any())
            {
                var loader = new AppResourceCollectionLoader<ControlTemplate>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.ControlTemplates));
            }

            if (resourceContainer.PortableViewTemplates != null && resourceContainer.PortableViewTemplates.Any())
            {
                var loader = new AppResourceCollectionLoader<PortableViewTemplate>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViewTemplates));
            }

            if (resourceContainer.PortableViewTemplateParts != null && resourceContainer.PortableViewTemplateParts.Any())
            {
                var loader = new AppResourceCollectionLoader<PortableViewTemplatePart>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViewTemplateParts));
            }
            //Reports
            if (resourceContainer.Reports != null && resourceContainer.Reports.Any())
            {
                var loader = new AppResourceCollectionLoader<Report>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Reports));
            }
            //Styles
            if (resourceContainer.Styles != null && resourceContainer.Styles.Any())
            {
                var loader = new AppResourceCollectionLoader<Style>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Styles));
            }
            //Views
            if (resourceContainer.Views != null && resourceContainer.Views.Any())
            {
                var loader = new ViewCollectionLoader();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Views));
            }

            if (resourceContainer.WorkflowDefs != null && resourceContainer.WorkflowDefs.Any())
            {
                var loader = new AppResourceCollectionLoader<WorkflowDef>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.WorkflowDefs));
            }
            if (resourceContainer.WorkflowForms != null && resourceContainer.WorkflowForms.Any())
            {
                var loader = new AppResourceCollectionLoader<WorkflowForm>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.WorkflowForms));
            }
            if (resourceContainer.Menus != null && resourceContainer.Menus.Any())
            {
                var loader = new AppResourceCollectionLoader<Menu>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Menus));
            }
            //Actions
            if (resourceContainer.Actions != null && resourceContainer.Actions.Any())
            {
                var loader = new AppResourceCollectionLoader<Action>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Actions));
            }

            //Events
            if (resourceContainer.Events != null && resourceContainer.Events.Any())
            {
                var loader = new AppResourceCollectionLoader<Event>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Events));
            }

            //EntityViews
            if (resourceContainer.EntityViews != null && resourceContainer.EntityViews.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityView>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityViews));
            }
            //EntityActions
            if (resourceContainer.EntityActions != null && resourceContainer.EntityActions.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityAction>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityActions));
            }

            if (resourceContainer.EntityActionLists != null && resourceContainer.EntityActionLists.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityActionList>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityActionLists));
            }
            //Scripts
            if (resourceContainer.Scripts != null && resourceContainer.Scripts.Any())
            {
                var loader = new AppResourceCollectionLoader<Script>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Scripts));
            }

            if(resourceContainer.EntityFlows != null && resourceContainer.EntityFlows.Any())
            {
                var loader = new AppResourceCollectionLoader<EntityFlow>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityFlows));
            }

            //PortableViews
            if (resourceContainer.PortableViews != null && resourceContainer.PortableViews.Any())
            {
                var loader = new AppResourceCollectionLoader<PortableView>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViews));
            }

            //EntitySets
            if (resourceContainer.EntitySets != null && resourceContainer.EntitySets.Any())
            {
                // Builds the EntitySets wrapper here and adds each set's element to it, matching
                // the read side, which walks the wrapper's EntitySet children. The same session is
                // used as when loading.
                var entitysetLoader = new EntitySetLoader(Session);
                var entitySetsNode = new XElement("EntitySets");
                foreach (var eSet in resourceContainer.EntitySets)
                {
                    entitySetsNode.Add(entitysetLoader.CreateXml(eSet));
                }
                resourcesXml.Add(entitySetsNode);
            }

            // SelectTemplates, InflowDefs and OutflowDefs are tested with Count rather than Any,
            // which works on the List values that CreateFromXml assigns to them.
            if (resourceContainer.SelectTemplates != null && resourceContainer.SelectTemplates.Count > 0)
            {
                var loader = new SelectTemplateLoader();
                var selectTemplates = loader.CreateListXml(resourceContainer.SelectTemplates, "SelectTemplates");
                resourcesXml.Add(selectTemplates);
            }
            
            if (resourceContainer.BlockScripts != null && resourceContainer.BlockScripts.Any())
            {
                // Uses the shared static loader, the same object that reads BlockScripts in
                // CreateFromXml.
                resourcesXml.Add(_blockScriptLoader.CreateListXml(resourceContainer.BlockScripts));
            }

            if(resourceContainer.Scenarios != null && resourceContainer.Scenarios.Any())
            {
                resourcesXml.Add(_scenarioLoader.CreateListXml(resourceContainer.Scenarios));
            }

            if (resourceContainer.AppLists != null && resourceContainer.AppLists.Any())
            {
                var appListLoader = new AppListLoader();
                // The AppLists wrapper name is given explicitly to match the element that
                // CreateFromXml looks up.
                resourcesXml.Add(appListLoader.CreateListXml(resourceContainer.AppLists, "AppLists"));
            }

            if (resourceContainer.Capabilities != null && resourceContainer.Capabilities.Any())
            {
                var capabilityLoader = new CapabilityLoader();
                resourcesXml.Add(capabilityLoader.CreateListXml(resourceContainer.Capabilities));
            }
            // DataStore and Exchange are written whenever they are present, with no emptiness
            // test, since each is a single object rather than a collection.
            if (resourceContainer.DataStore != null)
            {
                var loader = new alnevan.galnelio.datastore.loader.DataStoreLoader();
                resourcesXml.Add(loader.CreateXml(resourceContainer.DataStore));
            };
            // The InflowDefs and OutflowDefs wrapper names are passed in explicitly, matching the
            // element names that CreateFromXml looks up for these sections.
            if (resourceContainer.InflowDefs != null && resourceContainer.InflowDefs.Count > 0)
            {
                var inflowLoader = new InflowDefLoader();
                resourcesXml.Add(inflowLoader.CreateListXml(resourceContainer.InflowDefs, "InflowDefs"));
            }
            if (resourceContainer.OutflowDefs != null && resourceContainer.OutflowDefs.Count > 0)
            {
                var outflowLoader = new OutflowDefLoader();
                resourcesXml.Add(outflowLoader.CreateListXml(resourceContainer.OutflowDefs, "OutflowDefs"));
            }
            if (resourceContainer.Exchange != null)
            {
                var loader = new alnevan.galnelio.exchange.loader.ExchangeLoader();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Exchange));
            }
        }
    }
}
