/*
 * Holds all of an application's resources in one object: one collection per resource kind, such as
 * actions, apps, entity definitions, views, reports, scripts and workflow definitions, plus data
 * store, exchange, cost configuration, mobile and deployment settings. The parameterless
 * constructor gives each resource collection an empty instance and leaves DataStore,
 * CostConfiguration, Deployments, Mobile and Exchange null. The copy constructor builds a separate
 * container from an existing one, section by section. It passes the items of most collections to
 * their own copy constructors and forwards its copyKeys flag to those that take one. Every member
 * is reached through a plain property whose setter stores any value without checks.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.applist;
using alnevan.galnelio.apptour;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.capability;
using alnevan.galnelio.configuration;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.datastore;
using alnevan.galnelio.eula;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.exchange;
using alnevan.galnelio.guard;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview;
using alnevan.galnelio.report;
using alnevan.galnelio.script;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.workflow;
using alnevan.galnelio.inflow;
using alnevan.galnelio.outflow;
using alnevan.galnelio.cost;
using alnevan.galnelio.scenario;
using alnevan.galnelio.mobile;
using alnevan.galnelio.app;
using alnevan.galnelio.property;
using alnevan.galnelio.app.deployment;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// The Loader attribute records AppLoader as the loader type for this class. No member of the
    /// class refers to the attribute, and the class has no loading logic of its own. Both
    /// constructors pass through to AppResourceBase before setting any resource member.
    /// </summary>
    [Loader(typeof(alnevan.galnelio.app.loader.AppLoader))]
    public class ResourceContainer : AppResourceBase
    {
        /// <summary>
        /// Backing fields for the public properties, one per resource kind. They come in three
        /// shapes: AppResourceCollection&lt;T&gt; for most kinds; List&lt;T&gt; for AppFlows,
        /// AppConfigurations, AppLists, BlockScripts, EntitySets, SelectTemplates, Scenarios,
        /// Capabilities, InflowDefs and OutflowDefs; and dedicated collection types for cultures,
        /// views and deployments. The copy constructor handles each shape with its own pattern, so
        /// a field that changes shape needs its copy section changed to match.
        /// </summary>
        private AppResourceCollection<Action> _actions;
        private List<AppFlow> _appFlows;
        private List<AppConfiguration> _appConfigurations;
        private List<AppList> _appLists;
        private AppResourceCollection<AttributeTemplate> _attributeTemplates;
        private AppResourceCollection<Topic> _topics;
        private AppResourceCollection<App> _apps;
        private AppResourceCollection<AppGroup> _appGroups;
        private List<BlockScript> _blockScripts;
        private CultureCollection _cultures;
        private AppResourceCollection<DataTag> _dataTags;
        private AppResourceCollection<Eula> _eulas;
        private AppResourceCollection<DataSource> _dataSources;
        private AppResourceCollection<EntityActionList> _entityActionLists;
        private AppResourceCollection<EntityAction> _entityActions;
        private AppResourceCollection<EntityDef> _entityDefs;
        private AppResourceCollection<EntityFlow> _entityFlows;
        private AppResourceCollection<Guard> _guards;
        private AppResourceCollection<EntityTransform> _entityTransforms;
        private List<EntitySet> _entitySets;
        private List<SelectTemplate> _selectTemplates;
        private AppResourceCollection<EntityView> _entityViews;
        private AppResourceCollection<Event> _events;
        private AppResourceCollection<ControlTemplate> _controlTemplates;
        private AppResourceCollection<ImageFile> _images;
        private AppResourceCollection<LookupList> _lookupLists;
        private AppResourceCollection<Menu> _menus;
        private AppResourceCollection<PortableView> _portableViews;
        private AppResourceCollection<PortableViewTemplate> _portableViewTemplates;
        private AppResourceCollection<Report> _reports;
        private List<Scenario> _scenarios;
        private AppResourceCollection<Script> _scripts;
        private List<Capability> _capabilities;
        private List<InflowDef> _inflowDefs;
        private List<OutflowDef> _outflowDefs;
        private AppResourceCollection<Style> _styles;
        private ViewCollection _views;
        private AppResourceCollection<WorkflowDef> _workflowDefs;
        private AppResourceCollection<WorkflowForm> _workflowForms;
        private AppResourceCollection<PortableViewTemplatePart> _portableViewTemplateParts;
        /// <summary>
        /// The last five fields each hold a single object. Deployments is a collection, but it is
        /// copied as one unit through its properties. The parameterless constructor assigns none of
        /// them, so they are null until a caller or the copy constructor sets them.
        /// </summary>
        private DataStore _dataStore;
        private CostConfiguration _costConfiguration;
        private AppDeploymentCollection _deployments;
        private Mobile _mobile;
        private Exchange _exchange;

        /// <summary>
        /// Starts an empty container: each of the forty resource collections gets a fresh, empty
        /// instance, so callers can add to any of them at once without a null check. DataStore,
        /// CostConfiguration, Deployments, Mobile and Exchange are not assigned and remain null.
        /// Every assignment goes through the property setter, which only stores the value.
        /// </summary>
        public ResourceContainer()
            : base()
        {
            Actions = new AppResourceCollection<Action>();
            AppFlows = new List<AppFlow>();
            Apps = new AppResourceCollection<App>();
            AppGroups = new AppResourceCollection<AppGroup>();
            AttributeTemplates = new AppResourceCollection<AttributeTemplate>();
            BlockScripts = new List<BlockScript>();
            Topics = new AppResourceCollection<Topic>();
            // Cultures and Views get their own collection types here rather than
            // AppResourceCollection, while Deployments is the one collection this constructor
            // leaves unassigned.
            Cultures = new CultureCollection();
            DataSources = new AppResourceCollection<DataSource>();
            EntityActionLists = new AppResourceCollection<EntityActionList>();
            EntityActions = new AppResourceCollection<EntityAction>();
            EntityDefs = new AppResourceCollection<EntityDef>();
            EntityFlows = new AppResourceCollection<EntityFlow>();
            EntitySets = new List<EntitySet>();
            SelectTemplates = new List<SelectTemplate>();
            EntityTransforms = new AppResourceCollection<EntityTransform>();
            EntityViews = new AppResourceCollection<EntityView>();
            Eulas = new AppResourceCollection<Eula>();
            Events = new AppResourceCollection<Event>();
            Guards = new AppResourceCollection<Guard>();
            Images = new AppResourceCollection<ImageFile>();
            LookupLists = new AppResourceCollection<LookupList>();
            Menus = new AppResourceCollection<Menu>();
            Reports = new AppResourceCollection<Report>();
            Scenarios = new List<Scenario>();
            Scripts = new AppResourceCollection<Script>();
            Styles = new AppResourceCollection<Style>();
            Views = new ViewCollection();
            WorkflowDefs = new AppResourceCollection<WorkflowDef>();
            WorkflowForms = new AppResourceCollection<WorkflowForm>();
            ControlTemplates = new AppResourceCollection<ControlTemplate>();
            PortableViews = new AppResourceCollection<PortableView>();
            PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>();
            PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>();
            DataTags = new AppResourceCollection<DataTag>();
            AppConfigurations = new List<AppConfiguration>();
            AppLists = new List<AppList>();
            Capabilities = new List<Capability>();
            InflowDefs = new List<InflowDef>();
            OutflowDefs = new List<OutflowDef>();
        }

        /// <summary>
        /// Builds a separate container from container, which must not be null, because after
        /// base(container) runs every section reads container's members directly. Each section
        /// reads only its own source member and writes only its own property, so the sections do
        /// not depend on one another's order. The container does not use copyKeys itself. It passes
        /// the flag to the copy constructors of AppConfiguration, DataTag, AppFlow, App,
        /// LookupList, Report, WorkflowDef, WorkflowForm, EntitySet, AppList, DataStore and
        /// Exchange, and every other item is copied without it.
        /// </summary>
        public ResourceContainer(ResourceContainer container, bool copyKeys)
            : base(container)
        {
            // List-shaped members are created empty before the null test, so when the source list
            // is null the copy gets an empty list, not null. A source holding two configurations
            // gives a list of two new AppConfiguration objects, each built with the same copyKeys.
            AppConfigurations = new List<AppConfiguration>();
            if (container.AppConfigurations != null)
            {
                foreach (var configuration in container.AppConfigurations)
                {
                    AppConfigurations.Add(new AppConfiguration(configuration, copyKeys));
                }
            }
            // AppResourceCollection members follow a second pattern. The new collection is
            // constructed with the source collection as its argument, then the loop adds one newly
            // built item per source item. The else branch supplies an empty collection when the
            // source member is null. Three source attribute templates, for example, end up as
            // three new AttributeTemplate objects in the copy.
            if (container.AttributeTemplates != null)
            {
                AttributeTemplates = new AppResourceCollection<AttributeTemplate>(container.AttributeTemplates);
                foreach (var attributeTemplate in container.AttributeTemplates)
                {
                    AttributeTemplates.Add(new AttributeTemplate(attributeTemplate));
                }
            }
            else
            {
                AttributeTemplates = new AppResourceCollection<AttributeTemplate>();
            }
            if (container.ControlTemplates != null)
            {
                ControlTemplates = new AppResourceCollection<ControlTemplate>(container.ControlTemplates);
                foreach (var controlTemplate in container.ControlTemplates)
                {
                    ControlTemplates.Add(new ControlTemplate(controlTemplate));
                }
            }
            else
            {
                ControlTemplates = new AppResourceCollection<ControlTemplate>();
            }
            if (container.DataTags != null)
            {
                DataTags = new AppResourceCollection<DataTag>(container.DataTags);
                foreach (var dataTag in container.DataTags)
                {
                    // Unlike the two template sections above, each DataTag copy receives copyKeys.
                    DataTags.Add(new DataTag(dataTag, copyKeys));
                }
            }
            else
            {
                DataTags = new AppResourceCollection<DataTag>();
            }
            if (container.Actions != null)
            {
                Actions = new AppResourceCollection<Action>(container.Actions);
                foreach (var action in container.Actions)
                {
                    Actions.Add(new Action(action));
                }
            }
            else
            {
                Actions = new AppResourceCollection<Action>();
            }
            AppFlows = new List<AppFlow>();
            if (container.AppFlows != null)
            {
                foreach (var appFlow in container.AppFlows)
                {
                    // Each AppFlow copy receives copyKeys. Like AppConfigurations, this list
                    // exists even when the source has none.
                    AppFlows.Add(new AppFlow(appFlow, copyKeys));
                }
            }
            if (container.Apps != null)
            {
                Apps = new AppResourceCollection<App>(container.Apps);
                foreach (var app in container.Apps)
                {
                    // App copies take copyKeys, while the AppGroup copies in the next section do
                    // not.
                    Apps.Add(new App(app, copyKeys));
                }
            }
            else
            {
                Apps = new AppResourceCollection<App>();
            }
            if (container.AppGroups != null)
            {
                AppGroups = new AppResourceCollection<AppGroup>(container.AppGroups);
                foreach (var appGroup in container.AppGroups)
                {
                    AppGroups.Add(new AppGroup(appGroup));
                }
            }
            else
            {
                AppGroups = new AppResourceCollection<AppGroup>();
            }
            if (container.Topics != null)
            {
                Topics = new AppResourceCollection<Topic>(container.Topics);
                foreach (var topic in container.Topics)
                {
                    Topics.Add(new Topic(topic));
                }
            }
            else
            {
                Topics = new AppResourceCollection<Topic>();
            }
            if (container.Cultures != null)
            {
                // Cultures are copied by handing the whole source collection to the
                // CultureCollection constructor, with no per-culture loop. How far individual
                // cultures are duplicated is therefore decided by that constructor.
                Cultures = new CultureCollection(container.Cultures);
            }
            else
            {
                Cultures = new CultureCollection();
            }
            if (container.DataSources != null)
            {
                DataSources = new AppResourceCollection<DataSource>(container.DataSources);
                foreach (var dataSource in container.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }
            else
            {
                DataSources = new AppResourceCollection<DataSource>();
            }
            if (container.EntityActionLists != null)
            {
                EntityActionLists = new AppResourceCollection<EntityActionList>(container.EntityActionLists);
                foreach (var entityActionList in container.EntityActionLists)
                {
                    EntityActionLists.Add(new EntityActionList(entityActionList));
                }
            }
            else
            {
                EntityActionLists = new AppResourceCollection<EntityActionList>();
            }
            if (container.EntityActions != null)
            {
                EntityActions = new AppResourceCollection<EntityAction>(container.EntityActions);
                foreach (var entityAction in container.EntityActions)
                {
                    EntityActions.Add(new EntityAction(entityAction));
                }
            }
            else
            {
                EntityActions = new AppResourceCollection<EntityAction>();
            }
            if (container.EntityDefs != null)
            {
                EntityDefs = new AppResourceCollection<EntityDef>(container.EntityDefs);
                foreach (var entityDef in container.EntityDefs)
                {
                    EntityDefs.Add(new EntityDef(entityDef));
                }
            }
            else
            {
                EntityDefs = new AppResourceCollection<EntityDef>();
            }
            if (container.EntityFlows != null)
            {
                EntityFlows = new AppResourceCollection<EntityFlow>(container.EntityFlows);
                foreach (var entityFlow in container.EntityFlows)
                {
                    EntityFlows.Add(new EntityFlow(entityFlow));
                }
            }
            else
            {
                EntityFlows = new AppResourceCollection<EntityFlow>();
            }
            if (container.EntityTransforms != null)
            {
                EntityTransforms = new AppResourceCollection<EntityTransform>(container.EntityTransforms);
                foreach (var entityTransform in container.EntityTransforms)
                {
                    EntityTransforms.Add(new EntityTransform(entityTransform));
                }
            }
            else
            {
                EntityTransforms = new AppResourceCollection<EntityTransform>();
            }
            if (container.EntityViews != null)
            {
                EntityViews = new AppResourceCollection<EntityView>(container.EntityViews);
                foreach (var entityView in container.EntityViews)
                {
                    EntityViews.Add(new EntityView(entityView));
                }
            }
            else
            {
                EntityViews = new AppResourceCollection<EntityView>();
            }
            if (container.Eulas != null)
            {
                Eulas = new AppResourceCollection<Eula>(container.Eulas);
                foreach (var eula in container.Eulas)
                {
                    Eulas.Add(new Eula(eula));
                }
            }
            if (container.Events != null)
            {
                Events = new AppResourceCollection<Event>(container.Events);
                foreach (var appEvent in container.Events)
                {
                    Events.Add(new Event(appEvent));
                }
            }
            else
            {
                Events = new AppResourceCollection<Event>();
            }
            if (container.Guards != null)
            {
                Guards = new AppResourceCollection<Guard>(container.Guards);
                foreach (var guard in container.Guards)
                {
                    Guards.Add(new Guard(guard));
                }
            }
            else
            {
                Guards = new AppResourceCollection<Guard>();
            }
            if (container.Images != null)
            {
                Images = new AppResourceCollection<ImageFile>(container.Images);
                foreach (var image in container.Images)
                {
                    Images.Add(new ImageFile(image));
                }
            }
            else
            {
                Images = new AppResourceCollection<ImageFile>();
            }
            if (container.LookupLists != null)
            {
                LookupLists = new AppResourceCollection<LookupList>(container.LookupLists);
                foreach (var lookupList in container.LookupLists)
                {
                    // Lookup lists are copied with copyKeys, unlike the image and menu sections
                    // around them.
                    LookupLists.Add(new LookupList(lookupList, copyKeys));
                }
            }
            else
            {
                LookupLists = new AppResourceCollection<LookupList>();
            }
            if (container.Menus != null)
            {
                Menus = new AppResourceCollection<Menu>(container.Menus);
                foreach (var menu in container.Menus)
                {
                    Menus.Add(new Menu(menu));
                }
            }
            else
            {
                Menus = new AppResourceCollection<Menu>();
            }
            if (container.PortableViews != null)
            {
                PortableViews = new AppResourceCollection<PortableView>(container.PortableViews);
                foreach (var portableView in container.PortableViews)
                {
                    // The three portable view sections add each source item itself rather than a
                    // newly constructed one. Where the item type is a reference type, the source
                    // and the copy hold the same objects, and a change made through one container
                    // shows in the other.
                    PortableViews.Add(portableView);
                }
            }
            else
            {
                PortableViews = new AppResourceCollection<PortableView>();
            }
            if (container.PortableViewTemplates != null)
            {
                PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>(container.PortableViewTemplates);
                foreach (var portableViewTemplate in container.PortableViewTemplates)
                {
                    PortableViewTemplates.Add(portableViewTemplate);
                }
            }
            else
            {
                PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>();
            }
            if (container.PortableViewTemplateParts != null)
            {
                PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>(container.PortableViewTemplateParts);
                foreach (var portableViewTemplatePart in container.PortableViewTemplateParts)
                {
                    PortableViewTemplateParts.Add(portableViewTemplatePart);
                }
            }
            else
            {
                PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>();
            }
            if (container.Reports != null)
            {
                Reports = new AppResourceCollection<Report>(container.Reports);
                foreach (var sourceReport in container.Reports)
                {
                    // Reports are copied with copyKeys; Scripts and Styles after them are not.
                    Reports.Add(new Report(sourceReport, copyKeys));
                }
            }
            else
            {
                Reports = new AppResourceCollection<Report>();
            }
            if (container.Scripts != null)
            {
                Scripts = new AppResourceCollection<Script>(container.Scripts);
                foreach (var sourceScript in container.Scripts)
                {
                    Scripts.Add(new Script(sourceScript));
                }
            }
            else
            {
                Scripts = new AppResourceCollection<Script>();
            }
            if (container.Styles != null)
            {
                Styles = new AppResourceCollection<Style>(container.Styles);
                foreach (var style in container.Styles)
                {
                    Styles.Add(new Style(style));
                }
            }
            else
            {
                Styles = new AppResourceCollection<Style>();
            }
            if (container.Views != null)
            {
                // Views, like Cultures, are copied by the ViewCollection constructor in one call,
                // with no per-view loop.
                Views = new ViewCollection(container.Views);
            }
            else
            {
                Views = new ViewCollection();
            }
            if (container.WorkflowDefs != null)
            {
                WorkflowDefs = new AppResourceCollection<WorkflowDef>(container.WorkflowDefs);
                foreach (var workflowDef in container.WorkflowDefs)
                {
                    // Both workflow sections pass copyKeys to each copied WorkflowDef and
                    // WorkflowForm.
                    WorkflowDefs.Add(new WorkflowDef(workflowDef, copyKeys));
                }
            }
            else
            {
                WorkflowDefs = new AppResourceCollection<WorkflowDef>();
            }
            if (container.WorkflowForms != null)
            {
                WorkflowForms = new AppResourceCollection<WorkflowForm>(container.WorkflowForms);
                foreach (var workflowForm in container.WorkflowForms)
                {
                    WorkflowForms.Add(new WorkflowForm(workflowForm, copyKeys));
                }
            }
            else
            {
                WorkflowForms = new AppResourceCollection<WorkflowForm>();
            }
            // From here to the end of the list sections every member is List-shaped, so each list
            // is created before its null test and is non-null when the constructor returns.
            // EntitySets and AppLists pass copyKeys, while SelectTemplates, BlockScripts,
            // Scenarios, Capabilities, InflowDefs and OutflowDefs do not.
            EntitySets = new List<EntitySet>();
            if (container.EntitySets != null)
            {
                foreach (var entitySet in container.EntitySets)
                {
                    EntitySets.Add(new EntitySet(entitySet, copyKeys));
                }
            }
            SelectTemplates = new List<SelectTemplate>();
            if (container.SelectTemplates != null)
            {
                foreach (var selectTemplate in container.SelectTemplates)
                {
                    SelectTemplates.Add(new SelectTemplate(selectTemplate));
                }
            }
            BlockScripts = new List<BlockScript>();
            if (container.BlockScripts != null)
            {
                foreach (var blockScript in container.BlockScripts)
                {
                    BlockScripts.Add(new BlockScript(blockScript));
                }
            }
            Scenarios = new List<Scenario>();
            if (container.Scenarios != null)
            {
                foreach (var sourceScenario in container.Scenarios)
                {
                    Scenarios.Add(new Scenario(sourceScenario));
                }
            }
            AppLists = new List<AppList>();
            if (container.AppLists != null)
            {
                foreach (var appList in container.AppLists)
                {
                    AppLists.Add(new AppList(appList, copyKeys));
                }
            }
            Capabilities = new List<Capability>();
            if (container.Capabilities != null)
            {
                foreach (var sourceCapability in container.Capabilities)
                {
                    Capabilities.Add(new Capability(sourceCapability));
                }
            }
            InflowDefs = new List<InflowDef>();
            if (container.InflowDefs != null)
            {
                foreach (var inflowDef in container.InflowDefs)
                {
                    InflowDefs.Add(new InflowDef(inflowDef));
                }
            }
            OutflowDefs = new List<OutflowDef>();
            if (container.OutflowDefs != null)
            {
                foreach (var outflowDef in container.OutflowDefs)
                {
                    OutflowDefs.Add(new OutflowDef(outflowDef));
                }
            }
            // DataStore and Exchange are copied only when present, each with copyKeys. When the
            // source lacks one, the copy's property stays null, as after the parameterless
            // constructor.
            if (container.DataStore != null)
            {
                DataStore = new DataStore(container.DataStore, copyKeys);
            }
            if (container.Exchange != null)
            {
                Exchange = new Exchange(container.Exchange, copyKeys);
            }
            // CostConfiguration is not copied through a copy constructor of its own. Instead, a
            // new PropertyCollection is made from the source's Properties and the new
            // CostConfiguration is built on that. When the source has no CostConfiguration, the
            // copy's stays null.
            if (container.CostConfiguration != null)
            {
                CostConfiguration = new CostConfiguration(new PropertyCollection(container.CostConfiguration.Properties));
            }
            // Mobile is rebuilt the same way, from a PropertyCollection of the source's
            // Properties, and likewise stays null when the source has none.
            if (container.Mobile != null)
            {
                Mobile = new Mobile(new PropertyCollection(container.Mobile.Properties));
            }
            // Deployments are rebuilt only from their property collection, not item by item. A
            // source that is null or has no entries gets a new collection with the name
            // "Deployments" (written as App.Deployments), so a copy always ends up with a non-null Deployments.
            if (container.Deployments != null && container.Deployments.Count() > 0)
            {
                PropertyCollection pc = new PropertyCollection(container.Deployments.Properties);
                Deployments = new AppDeploymentCollection(pc);
            }
            else
            {
                Deployments = new AppDeploymentCollection("Deployments");
            }
        }

        /// <summary>
        /// Like every getter in this class, this returns the stored collection itself rather than a
        /// copy, so adding or removing items through the result changes this container. It is
        /// non-null after either constructor unless a caller later assigns null. Copies of Actions
        /// are built one by one without copyKeys.
        /// </summary>
        public AppResourceCollection<Action> Actions
        {
            get
            {
                return _actions;
            }
            set
            {
                _actions = value;
            }
        }

        /// <summary>
        /// A List rather than an AppResourceCollection; the copy constructor fills it with AppFlow
        /// copies built with copyKeys.
        /// </summary>
        public List<AppFlow> AppFlows
        {
            get
            {
                return _appFlows;
            }
            set
            {
                _appFlows = value;
            }
        }

        /// <summary>
        /// In a copied container each item is a new AppConfiguration built with copyKeys, and the
        /// list is empty rather than null when the source had none.
        /// </summary>
        public List<AppConfiguration> AppConfigurations
        {
            get
            {
                return _appConfigurations;
            }
            set
            {
                _appConfigurations = value;
            }
        }

        /// <summary>
        /// In a copied container each AppList is rebuilt with copyKeys, and the list exists even
        /// when the source's AppLists was null.
        /// </summary>
        public List<AppList> AppLists
        {
            get
            {
                return _appLists;
            }
            set
            {
                _appLists = value;
            }
        }

        public AppResourceCollection<AttributeTemplate> AttributeTemplates
        {
            get
            {
                return _attributeTemplates;
            }
            set
            {
                _attributeTemplates = value;
            }
        }

        public AppResourceCollection<Topic> Topics
        {
            get
            {
                return _topics;
            }
            set
            {
                _topics = value;
            }
        }

        /// <summary>
        /// Apps in a copied container are new App objects built with copyKeys, unlike the AppGroups
        /// below, whose copies take no flag.
        /// </summary>
        public AppResourceCollection<App> Apps
        {
            get
            {
                return _apps;
            }
            set
            {
                _apps = value;
            }
        }

        public AppResourceCollection<AppGroup> AppGroups
        {
            get
            {
                return _appGroups;
            }
            set
            {
                _appGroups = value;
            }
        }

        public List<BlockScript> BlockScripts
        {
            get
            {
                return _blockScripts;
            }
            set
            {
                _blockScripts = value;
            }
        }

        /// <summary>
        /// Held in a CultureCollection rather than an AppResourceCollection. The copy constructor
        /// passes the whole source collection to CultureCollection's constructor instead of copying
        /// item by item.
        /// </summary>
        public CultureCollection Cultures
        {
            get
            {
                return _cultures;
            }
            set
            {
                _cultures = value;
            }
        }

        /// <summary>
        /// Data tags are one of the AppResourceCollection members whose items are copied with
        /// copyKeys.
        /// </summary>
        public AppResourceCollection<DataTag> DataTags
        {
            get
            {
                return _dataTags;
            }
            set
            {
                _dataTags = value;
            }
        }

        public AppResourceCollection<Eula> Eulas
        {
            get
            {
                return _eulas;
            }
            set
            {
                _eulas = value;
            }
        }

        public AppResourceCollection<DataSource> DataSources
        {
            get
            {
                return _dataSources;
            }
            set
            {
                _dataSources = value;
            }
        }

        public AppResourceCollection<EntityActionList> EntityActionLists
        {
            get
            {
                return _entityActionLists;
            }
            set
            {
                _entityActionLists = value;
            }
        }

        public AppResourceCollection<EntityAction> EntityActions
        {
            get
            {
                return _entityActions;
            }
            set
            {
                _entityActions = value;
            }
        }

        public AppResourceCollection<EntityDef> EntityDefs
        {
            get
            {
                return _entityDefs;
            }
            set
            {
                _entityDefs = value;
            }
        }

        public AppResourceCollection<EntityFlow> EntityFlows
        {
            get
            {
                return _entityFlows;
            }
            set
            {
                _entityFlows = value;
            }
        }

        public AppResourceCollection<Guard> Guards
        {
            get
            {
                return _guards;
            }
            set
            {
                _guards = value;
            }
        }

        public AppResourceCollection<EntityTransform> EntityTransforms
        {
            get
            {
                return _entityTransforms;
            }
            set
            {
                _entityTransforms = value;
            }
        }

        /// <summary>
        /// EntitySets is a List; in a copy, each EntitySet is rebuilt with copyKeys.
        /// </summary>
        public List<EntitySet> EntitySets
        {
            get
            {
                return _entitySets;
            }
            set
            {
                _entitySets = value;
            }
        }

        public List<SelectTemplate> SelectTemplates
        {
            get
            {
                return _selectTemplates;
            }
            set
            {
                _selectTemplates = value;
            }
        }

        public AppResourceCollection<EntityView> EntityViews
        {
            get
            {
                return _entityViews;
            }
            set
            {
                _entityViews = value;
            }
        }

        public AppResourceCollection<Event> Events
        {
            get
            {
                return _events;
            }
            set
            {
                _events = value;
            }
        }

        public AppResourceCollection<ControlTemplate> ControlTemplates
        {
            get
            {
                return _controlTemplates;
            }
            set
            {
                _controlTemplates = value;
            }
        }

        public AppResourceCollection<ImageFile> Images
        {
            get
            {
                return _images;
            }
            set
            {
                _images = value;
            }
        }

        /// <summary>
        /// Lookup list copies take copyKeys, so a copied container's lookup lists follow the same
        /// flag as its apps and reports.
        /// </summary>
        public AppResourceCollection<LookupList> LookupLists
        {
            get
            {
                return _lookupLists;
            }
            set
            {
                _lookupLists = value;
            }
        }

        public AppResourceCollection<Menu> Menus
        {
            get
            {
                return _menus;
            }
            set
            {
                _menus = value;
            }
        }

        /// <summary>
        /// Set to an empty collection by the parameterless constructor. In a copy it receives the
        /// source's own items rather than rebuilt ones, as do PortableViewTemplates and
        /// PortableViewTemplateParts.
        /// </summary>
        public AppResourceCollection<PortableView> PortableViews
        {
            get
            {
                return _portableViews;
            }
            set
            {
                _portableViews = value;
            }
        }

        public AppResourceCollection<PortableViewTemplate> PortableViewTemplates
        {
            get
            {
                return _portableViewTemplates;
            }
            set
            {
                _portableViewTemplates = value;
            }
        }

        /// <summary>
        /// Reports in a copied container are new Report objects built with copyKeys.
        /// </summary>
        public AppResourceCollection<Report> Reports
        {
            get
            {
                return _reports;
            }
            set
            {
                _reports = value;
            }
        }

        /// <summary>
        /// A List whose copies are built without copyKeys. It is non-null after either constructor
        /// unless reassigned.
        /// </summary>
        public List<Scenario> Scenarios
        {
            get
            {
                return _scenarios;
            }
            set
            {
                _scenarios = value;
            }
        }

        public AppResourceCollection<Script> Scripts
        {
            get
            {
                return _scripts;
            }
            set
            {
                _scripts = value;
            }
        }

        public List<Capability> Capabilities
        {
            get
            {
                return _capabilities;
            }
            set
            {
                _capabilities = value;
            }
        }

        public List<InflowDef> InflowDefs
        {
            get
            {
                return _inflowDefs;
            }
            set
            {
                _inflowDefs = value;
            }
        }

        public List<OutflowDef> OutflowDefs
        {
            get
            {
                return _outflowDefs;
            }
            set
            {
                _outflowDefs = value;
            }
        }

        public AppResourceCollection<Style> Styles
        {
            get
            {
                return _styles;
            }
            set
            {
                _styles = value;
            }
        }

        /// <summary>
        /// A ViewCollection, copied in one call through its own constructor without a per-view
        /// loop.
        /// </summary>
        public ViewCollection Views
        {
            get
            {
                return _views;
            }
            set
            {
                _views = value;
            }
        }

        /// <summary>
        /// Workflow definitions in a copy are new WorkflowDef objects built with copyKeys.
        /// </summary>
        public AppResourceCollection<WorkflowDef> WorkflowDefs
        {
            get
            {
                return _workflowDefs;
            }
            set
            {
                _workflowDefs = value;
            }
        }

        /// <summary>
        /// Workflow forms in a copy are new WorkflowForm objects built with copyKeys.
        /// </summary>
        public AppResourceCollection<WorkflowForm> WorkflowForms
        {
            get
            {
                return _workflowForms;
            }
            set
            {
                _workflowForms = value;
            }
        }

        public AppResourceCollection<PortableViewTemplatePart> PortableViewTemplateParts
        {
            get
            {
                return _portableViewTemplateParts;
            }
            set
            {
                _portableViewTemplateParts = value;
            }
        }

        /// <summary>
        /// Null after the parameterless constructor and in any copy of a container without one, so
        /// read it with a null check.
        /// </summary>
        public DataStore DataStore
        {
            get
            {
                return _dataStore;
            }
            set
            {
                _dataStore = value;
            }
        }

        /// <summary>
        /// Null until set. The copy constructor rebuilds it from the source's properties rather
        /// than copying the object.
        /// </summary>
        public CostConfiguration CostConfiguration
        {
            get
            {
                return _costConfiguration;
            }
            set
            {
                _costConfiguration = value;
            }
        }

        /// <summary>
        /// Null after the parameterless constructor, so code working on a freshly constructed
        /// container must check it or assign it before use.
        /// </summary>
        public AppDeploymentCollection Deployments
        {
            get
            {
                return _deployments;
            }
            set
            {
                _deployments = value;
            }
        }

        /// <summary>
        /// Null until set. A copy rebuilds it from a PropertyCollection of the source's properties
        /// when the source has one.
        /// </summary>
        public Mobile Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }

        /// <summary>
        /// Null after the parameterless constructor. A copy gets a new Exchange built with copyKeys
        /// only when the source has one.
        /// </summary>
        public Exchange Exchange
        {
            get
            {
                return _exchange;
            }
            set
            {
                _exchange = value;
            }
        }
    }
}
