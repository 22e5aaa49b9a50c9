using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.app.launch;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.appservice;
using alnevan.galnelio.feature;
using alnevan.galnelio.group;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.license;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.sorting;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// The loader attribute ties this type to AppLoader, which builds App instances from their
    /// definition source.
    /// </summary>
    [Loader(typeof(AppLoader))]
    public class App : ResourceContainer
    {
        /// <summary>
        /// Every collection except DefaultSorts, HubDefs and Deployments starts non-null and empty,
        /// so callers can add to them without checking for null. PlatformScript and AppExtension
        /// also start null.
        /// </summary>
        public App()
        {
            AppPublishing = new AppPublishing();
            LicenseRequirements = new LicenseRequirement();
            AppHostTypes = new AppResourceCollection<AppHostType>();
            AppServices = new AppResourceCollection<AppService>();
            Groups = new AppResourceCollection<Group>();
            Operations = new AppResourceCollection<AppOperation>();
            Roles = new AppResourceCollection<AppRole>();
            ScriptImports = new List<ScriptImport>();
            Features = new FeatureCollection("App.Features");
            Launch = new Launch();
            // New applications are enabled on install unless the definition says otherwise; the
            // field's default of false would invert that.
            _isEnabledOnInstall = true;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public App(App app, bool copyKeys)
            : base(app, copyKeys)
        {
            // AppPublishing starts as a fresh empty instance, so the copy never ends up with null
            // here even when the source has none.
            AppPublishing = new AppPublishing();
            if (app.AppPublishing != null)
                AppPublishing = new AppPublishing(app.AppPublishing);
            // The extension is cloned recursively with the same copyKeys flag, so the whole
            // extension chain is copied, not shared with the source.
            if (app.AppExtension != null)
                AppExtension = new App(app.AppExtension, copyKeys);

            // For each resource collection, a null source yields an empty collection, so the copy
            // always has non-null AppHostTypes, Groups, Operations, Roles, ScriptImports and
            // AppServices.
            if (app.AppHostTypes != null)
            {
                AppHostTypes = new AppResourceCollection<AppHostType>(app.AppHostTypes);
                // Each element is rebuilt through its own copy constructor, so edits to the copy's
                // elements leave the source's elements unchanged.
                foreach (AppHostType res in app.AppHostTypes)
                    AppHostTypes.Add(new AppHostType(res));
            }
            else
                AppHostTypes = new AppResourceCollection<AppHostType>();
            if (app.Groups != null)
            {
                Groups = new AppResourceCollection<Group>(app.Groups);
                foreach (Group res in app.Groups)
                    Groups.Add(new Group(res, copyKeys));
            }
            else
                Groups = new AppResourceCollection<Group>();
            if (app.Operations != null)
            {
                Operations = new AppResourceCollection<AppOperation>(app.Operations);
                foreach (AppOperation res in app.Operations)
                    Operations.Add(new AppOperation(res));
            }
            else
                Operations = new AppResourceCollection<AppOperation>();
            if (app.Roles != null)
            {
                Roles = new AppResourceCollection<AppRole>(app.Roles);
                foreach (AppRole res in app.Roles)
                    Roles.Add(new AppRole(res));
            }
            else
                Roles = new AppResourceCollection<AppRole>();
            // ScriptImports is a plain List, so it is created empty first and then filled only
            // when the source list exists.
            ScriptImports = new List<ScriptImport>();
            if (app.ScriptImports != null)
            {
                foreach (ScriptImport res in app.ScriptImports)
                    ScriptImports.Add(new ScriptImport(res));
            }
            if (app.AppServices != null)
            {
                AppServices = new AppResourceCollection<AppService>(app.AppServices);
                foreach (AppService res in app.AppServices)
                    AppServices.Add(new AppService(res, copyKeys));
            }
            else
                AppServices = new AppResourceCollection<AppService>();
            // Scalar and string members are copied by assignment; strings are immutable, so
            // sharing them between source and copy has no side effects.
            AppScope = app.AppScope;
            CultureCode = app.CultureCode;
            Description = app.Description;
            Extends = app.Extends;
            IsConfigurable = app.IsConfigurable;
            IsShareable = app.IsShareable;
            IsProtected = app.IsProtected;
            Label = app.Label;
            Menu = app.Menu;
            Name = app.Name;
            ParentMenuNode = app.ParentMenuNode;
            PermissionApp = app.PermissionApp;
            PermissionMode = app.PermissionMode;
            Ref = app.Ref;
            Version = app.Version;
            VersionLabel = app.VersionLabel;
            DefinitionSource = app.DefinitionSource;
            // Copied explicitly so that a source with false does not fall back to true.
            IsEnabledOnInstall = app.IsEnabledOnInstall;
            // A null source requirement becomes an empty LicenseRequirement, so the copy always
            // has a non-null value here.
            if (app.LicenseRequirements != null)
            {
                LicenseRequirements = new LicenseRequirement(app.LicenseRequirements);
            }
            else
            {
                LicenseRequirements = new LicenseRequirement();
            }
            if (app.LicenseRequirements != null)
            {
                LicenseRequirements = new LicenseRequirement(app.LicenseRequirements);
            }

            // PlatformScript stays null on the copy when the source has none.
            if (app.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(app.PlatformScript);
            }

            // DefaultSorts is rebuilt from a new PropertyCollection built from the source's
            // properties; it stays null when the source has none.
            if (app.DefaultSorts != null)
            {
                PropertyCollection copiedProps = new PropertyCollection(app.DefaultSorts.Properties);
                DefaultSorts = new DefaultSortCollection(copiedProps);
            }

            // Features falls back to an empty collection named "App.Features", which matches the
            // parameterless constructor.
            if (app.Features != null)
            {
                PropertyCollection copiedProps = new PropertyCollection(app.Features.Properties);
                Features = new FeatureCollection(copiedProps);
            }
            else
            {
                Features = new FeatureCollection("App.Features");
            }


            // HubDefs is only created when the source has at least one definition, so an empty or
            // null source leaves HubDefs null on the copy. Each HubDef is rebuilt from its own
            // copied properties.
            if (app.HubDefs != null && app.HubDefs.Count() > 0)
            {
                HubDefs = new HubDefCollection("App.HubDefs");
                foreach (HubDef def in app.HubDefs)
                {
                    HubDef clone = new HubDef(new PropertyCollection(def.Properties));
                    HubDefs.Add(clone);
                }
            }

            // Deployments falls back to an empty collection named "Deployments" (written as App.Deployments) both when the
            // source is null and when it is empty.
            if (app.Deployments != null && app.Deployments.Count() > 0)
            {
                PropertyCollection copiedProps = new PropertyCollection(app.Deployments.Properties);
                Deployments = new AppDeploymentCollection(copiedProps);
            }
            else
            {
                Deployments = new AppDeploymentCollection("Deployments");
            }

            // Launch is rebuilt from the source's copied properties, or created empty, so it is
            // never null on the copy.
            if (app.Launch != null)
            {
                PropertyCollection copiedProps = new PropertyCollection(app.Launch.Properties);
                Launch = new Launch(copiedProps);
            }
            else
            {
                Launch = new Launch();
            }
        }

        /// <summary>
        /// Default sort order
        /// </summary>
        public DefaultSortCollection DefaultSorts { get; set; }

        /// <summary>
        /// Definition source (package checksum)
        /// </summary>
        public string DefinitionSource
        {
            get { return _definitionChecksum; }
            set { _definitionChecksum = value; }
        }
        private string _definitionChecksum;

        /// <summary>
        /// The publishing information of application
        /// </summary>
        public AppPublishing AppPublishing
        {
            get { return _appPublishing; }
            set { _appPublishing = value; }
        }
        AppPublishing _appPublishing;

        /// <summary>
        /// Application extension: there can be only one extension. If this attribute is filled, the extension
        /// will extend/update the Application. The extended
        /// application can be updated by an application extension.
        /// </summary>
        public App AppExtension
        {
            get { return _appExtension; }
            set { _appExtension = value; }
        }
        private App _appExtension;

        /// <summary>
        /// Application scope: agent (namespace/content provider specific), account (organization),
        /// or user (personal).
        /// </summary>
        public AppScope AppScope
        {
            get { return _appScope; }
            set { _appScope = value; }
        }
        private AppScope _appScope;

        /// <summary>
        /// Culture code (English-US)
        /// </summary>
        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }
        private string _cultureCode;

        /// <summary>
        /// Description (English-US)
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _description;

        /// <summary>
        /// Derived app
        /// Ref of the Application if the application is going to extend another application such as Meeting System
        /// </summary>
        public string Extends
        {
            get { return _extends; }
            set { _extends = value; }
        }
        private string _extends;

        /// <summary>
        /// True whenever Extends holds any non-empty reference. Null and "" both count as not an
        /// extension.
        /// </summary>
        public bool IsExtension
        {
            get { return !string.IsNullOrEmpty(Extends); }
        }

        /// <summary>
        /// License Requirements
        /// </summary>
        public LicenseRequirement LicenseRequirements
        {
            get { return _licenseRequirements; }
            set { _licenseRequirements = value; }
        }
        private LicenseRequirement _licenseRequirements;

        /// <summary>
        /// Platform script settings
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }
        private ScriptSettings _platformScript;

        /// <summary>
        /// Whether the application's roles and groups are configurable or not
        /// </summary>
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }
        private bool _isConfigurable;

        /// <summary>
        /// Whether the system should immediately enable an application after it's installed.
        /// </summary>
        public bool IsEnabledOnInstall
        {
            get { return _isEnabledOnInstall; }
            set { _isEnabledOnInstall = value; }
        }
        private bool _isEnabledOnInstall;

        /// <summary>
        /// Whether the Application is shareable among this content provider or not.
        /// </summary>
        public bool IsShareable
        {
            get { return _isShareable; }
            set { _isShareable = value; }
        }
        private bool _isShareable;


        /// <summary>
        /// Label
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        private string _label = null;

        /// <summary>
        /// Existing menu reference on the product menu above the applicaiton levels. 
        /// If this attribute value is given "GD", the appliction will be in the Group Document menu.
        /// </summary>
        public string Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }
        private string _menu;

        /// <summary>
        /// An existing menu node reference on product menu where the application will be contained.
        /// The Meniu attribute has to be filled first. It defines the node uder the 
        /// parent Meniu level specified by the Menu attribute.
        /// </summary>
        public string ParentMenuNode
        {
            get { return _parentMenuNode; }
            set { _parentMenuNode = value; }
        }
        private string _parentMenuNode;

        /// <summary>
        /// If PermissionMode is Ref, it specifies the application reference of the application 
        /// to use the role to group map when in Ref mode.
        /// </summary>
        public string PermissionApp
        {
            get { return _permissionApp; }
            set { _permissionApp = value; }
        }
        private string _permissionApp;

        /// <summary>
        /// Permission mode of the Application. If the value is "None" the AppMap containing 
        /// app to role and pages to role maps is ignored. This is for internal applicaitons 
        /// which has public access.
        /// </summary>
        public AppPermissionMode PermissionMode
        {
            get { return _permissionMode; }
            set { _permissionMode = value; }
        }
        private AppPermissionMode _permissionMode;

        /// <summary>
        /// application reference
        /// </summary>
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }
        private string _ref = null;


        /// <summary>
        /// version
        /// </summary>
        public long Version
        {
            get { return _version; }
            set { _version = value; }
        }
        private long _version = 0;

        /// <summary>
        /// version name
        /// </summary>
        public string VersionLabel
        {
            get { return _versionLabel; }
            set { _versionLabel = value; }
        }
        private string _versionLabel;

        /// <summary>
        /// A collection AppService for providing services such as Update, FileUpload, 
        /// ImageGallery, and AddReports.
        /// </summary>
        public AppResourceCollection<AppService> AppServices
        {
            get { return _appServices; }
            set { _appServices = value; }
        }
        private AppResourceCollection<AppService> _appServices;


        /// <summary>
        /// A collection of AppHostType containing host type names connecting to this particular
        /// application
        /// </summary>
        public AppResourceCollection<AppHostType> AppHostTypes
        {
            get { return _appHostTypes; }
            set { _appHostTypes = value; }
        }
        private AppResourceCollection<AppHostType> _appHostTypes;

        /// <summary>
        /// Roles
        /// </summary>
        public AppResourceCollection<AppRole> Roles
        {
            get { return _roles; }
            set { _roles = value; }
        }
        private AppResourceCollection<AppRole> _roles;

        /// <summary>
        /// Roles Groups
        /// </summary>
        public AppResourceCollection<Group> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }
        private AppResourceCollection<Group> _groups;

        /// <summary>
        /// Operations
        /// </summary>
        public AppResourceCollection<AppOperation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }
        private AppResourceCollection<AppOperation> _operations;

        /// <summary>
        /// Additional scripts that must be imported to the application for proper functioning
        /// </summary>
        public List<ScriptImport> ScriptImports
        {
            get { return _scriptImports; }
            set { _scriptImports = value; }
        }
        private List<ScriptImport> _scriptImports;

        /// <summary>
        /// Application features collection
        /// </summary>
        public FeatureCollection Features
        {
            get { return _features; }
            set { _features = value; }
        }
        private FeatureCollection _features;

        /// <summary>
        /// Application Hub Types supported
        /// Hub definitions stored in a HubDefCollection
        /// </summary>
        public HubDefCollection HubDefs
        {
            get { return _hubDefs; }
            set { _hubDefs = value; }
        }
        private HubDefCollection _hubDefs;


        /// <summary>
        /// Launch information (parameters to be passed to an application)
        /// </summary>
        /// <remarks>This is implemented as a PropertyCollection</remarks>
        public Launch Launch { get; set; }
    }
}
