/*
 * Maps a GetDomainAppsInfoResult, which holds app infos and app group infos, to and from XML.
 * Element names come from the nested Xml constants, and this loader's session is handed to each
 * AppInfoLoader and AppGroupInfoLoader it creates.
 */
using System.Xml.Linq;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.app.loader
{
    public class GetDomainAppsInfoResultLoader : LoaderBase<GetDomainAppsInfoResult>
    {
        public GetDomainAppsInfoResultLoader(SessionInstance sessionInstance) : base(Xml.GetDomainAppsInfo, Xml.GetDomainAppsInfos, sessionInstance) { }

        protected override void createFromXml(XElement getDomainAppsInfoXml, GetDomainAppsInfoResult getDomainAppsInfo)
        {
            // Reading uses literal wrapper names, while writing uses Xml.AppInfos and
            // Xml.AppGroupInfos. The values match now, so a rename must change both places. Found
            // items are appended to Apps, which must already be non-null.
            XElement appInfosRoot = getDomainAppsInfoXml.Element("AppInfos");
            if (appInfosRoot != null)
            {
              AppInfoLoader loader = new AppInfoLoader(this.Session);
              getDomainAppsInfo.Apps.AddRange(loader.CreateListFromXml(appInfosRoot));
            }

            XElement appGroupInfosRoot = getDomainAppsInfoXml.Element("AppGroupInfos");
            if (appGroupInfosRoot != null)
            {
                AppGroupInfoLoader loader = new AppGroupInfoLoader(this.Session);
                // Group infos are appended the same way, so AppGroups must already be non-null.
                getDomainAppsInfo.AppGroups.AddRange(loader.CreateListFromXml(appGroupInfosRoot));
            }
        }

        protected override void createXml(GetDomainAppsInfoResult getDomainAppsInfo, XElement getDomainAppsInfoXml)
        {
            // Each wrapper is written whenever its collection is non-null, even when that
            // collection is empty.
            if(getDomainAppsInfo.Apps != null)
            {
                var loader = new AppInfoLoader(this.Session);
                getDomainAppsInfoXml.Add(loader.CreateListXml(getDomainAppsInfo.Apps, Xml.AppInfos));
            }

            if(getDomainAppsInfo.AppGroups != null)
            {
                var loader = new AppGroupInfoLoader(this.Session);
                getDomainAppsInfoXml.Add(loader.CreateListXml(getDomainAppsInfo.AppGroups, Xml.AppGroupInfos));
            }
        }

        /// <summary>
        /// Holds the element names this loader passes to its base and its sub-loaders, and callers
        /// can reach them as GetDomainAppsInfoResultLoader.Xml.
        /// </summary>
        public static class Xml
        {
            public const string GetDomainAppsInfo = "GetDomainAppsInfo";
            public const string GetDomainAppsInfos = "GetDomainAppsInfos";

            public const string AppInfos = "AppInfos";
            public const string AppGroupInfos = "AppGroupInfos";
        }
    }
}
