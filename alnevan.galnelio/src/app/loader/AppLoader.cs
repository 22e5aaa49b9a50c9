/*
 * Converts an App to and from its XML element. Each direction handles the scalar settings first,
 * then passes each nested section to its own loader: AppPublishingLoader,
 * LicenseRequirementLoader, ScriptSettingsLoader, a typed AppResourceCollectionLoader per resource
 * kind, and PropertyCollection-backed wrappers for features, hub definitions, sorts, mobile, cost,
 * deployments and launch. On read, each optional section is found by element name, so child order
 * does not matter, and a missing section leaves the App property as it was. Both directions finish
 * with ResourceContainerLoader, which shares this loader's Session. CreateFromParentXml accepts an
 * app given either as a string reference or as a nested element.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.feature;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.sorting;
using alnevan.galnelio.license;
using alnevan.galnelio.script;
using alnevan.galnelio.mobile;
using alnevan.galnelio.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.culture;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.group;
using alnevan.galnelio.appservice;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.app.launch;

namespace alnevan.galnelio.app.loader
{
  /// <summary>
  /// Loader for transferring data to/from the App object and xml schema
  /// </summary>
  public class AppLoader : alnevan.galnelio.loader.LoaderBase<App>
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AppLoader()
      : base(AppXml.App, AppXml.Apps)
    { }    

    /// <summary>
    /// Creates an App from the specified parent XML document
    /// </summary>
    public App CreateFromParentXml(XElement parentXml, string elementName)
    {
      // The app can be stored as a string ref attribute on the parent
      if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
      {
        // The string form takes precedence. If the parent carries a non-empty value under
        // elementName, only Ref is filled and every other App field keeps its default, even if an
        // element of the same name is also present.
        return new App()
        {
          Ref = parentXml.GetString(elementName)
        };
      }
      // The app can also be stored as an XML element in the parent
      if (parentXml.Element(elementName) != null)
      {
        // Get the app
        return this.CreateFromXml(parentXml.Element(elementName));
      }

      // Otherwise, no app
      return new App();
    }
    
    /// <summary>
    /// Retrieve a App from the specified XML document
    /// </summary>
    protected override void createFromXml(XElement appXml, App app)
    {
      // Ref
      app.Ref = appXml.GetString(AppXml.Ref);

      // Redundant, but need this for history at this time
      app.Extends = appXml.GetString(AppXml.Extends);

      // Name
      app.Name = appXml.GetString(AppXml.Name);

      // AppScope
      app.AppScope = EnumHelper<AppScope>.Parse(appXml.GetString(AppXml.AppScope), AppScope.Default);

      // Version
      app.Version = appXml.GetLong(AppXml.Version);

      // VersionLabel
      app.VersionLabel = appXml.GetString(AppXml.VersionLabel);

      // Description
      app.Description = appXml.GetString(AppXml.Description);

      // Menu
      app.Menu = appXml.GetString(AppXml.Menu);

      // Label
      app.Label = appXml.GetString(AppXml.Label);

      // ParentMenuNode 
      app.ParentMenuNode = appXml.GetString(AppXml.ParentMenuNode);

      // PermissionApp
      app.PermissionApp = appXml.GetString(AppXml.PermissionApp);
      
      // PermissionMode
      app.PermissionMode = appXml.GetEnum<AppPermissionMode>(AppXml.PermissionMode, AppPermissionMode.GrantByDefault);

      // IsConfigurable
      app.IsConfigurable = appXml.GetBool(AppXml.IsConfigurable);

      // IsEnabledOnInstall
      app.IsEnabledOnInstall = appXml.GetBool(AppXml.IsEnabledOnInstall, true);

      // IsShareable
      app.IsShareable = appXml.GetBool("IsShareable");

      // CultureCode
      app.CultureCode = appXml.GetString(AppXml.CultureCode);

      //DefinitionSource
      app.DefinitionSource = appXml.GetString(AppXml.DefinitionSource);

      // App Publishing
      XElement appPublishingXml = appXml.Element(AppXml.AppPublishing);
      // AppPublishing is assigned only when its element exists, so a missing element leaves the
      // property as the App constructor set it, rather than setting it to an empty publishing
      // object.
      if (appPublishingXml != null)
      {
        AppPublishingLoader appPublishingLoader = new AppPublishingLoader();
        app.AppPublishing = appPublishingLoader.CreateFromXml(appPublishingXml);
      }

      // PlatformScript
      ScriptSettingsLoader platformScriptLoader = new ScriptSettingsLoader();
      // Unlike the other sections, this call has no presence check here. The parent element and
      // name are handed to ScriptSettingsLoader, which is the read counterpart of
      // CreateInParentXml in createXml.
      app.PlatformScript = platformScriptLoader.CreateFromParentXml(appXml, AppXml.PlatformScript);

      // License Requirements
      XElement licenseRequirementsXml = appXml.Element(AppXml.LicenseRequirements);
      if (licenseRequirementsXml != null)
      {
        // A new loader is created per call. The requirements object is only replaced when the
        // element is present, which matches createXml, where empty requirements are not written.
        LicenseRequirementLoader licenseRequirementLoader = new LicenseRequirementLoader();
        app.LicenseRequirements = licenseRequirementLoader.CreateFromXml(licenseRequirementsXml);
      }

      // App Extension
      XElement appExtensionXml = appXml.Element(AppXml.AppExtension);
      if (appExtensionXml != null)
      {
        // The extension is parsed by this same loader, so it is read as a full App and may itself
        // hold an AppExtension, recursing as deep as the XML nests. createXml writes it back under
        // the AppXml.AppExtension name looked up here.
        app.AppExtension = CreateFromXml(appExtensionXml);
      }

      // AppHostTypes
      XElement appHostTypesXml = appXml.Element(AppXml.AppHostTypes);
      if (appHostTypesXml != null)
      {
        // Each resource kind uses the same generic collection loader closed over its own type. The
        // result replaces the App property outright instead of merging into it.
        AppResourceCollectionLoader<AppHostType> appHostTypeLoader = new AppResourceCollectionLoader<AppHostType>();
        app.AppHostTypes = appHostTypeLoader.CreateFromXml(appHostTypesXml);
      }

      // ScriptImports
      XElement scriptImportsXml = appXml.Element(AppXml.ScriptImports);
      if (scriptImportsXml != null)
      {
        // Each Import child yields one ScriptImport carrying only its Ref. Imports are appended to
        // the existing ScriptImports collection in document order, unlike the resource
        // collections, which are assigned whole.
        foreach (XElement scriptImportXml in scriptImportsXml.Elements(AppXml.Import))
        {
          app.ScriptImports.Add(new ScriptImport()
          {
            // Ref
            Ref = scriptImportXml.GetString(AppXml.Ref)
          });
        }
      }

      // AppRoles
      XElement appRolesXml = appXml.Element(AppXml.Roles);
      if (appRolesXml != null)
      {
        // Roles, operations, groups and services are read here in a different order from the one
        // createXml writes them in. This is harmless because each is found by Element name, not by
        // position.
        AppResourceCollectionLoader<AppRole> appRoleLoader = new AppResourceCollectionLoader<AppRole>();
        app.Roles = appRoleLoader.CreateFromXml(appRolesXml);
      }

      // AppOperations
      XElement appOperationsXml = appXml.Element(AppXml.Operations);
      if (appOperationsXml != null)
      {
        AppResourceCollectionLoader<AppOperation> appOperationLoader = new AppResourceCollectionLoader<AppOperation>();
        app.Operations = appOperationLoader.CreateFromXml(appOperationsXml);
      }

      // Groups
      XElement groupsXml = appXml.Element(AppXml.Groups);
      if (groupsXml != null)
      {
        AppResourceCollectionLoader<Group> groupLoader = new AppResourceCollectionLoader<Group>();
        app.Groups = groupLoader.CreateFromXml(groupsXml);
      }

      // AppServices
      XElement appServicesXml = appXml.Element(AppXml.AppServices);
      if (appServicesXml != null)
      {
        AppResourceCollectionLoader<AppService> appServiceLoader = new AppResourceCollectionLoader<AppService>();
        app.AppServices = appServiceLoader.CreateFromXml(appServicesXml);
      }
      
      // App.Features
      XElement featuresXml = appXml.Element("App.Features");
      if (featuresXml != null)
      {
        // Features, HubDefs and DefaultSorts build their PropertyCollection with an empty second
        // argument. Mobile, CostConfiguration, Deployments and Launch below pass their own section
        // name instead.
        PropertyCollection properties = new PropertyCollection(featuresXml, "");
        app.Features = new FeatureCollection(properties);
      }

      // App.HubDefs
      XElement hubDefsXml = appXml.Element("App.HubDefs");
      if (hubDefsXml != null)
      {
        PropertyCollection properties = new PropertyCollection(hubDefsXml, "");
        app.HubDefs = new HubDefCollection(properties);
      }

      // App.DefaultSorts
      XElement defaultSortsXml = appXml.Element("App.DefaultSorts");
      if (defaultSortsXml != null)
      {
        PropertyCollection properties = new PropertyCollection(defaultSortsXml, "");
        app.DefaultSorts = new DefaultSortCollection(properties);
      }

      // App.Mobile
      XElement mobileXml = appXml.Element("App.Mobile");
      if (mobileXml != null)
      {
        // Mobile, CostConfiguration, Deployments and Launch pass a section name here. On write,
        // their Properties.CreateXml is called with "App" as its argument, while the first three
        // sections call it with no argument.
        PropertyCollection properties = new PropertyCollection(mobileXml, "Mobile");
        app.Mobile = new Mobile(properties);
      }

      // App.CostConfiguration
      XElement costConfigurationXml = appXml.Element("App.CostConfiguration");
      if (costConfigurationXml != null)
      {
        PropertyCollection properties = new PropertyCollection(costConfigurationXml, "CostConfiguration");
        app.CostConfiguration = new CostConfiguration(properties);
      }

      // App.Deployments
      XElement deploymentsXml = appXml.Element("App.Deployments");
      if (deploymentsXml != null)
      {
        PropertyCollection properties = new PropertyCollection(deploymentsXml, "Deployments");
        app.Deployments = new AppDeploymentCollection(properties);
      }

      // App.Launch
      XElement launchXml = appXml.Element("App.Launch");
      if (launchXml != null)
      {
        PropertyCollection properties = new PropertyCollection(launchXml, "Launch");
        app.Launch = new Launch(properties);
      }

      // ScriptResourceContainer
      ResourceContainerLoader resourceContainerLoader = new ResourceContainerLoader(this.Session);
      // This runs last and receives the partly filled app, so anything it sets can build on or
      // overwrite the values read above. It also reads back AppGroups, which has no reader of its
      // own in this method.
      resourceContainerLoader.CreateFromXml(appXml, app);
    }

    /// <summary>
    /// Creates an XML document from the specified Application Instance
    /// </summary>
    protected override void createXml(App app, XElement appXml)
    {
      // Appref
      appXml.SetValue(AppXml.Ref, app.Ref);

      // Redundant, but needed for history
      appXml.SetValue(AppXml.Extends, app.Extends);

      // App name
      appXml.SetValue(AppXml.Name, app.Name);

      // AppScope
      appXml.SetValue(AppXml.AppScope, app.AppScope.ToString());

      // Version
      appXml.SetValue(AppXml.Version, app.Version, 0L);

      // VersionLabel
      appXml.SetValue(AppXml.VersionLabel, app.VersionLabel);

      // Description
      appXml.SetValue(AppXml.Description, app.Description);

      // Menu
      appXml.SetValue(AppXml.Menu, app.Menu);

      // Label
      appXml.SetValue(AppXml.Label, app.Label);

      // ParentMenuNode 
      appXml.SetValue(AppXml.ParentMenuNode, app.ParentMenuNode);

      // PermissionApp
      appXml.SetValue(AppXml.PermissionApp, app.PermissionApp);

      // PermissionMode
      appXml.SetValue(AppXml.PermissionMode, app.PermissionMode.ToString());

      // IsConfigurable
      appXml.SetValue(AppXml.IsConfigurable, app.IsConfigurable, false);

      // IsEnabledOnInstall
      appXml.SetValue(AppXml.IsEnabledOnInstall, app.IsEnabledOnInstall, true);

      // IsShareable
      appXml.SetValue("IsShareable", app.IsShareable, false);

      // CultureCode
      appXml.SetValue(AppXml.CultureCode, app.CultureCode);

      // DefinitionSource
      appXml.SetValue(AppXml.DefinitionSource, app.DefinitionSource);

      // App Publishing
      if (app.AppPublishing != null)
      {
        AppPublishingLoader appPublishingLoader = new AppPublishingLoader();
        // This is written only when AppPublishing is non-null. A round trip therefore keeps the
        // distinction between absent publishing and present publishing, because read also assigns
        // only when the element exists.
        appXml.Add(appPublishingLoader.CreateXml(app.AppPublishing));
      }

      // License Requirements
      if (app.LicenseRequirements != null)
      {
        // Requirements with no All, Any or NoneOf licenses are skipped, so an empty object is not
        // serialized.
        if ((app.LicenseRequirements.AllLicenses.Count() > 0) || (app.LicenseRequirements.AnyLicenses.Count() > 0) || (app.LicenseRequirements.NoneOfLicenses.Count() > 0))
        {
          LicenseRequirementLoader licenseRequirementsLoader = new LicenseRequirementLoader();
          appXml.Add(licenseRequirementsLoader.CreateXml(app.LicenseRequirements));
        }
      }

      // App Extension
      if (app.AppExtension != null)
      {
        // The element name is passed explicitly so the nested App is written under the
        // AppXml.AppExtension name that createFromXml looks up. This call reuses this loader, so
        // nested extensions recurse.
        appXml.Add(CreateXml(app.AppExtension, AppXml.AppExtension));
      }

      // PlatformScript
      ScriptSettingsLoader platformScriptLoader = new ScriptSettingsLoader();
      // This is called on every write with no null check on PlatformScript. Deciding whether
      // anything is added to appXml is left to ScriptSettingsLoader.
      platformScriptLoader.CreateInParentXml(appXml, AppXml.PlatformScript, app.PlatformScript);

      // AppHostTypes
      if ((app.AppHostTypes != null) && (app.AppHostTypes.Any()))
      {
        // Empty collections are skipped, so a null collection and an empty one produce the same
        // XML. On read, the property is then left unassigned rather than set to an empty loaded
        // collection.
        AppResourceCollectionLoader<AppHostType> appHostTypesLoader = new AppResourceCollectionLoader<AppHostType>();
        appXml.Add(appHostTypesLoader.CreateXml(app.AppHostTypes));
      }

      // ScriptImports
      if ((app.ScriptImports != null) && (app.ScriptImports.Any()))
      {
        // Each import becomes an Import element with Ref set as an XAttribute. All Import elements
        // are gathered under a single ScriptImports wrapper, which is added only after the loop.
        XElement scriptImportsXml = new XElement(AppXml.ScriptImports);
        foreach (ScriptImport scriptImport in app.ScriptImports)
        {
          scriptImportsXml.Add(new XElement(
            AppXml.Import, new XAttribute(
            AppXml.Ref, scriptImport.Ref)));
        }

        appXml.Add(scriptImportsXml);
      }

      // Groups
      if ((app.Groups != null) && (app.Groups.Any()))
      {
        // Groups and AppGroups are written as separate sections. createFromXml reads Groups
        // itself, while AppGroups relies on ResourceContainerLoader.
        AppResourceCollectionLoader<Group> groupsLoader = new AppResourceCollectionLoader<Group>();
        appXml.Add(groupsLoader.CreateXml(app.Groups));
      }

      // AppGroups
      if ((app.AppGroups != null) && (app.AppGroups.Any()))
      {
        // AppGroups is written here and read back by ResourceContainerLoader.
        AppResourceCollectionLoader<AppGroup> appGroupsLoader = new AppResourceCollectionLoader<AppGroup>();
        appXml.Add(appGroupsLoader.CreateXml(app.AppGroups));
      }

      // AppOperations
      if ((app.Operations != null) && (app.Operations.Any()))
      {
        AppResourceCollectionLoader<AppOperation> appOperationLoader = new AppResourceCollectionLoader<AppOperation>();
        appXml.Add(appOperationLoader.CreateXml(app.Operations));
      }

      // AppRoles
      if ((app.Roles != null) && (app.Roles.Any()))
      {
        AppResourceCollectionLoader<AppRole> appRoleLoader = new AppResourceCollectionLoader<AppRole>();
        appXml.Add(appRoleLoader.CreateXml(app.Roles));
      }

      // AppServices
      if ((app.AppServices != null) && (app.AppServices.Any()))
      {
        AppResourceCollectionLoader<AppService> appServiceLoader = new AppResourceCollectionLoader<AppService>();
        appXml.Add(appServiceLoader.CreateXml(app.AppServices));
      }

      // App.Features
      if (app.Features != null)
      {
        // Features and DefaultSorts are written whenever non-null, even when empty. HubDefs below
        // additionally requires at least one entry, so an empty HubDefs collection disappears from
        // the XML.
        XElement featuresXml = app.Features.Properties.CreateXml();
        appXml.Add(featuresXml);
      }

      // App.HubDefs
      if ((app.HubDefs != null) && (app.HubDefs.Any()))
      {
        XElement hubDefsXml = app.HubDefs.Properties.CreateXml();
        appXml.Add(hubDefsXml);
      }

      // App.DefaultSorts
      if (app.DefaultSorts != null)
      {
        XElement defaultSortsXml = app.DefaultSorts.Properties.CreateXml();
        appXml.Add(defaultSortsXml);
      }

      // App.Mobile
      if (app.Mobile != null)
      {
        // Mobile, CostConfiguration, Deployments and Launch all pass "App" to CreateXml, matching
        // the four sections that were given a section name when their PropertyCollection was built
        // on read.
        XElement mobileXml = app.Mobile.Properties.CreateXml("App");
        appXml.Add(mobileXml);
      }

      // App.CostConfiguration
      if (app.CostConfiguration != null)
      {
        XElement costConfigurationXml = app.CostConfiguration.Properties.CreateXml("App");
        appXml.Add(costConfigurationXml);
      }

      // App.Deployments
      if (app.Deployments != null)
      {
        XElement deploymentsXml = app.Deployments.Properties.CreateXml("App");
        appXml.Add(deploymentsXml);
      }

      // App.Launch
      if (app.Launch != null)
      {
        XElement launchXml = app.Launch.Properties.CreateXml("App");
        appXml.Add(launchXml);
      }

      // ScriptResourceContainer
      ResourceContainerLoader resourceContainerLoader = new ResourceContainerLoader(this.Session);
      // This is kept last to mirror read order, so the container content follows every section
      // written above.
      resourceContainerLoader.CreateXml(app, appXml);
    }

  }

}
