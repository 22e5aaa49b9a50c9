/*
 * Holds the name strings for the parts of an app definition: groups, lists, tours, entity
 * definitions, views, workflows, scripts, styles, publishing, versions and more. Most constants
 * come in plural and single pairs, such as Roles and Role, and most values match their constant's
 * name letter for letter. A few values carry a dotted "App." prefix instead, so for those the
 * constant name and its text differ. Because they are const, the strings are compiled into each
 * assembly that uses them, and a changed value needs those assemblies rebuilt.
 */
using System;

namespace alnevan.galnelio.app.loader {
    public static class AppXml {
        public const string App = "App";
        public const string AppExtension = "AppExtension";
        public const string AppGroups = "AppGroups";
        public const string AppGroup = "AppGroup";
        public const string AppLists = "AppLists";
        public const string AppList = "AppList";
        public const string AppTours = "AppTours";
        public const string AppTour = "AppTour";
        public const string Apps = "Apps";
        /// <summary>
        /// Several version names are kept apart: AppVersion and AppVersionLabel here, and Version,
        /// VersionLabel and StoreVersion further down; each is its own key, so "Version" never
        /// matches "AppVersion".
        /// </summary>
        public const string AppVersion = "AppVersion";
        public const string AppVersionLabel = "AppVersionLabel";
        public const string Action = "Action";
        public const string Actions = "Actions";
        /// <summary>
        /// AppPublishing is the single name kept here; AppPublishingXml holds the further
        /// publishing and pricing names.
        /// </summary>
        public const string AppPublishing = "AppPublishing";
        public const string AppHostTypes = "AppHostTypes";
        public const string AppHostType = "AppHostType";
        public const string AppConfiguration = "AppConfiguration";
        public const string AppConfigurations = "AppConfigurations";
        /// <summary>
        /// AppInfo and AppInfos have the same text as AppGroupInfoXml.AppInfo and
        /// AppGroupInfoXml.AppInfos, so code using either class matches the same names.
        /// </summary>
        public const string AppInfo = "AppInfo";
        public const string AppInfos = "AppInfos";
        public const string AppScope = "AppScope";
        public const string AppServices = "AppServices";
        public const string AttributeTemplates = "AttributeTemplates";
        public const string BlockScripts = "BlockScripts";
        public const string DataTags = "DataTags";
        public const string Capabilities = "Capabilities";
        public const string ControlTemplates = "ControlTemplates";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string Culture = "Culture";
        public const string CultureCode = "CultureCode";
        /// <summary>
        /// The constants are not in alphabetical order (DefinitionSource sits between CultureCode
        /// and Cultures, and WorkflowDefaultView lies far from the other Workflow names), so find a
        /// name by search rather than by position.
        /// </summary>
        public const string DefinitionSource = "DefinitionSource";
        public const string Cultures = "Cultures";
        public const string DataStore = "DataStore";
        public const string DomainUserMeetsLicenseRequirements = "DomainUserMeetsLicenseRequirements";
        public const string Eulas = "Eulas";
        public const string Exchange = "Exchange";
        public const string Description = "Description";
        public const string DomainId = "DomainId";
        public const string WorkflowDefaultView = "WorkflowDefaultView";
        public const string IsEnabled = "IsEnabled";
        public const string EnabledApp = "EnabledApp";
        public const string EnabledApps = "EnabledApps";
        public const string EntityAction = "EntityAction";
        /// <summary>
        /// EntityActions and EntityActionLists hold different text, so they are two distinct keys.
        /// </summary>
        public const string EntityActions = "EntityActions";
        public const string EntityActionList = "EntityAction";
        public const string EntityActionLists = "EntityActionLists";
        public const string EntityDef = "EntityDef";
        public const string EntityDefs = "EntityDefs";
        public const string EulaRequired = "EulaRequired";
        public const string Guard = "Guard";
        public const string Guards = "Guards";
        public const string EntityFlow = "EntityFlow";
        public const string EntityFlows = "EntityFlows";
        public const string EntitySet = "EntitySet";
        public const string EntitySets = "EntitySets";
        public const string EntityTransform = "EntityTransform";
        public const string EntityTransforms = "EntityTransforms";
        public const string EntityView = "EntityView";
        public const string EntityViews = "EntityViews";
        public const string Extends = "Extends";
        public const string Extensions = "Extensions";
        public const string Event = "Event";
        public const string Events = "Events";
        /// <summary>
        /// These two hold "App.Features" and "App.HubDefs", not "AppFeatures" and "AppHubDefs", so
        /// their text differs from their names by the dot.
        /// </summary>
        public const string AppFeatures = "App.Features";
        public const string AppHubDefs = "App.HubDefs";
        public const string Group = "Group";
        public const string Groups = "Groups";
        public const string Images = "Images";
        public const string Import = "Import";
        public const string Image = "Image";
        /// <summary>
        /// InflowDefs and OutflowDefs are a matched pair with no single forms defined in this
        /// class.
        /// </summary>
        public const string InflowDefs = "InflowDefs";
        public const string OutflowDefs = "OutflowDefs";
        public const string PlatformScript = "PlatformScript";
        /// <summary>
        /// IsConfigurable has the same text as the IsConfigurable constants in AppGroupXml and
        /// AppGroupInfoXml.
        /// </summary>
        public const string IsConfigurable = "IsConfigurable";
        public const string IsEnabledOnInstall = "IsEnabledOnInstall";
        public const string IsShareable = "IsShareable";
        public const string CanRevert = "CanRevert";
        public const string IsExtended = "IsExtended";
        public const string IsProtected = "IsProtected";
        public const string LookupList = "LookupList";
        public const string LookupLists = "LookupLists";
        public const string Menu = "Menu";
        public const string Menus = "Menus";
        public const string Name = "Name";
        public const string Operation = "Operation";
        public const string Operations = "Operations";
        public const string ParentMenuNode = "ParentMenuNode";
        public const string PermissionApp = "PermissionApp";
        public const string PermissionMode = "PermissionMode";
        public const string PortableViews = "PortableViews";
        public const string Label = "Label";
        public const string Ref = "Ref";
        public const string Report = "Report";
        public const string Reports = "Reports";
        public const string Role = "Role";
        public const string Roles = "Roles";
        public const string SelectTemplates = "SelectTemplates";
        public const string Scenarios = "Scenarios";
        public const string Scripts = "Scripts";
        public const string ScriptImports = "ScriptImports";
        public const string Style = "Style";
        public const string StoreVersion = "StoreVersion";
        public const string Styles = "Styles";
        public const string SubApp = "SubApp";
        public const string SubApps = "SubApps";
        public const string Topics = "Topics";
        public const string Topic = "Topic";
        public const string Ui = "Ui";
        public const string Version = "Version";
        public const string VersionLabel = "VersionLabel";
        public const string View = "View";
        public const string Views = "Views";
        public const string WorkflowDef = "WorkflowDef";
        public const string WorkflowDefs = "WorkflowDefs";
        public const string WorkflowForm = "WorkflowForm";
        public const string WorkflowForms = "WorkflowForms";
        public const string Workspace = "Workspace";
        public const string Workspaces = "Workspaces";
        public const string DataSources = "DataSources";
        public const string DataSource = "DataSource";
        public const string Id = "Id";
        public const string LicenseRequirements = "LicenseRequirements";

        /// <summary>
        /// Like AppFeatures and AppHubDefs above, this group holds dotted values that differ from
        /// the constant names: Mobile is "App.Mobile" and Launch is "App.Launch", so a lookup on
        /// the bare word "Launch" would not match.
        /// </summary>
        public const string DefaultSorts = "App.DefaultSorts";
        public const string Mobile = "App.Mobile";
        public const string CostConfiguration = "App.CostConfiguration";
        public const string Deployments = "App.Deployments";
        public const string Launch = "App.Launch";
    }
}
