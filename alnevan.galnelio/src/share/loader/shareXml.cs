/*
 * Const names for the fields of a share, roughly grouped by side, host first and participant
 * second, then groups, workflow, filter, status, dates and labels. Every value equals its field
 * name, so a search by either finds it.
 */
using System;

namespace alnevan.galnelio.share.loader {
    public static class ShareXml {

        /// <summary>
        /// Share and Shares give the single and plural names, followed by type, key and domain
        /// share id.
        /// </summary>
        public const String Share = "Share";
        public const String Shares = "Shares";
        /// <summary>
        /// string and String are the same type, so the mixed spelling in this class changes
        /// nothing.
        /// </summary>
        public const string Type = "Type";
        public const string Key = "Key";
        public const string DomainShareId = "DomainShareId";
        /// <summary>
        /// Host-side names: app name and version, resource with key and type, host share and key,
        /// and initiator and host domain user ids.
        /// </summary>
        public const string HostAppName = "HostAppName";
        public const string HostAppVersion = "HostAppVersion";
        public const String HostResource = "HostResource";
        public const String HostResourceKey = "HostResourceKey";
        public const String HostResourceType = "HostResourceType";
        public const String HostShare = "HostShare";
        public const String HostShareKey = "HostShareKey";
        public const string HostInitiatorDomainUserId = "HostInitiatorDomainUserId";
        public const String HostDomainUserId = "HostDomainUserId";
        /// <summary>
        /// Participant-side names mirror the host ones: partition id and domain key, resource and
        /// key, and company and app list labels.
        /// </summary>
        public const String Participant = "Participant";
        public const String ParticipantPartitionId = "ParticipantPartitionId";
        public const String ParticipantResource = "ParticipantResource";
        public const String ParticipantResourceKey = "ParticipantResourceKey";
        public const String ParticipantCompanyLabel = "ParticipantCompanyLabel";
        public const String ParticipantAppListLabel = "ParticipantAppListLabel";
        public const string ParticipantPartitionDomainKey = "ParticipantPartitionDomainKey";
        public const string PermissionGroupId = "PermissionGroupId";
        public const String ShareGroupId = "ShareGroupId";
        public const String GroupKeys = "GroupKeys";
        public const String WorkflowKey = "WorkflowKey";
        public const String MenuItem = "MenuItem";
        public const String HostFilter = "HostFilter";
        public const String HostFilterDataSourceName = "HostFilterDataSourceName";
        public const String HostFilterLogText = "HostFilterLogText";
        public const String CopyToExchangeOnClose = "CopyToExchangeOnClose";
        /// <summary>
        /// Names from here on keep no host-then-participant order: inbound key, declined-by, mapped
        /// and source partitions, status, start and end times, and labels.
        /// </summary>
        public const string ParticipantInboundShareKey = "ParticipantInboundShareKey";
        public const string DeclinedBy = "DeclinedBy";
        public const string MappedAppListLabel = "MappedAppListLabel";
        public const string SourcePartitionName = "SourcePartitionName";
        public const string HostCompany = "HostCompany";
        public const string Status = "Status";
        public const string MappedPartition = "MappedPartition";
        public const string StartDateTime = "StartDateTime";
        public const string EndDateTime = "EndDateTime";
        public const string PermissionLabel = "PermissionLabel";
        public const string PermissionRoleLabel = "PermissionRoleLabel";
        public const string HostAppListLabel = "HostAppListLabel";
        public const string HostAppListDetailLabel = "HostAppListDetailLabel";
        public const string HostAppLabel = "HostAppLabel";
    }
}
