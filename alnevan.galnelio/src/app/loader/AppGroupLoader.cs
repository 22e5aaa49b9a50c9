/*
 * Holds two loaders for app groups. AppGroupInfoLoader maps AppGroupInfo to AppGroupInfo elements:
 * it reads names, flags and enums itself and hands its AppInfos list and its single ParentAppInfo
 * to AppInfoLoader instances built with this loader's Session. AppGroupLoader builds on
 * AppResourceLoaderBase: it first lets the base handle shared resource fields, then adds a label,
 * three enum settings and an Apps collection through AppResourceCollectionLoader<App>. On write,
 * both loaders leave out a null or empty child collection; on read, both skip missing elements, so
 * those members keep whatever the target already holds.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.app.launch;

namespace alnevan.galnelio.app.loader
{
    public class AppGroupInfoLoader : LoaderBase<AppGroupInfo>
    {
        public AppGroupInfoLoader(SessionInstance session) : base("AppGroupInfo", "AppGroupInfos", session)
        {
        }

        protected override void createFromXml(XElement appGroupInfoXml, AppGroupInfo appGroupInfo)
        {
            appGroupInfo.Name = appGroupInfoXml.GetString("Name");
            appGroupInfo.Label = appGroupInfoXml.GetString("Label");
            // AppScope.Default and, below, LaunchTargetIcon.Default are passed as the fallbacks
            // for these enum reads.
            appGroupInfo.AppScope = appGroupInfoXml.GetEnum<AppScope>("AppScope", AppScope.Default);
            appGroupInfo.IsAppBarVisible = appGroupInfoXml.GetBool("IsAppBarVisible");
            appGroupInfo.IsConfigurable = appGroupInfoXml.GetBool("IsConfigurable");
            appGroupInfo.LaunchTargetIcon = appGroupInfoXml.GetEnum<LaunchTargetIcon>("LaunchTargetIcon", LaunchTargetIcon.Default);


            // The list is parsed by an AppInfoLoader sharing this loader's Session. A null result
            // leaves AppInfos unchanged.
            XElement appInfosXml = appGroupInfoXml.Element("AppInfos");
            if (appInfosXml != null)
            {
                var appInfoLoader = new app.loader.AppInfoLoader(this.Session);
                var appInfos = appInfoLoader.CreateListFromXml(appInfosXml);
                if (appInfos != null)
                {
                    appGroupInfo.AppInfos = appInfos.ToList();
                }
            }

            // The parent is wrapped: ParentAppInfo holds a single AppInfo child, matching what
            // createXml writes. A wrapper without that child leaves ParentAppInfo unset.
            var parentXml = appGroupInfoXml.Element("ParentAppInfo");
            if (parentXml != null)
            {
                var appInfoLoader = new app.loader.AppInfoLoader(this.Session);
                var parentAppInfoXml = parentXml.Element("AppInfo");
                if (parentAppInfoXml != null)
                {
                    appGroupInfo.ParentAppInfo = appInfoLoader.CreateFromXml(parentAppInfoXml);
                }
            }
        }

        protected override void createXml(AppGroupInfo appGroupInfo, XElement appGroupInfoXml)
        {
            appGroupInfoXml.SetValue("Name", appGroupInfo.Name);
            appGroupInfoXml.SetValue("Label", appGroupInfo.Label);
            // Enums and booleans are stored as their ToString text. For example, AppScope.Default
            // is written as "Default" and true as "True".
            appGroupInfoXml.SetValue("AppScope", appGroupInfo.AppScope.ToString());
            appGroupInfoXml.SetValue("IsAppBarVisible", appGroupInfo.IsAppBarVisible.ToString());
            appGroupInfoXml.SetValue("IsConfigurable", appGroupInfo.IsConfigurable.ToString());
            appGroupInfoXml.SetValue("LaunchTargetIcon", appGroupInfo.LaunchTargetIcon.ToString());
            // An empty list writes no AppInfos element. Reading such XML back leaves AppInfos at
            // whatever the target already holds, not at an empty list.
            if (appGroupInfo.AppInfos != null && appGroupInfo.AppInfos.Any())
            {
                var appInfosXml = new app.loader.AppInfoLoader(this.Session).CreateListXml(appGroupInfo.AppInfos);
                appGroupInfoXml.Add(appInfosXml);
            }

            if (appGroupInfo.ParentAppInfo != null)
            {
                // Adds the wrapper element that the read side looks for before it takes the inner
                // AppInfo.
                var parentAppInfoXml = new XElement("ParentAppInfo");
                var appInfoXml = new app.loader.AppInfoLoader(this.Session).CreateXml(appGroupInfo.ParentAppInfo);
                parentAppInfoXml.Add(appInfoXml);
                appGroupInfoXml.Add(parentAppInfoXml);
            }
        }
    }
    public class AppGroupLoader : alnevan.galnelio.appresource.AppResourceLoaderBase<AppGroup>
    {
        public AppGroupLoader() : base("AppGroup", "AppGroups")
        {
        }

        protected override void createFromXml(XElement appGroupXml, AppGroup appGroup)
        {
            // Base fields are read first, so this override only adds the group-specific ones.
            base.createFromXml(appGroupXml, appGroup);

            appGroup.Label = appGroupXml.GetString("Label");
            // These values are parsed from plain strings by EnumHelper with Default fallbacks.
            // IsConfigurable here is a BooleanType enum rather than a bool, so it is parsed the
            // same way as the other enums.
            appGroup.AppScope = EnumHelper<AppScope>.Parse(appGroupXml.GetString("AppScope"), AppScope.Default);
            appGroup.SubAppDisplay = EnumHelper<SubAppDisplay>.Parse(appGroupXml.GetString("SubAppDisplay"), SubAppDisplay.Default);
            appGroup.IsConfigurable = EnumHelper<BooleanType>.Parse(appGroupXml.GetString("IsConfigurable"), BooleanType.Default);

            var appsXml = appGroupXml.Element("Apps");
            if (appsXml != null)
            {
                // The whole Apps element is handed to a collection loader, which builds the App
                // list that replaces appGroup.Apps.
                AppResourceCollectionLoader<App> loader = new AppResourceCollectionLoader<App>();
                appGroup.Apps = loader.CreateFromXml(appsXml);
            }
        }

        protected override void createXml(AppGroup appGroup, XElement appGroupXml)
        {
            // Writes the shared resource fields through the base before the group's own values,
            // mirroring the read order.
            base.createXml(appGroup, appGroupXml);

            appGroupXml.SetValue("Label", appGroup.Label);
            appGroupXml.SetValue("AppScope", appGroup.AppScope.ToString());
            appGroupXml.SetValue("SubAppDisplay", appGroup.SubAppDisplay.ToString());
            appGroupXml.SetValue("IsConfigurable", appGroup.IsConfigurable.ToString());

            // No Apps element is written for a null or empty collection. On read, that leaves Apps
            // as the target already holds it.
            if (appGroup.Apps != null && appGroup.Apps.Any())
            {
                AppResourceCollectionLoader<App> loader = new AppResourceCollectionLoader<App>();
                appGroupXml.Add(loader.CreateXml(appGroup.Apps));
            }
        }
    }
}
