using System.Xml.Linq;
using alnevan.galnelio.appList;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.applist.loader
{
    /// <summary>
    /// Reads and writes an AppList: its key and source list as child elements, the rest as
    /// attributes.
    /// </summary>
    public class AppListLoader : LoaderBase<AppList>
    {
        public AppListLoader()
            : this(null)
        {
        }

        public AppListLoader(SessionInstance session)
            : base(AppListXml.AppList, AppListXml.AppLists, session)
        {
        }

        protected override void createFromXml(XElement appListXml, AppList appList)
        {
            var keyXml = appListXml.Element(AppListXml.Key);
            // The key is read with this loader's Session. A list read without a Key element gets
            // an empty key, so Key is not null after loading, as with the AppList constructors.
            appList.Key = keyXml != null ? new EntityKeyLoader(Session).CreateFromXml(keyXml) : new EntityKey();
            appList.Name = appListXml.GetString(AppListXml.Name);
            appList.Label = appListXml.GetString(AppListXml.Label);
            appList.AppName = appListXml.GetString(AppListXml.AppName);
            // Enum fields read back as Default when absent. The defaults here must match those
            // passed to SetValue in createXml, or a value left out on write would read back as
            // something else.
            appList.Type = appListXml.GetEnum(AppListXml.Type, AppListType.Default);
            appList.ExchangeListType = appListXml.GetEnum(AppListXml.ExchangeListType, ExchangeListType.Default);
            appList.EntityType = appListXml.GetString(AppListXml.EntityType);
            appList.HostResource = appListXml.GetString(AppListXml.HostResource);
            appList.AllowDelete = appListXml.GetBool(AppListXml.AllowDelete);
            appList.AllowRename = appListXml.GetBool(AppListXml.AllowRename);
            appList.AllowReorder = appListXml.GetBool(AppListXml.AllowReorder);
            appList.IsDefault = appListXml.GetBool(AppListXml.IsDefault);
            appList.IsNew = appListXml.GetBool(AppListXml.IsNew);
            appList.IsEnabled = appListXml.GetBool(AppListXml.IsEnabled);
            appList.IsClosed = appListXml.GetBool(AppListXml.IsClosed);
            appList.IsUserLicensedForSharing = appListXml.GetBool(AppListXml.IsUserLicensedForSharing);
            // These reads give no explicit default, while createXml passes 0, default(DateTime)
            // and 0L. A round trip holds only while an absent attribute reads back as those same
            // values.
            appList.DisplayOrder = appListXml.GetInt(AppListXml.DisplayOrder);
            appList.CreatedDateTime = appListXml.GetDateTime(AppListXml.CreatedDateTime);
            appList.ClosedDateTime = appListXml.GetDateTime(AppListXml.ClosedDateTime);
            appList.DomainShareId = appListXml.GetLong(AppListXml.DomainShareId);
            appList.HostDomainKey = appListXml.GetString(AppListXml.HostDomainKey);
            appList.HostDomainLabel = appListXml.GetString(AppListXml.HostDomainLabel);
            appList.HostDomainPartitionId = appListXml.GetLong(AppListXml.HostDomainPartitionId);
            var sourceAppListXml = appListXml.Element(AppListXml.SourceAppList);
            if (sourceAppListXml != null)
            {
                // The source list is read by this same loader, recursing once per level of
                // nesting.
                appList.SourceAppList = CreateFromXml(sourceAppListXml);
            }
        }

        protected override void createXml(AppList appList, XElement appListXml)
        {
            // A null key writes nothing and reads back as an empty key, so null does not survive a
            // round trip.
            if (appList.Key != null)
            {
                appListXml.Add(new EntityKeyLoader(Session).CreateXml(appList.Key, AppListXml.Key));
            }
            appListXml.SetValue(AppListXml.Name, appList.Name);
            appListXml.SetValue(AppListXml.Label, appList.Label);
            appListXml.SetValue(AppListXml.AppName, appList.AppName);
            appListXml.SetValue(AppListXml.Type, appList.Type, AppListType.Default);
            appListXml.SetValue(AppListXml.ExchangeListType, appList.ExchangeListType, ExchangeListType.Default);
            appListXml.SetValue(AppListXml.EntityType, appList.EntityType);
            appListXml.SetValue(AppListXml.HostResource, appList.HostResource);
            appListXml.SetValue(AppListXml.AllowDelete, appList.AllowDelete, false);
            appListXml.SetValue(AppListXml.AllowRename, appList.AllowRename, false);
            appListXml.SetValue(AppListXml.AllowReorder, appList.AllowReorder, false);
            appListXml.SetValue(AppListXml.IsDefault, appList.IsDefault, false);
            appListXml.SetValue(AppListXml.IsNew, appList.IsNew, false);
            appListXml.SetValue(AppListXml.IsEnabled, appList.IsEnabled, false);
            appListXml.SetValue(AppListXml.IsClosed, appList.IsClosed, false);
            appListXml.SetValue(AppListXml.IsUserLicensedForSharing, appList.IsUserLicensedForSharing, false);
            appListXml.SetValue(AppListXml.DisplayOrder, appList.DisplayOrder, 0);
            appListXml.SetValue(AppListXml.CreatedDateTime, appList.CreatedDateTime, default(System.DateTime));
            appListXml.SetValue(AppListXml.ClosedDateTime, appList.ClosedDateTime, default(System.DateTime));
            appListXml.SetValue(AppListXml.DomainShareId, appList.DomainShareId, 0L);
            appListXml.SetValue(AppListXml.HostDomainKey, appList.HostDomainKey);
            appListXml.SetValue(AppListXml.HostDomainLabel, appList.HostDomainLabel);
            appListXml.SetValue(AppListXml.HostDomainPartitionId, appList.HostDomainPartitionId, 0L);
            if (appList.SourceAppList != null)
            {
                // This is written under the SourceAppList name that createFromXml looks up.
                // Renaming it on one side alone drops the source list on reload.
                appListXml.Add(CreateXml(appList.SourceAppList, AppListXml.SourceAppList));
            }
        }
    }
}
