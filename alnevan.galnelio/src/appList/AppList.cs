using System;
using alnevan.galnelio.appList;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.applist
{
    /// <summary>
    /// A list of an app (a hosted, exchange or deleted list, or the default one), with the domain
    /// that hosts it when it is shared.
    /// </summary>
    [Loader(typeof(AppListLoader))]
    public class AppList
    {
        public EntityKey Key { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string AppName { get; set; }
        public AppListType Type { get; set; }
        public ExchangeListType ExchangeListType { get; set; }
        public string EntityType { get; set; }
        public string HostResource { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowRename { get; set; }
        public bool AllowReorder { get; set; }
        public bool IsDefault { get; set; }
        public bool IsNew { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsClosed { get; set; }
        public bool IsUserLicensedForSharing { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime ClosedDateTime { get; set; }
        public long DomainShareId { get; set; }
        public string HostDomainKey { get; set; }
        public string HostDomainLabel { get; set; }
        public long HostDomainPartitionId { get; set; }
        public AppList SourceAppList { get; set; }

        public AppList()
        {
            // A new list starts with an empty key rather than null, so the loader always writes a
            // Key element for it.
            Key = new EntityKey();
        }

        /// <summary>
        /// Copies every field; the key is copied only when copyKeys is set, else the copy gets a
        /// new empty key. The source list is copied the same way.
        /// </summary>
        public AppList(AppList appList, bool copyKeys)
        {
            // Without copyKeys, or when the source key is null, the copy gets a fresh empty key.
            // Either way the copy never holds the source's key instance, and its Key is never
            // null.
            Key = (copyKeys && appList.Key != null) ? new EntityKey(appList.Key) : new EntityKey();
            Name = appList.Name;
            Label = appList.Label;
            AppName = appList.AppName;
            Type = appList.Type;
            ExchangeListType = appList.ExchangeListType;
            EntityType = appList.EntityType;
            HostResource = appList.HostResource;
            AllowDelete = appList.AllowDelete;
            AllowRename = appList.AllowRename;
            AllowReorder = appList.AllowReorder;
            IsDefault = appList.IsDefault;
            IsNew = appList.IsNew;
            IsEnabled = appList.IsEnabled;
            IsClosed = appList.IsClosed;
            IsUserLicensedForSharing = appList.IsUserLicensedForSharing;
            DisplayOrder = appList.DisplayOrder;
            CreatedDateTime = appList.CreatedDateTime;
            ClosedDateTime = appList.ClosedDateTime;
            DomainShareId = appList.DomainShareId;
            HostDomainKey = appList.HostDomainKey;
            HostDomainLabel = appList.HostDomainLabel;
            HostDomainPartitionId = appList.HostDomainPartitionId;
            // Each level of the source chain is copied by this same constructor with the same
            // copyKeys, so the chain must end. A list that reaches itself through SourceAppList
            // would recurse without end.
            if (appList.SourceAppList != null)
            {
                SourceAppList = new AppList(appList.SourceAppList, copyKeys);
            }
        }
    }
}
